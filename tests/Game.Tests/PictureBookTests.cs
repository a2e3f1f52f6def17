/*
 * Opens the robot picture book from the menu and checks that only robots with saved info are named
 * and lit. It also checks that the new mark clears once a robot's detail page is opened and that
 * paging moves to the next panels. The Label and BodyColour helpers read the UI label text and the
 * Body renderer colour of the spawned models.
 */
using BakuRobo.Host;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

namespace BakuRobo.Tests
{
	public class PictureBookTests
	{
		static string Label(GameObject board, string path) => ((UILabel)board.transform.Find(path).GetComponent(typeof(UILabel))).text;
		/// <summary>
		/// The colour is read from the Body child's renderer material, which is white for a known
		/// robot and black for an unknown one in the checks below.
		/// </summary>
		static Color BodyColour(string model) => ((Renderer)GameObject.Find(model).transform.Find("Body").GetComponent(typeof(Renderer))).material.color;

		[Fact]
		public void UnknownRobotsHiddenAndNewMarkClearedOnDetailPage()
		{
			// RoboInfo1 at 1 shows the new mark, and opening that robot's details raises it to 2,
			// as the checks after the first detail page show.
			Launch.Fresh(("UserKey", "u1"), ("UserKeyStatus", 1), ("Language", "JPN"), ("RoboInfo1", 1), ("RoboInfo2", 2));
			Launch.Lines("send TitleController OnStartButton", "wait 1", "send \"UI Root/Camera/Panel/MenuButtonWidget\" OnMenuButton",
				"send \"UI Root/Camera/Panel/MenuButtonWidget/MenuPictureBook(Clone)\" MenuPictureBookOn");
			GameObject book = GameObject.Find("UI Root/Camera/Panel1/RoboPictureBook(Clone)");
			Assert.Equal("エメラルドR型", Label(book, "RoboPanel1/NameLabel"));
			Assert.Equal("?????", Label(book, "RoboPanel3/NameLabel"));
			Assert.NotNull(GameObject.Find("NewLabel(Clone)"));
			Assert.Equal(Color.white, BodyColour("PBRobo1(Clone)"));
			Assert.Equal(Color.black, BodyColour("PBRobo2(Clone)"));	// slot 3, never met

			Launch.Lines("send \"UI Root/Camera/Panel1/RoboPictureBook(Clone)\" OnRoboPanelButton1");
			Assert.Null(GameObject.Find("NewLabel(Clone)"));
			Assert.Equal(2, PlayerPrefs.GetInt("RoboInfo1"));
			Assert.Equal("エメラルドR型", Label(book, "DetailPage(Clone)/DetailRoboName"));

			// back to the list and the second robot's details: one detail page stands
			Launch.Lines("send \"UI Root/Camera/Panel1/RoboPictureBook(Clone)\" OnDetailPage", "send \"UI Root/Camera/Panel1/RoboPictureBook(Clone)\" OnRoboPanelButton2");
			// Going back and opening a second robot replaces the detail page instead of stacking
			// another one.
			Assert.Single(Engine.AllObjects(), g => g.name == "DetailPage(Clone)");
			Launch.Lines("send \"UI Root/Camera/Panel1/RoboPictureBook(Clone)\" OnDetailPage",
				"send \"UI Root/Camera/Panel1/RoboPictureBook(Clone)\" OnRightButton");
			Assert.Equal("2/6", Label(book, "Page"));
			// Page 2 starts at No.5, so the list shows four robots a page across six pages.
			Assert.Equal("No.5", Label(book, "RoboPanel1/NoLabel"));
			Assert.Equal("?????", Label(book, "RoboPanel1/NameLabel"));
			Assert.Null(GameObject.Find("NewLabel(Clone)"));
		}
	}
}
