/*
 * Drives whole stages through the Play and Launch helpers and checks the StaticVar globals, the
 * saved PlayerPrefs and the on-screen labels that result. One test destroys every robot of stage
 * 1-3, checks what the clear saves, replays the stage and then moves to the next one. The other
 * runs out of energy twice: the first time the saved coins pay for a continue, the second time
 * they fall short and the fail board appears.
 */
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class StageEndTests
	{

		[Fact]
		public void AllRobotsDestroyedSavesRecordsAndTheClearBoardGoesOn()
		{
			// stage 1-3: two normal robots and an ice robot
			Play.Stage(1, 3, ("ClearStage1", 2), ("GoldRobo3", 1));
			Play.Fire();
			Play.Hit("Robo(Clone)");
			Play.Fire();
			Play.Hit("Robo(Clone)", 8);
			Assert.Equal("Play", StaticVar.playStatus);	// the ice robot still stands
			Assert.Null(GameObject.Find("ClearBoardPanel(Clone)"));
			Play.Fire();
			Play.Hit("Robo9(Clone)", 8);

			Assert.Equal("Clear", StaticVar.playStatus);
			Assert.Equal(3, PlayerPrefs.GetInt("ClearStage1"));
			Assert.True(PlayerPrefs.GetInt("Star3") > 0);
			Assert.Equal(StaticVar.gameScore, PlayerPrefs.GetInt("HighScore3"));
			Assert.Equal(StaticVar.clearTime, PlayerPrefs.GetInt("BestTime3"));
			Assert.True(StaticVar.gameScore > 200);	// the two normal robots and the clear bonus
			Assert.Equal(3, PlayerPrefs.GetInt("AchievRobo"));	// the achievement counter saved with the stage
			Assert.Equal("" + StaticVar.gameScore, Launch.Label("UI Root/Camera/Panel/ClearBoardPanel(Clone)/Score"));

			// Replay keeps the same stage number and brings all three robots back, so the clear
			// board must be gone before play resumes.
			Launch.Lines("send \"UI Root/Camera/Panel/ClearBoardPanel(Clone)/ReplayButton(Clone)\" ReplayGame", "wait 1");
			Assert.Equal(3, StaticVar.stageNo);
			Assert.Equal(3, GameObject.FindGameObjectsWithTag("Robo").Length);
			Assert.Null(GameObject.Find("ClearBoardPanel(Clone)"));

			// The stage is cleared a second time, so the clear board with its NextStage button
			// appears again.
			Play.Fire();
			Play.Hit("Robo(Clone)");
			Play.Fire();
			Play.Hit("Robo(Clone)");
			Play.Fire();
			Play.Hit("Robo9(Clone)", 8);
			Launch.Lines("send \"UI Root/Camera/Panel/ClearBoardPanel(Clone)/NextStageButton(Clone)\" NextStage", "wait 1");
			Assert.Equal(4, StaticVar.stageNo);
			Assert.Equal("Play", StaticVar.playStatus);
			// The top label shows world and stage as world-stage, so stage 4 of world 1 reads 1-4.
			Assert.Equal("1-4", Launch.Label("UI Root/Camera/Panel/TopInfo/Stage"));
		}

		[Fact]
		public void EnergyOutOffersAContinueForThreeCoinsThenTheFailBoard()
		{
			Play.Stage(1, 1, ("GoldRobo1", 1), ("Coin", 5));
			// Ten shots, each followed by a four-second wait, are expected to leave the energy at
			// zero and the status at Over, with the continue board shown.
			for (int i = 0; i < 10; i++) { Play.Fire(); Launch.Lines("wait 4"); }
			Launch.Lines("wait 3");
			Assert.Equal("Over", StaticVar.playStatus);
			Assert.NotNull(GameObject.Find("ContinueBoard(Clone)"));

			Launch.Lines("send MessageController OnRefillButton", "wait 1");
			// The continue costs three coins, so the five saved coins drop to 2, and the energy is
			// refilled to 3.
			Assert.Equal(2, StaticVar.coinCount);
			Assert.Equal(3, StaticVar.energy);
			Assert.Equal("Play", StaticVar.playStatus);

			// Three more shots use up the refilled energy; with 2 coins left, the continue cannot
			// be paid for.
			for (int i = 0; i < 3; i++) { Play.Fire(); Launch.Lines("wait 4"); }
			Launch.Lines("wait 3");
			Assert.Null(GameObject.Find("ContinueBoard(Clone)"));	// 2 coins: no continue
			Assert.NotNull(GameObject.Find("FailBoardPanel(Clone)"));
			Launch.Lines("send \"UI Root/Camera/Panel/FailBoardPanel(Clone)/StageSelectButton(Clone)\" OnStageSelectButton", "wait 1");
			Assert.Equal("StageSelect", Application.loadedLevelName);
		}
	}
}
