/*
 * Tests boot and save, a new game from the title, and moving saved data between devices through a
 * user key and a pass code. Launch.Fresh seeds PlayerPrefs and starts the game, and Launch.Lines
 * sends messages, typing and waits to named objects. CloudTables stands in for the server: its
 * tables hold user data and transfer tickets and are shared across launches in the process, so
 * each transfer test clears them first and, where needed, afterwards. One test keeps the server in
 * a temporary file named by BAKUROBO_SERVER to show the data surviving a cleared table; another
 * sets CloudTables.down to show the error boards.
 */
using System;
using System.IO;
using System.Text;
using GameServer;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	/// <summary>Jobs 1-5: boot and save, the title's three ways in, and the pass code for a device transfer.</summary>
	public class StartJobsTests
	{
		/// <summary>
		/// UserName is saved as Base64 of the name's UTF-16 bytes, so seeding and checking it go
		/// through this same encoding.
		/// </summary>
		static string Base64(string name) => Convert.ToBase64String(Encoding.Unicode.GetBytes(name));

		/// <summary>The player types into an NGUI input (the host's type line).</summary>
		static void Type(string inputPath, string text) => Launch.Lines("type \"" + inputPath + "\" \"" + text + "\"");


		[Fact]
		public void BootLoadsSavedDataAndPauseWritesItBack()
		{
			// Each PlayerPrefs key is seeded with a value the asserts below can tell apart from a
			// default.
			Launch.Fresh(("Coin", 37), ("OpenWorld", "1100000000"), ("ClearStage1", 7), ("Star3", 2), ("Bomb", "1100000"),
				("Language", "ENG"), ("UserName", Base64("Robo")), ("WorldNo", 2), ("AchievRobo", 15), ("VersionNo", 212));
			Assert.Equal(37, StaticVar.coinCount);
			Assert.Equal("1", StaticVar.openWorld[2]);
			// The number ending the saved key picks the array slot, so ClearStage1 fills
			// clearStageNo[1] and Star3 fills starData[3].
			Assert.Equal(7, StaticVar.clearStageNo[1]);
			Assert.Equal(2, StaticVar.starData[3]);
			Assert.Equal("1", StaticVar.unlockBombData[1]);
			Assert.Equal("ENG", StaticVar.language);
			Assert.Equal("Robo", StaticVar.userName);
			Assert.Equal(60, StaticVar.adventRoboCount[0]);		// not saved yet: the first launch's count

			Launch.Restart();	// the pause handler (SaveDataProc) writes the counts, the next launch reads them
			Assert.Equal(60, PlayerPrefs.GetInt("AdventRoboCount0"));
			Assert.Equal(2, StaticVar.worldNo);
			Assert.Equal(15, StaticVar.achievRoboDestroyCount);
			Assert.Equal(37, StaticVar.coinCount);
			Assert.Equal(7, StaticVar.clearStageNo[1]);
			Assert.Equal("Robo", StaticVar.userName);
		}

		[Fact]
		public void NewGameSavesNameClearsDataAndStartsTutorial()
		{
			// ClearStage1 and OpenWorld are seeded only so the test can show that a new game wipes
			// them.
			Launch.Fresh(("ClearStage1", 9), ("OpenWorld", "1100000000"));
			Launch.Lines("send TitleController OnStartButton");
			// With no UserKey saved, the start button is expected to show the title's choices,
			// including the transfer button, instead of loading StageSelect.
			Assert.NotNull(GameObject.Find("InheritingButton(Clone)"));
			Launch.Lines("send TitleController OnNewGameButton",
				"send NewGameBoard2(Clone) OnPrivacyPolicyButton",	// read the policy, agree, back on the board
				"send \"UI Root/Camera/Panel/PrivacyPolicy(Clone)/YesButton(Clone)\" OnConsentButton");
			Type("UI Root/Camera/Panel/NewGameBoard2(Clone)/UserNameBoard(Clone)/NameInput", "ロボ太");
			// Agreeing to the recording description is what sets RecOn to 1.
			Launch.Lines("send \"UI Root/Camera/Panel/NewGameBoard2(Clone)\" OnGameStartButton",
				"send \"UI Root/Camera/Panel/RecordedDescription(Clone)\" OnYesButton",
				"wait 1");

			Assert.Equal("GamePlay", Application.loadedLevelName);
			Assert.Equal("TPlay", StaticVar.callType);
			// The typed name is saved Base64-encoded and also kept in plain form in
			// StaticVar.userName.
			Assert.Equal(Base64("ロボ太"), PlayerPrefs.GetString("UserName"));
			Assert.Equal("ロボ太", StaticVar.userName);
			Assert.Equal(1, PlayerPrefs.GetInt("RecOn", 0));
			// The earlier progress is gone: the clear key is deleted and world 3 is locked again.
			Assert.False(PlayerPrefs.HasKey("ClearStage1"));
			Assert.Equal("0", StaticVar.openWorld[2]);
			Assert.Equal("TPlay", StaticVar.playStatus);
			Assert.NotNull(GameObject.Find("TutorialPlayMessage(Clone)"));
		}

		[Fact]
		public void DataSavedOnOneDeviceIsTakenOverOnAnother()
		{
			// Clears the shared server tables so data left by another test cannot match this user
			// key.
			CloudTables.Clear();
			// first device: a returning player whose key the server has not checked yet
			Launch.Fresh(("UserKey", "261231234001002"), ("UserKeyStatus", 0), ("Coin", 77), ("ClearStage1", 12), ("Star1", 3),
				("OpenWorld", "1100000000"), ("UserName", Base64("Robo")), ("VersionNo", 212));
			Launch.Lines("send TitleController OnStartButton", "wait 1");
			Assert.Equal("StageSelect", Application.loadedLevelName);
			Assert.Equal("Title", StaticVar.callType);
			// Later checks use the key read back from PlayerPrefs, the same one the server stores.
			string key = PlayerPrefs.GetString("UserKey");
			Assert.Equal(1, PlayerPrefs.GetInt("UserKeyStatus"));
			Assert.Equal(77, Convert.ToInt32(CloudTables.GetUserData(key)["Coin"]));

			// settings: make the data and the pass code for the move
			Launch.Lines("send \"UI Root/Camera/Panel/MenuButtonWidget\" OnMenuButton",
				"send \"UI Root/Camera/Panel/MenuButtonWidget\" MenuSettingOn",
				"send SettingContainer(Clone) OnInheriting",
				"send InheritingBoard(Clone) OnMakeDataButton",
				"wait 0.5");
			string pass = PlayerPrefs.GetString("PassCode");
			// A pass code is three letters from a limited set followed by three digits.
			Assert.Matches("^[a-hkmnprstw]{3}[0-9]{3}$", pass);
			Assert.Equal(1, PlayerPrefs.GetInt("InheritingOn"));
			Assert.Equal(pass, CloudTables.GetTicket(key).passCode);
			string shownKey = Launch.Label("UI Root/Camera/Panel2/DispPassCodeBoard(Clone)/UserCodeLabel");
			// The key is shown in groups of three with dashes, the rest in one group:
			// 261231234001002 is shown as 261-231-234-001002.
			Assert.Equal(key.Substring(0, 3) + "-" + key.Substring(3, 3) + "-" + key.Substring(6, 3) + "-" + key.Substring(9), shownKey);
			Assert.Equal(pass, Launch.Label("UI Root/Camera/Panel2/DispPassCodeBoard(Clone)/PassCodeLabel"));

			// second device: a first launch takes the data over
			Launch.Fresh(("Language", "ENG"));
			Launch.Lines("send TitleController OnStartButton", "send TitleController OnInheritingButton");
			const string board = "UI Root/Camera/Panel/InputPassCodeBoard(Clone)";
			Type(board + "/InputPassCode", pass);
			// Only the pass code has been typed, so the board asks for the user ID first.
			Launch.Lines("send \"" + board + "\" OnYesButton");
			Assert.Equal("Enter your userID.", Launch.Label(board + "/MessageLabelENG"));

			Type(board + "/InputUserCode", shownKey);
			// The wrong pass code is chosen so it can never equal the real one.
			Type(board + "/InputPassCode", pass == "aaa000" ? "bbb000" : "aaa000");
			Launch.Lines("send \"" + board + "\" OnYesButton", "wait 0.5");
			Assert.Equal("Incorrect passcode.", Launch.Label(board + "/MessageLabelENG"));
			// A failed attempt takes nothing over, so the new device's coins stay at 0.
			Assert.Equal(0, StaticVar.coinCount);

			Type(board + "/InputPassCode", pass);
			Launch.Lines("send \"" + board + "\" OnYesButton", "wait 0.5");
			Assert.Equal("JPN", StaticVar.language);	// the language moves with the data: the board answers in it
			Assert.Equal("データの引継ぎが完了しました", Launch.Label(board + "/MessageLabel"));
			Assert.Equal(77, StaticVar.coinCount);
			Assert.Equal(12, PlayerPrefs.GetInt("ClearStage1"));
			Assert.Equal(3, StaticVar.starData[1]);
			Assert.Equal("Robo", StaticVar.userName);
			Assert.Equal(key, PlayerPrefs.GetString("UserKey"));
			// Once used, the server marks the ticket with status 1.
			Assert.Equal("1", CloudTables.GetTicket(key).status);

			// the first device, launched again, finds its ticket used and clears its own data
			Launch.Fresh(("UserKey", key), ("UserKeyStatus", 1), ("InheritingOn", 1), ("PassCode", pass), ("Coin", 77), ("VersionNo", 212));
			Launch.Lines("wait 0.5");
			Assert.Equal(0, StaticVar.coinCount);
			Assert.False(PlayerPrefs.HasKey("UserKey"));
			Assert.Equal("Title", Application.loadedLevelName);
		}

		[Fact]
		public void ServerFileCarriesATransferFromOneRunToTheNext()
		{
			// A unique file under the temp folder keeps this run's server data apart from other
			// runs and tests.
			string server = Path.Combine(Path.GetTempPath(), "bakurobo-server-" + Guid.NewGuid().ToString("N") + ".json");
			Environment.SetEnvironmentVariable("BAKUROBO_SERVER", server);
			try
			{
				// run 1, device A: the pass code made in the settings
				Launch.Fresh(("UserKey", "261231234001002"), ("UserKeyStatus", 1), ("Coin", 77), ("VersionNo", 212));
				Launch.Lines("send TitleController OnStartButton", "wait 1",
					"send \"UI Root/Camera/Panel/MenuButtonWidget\" OnMenuButton",
					"send \"UI Root/Camera/Panel/MenuButtonWidget\" MenuSettingOn",
					"send SettingContainer(Clone) OnInheriting",
					"send InheritingBoard(Clone) OnMakeDataButton", "wait 0.5");
				string pass = PlayerPrefs.GetString("PassCode");
				CloudTables.Clear();	// the run ends: the server keeps only what is in its file

				// run 2, device B: a first launch takes the data over with the codes typed
				Launch.Fresh();
				// Opens with a quote; each command closes it right after the object name.
				const string board = "\"UI Root/Camera/Panel/InputPassCodeBoard(Clone)";
				Launch.Lines("send TitleController OnStartButton", "send TitleController OnInheritingButton",
					"type " + board + "/InputUserCode\" 261-231-234-001002",
					"type " + board + "/InputPassCode\" " + pass,
					"send " + board + "\" OnYesButton", "wait 0.5");
				Assert.Equal("データの引継ぎが完了しました", Launch.Label("UI Root/Camera/Panel/InputPassCodeBoard(Clone)/MessageLabel"));
				Assert.Equal(77, StaticVar.coinCount);
				Assert.Equal("261231234001002", PlayerPrefs.GetString("UserKey"));
			}
			finally
			{
				// The variable is reset, the file deleted and the tables cleared even when an
				// assert fails, so later tests start without this server.
				Environment.SetEnvironmentVariable("BAKUROBO_SERVER", null);
				File.Delete(server);
				CloudTables.Clear();
			}
		}

		[Fact]
		public void TransferBoardsTellWhenTheServerDoesNotAnswer()
		{
			CloudTables.Clear();
			Launch.Fresh(("UserKey", "261231234001002"), ("UserKeyStatus", 1), ("VersionNo", 212));
			Launch.Lines("send TitleController OnStartButton", "wait 1",
				"send \"UI Root/Camera/Panel/MenuButtonWidget\" OnMenuButton",
				"send \"UI Root/Camera/Panel/MenuButtonWidget\" MenuSettingOn",
				"send SettingContainer(Clone) OnInheriting");
			// The server is set to fail only now, so every step up to opening the transfer
			// settings runs with it up.
			CloudTables.down = true;
			Launch.Lines("send InheritingBoard(Clone) OnMakeDataButton", "wait 0.5");
			Assert.Equal("引継ぎデータが作成できませんでした", Launch.Label("UI Root/Camera/Panel2/InheritingErrBoard(Clone)/TitleLabel"));
			// A failed make-data saves neither a pass code nor the InheritingOn flag.
			Assert.False(PlayerPrefs.HasKey("PassCode"));
			Assert.False(PlayerPrefs.HasKey("InheritingOn"));

			// down is still set for this second launch, so the transfer with typed codes also
			// fails.
			Launch.Fresh(("Language", "JPN"));
			Launch.Lines("send TitleController OnStartButton", "send TitleController OnInheritingButton");
			const string board = "UI Root/Camera/Panel/InputPassCodeBoard(Clone)";
			Type(board + "/InputUserCode", "261-231-234-001002");
			Type(board + "/InputPassCode", "abc123");
			Launch.Lines("send \"" + board + "\" OnYesButton", "wait 0.5");
			Assert.Equal("データの引継ぎができませんでした。しばらく経ってから、もう一度お試しください", Launch.Label(board + "/MessageLabel"));
			// After the failed transfer the new device still has no user key.
			Assert.False(PlayerPrefs.HasKey("UserKey"));
			CloudTables.Clear();
		}
	}
}
