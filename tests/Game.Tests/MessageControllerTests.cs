/*
 * Drives one scripted session from the title screen into a stage and back out through retire, try
 * again and settings. At each step it checks the play status, the board objects and the English
 * labels that the message controller's parts put up. Launch.Fresh seeds the saved preferences
 * first. Each Launch.Lines batch then sends messages and waits, so every assertion depends on the
 * state the batch before it left.
 */
using BakuRobo.Host;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class MessageControllerTests
	{

		/// <summary>MessageController is one class in several files: Title and GamePlay reach a method of each readable part.</summary>
		[Fact]
		public void EachPartOfMessageControllerAnswersInTitleAndGamePlay()
		{
			// The saved Language is ENG, which is why every label path read below ends in
			// LabelENG.
			Launch.Fresh(("UserKey", "abc"), ("UserKeyStatus", 1), ("VersionNo", 212), ("Coin", 10), ("Language", "ENG"), ("HelpTips", "2222222222"), ("ClearWorld", "1000000000"));

			// HelpTips part: DispNewGameBoard
			Launch.Lines("send TitleController OnNewGameButton");
			Assert.Equal("NewGame", StaticVar.playStatus);
			Assert.Equal("Privacy Policy", Launch.Label("UI Root/Camera/Panel/NewGameBoard2(Clone)/PrivacyPolicyButton/LabelENG"));
			// The new-game board is closed with its no mark so the title's inheriting button can
			// be pressed next.
			Launch.Lines("send NewGameBoard2(Clone) OnNoMark");
			// ItemsRanking part: DispInputPassCodeBoard
			Launch.Lines("send TitleController OnInheritingButton");
			Assert.NotNull(GameObject.Find("UI Root/Camera/Panel/InputPassCodeBoard(Clone)"));
			Launch.Lines("send InputPassCodeBoard(Clone) OnNoMark");
			// Closing the pass-code board puts the status back to Title, so the start button that
			// follows is taken from the title.
			Assert.Equal("Title", StaticVar.playStatus);

			Launch.Lines("send TitleController OnStartButton", "wait 1", "send World1Object(Clone) OnWorldButton",
				"send \"UI Root/Camera/Panel/Page0Object(Clone)/Stage1\" SelectStageOn", "wait 2");
			Assert.Equal("GamePlay", Application.loadedLevelName);
			Assert.NotNull(GameObject.Find("ItemBanner(Clone)"));	// ItemsRanking part: DispItemBanner

			// LastBossAdventRobo part: DispRetireConfi
			Launch.Lines("send MenuButtonWidget OnMenuButton", "wait 1", "send MenuButtonWidget MenuRetireOn");
			Assert.Equal("Retire", StaticVar.playStatus);
			Assert.NotNull(GameObject.Find("UI Root/Camera/Panel/RetireConfiBoard(Clone)"));
			// GameOverClear part: GameOverProc and DispGameOverMessageProc; Boards part: DispMessageButton on the fail board
			Launch.Lines("send RetireConfiBoard(Clone) OnYesButton", "wait 3");
			Assert.Equal("Over", StaticVar.playStatus);
			Assert.Equal("Fail stage clear", Launch.Label("UI Root/Camera/Panel/FailBoardPanel(Clone)/TopPanelFailed/LabelENG"));
			// No best time is saved for this stage, so the board shows the dashes.
			Assert.Equal("--.--", Launch.Label("UI Root/Camera/Panel/FailBoardPanel(Clone)/BestTime"));
			Assert.Equal("Let's Cheer and review!", Launch.Label("UI Root/Camera/Panel/FailBoardPanel(Clone)/ReviewButton(Clone)/LabelENG"));

			// MessageController.cs: OnTryAgainButton, TryAgainProc
			Launch.Lines("send MessageController OnTryAgainButton", "wait 1");
			// Try again removes the fail board and returns to Play, which the settings step needs
			// for the menu to open.
			Assert.Null(GameObject.Find("FailBoardPanel(Clone)"));
			Assert.Equal("Play", StaticVar.playStatus);

			// Boards part: DispSetting
			Launch.Lines("send MenuButtonWidget OnMenuButton", "wait 1", "send MenuButtonWidget MenuSettingOn");
			Assert.Equal("Setting", StaticVar.playStatus);
			Assert.NotNull(GameObject.Find("UI Root/Camera/Panel1/SettingContainer(Clone)"));
		}
	}
}
