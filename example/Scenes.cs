// The host's scene builders: each makes just the objects the scripts look up, with the values a saved
// scene would hold. Prefabs are built too but kept out of the scene. Sprites and clips are named placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Example
{
	public static class Scenes
	{
		static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

		public static void Register()
		{
			Add("menu", Menu);
			Add("loading", () => { Camera(); O("loader").With<LoadingScreenScript>(); });
			Add("stages", Stages);
			for (int s = 1; s <= 3; s++) { int stage = s; Add("level " + s, () => LevelSelect(stage)); }
			for (int s = 1; s <= 2; s++)
				for (int l = 1; l <= 10; l++) { int level = (s - 1) * 10 + l; Add("level " + s + "-" + l, () => Level(level, false)); }
			Add("endless", () => Level(0, true));
			Add("story 1", () => Story<StoryScript>(s => s.sceneName = "level 1"));
			Add("story 2", () => Story<Story2Script>(null));
			Add("story 3", () => Story<Story3Script>(null));
			Add("achievements", Achievements);
			Add("encyclopedia", Encyclopedia);
		}

		static void Add(string name, Action build)
		{
			Engine.Scenes[name] = () => { made.Clear(); build(); };
		}

		// ---- helpers: an object at a path, one line each ----
		static GameObject O(string path, float x = 0, float y = 0, float z = 0)
		{
			int slash = path.LastIndexOf('/');
			var go = new GameObject(path.Substring(slash + 1));
			if (slash >= 0) go.transform.parent = G(path.Substring(0, slash)).transform;
			go.transform.localPosition = new Vector3(x, y, z);
			made[path] = go;
			return go;
		}

		static GameObject G(string path) { return made.TryGetValue(path, out GameObject go) ? go : O(path); }

		static Transform Prefab(string path) { return Prefab(G(path)); }
		static Transform Prefab(GameObject go) { return Engine.Prefab(go).transform; }

		static GameObject With<T>(this GameObject go, Action<T> set = null) where T : Component
		{
			T c = go.GetComponent<T>() ?? go.AddComponent<T>();
			set?.Invoke(c);
			return go;
		}

		static GameObject Box(this GameObject go, float w = 1, float h = 1) { return go.With<BoxCollider2D>(b => b.size = new Vector2(w, h)); }
		static GameObject Pic(this GameObject go, string name, float w = 1, float h = 1) { return go.With<SpriteRenderer>(r => r.sprite = new Sprite(name, w, h)); }
		static GameObject Text(this GameObject go, string text = "") { return go.With<TextMesh>(t => t.text = text); }
		static GameObject Sound(this GameObject go) { return go.With<AudioSource>(); }
		static GameObject Off(this GameObject go) { go.SetActive(false); return go; }
		static GameObject Scale(this GameObject go, float x, float y) { go.transform.localScale = new Vector3(x, y, 1); return go; }
		static T Get<T>(string path) where T : Component { return G(path).GetComponent<T>(); }

		static readonly AudioClip click = new AudioClip("click", 0.2f);
		static Sprite S(string name, float w = 1, float h = 1) { return new Sprite(name, w, h); }

		static void Camera() { O("Main Camera", 0, 0, -10).With<Camera>(); }

		/// <summary>The managers every playable scene holds; later copies give way to the kept ones.</summary>
		static void Managers()
		{
			O("PlayerData").With<PlayerDataScript>();
			O("AchievementManager/banner", 0, 7, -8).Pic("achievement banner", 6, 1.5f);
			O("AchievementManager/banner/title", 0.5f, 0).Text();
			O("AchievementManager/banner/image", -2.2f, 0).Pic("achievement 0");
			var icons = new List<Sprite>();
			for (int i = 0; i < 9; i++) icons.Add(S("achievement " + i));
			G("AchievementManager").With<AchievementManager>(m =>
			{
				m.achievementPanel = G("AchievementManager/banner");
				m.title = Get<TextMesh>("AchievementManager/banner/title");
				m.image = G("AchievementManager/banner/image");
				m.achievementIcons = icons;
			});
			O("SFXManager").Sound().With<SFXManager>();
		}

		// ---- menu ----
		static void Menu()
		{
			Camera();
			O("Level/Panel/dark", 0, 0, -5).Pic("dark", 17, 10).Off();
			O("Level/Panel/HelpPanel", 0, 0, -6).Pic("help panel", 10, 7).With<HelpScript>(h =>
			{
				h.tips = new[] { "Drag a bird off the tree to fight", "Tap a dropped feather to collect it", "Drop a feather on a bird to evolve it" };
				h.images = new[] { S("help 1"), S("help 2"), S("help 3") };
			}).Off();
			O("Level/Panel/HelpPanel/image", 0, 1).Pic("help 1");
			O("Level/Panel/HelpPanel/page", 0, -2).Text();
			O("Level/Panel/HelpPanel/text", 0, -1).Text();
			O("Level/Panel/HelpPanel/next", 3, -2.5f).Pic("next").Box().Sound().With<NextHelpScript>(s => s.sound = click);
			O("Level/Panel/HelpPanel/previous", -3, -2.5f).Pic("previous").Box().Sound().With<PreviousHelpScript>(s => s.sound = click);
			O("Level/Panel/HelpPanel/help_2", 4.5f, 3).Pic("close").Box().Sound().With<ClosePanelScript>(s => s.sound = click);
			O("Level/Panel/SettingPanel", 0, 0, -6).Pic("setting panel", 10, 7).Off();
			foreach (var (key, x) in new[] { ("bgm", -1.5f), ("sfx", 1.5f) })
				O("Level/Panel/SettingPanel/" + key, x, 0).Pic(key + " on").Box().Sound().With<ToggleScript>(t =>
				{
					t.name = key;
					t.stateOn = S(key + " on");
					t.stateOff = S(key + " off");
					t.sound = click;
				});
			O("Level/Panel/SettingPanel/help_2", 4.5f, 3).Pic("close").Box().Sound().With<ClosePanelScript>(s => s.sound = click);
			O("Level/help", -7, -4, -1).Pic("help").Box().With<OpenPanelScript>(p => p.panel = "HelpPanel");
			O("Level/setting", 7, -4, -1).Pic("setting").Box().With<OpenPanelScript>(p => p.panel = "SettingPanel");
			O("Level/quit").With<QuitGameScript>();
			foreach (var (name, x, y, scene) in new[] { ("play", 0f, 0.5f, "stages"), ("achievement", -4f, -2f, "achievements"),
				("encyclopedia", 0f, -2f, "encyclopedia"), ("endless", 4f, -2f, "endless"), ("story", 0f, -3.8f, "story 1") })
				O("Level/" + name, x, y, -1).Pic(name, 2, 1).Box(2, 1).Sound().With<ButtonScript>(b =>
				{
					b.sceneName = scene;
					b.sound = click;
					b.stateOn = S(name + " pressed", 2, 1);
					b.stateOff = S(name, 2, 1);
				});
			O("Level/diamond", 6, 4.3f).Pic("diamond");
			O("Level/diamond/text", 0.8f, 0).Text();
			G("Level/diamond").With<DiamondScript>(d => d.diamond_text = Get<TextMesh>("Level/diamond/text"));
			O("SoundMenuManager").With<AudioSource>(a => a.loop = true).With<SoundMenuManager>(s => s.clip = new AudioClip("menu music", 60));
			O("SoundInit").With<SoundInitScript>();
			O("LoadPref").With<LoadPrefScript>(l => { l.totalStage = 2; l.totalLevelPerStage = 10; });
			Managers();
		}

		// ---- stage select ----
		static void Stages()
		{
			Camera();
			var stages = new List<GameObject>();
			for (int i = 1; i <= 4; i++)
			{
				string s = "Stages/Stage" + i;
				stages.Add(O(s, (i - 2) * 6, 0));
				O(s + "/image", 0, 0, -1).Pic("stage " + i, 4, 3).Box(4, 3).Sound().With<ButtonScript>(b =>
				{
					b.sceneName = "level " + i;
					b.sound = click;
					b.isOnOff = false;
				});
				O(s + "/dark", 0, 0, -2).Pic("stage dark", 4, 3);
				O(s + "/lock", 0, 0, -3).Pic("lock");
				O(s + "/play", 0, -2).Pic("play").Off();
				O(s + "/title", 0, 2).Text("stage " + i).Off();
			}
			G("Stages").With<StageUnlockerScript>(u => u.stages = stages.ToArray()).With<StageScrollScript>(r =>
			{
				r.stages = new List<GameObject>(stages);
				r.stageNums = new List<int> { 1, 2, 3, 4 };
			});
			O("stars/star", 7, 4.3f).Text();
			G("stars").With<CountStageStarScript>();
			Managers();
		}

		// ---- level select ----
		static void LevelSelect(int stage)
		{
			Camera();
			var boxes = new GameObject[10];
			for (int i = 0; i < 10; i++)
			{
				string b = "Levels/box" + (i + 1);
				int level = i + 1;
				boxes[i] = O(b, -6 + 3 * i, 0).With<LevelBoxScript>(l =>
				{
					l.stage = stage;
					l.level = level;
					l.star0 = S("star empty");
					l.star1 = S("star");
				});
				O(b + "/text_level", 0, 1.2f).Text();
				O(b + "/Lockground", 0, 0, -0.5f).Pic("locked box", 2.5f, 2.5f);
				O(b + "/lock", 0, 0, -0.6f).Pic("lock");
				for (int k = 1; k <= 3; k++) O(b + "/star" + k, -1.4f + 0.7f * k, -0.8f).Pic("star empty", 0.6f, 0.6f);
				O(b + "/btn_start", 0, -0.1f, -1).Pic("start", 2, 0.8f).With<StartButton>(s => s.sound = click);
				Get<BoxCollider2D>(b + "/btn_start").size = new Vector2(2, 0.8f);
			}
			O("bar", -6, -4).Pic("scroll bar", 1, 0.2f);
			O("scroll").With<ScrollScript>(s =>
			{
				s.objects = boxes;
				s.minX = -6;
				s.maxX = 6;
				s.scrollBar = G("bar");
			});
			O("back").With<BackButtonScript>(b => b.name = "stages");
			Managers();
		}

		// ---- stories ----
		static void Story<T>(Action<T> set) where T : MonoBehaviour
		{
			Camera();
			O("Main Camera/Info", 6, -4.3f).Pic("tap to continue");
			O("story").Pic("story panel", 16, 10).With<Animator>().With(set);
		}

		// ---- achievements ----
		static void Achievements()
		{
			Managers();
			Camera();
			for (int i = 0; i < 9; i++)
			{
				int id = i;
				O("box" + i, -6 + 3 * (i % 5), 2 - 3 * (i / 5)).With<AchievementBox>(a =>
				{
					a.idAchievement = id;
					a.showSprite = S("achievement " + id);
					a.tandaSeruSprite = S("achievement locked");
				});
				O("box" + i + "/achievement_1").With<SpriteRenderer>();
			}
			O("back").With<BackButtonScript>(b => b.name = "menu");
		}

		// ---- encyclopedia ----
		static void Encyclopedia()
		{
			Camera();
			foreach (var (view, count, what) in new[] { ("birdView", 8, "bird "), ("mutantView", 6, "mutant ") })
			{
				var row = new List<GameObject>();
				for (int i = 0; i < count; i++) row.Add(O(view + "/" + what.Trim() + i, -5 + 2.5f * i, 0).Pic(what + i, 2, 2));
				G(view).With<HorizontalScroll>(h =>
				{
					h.stages = row;
					h.minX = -5;
					h.maxX = 5;
				});
			}
			G("mutantView").Off();
			O("birds", -2, 4, -1).Pic("birds tab", 2, 1).With<BirdEncyclopediaScript>(b => { b.birdView = G("birdView"); b.mutantView = G("mutantView"); b.sound = click; });
			O("mutants", 2, 4, -1).Pic("mutants tab", 2, 1).With<MutantEncyclopediaScript>(b => { b.birdView = G("birdView"); b.mutantView = G("mutantView"); b.sound = click; });
			foreach (string tab in new[] { "birds", "mutants" }) Get<BoxCollider2D>(tab).size = new Vector2(2, 1);
			O("back", -7, 4, -1).Pic("back").Box().With<BackToPreviousSceneScript>();
			Managers();
		}

		// ---- the level scene ----
		static readonly string[] combos = { "", "F", "I", "T", "FI", "IT", "FT", "FIT" };
		static readonly string[] effects = { "", "burn", "froze", "shock", "steam", "poison", "magma" };

		static void Level(int level, bool endless)
		{
			Camera();
			const string ui = "Level/3 - Foreground 2/";
			var p = LevelPrefabs();
			O("Scripts").With<TreeBirdPositionScript>(t => t.isi = new bool[4]);
			if (level == 1)
			{
				O("dark", 0, 0, -20).Pic("dark", 17, 10).With<SpriteRenderer>(r => r.enabled = false);
				string[] prompts = { "drag bird to arena", "move closer", "notice wave bar", "dont let them in", "collect feather", "tap feather", "reload bird", "tap bird feather" };
				var t = new Transform[8];
				for (int i = 0; i < 8; i++) t[i] = Prefab(O(prompts[i]).Pic(prompts[i], 4, 1));
				G("Scripts").With<Tutorial1Script>(s =>
				{
					s.isTutorial = true;
					s.level0prefab = t[0]; s.level1prefab = t[1]; s.level2prefab = t[2]; s.level3prefab = t[3];
					s.level4prefab = t[4]; s.level5prefab = t[5]; s.level6prefab = t[6]; s.level7prefab = t[7];
				});
			}
			O("Level/2 - Foreground").With<BirdSummoner>(b =>
			{
				b.birdPrefab0 = p.flying[0]; b.birdPrefab1 = p.flying[1]; b.birdPrefab2 = p.flying[2]; b.birdPrefab3 = p.flying[3];
				b.birdPrefab4 = p.flying[4]; b.birdPrefab5 = p.flying[5]; b.birdPrefab6 = p.flying[6]; b.birdPrefab7 = p.flying[7];
			}).With<EnemySummoner>(e => e.enemyPrefab = p.mutants)
			.With<DroppableSummoner>(d => { d.featherPrefab0 = p.uncollected[0]; d.featherPrefab1 = p.uncollected[1]; d.featherPrefab2 = p.uncollected[2]; })
			.With<SkySummoner>(s => { s.thunderPrefab = p.thunder; s.firePrefab = p.fireLine; s.icePrefab = p.iceLine; });

			O(ui + "Wavebar", 3, 4.4f).Pic("wave bar", 8, 0.3f);
			O(ui + "Wave Handler", 7, 4.4f, -0.1f).Pic("wave handler", 0.4f, 0.6f);
			O(ui + "Panel/dark", 0, 0, -4).Pic("dark", 17, 10).Off();
			O(ui + "pause_1", -7.6f, 4.4f, -5).Pic("pause").Box().With<PauseButtonScript>();
			O(ui + "pause_1/text", 1.6f, 0).Text();
			O(ui + "timer", 0, 4.4f).Text().With<LevelTimerScript>(t => t.timeText = Get<TextMesh>(ui + "timer"));
			O(ui + "notification/mission", 0, 1, -6).Pic("mission", 6, 2).With<NotificationScript>().Off();
			O(ui + "incoming", 0, 1, -6).Pic("incoming wave", 2, 0.5f).Scale(0, 0).With<IncomingNotifScript>().Off();
			O(ui + "StartPanel", 0, 0, -6).Pic("start panel", 8, 5).Off();
			O(ui + "StartPanel/start", 0, -1.5f).Pic("start", 2, 1).Box(2, 1).With<StartThenNotifButtonScript>(s => s.notification = G(ui + "notification/mission"));
			foreach (string panel in new[] { "PausePanel", "WinLosePanel" })
			{
				O(ui + panel, 0, 0, -6).Pic(panel == "PausePanel" ? "pause panel" : "result panel", 8, 6).Off();
				for (int i = 0; i < 3; i++) O(ui + panel + "/star" + i, -1.5f + 1.5f * i, 1).Pic("star empty");
			}
			O(ui + "PausePanel/resume", -2.5f, -1.5f).Pic("resume").Box().With<ResumeButtonScript>();
			O(ui + "PausePanel/restart", 0, -1.5f).Pic("restart").Box().With<RestartScript>();
			O(ui + "PausePanel/quit", 2.5f, -1.5f).Pic("quit").Box().With<QuitButtonScript>();
			O(ui + "WinLosePanel/result", 0, 2.5f).With<SpriteRenderer>();
			O(ui + "WinLosePanel/button_menu", -2.5f, -1.5f).Pic("menu").Box().With<MenuButtonScript>();
			O(ui + "WinLosePanel/button_retry", 0, -1.5f).Pic("retry").Box().With<RestartScript>();
			O(ui + "WinLosePanel/button_next", 2.5f, -1.5f).Pic("next").Box().With<NextButtonScript>();
			O(ui + "GameLife", 1.5f, -0.5f, 2).Box(16, 11).With<Animator>().Sound().With<GameLifeScript>(g => g.life = 3).With<ResultScript>(r =>
			{
				r.win = S("win");
				r.lose = S("lose");
				r.star0 = S("star empty");
				r.star1 = S("star");
				r.soundWin = new AudioClip("win");
				r.soundLose = new AudioClip("lose");
			});
			for (int i = 0; i < 3; i++)
			{
				string e = "FIT".Substring(i, 1);
				int k = i;
				O(ui + "ElementButton" + i, -3 + 1.5f * i, -4.3f, -5).Pic("button " + e + " off").Box().With<ElementButtonScript>(b =>
				{
					b.element = e;
					b.onSprite = S("button " + e + " on");
					b.offSprite = S("button " + e + " off");
					b.featherPrefab = p.feathers[k];
				});
				O(ui + "ElementButton" + i + "/count", 0.5f, -0.4f).Text("0");
			}
			O(ui + "cabang_pohon", -6.75f, -0.3f, 1).Box(1.6f, 7.2f);
			O(ui + "exit").With<ExitScript>();

			var waves = new List<GameObject>();
			if (endless)
				waves.Add(Wave("Level and Waves/Wave1", true, new[] { 2, 2 }, new[] { 0, 0, 1, 0 }, new[] { -2, -1, 2, -1 },
					new[] { new Vector2(99, 99), new Vector2(99, 99), new Vector2(99, 99), new Vector2(99, 99) }, new[] { p.tree[0] }));
			else if (level == 1)
			{
				waves.Add(Wave("Level and Waves/Wave1", false, new[] { 1 }, new[] { 0 }, new[] { 2 }, new[] { new Vector2(9, -1) }, new Transform[0]));
				waves.Add(Wave("Level and Waves/Wave2", false, new[] { 3, 2 }, new[] { 0, 0, 0, 0, 0 }, new[] { 0, 0, -1, -1, -1 },
					new[] { new Vector2(9, 0), new Vector2(9.5f, -1.5f), new Vector2(10, -3), new Vector2(9, -0.75f), new Vector2(9.5f, -2.25f) }, new Transform[0]));
			}
			else
			{
				// Feathers of each element twice, and twelve mutants after the first wave's drops.
				var at = new[] { new Vector2(9, 0), new Vector2(9, -1.5f), new Vector2(9.5f, -3), new Vector2(9, -0.75f), new Vector2(9.5f, -2.25f), new Vector2(10, -1.5f) };
				waves.Add(Wave("Level and Waves/Wave1", false, new[] { 3 }, new[] { 0, 0, 0 }, new[] { 0, 1, 2 },
					new[] { new Vector2(9, -1), new Vector2(9.5f, -2.5f), new Vector2(10, 0) }, new[] { p.tree[0] }));
				waves.Add(Wave("Level and Waves/Wave2", false, new[] { 3, 3 }, new[] { level >= 3 ? 1 : 0, 0, 0, 0, 0, level >= 4 ? 2 : 0 }, new[] { 0, 1, 2, -1, -1, -1 }, at, new Transform[0]));
				waves.Add(Wave("Level and Waves/Wave3", false, new[] { 3, 3 }, new[] { 0, 0, 0, 0, 0, 0 }, new[] { -1, -1, -1, -1, -1, -1 }, at, new Transform[0]));
			}
			G("Level and Waves").With<StatisticLevelScript>().With<StarManager>(s =>
			{
				s.success = S("star");
				s.fail = S("star failed");
				s.notfinished = S("star empty");
			});
			if (!endless) G("Level and Waves").AddComponent(typeof(LevelBase).Assembly.GetType("Level" + level));
			O("Level and Waves/Level").Sound().With<Level>(l =>
			{
				l.level = level;
				l.isEndless = endless;
				l.initialBirds = new[] { p.tree[0], p.tree[0] };
				l.waveInterval = 2;
				l.waves = waves.ToArray();
				l.waveFlag = p.waveFlag;
				l.sound = new AudioClip("level music", 60);
				l.waveSfx = new AudioClip("wave horn");
				l.incomingWaveNotif = G(ui + "incoming");
			}).With<LevelManagerScript>(m =>
			{
				m.currentLevel = G("Level and Waves/Level");
				m.start = true;
				m.isEndless = endless;
			});
			Managers();
		}

		static GameObject Wave(string path, bool endless, int[] sizes, int[] kinds, int[] drops, Vector2[] positions, Transform[] birds)
		{
			return O(path).With<Wave>(w =>
			{
				w.isEndless = endless;
				w.miniWaveInterval = 3;
				w.miniWaveSize = sizes;
				w.mutants = kinds;
				w.drops = drops;
				w.mutantPos = positions;
				w.birds = birds;
			});
		}

		class LevelParts
		{
			public Transform[] tree = new Transform[8], flying = new Transform[8], mutants, feathers = new Transform[3], uncollected = new Transform[3];
			public Transform thunder, fireLine, iceLine, waveFlag;
		}

		static LevelParts LevelPrefabs()
		{
			var p = new LevelParts();
			GameObject bar = Prefab(O("ammo bar").Pic("ammo bar", 0.12f, 0.2f)).gameObject;
			GameObject attention = Prefab(O("attention").Pic("attention", 0.3f, 0.3f)).gameObject;
			p.waveFlag = Prefab(O("wave flag").Pic("wave flag", 0.3f, 0.5f));
			var shots = new Transform[7];
			for (int i = 0; i < 7; i++)
			{
				string name = "shot " + i;
				string effect = effects[i];
				shots[i] = Prefab(O(name).Pic(name, 0.3f, 0.3f).Box(0.3f, 0.3f).With<ShotScript>(s => s.effect = effect)
					.With<MovementScript>(m => m.speed = new Vector2(3, 3)).With<ShotRotateScript>());
			}
			O("laser line").With<LineRenderer>().With<LaserLineScript>(l => l.doDamage = true);
			O("laser line/shoot").Pic("laser spark");
			G("laser line").With<LaserLineScript>(l => l.shootChild = G("laser line/shoot"));
			Transform laser = Prefab("laser line");
			var evolve = new AnimationClip("evolve", 1);
			for (int i = 0; i < 8; i++)
			{
				string c = combos[i], t = "TreeBird" + i, f = "FlyingBird" + i;
				int id = i;
				O(t).Pic("tree bird " + c, 1, 1).Box().With<DragScript>().With<TreeBirdSummonerScript>(s =>
				{
					s.combination = c;
					s.idBird = id;
					s.barPrefab = bar;
					s.onSprite = S("ammo on");
					s.offSprite = S("ammo off");
				});
				O(t + "/ammo", -0.5f, 0);
				p.tree[i] = Prefab(t);
				O(f).Box().With<DragScript>().With<BirdSelectScript>().With<BirdTreePlacerScript>(s => { s.birdPrefab = p.tree[id]; s.idBird = id; })
					.With<EvolutionScript>().With<Animator>(a => { for (int v = 1; v <= 7; v++) a.Tie("EvolvedTo", v, evolve); });
				O(f + "/dummy_flying_bird").Pic("flying bird " + c).Box(0.8f, 0.8f).Sound().With<ShootingScript>(s =>
				{
					s.shotPrefab = id == 7 ? laser : shots[Math.Min(id, 6)];
					s.barPrefab = bar;
					s.attentionPrefab = attention;
					s.shootingRate = 0.5f;
				}).With<BirdScript>(b => { b.birdname = "bird " + c; b.combination = c; b.evolve = new AudioClip("evolve"); });
				O(f + "/dummy_flying_bird/circle").Pic("target circle").Off();
				O(f + "/ammo", -0.35f, -0.7f);
				O(f + "/aoe/area_of_effect").Pic("area of effect", 8, 6).Box(8, 6).With<EnemyDetector>();
				p.flying[i] = Prefab(f);
			}
			Transform dead = Prefab(O("dead mutant").Pic("dead mutant").With<LifetimeScript>(l => l.lifeTime = 0.5f));
			Transform cloning = Prefab(O("cloning").Pic("cloning").With<Animator>(a => a.clip = new AnimationClip("cloning", 1)).With<CloningProcessScript>());
			p.thunder = Prefab(O("thunder").With<ChainScript>());
			O("thunder/bolt").Pic("bolt", 6, 0.5f);
			p.mutants = new[] { Mutant(0, 3, false, dead, 1, p.thunder), Mutant(1, 3, true, dead, 1, p.thunder), Mutant(2, 3, false, cloning, 1, p.thunder),
				Mutant(3, 6, false, dead, 1.2f, p.thunder), Mutant(4, 3, false, dead, 1, p.thunder), Mutant(5, 1, false, dead, 0.6f, p.thunder) };
			for (int i = 0; i < 3; i++)
			{
				string e = "FIT".Substring(i, 1), u = "uncollected_feather_" + i;
				p.uncollected[i] = Prefab(O(u).Pic("feather " + e).Box(0.7f, 0.7f).With<UncollectedFeatherScript>(s => s.element = e)
					.With<MovementScript>(m => { m.speed = new Vector2(1.5f, 1.5f); m.direction = Vector2.zero; }));
				int k = i;
				p.feathers[i] = Prefab(O("feather " + e).Pic("feather " + e).Box(0.6f, 0.6f).With<DragScript>()
					.With<FeatherScript>(s => { s.element = e; s.uncollectedFeather = p.uncollected[k]; }));
			}
			Transform fire = Prefab(O("fire").Pic("fire", 0.6f, 0.6f).Box(0.6f, 0.6f).With<BurningEffectScript>(b => { b.time = 3; b.dot = 1; }));
			p.fireLine = Prefab(O("fire line").With<FireLineScript>(f => f.firePrefab = fire));
			Transform ice = Prefab(O("ice").Pic("ice", 0.5f, 0.5f).Box(0.5f, 0.5f).With<FrozeScript>(f => f.factor = 0.5f));
			p.iceLine = Prefab(O("ice line").With<IceLineScript>(l => l.icePrefab = ice));
			return p;
		}

		static Transform Mutant(int kind, float hp, bool evades, Transform dead, float scale, Transform chain)
		{
			string m = "Mutant" + kind + "Enemy ";
			O(m).Scale(scale, scale).With<MovementScript>(s => s.speed = new Vector2(0.5f, 0.5f)).With<Animator>();
			O(m + "/mutant_0").Pic("mutant " + kind, 1, 1.2f).Box(0.8f, 1.2f).Sound().With<Animator>().With<StatusScript>().With<HealthScript>(h =>
			{
				h.hp = hp;
				h.maxHp = hp;
				h.deadPrefab = dead;
			}).With<MutantScript>(s =>
			{
				s.mutantname = "mutant " + kind;
				s.normal = new AudioClip("hit");
				s.fire0 = new AudioClip("burn");
				s.ice0 = new AudioClip("freeze");
				s.shock0 = new AudioClip("shock");
				s.steam0 = new AudioClip("steam");
				s.poison0 = new AudioClip("poison");
				s.magma0 = new AudioClip("magma");
			});
			if (evades) G(m + "/mutant_0").With<EvadeScript>(e => e.canEvade = true);
			O(m + "/mutant_0/ElectricCore").Box(2.5f, 2).With<ShockChainScript>(c => c.chain = chain).With<PoisonChainScript>().With<MagmaChainScript>();
			O(m + "/mutant_0/circle").Pic("target circle").Off();
			O(m + "/HP", 0, 0.9f);
			O(m + "/HP/bar").Pic("hp bar", 1, 0.1f);
			foreach (string e in new[] { "FireEffect", "IceEffect", "ElectricityEffect", "SteamEffect", "PoisonEffect", "MagmaEffect" })
				O(m + "/" + e).Pic(e).Off();
			O(m + "/shadow", 0, -0.6f).Box(0.8f, 0.3f).With<ShadowScript>();
			return Prefab(m);
		}
	}
}
