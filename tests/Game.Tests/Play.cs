using System.Linq;
using UnityEngine;

namespace BakuRobo.Tests
{
	/// <summary>A returning player at a stage: Title, StageSelect, the world's page, the stage's bomb, as the player taps them.</summary>
	static class Play
	{
		public static void Stage(int world, int stage, params (string key, object value)[] saved)
		{
			// a returning player of this version (user key made), help tips already seen
			Launch.Fresh(new (string, object)[] { ("UserKey", "j3-player"), ("UserKeyStatus", 1), ("HelpTips", "2222222222"), ("VersionNo", 212) }.Concat(saved).ToArray());
			Launch.Lines("send TitleController OnStartButton", "wait 2",
				"send World" + world + "Object(Clone) OnWorldButton", "wait 1",
				"send Stage" + stage + " SelectStageOn", "wait 3");
		}

		/// <summary>Touch the Catapalt, pull back, let go: a bomb leaves the "Bomb" pool.</summary>
		public static void Fire() => Launch.Lines("touch Catapalt 100 300", "move 100 280", "release");

		/// <summary>The shot bomb hits the object (what the physics engine would report), then the turn runs out.</summary>
		public static void Hit(string target, float wait = 2) => Launch.Lines("collide \"BombPool/Bomb(Clone)\" " + target, "wait " + wait);

		public static GameObject Bomb => GameObject.Find("BombPool/Bomb(Clone)");
	}
}
