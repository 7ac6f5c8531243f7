/*
 * Moves its object each physics step by speed times direction, scaled by frame time. It stops
 * while the level reports finish.
 */
using UnityEngine;

public class MovementScript : MonoBehaviour {
    public Vector2 speed = new Vector2(10, 10);
    public Vector2 direction = new Vector2(-1, 0);
    private Vector2 movement;
	private Level level;

	// Use this for initialization
	void Start () {
		level = GameObject.Find("Level and Waves/Level").GetComponent<Level>();
	}
	
	// Update is called once per frame
	void Update () {
        // Component-wise product: speed (10,10) with direction (-1,0) gives movement (-10,0).
        movement = new Vector2(speed.x * direction.x, speed.y * direction.y);
	}

    void FixedUpdate()
    {
		// The level found in Start must exist, or this line throws. Once finish is true, the
		// position is frozen.
		if(!level.finish)
        	transform.position = new Vector3(transform.position.x + movement.x * Time.deltaTime, transform.position.y + movement.y * Time.deltaTime, transform.position.z);
    }
}
