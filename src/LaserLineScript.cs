using UnityEngine;

public class LaserLineScript : MonoBehaviour 
{
	public GameObject sourceLaser;
	public GameObject target;
	public GameObject shootChild;
	public bool doDamage;
	
	private LineRenderer lineRenderer;
	
	private float time;
	
	// Use this for initialization
	void Start () 
	{
		lineRenderer = GetComponent<LineRenderer>();
		
		Vector3 source = sourceLaser.transform.position;
		source.x += 0.5f;
		source.y += 0.2f;
		source.z -= 10;
		
		// lineEnd is pushed past the target by half the source-to-target offset: source x 0 and
		// target x 4 end the line at x 6.
		Vector3 lineEnd  = target.transform.position;
		lineEnd.z -= 10;
		
		float x = lineEnd.x - source.x;
		float y = lineEnd.y - source.y;
		
		lineEnd.x += (x / 2f);
		lineEnd.y += (y / 2f);
		
		Vector3 shootPos = source;
		shootPos.x -= 0.2f;
		shootPos.y -= 0.2f;
		shootPos.z = -25;
		
		shootChild.transform.position = shootPos;
		
		lineRenderer.SetPosition (0, source);
		lineRenderer.SetPosition (1, lineEnd);
	}
	
	// Update is called once per frame
	void Update () 
	{
		time += Time.deltaTime;
	
		// The line lasts 2 seconds, or ends as soon as the target or its source is gone.
		if (time > 2.0f || target == null || sourceLaser == null)
		{
			Destroy(gameObject);
		}
		
		else
		{
			try
			{
				Vector3 source = sourceLaser.transform.position;
				source.x += 0.5f;
				source.y += 0.2f;
				source.z -= 10;
				
				Vector3 lineEnd = target.transform.position;
				lineEnd.z -= 10;
				
				float x = lineEnd.x - source.x;
				float y = lineEnd.y - source.y;
				
				lineEnd.x += (x / 2f);
				lineEnd.y += (y / 2f);
				
				Vector3 shootPos = source;
				shootPos.x -= 0.2f;
				shootPos.y -= 0.2f;
				shootPos.z = -25;
				
				shootChild.transform.position = shootPos;
				
				lineRenderer.SetPosition (0, source);
				lineRenderer.SetPosition (1, lineEnd);
				
				Vector2 s = source;
				Vector2 t = lineEnd;
				
				Vector2 dir = (t - s).normalized;
				// The linecast covers the extended segment, so colliders just beyond the target
				// are hit too.
				RaycastHit2D[] ray = Physics2D.LinecastAll (s, t);
				Debug.Log("RaycastHit = " + ray.Length);
				if (doDamage)
				{
					for (int i = 0; i < ray.Length; i++)
					{
						HealthScript health = ray [i].collider.gameObject.GetComponent<HealthScript>();
						
						if (health != null)
						{
							Debug.Log("Oi");
							// Damage is per frame for each collider hit, so it scales with frame
							// rate: 0.06 at 60 frames per second is 3.6 hp per second.
							health.hp -= 0.06f;
						}
					}
				}
			}
			catch (System.Exception) 
			{
			}
		}
	}
}
