/*
 * Sets the catapult's reversal, speed and laser sight from the menu board and checks that each is
 * saved. It then starts mission 1 and checks that a drag turns the catapult by those settings and
 * that it carries the sight.
 */
using BakuRobo.Host;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class CatapultSettingsTests
	{
		/// <summary>
		/// The path is quoted because it has spaces, as in every send line here.
		/// </summary>
		const string Board = "\"UI Root/Camera/Panel1/CatapaltContainer(Clone)\"";

		[Fact]
		public void TurnSpeedAndLaserSightSavedAndUsedByTheCatapult()
		{
			Launch.Fresh(("UserKey", "123456789ab"), ("UserKeyStatus", 1), ("Language", "JPN"), ("LaserSight", 1), ("WorldNo", 2));
			Launch.Lines("send TitleController OnStartButton", "wait 1",
				"send \"UI Root/Camera/Panel/MenuButtonWidget\" OnMenuButton",
				"send \"UI Root/Camera/Panel/MenuButtonWidget/MenuCatapalt(Clone)\" MenuCatapaltOn",
				"send " + Board + " OnReversalButton", "send " + Board + " OnSpeed5",
				"send \"UI Root/Camera/Panel1/CatapaltContainer(Clone)/LaserSightEquipButton(Clone)\" OnEquipButton");
			Assert.Equal(1, PlayerPrefs.GetInt("TurnCatapalt"));
			Assert.Equal(5, PlayerPrefs.GetInt("CatapaltSpeed"));
			Assert.Equal(2, PlayerPrefs.GetInt("LaserSight"));
			Assert.NotNull(GameObject.Find("LaserSightIcon(Clone)"));
			Launch.Lines("send \"UI Root/Camera/Panel1/CatapaltContainer(Clone)/LaserSightEquipButton(Clone)\" OnEquipButton");
			Assert.Equal(1, PlayerPrefs.GetInt("LaserSight"));
			Assert.Null(GameObject.Find("LaserSightIcon(Clone)"));
			// The two presses before toggled the sight from 1 to 2 and back to 1; this third press
			// equips it again, so its parts are found in play.
			Launch.Lines("send \"UI Root/Camera/Panel1/CatapaltContainer(Clone)/LaserSightEquipButton(Clone)\" OnEquipButton");

			// the catapult in play: mission 1 from the stage select
			Launch.Lines("send " + Board + " OnCloseButton", "send StageController OnMissionBombButton", "wait 2",
				"send MissionController OnHajimeruButton", "wait 1", "touch Catapalt 100 100", "move 150 110");
			// a 50-pixel drag to the right at speed 5 turns 26 degrees, reversed
			Assert.Equal(334f, GameObject.Find("Catapalt").transform.rotation.eulerAngles.y, 2);
			Assert.NotNull(GameObject.Find("LaserSightParts(Clone)"));
		}
	}
}
