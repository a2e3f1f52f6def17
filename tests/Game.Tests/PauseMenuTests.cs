/*
 * Walks the in-game pause menu: opening it stops time, each board it lists opens and closes back
 * to the menu, retry restarts the stage, and retire ends it on the fail board. A second test
 * leaves for the stage select after a shot, then goes to the title from the stage select's own
 * menu. PlayFirstStage seeds a returning player and leaves the tutorial at once, so each test
 * starts in Play on the first stage.
 */
using BakuRobo.Host;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class PauseMenuTests
	{
		const string Widget = "UI Root/Camera/Panel/MenuButtonWidget";
		/// <summary>
		/// The boards opened from the menu live under Panel1, and this prefix plus a board name and
		/// "(Clone)" finds them.
		/// </summary>
		const string Boards = "UI Root/Camera/Panel1/";

		/// <summary>A returning player with no stars leaves the tutorial from the stage select: the first stage is played.</summary>
		static void PlayFirstStage()
		{
			// Ten coins are saved so the missing continue board after the retire shows that a
			// give-up gets no continue even when coins are available.
			Launch.Fresh(("UserKey", "pause-menu"), ("UserKeyStatus", 1), ("Coin", 10));
			Launch.Lines("send TitleController OnStartButton", "wait 1",
				"send StageController SelectTutorial", "wait 2",
				"send \"UI Root/Camera/Panel/TutorialReturnButton(Clone)\" OnReturnButton",
				"send \"UI Root/Camera/Panel/TutorialReturnConfi(Clone)\" OnYesButton", "wait 2");
			Assert.Equal("Play", StaticVar.playStatus);
		}

		[Fact]
		public void MenuPausesOpensBoardsRetriesAndRetires()
		{
			PlayFirstStage();
			Launch.Lines("send MenuButtonWidget OnMenuButton", "wait 1");
			// Opening the menu pauses play by setting the time scale to zero.
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal("Menu", StaticVar.playStatus);

			// each board opens from the menu and its close button brings the menu back
			foreach (var (entry, board) in new[] { ("MenuAchievementOn", "Achievement"), ("MenuSettingOn", "SettingContainer"),
				("MenuShopOn", "ShopContainer"), ("MenuPictureBookOn", "RoboPictureBook"), ("MenuMailOn", "NoticeContainer") })
			{
				Launch.Lines("send MenuButtonWidget " + entry);
				Assert.NotNull(GameObject.Find(Boards + board + "(Clone)"));
				Launch.Lines("send \"" + Boards + board + "(Clone)\" OnCloseButton");
				Assert.Equal("Menu", StaticVar.playStatus);
			}
			// The catapult board is opened by a button under the widget rather than by a
			// MenuButtonWidget message.
			Launch.Lines("send \"" + Widget + "/MenuCatapaltButton(Clone)\" OnMenuCatapaltButton");
			Assert.NotNull(GameObject.Find(Boards + "CatapaltContainer(Clone)"));
			Launch.Lines("send \"" + Boards + "CatapaltContainer(Clone)\" OnCloseButton");

			// The play count is read before retry because retry must raise it by one and restore
			// the time scale.
			int plays = StaticVar.playCount;
			Launch.Lines("send MenuButtonWidget MenuRetryOn", "wait 1");
			Assert.Equal(plays + 1, StaticVar.playCount);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal("Play", StaticVar.playStatus);

			Launch.Lines("send MenuButtonWidget OnMenuButton", "wait 1", "send MenuButtonWidget MenuRetireOn",
				"send \"UI Root/Camera/Panel/RetireConfiBoard(Clone)\" OnYesButton", "wait 1");
			Assert.Equal("Over", StaticVar.playStatus);
			Assert.Equal(1f, Time.timeScale);
			Assert.Null(GameObject.Find("UI Root/Camera/Panel/ContinueBoard(Clone)"));	// a give-up is offered no continue, even with 10 coins
			Assert.NotNull(GameObject.Find("UI Root/Camera/Panel/FailBoardPanel(Clone)"));
		}

		[Fact]
		public void BackToStageSelectAsksAfterAShotThenTitleFromStageSelectMenu()
		{
			PlayFirstStage();
			Launch.Lines("touch Catapalt 160 100", "move 160 70", "release", "wait 4");	// the bomb flies out and is gone
			Assert.Equal(1, StaticVar.shotCount);
			// After one shot, the stage-select entry asks for confirmation first and the GamePlay
			// scene stays loaded until the yes button is pressed.
			Launch.Lines("send MenuButtonWidget OnMenuButton", "wait 1", "send MenuButtonWidget MenuSelectStageOn");
			Assert.Equal("MoveStageConfi", StaticVar.playStatus);
			Assert.Equal("GamePlay", Application.loadedLevelName);
			Launch.Lines("send \"UI Root/Camera/Panel/MoveStageConfiBoard(Clone)\" OnYesButton", "wait 1");
			Assert.Equal("StageSelect", Application.loadedLevelName);
			Assert.Equal(1f, Time.timeScale);

			Launch.Lines("send MenuButtonWidget OnMenuButton", "wait 1", "send MenuButtonWidget MenuCatapaltOn");
			Assert.NotNull(GameObject.Find(Boards + "CatapaltContainer(Clone)"));
			Launch.Lines("send \"" + Boards + "CatapaltContainer(Clone)\" OnCloseButton", "send MenuButtonWidget MenuReturnOn");
			Assert.Equal("Play", StaticVar.playStatus);
			Launch.Lines("send MenuButtonWidget OnMenuButton", "wait 1", "send MenuButtonWidget MenuGoTitleOn", "wait 1");
			Assert.Equal("Title", Application.loadedLevelName);
			// Going to the title from the stage select's menu records StageSelect as the call
			// type.
			Assert.Equal("StageSelect", StaticVar.callType);
		}
	}
}
