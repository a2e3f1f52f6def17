using BakuRobo.Host;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class HelpTipsTests
	{
		static readonly string[] PlayStage22 = { "send TitleController OnStartButton", "wait 1", "send World2Object(Clone) OnWorldButton",
			"send \"UI Root/Camera/Panel/Page1Object(Clone)/Stage12\" SelectStageOn", "wait 3" };

		/// <summary>Stage 22 with mission 1 open: the item tip first (saved as seen), then the mission tip, whose button starts the mission; the seen tip stays away after a restart.</summary>
		[Fact]
		public void FirstPlayShowsTipsSavesThemAndMissionTipStartsTheMission()
		{
			// Stage12 on the second page of world 2 is stage 22 overall.
			Launch.Fresh(("UserKey", "abc"), ("UserKeyStatus", 1), ("ClearStage1", 10), ("ClearStage2", 11), ("OpenWorld", "1100000000"),
				("Mission", "1000"), ("HelpTips", "0000000200"), ("Coin", 50), ("VersionNo", 212));
			Launch.Lines(PlayStage22);
			Assert.Equal(22, StaticVar.stageNo);
			Assert.Equal("Help", StaticVar.playStatus);
			Assert.NotNull(GameObject.Find("HelpMessage(Clone)"));	// the item tip (DispHelpItemMessage)
			Assert.Equal("0000021200", PlayerPrefs.GetString("HelpTips"));	// item tip seen, mission tip pending

			Launch.Lines("send HelpMessage(Clone) OnYesButton", "wait 1.5");
			Assert.NotNull(GameObject.Find("HelpMissionMessage(Clone)"));
			Launch.Lines("send HelpMissionMessage(Clone) OnMissionButton", "wait 1");
			Assert.Equal(1, StaticVar.missionNo);
			Assert.Equal(22, StaticVar.returnStageNo);
			Assert.True(StaticVar.missionOn);
			Assert.NotNull(GameObject.Find("MissionBoard(Clone)"));

			// A restart keeps the saved prefs, so the tip string written above decides what shows.
			Launch.Restart();
			Launch.Lines(PlayStage22);
			Assert.Null(GameObject.Find("HelpMessage(Clone)"));	// not shown again
			// Digit 5, counting from 0, of "0000021200" is the 2 written when the item tip was
			// seen.
			Assert.Equal(2, StaticVar.helpTipsDataTbl[5]);
			Assert.NotNull(GameObject.Find("HelpMissionMessage(Clone)"));	// the mission tip comes back while the mission is open
		}
	}
}
