/*
 * Spawns enemy prefabs by index as children and passes each one its drop setting.
 */
using UnityEngine;

public class EnemySummoner : MonoBehaviour {
	
	public Transform[] enemyPrefab;
	private bool go = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void SummonEnemy(int type, Vector2 pos, int drop) {
		// Positions with x or y of 50 or more are ignored.
		if (pos.y < 50 && pos.x < 50) {
			Transform enemy = Instantiate(enemyPrefab[type]) as Transform;
			enemy.parent = transform;
			// z is set equal to y, so enemies lower on the screen get a smaller z.
			enemy.localPosition = new Vector3(pos.x, pos.y, pos.y);
			// HealthScript reads drop on death: -1 drops nothing, -2 picks a random feather, and
			// any other value chooses that feather.
			enemy.FindChild("mutant_0").GetComponent<MutantScript>().drop = drop;
		}
	}
	
	void FixedUpdate () {
	}
}
