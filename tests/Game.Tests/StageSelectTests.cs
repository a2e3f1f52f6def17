/*
 * Walks from the title into stage select and checks how worlds and stages are shown, chosen and
 * unlocked. Stage labels carry an NGUI colour code in front of the number, and stages past the
 * next uncleared one do not load. A locked world opens for 100 coins after a confirmation, which
 * clears its flag in the OpenWorld string. With fewer coins, the low-coin board leads to the
 * all-world purchase instead, which leaves the coins and flags as they were until it is paid.
 */
using System;
using System.IO;
using BakuRobo.Host;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	/// <summary>Stage select: a world and a stage picked, a locked world opened with coins or sent to billing.</summary>
	public class StageSelectTests
	{
		/// <summary>
		/// Starts with a quote so that each command can close the quote right after the object
		/// path, which keeps the path together as one argument of the send line.
		/// </summary>
		const string Panel = "\"UI Root/Camera/Panel/";

		/// <summary>
		/// Reads the text of the label under Stage n on the first page, colour code included.
		/// </summary>
		static string StageLabel(int n) => ((UILabel)GameObject.Find("UI Root/Camera/Panel/Page0Object(Clone)/Stage" + n + "/Label").GetComponent(typeof(UILabel))).text;

		[Fact]
		public void WorldOneShowsStagesUpToTheNextUnclearedAndStageOneLoadsGamePlay()
		{
			// With ClearStage1 at 2, stage 3 is the next uncleared stage and is drawn in FF0000,
			// while stage 4 is drawn in 696969.
			Launch.Fresh(("UserKey", "J2USERKEY"), ("UserKeyStatus", 1), ("ClearStage1", 2));
			Launch.Lines("send TitleController OnStartButton", "wait 1");
			Assert.Equal("StageSelect", Application.loadedLevelName);
			Assert.NotNull(GameObject.Find("World5Object(Clone)"));

			Launch.Lines("send " + Panel + "World1Object(Clone)\" OnWorldButton");
			Assert.Equal(1, StaticVar.worldNo);
			Assert.Equal("[FF0000]3", StageLabel(3));
			Assert.Equal("[696969]4", StageLabel(4));

			// Stage 4 lies past the next uncleared stage, so choosing it leaves the StageSelect
			// scene loaded.
			Launch.Lines("send " + Panel + "Page0Object(Clone)/Stage4\" SelectStageOn", "wait 1");
			Assert.Equal("StageSelect", Application.loadedLevelName);

			Launch.Lines("send " + Panel + "Page0Object(Clone)/Stage1\" SelectStageOn", "wait 1");
			Assert.Equal("GamePlay", Application.loadedLevelName);
			Assert.Equal(1, StaticVar.stageNo);
		}

		[Fact]
		public void LockedWorldOpensForHundredCoins()
		{
			// OpenWorld holds one character per world, so world 3 starts locked; 130 coins cover
			// the 100-coin price.
			Launch.Fresh(("UserKey", "J2USERKEY"), ("UserKeyStatus", 1), ("Coin", 130), ("OpenWorld", "1100000000"));
			Launch.Lines("send TitleController OnStartButton", "wait 1",
				"send " + Panel + "World3Object(Clone)\" OnWorldButton", "wait 0.5");
			Assert.NotNull(GameObject.Find("OpenWorldContainer(Clone)"));
			Launch.Lines("send ButtonNoMark(Clone) OnNoMark", "wait 0.5");	// the board's X closes it
			Assert.Null(GameObject.Find("OpenWorldContainer(Clone)"));

			// Confirming the coin unlock sets world 3's flag, giving 1110000000, and takes 100
			// coins, leaving 30, then closes the board.
			Launch.Lines("send " + Panel + "World3Object(Clone)\" OnWorldButton", "wait 0.5", "send OpenWorldContainer(Clone) OnUseCoinWorldButton", "send BuyWorldConfiCoin(Clone) OnYesButton", "wait 0.5");
			Assert.Equal("1110000000", PlayerPrefs.GetString("OpenWorld"));
			Assert.Equal(30, PlayerPrefs.GetInt("Coin"));
			Assert.Null(GameObject.Find("OpenWorldContainer(Clone)"));
		}

		[Fact]
		public void TooFewCoinsShowBuyWorldLowCoinAndBuyWorldButtonReachesUnpaidBilling()
		{
			// 99 coins is one short of the price, so the coin button shows the low-coin board
			// rather than the confirmation.
			Launch.Fresh(("UserKey", "J2USERKEY"), ("UserKeyStatus", 1), ("Coin", 99), ("OpenWorld", "1100000000"));
			Launch.Lines("send TitleController OnStartButton", "wait 1",
				"send " + Panel + "World3Object(Clone)\" OnWorldButton", "wait 0.5",
				"send OpenWorldContainer(Clone) OnUseCoinWorldButton");
			Assert.NotNull(GameObject.Find("BuyWorldLowCoin(Clone)"));
			Assert.Null(GameObject.Find("BuyWorldConfiCoin(Clone)"));

			// Logged returns the host's log output for these commands, which is where the billing
			// call can be seen.
			string log = Launch.Logged("send BuyWorldLowCoin(Clone) OnYesButton", "send BuyWorldButton(Clone) OnBuyWorldButton", "wait 0.5");
			Assert.Contains("GoogleIAB.purchaseProduct bakurobo.allworld", log);
			Assert.Equal("bakurobo.allworld", StaticVar.googleProductId);
			// The purchase is never paid, so the world flags, the 99 coins and the open-world
			// board all stay as they were.
			Assert.Equal("1100000000", PlayerPrefs.GetString("OpenWorld"));
			Assert.Equal(99, StaticCoin.TotalCoin());
			Assert.NotNull(GameObject.Find("OpenWorldContainer(Clone)"));
		}
	}
}
