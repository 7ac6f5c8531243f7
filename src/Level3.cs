/*
 * Awards and fails this level's three stars. Update awards star1 once an ice feather is used on a
 * bird. It awards star2 once feathers of any kind used on birds total 2, for example one ice and
 * one fire. It fails star0 when life drops below 3. lastCheck awards only star0, for life at 3,
 * then calls lastFailCheck.
 */
using UnityEngine;

public class Level3 : LevelBase {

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
		/// USE FEATHER
		if(stat.iceFeatherUsedToBird > 0)
		{
			starManager.star1 = StarManager.SUCCESS;
		}
		///Feather


		if(stat.iceFeatherUsedToBird + stat.fireFeatherUsedToBird + stat.thunderFeatherUsedToBird >= 2)
		{
			starManager.star2 = StarManager.SUCCESS;
		}
		if(gameLife.life < 3)
		{
			starManager.star0 = StarManager.FAIL;
		}
	}
	
	public override void lastCheck()
	{
		if(gameLife.life == 3)
		{
			starManager.star0 = StarManager.SUCCESS;
		}
		lastFailCheck();
	}
}
