using UnityEngine;

/// <summary>
/// Stretches the child sprite named laser from souceLaser towards target, and removes the object
/// after 0.3 seconds.
/// </summary>
public class LaserScript : MonoBehaviour 
{
	private GameObject laser;
	public GameObject souceLaser;
	public GameObject target;
	
	private float width;
	
	private float time;
	
	void Start()
	{
		laser = transform.FindChild("laser").gameObject;
		
		// width is the sprite's rendered width at Start and stays fixed as the base for every
		// later scale.
		width = laser.GetComponent<SpriteRenderer>().bounds.size.x;
		
		// Find angle
		Vector2 s = new Vector2(souceLaser.transform.position.x, souceLaser.transform.position.y);
		Vector2 t = new Vector2(target.transform.position.x, target.transform.position.y);
		
		float angle = Vector2.Angle(s, t);
		
		// Find distance between laser and target destination
		float distance = Vector2.Distance(laser.transform.position, target.transform.position);
		
		// Rotate laser which can touch the target destination
		Quaternion q = Quaternion.Euler(new Vector3(0, 0, -angle));
		laser.transform.rotation = q;
		
		// Adjust the length of laser
		laser.transform.localScale = new Vector3 (2.0f * distance / width, laser.transform.localScale.y, laser.transform.localScale.z);
	}
	
	// Update is called once per frame
	void Update () 
	{
		time += Time.deltaTime;
		
		if (time > 0.3f)
		{
			Destroy(gameObject);
		}
		
		else
		{
			// Find angle
			Vector2 s = new Vector2(souceLaser.transform.position.x, souceLaser.transform.position.y);
			Vector2 t = new Vector2(target.transform.position.x, target.transform.position.y);
			
			// The angle of the source-to-target direction from the x axis.
			Vector2 v1 = t - s;
			Vector2 v2 = new Vector2(1, 0);
			
			// Vector2.Angle only returns 0 to 180 degrees.
			float angle = Vector2.Angle(v1, v2);
			
			Vector3 cross = Vector3.Cross(v1, v2);
			
			// The cross product's sign picks the side, so the result spans the full 0 to 360.
			if (cross.z > 0)
			{
				angle = 360 - angle;
			}
			
			Debug.Log("Angle = " + angle);
			
			// Find distance between laser and target destination
			float distance = Vector2.Distance(laser.transform.position, target.transform.position);
			
			// Adjust the length of laser
			laser.transform.localScale 	= new Vector3 (2.0f * distance / width, laser.transform.localScale.y, laser.transform.localScale.z);
			
			// Rotate laser which can touch the target destination
			Quaternion q 				= Quaternion.Euler(new Vector3(0, 0, angle));
			laser.transform.rotation 	= q;
		}
	}
}
