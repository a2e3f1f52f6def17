/*
 * Drives the game's own code through the host in four tests: a title coroutine that resumes after
 * a timed wait, a camera fade that must finish before the scene loads, coins written to the save
 * file and read back on a new start, and a generator coroutine run to its last step. Each test
 * begins with Launch.Fresh, which writes the save file and starts at the title.
 */
using BakuRobo.Host;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

namespace BakuRobo.Tests
{
	/// <summary>The engine stand-in and the runtime replacements, seen through the game's own code.</summary>
	public class EngineTests
	{
		[Fact]
		public void TitleLogoCoroutineGoesOnAfterItsWait()
		{
			Launch.Fresh();
			// DispTitleLogo started in frame 1 (t = 1/32 s), then waits 0.4 s: frame 14 is the first at or past 0.43 s
			Assert.NotNull(GameObject.Find("LogoRobo(Clone)"));
			// Eleven frames stop one frame short of the resume, so the single frame after them
			// must create the second logo; the pair of asserts pins the resume to that exact
			// frame.
			GameHost.Frames(11);
			Assert.Null(GameObject.Find("LogoBaku(Clone)"));
			GameHost.Frames(1);
			Assert.NotNull(GameObject.Find("LogoBaku(Clone)"));
		}

		[Fact]
		public void MessageToTheMainCameraFadesItOutBeforeTheSceneChanges()
		{
			Launch.Fresh();
			Launch.Lines("send TitleController OnRecordedDescriptionButton", "wait 0.25");
			float alpha = ((CameraFade)GameObject.Find("Main Camera").GetComponent(typeof(CameraFade))).alpha;
			// At 0.25 s the fade is only partly done and the title is still loaded; by 0.55 s the
			// load has happened.
			Assert.InRange(alpha, 0.4f, 0.7f);
			Assert.Equal("Title", Application.loadedLevelName);
			Launch.Lines("wait 0.3");
			Assert.Equal("GamePlay", Application.loadedLevelName);
			Assert.Equal("TPlay", StaticVar.callType);
		}

		[Fact]
		public void CoinsSavedByTheGameAreReadBackFromTheFile()
		{
			Launch.Fresh(("Coin", 20));
			StaticCoin.SubtractCoin(5);
			// Starting again reads the file back: 20 written by Fresh, less 5, gives 15.
			GameHost.Start();
			Assert.Equal(15, StaticVar.coinCount);
		}

		[Fact]
		public void CompiledCoroutineRunsToItsEnd()
		{
			Launch.Fresh();
			var mc = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));
			mc.StartCoroutine(new MessageController.LastBossClearGenerator(mc).GetEnumerator());
			// No wait comes before this assert, so the coroutine's first step must already have
			// run inside StartCoroutine.
			Assert.NotNull(GameObject.Find("LastBossFangLeft(Clone)"));
			Launch.Lines("wait 2.1");
			Assert.Null(GameObject.Find("LastBossFangLeft(Clone)"));
			Assert.Null(GameObject.Find("LastBossFangRight(Clone)"));
		}
	}
}
