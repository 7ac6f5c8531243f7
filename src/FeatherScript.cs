/*
 * A dropped feather that, when left undragged for more than 0.3 s, replaces itself with
 * uncollectedFeather sent toward the matching element button. Dragging resets the timer, so a held
 * feather never leaves.
 */
using UnityEngine;

public class FeatherScript : MonoBehaviour {
	public string element;
	public Transform uncollectedFeather;
	private float time;
	public MonoBehaviour focused;

	// possible target
	private GameObject fireButton, iceButton, thunderButton;
	private float timeOut = 0.3f;

	// Use this for initialization
	void Start () {
		fireButton = GameObject.Find ("Level/3 - Foreground 2/ElementButton0").gameObject;
		iceButton = GameObject.Find ("Level/3 - Foreground 2/ElementButton1").gameObject;
		thunderButton = GameObject.Find ("Level/3 - Foreground 2/ElementButton2").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		DragScript ds = GetComponent<DragScript>();
		if (!ds.dragged) {
			time+=Time.deltaTime;
			if(time>timeOut){
				Transform temp = Instantiate(uncollectedFeather) as Transform;
				MovementScript movement = temp.GetComponent<MovementScript>();
				temp.position = transform.position;
				Vector2 position = transform.position;
				Vector2 targetPosition;
				// "F" targets the fire button, "I" the ice button, and any other element the
				// thunder button.
				if(element=="F") {
					targetPosition = fireButton.transform.position;
				}
				else if(element=="I") {
					targetPosition = iceButton.transform.position;
				}
				else {
					targetPosition = thunderButton.transform.position;
				}
				// The direction is the full offset from the feather to the button, not normalized.
				movement.direction = targetPosition-position;
				Destroy(gameObject);
			}
		}
		else {
			time = 0;
		}
	}
}
