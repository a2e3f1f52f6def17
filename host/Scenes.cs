// The scene table: each scene as the root objects that the game's scripts look up by name, path
// and tag, with the components the scripts cast from them. Nothing that no script looks up is made.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;

namespace BakuRobo.Host
{
	public static class Scenes
	{
		public static void Register()
		{
			Engine.scenes["Title"] = Title;
			Engine.scenes["StageSelect"] = StageSelect;
			Engine.scenes["GamePlay"] = GamePlay;
			Engine.scenes["EditMode"] = EditMode;
			// gallery_script's buttons switch between these three; they hold the same viewer, only their models (art) differ
			Engine.scenes["gallery"] = () => Gallery("Item");
			Engine.scenes["gallery 2"] = () => Gallery("Animation");
			Engine.scenes["gallery 3"] = () => Gallery("Shell");
		}

		/// <summary>Makes the object at the path (and the parents it lacks) with a tag and components; scripts' serialized references get placeholders.</summary>
		static GameObject Make(string path, string tag, params Type[] components)
		{
			GameObject go = null;
			Transform parent = null;
			foreach (string part in path.Split('/'))
			{
				Transform t = parent == null ? null : parent.Find(part);
				if (t == null && parent == null) { GameObject root = GameObject.Find(part); t = root == null ? null : root.transform; }
				if (t == null)
				{
					t = new GameObject(part).transform;
					if (parent != null) t.parent = parent;
				}
				parent = t;
				go = t.gameObject;
			}
			if (tag != null) go.tag = tag;
			foreach (Type type in components) Placeholders.Fill(go.AddComponent(type));
			return go;
		}
		static GameObject Make(string path, params Type[] components) => Make(path, null, components);

		/// <summary>A kept singleton: made by the first scene that has it; later scenes find the one kept by DontDestroyOnLoad.</summary>
		static void Once(string name, params Type[] components)
		{
			if (GameObject.Find(name) == null) Make(name, components);
		}

		/// <summary>The managers every game scene uses (each Awake keeps itself across loads and destroys a second copy).</summary>
		static void Managers()
		{
			Once("ApplicationController", typeof(ApplicationController));
			Once("MessageController", typeof(MessageController));
			Once("EffectController", typeof(EffectController));
			Once("SoundEffectController", typeof(SoundEffectController), typeof(AudioSource));
			Once("BGMController", typeof(BGMController), typeof(AudioSource));
			Once("AchievController", typeof(AchievController));
		}

		static void Title()
		{
			Managers();
			Make("Main Camera", "MainCamera", typeof(Camera), typeof(AspectCamera), typeof(CameraFade));
			Make("SubCamera", typeof(AspectCamera));
			Make("UI Root/Camera", typeof(Camera), typeof(AspectCamera));
			Make("UI Root/Camera/Panel/VersionLabel");
			Make("Directional light", typeof(Light));	// MessageController.InitProc reads it on every load
			Make("StaticVar", typeof(StaticVar));	// its Awake sets the launch's odds (jewel 10%, energy 5%) and the stars' scores
			Make("TitleController", typeof(TitleController));
		}

		static void StageSelect()
		{
			Managers();
			Make("Main Camera", "MainCamera", typeof(Camera), typeof(AspectCamera), typeof(CameraFade));
			Make("EffectCamera", typeof(AspectCamera));
			Make("UI Root/Camera", typeof(Camera), typeof(AspectCamera));
			Make("UI Root/Camera/Panel/MenuButtonWidget", typeof(StageSelectMenuButton), typeof(StageSelectSelectMenu));	// StageSelectSelectMenu: what the menu's buttons message
			Make("UI Root/Camera/Panel/MenuButtonWidget/MenuButton", typeof(Collider));
			Make("UI Root/Camera/Panel/MenuButtonWidget/MenuButton/Background", typeof(UISprite));
			Make("UI Root/Camera/Panel/MenuButtonWidget/MenuButton/BGBG", typeof(UISprite));
			Make("UI Root/Camera/Panel/MenuButtonWidget/MenuButton/Label", typeof(UILabel));
			Make("UI Root/Camera/Panel1/CoinWidget", typeof(TopInfoStageSelectCoin));	// its OnCoinButton is the tap on the coin widget
			Make("UI Root/Camera/Panel1/CoinWidget/CoinLabel", typeof(UILabel));
			Make("UI Root/Camera/Panel2");
			Make("EarthPlane");
			Make("Directional light", typeof(Light));
			Make("StageController", typeof(StageController));	// last: its Start drives the scene once the others are set
		}

