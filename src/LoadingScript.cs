/*
 * Stores the target scene and the current scene in statics, then opens the "loading" scene.
 * LoadingScreenScript reads nama there to load the target.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {
	public static string nama;
	public static string prevNama;
	
    public static void Load(string name) {
        nama = name;
		prevNama = Application.loadedLevelName;
        Application.LoadLevel("loading");
    }
}
