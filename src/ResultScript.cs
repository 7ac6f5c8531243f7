/*
 * Watches each frame for the end of a level and shows the matching result panel once. On a win it
 * records the unlocked level and earned stars, saves player data, unlocks achievements, adds
 * diamonds and plays the win sound. On a loss it shows the lose sprite and hides the stars and the
 * next button. Both outcomes set one shared flag, so whichever fires first is the only one that
 * runs.
 */
using UnityEngine;

public class ResultScript : MonoBehaviour {
	public bool finish;
	public Sprite star0;
	public Sprite star1;
	public Sprite lose;
	public Sprite win;

	private GameObject dark;
	private Level levelHandler;
	private GameLifeScript gameLife;
	private GameObject winLosePanel;
	private StarManager starManager;
	private LevelBase levelX;
	private Transform resultTransform, star0Transform, star1Transform, star2Transform, buttonNextTransform, buttonRetryTransform;

	private Transform diamond;
	private Transform diamondText;
	/// <summary>
	/// Set by whichever outcome branch runs first; both branches require it false, so the panel,
	/// rewards and sounds happen at most once per scene.
	/// </summary>
	private bool flag = false;
	private AudioSource source;
	private AudioSource bgm;
	public AudioClip soundWin;
	public AudioClip soundLose;
	// Use this for initialization
	void Start() {
		// References are looked up by scene path once here and used unguarded in Update, so these
		// objects must exist when the scene starts.
		levelHandler = GameObject.Find("Level and Waves/Level").gameObject.GetComponent<Level>();
		gameLife = gameObject.GetComponent<GameLifeScript>();
		winLosePanel = gameObject.transform.parent.FindChild("WinLosePanel").gameObject;
		starManager = GameObject.Find("/Level and Waves").gameObject.GetComponent<StarManager>();

		levelX = GameObject.Find("/Level and Waves").gameObject.GetComponent<LevelBase>();

		resultTransform = winLosePanel.transform.FindChild("result");
		star0Transform = winLosePanel.transform.FindChild("star0");
		star1Transform = winLosePanel.transform.FindChild("star1");
		star2Transform = winLosePanel.transform.FindChild("star2");
		buttonNextTransform = winLosePanel.transform.FindChild("button_next");
		buttonRetryTransform = winLosePanel.transform.FindChild("button_retry");

		dark = GameObject.Find("/Level/3 - Foreground 2/Panel").transform.FindChild("dark").gameObject;

		bgm = GameObject.Find("/Level and Waves/Level").transform.GetComponent<AudioSource>();

		source = GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update() {
		// A win needs the level finished with life still above zero; the lose branch below sets
		// finish itself, but the flag it raises keeps this branch from running afterward.
		if (levelHandler.finish && gameLife.life > 0 && flag == false) {

			DragScript.allowDrag = false;
			levelX.lastCheck();

			// Marks the next level unlocked. The level array needs a slot at level + 1.
			PlayerDataScript.level[levelHandler.level + 1] = true;

			if (starManager.star0 == StarManager.SUCCESS) {
				PlayerDataScript.star[levelHandler.level, 0] = true;
			}
			if (starManager.star1 == StarManager.SUCCESS) {
				PlayerDataScript.star[levelHandler.level, 1] = true;
			}
			if (starManager.star2 == StarManager.SUCCESS) {
				PlayerDataScript.star[levelHandler.level, 2] = true;
			}

			PlayerDataScript.SaveData();

			if (levelHandler.level == 1) {
				AchievementManager.instance.UnlockAchievement(0);
			}
			// Checked after the save, so stars kept from earlier plays of this level count too,
			// since this code only ever sets them true.
			if (PlayerDataScript.star[levelHandler.level, 0]
				&& PlayerDataScript.star[levelHandler.level, 1]
				&& PlayerDataScript.star[levelHandler.level, 2]) {
				AchievementManager.instance.UnlockAchievement(3);
			}

			// Not else-if: crossing both thresholds at once unlocks both achievements in the same
			// frame.
			if (PlayerDataScript.totalStar >= 30) {
				AchievementManager.instance.UnlockAchievement(4);
			}
			if (PlayerDataScript.totalStar >= 60) {
				AchievementManager.instance.UnlockAchievement(5);
			}

			winLosePanel.SetActive(true);
			dark.gameObject.SetActive(true);
			// Each win adds 5 to the stored diamond count; a missing key reads as 0, so the first
			// win stores 5.
			PlayerPrefs.SetInt("diamond", 5 + PlayerPrefs.GetInt("diamond"));

			resultTransform.GetComponent<SpriteRenderer>().sprite = win;

			bgm.Stop();
			source.PlayOneShot(soundWin);

			flag = true;
		}
		if (gameLife.life <= 0 && flag == false) {
			levelHandler.finish = true;
			DragScript.allowDrag = false;

			winLosePanel.SetActive(true);


			resultTransform.GetComponent<SpriteRenderer>().sprite = lose;
			dark.gameObject.SetActive(true);
			star0Transform.gameObject.SetActive(false);
			star1Transform.gameObject.SetActive(false);
			star2Transform.gameObject.SetActive(false);
			buttonNextTransform.gameObject.SetActive(false);

			bgm.Stop();
			source.PlayOneShot(soundLose);

			flag = true;
		}
	}
}
