using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class AdventRoboTests
	{
		/// <summary>A returning player skips the tutorial into stage 1.</summary>
		internal static readonly string[] FirstStage =
		{
			"send TitleController OnStartButton", "wait 2",
			"send StageController SelectTutorial", "wait 2",
			"send TutorialController OnReturnButton", "send TutorialController OnReturnYes", "wait 3",
		};
		/// <summary>Stage 1 cleared: two shots, one robot each.</summary>
		internal static readonly string[] ClearFirstStage =
		{
			"touch Catapalt 100 300", "move 100 200", "release", "collide \"BombPool/Bomb(Clone)\" \"Robo(Clone)\"", "wait 2",
			"touch Catapalt 100 300", "move 100 200", "release", "collide \"BombPool/Bomb(Clone)\" \"Robo(Clone)\"", "wait 12",
		};
		internal static void FirstStageCleared()
		{
			Launch.Lines(FirstStage);
			Launch.Lines(ClearFirstStage);
		}

		internal static void Shot(string target)
		{
			Launch.Lines("touch Catapalt 100 300", "move 100 200", "release");
			if (target != null) Launch.Lines("collide \"BombPool/Bomb(Clone)\" \"" + target + "\"");
			Launch.Lines("wait 4");
		}

		[Fact]
		public void SheepComesAfterTheClearTakesThreeHitsAndPaysTheReward()
		{
			Launch.Fresh(("UserKey", "k1"), ("UserKeyStatus", 1), ("AdventRoboCount0", 0));
			FirstStageCleared();
			Assert.True(StaticVar.adventRoboOn);
			Assert.Equal("1", PlayerPrefs.GetString("AdventRobo").Substring(0, 1));
			Launch.Lines("wait 6");
			Assert.Equal(1, PlayerPrefs.GetInt("RoboInfo9"));

			Shot("RoboSheep(Clone)");
			Shot("RoboSheep(Clone)");
			Assert.NotNull(GameObject.Find("RoboSheep(Clone)"));
			Assert.Equal(0, StaticVar.coinCount);
			Shot("RoboSheep(Clone)");
			Launch.Lines("wait 8");

			Assert.Null(GameObject.Find("RoboSheep(Clone)"));
			Assert.Equal("2", PlayerPrefs.GetString("AdventRobo").Substring(0, 1));
			Assert.Equal(600, PlayerPrefs.GetInt("AdventRoboCount0"));
			Assert.Equal(10, PlayerPrefs.GetInt("Coin"));
			Assert.NotNull(GameObject.Find("ClearBoardPanel(Clone)"));
		}

		[Fact]
		public void SheepLeftStandingWhenTheEnergyRunsOutSetsItsCountTo80()
		{
			Launch.Fresh(("UserKey", "k1"), ("UserKeyStatus", 1), ("AdventRoboCount0", 0));
			FirstStageCleared();
			Launch.Lines("wait 6");
			for (int i = 0; i < 10; i++) Shot(null);
			Launch.Lines("wait 8");

			Assert.Equal(80, PlayerPrefs.GetInt("AdventRoboCount0"));
			Assert.Equal("1", PlayerPrefs.GetString("AdventRobo").Substring(0, 1));
			Assert.Equal(0, StaticVar.coinCount);
			Assert.NotNull(GameObject.Find("ClearBoardPanel(Clone)"));
		}

		[Fact]
		public void DebugChoicesBringTheMolesAndTheTanuki()
		{
			Launch.Fresh(("UserKey", "k1"), ("UserKeyStatus", 1));
			Launch.Lines(FirstStage);
			StaticVar.debugOn = true;	// the debug build's switches (AdventRoboTestButton)
			StaticVar.debugAdvent = 2;
			Launch.Lines(ClearFirstStage);
			Launch.Lines("wait 6");
			Assert.Equal(0, StaticVar.debugAdvent);
			Assert.NotNull(GameObject.Find("RoboMoguController(Clone)"));
			Assert.NotNull(GameObject.Find("RoboMogu1(Clone)"));
			Assert.NotNull(GameObject.Find("RoboMogu2(Clone)"));
			Assert.NotNull(GameObject.Find("RoboMogu3(Clone)"));
			Assert.Equal(1, PlayerPrefs.GetInt("RoboInfo20"));
			Assert.Equal("Play", StaticVar.playStatus);

			Launch.Fresh(("UserKey", "k1"), ("UserKeyStatus", 1));
			Launch.Lines(FirstStage);
			StaticVar.debugOn = true;
			StaticVar.debugAdvent = 3;
			Launch.Lines(ClearFirstStage);
			Launch.Lines("wait 6");
			Assert.NotNull(GameObject.Find("RoboTanukiController(Clone)"));
			Assert.NotNull(GameObject.Find("Robo1Tanuki(Clone)"));
			Assert.Equal("Play", StaticVar.playStatus);
		}
	}
}
