/*
 * Tracks a mutant's health; hp is lowered by other scripts. Each frame it scales the child HP/bar
 * to a displayed ratio that drains gradually. It waits until that bar reaches zero before handling
 * death. On death it spawns the dead animation, summons any drop, and destroys the mutant's parent
 * object.
 */
using UnityEngine;

public class HealthScript : MonoBehaviour {

	public float hp, maxHp;

	public Transform deadPrefab;

	private MutantScript mutantScript;

	private DroppableSummoner droppableSummoner;
	public Vector3 deadAnimationOffset = new Vector3(-0.735f, -0.02f, 0f);
	public float deadAnimationScalce = 0.6f;

	private float hpScale;
	private Transform hpBar;

	// Use this for initialization
	void Start () {
		mutantScript = GetComponent<MutantScript>();
		droppableSummoner = transform.parent.parent.gameObject.GetComponent<DroppableSummoner> ();
		hpBar = transform.parent.FindChild ("HP/bar").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Waiting on hpScale lets the bar finish draining before the mutant disappears.
		if (hp <= 0 && hpScale<=0) {
			if (deadPrefab != null) {
				Transform death = Instantiate(deadPrefab) as Transform;
				death.parent = transform.parent.parent;
				death.position = transform.position + deadAnimationOffset;
				death.localScale = new Vector3(deadAnimationScalce*transform.parent.localScale.x, deadAnimationScalce*transform.parent.localScale.y, 1);
			}

			if (mutantScript.drop == -2) {
				// The integer Random.Range(0, 2) returns 0 or 1, so a random drop never uses
				// featherPrefab2.
				mutantScript.drop = Random.Range(0, 2);
				droppableSummoner.SummonDroppable(mutantScript.drop, transform.position);
			} else if(mutantScript.drop != -1) {
				droppableSummoner.SummonDroppable(mutantScript.drop, transform.position);
			}
			Destroy (transform.parent.gameObject);
		}
		animateHp ();
	}
	
	void animateHp() {
		// Drops ease down by 0.03 per frame and rises snap instantly; at hp 50 of 100 with a full
		// bar, it takes about 17 frames, then snaps to 0.5.
		float value = hp / maxHp;
		if (value < hpScale) {
			hpScale -= 0.03f;
		} else {
			hpScale = value;
		}
		Vector3 scale = hpBar.localScale;
		scale.x = hpScale;
		hpBar.localScale = scale;
	}
}
