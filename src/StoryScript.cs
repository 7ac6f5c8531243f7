/*
 * Plays an eight-panel story and then loads sceneName. After introTimer seconds, each click
 * advances the Animator's StoryPanel integer, with a 0.75-second lockout between clicks.
 */
using UnityEngine;

public class StoryScript : MonoBehaviour {

	int curState;
	public float introTimer = 2f;

	private float timer;

	int current;
	int maxState = 8;

	GameObject cont;
	public string sceneName;

	void Start(){
		cont = GameObject.Find ("/Main Camera/Info").gameObject;
	}

	void Update () {
		if (introTimer < 0) {	
			timer -= Time.deltaTime;

			if (timer < 0) {
				// The Info object shows only while a click would be accepted.
				cont.SetActive (true);
				if (isTapped () && current < maxState) {
					current++;
					gameObject.GetComponent<Animator> ().SetInteger ("StoryPanel", current);
					timer = 0.75f;
				}

				if (current == maxState) {
					LoadingScript.Load (sceneName);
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
