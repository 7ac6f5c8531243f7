using UnityEngine;

public class BirdScript : MonoBehaviour 
{
	public string birdname 		= string.Empty;
	public string description 	= string.Empty;
	/// <summary>
	/// Letters of the feathers already absorbed, in the order received; each accepted feather adds
	/// one letter.
	/// </summary>
	public string combination 	= string.Empty;
	
	private AudioSource source;
	public AudioClip evolve;
	
	/// <summary>
	/// Child named "circle", shown only while a feather is focused on this bird.
	/// </summary>
	private GameObject circleTarget;
	
	private Level levelScript;
	
	private StatisticLevelScript statistic;
	
	private string countedCombination;
	
	// Use this for initialization
	void Start () 
	{
		source = GetComponent<AudioSource>();
		statistic = GameObject.Find("/Level and Waves").GetComponent<StatisticLevelScript>();
		
		circleTarget = transform.FindChild("circle").gameObject;
		circleTarget.SetActive(false);
		
		levelScript = GameObject.Find("Level and Waves/Level").GetComponent<Level>();
		
		countedCombination = combination;
		// Every use of statistic is guarded by a null check like this one.
		if (statistic != null)
		{
			// Letter order does not matter for two letters, so "FI" and "IF" both count as
			// numbOfBird4; any three-letter combination counts as numbOfBird7.
			if (combination == string.Empty)
			{
				statistic.numbOfBird0++;
			}
			
			else if (combination == "F")
			{
				statistic.numbOfBird1++;
			}
			
			else if (combination == "I")
			{
				statistic.numbOfBird2++;
			}
			
			else if (combination == "T")
			{
				statistic.numbOfBird3++;
			}
			
			else if (combination == "FI" || combination == "IF")
			{
				statistic.numbOfBird4++;
			}
			
			else if (combination == "IT" || combination == "TI")
			{
				statistic.numbOfBird5++;
			}
			
			else if (combination == "FT" || combination == "TF")
			{
				statistic.numbOfBird6++;
			}
			
			else if (combination.Length == 3)
			{
				statistic.numbOfBird7++;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Clamps the parent, not this object, to x in [-7.5, 7] and y in [-5.5, 1]; a parent at
		// (9, 2) ends at (7, 1).
		Vector3 position = transform.parent.position;
		
		if (transform.parent.position.x < -7.5f)
		{
			transform.parent.position = new Vector3(-7.5f, position.y, position.z);
		}
		
		if (transform.parent.position.x > 7f)
		{
			transform.parent.position = new Vector3(7f, position.y, position.z);
		}
		
		if (transform.parent.position.y < -5.5f)
		{
			transform.parent.position = new Vector3(transform.parent.position.x, -5.5f, position.z);
		}
		
		if (transform.parent.position.y > 1f)
		{
			transform.parent.position = new Vector3(transform.parent.position.x, 1f, position.z);
		}
	}
	
	void FixedUpdate()
	{
	}
	
	void OnTriggerStay2D (Collider2D collider)
	{
		FeatherScript feather 	 = collider.gameObject.GetComponent<FeatherScript>();
		DragScript draggable 	 = collider.gameObject.GetComponent<DragScript>();
		
		if (feather != null)
		{
			// A feather serves one bird at a time: other birds ignore it until OnTriggerExit2D
			// clears focused.
			if (feather.focused == null || feather.focused == this)
			{
				feather.focused = this;
				circleTarget.SetActive(true);
				
				// The feather is applied on the first stay event after it is released while still
				// overlapping.
				if (!draggable.dragged)
				{
					circleTarget.SetActive(false);
					
					bool triggered = false;
					
					if (feather.element == "F")
					{
						// The letter is appended before the Evolve call because each Evolve method
						// tests the new combination.
						combination = combination + "F";
						
						triggered = FireEvolve ();
					}
					
					else if (feather.element == "I")
					{
						combination = combination + "I";
						
						triggered = IceEvolve ();
					}
					
					else if (feather.element == "T")
					{
						combination = combination + "T";
						
						triggered = ThunderEvolve ();
					}
					
					if (triggered)
					{
						source.clip = evolve;
						
						// The sfx preference defaults to 1, sound on, when it was never saved; any
						// other value mutes the clip.
						if (PlayerPrefs.GetInt("sfx", 1) == 1)
						{
							source.mute = false;
						}
						
						else
						{
							source.mute = true;
						}
						
						source.PlayDelayed(0.1f);
						
						// The feather is consumed, and the global drag flag is cleared because the
						// dragged object is gone.
						Destroy(collider.gameObject);
						
						DragScript.isDragSomething = false;
					}
					
					else
					{
						// A refused feather takes its letter back, so the bird stays as it was.
						combination = combination.Substring(0, combination.Length - feather.element.Length);
					}
				}
			}
		}
	}
	
	void OnTriggerExit2D (Collider2D collider)
	{
		FeatherScript feather = collider.gameObject.GetComponent<FeatherScript>();
		
		// Only the bird holding the claim releases it, so leaving one bird never clears another's
		// claim.
		if (feather != null && feather.focused == this)
		{
			circleTarget.SetActive(false);
			feather.focused = null;
		}
	}
	
	void OnDestroy()
	{
		// Mirrors the counting in Start, for the form counted there even if an evolve has since
		// added a letter.
		string combination = countedCombination;
		if (statistic != null)
		{
			if (combination == string.Empty)
			{
				statistic.numbOfBird0--;
			}
			
			else if (combination == "F")
			{
				statistic.numbOfBird1--;
			}
			
			else if (combination == "I")
			{
				statistic.numbOfBird2--;
			}
			
			else if (combination == "T")
			{
				statistic.numbOfBird3--;
			}
			
			else if (combination == "FI" || combination == "IF")
			{
				statistic.numbOfBird4--;
			}
			
			else if (combination == "IT" || combination == "TI")
			{
				statistic.numbOfBird5--;
			}
			
			else if (combination == "FT" || combination == "TF")
			{
				statistic.numbOfBird6--;
			}
			
			else if (combination.Length == 3)
			{
				statistic.numbOfBird7--;
			}
		}
	}
	
	/// <summary>
	/// Applies an F that the caller has already appended, so the lengths tested are the new ones: a
	/// second letter needs level 6, a third level 11, and four letters are always refused. "I" plus
	/// F gives "IF": at level 5 it is refused and the caller strips the F, at level 6 it sets
	/// EvolvedTo 4.
	/// </summary>
	bool FireEvolve()
	{
		if (combination.Length > 3 || ((combination.Length == 3 && levelScript.level < 11) || (combination.Length == 2 && levelScript.level < 6)))
		{
			return false;
		}
		
		Debug.Log("Triggered1 " + combination);
		
		// Repeated letters fall through to the else and are refused, e.g. "FF" or "FIF".
		if (combination == "F")
		{
			transform.parent.GetComponent<Animator>().SetInteger("EvolvedTo", 1);
		}
		
		else if (combination == "FI" || combination == "IF")
		{
			transform.parent.GetComponent<Animator>().SetInteger("EvolvedTo", 4);
		}
		
		else if (combination == "FT" || combination == "TF")
		{
			transform.parent.GetComponent<Animator>().SetInteger("EvolvedTo", 6);
		}
		
		else if (combination.Length == 3 && combination.IndexOf('F') != -1 && combination.IndexOf('I') != -1 && combination.IndexOf('T') != -1)
		{
			transform.parent.GetComponent<Animator>().SetInteger("EvolvedTo", 7);
		}
		
		else
		{
			return false;
		}
		
		// The accepted combination is copied onto the parent's EvolutionScript.
		transform.parent.GetComponent<EvolutionScript>().combination = combination;
		
		if (statistic != null)
		{
			// Counted only when the evolution succeeds.
			statistic.fireFeatherUsedToBird++;
		}
		
		return true;
	}
	
	/// <summary>
	/// Same level gate and steps as FireEvolve, for an appended I; it reaches forms 2, 4, 5 or 7.
	/// </summary>
	bool IceEvolve()
	{
		if (combination.Length > 3 || ((combination.Length == 3 && levelScript.level < 11) || (combination.Length == 2 && levelScript.level < 6)))
		{
			return false;
		}
		
		if (combination == "I")
		{
			transform.parent.GetComponent<Animator>().SetInteger("EvolvedTo", 2);
		}
		
		else if (combination == "FI" || combination == "IF")
		{
			transform.parent.GetComponent<Animator>().SetInteger("EvolvedTo", 4);
		}
		
		else if (combination == "IT" || combination == "TI")
		{
			transform.parent.GetComponent<Animator>().SetInteger("EvolvedTo", 5);
		}
		
		else if (combination.Length == 3 && combination.IndexOf('F') != -1 && combination.IndexOf('I') != -1 && combination.IndexOf('T') != -1)
		{
			transform.parent.GetComponent<Animator>().SetInteger("EvolvedTo", 7);
		}
		
		else
		{
			return false;
		}
		
		transform.parent.GetComponent<EvolutionScript>().combination = combination;
		
		if (statistic != null)
		{
			statistic.iceFeatherUsedToBird++;
		}
		
		return true;
	}
	
	/// <summary>
	/// Same level gate and steps as FireEvolve, for an appended T; it reaches forms 3, 5, 6 or 7.
	/// </summary>
	bool ThunderEvolve()
	{
		if (combination.Length > 3 || ((combination.Length == 3 && levelScript.level < 11) || (combination.Length == 2 && levelScript.level < 6)))
		{
			return false;
		}
		
		if (combination == "T")
		{
			transform.parent.GetComponent<Animator>().SetInteger("EvolvedTo", 3);
		}
		
		else if (combination == "IT" || combination == "TI")
		{
			transform.parent.GetComponent<Animator>().SetInteger("EvolvedTo", 5);
		}
		
		else if (combination == "FT" || combination == "TF")
		{
			transform.parent.GetComponent<Animator>().SetInteger("EvolvedTo", 6);
		}
		
		else if (combination.Length == 3 && combination.IndexOf('F') != -1 && combination.IndexOf('I') != -1 && combination.IndexOf('T') != -1)
		{
			transform.parent.GetComponent<Animator>().SetInteger("EvolvedTo", 7);
		}
		
		else
		{
			return false;
		}
		
		transform.parent.GetComponent<EvolutionScript>().combination = combination;
		
		if (statistic != null)
		{
			statistic.thunderFeatherUsedToBird++;
		}
		
		return true;
	}
}
