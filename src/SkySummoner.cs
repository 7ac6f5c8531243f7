/*
 * Spawns sky effects on request: a thunder chain dropped from above a mutant, a fire line at a
 * given height, and ice at a given x. The fire and ice effects are parented here and placed
 * slightly in front of the target on z.
 */
using UnityEngine;

public class SkySummoner : MonoBehaviour {
	public Transform thunderPrefab;
	public Transform firePrefab;
	public Transform icePrefab;
	// Use this for initialization
	void Start() {

	}

	// Update is called once per frame
	void Update() {

	}

	public void Shock(GameObject mutant) {
		Transform t = Instantiate(thunderPrefab) as Transform;
		t.transform.localPosition = new Vector2(mutant.transform.position.x - 0.1f, 5f);
		// Same argument order ShockChainScript uses: time 2, 5 bounces, damage 1.
		t.GetComponent<ChainScript>().Shock(mutant.transform.position, mutant, 2f, 5, 1);
	}

	public void Burn(Vector3 position) {
		Transform t = Instantiate(firePrefab) as Transform;
		t.parent = transform;
		t.position = new Vector3(0, 0, position.z  - 0.1f);
		t.GetComponent<FireLineScript>().start.y = position.y;
		t.GetComponent<FireLineScript>().end.y = position.y;
	}

	public void Froze(Vector3 position) {
		Transform t = Instantiate(icePrefab) as Transform;
		t.parent = transform;
		t.position = new Vector3(position.x, 0, position.z  - 2);
	}
}
