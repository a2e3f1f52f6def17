/*
 * Boots with a saved coin count and checks that the Title scene loads it and shows the start
 * button.
 */
using BakuRobo.Host;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class BootTests
	{
		[Fact]
		public void TitleLoadsSavedCoinsAndShowsStartButton()
		{
			Launch.Fresh(("Coin", 37));
			Assert.Equal("Title", Application.loadedLevelName);
			Assert.Equal(37, StaticVar.coinCount);
			Assert.NotNull(GameObject.Find("StartButton(Clone)"));
		}
	}
}
