using System;
using System.IO;
using System.Linq;
using BakuRobo.Host;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

namespace BakuRobo.Tests
{
	/// <summary>Play: the stage built from its string, the catapult aimed and fired, bombs from the "Bomb" pool.</summary>
	public class PlayTests
	{
		/// <summary>From the title's start button to stage n of world 1 (stages before it cleared, its gold robot already seen).</summary>
		static void PlayStage(int n, string bombs = "1000000")
		{
			// Stages before n count as cleared; bombs is the unlock string, and only bomb 1 is
			// unlocked by default.
			Launch.Fresh(("UserKey", "J2USERKEY"), ("UserKeyStatus", 1), ("ClearStage1", n - 1), ("GoldRobo" + n, 1), ("Bomb", bombs));
			Launch.Lines("send TitleController OnStartButton", "wait 1",
				"send \"UI Root/Camera/Panel/World1Object(Clone)\" OnWorldButton",
				"send \"UI Root/Camera/Panel/Page0Object(Clone)/Stage" + n + "\" SelectStageOn", "wait 2");
		}

		/// <summary>
		/// Only active clones count, so inactive bombs in the pool are left out.
		/// </summary>
		static GameObject[] Clones(string name) => Engine.AllObjects().Where(g => g.name == name + "(Clone)" && g.activeInHierarchy).ToArray();

		[Fact]
		public void StageStringsBuildTheirBlocksAndRobots()
		{
			// stage 1: "2222222222111111122110h011...": 23 walls, 35 blocks, 1 hard block, normal robots at cells 22 and 58
			PlayStage(1);
			Assert.Equal("Play", StaticVar.playStatus);
			Assert.Equal((23, 35, 1), (Clones("Block2").Length, Clones("Block1").Length, Clones("Block3").Length));
			Assert.Equal(new[] { new Vector3(6f, 0.75f, -3f), new Vector3(6f, 0.75f, -9f) }, Clones("Robo").Select(r => r.transform.position));
			Assert.Empty(Clones("Robo2"));
			// Meeting a robot on a stage sets its RoboInfo to 1.
			Assert.Equal(1, PlayerPrefs.GetInt("RoboInfo1"));

			// stage 5: four normal robots, two slanting robots ("i"), one ice robot ("m"), six "a" blocks
			PlayStage(5);
			Assert.Equal((4, 2, 1, 6), (Clones("Robo").Length, Clones("Robo2").Length, Clones("Robo9").Length, Clones("Blocka").Length));
			Assert.Equal((1, 1), (PlayerPrefs.GetInt("RoboInfo3"), PlayerPrefs.GetInt("RoboInfo2")));
		}
	
		const string Fire = "touch Catapalt 100 200|move 110 180|release";
		static void Lines(string lines) => Launch.Lines(lines.Split('|'));

