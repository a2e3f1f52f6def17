/*
 * Tests the Bomb8 extra bomb on stage 1-1, where the confirm board charges coins: 60 coins pay and
 * blast the field, while 49, one short of the cost, only show a sleep message.
 */
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class ExtraBombTests
	{
		[Fact]
		public void BakubomForFiftyCoinsBlastsTheWholeField()
		{
			Play.Stage(1, 1, ("GoldRobo1", 1), ("Coin", 60));
			int blocks = GameObject.FindGameObjectsWithTag("Block1").Length;

			Launch.Lines("touch Bomb8(Clone) 300 100", "release");
			Assert.Equal("Bomb8", StaticVar.playStatus);
			Launch.Lines("send \"UI Root/Camera/Panel/MessageExtraBomb(Clone)\" OnYesButton");
			// 60 less the 50 paid leaves 10.
			Assert.Equal(10, StaticVar.coinCount);
			Assert.Equal(1, PlayerPrefs.GetInt("AchievBakubom"));

			Launch.Lines("wait 6");
			Assert.Empty(GameObject.FindGameObjectsWithTag("Robo"));
			Assert.Empty(GameObject.FindGameObjectsWithTag("Block1"));
			// Both robots of the stage count as destroyed by the one blast.
			Assert.Equal(2, StaticVar.achievRoboDestroyCount);
			Assert.True(StaticVar.achievBlockDestroyCount >= blocks);
			Assert.Equal("Clear", StaticVar.playStatus);
		}

		[Fact]
		public void UnderFiftyCoinsBakubomSleeps()
		{
			Play.Stage(1, 1, ("GoldRobo1", 1), ("Coin", 49));
			Launch.Lines("touch Bomb8(Clone) 300 100", "release");
			Assert.NotNull(GameObject.Find("UI Root/Camera/Panel/Bomb8SleepCoinMessage(Clone)"));
			Assert.Null(GameObject.Find("MessageExtraBomb(Clone)"));
			Assert.Equal("Play", StaticVar.playStatus);
			// Neither status nor coins changed: nothing was charged.
			Assert.Equal(49, StaticVar.coinCount);
		}
	}
}
