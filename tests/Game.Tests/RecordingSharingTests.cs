using System;
using System.IO;
using BakuRobo.Host;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	/// <summary>
	/// Recording, sharing and review on one save: each reward is paid only after the game is paused
	/// and resumed, and only once.
	/// </summary>
	public class RecordingSharingTests
	{
		const string Menu = "\"UI Root/Camera/Panel/MenuButtonWidget";
		const string FailBoard = "\"UI Root/Camera/Panel/FailBoardPanel(Clone)";
		// the player leaves for the share sheet or the store and comes back: the device pauses and resumes the game
		const string Leave = "send ApplicationController OnApplicationPause true", Back = "send ApplicationController OnApplicationPause false";

		[Fact]
		public void RecSwitchShareAndReviewPayTenCoinsOnce()
		{
			// Five saved coins are the base for the payouts checked below: a share and a review at
			// 10 each make 15, then 25.
			Launch.Fresh(("UserKey", "123456789ab"), ("UserKeyStatus", 1), ("Language", "JPN"), ("Coin", 5), ("ShareCount", 0),
				("ClearWorld", "1000000000"), ("RecOn", 0));
			// The menu's rec button turns RecOn from the saved 0 to 1.
			Launch.Lines("send TitleController OnStartButton", "wait 1", "send " + Menu + "\" OnMenuButton", "send " + Menu + "/MenuRec(Clone)\" OnRec");
			Assert.Equal(1, PlayerPrefs.GetInt("RecOn"));
			Assert.Contains("Everyplay.Show", Launch.Logged("send " + Menu + "/MenuWatchReplaysButton(Clone)\" OnWatchReplaysButton"));

			// stage 1 (the tutorial left at once): the camera button shares a screenshot
			string play = Launch.Logged("send " + Menu + "/MenuReturn(Clone)\" MenuReturnOn", "send StageController SelectTutorial", "wait 2",
				"send TutorialController OnReturnButton", "send TutorialController OnReturnYes", "wait 2",
				"send \"UI Root/Camera/Panel/TopInfo/ShareCamera\" OnShareCameraButton", "wait 3");
			Assert.Contains("SocialConnector.Share text=\"「爆・ロボ」連鎖爆発で爽快ロボ退治！", play);
			Assert.Contains("Everyplay.StartRecording", play);	// RecOn: the stage is recorded

			// recording switched off, then given up: the fail board offers recording, sharing (ShareCount 0) and a review (world 1 cleared)
			Launch.Lines("send " + Menu + "\" OnMenuButton", "send " + Menu + "/MenuRec(Clone)\" OnRec", "send " + Menu + "/MenuRetire(Clone)\" MenuRetireOn",
				"send \"RetireConfiBoard(Clone)\" OnYesButton", "wait 5");
			// The second press on the rec button, before the retire, turns recording off again.
			Assert.Equal(0, PlayerPrefs.GetInt("RecOn"));
			Launch.Lines("send " + FailBoard + "/EveryplayRecommend(Clone)\" OnRecordButton");
			Assert.Equal(1, PlayerPrefs.GetInt("RecOn"));
			// Leave runs inside the logged call so the share is in the log before Back resumes the
			// game.
			string share = Launch.Logged("send " + FailBoard + "/ShareButton(Clone)\" OnShareButton", Leave);
			Assert.Contains("SocialConnector.Share", share);
			Launch.Lines(Back, "wait 3");
			// The 5 saved coins plus 10 for the share.
			Assert.Equal(15, StaticVar.coinCount);
			Assert.Equal(70, PlayerPrefs.GetInt("ShareCount"));

			Launch.Lines("send " + FailBoard + "/ReviewButton(Clone)\" OnReviewButton", Leave);
			Assert.Equal("https://play.google.com/store/apps/details?id=com.milavo.bakubomb", Application.openedURLs[^1]);
			Launch.Lines(Back, "wait 3");
			// 15 plus 10 for the review.
			Assert.Equal(25, StaticVar.coinCount);
			Assert.Equal(1, PlayerPrefs.GetInt("ReviewOn"));

			// pressed again: nothing more is paid
			Launch.Lines("send " + FailBoard + "/ShareButton(Clone)\" OnShareButton", "send " + FailBoard + "/ReviewButton(Clone)\" OnReviewButton",
				Leave, Back, "wait 3");
			Assert.Equal(25, StaticVar.coinCount);
		}
	}
}
