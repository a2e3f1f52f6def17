using BakuRobo.Host;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class CameraFadeTests
	{
		[Fact]
		public void TutorialStartsWhenTheLoadedSceneHasFadedIn()
		{
			Launch.Fresh(("UserKey", "fade"), ("UserKeyStatus", 1));
			Launch.Lines("send TitleController OnStartButton", "wait 1");
			Assert.True(StaticVar.initLoadOn);		// set by the boot, as the game does outside GamePlay
			Launch.Lines("send StageController SelectTutorial", "wait 0.5");	// the stage select fades out
			// The extra 0.1 s lands after the scene load but before its fade-in ends, and the
			// tutorial waits for that end.
			Launch.Lines("wait 0.1");
			Assert.Equal("GamePlay", Application.loadedLevelName);
			Assert.Equal("FadeIn", StaticVar.playStatus);
			Assert.Null(GameObject.Find("UI Root/Camera/Panel/TutorialPlayMessage(Clone)"));
			Launch.Lines("wait 0.5");
			Assert.Equal("TPlay", StaticVar.playStatus);		// FadeInEndProc started the tutorial
			Assert.NotNull(GameObject.Find("UI Root/Camera/Panel/TutorialPlayMessage(Clone)"));
		}
	}
}
