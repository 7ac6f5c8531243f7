using UnityEngine;

public class LifetimeScript : MonoBehaviour {
    public float lifeTime = 10;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Scaled time, so the countdown stops while Time.timeScale is 0.
        lifeTime -= Time.deltaTime;
        if (lifeTime < 0)
        {
            Destroy(gameObject);
        }
	}
}
