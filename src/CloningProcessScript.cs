/*
 * Waits until this object's Animator has played a clip on layer 0 and then reports none. It then
 * summons two enemies through the parent's EnemySummoner and destroys itself.
 */
using UnityEngine;

public class CloningProcessScript : MonoBehaviour
{
	Animator animator;
	bool flag;

	EnemySummoner enemySummoner;
	// Use this for initialization
	void Start ()
	{
		animator = this.gameObject.GetComponent<Animator> ();
		enemySummoner = this.transform.parent.GetComponent<EnemySummoner> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		AnimationInfo[] info = animator.GetCurrentAnimationClipState (0);
		if (info.Length > 0)
			Debug.Log ("Exist " + info [0].clip.name);
		if (info.Length > 0) {
			// The flag stops the empty list seen before any clip starts from triggering the spawn.
			flag = true;
		} else if (info.Length == 0 && flag) {
			// Spawns one enemy 0.7 units to the left and one 0.3 units to the right.
			enemySummoner.SummonEnemy (5, new Vector2 (transform.position.x - 0.7f, transform.position.y), -1);
			enemySummoner.SummonEnemy (5, new Vector2 (transform.position.x + 0.3f, transform.position.y), -1);
			Destroy (this.gameObject);
		}
	}
}
