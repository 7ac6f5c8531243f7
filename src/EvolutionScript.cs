/*
 * Waits for its animation on layer 0 to finish, then asks the parent's BirdSummoner to spawn the
 * bird for combination at this position, and destroys itself.
 */
using UnityEngine;

public class EvolutionScript : MonoBehaviour {
	
	public string combination;
	private Animator animator;
	private bool flag = false;
	
	// Use this for initialization
	void Start () {
		animator = gameObject.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		AnimationInfo[] currentAnimation = animator.GetCurrentAnimationClipState (0);
		if (currentAnimation.Length > 0) {
			flag = true;
		} else if (currentAnimation.Length == 0 && flag) {
			BirdSummoner birdSummoner = transform.parent.GetComponent<BirdSummoner>();
			birdSummoner.SummonBird(combination, transform.position);
			Destroy(gameObject);
		}
	}
}
