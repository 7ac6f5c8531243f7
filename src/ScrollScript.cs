/*
 * Scrolls a row of objects sideways by drag, lets them coast after release, and moves a scroll bar
 * to match. Update runs three phases keyed by firstTouch and beginAccel. A press records the start
 * point. Holding moves every object by the world-space drag since the last applied move. Release
 * turns the whole drag into a per-frame speed that shrinks each frame. A move is applied only if
 * the first object stays at or left of minX and the last at or right of maxX.
 */
using UnityEngine;

public class ScrollScript : MonoBehaviour {
	public GameObject[] objects;
	public float minX;
	public float maxX;
	public GameObject scrollBar;


	//scrolling
	private Vector2 touchStart;
	private Vector2 touchBegin;
	private Vector2 touchEnd;
	private bool firstTouch;
	private Vector2 speed;
	private float timer;
	private bool beginAccel;

	void Start() {
	}

	void Update () {
		if(Input.GetMouseButton(0) && !firstTouch){
			touchBegin = Input.mousePosition;
			touchStart = Input.mousePosition;
			firstTouch = true;
			timer = 0;
			speed.x = 0;
			speed.y = 0;
			beginAccel = false;
		}

		if(firstTouch && Input.GetMouseButton(0)){
			timer += Time.deltaTime;
			touchEnd = Input.mousePosition;
			Vector2 worldBegin = Camera.main.ScreenToWorldPoint(touchBegin);
			Vector2 worldEnd = Camera.main.ScreenToWorldPoint(touchEnd);
			Vector2 direction = new Vector2(worldEnd.x - worldBegin.x, 0);
			if(objects[0].transform.position.x + direction.x <= minX){
				if(objects[objects.Length-1].transform.position.x + direction.x >= maxX){
					for (int i = 0; i < objects.Length; i++){
						objects[i].transform.Translate(direction);
					}
					touchBegin = touchEnd;
				}
			}
		}

		if (firstTouch && !Input.GetMouseButton(0)  && !beginAccel){
			Vector2 worldStart = Camera.main.ScreenToWorldPoint(touchStart);
			Vector2 worldEnd = Camera.main.ScreenToWorldPoint(touchEnd);
			speed = (worldEnd - worldStart);
			// Total drag divided by held time times 100 gives units per frame; for example 2 world
			// units over 0.5 seconds gives 2 / 50 = 0.04.
			speed.x = speed.x/(timer*100);
			speed.y = 0;
			beginAccel = true;
			Debug.Log("state 3, speed = " + speed.x + ", timer = " + timer);
			firstTouch = false;
		}

		if(beginAccel){
			if(speed.x < 0.0001f && speed.x > -0.0001f){
				beginAccel = false;
			}
			if(objects[0].transform.position.x + speed.x <= minX){
				if(objects[objects.Length-1].transform.position.x + speed.x >= maxX){
					for (int i = 0; i < objects.Length; i++){
						objects[i].transform.Translate(speed);
					}
					touchBegin = touchEnd;
				}
			}
			Debug.Log("stage 4a, speed = " + speed.x);
			speed.x = 0.95f*speed.x;
			Debug.Log("stage 4b, speed = " + speed.x);
			speed.y = 0;
		}

		float current = objects[0].transform.position.x;
		float percentage = (minX - current)/(minX - maxX);
		float posX = minX - (percentage * (maxX - minX));
		scrollBar.transform.position = new Vector3(posX, scrollBar.transform.position.y, scrollBar.transform.position.z);
		
	}
}
