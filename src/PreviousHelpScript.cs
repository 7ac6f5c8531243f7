/*
 * Help-page back button. On click it plays its clip unless sound effects are off, then asks the
 * parent HelpScript for the previous page.
 */
using UnityEngine;

public class PreviousHelpScript : MonoBehaviour {
	private AudioSource source;
	public AudioClip sound;
	
	private bool isPressed;
	private bool isClicked;
	// Use this for initialization
	void Start () {
		source = GetComponent<AudioSource>();
		if (source != null)
		{
			source.clip = sound;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			Vector2 mousePosition = Input.mousePosition;
			Vector2 worldPosition = Camera.main.ScreenToWorldPoint(mousePosition);
			RaycastHit2D hit = Physics2D.Raycast(worldPosition, Vector2.zero);
			
			if (hit && hit.collider.gameObject==gameObject)
			{
				if (source != null)
				{
					// The "sfx" preference defaults to 1, so sound plays when the key was never
					// saved.
					if (PlayerPrefs.GetInt("sfx", 1) == 1)
					{
						source.mute = false;
					}
					else
					{
						source.mute = true;
					}
					source.Play();
				}
				transform.parent.GetComponent<HelpScript>().Previous();
			}
		}
	}
}
