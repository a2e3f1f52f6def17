/*
 * Plays the whole last boss run: save data with five worlds cleared and every bomb open, the first
 * stage cleared, and the next stage leading into the boss. Shot drags the catapult, forces a bomb
 * onto a target and waits; Bomb4Shot also switches the bomb 0.5 s after its hit. The fight ends
 * with two missed shots that end play, the general bomb, the credits, the sixth world opened and
 * the return to the title, after which the world 5 boss button starts the fight again.
 */
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class LastBossTests
	{
		const string Boss = "RoboLastBoss(Clone)";

		static void Shot(string bomb, string target) =>
			Launch.Lines("touch Catapalt 100 300", "move 100 200", "release", "collide \"" + bomb + "\" \"" + target + "\"", "wait 3");

		/// <summary>
		/// OnBombSwitch is sent half a second after the hit, while the bomb is still in play, and
		/// the 3 s wait comes only after it.
		/// </summary>
		static void Bomb4Shot() =>
			Launch.Lines("touch Catapalt 100 300", "move 100 200", "release", "collide \"BombPool/Bomb4(Clone)\" \"" + Boss + "\"", "wait 0.5", "send Catapalt OnBombSwitch", "wait 3");

		[Fact]
		public void AllWorldsClearedNextStageBossFallsToTheGeneralBombEndingOpensWorld6()
		{
			Launch.Fresh(("UserKey", "k1"), ("UserKeyStatus", 1), ("AdventRoboCount0", 999), ("ClearWorld", "1111100000"), ("OpenWorld", "1111100000"), ("Bomb", "1111111"));
			AdventRoboTests.FirstStageCleared();
			Launch.Lines("send \"UI Root/Camera/Panel/ClearBoardPanel(Clone)/NextStageButton(Clone)\" NextStage", "wait 4");
			Assert.Equal(1, PlayerPrefs.GetInt("LastBoss"));
			Assert.Equal(1, PlayerPrefs.GetInt("RoboInfo22"));
			Assert.NotNull(GameObject.Find(Boss));

			Shot("BombPool/Bomb(Clone)", Boss);	// the bottle
			Launch.Lines("wait 6");	// the big bubble's barrier grows
			Shot("BombPool/Bomb(Clone)", Boss);	// the straw
			Launch.Lines("send BombMenu OnBombButton 4", "wait 2");
			Bomb4Shot();	// the right nail
			Bomb4Shot();	// the left nail
			Launch.Lines("send BombMenu OnBombButton 1", "wait 2");
			for (int i = 0; i < 3; i++) Shot("BombPool/Bomb(Clone)", Boss);
			Launch.Lines("wait 5");	// the last bubble grows round the boss
			// While the last bubble surrounds the boss the flag is off; shooting the bubble itself
			// turns it back on.
			Assert.False(StaticVar.lastBossOn);
			Shot("BombPool/Bomb(Clone)", "BlowSorpBubble(Clone)");
			Assert.True(StaticVar.lastBossOn);

			// Two shots with no collide line hit nothing, and the long wait lets play end as
			// "Over".
			Launch.Lines("touch Catapalt 100 300", "move 100 200", "release", "wait 4", "touch Catapalt 100 300", "move 100 200", "release", "wait 12");
			Assert.Equal("Over", StaticVar.playStatus);
			Launch.Lines("touch \"UI Root\" 10 10", "release", "wait 1");	// the general bomb goes in
			Assert.True(StaticVar.lastBossAttackOn);
			Launch.Lines("touch Catapalt 100 300", "move 100 200", "release", "collide \"GeneralBomb(Clone)\" \"" + Boss + "\"", "wait 1");
			Assert.Equal(2, PlayerPrefs.GetInt("LastBoss"));
			Assert.Equal(30, StaticVar.coinCount);

			Launch.Lines("wait 10", "send \"UI Root/Camera/Panel/LastBossClearBoardPanel(Clone)/LastBossNextStageButton(Clone)\" OnLastBossNextStage", "wait 3");
			Assert.NotNull(GameObject.Find("CreditEndRoll(Clone)"));
			Launch.Lines("touch \"UI Root\" 10 10", "release", "wait 4", "touch \"UI Root\" 10 10", "release", "wait 8");
			// The sixth character of OpenWorld is still "0" here; the default string keeps
			// Substring working if the key is missing.
			Assert.Equal("0", PlayerPrefs.GetString("OpenWorld", "0000000000").Substring(5, 1));
			Launch.Lines("touch \"UI Root\" 10 10", "release", "wait 1");
			// One more touch in the ending opens the sixth world.
			Assert.Equal("1", PlayerPrefs.GetString("OpenWorld").Substring(5, 1));
			Launch.Lines("touch \"UI Root\" 10 10", "release", "wait 2");
			Assert.Equal("Title", Application.loadedLevelName);

			// the stage select's boss button, shown in world 5, starts the fight again
			Launch.Lines("send TitleController OnStartButton", "wait 1", "send \"UI Root/Camera/Panel/World5Object(Clone)\" OnWorldButton", "wait 1",
				"send \"UI Root/Camera/Panel/LastBossButton(Clone)\" OnLastBossButton", "wait 4");
			Assert.Equal("GoLastBoss", StaticVar.callType);
			Assert.NotNull(GameObject.Find(Boss));
		}
	}
}
