/*
 * Plays a four-panel story and then loads level 2. After introTimer seconds, each click advances
 * the Animator's StoryPanel integer, with a 0.75-second lockout between clicks.
 */
using UnityEngine;

public class Story2Script : MonoBehaviour {

	int curState;
	public float introTimer = 1f;

	private float timer;

	int current;
	int maxState = 4;

	GameObject cont;

	void Start(){
		cont = GameObject.Find ("/Main Camera/Info").gameObject;
	}

	void Update () {
		if (introTimer < 0) {				
			cont.SetActive (true);
			timer -= Time.deltaTime;

			if (timer < 0) {
				if (isTapped () && current < maxState) {
					current++;
					gameObject.GetComponent<Animator> ().SetInteger ("StoryPanel", current);
					timer = 0.75f;
				}

				// Checked only after the lockout ends, so the last panel shows for 0.75 seconds
				// before loading.
				if (current == maxState) {
					LoadingScript.Load ("level 2");
				}
			} else {
				cont.SetActive (false);
			} 
		} else {
			cont.SetActive (false);
			introTimer -= Time.deltaTime;
		}
	}

	private bool isTapped(){
		return Input.GetMouseButtonDown (0);
	}
}
