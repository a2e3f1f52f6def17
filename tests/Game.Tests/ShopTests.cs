/*
 * Buys and tries shop goods from the stage select with saved coins, and follows a coin pack
 * through billing. Each test seeds coins with ToStageSelect, opens the shop by sending DispShop 1
 * to MessageController, and presses goods and their exchange or confirmation boards. Checks read
 * the saved Coin, Bomb and trial keys, StaticVar and the coin widget label. Trial goods act as
 * owned until a stage ends, after which the ownership keys are reset and the trial cannot be
 * offered again.
 */
using BakuRobo.Host;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class ShopTests
	{
		const string Shop = "ShopContainer(Clone)";
		/// <summary>
		/// The exchange board sits under Panel2 and is quoted for use in send lines.
		/// </summary>
		const string Exchange = "\"UI Root/Camera/Panel2/ItemExchangeBoard(Clone)\"";

		static void ToStageSelect(params (string, object)[] saved)
		{
			// The user key entries are added after the caller's saved pairs, and the whole list is
			// passed to Launch.Fresh.
			var prefs = new System.Collections.Generic.List<(string, object)>(saved) { ("UserKey", "u1"), ("UserKeyStatus", 1) };
			Launch.Fresh(prefs.ToArray());
			Launch.Lines("send TitleController OnStartButton", "wait 2");
		}

		[Fact]
		public void Bomb5AndLaserSightAndAnItemAreBoughtWithCoins()
		{
			ToStageSelect(("Coin", 400));
			Launch.Lines("send MessageController DispShop 1",
				"send " + Shop + " OnButtonBomb5", "send " + Exchange + " OnExchangeButton", "wait 0.5");
			// Bomb 5 costs 200 coins (400 − 200 = 200), and the Bomb string gains a 1 in its fifth
			// place.
			Assert.Equal(200, StaticVar.coinCount);
			Assert.Equal("1000100", PlayerPrefs.GetString("Bomb"));
			Assert.Equal("bomb5_icon_v2", ((UISprite)GameObject.Find("UI Root/Camera/Panel2/GetBombMessage(Clone)/BombSprite").GetComponent(typeof(UISprite))).spriteName);

			Launch.Lines("send " + Shop + " OnButtonLaserSight", "send " + Exchange + " OnExchangeButton", "wait 0.5");
			// The laser sight costs 150 (200 − 150 = 50), and LaserSight is saved as 2 when it is
			// owned.
			Assert.Equal(50, PlayerPrefs.GetInt("Coin"));
			Assert.Equal(2, PlayerPrefs.GetInt("LaserSight"));

			// an item's entry on the list opens the confirmation board: its first check button buys one jewel-up for 5 coins
			Launch.Lines("send GoodsJewelUp(Clone) OnButtonJewelUp", "send \"UI Root/Camera/Panel2/ItemConfirmationBoard(Clone)/ICBCheckButton(Clone)\" OnCheckButton", "wait 0.5");
			// One jewel-up costs 5 (50 − 5 = 45) and raises ItemJewelUp from 1 to 2.
			Assert.Equal(45, PlayerPrefs.GetInt("Coin"));
			Assert.Equal(2, PlayerPrefs.GetInt("ItemJewelUp"));
			// The coin widget label is refreshed to match the saved coins.
			Assert.Equal("45", ((UILabel)GameObject.Find("UI Root/Camera/Panel1/CoinWidget/CoinLabel").GetComponent(typeof(UILabel))).text);
		}

		[Fact]
		public void TrialOnTheListTriesTheGoodsLastSelected()
		{
			ToStageSelect(("Coin", 0));
			// With no coins the exchange is declined, and the trial button on bomb 5's list entry
			// starts its trial.
			Launch.Lines("send MessageController DispShop 1", "send " + Shop + " OnButtonBomb5", "send " + Exchange + " OnNoExchangeButton",
				"send GoodsBomb5(Clone) OnTrialBomb5");
			Assert.Equal(1, PlayerPrefs.GetInt("TrialBomb5"));
			// Slot 4 of the unlock table is bomb 5, which the trial marks as "1".
			Assert.Equal("1", StaticVar.unlockBombData[4]);
		}

		[Fact]
		public void TooFewCoinsBuyNothing()
		{
			ToStageSelect(("Coin", 4));
			Launch.Lines("send MessageController DispShop 1", "send " + Shop + " OnButtonBomb5", "wait 0.5");
			// Four coins are below bomb 5's price, so the board shows the out-of-coin notice in
			// place of the exchange button.
			Assert.NotNull(GameObject.Find("UI Root/Camera/Panel2/ItemExchangeBoard(Clone)/OutOfCoin(Clone)"));
			Assert.Null(GameObject.Find("UI Root/Camera/Panel2/ItemExchangeBoard(Clone)/ExchangeButton(Clone)"));

			// an item's cheapest lot costs 5: no check button is offered, and its message takes nothing
			Launch.Lines("send " + Exchange + " OnNoExchangeButton", "send " + Shop + " OnButtonJewelUp", "wait 0.5");
			Assert.Null(GameObject.Find("UI Root/Camera/Panel2/ItemConfirmationBoard(Clone)/ICBCheckButton(Clone)"));
			// Sending the check message directly still buys nothing, leaving 4 coins, bomb 5
			// locked and one jewel-up.
			Launch.Lines("send \"UI Root/Camera/Panel2/ItemConfirmationBoard(Clone)\" OnCheckButton 1", "wait 0.5");
			Assert.Equal(4, PlayerPrefs.GetInt("Coin"));
			Assert.Equal("0", StaticVar.unlockBombData[4]);
			Assert.Equal(1, StaticVar.itemJewelUp);
		}

		[Fact]
		public void TrialsWorkOnceAndEndAfterTheStage()
		{
			ToStageSelect(("Coin", 0), ("HelpTips", "2222222222"));
			Launch.Lines("send World1Object(Clone) OnWorldButton", "wait 1", "send MessageController DispShop 1",
				"send " + Shop + " OnButtonBomb5", "send " + Exchange + " OnTrialButton", "send " + Exchange + " OnNoExchangeButton",
				"send " + Shop + " OnButtonLaserSight", "send " + Exchange + " OnTrialButton", "send " + Exchange + " OnNoExchangeButton", "wait 0.5");
			// Trials with zero coins write the same owned values as a purchase (the Bomb string
			// with bomb 5 set, and LaserSight 2), with each trial flag at 1.
			Assert.Equal("1000100", PlayerPrefs.GetString("Bomb"));
			Assert.Equal(1, PlayerPrefs.GetInt("TrialBomb5"));
			Assert.Equal(2, PlayerPrefs.GetInt("LaserSight"));
			Assert.Equal(1, PlayerPrefs.GetInt("TrialLaserSight"));

			// stage 1 with the trial bomb 5 fired once, then cleared with the first bomb: both trials end
			Launch.Lines("send " + Shop + " OnCloseButton", "send \"UI Root/Camera/Panel/Page0Object(Clone)/Stage1\" SelectStageOn", "wait 3",
				"send BombMenu OnBombButton 5", "wait 2", "touch Catapalt 100 100", "move 100 80", "release",
				"collide \"BombPool/Bomb5(Clone)\" \"Robo(Clone)\"", "wait 3", "send BombMenu OnBombButton 1", "wait 2");
			// Firing the trial bomb once raises TrialBomb5 to 2.
			Assert.Equal(2, PlayerPrefs.GetInt("TrialBomb5"));
			GiftTests.ShootAllRobots();
			Assert.Equal("Clear", StaticVar.playStatus);
			// Clearing the stage moves both trials on by one, removes bomb 5 from the Bomb string
			// and sets LaserSight to 0.
			Assert.Equal(3, PlayerPrefs.GetInt("TrialBomb5"));
			Assert.Equal("1000000", PlayerPrefs.GetString("Bomb"));
			Assert.Equal(2, PlayerPrefs.GetInt("TrialLaserSight"));
			Assert.Equal(0, PlayerPrefs.GetInt("LaserSight"));

			// no second trial is offered
			Launch.Lines("send MessageController DispShop 1", "send " + Shop + " OnButtonBomb5", "wait 0.5");
			// A used trial is no longer offered, so the exchange board has no trial button.
			Assert.Null(GameObject.Find("UI Root/Camera/Panel2/ItemExchangeBoard(Clone)/TrialButton(Clone)"));
		}

		[Fact]
		public void CoinPackGoesToBillingWhichPaysOnlyWhenThePurchaseCompletes()
		{
			ToStageSelect(("Coin", 10));
			Launch.Lines("send MessageController DispShop 1", "send BuyCoinButton(Clone) BuyCoinButtonOn", "send GoodsCoin100(Clone) OnButtonCoin100", "wait 0.5");
			// Choosing a pack only records its product id, and the coins stay at 10 until the
			// purchase completes.
			Assert.Equal("bakurobo.coin100a", StaticVar.googleProductId);	// the Coins tab lists the packs
			Assert.Null(GameObject.Find("GoodsJewelUp(Clone)"));	// and clears the items' entries
			Assert.Equal(10, StaticCoin.TotalCoin());

			Prime31.GoogleIAB.CompletePurchaseForTest("bakurobo.coin100a");
			// The purchase completion is handled on the next frame: 10 + 100 = 110 coins, with
			// BuyCoin recording 100.
			GameHost.Frames(1);
			Assert.Equal(110, StaticCoin.TotalCoin());
			Assert.Equal(100, PlayerPrefs.GetInt("BuyCoin"));
			Assert.Equal("110", ((UILabel)GameObject.Find("UI Root/Camera/Panel1/CoinWidget/CoinLabel").GetComponent(typeof(UILabel))).text);

			// The items tab replaces the coin packs with the items' entries again.
			Launch.Lines("send " + Shop + " BuyItemButtonOn", "wait 0.5");
			Assert.Null(GameObject.Find("GoodsCoin100(Clone)"));
			Assert.NotNull(GameObject.Find("GoodsJewelUp(Clone)"));
		}
	}
}
