using BakuRobo.Host;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class MissionTests
	{
		/// <summary>Stage 20 is behind the player (mission 1 open, status 1): the stage select's mission button starts it.</summary>
		static void StartMission1(int coins)
		{
			Launch.Fresh(("UserKey", "mission"), ("UserKeyStatus", 1), ("Coin", coins), ("OpenWorld", "1100000000"), ("Mission", "1000"));
			Launch.Lines("send TitleController OnStartButton", "wait 1", "send StageController SelectWorld 2",
				"send \"UI Root/Camera/Panel/StageSelectMissionButton(Clone)\" OnMissionButton", "wait 2");
			Assert.Equal("MStart", StaticVar.playStatus);
			Assert.Equal(1, StaticVar.missionNo);
			Launch.Lines("send MissionController OnHajimeruButton");
			Assert.Equal("MPlay", StaticVar.playStatus);
		}

		[Fact]
		public void Mission1RobotsDestroyedInTimeUnlockTheBomb()
		{
			StartMission1(0);
			// rapid fire: each robot that drops in is hit by a bomb of its own
			for (int t = 0; t < 42; t++)
			{
				Launch.Lines("wait 0.5");
				while (GameObject.FindGameObjectsWithTag("Robo").Length > 0)
					Launch.Lines("touch Catapalt 160 100", "move 160 70", "release", "collide \"Bomb(Clone)\" \"MissionRobo1(Clone)\"");
			}
			Launch.Lines("wait 3");
			Assert.Equal("MClear", StaticVar.playStatus);
			Assert.Equal("2000", PlayerPrefs.GetString("Mission"));
			Assert.Equal("1001000", PlayerPrefs.GetString("Bomb"));
			Assert.Equal("bomb4_icon_v2", ((UISprite)GameObject.Find("UI Root/Camera/Panel2/GetBombMessage(Clone)/BombSprite").GetComponent("UISprite")).spriteName);
		}

		[Fact]
		public void FailedMissionClearsFor20CoinsElseShowsTheLowCoinBoard()
		{
			StartMission1(19);
			Launch.Lines("wait 25");	// the robots are left standing
			Assert.Equal("MFail", StaticVar.playStatus);
			Launch.Lines("send MissionController OnPayClearButton");
			Assert.Equal("MOutOfCoin", StaticVar.playStatus);
			Assert.NotNull(GameObject.Find("UI Root/Camera/Panel/LowCoinBoard(Clone)"));
			Assert.Equal(19, StaticCoin.TotalCoin());
			Launch.Lines("send MissionController OnReturnButton");
			Assert.Equal("MFail", StaticVar.playStatus);

			StartMission1(20);
			Launch.Lines("wait 25", "send MissionController OnPayClearButton", "wait 1");
			Assert.Equal("MClear", StaticVar.playStatus);
			Assert.Equal(0, StaticCoin.TotalCoin());
			Assert.Equal("2000", PlayerPrefs.GetString("Mission"));
			Assert.Equal("1001000", PlayerPrefs.GetString("Bomb"));
		}
	}
}
