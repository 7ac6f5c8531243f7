/*
 * Sets up the stage-select screen. Start first locks each child "StageN" by disabling the
 * ButtonScript on its "image" child, then unlocks stages from saved progress, and always unlocks
 * Stage2. UnlockStage hides "dark" and "lock", shows "play" and "title", and re-enables the
 * button.
 */
using UnityEngine;

public class StageUnlockerScript : MonoBehaviour {
	public GameObject[] stages;
	bool[] locked;

	// Use this for initialization
	void Start () {
		locked = new bool[stages.Length];
		for(int i = 0; i < locked.Length; i++){
			locked[i] = true;
			string stage = "Stage" + (i+1);
			transform.FindChild(stage).transform.FindChild("image").gameObject.GetComponent<ButtonScript>().enabled = false;
		}

		for(int i = 0; i < stages.Length-1; i++){
			// For i = 0 this reads level[1] to unlock Stage1; for i = 1 it reads level[11] to
			// unlock Stage2.
			if(PlayerDataScript.level[i*10+1] && locked[i]){
				UnlockStage(i+1);
			}
		}

		UnlockStage(2);
	}

	// Update is called once per frame
	void Update () {
	}

	void UnlockStage(int stage){
		string s = "Stage" + stage;
		transform.FindChild(s).transform.FindChild("dark").gameObject.SetActive(false);
		transform.FindChild(s).transform.FindChild("lock").gameObject.SetActive(false);
		transform.FindChild(s).transform.FindChild("play").gameObject.SetActive(true);
		transform.FindChild(s).transform.FindChild("title").gameObject.SetActive(true);
		transform.FindChild(s).transform.FindChild("image").gameObject.GetComponent<ButtonScript>().enabled = true;
	}
}
