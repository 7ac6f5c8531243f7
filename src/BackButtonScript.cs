using UnityEngine;

public class BackButtonScript : MonoBehaviour
{
		public string name;
		public static bool isPanelOpen = false;

		// Use this for initialization
		void Start ()
		{
				
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Escape does nothing while isPanelOpen is set.
				if (Input.GetKeyDown (KeyCode.Escape) && !isPanelOpen) {			//back to other scene
						LoadingScript.Load (name);
				}
		}
}
