/*
 * Base for per-level star rules. Start caches the StarManager that subclasses write to, and
 * subclasses call Start through base.Start.
 */
using UnityEngine;

public abstract class LevelBase : MonoBehaviour {
	protected StarManager starManager;
	
	// Use this for initialization
	protected void Start ()
	{
		starManager = GetComponent<StarManager>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public abstract void lastCheck();
	
	/// <summary>
	/// Only stars still NOTFINISHED are set to FAIL, so a SUCCESS or FAIL set earlier by a subclass
	/// is kept.
	/// </summary>
	protected void lastFailCheck()
	{
		if(starManager.star0 == StarManager.NOTFINISHED)
		{
			starManager.star0 = StarManager.FAIL;
		}
		if(starManager.star1 == StarManager.NOTFINISHED)
		{
			starManager.star1 = StarManager.FAIL;
		}
		if(starManager.star2 == StarManager.NOTFINISHED)
		{
			starManager.star2 = StarManager.FAIL;
		}
	}
}
