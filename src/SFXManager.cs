/*
 * Keeps one sound-effects player across scene loads: the first to wake becomes the instance, and
 * later copies destroy their GameObject. Play plays a clip once at volume.
 */
using UnityEngine;

public class SFXManager : MonoBehaviour 
{
	private static SFXManager _instance;
	public float volume = 1.0f;
	
	public static SFXManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<SFXManager>();
				
				DontDestroyOnLoad(_instance.gameObject);
			}
			
			return _instance;
		}
	}
	
	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(this);
		}
		
		else
		{
			if (this != _instance)
				Destroy(this.gameObject);
		}
	}
	
	public void Play(AudioClip clip)
	{
		Debug.Log("Hello " + clip.name);
		audio.PlayOneShot(clip, volume);
	}
}
