/*
 * Spawns one of three feather prefabs as children of this object; HealthScript calls it when a
 * mutant dies.
 */
using UnityEngine;

public class DroppableSummoner : MonoBehaviour {

	public Transform featherPrefab0, featherPrefab1, featherPrefab2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Keys 0 and 1 pick their own prefabs, and any other key, including 2, gets featherPrefab2; z
	/// is always set to -50, whatever pos.z is.
	/// </summary>
	public void SummonDroppable(int key, Vector3 pos) {
		Transform droppablePrefab;
		if (key == 0) {
			droppablePrefab = Instantiate(featherPrefab0) as Transform;
		}
		else if (key == 1) {
			droppablePrefab = Instantiate(featherPrefab1) as Transform;
		}
		else {
			droppablePrefab = Instantiate(featherPrefab2) as Transform;
		}
		droppablePrefab.parent = transform;
		droppablePrefab.position = new Vector3 (pos.x, pos.y, -50f);
	}
}
