using UnityEngine;

public class ShotRotateScript : MonoBehaviour {

	// Use this for initialization
	void Start() {
	}

	// Update is called once per frame
	void Update() {
		Vector2 dir = GetComponent<MovementScript>().direction;
		Vector3 angle = transform.localEulerAngles;
		// Faces the travel direction; for example, direction (0,1) gives 90 degrees.
		angle.z = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		transform.localEulerAngles = angle;
	}
}
