using BakuRobo.Host;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	/// <summary>
	/// Tutorial play: the scripted steps, the count toward the two robots, and the return button.
	/// </summary>
	public class TutorialTests
	{
		/// <summary>
		/// Left unquoted: callers add the quotes around paths with spaces.
		/// </summary>
		const string Panel = "UI Root/Camera/Panel/";
		static string Message => ((UILabel)GameObject.Find(Panel + "TutorialPlayMessage(Clone)/Message").GetComponent("UILabel")).text;

		/// <summary>A returning player taps the stage select's tutorial button.</summary>
		static void StartTutorial(params (string, object)[] saved)
		{
			Launch.Fresh(saved);
			Launch.Lines("send TitleController OnStartButton", "wait 1", "send \"" + Panel + "TutorialButton(Clone)\" OnTutorialButton", "wait 2");
			// Every tutorial test starts from TPlay, before its first tap.
			Assert.Equal("TPlay", StaticVar.playStatus);
		}
		/// <summary>
		/// A checked user with no progress, so leaving the tutorial starts stage 1.
		/// </summary>
		static readonly (string, object)[] Player = { ("UserKey", "tutorial"), ("UserKeyStatus", 1) };

		/// <summary>The player taps the screen to read on; drags the catapult to shoot; a bomb hits a robot.</summary>
		static void Tap() => Launch.Lines("touch \"" + Panel + "TapObject(Clone)\" 320 500", "release");
		/// <summary>
		/// The catapult is touched at 320,300; a drag to 320,270 pulls it back 30 to set the power.
		/// </summary>
		static void Shoot(params string[] drag) { Launch.Lines("touch Catapalt 320 300"); Launch.Lines(drag); Launch.Lines("release"); }
		static void Hit() => Launch.Lines("collide \"Bomb(Clone)\" \"TPlayRobo1(Clone)\"");

		[Fact]
		public void TutorialStepsRunToTheFirstStage()
		{
			StartTutorial(Player);
			Tap(); Launch.Lines("wait 2");		// a robot walks in
			Tap();
			// The touch is held without a release so the power message can be read during the
			// drag.
			Launch.Lines("touch Catapalt 320 300", "move 320 270");
			Assert.Contains("指を離して", Message);	// power set
			Launch.Lines("move 320 300", "release");		// no power, let go: pull again
			Assert.Contains("カタパルトを引っぱって", Message);
			Shoot("move 320 270"); Hit(); Launch.Lines("wait 1.5");
			Assert.Contains("エネルギーを使う", Message);
			Tap(); Launch.Lines("wait 2.5");		// two robots
			Launch.Lines("touch Catapalt 320 300", "move 320 270", "move 360 270");	// power, then turn
			Assert.Contains("よく狙って", Message);
			Launch.Lines("release"); Hit(); Launch.Lines("wait 0.5");
			Shoot("move 320 270"); Hit(); Launch.Lines("wait 1.5");
			for (int i = 0; i < 3; i++) Launch.Lines("send \"" + Panel + "TutorialPlayMessage(Clone)\" OnYesButton");	// OK on the message: out of energy, refilled
			Launch.Lines("wait 4");	// robots behind a block
			Assert.Contains("ブロックが邪魔", Message);
			Tap();
			Launch.Lines("touch SlideBar 320 150", "move 360 150", "release");	// slide the catapult
			Assert.Contains("角度を調整して", Message);
			Shoot("move 320 270"); Hit(); Launch.Lines("wait 0.5");
			Shoot("move 320 270"); Hit(); Launch.Lines("wait 1.5");
			Tap();
			Launch.Lines("touch SlideBar 320 150", "release", "wait 1");	// a tap on the bar brings it back
			Assert.Contains("元の位置に戻る", Message);
			// The waits let each scene finish before the next tap.
			Tap(); Launch.Lines("wait 3.5"); Tap(); Launch.Lines("wait 2.5"); Tap(); Tap();
			Assert.Contains("爆ボムさんお願いします", Message);
			Launch.Lines("touch \"TutorialBomb8(Clone)\" 500 200", "release", "wait 7");
			Assert.Contains("チュートリアルは終了", Message);
			Tap(); Launch.Lines("wait 1");

			Assert.Equal("Play", StaticVar.playStatus);		// FirstPlayStartProc: the first stage
			Assert.Equal(1, StaticVar.stageNo);
			Assert.Null(GameObject.Find(Panel + "TutorialPlayMessage(Clone)"));
		}

		[Fact]
		public void RobotHitBeforeTurningTheCatapultCountsTowardsTheTwo()
		{
			// The same opening as the full run, up to the two robots.
			StartTutorial(Player);
			Tap(); Launch.Lines("wait 2");
			Tap();
			Shoot("move 320 270"); Hit(); Launch.Lines("wait 1.5");
			Tap(); Launch.Lines("wait 2.5");		// two robots
			Shoot("move 320 270"); Hit(); Launch.Lines("wait 1.5");	// power set, shot before turning: one is down
			Launch.Lines("touch Catapalt 320 300", "move 320 270", "move 360 270", "release"); Hit(); Launch.Lines("wait 1.5");
			Assert.Contains("上出来だ", Message);	// the second is the last one
		}

		[Fact]
		public void ReturnButtonAsksThenStartsTheFirstStageOrGoesToStageSelect()
		{
			StartTutorial(Player);
			Launch.Lines("send \"" + Panel + "TutorialReturnButton(Clone)\" OnReturnButton");
			// TConfi while the return confirmation is open; No restores TPlay.
			Assert.Equal("TConfi", StaticVar.playStatus);
			Launch.Lines("send \"" + Panel + "TutorialReturnConfi(Clone)\" OnNoButton");
			Assert.Equal("TPlay", StaticVar.playStatus);
			Launch.Lines("send \"" + Panel + "TutorialReturnButton(Clone)\" OnReturnButton",
				"send \"" + Panel + "TutorialReturnConfi(Clone)\" OnYesButton", "wait 1");
			Assert.Equal("Play", StaticVar.playStatus);
			Assert.Equal(1, StaticVar.stageNo);

			// a player with a star already leaves for the stage select
			StartTutorial(("UserKey", "tutorial"), ("UserKeyStatus", 1), ("Star1", 2), ("ClearStage1", 1));
			Launch.Lines("send \"" + Panel + "TutorialReturnButton(Clone)\" OnReturnButton",
				"send \"" + Panel + "TutorialReturnConfi(Clone)\" OnYesButton", "wait 1");
			Assert.Equal("StageSelect", Application.loadedLevelName);
		}
	}
}
