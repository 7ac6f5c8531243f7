/*
 * Checks that unlocking an achievement sets the banner title and the saved achievement key, and
 * slides the banner four units down. A second unlock of the same id is expected to add no second
 * "ShowAchievement" log entry, and the banner is back at its start two seconds later.
 */
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class AchievementTests
	{
		[Fact]
		public void UnlockShowsTheBannerOnceAndSlidesItBack()
		{
			Fresh("menu");
			Do("wait 0.1");
			Transform banner = Find("AchievementManager/banner").transform;
			Vector3 home = banner.localPosition;
			AchievementManager.instance.UnlockAchievement(3);
			Assert.Equal("Starfall", Get<TextMesh>("AchievementManager/banner/title").text);
			Assert.Equal(1, PlayerPrefs.GetInt("achievement3"));
			Wait(1.1f);
			Assert.Equal(home.y - 4, banner.localPosition.y, 3);
			AchievementManager.instance.UnlockAchievement(3);
			Assert.Single(Engine.Log.FindAll(l => l == "ShowAchievement 3"));
			Wait(2);
			Assert.Equal(home.y, banner.localPosition.y, 3);
			NoExceptions();
		}
	}
}
