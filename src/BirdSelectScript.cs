using UnityEngine;

public class BirdSelectScript : MonoBehaviour 
{
	public Vector3 areaOfEffectGlobalPosition;
	
	private GameObject areaOfEffect;
	
	// Use this for initialization
	void Start () 
	{
		// Needs the child path aoe/area_of_effect.
		areaOfEffect = transform.FindChild("aoe").FindChild("area_of_effect").gameObject;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// DragScript must sit on the same object.
		DragScript drag = GetComponent<DragScript>();
		
		// The area of effect is visible only while the bird is being dragged.
		if (drag.dragged)
		{
			areaOfEffect.renderer.enabled = true;
		}
		
		else
		{
			areaOfEffect.renderer.enabled = false;
		}
	}
}
