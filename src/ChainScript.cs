/*
 * A lightning bolt sent by Shock toward a target point. Each frame it stretches along x until its
 * child's rendered size covers the distance to that point. At that moment it applies a shock and
 * damage to the target's parent, then lingers 0.1 s before destroying itself. It is also destroyed
 * if the target is gone or if 0.5 s pass without reaching it.
 */
using UnityEngine;

public class ChainScript : MonoBehaviour {

	public Vector2 dir;
	private bool shocked = false;
	private GameObject mutantToBeShocked;

	private float lingerTime = 0.1f;
	private float reachTimeout = 0.5f;
	private double shockTime;
	private int bounce;
	public int damage;

	private bool beginCounting = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (shocked && mutantToBeShocked != null) {
			float dist = Vector2.Distance(dir, (Vector2) transform.position);
			Debug.Log("ChainScript : " + dist + " " + transform.GetChild(0).renderer.bounds.size.x);
			// The reach test passes once either the world width or the height of the stretched
			// child covers the gap.
			if (dist <= transform.GetChild(0).renderer.bounds.size.x || dist <= transform.GetChild(0).renderer.bounds.size.y) {
				mutantToBeShocked.transform.parent.GetComponent<StatusScript>().applyShock(shockTime, bounce);
				mutantToBeShocked.transform.parent.GetComponent<HealthScript>().hp -= damage;
				beginCounting = true;
				shocked = false;
			}
			else {
				// The bolt grows by a fixed 0.1 per frame, so its reach speed depends on frame
				// rate.
				transform.localScale = new Vector2(transform.localScale.x + 0.1f, transform.localScale.y);
			}
		}

		if (beginCounting || (shocked && mutantToBeShocked == null)) {
			lingerTime -= Time.deltaTime;
			if (lingerTime <= 0) {
				Destroy(gameObject);
			}
		}

		if (mutantToBeShocked == null)
			Destroy (gameObject);

		// Once the hit lands, shocked is false and only the linger countdown remains.
		if (shocked) {
			reachTimeout -= Time.deltaTime;
			if (reachTimeout <= 0) {
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Shock must be called right after spawning; the bolt is rotated to face direction, so a point
	/// straight above gets a z angle of 90.
	/// </summary>
	public void Shock(Vector2 direction, GameObject mutant, double time, int bounce, int damage) {
		dir = direction;
		this.mutantToBeShocked = mutant;
		this.shockTime = time;
		this.bounce = bounce;
		this.damage = damage;
		shocked = true;
		Vector3 angle = transform.localEulerAngles;
		float y = direction.y - transform.position.y;
		float x = direction.x - transform.position.x;
		angle.z = Mathf.Atan2(y, x) * Mathf.Rad2Deg;
		transform.localEulerAngles = angle;
	}
}
