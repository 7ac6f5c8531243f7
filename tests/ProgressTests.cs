/*
 * Checks the end-of-level star rules of individual levels, what a win saves, and how achievements
 * and the tutorial respond. Statistics and lives are set directly on StatisticLevelScript and
 * GameLifeScript before lastCheck or a panel reads them, and star results come from StarManager's
 * fields, where -1 marks a failed star. Saved progress is reread from the preferences file after
 * an engine shutdown, to act like a new launch.
 */
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class StarTests
	{
		/// <summary>
		/// Uses Obj, so star sprites can be read on panels that are hidden.
		/// </summary>
		static string Star(string panel, int i) { return Obj(UI + panel + "/star" + i).GetComponent<SpriteRenderer>().sprite.name; }

		[Fact]
		public void Level1StarsFollowFeathersLivesAndTime()
		{
			Fresh("level 1-1");
			StartLevel();
			// One thunder feather on a mutant and one lost life: the pause panel already shows
			// star 1 earned and star 0 lost.
			Get<StatisticLevelScript>("/Level and Waves").thunderFeatherUsedToEnemy++;
			Get<GameLifeScript>("/" + UI + "GameLife").life = 2;
			Wait(0.1f);
			Assert.Equal("star", Star("PausePanel", 1));
			Assert.Equal("star empty", Star("PausePanel", 0));
			// lastCheck settles the final stars shown on the win panel.
			Get<Level1>("/Level and Waves").lastCheck();
			Wait(0.1f);
			Assert.Equal(new[] { "star empty", "star", "star" }, new[] { Star("WinLosePanel", 0), Star("WinLosePanel", 1), Star("WinLosePanel", 2) });
			NoExceptions();
		}

		[Fact]
		public void Level14KeepsTheTimeStarFailedPast180Seconds()
		{
			Fresh("level 2-4");
			StartLevel();
			// 200 s of game time is past the 180 s limit in the test's name, so star2 must be -1.
			Get<StatisticLevelScript>("/Level and Waves").gameTime = 200;
			Wait(0.1f);
			Get<Level14>("/Level and Waves").lastCheck();
			Assert.Equal(-1, Get<StarManager>("/Level and Waves").star2);
		}

		[Theory]
		[InlineData("level 2-3")]
		[InlineData("level 2-4")]
		public void Level13And14WantAFeatherOnAMutantForTheirSecondStar(string level)
		{
			Fresh(level);
			StartLevel();
			// Without a feather used on a mutant star1 is -1; after one thunder feather a second
			// lastCheck sets it to 1.
			Get<LevelBase>("/Level and Waves").lastCheck();
			Assert.Equal(-1, Get<StarManager>("/Level and Waves").star1);
			Get<StatisticLevelScript>("/Level and Waves").thunderFeatherUsedToEnemy++;
			Get<LevelBase>("/Level and Waves").lastCheck();
			Assert.Equal(1, Get<StarManager>("/Level and Waves").star1);
		}

		[Fact]
		public void EvolvingToAFireThunderBirdFailsLevel15sStar()
		{
			Fresh("level 2-5");
			StartLevel();
			Do("drag -6.76 2.19 2 3");
			Feather(0, 2, -0.5f);
			Wait(1.5f);
			// Fire then thunder gives FlyingBird6; the counters show one bird of kind 6 and none
			// of kinds 0 or 1 remaining.
			Feather(2, 2, -0.5f);
			Wait(1.5f);
			StatisticLevelScript stat = Get<StatisticLevelScript>("/Level and Waves");
			Assert.Single(Field("FlyingBird6"));
			Assert.Equal(new[] { 0, 0, 1 }, new[] { stat.numbOfBird0, stat.numbOfBird1, stat.numbOfBird6 });
			Assert.Equal(-1, Get<StarManager>("/Level and Waves").star1);
			NoExceptions();
		}
	}

	public class ProgressTests
	{
		[Fact]
		public void AWinUnlocksTheNextLevelKeepsStarsAndDiamondsAcrossARestart()
		{
			WinLevel12();
			// After winning level 1-2, character 3 of the level string and character 6 of the star
			// string are '1', and 5 diamonds are saved.
			Assert.Equal('1', PlayerPrefs.GetString("level")[3]);
			Assert.Equal('1', PlayerPrefs.GetString("star")[2 * 3]);
			Assert.Equal(5, PlayerPrefs.GetInt("diamond"));
			// Shuts the engine down and reloads the preferences file before loading scenes again.
			Engine.Shutdown();
			PlayerPrefs.Reload();
			Load("level 1");
			Wait(0.1f);
			// Box3 is now playable while box4 stays locked, and the stage screen totals 3 stars.
			Assert.True(Shown("Levels/box3/btn_start"));
			Assert.False(Shown("Levels/box4/btn_start"));
			Load("stages");
			Wait(0.1f);
			Assert.Equal("3", Get<TextMesh>("stars/star").text);
			NoExceptions();
		}
	}

	public class AchievementJobTests
	{
		[Fact]
		public void AWinThatBringsTheTotalTo30StarsUnlocksItsAchievement()
		{
			Fresh("menu");
			PlayerPrefs.SetString("level", "011" + new string('0', 48));
			// Characters 9 to 35 of the star string are set, 27 stars. The level 1-2 win must
			// bring the total to exactly 30, unlocking achievement4 but not achievement5.
			PlayerPrefs.SetString("star", new string('0', 9) + new string('1', 27) + new string('0', 117));
			WinLevel12(false);
			Assert.Equal(30, PlayerDataScript.totalStar);
			Assert.Equal(1, PlayerPrefs.GetInt("achievement4"));
			Assert.Equal(0, PlayerPrefs.GetInt("achievement5"));
		}

		[Fact]
		public void WinningLevel1UnlocksTheFirstAchievementOnce()
		{
			Fresh("level 1-1");
			StartLevel();
			// Answers each tutorial prompt in turn, as TutorialTests does, then taps the first
			// fire feather.
			Do("drag -6.76 2.19 2 3", "wait 6", "drag 2 -0.5 4 -0.5", "wait 2.5", "tap 0 2", "wait 2.5", "tap 0 2", "wait 7", "tap 6.25 -1", "wait 4", "tap 0 2", "wait 2.5", "tap 0 2", "wait 3");
			Vector3 fire = Field("uncollected_feather_0")[0].transform.position;
			Do("tap " + fire.x + " " + fire.y, "wait 3", "tap 0 2");
			for (int i = 0; i < 30 && !Get<Level>("Level and Waves/Level").finish; i++) Wait(1);
			Wait(1);
			Assert.Equal(1, PlayerPrefs.GetInt("achievement0"));
			Assert.Equal("We will fight", Get<TextMesh>("AchievementManager/banner/title").text);
			// The banner for achievement 0 has come down to y 3.
			Assert.Equal(3, Find("AchievementManager/banner").transform.position.y, 1);
			Load("achievements");
			Wait(0.1f);
			Assert.Equal("achievement 0", Sprite("box0/achievement_1"));
			Assert.Equal("achievement locked", Sprite("box1/achievement_1"));
			// Unlocking an achievement already saved as unlocked must not show the banner again.
			AchievementManager.instance.UnlockAchievement(0);
			Assert.DoesNotContain("ShowAchievement 0", Engine.Log);
			NoExceptions();
		}
	}

	public class TutorialTests
	{
		/// <summary>
		/// A prompt is shown while its "(Clone)" object exists.
		/// </summary>
		static bool Prompt(string name) { return Find(name + "(Clone)") != null; }

		[Fact]
		public void TheTutorialHoldsTheLevelThenShowsEachPromptInTurn()
		{
			Fresh("level 1-1");
			StartLevel();
			Assert.True(Prompt("drag bird to arena"));
			// While the first prompt is up, the Level component stays disabled; launching the bird
			// enables it.
			Assert.False(Get<Level>("Level and Waves/Level").enabled);
			Do("drag -6.76 2.19 2 3");
			Assert.False(Prompt("drag bird to arena"));
			Assert.True(Get<Level>("Level and Waves/Level").enabled);
			Wait(6);
			Assert.True(Prompt("move closer"));
			// The "move closer" prompt stops time until the bird is dragged.
			Assert.Equal(0f, Time.timeScale);
			Do("drag 2 -0.5 4 -0.5");
			Assert.False(Prompt("move closer"));
			Wait(2.5f);
			Assert.True(Prompt("notice wave bar"));
			Do("tap 0 2", "wait 2.5");
			Assert.True(Prompt("dont let them in"));
			Do("tap 0 2", "wait 7");
			Assert.True(Prompt("collect feather"));
			Do("tap 6.25 -1", "wait 2");
			Assert.False(Prompt("collect feather"));
			// Collecting the thunder feather credits ElementButton2 with one.
			Assert.Equal(1, Get<ElementButtonScript>("/" + UI + "ElementButton2").count);
			Wait(2);
			Assert.True(Prompt("tap feather"));
			Do("tap 0 2", "wait 2.5");
			Assert.True(Prompt("reload bird"));
			Do("tap 0 2", "wait 3");
			Vector3 fire = Field("uncollected_feather_0")[0].transform.position;
			Do("tap " + fire.x + " " + fire.y, "wait 3");
			Assert.True(Prompt("tap bird feather"));
			NoExceptions();
		}
	}
}