		[Fact]
		public void DragSetsTheVelocityAndTheChosenBombSpendsItsEnergy()
		{
			PlayStage(1, "1000001");	// bomb 7 unlocked
			Lines("touch Catapalt 100 200|move 110 180");
			// Only the 20-pixel vertical pull counts; the full drag from (100,200) to (110,180) is
			// about 22.4 pixels.
			Assert.Equal(20, StaticVar.initialVelocity);	// pulled back 20 pixels
			Lines("release");
			GameObject bomb = GameObject.Find("BombPool/Bomb(Clone)");
			// Launch speed is 1.2 times initialVelocity: 20 gives 24, checked to 3 decimals.
			Assert.Equal(24f, ((Rigidbody)bomb.GetComponent(typeof(Rigidbody))).velocity.magnitude, 3);
			// Bomb 1 costs 1 energy (see bombEnergy below), so one shot leaves 9.
			Assert.Equal((9, 1, 1), (StaticVar.energy, StaticVar.shotCount, StaticVar.achievBombFireCount));

			// the bomb explodes on a robot; the menu opens from bomb 1 and bomb 7 (cost 5) is chosen and fired
			Lines("collide \"BombPool/Bomb(Clone)\" \"Robo(Clone)\"|wait 0.5|send \"BombMenu/Bomb1MenuButton(Clone)\" OnBombMenuButton|wait 0.5");
			Lines("send \"BombMenu/Bomb7MenuButton(Clone)\" OnBombMenuButton|wait 1");
			Assert.Equal((7, 5), (StaticVar.bombType, StaticVar.bombEnergy));
			Lines(Fire);
			GameObject bomb7 = GameObject.Find("BombPool/Bomb7(Clone)");
			Assert.True(bomb7.activeSelf);
			// Bomb 7 costs 5, so 9 minus 5 leaves 4.
			Assert.Equal(4, StaticVar.energy);

			// the catapult waits while bomb 7 flies (it blasts after 3 seconds): a pull meanwhile fires nothing
			Lines("wait 1|" + Fire);
			Assert.True(bomb7.activeSelf);
			Assert.False(StaticVar.catapaltShotOn);
			// The pull while bomb 7 flies fires nothing, so energy stays at 4 and shotCount stays
			// at 2.
			Assert.Equal((4, 2), (StaticVar.energy, StaticVar.shotCount));

			// when bomb 7 is done, 4 energy is short of it: back to bomb 1
			Lines("wait 3");
			Assert.False(bomb7.activeSelf);
			// 4 energy is less than bomb 7's cost of 5, so the choice falls back to bomb 1.
			Assert.Equal(("Play", 1, 1), (StaticVar.playStatus, StaticVar.bombType, StaticVar.bombEnergy));
			Assert.NotNull(GameObject.Find("LowEnergyMessage(Clone)"));
		}

		[Fact]
		public void BombTableRefreshedDuringTheStageKeepsTheChosenBombInTheMenu()
		{
			PlayStage(1, "1000001");
			Lines("send \"BombMenu/Bomb1MenuButton(Clone)\" OnBombMenuButton|wait 0.5|send \"BombMenu/Bomb7MenuButton(Clone)\" OnBombMenuButton|wait 1");
			// what an achievement that unlocks a bomb sends while the stage runs (AchievController.SaveBombData)
			Lines("send BombMenu UpdateBombTbl|wait 0.5");
			Assert.NotNull(GameObject.Find("BombMenu/Bomb7MenuButton(Clone)"));
			// After the refresh, bomb 7 still sits at index 4 of the position table.
			Assert.Equal(7, StaticVar.bombPosTbl[4]);
		}

		[Fact]
		public void BombDespawnedByItsExplosionIsReusedByTheNextShot()
		{
			PlayStage(1);
			Lines(Fire);
			GameObject bomb = GameObject.Find("BombPool/Bomb(Clone)");
			Lines("collide \"BombPool/Bomb(Clone)\" \"Robo(Clone)\"");
			// The explosion deactivates the bomb instead of destroying it, and the robot hit
			// scores 100.
			Assert.False(bomb.activeSelf);
			Assert.Equal(100, StaticVar.gameScore);

			Lines("wait 0.5|" + Fire);
			Assert.True(bomb.activeSelf);
			// The next shot reuses the same pooled object, so there is still only one Bomb clone.
			Assert.Same(bomb, GameObject.Find("BombPool/Bomb(Clone)"));
			Assert.Single(Clones("Bomb"));
		}

		[Fact]
		public void ExampleLinesReachStageOneAndScoreTheRobot()
		{
			string dir = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "host", "example.txt"))) dir = Path.GetDirectoryName(dir);
			Launch.Fresh(("UserKey", "J2USERKEY"), ("GoldRobo1", 1));
			string log = Launch.Logged(File.ReadAllLines(Path.Combine(dir, "host", "example.txt")));
			Assert.Contains("[scene] StageSelect loaded", log);
			Assert.Contains("[scene] GamePlay loaded", log);
			Assert.Contains("[dump] UI Root/Camera/Panel/TopInfo/Score: 100", log);
		}
	}
}
