/*
 * Lets the pointer drag this object around the plane, with at most one object dragged at a time
 * through the shared static isDragSomething lock. allowDrag is a global switch that pausing turns
 * off, and canBeDragged is a per-object switch. A held pointer over the object claims the lock.
 * The object's local position then follows the pointer's world-space movement since the last
 * frame, until the pointer is released.
 */
using UnityEngine;

public class DragScript : MonoBehaviour {

	/// <summary>
	/// This flag is shared by all instances; the object that takes the drag sets it, and release or
	/// destruction clears it.
	/// </summary>
	public static bool isDragSomething = false;
	public static bool allowDrag = true;
	public bool released = true, dragged = false, canBeDragged = true;

	/// <summary>
	/// These copy the static flags into instance fields.
	/// </summary>
	public bool allowDragDebug, isDragSomethingDebug;

	private Vector2 oldTouchPos, fingerPos, realWorldPos;
	private RaycastHit2D[] hit;
	private Vector3 oldPos, newPos;

	private int idx;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if (canBeDragged) {
			isDragSomethingDebug = isDragSomething;
			allowDragDebug = allowDrag;
			
			if (allowDrag) {
				//Mendeteksi Event Yang Terjadi Di Spesifik GameObject
				if (Input.GetMouseButton (0) && !isDragSomething) {
					fingerPos = Input.mousePosition;
					realWorldPos = Camera.main.ScreenToWorldPoint (fingerPos);
					// RaycastAll finds this object even when other colliders overlap it at the
					// same point.
					hit = Physics2D.RaycastAll (realWorldPos, Vector2.zero);

					for (int i = 0; i < hit.Length; i++) {
						if (hit [i].collider.gameObject == gameObject && !isDragSomething) {
							isDragSomething = true;
							dragged = true;
							released = false;	
							oldTouchPos = realWorldPos;
							break;
						}
					}
				}
				
				if (dragged) {
					if (Input.GetMouseButton (0)) {
						realWorldPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
						oldPos = transform.localPosition;
						newPos = Vector3.zero;
						// The object moves by the pointer delta instead of snapping to the
						// pointer, so the grab offset is kept.
						newPos.x = oldPos.x + realWorldPos.x - oldTouchPos.x;
						newPos.y = oldPos.y + realWorldPos.y - oldTouchPos.y;
						newPos.z = oldPos.z;
						transform.localPosition = newPos;
						oldTouchPos = realWorldPos;
					} else {
						released = true;
						dragged = false;
						isDragSomething = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// This frees the global lock if the object is destroyed mid-drag; otherwise no other object
	/// could start a drag.
	/// </summary>
	void OnDestroy () {
		if (dragged) {
			isDragSomething = false;
		}
	}
}
