/*
 * A scene-loading button with an on/off sprite, a hover zoom and a click sound. While the pointer
 * is held, it checks each frame whether the pointer is over this object, and swaps the sprite and
 * scale to match. On release it plays the sound and loads sceneName. This happens only if the
 * pointer stayed within LIMIT screen units of total travel since the press, so a drag is not taken
 * as a click. Sprite swaps and clicks are suppressed while QuitGameScript.isPanelOpen is set.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {
	// the theme state
	public Sprite stateOn, stateOff;

	// scene to load when button was clicked
	public string sceneName;
	private int idx;

	// audio params
	public AudioClip sound;

	// swap sprite between on and off state
	public bool isOnOff = true;
	
	// apply pointer effect
	public bool useZoomEffect = true;
	
	private static float LIMIT = 10f;
	private float dist;
	private Vector2 prevTouch;
	
	// scale initial variable
	private Vector3 initScale;
	private Vector3 zoomScale;
	
	private AudioSource source;
	
	// Use this for initialization
	void Start () {
		source = GetComponent<AudioSource> ();
		if (source != null){
			source.clip = sound;
		}

		// initialize zoom
		initScale = transform.localScale;
		zoomScale = initScale * 1.2f;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			dist = 0;
			prevTouch = Input.mousePosition;
		}
		
		if (Input.GetMouseButton (0)) {
			Vector2 pos = Input.mousePosition;
			Vector2 realWorldPos = Camera.main.ScreenToWorldPoint(pos);
			// This sums the path length in screen pixels frame by frame, not the straight-line
			// distance; moving 6 pixels out and 6 back gives 12, which exceeds LIMIT even though
			// the pointer returned.
			dist += Mathf.Sqrt(Mathf.Pow(pos.x-prevTouch.x, 2) + Mathf.Pow(pos.y-prevTouch.y, 2));
			prevTouch = pos;
			
			RaycastHit2D hitInfo = Physics2D.Raycast(realWorldPos, Vector2.zero);
			if (hitInfo && hitInfo.collider.gameObject == gameObject) {
				if (useZoomEffect) {
					transform.localScale = zoomScale;
				}
				
				if(isOnOff && !QuitGameScript.isPanelOpen) {
					GetComponent<SpriteRenderer>().sprite = stateOn;
				}
			}
			else {
				transform.localScale = initScale;
				if(isOnOff && !QuitGameScript.isPanelOpen) {
					GetComponent<SpriteRenderer>().sprite = stateOff;
				}
			}
		}
		else {
			transform.localScale = initScale;
			if(isOnOff && !QuitGameScript.isPanelOpen) {
				GetComponent<SpriteRenderer>().sprite = stateOff;
			}
		}
	
		if (Input.GetMouseButtonUp(0)) {
			Vector2 pos = Input.mousePosition;
			Vector2 realWorldPos = Camera.main.ScreenToWorldPoint(pos);
			
			RaycastHit2D hitInfo = Physics2D.Raycast(realWorldPos, Vector2.zero);
			// the touchpoint is inside current button
			
			Debug.Log("DIST : " + dist);
			
			if (dist <= LIMIT)
			if (hitInfo && hitInfo.collider.gameObject == gameObject && !QuitGameScript.isPanelOpen) {
				if (source != null){
					// Any sfx preference other than 1 plays the sound muted rather than skipping
					// it; a missing key defaults to 1, which means on.
					if(PlayerPrefs.GetInt("sfx", 1)==1)
						source.mute = false;
					else
						source.mute = true;
					if(source.mute) Debug.Log("true");
					else Debug.Log("false");
					source.Play();
				}
				// A sceneName of two characters or fewer makes the button play its sound but load
				// nothing.
				if (sceneName.Length > 2) {
					LoadingScript.Load(sceneName);
				}
			}
		}
	}
}
