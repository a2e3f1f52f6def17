/*
 * Tests the gifts on the clear board: each test plays stage 1 to its clear board, opens one gift,
 * checks coins and item counts, then checks the gift cannot be claimed again. ClearFirstStage
 * builds the save data, starts the stage through the title and world menus, and hands off to
 * ShootAllRobots, which forces bomb hits until the stage is clear. PlayMiniGame reads the board's
 * active children to decide which variant is shown and sends the winning answers. Items sums all
 * five item counters, so a gift of any one item shows up as a rise of exactly 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BakuRobo.Host;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class GiftTests
	{
		const string Board = "\"UI Root/Camera/Panel/ClearBoardPanel(Clone)";
		const string MiniGame = "\"UI Root/Camera/Panel/MiniGameBoard(Clone)\"";

		/// <summary>Stage 1 played to its clear board, on save data with these keys.</summary>
		internal static void ClearStage1(params (string, object)[] saved) => ClearFirstStage(1, "Page0Object", saved);

		/// <summary>The first stage of the world played to its clear board.</summary>
		internal static void ClearFirstStage(int world, string page, params (string, object)[] saved)
		{
			var prefs = new List<(string key, object)> { ("UserKey", "u1"), ("UserKeyStatus", 1), ("HelpTips", "2222222222") };
			// Drops every default whose key the caller also passes, so the caller's value wins and
			// no key appears twice; ClearStage1(("Coin", 20)) keeps the three defaults and adds
			// Coin.
			prefs.RemoveAll(p => saved.Any(s => s.Item1 == p.key));
			Launch.Fresh(prefs.Concat(saved).ToArray());
			Launch.Lines("send TitleController OnStartButton", "wait 2", "send World" + world + "Object(Clone) OnWorldButton", "wait 1",
				"send \"UI Root/Camera/Panel/" + page + "(Clone)/Stage1\" SelectStageOn", "wait 3");
			ShootAllRobots();
			Assert.Equal("Clear", StaticVar.playStatus);
		}

		/// <summary>Shots from the catapult, each bomb hitting a robot (any the stage's end counts as "Robo" or "Robo8"), until the stage is cleared.</summary>
		internal static void ShootAllRobots()
		{
			GameObject robo;
			// At most ten shots; the loop stops early when the status leaves "Play" or when no
			// object tagged "Robo" or "Robo8" is left, and the target is picked afresh each pass
			// by the assignment in the condition.
			for (int shot = 0; shot < 10 && StaticVar.playStatus == "Play" && (robo = GameObject.FindWithTag("Robo") ?? GameObject.FindWithTag("Robo8")) != null; shot++)
			{
				Launch.Lines("touch Catapalt 100 100", "move 100 80", "release");
				Transform pool = GameObject.Find("BombPool").transform;
				// The fired bomb is taken as the first active child of BombPool; First throws if
				// the shot left none active.
				Transform bomb = Enumerable.Range(0, pool.childCount).Select(pool.GetChild).First(t => t.gameObject.activeInHierarchy);
				// The collide line forces the hit, so the outcome does not depend on the bomb's
				// flight path.
				Launch.Lines("collide \"BombPool/" + bomb.name + "\" \"" + robo.name + "\"", "wait 3");
			}
			// Gives the clear sequence time to finish before the caller checks for "Clear".
			Launch.Lines("wait 10");
		}

		static int Items() => StaticVar.itemJewelUp + StaticVar.itemEnergyUp + StaticVar.itemInfiniteEnergy + StaticVar.itemRapidFireBomb + StaticVar.itemPinPointBomb;

		/// <summary>Plays the mini game on the board as the player sees it: the odd robot, the numbers in order, or the pairs.</summary>
		static void PlayMiniGame(float thinkSeconds)
		{
			Transform board = GameObject.Find("UI Root/Camera/Panel/MiniGameBoard(Clone)").transform;
			// A local function rather than a list, because the board's children change once the
			// game starts and each call must read them again.
			List<Transform> Children() => Enumerable.Range(0, board.childCount).Select(board.GetChild).Where(t => t.gameObject.activeInHierarchy).ToList();
			bool cards = Children().Any(t => t.name == "FrontCard(Clone)");
			// The card variant gets 3.1 s more than the think time before any answer is sent; the
			// other variants wait only the think time.
			Launch.Lines("send " + MiniGame + " OnStartButton", "wait " + (cards ? 3.1f + thinkSeconds : thinkSeconds));
			if (Children().Any(t => t.name.StartsWith("Robo1Type")))
				for (int i = 0; i < 3; i++) Launch.Lines("send " + MiniGame + " OnRoboType2");
			else if (Children().Any(t => t.name == "OrderRobo(Clone)"))
			{
				var numbers = Children().Where(t => t.name == "OrderRobo(Clone)").Select(t => int.Parse(((UILabel)t.Find("Label").GetComponent(typeof(UILabel))).text)).ToList();
				// Sends card indices in the order of their shown numbers: labels 3, 1, 2 give
				// indices 1, 2, 0.
				foreach (int robo in Enumerable.Range(0, numbers.Count).OrderBy(i => numbers[i])) Launch.Lines("send " + MiniGame + " OnOrderRobo " + robo);
			}
			else
			{
				var faces = Children().Where(t => t.name.EndsWith("Card(Clone)") && t.name != "FrontCard(Clone)").Select(t => t.name).ToList();
				// Groups card indices by name and sends each group back to back: names A, B, A, B
				// send 0 and 2, then 1 and 3.
				foreach (var pair in Enumerable.Range(0, faces.Count).GroupBy(i => faces[i]))
					foreach (int card in pair) Launch.Lines("send " + MiniGame + " OnFrontCard " + card);
			}
			Launch.Lines("wait 3");
		}

		[Fact]
		public void GiftsOnTheClearBoardPayOnce()
		{
			ClearStage1(("Coin", 20), ("GiftCount", 8), ("MiniGameCount", 5), ("MovieCount", 6), ("GiftScratchDay", DateTime.Now.DayOfYear));
			int items = Items();

			// the lucky present: a random item or 3 coins, once
			Launch.Lines("send " + Board + "/GiftButton(Clone)\" OnGiftButton", "wait 3", "send " + Board + "/GiftButton(Clone)\" OnGiftButton", "wait 3");
			// The gift is pressed twice, yet exactly one outcome must hold, one more item or 3
			// more coins, so the second press paid nothing.
			Assert.True(Items() == items + 1 && StaticVar.coinCount == 20 || Items() == items && StaticVar.coinCount == 23);
			int coins = StaticVar.coinCount;

			// no ad to show: no movie gift on the board, and the movie asked for pays nothing
			Assert.Null(GameObject.Find("UI Root/Camera/Panel/ClearBoardPanel(Clone)/GiftMovieButton(Clone)"));
			Launch.Lines("send ApplicationController ShowMovieProc", "wait 3");
			Assert.Equal(coins, StaticVar.coinCount);

			// the mini game won quickly pays 6 coins on closing, and is offered once
			Launch.Lines("send " + Board + "/GiftMiniGameButton(Clone)\" OnGiftMiniGameButton", "wait 0.5");
			PlayMiniGame(0);
			Launch.Lines("send " + MiniGame + " OnCloseButton", "wait 3");
			// A think time of 0 wins fast enough to be paid 6 coins.
			Assert.Equal(coins + 6, StaticVar.coinCount);
			Assert.Equal("Clear", StaticVar.playStatus);
			Launch.Lines("send " + Board + "/GiftMiniGameButton(Clone)\" OnGiftMiniGameButton", "wait 0.5");
			Assert.Null(GameObject.Find("UI Root/Camera/Panel/MiniGameBoard(Clone)"));
		}

		[Fact]
		public void SlowMiniGamePaysNothing()
		{
			ClearStage1(("Coin", 20), ("MiniGameCount", 5), ("GiftScratchDay", DateTime.Now.DayOfYear));
			Launch.Lines("send " + Board + "/GiftMiniGameButton(Clone)\" OnGiftMiniGameButton", "wait 0.5");
			// 26 s of thinking before answering: the board shows no coin board and the coins stay
			// at 20.
			PlayMiniGame(26);
			Assert.Null(GameObject.Find("UI Root/Camera/Panel/MiniGameBoard(Clone)/CoinBoard(Clone)"));
			Launch.Lines("send " + MiniGame + " OnCloseButton", "wait 3");
			Assert.Equal(20, StaticVar.coinCount);
		}

		[Fact]
		public void ScratchedLotPaysItsPrizeOnce()
		{
			ClearStage1(("Coin", 20));
			int items = Items();
			Launch.Lines("send " + Board + "/GiftScratchButton(Clone)\" OnGiftScratchButton", "wait 0.5",
				"touch \"UI Root/Camera/Panel/ScratchBoard(Clone)/Lot1\" 100 100", "move 100 80", "move 100 100", "move 100 80", "release", "wait 3");
			// the prize under lot 1 (the first of the six places)
			Transform board = GameObject.Find("UI Root/Camera/Panel/ScratchBoard(Clone)").transform;
			string prize = new[] { "ItemJewelUp", "ItemEnergyUp", "ItemInfiniteEnergy", "ItemRapidFireBomb", "ItemPinPointBomb", "ItemCoin" }
				.Single(n => board.Find(n).localPosition == new Vector3(-110, 0, 0));
			// A coin prize pays 10, giving 30; any other prize adds one item and leaves the coins
			// alone.
			if (prize == "ItemCoin") { Assert.Equal(30, StaticVar.coinCount); Assert.Equal(items, Items()); }
			else { Assert.Equal(20, StaticVar.coinCount); Assert.Equal(items + 1, Items()); }

			Launch.Lines("send \"UI Root/Camera/Panel/ScratchBoard(Clone)\" OnAllOpenButton", "send \"UI Root/Camera/Panel/ScratchBoard(Clone)\" OnCloseButton",
				"send " + Board + "/GiftScratchButton(Clone)\" OnGiftScratchButton", "wait 0.5");
			Assert.Null(GameObject.Find("UI Root/Camera/Panel/ScratchBoard(Clone)"));
			Assert.Equal("Clear", StaticVar.playStatus);
		}
	}
}
