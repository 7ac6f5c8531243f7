/*
 * Tallies per-level play statistics: bird counts, feathers used on enemies and on birds, deaths by
 * element, and play time while the level runs unpaused. Totals are computed from the per-element
 * counters on each read. Each frame it also checks bird counts for achievements.
 */
using UnityEngine;

public class StatisticLevelScript : MonoBehaviour {

	public int numbOfBird0;
	public int numbOfBird1;
	public int numbOfBird2;
	public int numbOfBird3;
	public int numbOfBird4;
	public int numbOfBird5;
	public int numbOfBird6;
	public int numbOfBird7;

	private Level level;

	public int fireFeatherUsedToEnemy;
	public int iceFeatherUsedToEnemy;
	public int thunderFeatherUsedToEnemy;

	public int fireFeatherUsedToBird;
	public int iceFeatherUsedToBird;
	public int thunderFeatherUsedToBird;

	public int featherUsed {
		get {
			return featherUsedToBird + featherUsedToEnemy;
		}
	}

	public int featherUsedToBird {
		get {
			return fireFeatherUsedToBird + iceFeatherUsedToBird + thunderFeatherUsedToBird;
		}
	}

	public int featherUsedToEnemy {
		get {
			return fireFeatherUsedToEnemy + iceFeatherUsedToEnemy + thunderFeatherUsedToEnemy;
		}
	}

	public int numbOfDeadByFire;
	public int numbOfDeadByIce;
	public int numbOfDeadByThunder;

	public float gameTime;

	/// <summary>
	/// Zeroes every counter except gameTime; called once from Start.
	/// </summary>
	private void reset() {
		numbOfBird0 = 0;
		numbOfBird1 = 0;
		numbOfBird2 = 0;
		numbOfBird3 = 0;
		numbOfBird4 = 0;
		numbOfBird5 = 0;
		numbOfBird6 = 0;
		numbOfBird7 = 0;

		fireFeatherUsedToEnemy = 0;
		iceFeatherUsedToEnemy = 0;
		thunderFeatherUsedToEnemy = 0;

		fireFeatherUsedToBird = 0;
		iceFeatherUsedToBird = 0;
		thunderFeatherUsedToBird = 0;

		numbOfDeadByFire = 0;
		numbOfDeadByIce = 0;
		numbOfDeadByThunder = 0;

	}

	// Use this for initialization
	void Start() {
		level = GameObject.Find("Level and Waves/Level").GetComponent<Level>();
		reset();
	}

	// Update is called once per frame
	void Update() {
		// Time stops accumulating while paused or once the level reports finish.
		if (!PauseButtonScript.isPaused && !level.finish) {
			gameTime += Time.deltaTime;
		}

		// Counts must exceed 1, so two of each are needed; these checks repeat every frame while
		// true.
		if (numbOfBird1 > 1 && numbOfBird2 > 1) {
			AchievementManager.instance.UnlockAchievement(1);
		}
		if (numbOfBird1 > 1 && numbOfBird2 > 1 && numbOfBird3 > 1) {
			AchievementManager.instance.UnlockAchievement(2);
		}
		if (numbOfBird7 > 1) {
			AchievementManager.instance.UnlockAchievement(8);
		}
	}
}
