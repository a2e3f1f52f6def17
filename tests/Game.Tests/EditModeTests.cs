using BakuRobo.Host;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class EditModeTests
	{
		/// <summary>From the debug title to the editor: place, remove, a 2x2 robot, switch stage, play the edited stage, exit to the title.</summary>
		[Fact]
		public void EditorPlacesRemovesSavesAndPlaysTheStage()
		{
			Launch.Fresh(("UserKey", "abc"), ("UserKeyStatus", 1));
			Launch.Lines("send TitleController OnStartButton", "wait 1");
			StaticVar.debugOn = true;	// the debug build's switches: its pause menu has the stage editor, on stage group P
			StaticVar.debugStageGroup = "P";
			Launch.Lines("send World1Object(Clone) OnWorldButton",
				"send \"UI Root/Camera/Panel/Page0Object(Clone)/Stage1\" SelectStageOn", "wait 1",
				"send MenuButtonWidget OnMenuButton", "send SelectMenu(Clone) MenuEditOn", "wait 1");
			Assert.Equal("EditMode", Application.loadedLevelName);
			Assert.Equal("1-1", GameObject.Find("UI Root/Camera/Panel/Stage").GetComponent<UILabel>().text);

			Launch.Lines("touch \"SelectMark(Clone)#0\" 100 500", "release", "touch \"SelectMark(Clone)#12\" 100 500", "release");	// Block1, chosen by the palette's start
			Assert.Equal(new[] { 1, 1 }, new[] { StaticVar.blockStageData[0], StaticVar.blockStageData[12] });	// the marks stand in rows of 9: #12 is row 1, column 3
			Launch.Lines("touch \"SelectMark(Clone)#0\" 100 500", "release");	// the mark over a placed block removes it
			Assert.Equal(0, StaticVar.blockStageData[0]);

			Launch.Lines("send EditSelectButton OnEditSelect", "send EditRoboContainer(Clone) OnRobo4", "touch SelectMark(Clone) 100 500", "release");
			// One touch of a 2x2 robot fills four cells with 4 to 7: cells 0 and 1 in row 0, and 9
			// and 10 (0 + 9, 1 + 9) in row 1.
			Assert.Equal(new[] { 4, 5, 6, 7 }, new[] { StaticVar.roboStageData[0], StaticVar.roboStageData[1], StaticVar.roboStageData[9], StaticVar.roboStageData[10] });

			Launch.Lines("send EditMenuButton OnEditMenu", "send EditMenuContainer(Clone) OnStageSelectButton", "send StageSelectContainer(Clone) OnStage2");
			// Keys read as kind, stage, group and cell: Robo1P10 holds stage 1's robot value at
			// cell 10 on group P, here 7.
			Assert.Equal(7, PlayerPrefs.GetInt("Robo1P10"));	// stage 1 saved on leaving it
			Assert.Equal(1, PlayerPrefs.GetInt("Block1P12"));
			Assert.Equal("1-2", GameObject.Find("UI Root/Camera/Panel/Stage").GetComponent<UILabel>().text);
			// Switching to stage 2 fills the grid from stage 2's own save, so the 2x2 robot of
			// stage 1 is gone.
			Assert.Equal(0, StaticVar.roboStageData[0]);

			Launch.Lines("send EditRoboContainer(Clone) OnRobo1", "touch SelectMark(Clone) 100 500", "release",
				"send EditMenuButton OnEditMenu", "send EditMenuContainer(Clone) OnPlayButton", "wait 1");
			Assert.Equal("GamePlay", Application.loadedLevelName);
			Assert.Equal("Edit", StaticVar.callType);
			// Play saves the edited stage 2 first, so GamePlay builds it from Robo2P0.
			Assert.Equal(1, PlayerPrefs.GetInt("Robo2P0"));
			Assert.Equal(1, StaticVar.roboStageData[0]);	// the edited stage 2, built from the saved data
			Assert.NotNull(GameObject.Find("Robo(Clone)"));

			Launch.Lines("send MenuButtonWidget OnMenuButton", "send SelectMenu(Clone) MenuEditOn", "wait 1",
				"send EditMenuButton OnEditMenu", "send EditMenuContainer(Clone) OnExitButton", "wait 1");
			Assert.Equal("Title", Application.loadedLevelName);
			// Leaving the editor for the title keeps what was saved.
			Assert.Equal(1, PlayerPrefs.GetInt("Robo2P0"));
		}
	}
}
