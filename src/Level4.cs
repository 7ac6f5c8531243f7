using UnityEngine;

/// <summary>
/// Stars: star0 for finishing within 180 s, star1 for a thunder feather on an enemy, star2 for ten
/// thunder kills.
/// </summary>
public class Level4 : LevelBase {

	private StatisticLevelScript stat;
	private Level levelHandler;

	// Use this for initialization
	void Start () {
		base.Start();
		stat = 	this.GetComponent<StatisticLevelScript>();
		levelHandler = GameObject.Find("Level and Waves/Level").gameObject.GetComponent<Level>();
	}
	
	// Update is called once per frame
	void Update () {
		/// specific mission

		/// USE FEATHER
		if(stat.thunderFeatherUsedToEnemy > 0)
		{
			starManager.star1 = StarManager.SUCCESS;
		}
		///Feather

		/// KILL 10 Mutant BY THUNDER FEATHER
		if(stat.numbOfDeadByThunder >= 10)
		{
			starManager.star2 = StarManager.SUCCESS;
		}

		// CLEAR IN TIME
		if(stat.gameTime > 180)
		{
			starManager.star0 = StarManager.FAIL;
		}
	}
	
	public override void lastCheck()
	{
		/// CLEAR IN TIME
		if(stat.gameTime <= 180)
		{
			starManager.star0 = StarManager.SUCCESS;
		}
		lastFailCheck();
	}
}
