using UnityEngine;

public class SoundInitScript : MonoBehaviour {

	// Use this for initialization
	void Start() {
		// Instance is null until a SoundMenuManager has woken in some scene. When it is null,
		// nothing plays.
		if (SoundMenuManager.Instance != null) {
			SoundMenuManager.Instance.Play();
		}

	}

	// Update is called once per frame
	void Update() {

	}
}
