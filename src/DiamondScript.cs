using UnityEngine;

public class DiamondScript : MonoBehaviour {
	
	public TextMesh diamond_text;//diamond_text
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Rereads the saved count every frame, so a missing key shows 0.
		diamond_text.text = PlayerPrefs.GetInt ("diamond").ToString();
	}
}
