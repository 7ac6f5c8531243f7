/*
 * Drives level scenes through the Play helpers to check flying birds. One group covers shooting,
 * feather drops, evolving into the three-element bird and the laser's stretch and lifetime. The
 * other covers perching on the tree slots listed in TreeBirdPositionScript.isi. Each test starts
 * from Fresh saved progress and ends by asserting that the engine recorded no exceptions.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class ShootTests
	{
		/// <summary>
		/// Counts the children of the "ammo" object beside the flying bird. The asserts pair 20
		/// rounds with 5 bars and 16 with 4.
		/// </summary>
		static int Bars(GameObject flying) { return flying.transform.parent.FindChild("ammo").childCount; }

		[Fact]
		public void ALaunchedBirdShootsTheLeftmostMutantUntilItDropsItsFeather()
		{
			Fresh("level 1-2");
			StartLevel();
			GameObject bird = Launch();
			Near(bird.transform.position, 2, -0.5f);
			ShootingScript gun = bird.GetComponent<ShootingScript>();
			Assert.Equal(20, gun.ammo);
			Wait(0.1f);
			Assert.Equal(5, Bars(bird));
			// Field keeps the children's order under "2 - Foreground", so index 0 is the first
			// summoned Mutant0Enemy and the one expected to be hit first.
			GameObject[] mutants = Field("Mutant0Enemy");
			HealthScript first = mutants[0].transform.FindChild("mutant_0").GetComponent<HealthScript>();
			HealthScript second = mutants[1].transform.FindChild("mutant_0").GetComponent<HealthScript>();
			while (first.hp == 3) Wait(0.02f);
			Wait(0.1f);
			Assert.Equal(3, second.hp);
			Assert.True(mutants[0].transform.FindChild("HP/bar").localScale.x < 1);
			while (gun.ammo > 16) Wait(0.02f);
			Assert.Equal(4, Bars(bird));
			// Waits at most 20 × 0.5 s for every mutant to be gone.
			for (int i = 0; i < 20 && Field("Mutant").Length > 0; i++) Wait(0.5f);
			Assert.Empty(Field("Mutant"));
			// Names are sorted so the check does not depend on the order in which the three
			// feathers dropped.
			Assert.Equal(new[] { "uncollected_feather_0(Clone)", "uncollected_feather_1(Clone)", "uncollected_feather_2(Clone)" }, Field("uncollected_feather_").Select(f => f.name).OrderBy(n => n));
			// With one round left, a freshly summoned mutant should use it up, and activeAttention
			// should then point at a child of the bird's ammo bar.
			gun.ammo = 1;
			Summon(0, 4, -0.5f);
			Wait(1);
			Assert.Equal(0, gun.ammo);
			Assert.Equal(bird.transform.parent.FindChild("ammo"), gun.activeAttention.transform.parent);
			NoExceptions();
		}

		[Fact]
		public void FeathersDroppedInPlayMakeAThreeElementBirdWhoseLaserHurtsAMutant()
		{
			Fresh("level 2-1");
			StartLevel();
			GameObject bird = Launch();
			// Waits up to 15 s for three uncollected feathers, then taps each one where it lies.
			for (int i = 0; i < 30 && Field("uncollected_feather_").Length < 3; i++) Wait(0.5f);
			foreach (GameObject feather in Field("uncollected_feather_"))
				Do("tap " + feather.transform.position.x + " " + feather.transform.position.y);
			Wait(3);
			for (int button = 0; button < 3; button++)
			{
				// Element buttons sit at x = -3 + 1.5 × button, so the drags start at -3, -1.5 and
				// 0 on y = -4.3 and end on the launched bird at (2, -0.5).
				Do("drag " + (-3 + 1.5f * button) + " -4.3 2 -0.5");
				Wait(1.5f);
			}
			Assert.Single(Field("FlyingBird7"));
			GameObject laser = null;
			// Polls up to 500 × 0.02 s for a cloned laser line to appear.
			for (int i = 0; i < 500 && laser == null; i++) { Wait(0.02f); laser = Find("laser line(Clone)"); }
			Assert.NotNull(laser);
			// Takes the leftmost mutant; the laser's far end must lie beyond its x.
			HealthScript target = Field("Mutant").Select(m => m.transform.FindChild("mutant_0").GetComponent<HealthScript>()).OrderBy(h => h.transform.position.x).First();
			Assert.True(laser.GetComponent<LineRenderer>().positions[1].x > target.transform.position.x);
			Wait(0.5f);
			Assert.True(target.hp < target.maxHp);
			NoExceptions();
		}

		[Fact]
		public void ALaserStretchesToItsTargetAndGoesAfterAThirdOfASecond()
		{
			Fresh("level 1-2");
			StartLevel();
			// Builds a bare beam with a child sprite 0.5 wide at (1, 1), aimed at (4, 5), so the
			// target is dx 3, dy 4 and 5 units away.
			var beam = new GameObject("beam");
			var sprite = new GameObject("laser");
			sprite.transform.parent = beam.transform;
			sprite.AddComponent<SpriteRenderer>().sprite = new Sprite("laser", 0.5f, 0.1f);
			beam.transform.position = new Vector3(1, 1, 0);
			var target = new GameObject("target");
			target.transform.position = new Vector3(4, 5, 0);
			LaserScript script = beam.AddComponent<LaserScript>();
			script.souceLaser = beam;
			script.target = target;
			Wait(0.1f);
			// 5 units over a 0.5-wide sprite is 10; the expected scale is twice that, 20.
			Assert.Equal(2 * 5 / 0.5f, sprite.transform.localScale.x, 3);
			// atan2(4, 3) is 53.13°.
			Assert.Equal(53.13f, sprite.transform.rotation.eulerAngles.z, 2);
			target.transform.position = new Vector3(4, -3, 0);
			Wait(0.02f);
			// Target moved to offset (3, -4): -53.13° reads back as 306.87° in euler angles.
			Assert.Equal(360 - 53.13f, sprite.transform.rotation.eulerAngles.z, 2);
			Wait(0.3f);
			// Uses Unity's overloaded equality, so a destroyed GameObject compares equal to null.
			Assert.True(beam == null);
			NoExceptions();
		}
	}

	public class PerchTests
	{
		/// <summary>
		/// Returns the active TreeBirdSummonerScript with the given idTree among the UI children.
		/// First throws if none is active.
		/// </summary>
		static TreeBirdSummonerScript Tree(int slot)
		{
			Transform ui = Obj("Level/3 - Foreground 2").transform;
			return Enumerable.Range(0, ui.childCount).Select(i => ui.GetChild(i).GetComponent<TreeBirdSummonerScript>())
				.First(t => t != null && t.idTree == slot && t.gameObject.activeSelf);
		}

		/// <summary>
		/// Counts the ammo children of a tree slot whose sprite is "ammo on".
		/// </summary>
		static int Lit(int slot)
		{
			Transform ammo = Tree(slot).transform.FindChild("ammo");
			return Enumerable.Range(0, ammo.childCount).Count(i => ammo.GetChild(i).GetComponent<SpriteRenderer>().sprite.name == "ammo on");
		}

		[Fact]
		public void AFlyingBirdPerchesOnTheLowestFreeSlotWithItsAmmoAndRefills()
		{
			Fresh("level 1-2");
			StartLevel();
			// 12 rounds, so three bars should be lit once the bird perches.
			Launch().GetComponent<ShootingScript>().ammo = 12;
			// Drags the flying bird from (2, -0.5) onto the tree; it should land in slot 0 at y
			// 2.19.
			Do("drag 2 -0.5 -6.7 -1");
			Assert.Empty(Field("FlyingBird"));
			Assert.True(Get<TreeBirdPositionScript>("/Scripts").isi[0]);
			Near(Tree(0).transform.position, -6.76f, 2.19f);
			Assert.Equal(3, Lit(0));
			// After 2.1 s on the tree the ammo has refilled by one bar.
			Wait(2.1f);
			Assert.Equal(4, Lit(0));
			NoExceptions();
		}

		[Fact]
		public void ATreeBirdDroppedOnTheBranchSnapsBackAndAFullTreeTurnsBirdsAway()
		{
			Fresh("level 1-2");
			StartLevel();
			// Drops the slot 1 bird just off the tree at (-6.4, 0); it must return to its slot at
			// y 0.73.
			Do("drag -6.76 0.73 -6.4 0");
			Near(Tree(1).transform.position, -6.76f, 0.73f);
			Launch();
			var slots = Get<TreeBirdPositionScript>("/Scripts").isi;
			// Marks all four slots taken, so the flying bird dragged to the tree has nowhere to
			// perch and stays in the field.
			for (int i = 0; i < 4; i++) slots[i] = true;
			Do("drag 2 -0.5 -6.7 -1");
			Assert.Single(Field("FlyingBird"));
			NoExceptions();
		}

		[Fact]
		public void AFeatherTimingOutMidDragLeavesOtherBirdsWhereTheyAre()
		{
			Fresh("level 1-2");
			StartLevel();
			GameObject flying = Launch();
			Feather(0, -3, 2);
			// Sets the pointer state directly for a number of frames, so a press can be held
			// across frames, which Do's complete drags do not allow.
			void Pointer(float x, float y, bool pressed, int frames)
			{
				Example.Host.Pointer(x, y, pressed);
				Example.Host.Frames(frames);
			}
			// Presses on the slot 1 tree bird, then holds over the flying bird while the dropped
			// fire feather times out.
			Pointer(-6.76f, 0.73f, true, 1);
			Pointer(2, -0.5f, true, 20);
			Assert.Null(Find("feather F(Clone)"));
			Pointer(4, -0.5f, true, 2);
			Pointer(4, -0.5f, false, 2);
			// Once the press ends, the flying bird must still be at (2, -0.5).
			Near(flying.transform.position, 2, -0.5f);
			NoExceptions();
		}
	}
}
