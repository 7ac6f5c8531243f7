/*
 * Covers the menus through the Play helpers: the loading scene that Load passes through, and the
 * main menu's buttons, settings and help pages. It then checks stage and level select built from
 * the saved "level" and "star" strings, the story panels and the encyclopedia views. Saved
 * preferences are set between Fresh and Load, so the scene reads them when it starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class LoadingTests
	{
		[Fact]
		public void LoadGoesThroughTheLoadingSceneAndRemembersWhereItCameFrom()
		{
			Fresh("menu");
			Do("wait 0.1");
			var seen = new System.Collections.Generic.List<string>();
			// The first 0.02 s step shows "loading"; the next four show "stages".
			LoadingScript.Load("stages");
			for (int i = 0; i < 5; i++) { Do("wait 0.02"); seen.Add(Scene); }
			Assert.Equal(new[] { "loading", "stages", "stages", "stages", "stages" }, seen);
			// prevNama keeps the scene that was left.
			Assert.Equal("menu", LoadingScript.prevNama);
			NoExceptions();
		}
	}
}

namespace Tests
{
	public class MainMenuTests
	{
		/// <summary>
		/// Path prefix of the menu panels under the Level root.
		/// </summary>
		const string Panel = "Level/Panel/";

		[Fact]
		public void AButtonLoadsItsSceneUnlessThePressMoved()
		{
			Fresh("menu");
			// A press that moves half a unit before release must not load the button's scene; the
			// tap that follows does.
			Do("wait 0.1", "drag 0 0.5 0.5 0.5");
			Assert.Equal("menu", Scene);
			Do("tap 0 0.5");
			Assert.Equal("stages", Scene);
			Assert.Contains("scene: loading", Engine.Log);
			NoExceptions();
		}

		[Fact]
		public void TheSfxToggleMutesButtonsAndEscapeClosesThePanelThenQuits()
		{
			Fresh("menu");
			Do("wait 0.1", "tap 7 -4");
			Assert.True(Shown(Panel + "SettingPanel"));
			Assert.True(Shown(Panel + "dark"));
			// Turns sfx off, which saves 0 and swaps the toggle's sprite.
			Do("tap 1.5 0");
			Assert.Equal(0, PlayerPrefs.GetInt("sfx"));
			Assert.Equal("sfx off", Sprite("/" + Panel + "SettingPanel/sfx"));
			Do("key escape");
			Assert.False(Shown(Panel + "SettingPanel"));
			Assert.False(Shown(Panel + "dark"));
			Assert.False(Engine.QuitRequested);
			// With sfx off, a button press must add no "sound: click" entry to the log.
			int sounds = Engine.Log.FindAll(l => l.StartsWith("sound: click")).Count;
			Do("tap 0 0.5");
			Assert.Equal(sounds, Engine.Log.FindAll(l => l.StartsWith("sound: click")).Count);
			// With no panel open, escape on a reloaded menu requests quit.
			Load("menu");
			Do("wait 0.1", "key escape");
			Assert.True(Engine.QuitRequested);
		}

		[Fact]
		public void HelpPagesGoBothWaysAndWrap()
		{
			Fresh("menu");
			Do("wait 0.1", "tap -7 -4", "wait 0.1");
			TextMesh page = Get<TextMesh>("/" + Panel + "HelpPanel/page");
			Assert.Equal("1/3", page.text);
			Do("tap 3 -2.5");
			Assert.Equal("2/3", page.text);
			// From 2/3 two back taps give 1/3 and then wrap to 3/3; the next forward tap wraps to
			// 1/3.
			Do("tap -3 -2.5", "tap -3 -2.5");
			Assert.Equal("3/3", page.text);
			Do("tap 3 -2.5");
			Assert.Equal("1/3", page.text);
			Assert.Equal("Drag a bird off the tree to fight", Get<TextMesh>("/" + Panel + "HelpPanel/text").text);
			NoExceptions();
		}

		[Theory]
		[InlineData(1, true)]
		[InlineData(0, false)]
		public void MenuMusicFollowsTheBgmSetting(int bgm, bool heard)
		{
			Fresh("menu");
			// Set after Fresh, then the menu is loaded again so it reads the setting on start.
			PlayerPrefs.SetInt("bgm", bgm);
			Load("menu");
			Do("wait 0.1");
			Assert.Equal(heard, Engine.Log.Contains("sound: menu music"));
		}

		[Fact]
		public void SavedDiamondsShowAndDefaultKeysAreWrittenOnlyWhenMissing()
		{
			Fresh("menu");
			// Only "diamond" and "level 1-2" are saved before loading. The menu must write "level
			// 1-1" as 1 and create "level 2-10", leave the saved 1 alone, and store 0 for "level
			// 1-3" and "star level 1-1".
			PlayerPrefs.SetInt("diamond", 7);
			PlayerPrefs.SetInt("level 1-2", 1);
			Load("menu");
			Do("wait 0.1");
			Assert.Equal("7", Get<TextMesh>("/Level/diamond/text").text);
			Assert.Equal(1, PlayerPrefs.GetInt("level 1-1"));
			Assert.Equal(1, PlayerPrefs.GetInt("level 1-2"));
			Assert.True(PlayerPrefs.HasKey("level 2-10"));
			Assert.Equal(0, PlayerPrefs.GetInt("level 1-3", -1));
			Assert.Equal(0, PlayerPrefs.GetInt("star level 1-1", -1));
		}
	}

	public class StageSelectTests
	{
		/// <summary>
		/// A stage counts as open when its dark and lock covers are hidden and its play and title
		/// are shown. Its image button must be enabled exactly then.
		/// </summary>
		static bool Open(int stage)
		{
			string s = "Stages/Stage" + stage + "/";
			bool open = !Shown(s + "dark") && !Shown(s + "lock") && Shown(s + "play") && Shown(s + "title");
			Assert.Equal(open, Obj(s + "image").GetComponent<ButtonScript>().enabled);
			return open;
		}

		[Fact]
		public void StagesUnlockFromSavedProgressAndShowTheStarTotal()
		{
			Fresh("menu");
			// Sets characters 1 and 21 of the level string and characters 3 to 5 of the star
			// string. The asserts expect stages 1 to 3 open, stage 4 shut and a total of 3 stars.
			PlayerPrefs.SetString("level", "01" + new string('0', 19) + "1" + new string('0', 29));
			PlayerPrefs.SetString("star", "000111" + new string('0', 147));
			Load("stages");
			Do("wait 0.1");
			Assert.Equal(new[] { true, true, true, false }, new[] { Open(1), Open(2), Open(3), Open(4) });
			Assert.Equal("3", Get<TextMesh>("stars/star").text);
			NoExceptions();
		}

		[Fact]
		public void FlingsGlideBothWaysSettleOnAStageAndWrap()
		{
			Fresh("stages");
			Do("wait 0.1");
			StageScrollScript scroll = Get<StageScrollScript>("/Stages");
			// Each pair is a fling and the stage expected in the middle afterwards, starting from
			// the stages scene as loaded; two flings pass the ends and wrap.
			foreach (var (drag, middle) in new[] { ("drag 0 0 -6 0", 3), ("drag 0 0 -5 0", 4), ("drag 0 0 -6.5 0", 1), ("drag 0 0 9 0", 3) })
			{
				int before = Engine.Log.Count;
				Do(drag, "wait 2");
				// Each fling must log at least three "stage 4a" lines within its 2 s.
				Assert.True(Engine.Log.Skip(before).Count(l => l.StartsWith("stage 4a")) >= 3);
				// Checks twice, a second apart, that the middle stage stays centred at x 0.
				for (int i = 0; i < 2; i++, Do("wait 1"))
				{
					Assert.Equal(middle, scroll.stageNums[1]);
					Assert.Equal(0, Obj("Stages/Stage" + middle).transform.position.x, 2);
				}
			}
			// Between them the flings must have wrapped both ways.
			Assert.Contains("LeftWrap", Engine.Log);
			Assert.Contains("RightWrap", Engine.Log);
			// Escape here goes back to the menu instead of quitting.
			Do("key escape", "wait 0.1");
			Assert.False(Engine.QuitRequested);
			Assert.Equal("menu", Scene);
			NoExceptions();
		}
	}

	public class LevelSelectTests
	{
		[Fact]
		public void BoxesShowSavedLevelsAndStartTheOpenOne()
		{
			Fresh("menu");
			// Characters 1 and 2 of the level string open box1 and box2. Characters 3 and 4 of the
			// star string show as box1's first two stars.
			PlayerPrefs.SetString("level", "011" + new string('0', 48));
			PlayerPrefs.SetString("star", "000110" + new string('0', 147));
			Load("level 1");
			Do("wait 0.1");
			Assert.Equal("level 1.2", Get<TextMesh>("/Levels/box2/text_level").text);
			Assert.False(Shown("Levels/box1/Lockground"));
			Assert.Equal(new[] { "star", "star", "star empty" }, new[] { Sprite("/Levels/box1/star1"), Sprite("/Levels/box1/star2"), Sprite("/Levels/box1/star3") });
			Assert.True(Shown("Levels/box3/Lockground"));
			Assert.False(Shown("Levels/box3/btn_start"));
			// The tap at (-3, -0.1) hits box2's start button, which loads level 1-2.
			Do("tap -3 -0.1");
			Assert.Equal("level 1-2", Scene);
			NoExceptions();
		}

		[Fact]
		public void BoxesScrollWithinBoundsAndEscapeGoesBack()
		{
			Fresh("level 1");
			Transform first = Find("/Levels/box1").transform, bar = Find("/bar").transform;
			// Dragging right stops with box1 at x -6.
			Do("wait 0.1", "drag 0 1.5 4 1.5", "wait 1");
			Assert.Equal(-6, first.position.x, 3);
			Do("drag 0 1.5 -5 1.5", "wait 1");
			Assert.True(first.position.x < -11);
			// The bar moves against the boxes: bar x equals -12 minus box1's x.
			Assert.Equal(-12 - first.position.x, bar.position.x, 3);
			// A long fling left stops with box10 no further left than x 6.
			Do("drag 0 1.5 -30 1.5", "wait 2");
			Assert.True(Find("/Levels/box10").transform.position.x >= 6);
			Do("key escape", "wait 0.1");
			Assert.Equal("stages", Scene);
			NoExceptions();
		}
	}

	public class StoryTests
	{
		[Theory]
		[InlineData("story 1", 8, "level 1")]
		[InlineData("story 2", 4, "level 2")]
		[InlineData("story 3", 4, "level 3")]
		public void EachTapShowsTheNextPanelThenTheLevelLoads(string story, int panels, string next)
		{
			Fresh(story);
			Animator animator = Get<Animator>("/story");
			// The first tap sets StoryPanel to 0; after 2 s each tap moves to the next panel.
			Do("tap 0 0");
			Assert.Equal(0, animator.GetInteger("StoryPanel"));
			Wait(2);
			for (int i = 1; i <= panels; i++)
			{
				Do("tap 0 0");
				Assert.Equal(i, animator.GetInteger("StoryPanel"));
				// A second tap during the 0.8 s transition must not skip a panel.
				Do("tap 0 0");
				Assert.Equal(i, animator.GetInteger("StoryPanel"));
				Wait(0.8f);
			}
			Wait(0.1f);
			// After the last panel the story loads its level's stage scene.
			Assert.Equal(next, Scene);
			NoExceptions();
		}
	}

	public class EncyclopediaTests
	{
		[Fact]
		public void TabsSwitchViewsRowsScrollWithinBoundsAndBackReturns()
		{
			Fresh("menu");
			// The tap at (0, -2) opens the encyclopedia; (2, 4) and (-2, 4) switch tabs, and (-7,
			// 4) goes back.
			Do("wait 0.1", "tap 0 -2");
			Assert.Equal("encyclopedia", Scene);
			Do("tap 2 4");
			Assert.True(Shown("mutantView"));
			Assert.False(Shown("birdView"));
			Do("tap -2 4");
			Assert.True(Shown("birdView"));
			Transform first = Find("/birdView/bird0").transform, last = Find("/birdView/bird7").transform;
			Do("drag 0 0 -4 0", "wait 1");
			// Rows move with the drag, and the ends stop them: bird7 no further left than x 5,
			// bird0 no further right than x -5.
			Assert.True(first.position.x < -8.5f);
			Do("drag 0 0 -20 0", "wait 1");
			Assert.True(last.position.x >= 5);
			Do("drag 0 0 30 0", "wait 1");
			Assert.True(first.position.x <= -5);
			Do("tap -7 4");
			Assert.Equal("menu", Scene);
			NoExceptions();
		}
	}
}
