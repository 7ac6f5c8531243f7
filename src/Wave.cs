/*
 * Spawns enemies in timed mini-waves through the EnemySummoner on "2 - Foreground". mutants, drops
 * and mutantPos are parallel arrays read through a running currentMutant. miniWaveSize[n] is how
 * many entries mini-wave n uses, so each array needs at least the sum of all sizes. While start is
 * true, Update summons one mini-wave, then waits miniWaveInterval seconds before the next. The
 * finite mode clears start after the last mini-wave; the endless mode rewinds both indices and
 * repeats.
 */
using UnityEngine;

public class Wave : MonoBehaviour {
	public int miniWaveInterval;
	public Transform[] birds;
	public int[] miniWaveSize;
	public int[] mutants;
	public int[] drops;
	public Vector2[] mutantPos;
	public bool start;
	public bool isEndless;
	private float startTime;
	private bool miniWave;
	private int currentMiniWave;
	private int currentMutant;
	private EnemySummoner enemySummoner;
	private Transform parentForeground;

	// Use this for initialization
	void Start () {
		currentMiniWave = 0;
		currentMutant = 0;
		miniWave = false;
		parentForeground = GameObject.Find("/Level/2 - Foreground").transform;
		enemySummoner = parentForeground.GetComponent<EnemySummoner>();
	}

	void Update() {
		if(!isEndless){
			if(start) {
				if(!miniWave) {
					Debug.Log("ciat");
					// Only the first entry's position decides: if its x or y lies beyond 50 in
					// either direction, the whole mini-wave gets random positions instead of
					// mutantPos.
					if(Mathf.Abs(mutantPos[currentMutant].x) > 50 || Mathf.Abs(mutantPos[currentMutant].y) > 50) {
						int k = miniWaveSize[currentMiniWave];
						// For k = 3 the start y falls in [-2.5, -1.5]. Taking -2, the step falls
						// in [0.5, 2.5], giving heights from -2, -1.5, -1 up to -2, 0.5, 3, so the
						// last height stays at or below 3. With k = 1 the divisions give
						// infinities, but only the first height is used.
						float y = Random.Range(-2.5f, Mathf.Max(-2.5f, Mathf.Min(-1.5f, (3 - 0.5f * (k - 1)))));
						float step = Random.Range(Mathf.Min(5.5f / (k-1), 0.5f), (3 - y) / (k-1));
						float[] yPos = new float[k];
						for(int i = 0; i < k; i++) {
							yPos[i] = y;
							y += step;
						}
						// Swaps each slot with a random slot at or after it, a Fisher-Yates
						// shuffle, so the evenly spaced heights reach the mutants in random order.
						for(int i = 0; i < k; i++) {
							// Random.Range on ints excludes its max, so k lets any later slot be
							// picked.
							int j = Random.Range(i, k);
							float temp = yPos[i];
							yPos[i] = yPos[j];
							yPos[j] = temp;
						}
						for (int i = currentMutant; i < currentMutant + miniWaveSize[currentMiniWave]; i++) {
							Debug.Log("Summon ! random");
							enemySummoner.SummonEnemy(mutants[i], new Vector2(Random.Range(8.7f, 9.7f), yPos[i - currentMutant]), drops[i]);
						}
					}
					else {
						for (int i = currentMutant; i < currentMutant + miniWaveSize[currentMiniWave]; i++) {
							Debug.Log("Summon ! " + mutantPos[i]);
							enemySummoner.SummonEnemy(mutants[i], new Vector2(mutantPos[i].x, mutantPos[i].y), drops[i]);
						}
					}
					miniWave = true;
					currentMutant += miniWaveSize[currentMiniWave];
					currentMiniWave += 1;
					startTime = Time.time;
				}
				else {
					// The finite mode ends right after the last mini-wave is summoned, without
					// waiting an interval; for sizes {3, 2} it summons entries 0-2, then 3-4, then
					// clears start.
					if(currentMiniWave >= miniWaveSize.Length) {
						start = false;
					}
					else if (Time.time - startTime >= miniWaveInterval) {
						miniWave = false;
					}

				}
			}
		}
		else {
			if(start) {
				if(!miniWave) {
					Debug.Log("ciat");
					// Unlike the finite mode, random spawning here needs both x and y above 50.
					if(mutantPos[currentMutant].x > 50 && mutantPos[currentMutant].y > 50) {
						int k = miniWaveSize[currentMiniWave];
						float y = Random.Range(-2.5f, Mathf.Max(-2.5f, Mathf.Min(-1.5f, (3 - 0.5f * (k - 1)))));
						float step = Random.Range(Mathf.Min(5.5f / (k-1), 0.5f), (3 - y) / (k-1));
						float[] yPos = new float[k];
						for(int i = 0; i < k; i++) {
							yPos[i] = y;
							y += step;
						}
						for(int i = 0; i < k; i++) {
							int j = Random.Range(i, k);
							float temp = yPos[i];
							yPos[i] = yPos[j];
							yPos[j] = temp;
						}
						for (int i = currentMutant; i < currentMutant + miniWaveSize[currentMiniWave]; i++) {
							Debug.Log("Summon ! random");
							enemySummoner.SummonEnemy(mutants[i], new Vector2(Random.Range(8.7f, 9.7f), yPos[i - currentMutant]), drops[i]);
						}
					}
					else {
						for (int i = currentMutant; i < currentMutant + miniWaveSize[currentMiniWave]; i++) {
							Debug.Log("Summon ! " + mutantPos[i]);
							enemySummoner.SummonEnemy(mutants[i], new Vector2(mutantPos[i].x, mutantPos[i].y), drops[i]);
						}
					}
					miniWave = true;
					currentMutant += miniWaveSize[currentMiniWave];
					currentMiniWave += 1;
					startTime = Time.time;
				}
				else {
					// Rewinding also clears miniWave, so the first mini-wave repeats on the next
					// frame with no interval.
					if(currentMiniWave >= miniWaveSize.Length) {
						currentMiniWave = 0;
						currentMutant = 0;
						miniWave = false;
					}
					else if (Time.time - startTime >= miniWaveInterval) {
						miniWave = false;
					}
				}
			}
		}
	}
}
