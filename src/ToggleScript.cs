/*
 * Keeps an on/off setting in PlayerPrefs under the key held in name. A left click whose 2D raycast
 * hits this object flips it and plays the click sound, muted when the sfx preference is not 1.
 * Each frame the matching sprite is shown and the value is saved.
 */
using UnityEngine;

public class ToggleScript : MonoBehaviour {

	public string name;
	public Sprite stateOn;
	public Sprite stateOff;
	AudioSource source;
	public AudioClip sound;
	public bool isOnOff = true;
	
	public bool toggle = true;
	void Start () {
		// A missing key is written as 1, so a new setting starts on.
		if(!PlayerPrefs.HasKey(name)){
			PlayerPrefs.SetInt(name,1);
		}
		if(PlayerPrefs.GetInt(name,1)==1){
			toggle=true;
		}else{
			toggle=false;
		}

		source=GetComponent<AudioSource>();
		if(source!=null)
		source.clip=sound;
	}
	void Update () {		
		if (Input.GetMouseButtonDown(0))
	 	{
	 		Vector2 p = Input.mousePosition;
			Vector2 rayPos = Camera.main.ScreenToWorldPoint(p);
			RaycastHit2D hit = Physics2D.Raycast(rayPos, Vector2.zero);
			if(hit)
			{
				if(hit.collider.gameObject == this.gameObject)
				{
					if(source!=null){

						if(PlayerPrefs.GetInt("sfx",1)==1){
							source.mute=false;
						}else{
							source.mute=true;
						}
						source.Play();
					}
					toggle=!toggle;
				}
			}
	    }

	    // Sprite swap and saving run only when isOnOff is true; otherwise clicks still flip toggle
	    // but nothing is shown or stored.
	    switch(isOnOff){
	    	case true:
	    		if(toggle){
					gameObject.GetComponent<SpriteRenderer>().sprite=stateOn;
					PlayerPrefs.SetInt(name,1);
				}else{
					gameObject.GetComponent<SpriteRenderer>().sprite=stateOff;
					PlayerPrefs.SetInt(name,0);
				}
	    	break;
	    }


	}

	
}
