/*
 * Works through the settings board from the menu: sound switches, contact and credit links, the
 * restore query, the language switch, the privacy policy mail and the player name change.
 * Launch.Logged captures the plugin calls, and Application.openedURLs records each link in the
 * order it was opened, so the URL checks index by send order.
 */
using System;
using System.IO;
using BakuRobo.Host;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class SettingsTests
	{
		/// <summary>
		/// The path carries its own quotes so it can go straight into a send line.
		/// </summary>
		const string Board = "\"UI Root/Camera/Panel1/SettingContainer(Clone)\"";
		static UILabel Label(string path) => (UILabel)GameObject.Find(path).GetComponent(typeof(UILabel));

		[Fact]
		public void SoundLanguageNameAndLinksFromTheSettingsBoard()
		{
			// BGMOn starts at 1 and SoundOn at 2, and one press of each leaves 0 and 1.
			Launch.Fresh(("UserKey", "123456789ab"), ("UserKeyStatus", 1), ("Language", "JPN"), ("BGMOn", 1), ("SoundOn", 2));
			Launch.Lines("send TitleController OnStartButton", "wait 1",
				"send \"UI Root/Camera/Panel/MenuButtonWidget\" OnMenuButton",
				"send \"UI Root/Camera/Panel/MenuButtonWidget/MenuSetting(Clone)\" MenuSettingOn",
				"send " + Board + " OnBGM", "send " + Board + " OnSound");
			Assert.Equal(0, PlayerPrefs.GetInt("BGMOn"));
			Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
			Assert.Equal(0f, GameObject.Find("BGMController").GetComponent<AudioSource>().volume);
			// With the music off its source volume is 0, while the sound effects play at 0.35.
			Assert.Equal(0.35f, GameObject.Find("SoundEffectController").GetComponent<AudioSource>().volume);

			// The contact and credit links open URLs 0 and 1 in send order, while restore only
			// logs an inventory query.
			string log = Launch.Logged("send " + Board + " OnContactUs", "send " + Board + " OnCredit", "send " + Board + " OnRestore");
			Assert.StartsWith("mailto:support@game-studio.example?subject=", Application.openedURLs[0]);
			// The user key appears in the mail with a hyphen after every three characters:
			// 123456789ab gives 123-456-789-ab.
			Assert.Contains("123-456-789-ab", Uri.UnescapeDataString(Application.openedURLs[0]));
			Assert.Equal("http://dev-team.example/credit/", Application.openedURLs[1]);
			Assert.Contains("GoogleIAB.queryInventory", log);

			Launch.Lines("send " + Board + " OnLanguage", "send \"UI Root/Camera/Panel1/LanguageContainer(Clone)\" OnEnglish",
				"send \"UI Root/Camera/Panel1/LanguageContainer(Clone)\" OnCloseButton");
			Assert.Equal("ENG", PlayerPrefs.GetString("Language"));
			Assert.Equal("Configuration", Label("UI Root/Camera/Panel1/SettingContainer(Clone)/SettingTitleENG").text);
			// After the switch to English, the ENG title holds the text and the Japanese title is
			// emptied.
			Assert.Equal("", Label("UI Root/Camera/Panel1/SettingContainer(Clone)/SettingTitle").text);

			Launch.Lines("send " + Board + " OnPrivacyPolicy", "send \"UI Root/Camera/Panel1/PrivacyPolicy(Clone)\" OnMailButton");
			// The privacy policy's mail button opens the third URL.
			Assert.Contains("subject=Contact%20us%20BAKUROBOT", Application.openedURLs[2]);

			Launch.Lines("send \"UI Root/Camera/Panel1/PrivacyPolicy(Clone)\" OnYesButton", "send " + Board + " OnUserData",
				"send \"UI Root/Camera/Panel1/UserdataContainer(Clone)\" ChangeNameOn");
			const string nameBoard = "UI Root/Camera/Panel1/UserdataContainer(Clone)/UserdataChangeNameBoard(Clone)";
			Assert.Equal("123-456-789-ab", Label("UI Root/Camera/Panel1/UserdataContainer(Clone)/UserkeyLabel").text);
			Launch.Lines("type \"" + nameBoard + "/ChangeNameInputENG(Clone)\" \"\"", "send \"" + nameBoard + "\" OnChangeName");	// the player empties the name
			// An empty name falls back to "Player" and the change-name board stays open.
			Assert.Equal("Player", StaticVar.userName);
			Assert.NotNull(GameObject.Find(nameBoard));
			Launch.Lines("type \"" + nameBoard + "/ChangeNameInputENG(Clone)\" \"Robo Fan\"", "send \"" + nameBoard + "\" OnChangeName");
			Assert.Equal("Robo Fan", Label("UI Root/Camera/Panel1/UserdataContainer(Clone)/UsernameLabel").text);
			// The saved name is Base64 of UTF-16 bytes, decoded here to compare.
			Assert.Equal("Robo Fan", System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(PlayerPrefs.GetString("UserName"))));
			Assert.Null(GameObject.Find("UserdataChangeNameBoard(Clone)"));
		}
	}
}
