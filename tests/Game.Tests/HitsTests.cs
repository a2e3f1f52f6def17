using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class HitsTests
	{
		[Fact]
		public void BombsBreakBlocksAndRobotsForScoreChainAndCounters()
		{
			// stage 2-3: normal, slanting ("i") and ice ("m") robots; normal, two-hit ("2") and explosive ("3") blocks
			Play.Stage(2, 3, ("OpenWorld", "1100000000"), ("ClearStage1", 10), ("ClearStage2", 2), ("GoldRobo13", 1));
			int blocks = GameObject.FindGameObjectsWithTag("Block1").Length, robots = GameObject.FindGameObjectsWithTag("Robo").Length;

			Play.Fire();
			Play.Hit("Block1(Clone)");
			Assert.Equal(blocks - 1, GameObject.FindGameObjectsWithTag("Block1").Length);
			Assert.Equal(1, StaticVar.achievBlockDestroyCount);
			Assert.Equal(59, StaticVar.adventRoboCount[0]);
			Assert.Equal(1, StaticVar.chainCount);

			Play.Fire();
			Play.Hit("Robo(Clone)");
			Assert.Equal(robots - 1, GameObject.FindGameObjectsWithTag("Robo").Length);
			Assert.Equal(1, StaticVar.achievRoboDestroyCount);
			Assert.Equal(1, StaticVar.chainCount);	// counted afresh for each shot
			// 10 for the block of the first shot and 100 for the robot of the second.
			Assert.Equal(10 + 100, StaticVar.gameScore);
			Assert.Equal("110", ((UILabel)GameObject.Find("UI Root/Camera/Panel/TopInfo/Score").GetComponent(typeof(UILabel))).text);
			Assert.Equal("Play", StaticVar.playStatus);	// robots left: the catapult is ready again
			Assert.True(StaticVar.catapaltShotOn);

			// the slanting and the ice robot fall to a bomb each and count as robots (their points are prefab data, not here)
			Play.Fire();
			Play.Hit("Robo2(Clone)");
			Play.Fire();
			Play.Hit("Robo9(Clone)");
			Assert.Empty(GameObject.FindGameObjectsWithTag("Robo2"));
			Assert.Equal(robots - 2, GameObject.FindGameObjectsWithTag("Robo").Length);
			Assert.Equal(3, StaticVar.achievRoboDestroyCount);

			// the two-hit block holds on the first bomb and breaks on the second
			int walls = GameObject.FindGameObjectsWithTag("Block").Length;
			Play.Fire();
			Play.Hit("Block2(Clone)");
			// Block2 carries the tag Block, so walls counts it, and the first hit leaves both
			// numbers unchanged.
			Assert.Equal((walls, 1), (GameObject.FindGameObjectsWithTag("Block").Length, StaticVar.achievBlockDestroyCount));
			Play.Fire();
			Play.Hit("Block2(Clone)");
			Assert.Equal((walls - 1, 2), (GameObject.FindGameObjectsWithTag("Block").Length, StaticVar.achievBlockDestroyCount));

			// the explosive block's blast breaks blocks around it too
			int explosive = GameObject.FindGameObjectsWithTag("Block3").Length;
			Play.Fire();
			Play.Hit("Block3(Clone)");
			Assert.Equal(explosive - 1, GameObject.FindGameObjectsWithTag("Block3").Length);
			Assert.True(StaticVar.achievBlockDestroyCount > 3);
		}

		[Fact]
		public void DefendingRobotRepelsABombFromTheFront()
		{
			Play.Stage(2, 12, ("OpenWorld", "1100000000"), ("ClearStage1", 10), ("ClearStage2", 11), ("GoldRobo22", 1));
			Assert.Equal(22, StaticVar.stageNo);

			Play.Fire();
			Launch.Lines("collide \"BombPool/Bomb(Clone)\" Robo3(Clone)");
			Assert.NotNull(GameObject.Find("Robo3(Clone)"));
			Assert.NotNull(Play.Bomb);
			// The repelled bomb flies back at 12 along -x, and nothing is destroyed or scored.
			Assert.Equal(new Vector3(-12f, 0f, 0f), ((Rigidbody)Play.Bomb.GetComponent(typeof(Rigidbody))).velocity);
			Assert.Equal(0, StaticVar.achievRoboDestroyCount);
			Assert.Equal(0, StaticVar.gameScore);
		}

		[Fact]
		public void LuckyRobotTakesThreeHits()
		{
			Play.Stage(3, 16, ("OpenWorld", "1110000000"), ("ClearStage1", 10), ("ClearStage2", 15), ("ClearStage3", 15), ("GoldRobo41", 1));
			Assert.Equal(41, StaticVar.stageNo);
			int robots = GameObject.FindGameObjectsWithTag("Robo4").Length;

			// Two hits leave the lucky robot standing and uncounted, and the third removes it.
			for (int hit = 1; hit <= 2; hit++)
			{
				Play.Fire();
				Play.Hit("Robo4(Clone)", 3);
				Assert.Equal(robots, GameObject.FindGameObjectsWithTag("Robo4").Length);
			}
			Assert.Equal(0, StaticVar.achievRoboDestroyCount);
			Play.Fire();
			Play.Hit("Robo4(Clone)", 3);
			Assert.Equal(robots - 1, GameObject.FindGameObjectsWithTag("Robo4").Length);
			Assert.Equal(1, StaticVar.achievRoboDestroyCount);
		}

		[Fact]
		public void DiceBlockCountsShotsDownThenItsBlastChainsBlocksWhoseBonusRollCompletesTheJewels()
		{
			// stage 5: the dice (row 5, column 7) has five normal blocks around it; four jewels of the row of five saved
			Play.Stage(1, 5, ("ClearStage1", 4), ("GoldRobo5", 1), ("Jewel", "12340"));
			int blocks = GameObject.FindGameObjectsWithTag("Block1").Length;

			// the dice seeds the random numbers as the stage is built, so each roll repeats: hit after this moment, it shows 5
			Launch.Lines("wait 1.125");
			Play.Fire();
			Play.Hit("DiceBlock(Clone)", 4);
			// Four shots count the dice down from 5, and the fifth reaches zero and sets it off.
			for (int shot = 1; shot <= 4; shot++)
			{
				Play.Fire();
				Launch.Lines("wait 4");
				Assert.NotNull(GameObject.Find("DiceBlock(Clone)"));	// each shot counts it down
			}
			Play.Fire();	// the fifth shot sets it off: its blast breaks the blocks around it, one chain
			Launch.Lines("wait 4");
			Assert.Null(GameObject.Find("DiceBlock(Clone)"));
			Assert.Equal(blocks - 5, GameObject.FindGameObjectsWithTag("Block1").Length);
			// chainCount counts all five breaks while the label shows 4, and each of those 4 pays
			// 3000: 5 × 10 + 12000 = 12050.
			Assert.Equal(5, StaticVar.chainCount);
			Assert.Equal("4 CHAIN", Launch.Label("UI Root/Camera/Panel/ChainBonusMessage(Clone)/ChainValue"));
			Assert.Equal(5 * 10 + 4 * 3000, StaticVar.gameScore);

			// a broken block's bonus roll gave jewel 5: the row is complete, paid 3 coins and begun anew; the first row's achievement popup pays 3 more
			Launch.Lines("wait 4");
			// 3 for the row plus 3 for the achievement, with no coins saved before: 6.
			Assert.Equal(6, StaticVar.coinCount);
			Assert.Equal(6, PlayerPrefs.GetInt("Coin"));
			Assert.Equal("00000", PlayerPrefs.GetString("Jewel"));
			Assert.Equal(1, PlayerPrefs.GetInt("AchievJewel"));
		}
	}
}
