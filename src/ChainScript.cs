using UnityEngine;

public class ChainScript : MonoBehaviour {

	public Vector2 dir;
	private bool shocked = false;
	private GameObject mutantToBeShocked;

	private float time0 = 0.1f;
	private float time2 = 0.5f;
	private double time1;
	private int bounce;
	public int damage;

	private bool beginCounting = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (shocked && mutantToBeShocked != null) {
			// Distance from the bolt origin to its target point; the bolt stretches along x until
			// its child sprite reaches that far.
			float dist = Vector2.Distance(dir, (Vector2) transform.position);
			Debug.Log("ChainScript : " + dist + " " + transform.GetChild(0).renderer.bounds.size.x);
			if (dist <= transform.GetChild(0).renderer.bounds.size.x || dist <= transform.GetChild(0).renderer.bounds.size.y) {
				// Shock status and damage go to the mutant's parent, which holds StatusScript and
				// HealthScript.
				mutantToBeShocked.transform.parent.GetComponent<StatusScript>().applyShock(time1, bounce);
				mutantToBeShocked.transform.parent.GetComponent<HealthScript>().hp -= damage;
				beginCounting = true;
				shocked = false;
			}
			else {
				transform.localScale = new Vector2(transform.localScale.x + 0.1f, transform.localScale.y);
			}
		}

		// After a hit, or if the target vanished, the bolt lingers 0.1 s before being destroyed.
		if (beginCounting || (shocked && mutantToBeShocked == null)) {
			time0 -= Time.deltaTime;
			if (time0 <= 0) {
				Destroy(gameObject);
			}
		}

		if (mutantToBeShocked == null)
			Destroy (gameObject);

		// A bolt that has not reached its target within 0.5 s is removed anyway.
		if (shocked) {
			time2 -= Time.deltaTime;
			if (time2 <= 0) {
				Destroy(gameObject);
			}
		}
	}

	public void Shock(Vector2 direction, GameObject mutant, double time, int bounce, int damage) {
		dir = direction;
		this.mutantToBeShocked = mutant;
		this.time1 = time;
		this.bounce = bounce;
		this.damage = damage;
		shocked = true;
		Vector3 scale = transform.localEulerAngles;
		float y = direction.y - transform.position.y;
		float x = direction.x - transform.position.x;
		// Rotates the bolt about z to point at the target; Atan2 of y then x gives the angle, e.g.
		// (1,1) gives 45 degrees.
		scale.z = Mathf.Atan2(y, x) * Mathf.Rad2Deg;
		transform.localEulerAngles = scale;
	}
}
