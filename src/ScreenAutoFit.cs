using UnityEngine;

public class ScreenAutoFit : MonoBehaviour 
{
	public GameObject[] gameObjects;
	
	// Use this for initialization
	void Start () 
	{
		// Ratio of screen height to 480: a height of 960 gives 2.
		float scale = Screen.height / 480.0f;
		
		float adjustment = Screen.width / 800.0f;
		float scale2	 = adjustment - scale / adjustment;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
