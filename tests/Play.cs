// Test helper: loads a scene of the example host from a clean world and plays host commands.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public static class Play
	{
		static bool registered;

		/// <summary>Starts SCENE with empty saved progress, as on a first launch.</summary>
		public static void Fresh(string scene)
		{
			Environment.SetEnvironmentVariable("PLAYERPREFS", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "defence-tests-prefs.txt"));
			PlayerPrefs.DeleteAll();
			Load(scene);
		}

		/// <summary>Starts SCENE keeping saved progress; statics the last run left behind are cleared.</summary>
		public static void Load(string scene)
		{
			if (!registered) Example.Scenes.Register();
			registered = true;
			Engine.Reset();
			QuitGameScript.isPanelOpen = false;
			DragScript.isDragSomething = false;
			DragScript.allowDrag = true;
			PauseButtonScript.isPaused = false;
			Engine.Load(scene);
		}

		public static void Do(params string[] commands) { foreach (string c in commands) Example.Host.Run(c); }
		public static void Wait(float seconds) { Do("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

		public static GameObject Find(string path) { return GameObject.Find(path); }

		/// <summary>The object at a full path from its root, active or not.</summary>
		public static GameObject Obj(string path)
		{
			string[] parts = path.Split('/', 2);
			GameObject root = Engine.Roots().Find(r => r.name == parts[0]);
			return parts.Length == 1 ? root : root.transform.FindChild(parts[1]).gameObject;
		}
		public static bool Shown(string path) { return Obj(path).activeSelf; }
		public static T Get<T>(string path) where T : class { return GameObject.Find(path).GetComponent<T>(); }
		public static string Sprite(string path) { SpriteRenderer r = Get<SpriteRenderer>(path); return r.sprite == null ? null : r.sprite.name; }
		public static string Scene { get { return Application.loadedLevelName; } }

		/// <summary>Objects under 2 - Foreground whose names start with PREFIX.</summary>
		public static GameObject[] Field(string prefix)
		{
			Transform f = GameObject.Find("/Level/2 - Foreground").transform;
			return Enumerable.Range(0, f.childCount).Select(f.GetChild).Where(t => t.name.StartsWith(prefix)).Select(t => t.gameObject).ToArray();
		}

		public static void Near(Vector3 p, float x, float y)
		{
			Assert.Equal(x, p.x, 2);
			Assert.Equal(y, p.y, 2);
		}

		public static void NoExceptions() { Assert.Empty(Engine.Exceptions); }

		public const string UI = "Level/3 - Foreground 2/";

		/// <summary>Gives element button BUTTON one feather and drags it from the button to (X, Y).</summary>
		public static void Feather(int button, float x, float y)
		{
			Get<ElementButtonScript>("/" + UI + "ElementButton" + button).count++;
			Do("drag " + (-3 + 1.5f * button) + " -4.3 " + x + " " + y);
		}

		/// <summary>Has the scene's EnemySummoner bring a mutant of KIND to (X, Y); returns its mutant_0.</summary>
		public static GameObject Summon(int kind, float x, float y, int drop = -1)
		{
			Get<EnemySummoner>("/Level/2 - Foreground").SummonEnemy(kind, new Vector2(x, y), drop);
			GameObject[] all = Field("Mutant");
			return all[all.Length - 1].transform.FindChild("mutant_0").gameObject;
		}

		/// <summary>Launches the bird on the top tree slot to (2, -0.5); returns its dummy_flying_bird.</summary>
		public static GameObject Launch()
		{
			Do("drag -6.76 2.19 2 3");
			return Field("FlyingBird")[0].transform.FindChild("dummy_flying_bird").gameObject;
		}

		/// <summary>The README's level 1-2 play after the start: a bird made fire by the first wave's feather, a second by the next.</summary>
		public static readonly string[] Level12Play = { "drag -6.76 2.19 2 3", "wait 10", "tap 5.63 -1", "wait 2", "drag -3 -4.3 2 -0.5",
			"wait 8", "tap 5.69 0", "drag -6.76 2.19 0 1", "wait 1.5", "drag -3 -4.3 0 -2.5" };

		/// <summary>Plays level 1-2 to its win as the README does, then waits for the waves to go.</summary>
		public static void WinLevel12(bool fresh = true)
		{
			if (fresh) Fresh("level 1-2");
			else Load("level 1-2");
			StartLevel();
			Do(Level12Play);
			Level level = Get<Level>("Level and Waves/Level");
			for (int i = 0; i < 60 && !level.finish; i++) Wait(1);
			Wait(0.1f);
		}

		/// <summary>Taps start and waits out the mission notice.</summary>
		public static void StartLevel()
		{
			Do("wait 0.1", "tap 0 -1.5");
			Wait(3.5f);
		}
	}
}
