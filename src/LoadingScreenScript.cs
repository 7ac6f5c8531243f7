using UnityEngine;

public class LoadingScreenScript : MonoBehaviour {

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        // Runs on the first frame the loading scene is shown, after it has had a chance to render.
        Application.LoadLevel(LoadingScript.nama);
    }
}
