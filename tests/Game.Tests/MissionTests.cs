/*
 * Plays mission 1 by three routes: started from the stage select and won by hitting every robot,
 * reached by clearing stage 20, and failed and then paid off with coins. StartMission1 leaves the
 * game in MPlay and WinMission1 leaves it in MClear, so the tests chain them. Results are read
 * from StaticVar and from the saved Mission and Bomb strings.
 */
using System.Linq;
using BakuRobo.Host;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

namespace BakuRobo.Tests
{
	public class MissionTests
	{
		/// <summary>Stage 20 is behind the player (mission 1 open, status 1): the stage select's mission button starts it.</summary>
		static void StartMission1(int coins)
		{
			// Only the coin count varies between callers, so the pay-to-clear test can try 19
			// coins and then 20.
			Launch.Fresh(("UserKey", "mission"), ("UserKeyStatus", 1), ("Coin", coins), ("OpenWorld", "1100000000"), ("Mission", "1000"));
			Launch.Lines("send TitleController OnStartButton", "wait 1", "send StageController SelectWorld 2",
				"send \"UI Root/Camera/Panel/StageSelectMissionButton(Clone)\" OnMissionButton", "wait 2");
			Assert.Equal("MStart", StaticVar.playStatus);
			Assert.Equal(1, StaticVar.missionNo);
			Launch.Lines("send MissionController OnHajimeruButton");
			Assert.Equal("MPlay", StaticVar.playStatus);
		}

		/// <summary>Rapid fire: each robot that drops in is hit by a bomb of its own; the mission is cleared and its bomb unlocked.</summary>
		static void WinMission1()
		{
			// Forty-two half-second waits make 21 seconds of play, which is less than the 25
			// seconds the fail test waits before it sees MFail.
			for (int t = 0; t < 42; t++)
			{
				Launch.Lines("wait 0.5");
				// Within each wait, shots repeat while any Robo-tagged object remains, and each
				// shot is reported as a bomb hitting a mission robot.
				while (GameObject.FindGameObjectsWithTag("Robo").Length > 0)
					Launch.Lines("touch Catapalt 160 100", "move 160 70", "release", "collide \"Bomb(Clone)\" \"MissionRobo1(Clone)\"");
			}
			Launch.Lines("wait 3");
			Assert.Equal("MClear", StaticVar.playStatus);
			// The Mission string's first digit goes from 1 to 2, and the Bomb string gains a 1 in
			// its fourth place, matching the bomb 4 icon checked below.
			Assert.Equal("2000", PlayerPrefs.GetString("Mission"));
			Assert.Equal("1001000", PlayerPrefs.GetString("Bomb"));
		}

		[Fact]
		public void Mission1RobotsDestroyedInTimeUnlockTheBomb()
		{
			StartMission1(0);
			WinMission1();
			Assert.Equal("bomb4_icon_v2", ((UISprite)GameObject.Find("UI Root/Camera/Panel2/GetBombMessage(Clone)/BombSprite").GetComponent("UISprite")).spriteName);
		}

		/// <summary>The tags PlayModeController.CheckRoboCount counts: a stage is cleared when none is left.</summary>
		static readonly string[] Counted = { "Robo", "Robo2", "Robo3", "Robo4", "Robo8", "RoboBTop", "RoboBBottom", "RoboC", "RoboD", "RoboG", "RoboH" };

		[Fact]
		public void ClearingStage20StartsMission1OnceAndItsClearGoesOnToStage21()
		{
			// Stage 10 of world 2 with nine world-2 stages cleared is the stage the test name
			// calls stage 20.
			Play.Stage(2, 10, ("OpenWorld", "1100000000"), ("ClearStage1", 10), ("ClearStage2", 9), ("GoldRobo20", 1));
			// At most ten shots are fired, stopping once the status leaves Play or no counted
			// robot is active; each shot is reported as a hit on the first active counted robot,
			// followed by a three-second wait.
			for (int shot = 0; shot < 10 && StaticVar.playStatus == "Play"; shot++)
			{
				GameObject robo = Engine.AllObjects().FirstOrDefault(g => Counted.Contains(g.tag) && g.activeInHierarchy);
				if (robo == null) break;
				Play.Fire();
				Play.Hit("\"" + robo.name + "\"", 3);
			}
			Launch.Lines("wait 8", "send \"UI Root/Camera/Panel/ClearBoardPanel(Clone)/NextStageButton(Clone)\" NextStage", "wait 6");
			// Clearing stage 20 opens the mission but leaves the saved mission progress at "1000".
			Assert.Equal("1000", PlayerPrefs.GetString("Mission"));
			Assert.Equal(("MStart", 1), (StaticVar.playStatus, StaticVar.missionNo));
			Assert.Single(Engine.AllObjects(), g => g.name == "MissionBoard(Clone)");

			Launch.Lines("send MissionController OnHajimeruButton", "wait 1");
			Assert.Equal("MPlay", StaticVar.playStatus);	// started once: no second board
			WinMission1();
			// Returning after the mission clear goes on to stage 21 in Play.
			Launch.Lines("send MissionController OnReturnGameButton", "wait 2");
			Assert.Equal((21, "Play"), (StaticVar.stageNo, StaticVar.playStatus));
		}

		[Fact]
		public void FailedMissionClearsFor20CoinsElseShowsTheLowCoinBoard()
		{
			StartMission1(19);
			Launch.Lines("wait 25");	// the robots are left standing
			Assert.Equal("MFail", StaticVar.playStatus);
			Launch.Lines("send MissionController OnPayClearButton");
			// With 19 coins the pay button does not clear the mission: it shows the low-coin board
			// and takes no coins.
			Assert.Equal("MOutOfCoin", StaticVar.playStatus);
			Assert.NotNull(GameObject.Find("UI Root/Camera/Panel/LowCoinBoard(Clone)"));
			Assert.Equal(19, StaticCoin.TotalCoin());
			Launch.Lines("send MissionController OnReturnButton");
			Assert.Equal("MFail", StaticVar.playStatus);

			StartMission1(20);
			Launch.Lines("wait 25", "send MissionController OnPayClearButton", "wait 1");
			Assert.Equal("MClear", StaticVar.playStatus);
			// Paying clears the mission for exactly 20 coins: 20 − 20 = 0.
			Assert.Equal(0, StaticCoin.TotalCoin());
			Assert.Equal("2000", PlayerPrefs.GetString("Mission"));
			Assert.Equal("1001000", PlayerPrefs.GetString("Bomb"));
		}
	}
}