		static void GamePlay()
		{
			Managers();
			Make("Main Camera", "MainCamera", typeof(Camera), typeof(AspectCamera), typeof(CameraFade));
			Make("EffectCamera", typeof(Camera), typeof(AspectCamera));
			Make("UI Root/Camera", typeof(Camera), typeof(AspectCamera));
			Make("UI Root/Camera/Panel0");
			Make("UI Root/Camera/Panel/TopInfo/StageTitle", typeof(UILabel));
			Make("UI Root/Camera/Panel/TopInfo/StageBG");
			Make("UI Root/Camera/Panel/TopInfo/Stage", typeof(UILabel));
			Make("UI Root/Camera/Panel/TopInfo/ScoreBG");
			Make("UI Root/Camera/Panel/TopInfo/ScoreTitle", typeof(UILabel));
			Make("UI Root/Camera/Panel/TopInfo/Score", typeof(UILabel));
			Make("UI Root/Camera/Panel/TopInfo/MissionBG");
			Make("UI Root/Camera/Panel/TopInfo/MissionTitle", typeof(UILabel));
			Make("UI Root/Camera/Panel/TopInfo/MissionNo", typeof(UILabel));
			Make("UI Root/Camera/Panel/TopInfo/CoinSprite", typeof(TopInfoCoin));	// MessageController sends it StartScaleUpAnime
			Make("UI Root/Camera/Panel/TopInfo/CoinCount", typeof(UILabel));
			Make("UI Root/Camera/Panel/TopInfo/ShareCamera", typeof(ShareCameraButton));	// the camera button at the path PlayModeController knows
			Make("UI Root/Camera/Panel/MsgReady", typeof(UISprite));
			Make("UI Root/Camera/Panel/MenuButtonWidget", typeof(MenuButton), typeof(SelectMenu));	// SelectMenu: what the menu's buttons message
			Make("UI Root/Camera/Panel/MenuButtonWidget/MenuButton", typeof(Collider));
			Make("UI Root/Camera/Panel/MenuButtonWidget/MenuButton/Background", typeof(UISprite));
			Make("UI Root/Camera/Panel1");
			Make("UI Root/Camera/Panel2");
			Make("UI Root/Camera2", typeof(AspectCamera));
			Make("UI Root/Camera2/Panel5");
			Make("Directional light", typeof(Light));
			// the walls PlayModeController colours; robots turn back on touching a "Wall"
			Make("BG/TopWall", "Wall", typeof(MeshRenderer));
			Make("BG/RightWall", "Wall", typeof(MeshRenderer));
			Make("BG/LeftWall", "Wall", typeof(MeshRenderer));
			Make("BG/BottomWall", "Wall", typeof(MeshRenderer));
			Make("Border", "Border", typeof(BorderBlock));
			// touched by the player; stands where Catapalt puts itself back on a replay
			Make("Catapalt", "Catapalt", typeof(Catapalt), typeof(Collider), typeof(Animation)).transform.position = new Vector3(6f, 0.8f, -17f);
			Make("Catapalt/Armature/Root/RightFin");
			Make("Catapalt/Armature/Root/LeftFin");
			// known to the scripts by tag only: the bar dragged to move Catapalt, the ground a pin-point bomb lands on
			Make("SlideBar", "SlideBar", typeof(Collider));
			Make("Floor", "Floor");
			Make("Energy", typeof(Energy));
			for (int i = 1; i <= 10; i++) Make("Energy/Energy" + i.ToString("00"), typeof(MeshRenderer));
			Make("PowerMeter", typeof(PowerMeter));
			for (int i = 1; i <= 10; i++) Make("PowerMeter/PowerMeter" + i, typeof(MeshRenderer));
			Make("BombMenu", "BombMenu", typeof(BombMenu));
			Make("EveryplayThumbnail", typeof(EveryplayThumbnail));
			Make("EveryplayThumbnail/EveryplayThumbnailObject", typeof(Collider));
			Make("MissionController", typeof(MissionController));
			Make("TutorialController", typeof(TutorialController));	// its Start (tutorial energy) must come before PlayModeController's
			Make("GameController", typeof(PlayModeController), typeof(StageMakeController));	// last: PlayModeController.Start drives the scene
		}

		static void EditMode()
		{
			Managers();
			Make("Main Camera", "MainCamera", typeof(Camera));
			Make("UI Root/Camera", typeof(Camera));
			Make("UI Root/Camera/Panel/Stage", typeof(UILabel));
			// the edit screen's own buttons: no prefab holds them, EditSelectButton.Start opens the block palette
			Make("UI Root/Camera/Panel/EditMenuButton", typeof(EditMenuButton));
			Make("UI Root/Camera/Panel/EditSelectButton", typeof(EditSelectButton));
			Make("Directional light", typeof(Light));
			// coloured by EditModeController in the debug stage group "Q"
			Make("Wall/TopWall", typeof(MeshRenderer));
			Make("Wall/RightWall", typeof(MeshRenderer));
			Make("Wall/LeftWall", typeof(MeshRenderer));
			Make("Wall/BottomWall", typeof(MeshRenderer));
			Make("GameController", "GameController", typeof(EditModeController), typeof(StageMakeController));	// SelectMark finds it by tag
		}

		static void Gallery(string models)
		{
			// the scene's list of models (serialized data, no placeholder fills a plain class): three blank models
			Make("Gallery", typeof(gallery_script)).GetComponent<gallery_script>().gallery_items = new[] { 1, 2, 3 }
				.Select(n => new gallery_item { name = models + " " + n, model = Engine.Asset(models + n).transform }).ToArray();
		}
	}
}
