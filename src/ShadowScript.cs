using UnityEngine;

/// <summary>
/// Has no logic; Start and Update do nothing.
/// </summary>
public class ShadowScript : MonoBehaviour {

	// Use this for initialization
	void Start() {
	}

	// Update is called once per frame
	void Update() {
	}
}
