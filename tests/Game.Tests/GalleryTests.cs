using BakuRobo.Host;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class GalleryTests
	{
		/// <summary>The gallery scenes are started on their own (no scene of the game loads them): Next turns the viewer, the bottom buttons switch scenes.</summary>
		[Fact]
		public void GalleryTurnsToTheNextModelAndSwitchesScenes()
		{
			Launch.At("gallery");
			Assert.Contains("[dump] Gallery: Item 1", Launch.Logged("wait 0.5", "dump Gallery"));
			// Models stand 2 apart with the viewed one at 0, so Next moves Item2 from 2 to 0 and
			// Item1 to -2.
			Assert.Equal(2f, GameObject.Find("Item2(Clone)").transform.position.x, 3);

			Assert.Contains("[dump] Gallery: Item 2", Launch.Logged("touch Gallery 150 1110", "release", "wait 1", "dump Gallery"));	// "Next", at the top of the screen
			Assert.Equal(0f, GameObject.Find("Item2(Clone)").transform.position.x, 3);
			Assert.Equal(-2f, GameObject.Find("Item1(Clone)").transform.position.x, 3);

			// Each bottom button loads another scene, so the first scene's models are gone.
			Launch.Lines("touch Gallery 165 15", "release");	// "Animations", at the bottom
			Assert.Equal("gallery 2", Application.loadedLevelName);
			Assert.Null(GameObject.Find("Item1(Clone)"));
			Assert.NotNull(GameObject.Find("Animation1(Clone)"));
			Launch.Lines("touch Gallery 275 15", "release", "wait 0.1");	// "Shells"
			Assert.Equal("gallery 3", Application.loadedLevelName);
			Assert.Equal(0f, GameObject.Find("Shell1(Clone)").transform.position.x, 3);
		}
	}
}
