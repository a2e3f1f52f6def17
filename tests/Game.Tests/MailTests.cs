/*
 * Tests the mail board against notices stored on the server side: two go to every player, in
 * different languages, and one goes to this player's user key. The player's language and last-read
 * timestamp decide which notices are listed: reading a notice to every player moves the saved
 * timestamp up to that notice's, so after a restart only the player's own notice is listed, and
 * reading it clears the unread markers.
 */
using BakuRobo.Host;
using GameServer;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class MailTests
	{
		const string Menu = "\"UI Root/Camera/Panel/MenuButtonWidget";
		const string Board = "UI Root/Camera/Panel1/NoticeContainer(Clone)";

		[Fact]
		public void ServerNoticesListedOnTheMailBoardAndMarkedRead()
		{
			// Clearing first keeps notices added by other tests off the board.
			CloudTables.Clear();
			CloudTables.AddNotice(null, "JPN", "202601011200", "1", 0, "お知らせ", "新しいワールド");
			CloudTables.AddNotice(null, "ENG", "202601011300", "1", 0, "News", "for English players");
			CloudTables.AddNotice("123456789ab", "JPN", "202601021200", "2", 0, "プレゼント", "コインをどうぞ");
			Launch.Fresh(("UserKey", "123456789ab"), ("UserKeyStatus", 1), ("Language", "JPN"), ("AllNoticeDate", "202512312359"));
			Launch.Lines("send TitleController OnStartButton", "wait 1");
			Assert.NotNull(GameObject.Find("MailNoticeMarker(Clone)"));
			Launch.Lines("send " + Menu + "\" OnMenuButton", "send " + Menu + "/MenuMail(Clone)\" MenuMailOn", "wait 1");
			GameObject board = GameObject.Find(Board);
			// The notice in the other language is not listed, which leaves two.
			Assert.Equal(2, board.GetComponentsInChildren(typeof(NoticeItem)).Length);
			Assert.Equal("お知らせ", Launch.Label(Board + "/NoticeItem(Clone)/TitleLabel"));

			// the first line, the notice to every player: read up to its date
			Launch.Lines("send \"" + Board + "/NoticeItem(Clone)\" OnCheckButton");
			Assert.Equal("新しいワールド", Launch.Label(Board + "/NoticeMessage(Clone)/MessageLabel"));
			// The saved timestamp becomes the one of the notice just read.
			Assert.Equal("202601011200", PlayerPrefs.GetString("AllNoticeDate"));
			Assert.NotNull(GameObject.Find("LargeMailNoticeMarker(Clone)"));	// the player's own notice is still unread
			Launch.Lines("send \"" + Board + "/NoticeMessage(Clone)\" OnCheckButton");
			Assert.Null(GameObject.Find("NoticeMessage(Clone)"));
			// the second line, the player's own notice
			Launch.Lines("send \"" + Board + "/NoticeItem(Clone)#1\" OnCheckButton");
			Assert.Equal("コインをどうぞ", Launch.Label(Board + "/NoticeMessage(Clone)/MessageLabel"));
			Launch.Lines("send \"" + Board + "/NoticeMessage(Clone)\" OnCheckButton");

			// next launch: only the player's own notice is new
			Launch.Restart();
			Launch.Lines("send TitleController OnStartButton", "wait 1", "send " + Menu + "\" OnMenuButton", "send " + Menu + "/MenuMail(Clone)\" MenuMailOn", "wait 1");
			// The notice to every player is now older than the saved timestamp, so only the
			// player's own notice is listed.
			Assert.Single(GameObject.Find(Board).GetComponentsInChildren(typeof(NoticeItem)));
			Assert.Equal("プレゼント", Launch.Label(Board + "/NoticeItem(Clone)/TitleLabel"));
			Launch.Lines("send \"" + Board + "/NoticeItem(Clone)\" OnCheckButton");
			Assert.Equal("コインをどうぞ", Launch.Label(Board + "/NoticeMessage(Clone)/MessageLabel"));
			Assert.Null(GameObject.Find("LargeMailNoticeMarker(Clone)"));
			Launch.Lines("send \"" + Board + "\" OnCloseButton", "send " + Menu + "/MenuReturn(Clone)\" MenuReturnOn", "wait 1");
			Assert.Equal("Play", StaticVar.playStatus);
			// Back in play, the small marker is gone too, since no unread notice is left.
			Assert.Null(GameObject.Find("MailNoticeMarker(Clone)"));
		}
	}
}
