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

		/// <summary>
		/// A null target fires a shot that hits nothing, because no collision is sent for it.
		/// </summary>
		internal static void Shot(string target)
		{
			Launch.Lines("touch Catapalt 100 300", "move 100 200", "release");
			if (target != null) Launch.Lines("collide \"BombPool/Bomb(Clone)\" \"" + target + "\"");
			Launch.Lines("wait 4");
		}

		[Fact]
		public void SheepComesAfterTheClearTakesThreeHitsAndPaysTheReward()
		{
			// AdventRoboCount0 starts at 0, so the value asserted at the end is the one the game
			// wrote during this run.
			Launch.Fresh(("UserKey", "k1"), ("UserKeyStatus", 1), ("AdventRoboCount0", 0));
			FirstStageCleared();
			Assert.True(StaticVar.adventRoboOn);
			// AdventRobo keeps one character per visiting robot: index 0 the sheep, 1 the moles, 2
			// the tanuki. The sheep's is 1 once it has come and 2 once it is beaten.
			Assert.Equal("1", PlayerPrefs.GetString("AdventRobo").Substring(0, 1));
			Launch.Lines("wait 6");
			Assert.Equal(1, PlayerPrefs.GetInt("RoboInfo9"));

			Shot("RoboSheep(Clone)");
			Shot("RoboSheep(Clone)");
			Assert.NotNull(GameObject.Find("RoboSheep(Clone)"));
			// After two hits the sheep still stands and nothing has been paid; the reward comes
			// only with the third hit.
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
			// Ten shots that hit nothing, to use up the energy with the sheep still standing.
			for (int i = 0; i < 10; i++) Shot(null);
			Launch.Lines("wait 8");

			Assert.Equal(80, PlayerPrefs.GetInt("AdventRoboCount0"));
			Assert.Equal("1", PlayerPrefs.GetString("AdventRobo").Substring(0, 1));
			Assert.Equal(0, StaticVar.coinCount);
			Assert.NotNull(GameObject.Find("ClearBoardPanel(Clone)"));
		}

		/// <summary>Waits until the mole stands out of its hole (its body is put at y 1 only then).</summary>
		static void MoleOut(string mole)
		{
			// At most 200 waits of 0.125 s, which is 25 s. If the mole never comes out the loop
			// ends and the test goes on.
			for (int i = 0; i < 200 && GameObject.Find(mole).transform.position.y != 1; i++) Launch.Lines("wait 0.125");
		}

		/// <summary>Fires; the bomb flies past the border and meets the target where the physics engine would have carried it (its position plus the offset).</summary>
		static void ShotAt(string bomb, string target, string offset = "0 0 0")
		{
			Launch.Lines("touch Catapalt 100 300", "move 100 200", "release", "wait 0.1", "collide \"" + bomb + "\" \"" + target + "\" " + offset);
		}

		[Fact]
		public void MolesBeatenOneByOnePayTheReward()
		{
			// One character per bomb: 1100000 opens bombs 1 and 2, and 1111111 opens all seven.
			Launch.Fresh(("UserKey", "k1"), ("UserKeyStatus", 1), ("Bomb", "1100000"), ("AdventRoboCount1", 0));	// the moles come once bomb 2 is open
			FirstStageCleared();
			Launch.Lines("wait 6");
			const string Bomb = "BombPool/Bomb(Clone)";

			// mole 1 shields a bomb from the front and falls to one from behind its shield line
			MoleOut("RoboMogu1(Clone)");
			ShotAt(Bomb, "RoboMogu1(Clone)");
			Launch.Lines("wait 3");
			Assert.NotNull(GameObject.Find("RoboMogu1(Clone)"));
			MoleOut("RoboMogu1(Clone)");
			ShotAt(Bomb, "RoboMogu1(Clone)", "0 0 1");
			Launch.Lines("wait 3");
			Assert.Null(GameObject.Find("RoboMogu1(Clone)"));
			// mole 2 jumps away from a bomb and crushes the one still under it as it lands
			MoleOut("RoboMogu2(Clone)");
			ShotAt(Bomb, "RoboMogu2(Clone)");
			Launch.Lines("wait 3");
			Assert.Null(GameObject.Find("RoboMogu2(Clone)"));
			// No coins yet with one mole left: the reward is paid only after all three are beaten.
			Assert.Equal(0, StaticVar.coinCount);
			MoleOut("RoboMogu3(Clone)");
			ShotAt(Bomb, "RoboMogu3(Clone)");
			Launch.Lines("wait 8");

			// The controller is gone once the mole visit has ended.
			Assert.Null(GameObject.Find("RoboMoguController(Clone)"));
			Assert.Equal("2", PlayerPrefs.GetString("AdventRobo").Substring(1, 1));
			Assert.Equal(150, PlayerPrefs.GetInt("AdventRoboCount1"));
			Assert.Equal(1, PlayerPrefs.GetInt("RoboInfo20"));
			Assert.Equal(10, PlayerPrefs.GetInt("Coin"));
			Assert.NotNull(GameObject.Find("ClearBoardPanel(Clone)"));
		}

		/// <summary>The bomb the tanuki's leaf asks for: pink bomb 4, blue bomb 1, green bomb 2.</summary>
		static int LeafBomb(string tanuki)
		{
			Color c = ((Renderer)GameObject.Find(tanuki + "/Armature/Root/Happa(Clone)").GetComponent(typeof(Renderer))).material.color;
			// A green leaf is the only one with low blue, so it is tested first. Pink and blue
			// both have high blue and are told apart by red.
			return c.b < 0.5f ? 2 : c.r > 0.5f ? 4 : 1;
		}

		static void TanukiShot(int bombNo, string tanuki)
		{
			// Bomb 1's pooled object is "Bomb(Clone)", the others carry their number: bomb 4 gives
			// "BombPool/Bomb4(Clone)".
			string bomb = "BombPool/" + (bombNo == 1 ? "Bomb" : "Bomb" + bombNo) + "(Clone)";
			// The bomb menu is used only when a different bomb is needed, and the wait lets the
			// switch finish before firing.
			if (StaticVar.bombType != bombNo) Launch.Lines("send BombMenu OnBombButton " + bombNo, "wait 2");
			ShotAt(bomb, tanuki);
			if (bombNo == 4) Launch.Lines("wait 0.5", "send \"UI Root/Camera/Panel/BombSwitchButton(Clone)\" OnBombSwitch");	// bomb 4 sticks; its switch blasts it
			Launch.Lines("wait 3");
		}

		[Fact]
		public void TanukiBeatenThroughItsFormsPaysTheReward()
		{
			Launch.Fresh(("UserKey", "k1"), ("UserKeyStatus", 1), ("Bomb", "1111111"), ("AdventRoboCount2", 0));	// the tanuki comes once bombs 2 and 4 are open
			FirstStageCleared();
			Launch.Lines("wait 6");

			TanukiShot(4, "Robo1Tanuki(Clone)");
			Assert.Null(GameObject.Find("Robo1Tanuki(Clone)"));
			TanukiShot(1, "Robo2Tanuki(Clone)");
			Assert.Null(GameObject.Find("Robo2Tanuki(Clone)"));
			TanukiShot(2, "Robo9Tanuki(Clone)");
			Assert.Null(GameObject.Find("Robo9Tanuki(Clone)"));
			const string Strong = "RoboTanukiStrong(Clone)";
			// At most six rounds, so a strong form that never falls cannot hold the test; the
			// assert after the loop then reports it.
			for (int i = 0; i < 6 && GameObject.Find(Strong) != null; i++)
			{
				// while it is strong no bomb hurts it
				while (((Animation)GameObject.Find(Strong).GetComponent(typeof(Animation))).playing == "strong") Launch.Lines("wait 0.5");
				TanukiShot(LeafBomb(Strong), Strong);
			}
			Assert.Null(GameObject.Find(Strong));
			// No coins yet: the reward waits for the last form.
			Assert.Equal(0, StaticVar.coinCount);
			TanukiShot(1, "RoboTanuki(Clone)");
			Launch.Lines("wait 8");

			Assert.Null(GameObject.Find("RoboTanukiController(Clone)"));
			Assert.Equal(1, PlayerPrefs.GetInt("RoboInfo21"));
			Assert.Equal("2", PlayerPrefs.GetString("AdventRobo").Substring(2, 1));
			Assert.Equal(300, PlayerPrefs.GetInt("AdventRoboCount2"));
			Assert.Equal(10, PlayerPrefs.GetInt("Coin"));
			Assert.NotNull(GameObject.Find("ClearBoardPanel(Clone)"));
		}
	}
}
