/*
 * Behaviour of one enemy whose parent object carries the movement and animation. Start registers
 * the enemy in the level's mutant count, and OnDestroy removes it. Shots that hit it lower its
 * health and apply a status effect chosen by the shot's effect string. Feathers dropped onto it
 * call a SkySummoner on the grandparent. Deaths are tallied in the level statistics by the status
 * active at destruction.
 */
using UnityEngine;

public class MutantScript : MonoBehaviour {
    public string mutantname;
    public int drop;
	public AudioClip normal;
	public AudioClip fire0;
	public AudioClip ice0;
	public AudioClip shock0;
	public AudioClip steam0;
	public AudioClip poison0;
	public AudioClip magma0;

	public AudioSource source;
	
	private StatusScript status;
	
    private HealthScript hp;
    private StatisticLevelScript stat;
	private Level lvl;
	
	private Transform parentTransform;
	private Vector2 speed;
	
	private GameObject circleTarget;
	// Use this for initialization
	void Start () {
		
		lvl = GameObject.Find("/Level and Waves/Level").GetComponent<Level>();
		// Paired with the decrement in OnDestroy, so the count tracks live enemies.
		lvl.currentMutantCount++;
		
		status = GetComponent<StatusScript>();
		Debug.Log("Mutant Spawned");
		hp = GetComponent<HealthScript>();
        source = GetComponent<AudioSource>();
        stat = GameObject.Find("/Level and Waves").GetComponent<StatisticLevelScript>();
		
		
		parentTransform = transform.parent;
		// The parent's animation stays off until the enemy reaches x <= 9 in Update.
		parentTransform.GetComponent<Animator>().enabled = false;
		// Keeps the starting speed so the speed-up below is always computed from it. For example,
		// (10,10) becomes (50,10) every frame instead of growing each frame.
		speed = parentTransform.GetComponent<MovementScript>().speed;
		
		circleTarget = transform.FindChild("circle").gameObject;
		circleTarget.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(parentTransform.position.x <= 9)
		{
			parentTransform.GetComponent<Animator>().enabled = true;
		}
		
		// Past x = -5.5, both movement and animation run five times faster.
		if(parentTransform.position.x <= -5.5)
		{

			parentTransform.GetComponent<MovementScript>().speed = new Vector2(speed.x * 5, speed.y);
			parentTransform.GetComponent<Animator>().speed = 5;
		}
	}
	
	void OnTriggerEnter2D(Collider2D collider)
	{		
		ShotScript shot = collider.gameObject.GetComponent<ShotScript>();
        if (shot != null)
        {
            // The shot is consumed on the first hit.
            Destroy(shot.gameObject);
            
			GetComponent<HealthScript>().hp -= shot.damage;
			
			StatusScript statuss = GetComponent<StatusScript>();
			// Exact string match. An unrecognised effect, including none, only plays the normal
			// hit clip.
			if(shot.effect == "burn"){
                statuss.applyBurn(shot.time, 0.5f); 
			}
			else if(shot.effect == "froze"){
                statuss.applyFroze(shot.time, 0.5f); 
			}
			else if(shot.effect == "shock"){
				statuss.applyShock(shot.time, 2);
			}
			else if(shot.effect == "steam"){
                statuss.applySteam(shot.time, 1f, 0.5f); 
			}
			else if(shot.effect == "poison"){
                statuss.applyPoison(shot.time, 0.5f); 
			}
			else if(shot.effect == "magma"){
                statuss.applyMagma(shot.time, 1f); 
			}
            else
            {
                SFXManager.instance.Play(normal);
            }
        }
    }
	
	/// <summary>
	/// While a feather overlaps this enemy, the first enemy it touches takes focus and shows the
	/// target circle. Other enemies ignore that feather until the focus is released.
	/// </summary>
	void OnTriggerStay2D(Collider2D collider)
	{
		FeatherScript feather = collider.gameObject.GetComponent<FeatherScript>();
		DragScript drag = collider.gameObject.GetComponent<DragScript>();
        if(feather != null) 
		{
			if (feather.focused == null || feather.focused==this)
			{
	            feather.focused = this;
				circleTarget.SetActive(true);
				
				// Releasing the drag while focused fires the feather's element at this enemy and
				// consumes the feather.
				if (!drag.dragged)
				{
					Debug.Log("Coi");
					circleTarget.SetActive(false);
					
					if(feather.element =="T"){
                        stat.thunderFeatherUsedToEnemy++;
						transform.parent.parent.gameObject.GetComponent<SkySummoner>().Shock(transform.GetChild(0).gameObject);
					}
					else if(feather.element == "F"){
                        stat.fireFeatherUsedToEnemy++;
                        Vector3 position = transform.position;
                        // Aims at the bottom edge of the sprite, half the bounds height below the
                        // centre, raised by 0.08.
                        position.y = position.y - renderer.bounds.size.y/2 ;
                        position.y += 0.08f;
						transform.parent.parent.gameObject.GetComponent<SkySummoner>().Burn(position);
					}
					else if(feather.element == "I"){
                        stat.iceFeatherUsedToEnemy++;
                        transform.parent.parent.gameObject.GetComponent<SkySummoner>().Froze(transform.position);
					}
					
					Destroy(collider.gameObject);
				}
			}
        }
    }
	
	/// <summary>
	/// Clears the focus only if this enemy holds it, so leaving another enemy does not hide this
	/// circle.
	/// </summary>
	void OnTriggerExit2D(Collider2D collider)
	{
		FeatherScript feather = collider.gameObject.GetComponent<FeatherScript>();
        if(feather != null && feather.focused == this) {
			circleTarget.SetActive(false);
			feather.focused = null;
		}
    }
	
	void OnDestroy()
	{
		// lvl is set only if Start ran.
		if(lvl != null)
		{
			lvl.currentMutantCount--;
			Debug.Log("Mutant Died");
		}
        // Only deaths with health at or below 0 are tallied. A status of "onSteam", or any other
        // value, adds to no counter.
        if (hp != null && hp.hp <= 0)
        {
            if (status.status == "onFire")
            {
                stat.numbOfDeadByFire++;
            }
            else if (status.status == "onIce")
            {
                stat.numbOfDeadByIce++;
            }
            else if (status.status == "onThunder")
            {
                stat.numbOfDeadByThunder++;
            }
            else if (status.status == "onSteam") { }
        }
	}
}
