/*
 * Covers element feathers: tapping a dropped feather credits its button, and an unused feather
 * flies back. It also checks evolving a bird, with per-level limits on how many elements it may
 * hold and refusal of repeated ones, and feathers dropped on mutants. The last group sets statuses
 * (burn, froze, steam, poison, magma) directly through StatusScript. Feathers are handed out by
 * Play.Feather, which adds one to the button's count before dragging from it.
 */
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class CollectTests
	{
		[Fact]
		public void TappedFeathersGoToTheirButtonAndUnusedOnesFlyBack()
		{
			Fresh("level 1-2");
			StartLevel();
			// ElementButton1 sits at x -1.5, the start point of the later drag.
			ElementButtonScript ice = Get<ElementButtonScript>("/" + UI + "ElementButton1");
			// Summons droppable 1 at (3, 0) so the tap at (3, 0) collects it.
			Get<DroppableSummoner>("/Level/2 - Foreground").SummonDroppable(1, new Vector3(3, 0, 0));
			Do("tap 3 0", "wait 1.5");
			Assert.Equal(1, ice.count);
			Assert.Empty(Field("uncollected_feather_"));
			Assert.Equal("1", Get<TextMesh>("/" + UI + "ElementButton1/count").text);
			// The drag to (3, 2) ends on no bird. The count drops to 0 while the feather is in
			// flight and returns to 1 once it has gone back.
			Do("drag -1.5 -4.3 3 2");
			Assert.Equal(0, ice.count);
			Assert.NotNull(Find("feather I(Clone)"));
			Wait(1.5f);
			Assert.Null(Find("feather I(Clone)"));
			Assert.Equal(1, ice.count);
			NoExceptions();
		}
	}

	public class EvolveTests
	{
		/// <summary>
		/// Name of the first FlyingBird object under the foreground, which changes when the bird
		/// evolves.
		/// </summary>
		static string Bird() { return Field("FlyingBird")[0].name; }

		[Fact]
		public void AFireFeatherTurnsAPlainBirdIntoAFireBird()
		{
			Fresh("level 1-2");
			StartLevel();
			Launch();
			// (2, -0.5) is where Launch leaves its bird.
			Feather(0, 2, -0.5f);
			Assert.Contains("sound: evolve", Engine.Log);
			Assert.Equal("evolve", Field("FlyingBird0")[0].GetComponent<Animator>().GetCurrentAnimationClipState(0)[0].clip.name);
			Wait(1.2f);
			// After the 1.2 s evolve animation the bird is replaced by a FlyingBird1 clone with
			// combination "F".
			Assert.Equal("FlyingBird1(Clone)", Bird());
			Assert.Equal("F", Field("FlyingBird")[0].transform.FindChild("dummy_flying_bird").GetComponent<BirdScript>().combination);
			NoExceptions();
		}

		[Fact]
		public void WithSoundEffectsOffTheEvolveIsSilent()
		{
			Fresh("level 1-2");
			// Set after Fresh, which deletes all saved preferences, and before the level starts.
			PlayerPrefs.SetInt("sfx", 0);
			StartLevel();
			Launch();
			Feather(0, 2, -0.5f);
			Wait(1.2f);
			Assert.Equal("FlyingBird1(Clone)", Bird());
			Assert.DoesNotContain("sound: evolve", Engine.Log);
		}

		/// <summary>
		/// Each case feeds the listed elements in order. With level 1-5, "FI" stays FlyingBird1.
		/// With level 1-6, both "FI" and "FIT" reach FlyingBird4. With level 2-1, "FIT" gives
		/// FlyingBird7.
		/// </summary>
		[Theory]
		[InlineData("level 1-5", "FI", "FlyingBird1(Clone)")]
		[InlineData("level 1-6", "FI", "FlyingBird4(Clone)")]
		[InlineData("level 1-6", "FIT", "FlyingBird4(Clone)")]
		[InlineData("level 2-1", "FIT", "FlyingBird7(Clone)")]
		public void MoreElementsNeedHigherLevels(string level, string elements, string bird)
		{
			Fresh(level);
			StartLevel();
			Launch();
			foreach (char e in elements)
			{
				Feather("FIT".IndexOf(e), 2, -0.5f);
				Wait(1.5f);
			}
			Assert.Equal(bird, Bird());
			NoExceptions();
		}

		[Fact]
		public void ARepeatedElementIsRefusedAndTheBirdStillTakesAnother()
		{
			Fresh("level 1-6");
			StartLevel();
			Launch();
			Feather(0, 2, -0.5f);
			Feather(0, 2, -0.5f); // while the bird evolves
			Wait(1.5f);
			Assert.Equal("FlyingBird1(Clone)", Bird());
			// Fire again after the evolve has finished: still refused, because the bird already
			// holds F.
			Feather(0, 2, -0.5f);
			Wait(1.5f);
			Assert.Equal("FlyingBird1(Clone)", Bird());
			// Three fire feathers were handed out and one was used, so two are back on the button.
			Assert.Equal(2, Get<ElementButtonScript>("/" + UI + "ElementButton0").count);
			Assert.Equal("F", Field("FlyingBird")[0].transform.FindChild("dummy_flying_bird").GetComponent<BirdScript>().combination);
			Feather(1, 2, -0.5f);
			Wait(1.5f);
			Assert.Equal("FlyingBird4(Clone)", Bird());
			NoExceptions();
		}

		[Fact]
		public void ARefusedFeatherIsNotCountedAsUsedSoLevel7KeepsItsStar()
		{
			Fresh("level 1-7");
			StartLevel();
			Launch();
			// Launches the slot 1 bird to (0, 1). Like Launch's 3.5-unit drop from (2, 3) to (2,
			// -0.5), it ends near (0, -2.5).
			Do("drag -6.76 0.73 0 1");
			// Sends fire to the bird at (2, -0.5) twice and once to the bird at (0, -2.5). The
			// second drop is refused, leaving two feathers counted as used on birds.
			foreach (float y in new[] { -0.5f, -0.5f, -2.5f })
			{
				Feather(0, y + 2.5f, y);
				Wait(1.5f);
			}
			Assert.Equal(2, Get<StatisticLevelScript>("/Level and Waves").featherUsedToBird);
			Do("drag -6.76 2.19 4 4.5");
			// Holds the field with the three birds, perching each that runs dry until it is full again.
			float[] slots = { 2.19f, 0.73f, -1.44f, -3.09f };
			Level level = Get<Level>("Level and Waves/Level");
			// Bounded at 240 × 0.5 s.
			for (int i = 0; i < 240 && !level.finish; i++)
			{
				Wait(0.5f);
				foreach (GameObject bird in Field("FlyingBird"))
				{
					Vector3 at = bird.transform.position;
					if (bird.transform.FindChild("dummy_flying_bird").GetComponent<ShootingScript>().ammo > 0) continue;
					// First free tree slot; its y in slots is where the refilled bird is picked up
					// again.
					int free = System.Array.IndexOf(Get<TreeBirdPositionScript>("/Scripts").isi, false);
					// Perches the empty bird, waits for its refill, then drags it back. The +3.5
					// offsets the drop seen with Launch, so it lands back where it was.
					Do("drag " + at.x + " " + at.y + " -6.76 0", "wait 10", "drag -6.76 " + slots[free] + " " + at.x + " " + (at.y + 3.5f));
				}
			}
			Wait(0.1f);
			Assert.Equal(2, Get<StatisticLevelScript>("/Level and Waves").featherUsedToBird);
			Assert.Equal("win", Sprite("/" + UI + "WinLosePanel/result"));
			Assert.Equal("star", Sprite("/" + UI + "WinLosePanel/star2"));
			NoExceptions();
		}
	}

	public class SkyAttackTests
	{
		[Theory]
		[InlineData(2, "onThunder")] // the bolt and its bounces hurt; their short shocks are over by then
		[InlineData(0, "onFire")]
		[InlineData(1, "onIce")]
		public void AFeatherOnAMutantCallsAnAttackThatReachesItsNeighbourToo(int button, string status)
		{
			Fresh("level 1-2");
			StartLevel();
			// Two mutants about 1.26 units apart, so an attack aimed at the first also reaches the
			// second.
			GameObject a = Summon(0, 3, -1), b = Summon(0, 3.3f, -2.2f);
			Wait(0.1f);
			// Drops the button's feather at (3, -0.9), on the first mutant.
			Feather(button, 3, -0.9f);
			Wait(1);
			foreach (GameObject m in new[] { a, b })
				if (status == "onThunder") Assert.True(m.GetComponent<HealthScript>().hp < 3);
				else Assert.Equal(status, m.GetComponent<StatusScript>().status);
			StatisticLevelScript stat = Get<StatisticLevelScript>("/Level and Waves");
			Assert.Equal(1, stat.featherUsedToEnemy);
			// Ice halves the walk speed, from 0.5 to 0.25 as in the froze test.
			if (status == "onIce") Assert.Equal(0.25f, a.transform.parent.GetComponent<MovementScript>().speed.x);
			NoExceptions();
		}
	}

	public class StatusTests
	{
		/// <summary>
		/// Two mutants one unit apart at x 3, on a freshly started level 1-2.
		/// </summary>
		static (GameObject, GameObject) Pair()
		{
			Fresh("level 1-2");
			StartLevel();
			return (Summon(0, 3, 0), Summon(0, 3, 1));
		}

		[Fact]
		public void BurnTakesHpOnceASecondAndADeathOnFireCountsAsFire()
		{
			var (a, _) = Pair();
			Wait(0.1f);
			// After 2.1 s hp has gone from 3 to 1.5, three ticks of 0.5.
			a.GetComponent<StatusScript>().applyBurn(3, 0.5f);
			Wait(2.1f);
			Assert.Equal(1.5f, a.GetComponent<HealthScript>().hp, 3);
			// Killing the burning mutant must count it as a death by fire.
			a.GetComponent<HealthScript>().hp = 0;
			Wait(1);
			Assert.Equal(1, Get<StatisticLevelScript>("/Level and Waves").numbOfDeadByFire);
			NoExceptions();
		}

		[Fact]
		public void FrozeSlowsUntilItEndsAndSteamWalksBack()
		{
			var (a, b) = Pair();
			Wait(0.1f);
			MovementScript walk = a.transform.parent.GetComponent<MovementScript>();
			// Froze for 1 s halves the speed at once, and the speed is back to 0.5 after 1.1 s.
			a.GetComponent<StatusScript>().applyFroze(1, 0.5f);
			Assert.Equal(0.25f, walk.speed.x);
			Wait(1.1f);
			Assert.Equal(0.5f, walk.speed.x);
			float x = b.transform.position.x;
			// Steam pushes the mutant to higher x, away from the tree.
			b.GetComponent<StatusScript>().applySteam(1, 0, 0.5f);
			Wait(0.5f);
			Assert.True(b.transform.position.x > x);
			NoExceptions();
		}

		[Theory]
		[InlineData("poison", "OnSubPoison")]
		[InlineData("magma", "onSubMagma")]
		public void PoisonAndMagmaSpreadToNeighboursAndStopWhenTheyEnd(string kind, string spread)
		{
			var (a, b) = Pair();
			Wait(0.1f);
			StatusScript status = a.GetComponent<StatusScript>();
			// The theory only shows that the neighbour gets the sub status within 0.1 s and that
			// both statuses are empty after 4 s.
			if (kind == "poison") status.applyPoison(1, 0.5f);
			else status.applyMagma(1, 1);
			Wait(0.1f);
			Assert.Equal(spread, b.GetComponent<StatusScript>().status);
			Wait(4);
			Assert.Equal("", status.status);
			Assert.Equal("", b.GetComponent<StatusScript>().status);
			NoExceptions();
		}
	}
}
