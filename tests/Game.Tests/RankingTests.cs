/*
 * Fills the online leader board for a stage through real stage clears, then reads the board's
 * rows, the player's rank and a rename. It also checks the offline error message and the ranking
 * buttons of later worlds. CloudTables.Clear runs first in each test, so the ranking store holds
 * only the scores these clears upload. GiftTests' clear helpers drive play up to the clear board,
 * and the ranking button opens the board from there.
 */
using System;
using System.Text;
using GameServer;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class RankingTests
	{
		/// <summary>
		/// The path opens with a quote and has no closing quote, so callers append a child path and
		/// then the closing quote.
		/// </summary>
		const string Board = "\"UI Root/Camera/Panel/LeaderBoard(Clone)";
		/// <summary>
		/// Names are saved as Base64 of their UTF-16 bytes, the same form the rename check reads
		/// back from UserName.
		/// </summary>
		static string Name(string name) => Convert.ToBase64String(Encoding.Unicode.GetBytes(name));
		static string Label(string path) => ((UILabel)GameObject.Find("UI Root/Camera/Panel/" + path).GetComponent(typeof(UILabel))).text;

		[Fact]
		public void TwoPlayersScoresAreListedInOrderWithThePlayersRank()
		{
			CloudTables.Clear();
			// Alice's saved high score is uploaded with her first clear time
			GiftTests.ClearStage1(("UserKey", "alice"), ("UserName", Name("Alice")), ("HighScore1", 99999));
			// The wait lets the first player's score upload before the second player starts.
			Launch.Lines("wait 3");
			// Bob clears stage 1 and asks for the leader board
			GiftTests.ClearStage1(("UserKey", "bob"), ("UserName", Name("Bob")));
			int bobScore = StaticVar.highScore[1];
			// A score strictly between 0 and 99999 fixes the order: the saved 99999 comes first
			// and the new clear comes second.
			Assert.True(bobScore > 0 && bobScore < 99999);
			Launch.Lines("wait 3", "send \"UI Root/Camera/Panel/ClearBoardPanel(Clone)/RankingButton(Clone)\" OnRankingButton", "wait 1");

			Assert.Equal("Ranking", StaticVar.playStatus);
			Assert.Equal(new[] { "1", "Alice", "99999" }, new[] { Label("LeaderBoard(Clone)/HighScore/ScoreRank1"), Label("LeaderBoard(Clone)/HighScore/ScoreName1"), Label("LeaderBoard(Clone)/HighScore/Score1") });
			Assert.Equal(new[] { "2", "Bob", "" + bobScore }, new[] { Label("LeaderBoard(Clone)/HighScore/ScoreRank2"), Label("LeaderBoard(Clone)/HighScore/ScoreName2"), Label("LeaderBoard(Clone)/HighScore/Score2") });
			// An empty third name shows that only two entries are listed.
			Assert.Equal("", Label("LeaderBoard(Clone)/HighScore/ScoreName3"));
			// A player index of 1 is the zero-based index of the second row, where the player's
			// own entry stands.
			Assert.Equal(1, StaticVar.scorePlayerIdx);

			// Bob renames himself on the board
			Launch.Lines("send " + Board + "\" OnChangeNameButton", "wait 0.5");
			// The new name is typed into the input and then submitted; it is saved in Base64 form
			// and shown in the player's row while the board stays open.
			Launch.Lines("type " + Board + "/ChangeNameBoard(Clone)/ChangeNameInput(Clone)\" Robert", "send " + Board + "/ChangeNameBoard(Clone)\" OnChangeName", "wait 0.5");
			Assert.Equal(Name("Robert"), PlayerPrefs.GetString("UserName"));
			Assert.Equal("Robert", Label("LeaderBoard(Clone)/HighScore/ScoreName2"));
			Assert.Equal("Ranking", StaticVar.playStatus);
		}

		[Fact]
		public void OfflineTheRankingButtonShowsTheErrorMessage()
		{
			CloudTables.Clear();
			GiftTests.ClearStage1();
			Launch.Lines("wait 3");
			// Reachability is forced off and is set back in the finally block so later tests run
			// online.
			Application.internetReachability = NetworkReachability.NotReachable;
			try
			{
				Launch.Lines("send \"UI Root/Camera/Panel/ClearBoardPanel(Clone)/RankingButton(Clone)\" OnRankingButton", "wait 1");
				Assert.Equal("インターネット接続を確認してください", Label("RankingErrorMessage(Clone)/Label2"));
				Assert.Null(GameObject.Find("UI Root/Camera/Panel/LeaderBoard(Clone)"));
				// Offline, no board opens and the status stays Clear.
				Assert.Equal("Clear", StaticVar.playStatus);
			}
			finally { Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		/// <summary>
		/// Each case gives a world, its stage-select page, the number of its first stage (11 for
		/// world 2, 51 for world 4) and the clear board button that opens that stage's ranking.
		/// </summary>
		[Theory]
		[InlineData(2, "Page1Object", 11, "RankingButton2")]
		[InlineData(4, "Page2Object", 51, "RankingButton3")]
		public void LaterStagesUploadAndShowTheirRankingThroughTheirButton(int world, string page, int stage, string button)
		{
			CloudTables.Clear();
			GiftTests.ClearFirstStage(world, page, ("OpenWorld", "1111100000"), ("UserName", Name("Carol")));
			Assert.Equal(stage, StaticVar.stageNo);
			Launch.Lines("wait 3", "send \"UI Root/Camera/Panel/ClearBoardPanel(Clone)/" + button + "(Clone)\" OnRankingButton", "wait 1");
			Assert.Equal("Stage " + world + "-1", Label("LeaderBoard(Clone)/TopPanelClear/Stage"));
			Assert.Equal(new[] { "1", "Carol", "" + StaticVar.highScore[stage] }, new[] { Label("LeaderBoard(Clone)/HighScore/ScoreRank1"), Label("LeaderBoard(Clone)/HighScore/ScoreName1"), Label("LeaderBoard(Clone)/HighScore/Score1") });
			// her own entry in the server's lists stands once, in her row
			Assert.Equal(new[] { "Carol", "", "Carol", "" }, new[] { Label("LeaderBoard(Clone)/HighScore/ScoreName1"), Label("LeaderBoard(Clone)/HighScore/ScoreName2"), Label("LeaderBoard(Clone)/BestTime/TimeName1"), Label("LeaderBoard(Clone)/BestTime/TimeName2") });
			// The store holds one row for the key "s" plus the stage number, so her entry was
			// uploaded only once.
			Assert.Single(CloudTables.QueryRanking("s" + stage));
		}
	}
}
