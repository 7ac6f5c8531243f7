using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class LoadingTests
	{
		[Fact]
		public void LoadGoesThroughTheLoadingSceneAndRemembersWhereItCameFrom()
		{
			Fresh("menu");
			Do("wait 0.1");
			var seen = new System.Collections.Generic.List<string>();
			LoadingScript.Load("stages");
			for (int i = 0; i < 5; i++) { Do("wait 0.02"); seen.Add(Scene); }
			Assert.Equal(new[] { "loading", "stages", "stages", "stages", "stages" }, seen);
			Assert.Equal("menu", LoadingScript.prevNama);
			NoExceptions();
		}
	}
}
