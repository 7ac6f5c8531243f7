/*
 * Plays whole levels through the Play helpers and checks the panels around them. It covers the
 * start notice, a scripted win of level 1-2, losing every life, cloning and evading mutants, the
 * pause and win panel buttons, and the endless wave. Waits that depend on game progress poll with
 * a bounded count, so a stalled level ends in a failed assert rather than a hang.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class PlayLevelTests
	{
		[Fact]
		public void StartNoticeWavesAndALaunchedBirdWinTheLevel()
		{
			Fresh("level 1-2");
			Do("wait 0.1");
			// The start panel holds time still until it is tapped.
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Shown(UI + "StartPanel"));
			Do("tap 0 -1.5");
			Assert.False(Shown(UI + "StartPanel"));
			Assert.True(Shown(UI + "notification/mission"));
			Wait(3.5f);
			Assert.False(Shown(UI + "notification/mission"));
			// Three Mutant0Enemy are up once the 3.5 s mission notice has gone.
			Assert.Equal(3, Field("Mutant0Enemy").Length);
			// The scripted play ends with two fire birds on the field.
			Do(Level12Play);
			Wait(1.5f);
			Assert.Equal(2, Field("FlyingBird1").Length);
			Level level = Get<Level>("Level and Waves/Level");
			// Waits at most 60 s for the level to finish.
			for (int i = 0; i < 60 && !level.finish; i++) Wait(1);
			Assert.True(level.finish);
			Assert.Empty(Field("Mutant"));
			Wait(0.1f);
			Assert.Equal("win", Sprite("/" + UI + "WinLosePanel/result"));
			for (int i = 0; i < 3; i++) Assert.Equal("star", Sprite("/" + UI + "WinLosePanel/star" + i));
			NoExceptions();
		}
	}

	public class LivesTests
	{
		[Fact]
		public void MutantsPastTheTreeCostLivesUntilTheLevelIsLost()
		{
			Fresh("level 1-2");
			StartLevel();
			GameLifeScript life = Get<GameLifeScript>("/" + UI + "GameLife");
			// Records each new life value while polling up to 3000 × 0.02 s (60 s), so the list
			// must step 3, 2, 1, 0 with no skipped value.
			var lives = new System.Collections.Generic.List<int> { life.life };
			for (int i = 0; i < 3000 && life.life > 0; i++) { Wait(0.02f); if (life.life != lives.Last()) lives.Add(life.life); }
			Assert.Equal(new[] { 3, 2, 1, 0 }, lives);
			Level level = Get<Level>("Level and Waves/Level");
			Wait(0.1f);
			Assert.True(level.finish);
			Assert.Equal("lose", Sprite("/" + UI + "WinLosePanel/result"));
			// After a loss no star or next button is shown, only retry.
			foreach (string hidden in new[] { "star0", "star1", "star2", "button_next" })
				Assert.False(Shown(UI + "WinLosePanel/" + hidden));
			Assert.True(Shown(UI + "WinLosePanel/button_retry"));
			NoExceptions();
		}

		[Fact]
		public void ACloningMutantSplitsInTwoWhenKilled()
		{
			Fresh("level 1-4");
			StartLevel();
			// Summons kind 2 at (5, 0) with drop -1, then kills it by zeroing hp.
			Get<EnemySummoner>("/Level/2 - Foreground").SummonEnemy(2, new Vector2(5, 0), -1);
			Wait(0.1f);
			Field("Mutant2Enemy")[0].transform.FindChild("mutant_0").GetComponent<HealthScript>().hp = 0;
			Wait(1);
			Assert.Empty(Field("Mutant2Enemy"));
			// For one second a "cloning" object stands in the field; after another second it has
			// become two Mutant5Enemy.
			Assert.Single(Field("cloning"));
			Wait(1);
			Assert.Equal(2, Field("Mutant5Enemy").Length);
			Assert.Empty(Field("cloning"));
			NoExceptions();
		}

		[Fact]
		public void AnEvadingMutantStepsOneUnitUpOrDown()
		{
			Fresh("level 1-3");
			StartLevel();
			Get<EnemySummoner>("/Level/2 - Foreground").SummonEnemy(1, new Vector2(5, 0), -1);
			Wait(1);
			float y = Field("Mutant1Enemy")[0].transform.position.y;
			// One second after spawning at y 0 the evading mutant sits between 1 and 1.05 units
			// away, above or below.
			Assert.InRange(System.Math.Abs(y), 1f, 1.05f);
			NoExceptions();
		}
	}

	public class LevelButtonTests
	{
		[Fact]
		public void PauseAndEscapeFreezeTheLevelAndResumeRestartsIt()
		{
			Fresh("level 1-2");
			StartLevel();
			// The pause button is at the top left; pausing sets timeScale to 0 and shows the dark
			// overlay.
			Do("tap -7.6 4.4");
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Shown(UI + "PausePanel"));
			Assert.True(Shown(UI + "Panel/dark"));
			// Tapping (-2.5, -1.5) resumes with time back at 1.
			Do("tap -2.5 -1.5");
			Assert.Equal(1f, Time.timeScale);
			Assert.False(Shown(UI + "PausePanel"));
			// Escape toggles the same pause panel.
			Do("key escape");
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Shown(UI + "PausePanel"));
			Do("key escape");
			Assert.Equal(1f, Time.timeScale);
			Assert.False(Shown(UI + "PausePanel"));
			NoExceptions();
		}

		[Theory]
		[InlineData(0f, "level 1-2")]
		[InlineData(2.5f, "level 1")]
		public void PausePanelRestartsOrQuitsToTheStage(float x, string scene)
		{
			Fresh("level 1-2");
			StartLevel();
			// Opens pause, then taps (0, -1.5) to restart level 1-2 or (2.5, -1.5) to go to the
			// stage scene "level 1".
			Do("tap -7.6 4.4", "tap " + x + " -1.5");
			Assert.Equal(scene, Scene);
			NoExceptions();
		}

		[Theory]
		[InlineData("level 1-10", 2.5f, "story 2")]
		[InlineData("level 2-3", 2.5f, "level 2-4")]
		[InlineData("level 2-3", -2.5f, "level 2")]
		public void WinPanelGoesOnOrBackToTheStage(string level, float x, string scene)
		{
			Fresh(level);
			StartLevel();
			// Setting finish directly brings up the win panel without playing the level.
			Get<Level>("Level and Waves/Level").finish = true;
			Wait(0.1f);
			Assert.True(Shown(UI + "WinLosePanel"));
			Do("tap " + x + " -1.5");
			Assert.Equal(scene, Scene);
			NoExceptions();
		}
	}

	public class EndlessTests
	{
		[Fact]
		public void TheEndlessWaveStartsAgainAndNeverFinishes()
		{
			Fresh("endless");
			StartLevel();
			// Launches a bird so the field is held.
			Do("drag -6.76 2.19 0 3");
			Wait(20);
			// Over 20 s the log must hold more than eight "Summon ! random" entries, and the level
			// must not finish.
			Assert.True(Engine.Log.Count(l => l == "Summon ! random") > 8);
			Assert.False(Get<Level>("Level and Waves/Level").finish);
			Assert.False(Shown(UI + "WinLosePanel"));
			NoExceptions();
		}
	}
}
