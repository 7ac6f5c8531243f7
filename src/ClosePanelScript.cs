/*
 * A close button for a popup. A press on its collider plays a sound (muted unless the sfx
 * preference is 1). It then hides its parent panel and the "dark" overlay found at start, and
 * clears QuitGameScript.isPanelOpen so other buttons respond again. closePanel is public so other
 * code can close the panel the same way.
 */
using UnityEngine;

public class ClosePanelScript : MonoBehaviour {
	// audio params
	public AudioClip sound;
	private AudioSource source;
	private bool isPressed = false;
	private bool isClicked = false;
	
	private GameObject dark;
	
	// Use this for initialization
	void Start () {
		try{
			// GameObject.Find returns null when no active object has that name; closePanel checks
			// for that null.
			dark = GameObject.Find("dark");
		}
		catch(System.Exception) {}
		
		source = GetComponent<AudioSource> ();
		if (source != null){
			source.clip = sound;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			Vector2 pos = Input.mousePosition;
			Vector2 realWorldPos = Camera.main.ScreenToWorldPoint(pos);
			
			RaycastHit2D hitInfo = Physics2D.Raycast(realWorldPos, Vector2.zero);
			if (hitInfo && hitInfo.collider.gameObject == gameObject) {
				closePanel();
			}
		}
	}
	
	public void closePanel() {
		if (source != null){
			if(PlayerPrefs.GetInt("sfx", 1)==1)
				source.mute = false;
			else
				source.mute = true;
			source.Play();
		}
		
		// Deactivating the parent also deactivates this object, so its Update stops until the
		// panel is shown again.
		transform.parent.gameObject.SetActive(false);
		if(dark!=null) {
			dark.SetActive(false);
		}
		QuitGameScript.isPanelOpen = false;
	}
}
