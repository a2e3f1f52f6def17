/*
 * Tests item use during stage 1-1: Use taps an item on the banner and confirms on a board. Each
 * use lowers the saved count by one, sets the item's effect in StaticVar, and timed effects end
 * after their time; with none left, the banner offers the shop instead.
 */
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class ItemsTests
	{
		const string Banner = "\"UI Root/Camera/Panel/ItemBanner(Clone)\"";
		const string UseItem = "\"UI Root/Camera/Panel/UseItemConfiBoard(Clone)\"";

		/// <summary>
		/// Most items confirm on the shared board; the pin point bomb passes its own board.
		/// </summary>
		static void Use(string item, string board = UseItem) => Launch.Lines("send " + Banner + " OnItem" + item, "send " + board + " OnYesButton");

		[Fact]
		public void JewelEnergyAndInfiniteEnergyAreCountedDownSavedAndTakeEffect()
		{
			Play.Stage(1, 1, ("GoldRobo1", 1), ("ItemJewelUp", 2), ("ItemEnergyUp", 2), ("ItemInfiniteEnergy", 2));

			Use("JewelUp");
			Assert.Equal(50, StaticVar.jewelProbability);
			Use("EnergyUp");
			Assert.Equal(40, StaticVar.energyProbability);
			Use("InfiniteEnergy");
			Assert.Equal(1, PlayerPrefs.GetInt("ItemJewelUp"));
			Assert.Equal(1, PlayerPrefs.GetInt("ItemEnergyUp"));
			Assert.Equal(1, PlayerPrefs.GetInt("ItemInfiniteEnergy"));
			// The banner's number label shows the count left after the use: 2 saved, 1 used.
			Assert.Equal("1", ((UILabel)GameObject.Find("UI Root/Camera/Panel/ItemBanner(Clone)/ItemInfiniteEnergyNumber").GetComponent(typeof(UILabel))).text);

			Play.Fire();
			Launch.Lines("wait 4");
			// Energy is still 10 after a shot fired while infinite energy was on.
			Assert.Equal(10, StaticVar.energy);	// the shot cost nothing
			Assert.True(StaticVar.useItemInfiniteEnergy);
			Launch.Lines("wait 10");	// the 10 s timer runs out
			Assert.False(StaticVar.useItemInfiniteEnergy);
			Play.Fire();
			// With the effect over, the same shot costs 1: 10 becomes 9.
			Assert.Equal(9, StaticVar.energy);
		}

		[Fact]
		public void RapidFireShootsWhileHeldAndPinPointBombDropsWhereTapped()
		{
			Play.Stage(1, 1, ("GoldRobo1", 1), ("ItemRapidFireBomb", 1), ("ItemPinPointBomb", 1));

			Use("RapidFireBomb");
			Assert.Equal(0, PlayerPrefs.GetInt("ItemRapidFireBomb"));
			// The finger stays on the catapult for 1 s with no drag, which is enough for at least
			// three shots at 0.3 s apart.
			Launch.Lines("touch Catapalt 100 300", "wait 1", "release");
			Assert.True(StaticVar.shotCount >= 3);	// a bomb every 0.3 s while the finger stays
			Assert.Equal(10, StaticVar.energy);
			Launch.Lines("wait 6");	// the 5 s timer runs out
			Assert.False(StaticVar.useItemRapidFireBomb);

			Use("PinPointBomb", "\"UI Root/Camera/Panel/UsePPBConfiBoard(Clone)\"");
			Assert.True(StaticVar.useItemPinPointBomb);
			Launch.Lines("touch Floor 320 200", "release");
			GameObject bomb = GameObject.Find("PinPointBomb(Clone)");
			Vector3 tapped = Camera.main.ScreenToWorldPoint(new Vector3(320, 200, 0));
			// The bomb appears at the tapped point's x and z, as mapped through the main camera,
			// at a height of 6.
			Assert.Equal(new Vector3(tapped.x, 6f, tapped.z), bomb.transform.position);
			Assert.Equal(0, PlayerPrefs.GetInt("ItemPinPointBomb"));
			Assert.False(StaticVar.useItemPinPointBomb);	// the last one

			Launch.Lines("collide PinPointBomb(Clone) Robo(Clone)", "wait 1");
			Assert.Equal(1, StaticVar.achievRoboDestroyCount);
			// One robot of the stage's two is left after the pin point hit.
			Assert.Single(GameObject.FindGameObjectsWithTag("Robo"));
			Assert.Null(GameObject.Find("PinPointBomb(Clone)"));
		}

		[Fact]
		public void WithNoItemLeftTheBoardOffersTheShop()
		{
			// A saved count of 0 makes the banner show the no-item board rather than the use
			// board.
			Play.Stage(1, 1, ("GoldRobo1", 1), ("ItemJewelUp", 0));
			Launch.Lines("send " + Banner + " OnItemJewelUp");
			Assert.Null(GameObject.Find("UseItemConfiBoard(Clone)"));
			Launch.Lines("send \"UI Root/Camera/Panel/NoItemConfiBoard(Clone)\" OnYesButton", "wait 1");
			Assert.True(StaticVar.shopDirectOn);
			Assert.Equal("Shop", StaticVar.playStatus);
			Assert.Null(GameObject.Find("NoItemConfiBoard(Clone)"));
			Assert.NotNull(GameObject.Find("ShopContainer(Clone)"));
		}
	}
}
