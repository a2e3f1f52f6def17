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
			Launch.Fresh();
			Application.LoadLevel("gallery");
			Launch.Lines("wait 0.5");
			Assert.Equal("gallery", Application.loadedLevelName);
			Assert.Equal(2f, GameObject.Find("Item2(Clone)").transform.position.x, 3);

			Launch.Lines("touch Gallery 150 1110", "release", "wait 1");	// "Next", at the top of the screen
			Assert.Equal(0f, GameObject.Find("Item2(Clone)").transform.position.x, 3);
			Assert.Equal(-2f, GameObject.Find("Item1(Clone)").transform.position.x, 3);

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
