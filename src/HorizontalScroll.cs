/*
 * Drags a row of stage objects sideways, then lets them coast after release. While the button is
 * held, every stage moves by the world-space x change since the last frame. On release, the drag
 * distance divided by the hold time gives a per-frame speed that shrinks by a fifth each frame. A
 * move happens only if it keeps the first stage at or left of minX and the last at or right of
 * maxX.
 */
using UnityEngine;
using System.Collections.Generic;

public class HorizontalScroll : MonoBehaviour 
{
	public List<GameObject> stages;
	public float maxX;
	public float minX;
	
	private Vector2 touchStart;
	private Vector2 touchBegin;
	private Vector2 touchEnd;
	/// <summary>
	/// True from the press until the frame of release.
	/// </summary>
	private bool firstTouch;
	
	private Vector3 speed;
	
	private float timer;
	
	private bool beginAccel;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButton(0) && !firstTouch)
		{
			touchBegin = Input.mousePosition;
			touchStart = Input.mousePosition;
			firstTouch = true;
			timer = 0;
			speed = new Vector2 (0, 0);
			beginAccel = false;
		}
		// while the finger/mouse is not released
		if (firstTouch && Input.GetMouseButton(0))
		{
			timer += Time.deltaTime;
			// get touching point
			touchEnd  = Input.mousePosition;
			Vector2 a = Camera.main.ScreenToWorldPoint(touchBegin);
			Vector2 b = Camera.main.ScreenToWorldPoint(touchEnd);
			
			Vector3 deltaPosition = new Vector3 (b.x - a.x, 0, 0);
			
			Vector3 firstPosition 	= stages[0].transform.position + deltaPosition;
			
			Vector3 lastPosition 	= stages[stages.Count - 1].transform.position + deltaPosition;
			
			if (!(firstPosition.x > minX) && !(lastPosition.x < maxX))
			{
				for (int i = 0; i < stages.Count; i++)
				{
					stages[i].transform.Translate (deltaPosition);
				}
			}
			
			touchBegin = touchEnd;
		}
		
		// Once the row is out of bounds, coasting stops at once.
		if (stages[0].transform.position.x > minX || stages[stages.Count - 1].transform.position.x < maxX)
		{
			speed.x = 0;
			beginAccel = false;
		}
		
		if (firstTouch && !Input.GetMouseButton(0) && !beginAccel)
		{
			Vector2 a = Camera.main.ScreenToWorldPoint(touchStart);
			Vector2 b = Camera.main.ScreenToWorldPoint(touchEnd);
			
			speed = b - a;
			
			// Spreads the drag over frames: a 3-unit drag held for 0.5 s gives speed.x = 3 / 15 =
			// 0.2.
			speed.x /= (timer * 30);
			speed.y = 0;
			beginAccel = true;
			
			Debug.Log("state 3, speed = " + speed.x + ", timer = " + timer);
			
			firstTouch = false;
		}
		
		if (beginAccel)
		{
			// The step below 0.1 is still applied this frame: 0.2, 0.16, 0.128, 0.1024, then
			// 0.08192 is the last step.
			if (Mathf.Abs(speed.x) < 0.1f)
			{
				beginAccel = false;
			}
			
			Vector3 firstPosition 	= stages[0].transform.position 					+ speed;
			
			Vector3 lastPosition 	= stages[stages.Count - 1].transform.position 	+ speed;
			
			if (!(firstPosition.x > minX) && !(lastPosition.x < maxX))
			{
				for (int i = 0; i < stages.Count; i++)
				{
					stages[i].transform.Translate (speed);
				}
			}
			
			Debug.Log("stage 4a, speed = " + speed.x);
			
			speed.x = 0.8f * speed.x;
			
			Debug.Log("stage 4b, speed = " + speed.x);
			
			speed.y = 0;
		}
	}
}
