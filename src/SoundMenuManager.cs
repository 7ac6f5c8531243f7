/*
 * Keeps one music player alive across scene loads, since a second instance destroys itself in
 * Awake. Play reuses the running clip rather than restarting it, and the stored bgm setting, which
 * defaults to on, drives muting.
 */
using UnityEngine;

public class SoundMenuManager : MonoBehaviour {
	private AudioSource source;
	private static SoundMenuManager instance = null;
	public static SoundMenuManager Instance {
		get { return instance; }
	}

	private void Awake()  {
		if (instance != null && instance != this)     {
			Destroy(this.gameObject);
			return;
		} else {
			instance = this;
		}	
		DontDestroyOnLoad(this.gameObject);
	}

	public AudioClip clip;

	// Update is called once per frame
	void Update() {
		if (PlayerPrefs.GetInt("bgm",1)==1) {
			source.mute = false;
		} else {
			source.mute = true;
		}
	}

	public void Play() {
		if(source == null) {
			source = GetComponent<AudioSource>();
		}
		
		source.clip = clip;
		if (PlayerPrefs.GetInt("bgm", 1) == 1) {
			source.mute = false;
		} else {
			source.mute = true;
		}
		// Skipping Play when already playing keeps the music continuous across scenes.
		if(!source.isPlaying) {
			source.Play();
		}
		
	}

	public void Stop() {
		if(source != null) {
			source.Stop();
		}
	}
}
