using UnityEngine;

public class BirdSummoner : MonoBehaviour
{
	public Transform birdPrefab0;
	public Transform birdPrefab1;
	public Transform birdPrefab2;
	public Transform birdPrefab3;
	public Transform birdPrefab4;
	public Transform birdPrefab5;
	public Transform birdPrefab6;
	public Transform birdPrefab7;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void SummonBird (string combination, Vector3 pos)
	{
		Transform bird;
		if (combination == string.Empty) {
			bird = Instantiate (birdPrefab0) as Transform;
		} else if (combination == "F") {
			bird = Instantiate (birdPrefab1) as Transform;
		} else if (combination == "I") {
			bird = Instantiate (birdPrefab2) as Transform;
		} else if (combination == "T") {
			bird = Instantiate (birdPrefab3) as Transform;
		} else if (combination == "FI" || combination == "IF") {
			bird = Instantiate (birdPrefab4) as Transform;
		} else if (combination == "IT" || combination == "TI") {
			bird = Instantiate (birdPrefab5) as Transform;
		} else if (combination == "FT" || combination == "TF") {
			bird = Instantiate (birdPrefab6) as Transform;
		} else {
			bird = Instantiate (birdPrefab7) as Transform;
		}
		bird.parent = transform;
		bird.position = new Vector3 (pos.x, pos.y, 0f);
		// Setting world z and then local z to zero leaves the bird on this object's depth plane;
		// when this object is not at world z 0, the second write wins.
		bird.localPosition = new Vector3 (bird.localPosition.x, bird.localPosition.y, 0f);
	}
	
	public void SummonBird (string combination, Vector3 pos, int ammo)
	{
		Transform bird;
		if (combination == string.Empty) {
			bird = Instantiate (birdPrefab0) as Transform;
		} else if (combination == "F") {
			bird = Instantiate (birdPrefab1) as Transform;
		} else if (combination == "I") {
			bird = Instantiate (birdPrefab2) as Transform;
		} else if (combination == "T") {
			bird = Instantiate (birdPrefab3) as Transform;
		} else if (combination == "FI" || combination == "IF") {
			bird = Instantiate (birdPrefab4) as Transform;
		} else if (combination == "IT" || combination == "TI") {
			bird = Instantiate (birdPrefab5) as Transform;
		} else if (combination == "FT" || combination == "TF") {
			bird = Instantiate (birdPrefab6) as Transform;
		} else {
			bird = Instantiate (birdPrefab7) as Transform;
		}
		bird.parent = transform;
		bird.position = new Vector3 (pos.x, pos.y, 0f);
		bird.localPosition = new Vector3 (bird.localPosition.x, bird.localPosition.y, 0f);
		
		// The clone needs a child named dummy_flying_bird with a ShootingScript; this overrides
		// whatever ammo the prefab carries.
		bird.FindChild ("dummy_flying_bird").GetComponent<ShootingScript> ().ammo = ammo;
	}
}
