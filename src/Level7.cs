using UnityEngine;

/// <summary>
/// Stars: star0 for full life, star1 for finishing within 210 s, star2 for at most two feathers
/// used on birds.
/// </summary>
public class Level7 : LevelBase {

	private StatisticLevelScript stat;
	private Level levelHandler;
	private GameLifeScript gameLife;

	// Use this for initialization
	void Start () {
		base.Start();
		stat = 	this.GetComponent<StatisticLevelScript>();
		levelHandler = GameObject.Find("Level and Waves/Level").gameObject.GetComponent<Level>();
		gameLife = GameObject.Find("/Level/3 - Foreground 2/GameLife").GetComponent<GameLifeScript>();
	}
	
	// Update is called once per frame
	void Update () {
		/// clear before specific time
		/// specific mission

		if(gameLife.life < 3)
		{
			starManager.star0 = StarManager.FAIL;
		}
		if(stat.gameTime > 210)
		{
			starManager.star1 = StarManager.FAIL;
		}
		// Three or more uses on birds revoke star2; two still keep it, matching the end check.
		if(stat.featherUsedToBird > 2)
		{
			starManager.star2 = StarManager.FAIL;
		}
	}
	
	public override void lastCheck()
	{
		if(gameLife.life == 3)
		{
			starManager.star0 = StarManager.SUCCESS;
		}
		/// CLEAR IN SPECIFIC TIME
		if(stat.gameTime <= 210)
		{
			starManager.star1 = StarManager.SUCCESS;
		}
		
		/// USE FEATHER
		if(stat.featherUsedToBird <= 2)
		{
			starManager.star2 = StarManager.SUCCESS;
		}
		lastFailCheck();
	}
}
