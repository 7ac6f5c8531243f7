/*
 * Plays a story panel sequence. Once introTimer runs out, each tap advances the Animator's
 * "StoryPanel" integer, then hides the "Info" object for a 0.75-second cooldown before taps count
 * again. When the count reaches maxState, 4, it loads "level 3".
 */
using UnityEngine;

public class Story3Script : MonoBehaviour {
	public float introTimer = 1;
	int curState;
	float timer;
	int current;
	int maxState = 4;

	GameObject cont;
	// Use this for initialization
	void Start () {
		cont = GameObject.Find("/Main Camera/Info").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if(introTimer < 0){
			cont.SetActive(true);
			timer-=Time.deltaTime;
			if(timer < 0){
				if(isTapped() && current < maxState){
					current++;
					gameObject.GetComponent<Animator>().SetInteger("StoryPanel", current);
					timer = 0.75f;
				}
				if(current == maxState){
					LoadingScript.Load("level 3");
				}
			}
			else {
				cont.SetActive(false);
			}
		}
		else {
			cont.SetActive(false);
			introTimer-=Time.deltaTime;
		}
	}

	bool isTapped() {
		return Input.GetMouseButtonDown(0);
	}
}
