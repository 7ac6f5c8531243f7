using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class PlayLevelTests
	{
		[Fact]
		public void StartNoticeWavesAndALaunchedBirdWinTheLevel()
		{
			Fresh("level 1-2");
			Do("wait 0.1");
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Shown("Level/3 - Foreground 2/StartPanel"));
			Do("tap 0 -1.5");
			Assert.False(Shown("Level/3 - Foreground 2/StartPanel"));
			Assert.True(Shown("Level/3 - Foreground 2/notification/mission"));
			Wait(3.5f);
			Assert.False(Shown("Level/3 - Foreground 2/notification/mission"));
			Assert.Equal(2, Field("Mutant0Enemy").Length);
			Do("drag -6.76 2.19 2 3");
			Assert.Single(Field("FlyingBird0"));
			Level level = Get<Level>("Level and Waves/Level");
			for (int i = 0; i < 60 && !level.finish; i++) Wait(1);
			Assert.True(level.finish);
			Assert.Empty(Field("Mutant"));
			Wait(0.1f);
			Assert.Equal("win", Sprite("/Level/3 - Foreground 2/WinLosePanel/result"));
			NoExceptions();
		}
	}
}
