/*
 * Turns a 2D collider into a press-and-release button driven by the primary mouse button or touch.
 * Each frame it raycasts the pointer's world position. It marks the button pressed when a press
 * starts on it, cancels when the held pointer moves onto another collider, and calls the
 * overridable OnClick only when the release happens over this same object. Init must run before
 * Update so the zoom scales exist; Start does this, so a subclass overriding Start has to keep
 * calling Init.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
[RequireComponent(typeof(AudioSource))]
public class Button : MonoBehaviour {
	public AudioClip sound;
	// apply pointer effect
	public bool zoomEffect = true;
	// use to determine button state
	private bool isPressed = false;
	
	// scale initial variable
	private Vector3 initScale;
	private Vector3 zoomScale;
	
	protected virtual void Start () {
		Init ();
	}
	
	// initialize everything
	public void Init () {
		initScale = transform.localScale;
		// The pressed scale is 20% larger; for example, an initial scale of (1,1,1) becomes
		// (1.2,1.2,1.2).
		zoomScale = initScale * 1.2f;
	}
	
	// trigger
	void Update () {
		// touched
		if (Input.GetMouseButtonDown (0)) {
			Vector2 pos = Input.mousePosition;
			Vector2 realWorldPos = Camera.main.ScreenToWorldPoint (pos);
			
			RaycastHit2D hitInfo = Physics2D.Raycast (realWorldPos, Vector2.zero);
			if (hitInfo && hitInfo.collider.gameObject == gameObject) {
				audio.PlayOneShot (sound);
				isPressed = true;
				
			}
		}
		
		if (Input.GetMouseButton(0)) {
			Vector2 pos = Input.mousePosition;
			Vector2 realWorldPos = Camera.main.ScreenToWorldPoint (pos);
			
			RaycastHit2D hitInfo = Physics2D.Raycast (realWorldPos, Vector2.zero);
			// the touchpoint is on another object
			if (hitInfo && hitInfo.collider.gameObject != gameObject) {
				isPressed = false;
			}
		}
		
		// pointer-effect
		if (zoomEffect) {
			if (isPressed) {
				transform.localScale = zoomScale;
			}
			else {
				transform.localScale = initScale;
			}
		}
		
		// un-touched?
		if (Input.GetMouseButtonUp (0)) {
			if (isPressed) {
				Vector2 pos = Input.mousePosition;
				Vector2 realWorldPos = Camera.main.ScreenToWorldPoint (pos);
			
				RaycastHit2D hitInfo = Physics2D.Raycast (realWorldPos, Vector2.zero);

				// isPressed is cleared before the hit test, so a release off the button ends the
				// press without a click.
				isPressed = false;
				if (hitInfo && hitInfo.collider.gameObject == gameObject) {
					OnClick ();
				}
			}
		}
	}
	
	public virtual void OnClick () {
		// to be overridden
	}
}
