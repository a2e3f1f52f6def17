// Blank placeholders for the art and prefabs that a scene would hand its components: the project's
// art is not here, so each null serialized reference gets a blank object named after its field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Hosting;
using Object = UnityEngine.Object;

namespace BakuRobo.Host
{
	public static class Placeholders
	{
		/// <summary>Prefab fields whose name is not the name of the component the prefab carries (a key "Class.field" holds for that class's field only).</summary>
		static readonly Dictionary<string, string> carries = new Dictionary<string, string>
		{
			["noticeBoardObjectPrefab"] = "NoticeContainer",
			["PrivacyPolicy.yesButtonPrefab"] = "YesButton PrivacyPolicyButton",	// the policy's consent button messages its board
			["goodsBomb5Prefab"] = "GoodsBomb5 ShopButton",	// the shop's list entries: their buttons message the shop
			["goodsLaserSightPrefab"] = "GoodsLaserSight ShopButton",
			["newGameBoardPrefab"] = "NewGameBoard2",	// the board with the name input, the one that saves UserName
			["passCodeBoardPrefab"] = "DispPassCodeBoard",
			["bomb1Prefab"] = "Bomb",	// the catapult's first bomb
			["robo1Prefab"] = "Robo",	// the normal robot of the stage strings ("h")
			["buyAllWorldButtonPrefab"] = "BuyWorldButton",	// the world container's button that buys the worlds
			["pictureBookObjectPrefab"] = "RoboPictureBook",
			["settingObjectPrefab"] = "SettingContainer SettingButton",	// the settings board: its entries message SettingButton
			["languageBoardPrefab"] = "LanguageContainer",
			["userdataBoardObjectPrefab"] = "UserdataContainer",
			["catapaltBoardObjectPrefab"] = "CatapaltContainer",
			["CatapaltContainer.equipButtonPrefab"] = "LaserSightEquipButton",
			["UserdataContainer.changeNameBoardPrefab"] = "UserdataChangeNameBoard",
			// the stage-select menu's entries: each tap goes to StageSelectSelectMenu
			["StageSelectMenuButton.menuPictureBookPrefab"] = "MenuPictureBook StageSelectSelectMenu",
			["StageSelectMenuButton.menuSettingPrefab"] = "MenuSetting StageSelectSelectMenu",
			["StageSelectMenuButton.menuMailPrefab"] = "MenuMail StageSelectSelectMenu",
			["StageSelectMenuButton.menuCatapaltPrefab"] = "MenuCatapalt StageSelectSelectMenu",
			["StageSelectMenuButton.menuReturnPrefab"] = "MenuReturn StageSelectSelectMenu",
			// the play menu's entries go to SelectMenu
			["MenuButton.menuRetirePrefab"] = "MenuRetire SelectMenu",
			// the recording switch is a button of its own in both menus
			["menuRecPrefab"] = "MenuRec MenuRecButton",
			// the picture book's models, not the robots of the same field names in StageMakeController
			["RoboPictureBook.robo1Prefab"] = "PBRobo1",
			["RoboPictureBook.robo2Prefab"] = "PBRobo2",
			["RoboPictureBook.robo3Prefab"] = "PBRobo3",
			["RoboPictureBook.robo4Prefab"] = "PBRobo4",
			["RoboPictureBook.robo8Prefab"] = "PBRobo8",
			["RoboPictureBook.robo9Prefab"] = "PBRobo9",
			["RoboPictureBook.roboAPrefab"] = "PBRoboA",
			["RoboPictureBook.roboBPrefab"] = "PBRoboB",
			["RoboPictureBook.roboBbottomPrefab"] = "PBRoboBbottom",
			["RoboPictureBook.roboBmiddlePrefab"] = "PBRoboBmiddle",
			["RoboPictureBook.roboBtopPrefab"] = "PBRoboBtop",
			["RoboPictureBook.roboCPrefab"] = "PBRoboC",
			["RoboPictureBook.roboDPrefab"] = "PBRoboD",
			["RoboPictureBook.roboEPrefab"] = "PBRoboE",
			["RoboPictureBook.roboFPrefab"] = "PBRoboF",
			["RoboPictureBook.roboGPrefab"] = "PBRoboG",
			["RoboPictureBook.roboHPrefab"] = "PBRoboH",
			["RoboPictureBook.roboiPrefab"] = "PBRoboi",
			["RoboPictureBook.roboSheepPrefab"] = "PBRoboSheep",
			["RoboPictureBook.roboMoguPrefab"] = "PBRoboMogu",
			["RoboPictureBook.roboTanukiPrefab"] = "PBRoboTanuki",
			["RoboPictureBook.roboLastBossPrefab"] = "PBRoboLastBoss",
			["menuEditButtonPrefab"] = "SelectMenu",	// the pause menu's edit entry sends MenuEditOn to itself
			["helpItemMessagePrefab"] = "HelpMessage",	// the item tip is the plain help board: its yes button goes on to the next tip
			["returnButtonPrefab"] = "TutorialReturnButton",
			["returnConfiPrefab"] = "TutorialReturnConfi",
			["achievementObjectPrefab"] = "Achievement",
			["shopObjectPrefab"] = "ShopContainer",
			["missionBombButtonPrefab"] = "StageSelectMissionButton",
			// the tutorial's own robot and Bakubom, not the ones of the same field names in StageMakeController and BombMenu
			["TutorialController.robo1Prefab"] = "TPlayRobo1",
			["TutorialController.bomb8Prefab"] = "TutorialBomb8",
			["roboSheepMofuInsidePrefab"] = "RoboSheepMofu",
			["roboSheepMofuOutsidePrefab"] = "RoboSheepMofu",
			["itemConfiBoardPrefab"] = "ItemConfirmationBoard",
			["checkButtonPrefab"] = "ICBCheckButton",	// the item board's check buttons, numbered by the board
			["achievMessagePrefab"] = "AchievCompMessage",	// the achievement popup that pays its reward
			["failStageSelectButtonPrefab"] = "StageSelectButton",	// the fail board's stage select: StageSelectButton serves "Clear" and "Over"
			["blockdPrefab"] = "DiceBlock",	// the dice block of the stage strings ("d")
			["bombSwitchButtonPrefab"] = "BombSwitchButton BombSwitch",	// bomb 4's switch: its tap (OnBombSwitch) sets the bomb off
			// stage prefabs whose field is not named after their class: the gold robots (RoboGold.cs, RoboiGold.cs), Block5's finds, RoboB's three parts (split in the picture book's order, RoboInfo11-13)
			["robo1GoldPrefab"] = "RoboGold",
			["roboigoldPrefab"] = "RoboiGold",
			["Block5.blockPrefab"] = "Block",	// a block of no class of its own
			["Block5.roboPrefab"] = "Robo",
			["splitRobo1Prefab"] = "RoboBtop",
			["splitRobo2Prefab"] = "RoboBmiddle",
			["splitRobo3Prefab"] = "RoboBbottom",
			["robobTopPrefab"] = "RoboBtop",
			["robobMiddlePrefab"] = "RoboBmiddle",
			["robobBottomPrefab"] = "RoboBbottom",
			// the buttons and messages of the stage select, the shop, the recording and the achievements
			["OpenWorldContainer.noMarkPrefab"] = "ButtonNoMark",	// the world board's X: it sends OnNoMark to the board (NoMark is the play scene's)
			["missionStartMessagePrefab"] = "MissionLineMessage",	// MessageController sends it CheckCoinProc: the mission starts once the coins are in
			["tutorialButtonPrefab"] = "TutorialButton WorldButton",	// WorldButton sends SelectTutorial
			["lastBossButtonPrefab"] = "LastBossButton StageSelectMissionButton",	// it forwards OnLastBossButton
			["goodsJewelUpPrefab"] = "GoodsJewelUp ShopButton",
			["goodsEnergyUpPrefab"] = "GoodsEnergyUp ShopButton",
			["goodsInfiniteEnergyPrefab"] = "GoodsInfiniteEnergy ShopButton",
			["goodsRapidFireBombPrefab"] = "GoodsRapidFireBomb ShopButton",
			["goodsPinPointBombPrefab"] = "GoodsPinPointBomb ShopButton",
			["goodsCoin100Prefab"] = "GoodsCoin100 ShopButton",
			["goodsCoin550Prefab"] = "GoodsCoin550 ShopButton",
			["goodsCoin1400Prefab"] = "GoodsCoin1400 ShopButton",
			["goodsBomb5ENGPrefab"] = "GoodsBomb5ENG ShopButton",
			["goodsLaserSightENGPrefab"] = "GoodsLaserSightENG ShopButton",
			["goodsJewelUpENGPrefab"] = "GoodsJewelUpENG ShopButton",
			["goodsEnergyUpENGPrefab"] = "GoodsEnergyUpENG ShopButton",
			["goodsInfiniteEnergyENGPrefab"] = "GoodsInfiniteEnergyENG ShopButton",
			["goodsRapidFireBombENGPrefab"] = "GoodsRapidFireBombENG ShopButton",
			["goodsPinPointBombENGPrefab"] = "GoodsPinPointBombENG ShopButton",
			["goodsCoin100ENGPrefab"] = "GoodsCoin100ENG ShopButton",
			["goodsCoin550ENGPrefab"] = "GoodsCoin550ENG ShopButton",
			["goodsCoin1400ENGPrefab"] = "GoodsCoin1400ENG ShopButton",
			["buyCoinButtonPrefab"] = "BuyCoinButton ShopBuyCoinButton",	// the shop's Coins tab
			["menuWatchReplaysButtonPrefab"] = "MenuWatchReplaysButton WatchReplaysButton",
			["everyplayRecommendPrefab"] = "EveryplayRecommend EveryPlayRecommend",	// the fail board's recording switch
			["achievDarumaMessagePrefab"] = "AchievDarumaMessage AchievDarumaCompMessage",	// the daruma achievement's popup pays like achievMessagePrefab's
			["achievDarumaMessageENGPrefab"] = "AchievDarumaMessageENG AchievDarumaCompMessage",
		};

		/// <summary>The tags prefabs are saved with: what the scripts search for and test on contact.</summary>
		static readonly Dictionary<string, string> tags = new Dictionary<string, string>
		{
			["robo1Prefab"] = "Robo",
			["TutorialController.robo1Prefab"] = "Robo",
			["missionRobo1Prefab"] = "Robo",
			// the mission robots: DeleteDispRobo (MissionController.js.cs:1867-1891) removes them by these; MissionRobo9 and MissionRoboA count themselves as "Robo"
			["missionRobo2Prefab"] = "Robo2",
			["missionRobo3Prefab"] = "Robo3",
			["missionRobo4Prefab"] = "Robo4",
			["missionRobo8Prefab"] = "Robo8",
			["missionRobo9Prefab"] = "Robo",
			["missionRoboAPrefab"] = "Robo",
			["roboSheepPrefab"] = "Robo",
			["roboMogu1Prefab"] = "Robo",	// the moles and the tanuki's forms: the bombs hit "Robo", and the shot's end counts it
			["roboMogu2Prefab"] = "Robo",
			["roboMogu3Prefab"] = "Robo",
			["robo1TanukiPrefab"] = "Robo",
			["robo2TanukiPrefab"] = "Robo",
			["robo9TanukiPrefab"] = "Robo",
			["roboTanukiStrongPrefab"] = "Robo",
			["roboTanukiPrefab"] = "Robo",
			["roboTanukiControllerPrefab"] = "Robo",	// stays while one form gives way to the next, so the shot's end finds a robot left
			["bomb1Prefab"] = "Bomb1",	// the tutorial and the missions count the first bomb by this tag
			["bomb2Prefab"] = "Bomb2",	// what the tanukis and the other bombs test on contact
			["bomb4Prefab"] = "Bomb4",
			// the other bombs of the menu: the turn waits while anything tagged Bomb, Bomb1, Bomb4 or Bomb6 is out (PlayModeController.cs:550-554)
			["bomb3Prefab"] = "Bomb",
			["miniBomPrefab"] = "Bomb",	// bomb 3's pieces, which outlive it (Bomb3.cs:67-91)
			["bomb5Prefab"] = "Bomb",
			["bomb6Prefab"] = "Bomb6",	// the bubbles tell it apart (SorpBubble.cs:105)
			["bomb7Prefab"] = "Bomb",	// its shadows (bomb7ShadowPrefab) are found by no tag
			["generalBombPrefab"] = "Bomb",
			["dummyObjectPrefab"] = "Dummy",
			["roboSheepMofuInsidePrefab"] = "Block",
			["roboSheepMofuOutsidePrefab"] = "Block",
			["sorpBubblePrefab"] = "Bubble",
			["blowSorpBubblePrefab"] = "Block",
			["achievObjectPrefab"] = "List",	// a line of the achievement board: the board finds its lines by it to clear them
			// the shop's goods: a tab change clears the other tab's entries by this tag (ShopContainer.InitMenuProc, ShopContainer.cs:183-188)
			["goodsBomb5Prefab"] = "List",
			["goodsBomb5ENGPrefab"] = "List",
			["goodsLaserSightPrefab"] = "List",
			["goodsLaserSightENGPrefab"] = "List",
			["goodsJewelUpPrefab"] = "List",
			["goodsJewelUpENGPrefab"] = "List",
			["goodsEnergyUpPrefab"] = "List",
			["goodsEnergyUpENGPrefab"] = "List",
			["goodsInfiniteEnergyPrefab"] = "List",
			["goodsInfiniteEnergyENGPrefab"] = "List",
			["goodsRapidFireBombPrefab"] = "List",
			["goodsRapidFireBombENGPrefab"] = "List",
			["goodsPinPointBombPrefab"] = "List",
			["goodsPinPointBombENGPrefab"] = "List",
			["goodsCoin100Prefab"] = "List",
			["goodsCoin100ENGPrefab"] = "List",
			["goodsCoin550Prefab"] = "List",
			["goodsCoin550ENGPrefab"] = "List",
			["goodsCoin1400Prefab"] = "List",
			["goodsCoin1400ENGPrefab"] = "List",
			// the stage's blocks: the tags Bomb.cs:75-80 acts on and StageClear (StageMakeController.cs:615-666) removes; one that no tag names is a "Block"
			["block1Prefab"] = "Block1",	// RoboE.cs:79-81 and RoboBmiddle.cs:164 look for it
			["block2Prefab"] = "Block",
			["block3Prefab"] = "Block3",
			["block4Prefab"] = "Block",
			["block5Prefab"] = "Block5",
			["block6Prefab"] = "Block",
			["block7Prefab"] = "Block",
			["block8Prefab"] = "Block",
			["block9Prefab"] = "Block9",	// Block9.cs:36-47 re-tags it
			["blockaPrefab"] = "Blocka",	// ConsolidatedBlockProc (StageMakeController.cs:706-743) replaces them with the joined ones
			["blockaT2Prefab"] = "Blocka",
			["blockaT3Prefab"] = "Blocka",
			["blockaT4Prefab"] = "Blocka",
			["blockaT5Prefab"] = "Blocka",
			["blockaT7Prefab"] = "Blocka",
			["blockaY2Prefab"] = "Blocka",
			["blockaY3Prefab"] = "Blocka",
			["blockaY5Prefab"] = "Blocka",
			["blockbPrefab"] = "Block",
			["blockcPrefab"] = "Block",
			["blockePrefab"] = "Block",
			["blockfPrefab"] = "Block",
			["eggBlockPrefab"] = "Block",
			// the stage's robots: the tags PlayModeController.CheckRoboCount (PlayModeController.cs:693-703) counts; one whose name is none of them is a "Robo"
			["robo2Prefab"] = "Robo2",
			["robo3Prefab"] = "Robo3",
			["robo4Prefab"] = "Robo4",
			["robo8Prefab"] = "Robo8",
			["robo9Prefab"] = "Robo",
			["roboAPrefab"] = "Robo",
			["roboBPrefab"] = "Robo",
			["roboDPrefab"] = "RoboD",
			["roboEPrefab"] = "Robo",
			["roboGPrefab"] = "RoboG",
			["roboHPrefab"] = "RoboH",
			["roboiPrefab"] = "Robo",	// Block5's as well
			["roboiGoldPrefab"] = "Robo",
			["robo1GoldPrefab"] = "Robo",
			// what stage objects build, by the same rules: Block5's finds (Block5.js.cs:13-16), RoboB's and the mission's parts of RoboB, RoboE's block, the egg's robot
			["Block5.blockPrefab"] = "Block",
			["Block5.roboPrefab"] = "Robo",
			["roboigoldPrefab"] = "Robo",
			["splitRobo1Prefab"] = "RoboBTop",
			["splitRobo2Prefab"] = "Robo",
			["splitRobo3Prefab"] = "RoboBBottom",
			["robobTopPrefab"] = "RoboBTop",
			["robobMiddlePrefab"] = "Robo",
			["robobBottomPrefab"] = "RoboBBottom",
			["roboEBlockPrefab"] = "Robo",
			["roboFPrefab"] = "Robo",
			["pinPointBombPrefab"] = "PinPointBomb",	// the turn waits while one falls
			["blockdPrefab"] = "DiceBlock",	// the catapult counts each shot down on the dice by it; the bombs test it on contact
		};

		/// <summary>Prefab content that is data, not art: the numbers set on prefabs in the editor.</summary>
		static readonly Dictionary<string, Action<GameObject>> content = new Dictionary<string, Action<GameObject>>
		{
			// the world buttons of the stage select, each its world's WorldButton
			["world1ObjectPrefab"] = go => go.AddComponent<WorldButton>().worldNo = 1,
			["world2ObjectPrefab"] = go => go.AddComponent<WorldButton>().worldNo = 2,
			["world3ObjectPrefab"] = go => go.AddComponent<WorldButton>().worldNo = 3,
			["world4ObjectPrefab"] = go => go.AddComponent<WorldButton>().worldNo = 4,
			["world5ObjectPrefab"] = go => go.AddComponent<WorldButton>().worldNo = 5,
			["world6ObjectPrefab"] = go => go.AddComponent<WorldButton>().worldNo = 6,
			// the stage pages: world 1 has 10 stages, world 2 15, the others 25; each stage a StageSelectBomb "Stage<n>"
			["page0ObjectPrefab"] = go => Stages(go, 10),
			["page1ObjectPrefab"] = go => Stages(go, 15),
			["page2ObjectPrefab"] = go => Stages(go, 25),
			// the bomb menu's buttons, each its bomb's BombButton, found again by their tag
			["bomb1MenuButtonPrefab"] = go => BombButton(go, 1),
			["bomb2MenuButtonPrefab"] = go => BombButton(go, 2),
			["bomb3MenuButtonPrefab"] = go => BombButton(go, 3),
			["bomb4MenuButtonPrefab"] = go => BombButton(go, 4),
			["bomb5MenuButtonPrefab"] = go => BombButton(go, 5),
			["bomb6MenuButtonPrefab"] = go => BombButton(go, 6),
			["bomb7MenuButtonPrefab"] = go => BombButton(go, 7),
			// mole 2 notices a bomb through a trigger (OnTriggerEnter) and turns it off while it jumps
			["roboMogu2Prefab"] = go => go.AddComponent<Collider>().isTrigger = true,
			// the normal robot's points (the prefab's number is not here: 100 stands for it)
			["robo1Prefab"] = go => { if (go.GetComponent<Robo>() != null) go.GetComponent<Robo>().scorePoint = 100; go.AddComponent<Collider>(); },
			// the block's points (10 stands for the prefab's), and the colliders Bakubom's blast finds the blocks and robots by
			["block1Prefab"] = go => { go.GetComponent<Block1>().scorePoint = 10; go.AddComponent<Collider>(); },
			// the bonus jewels, each flying to its place in the row (JewelMoveEnd saves the row)
			["jewel1Prefab"] = go => go.AddComponent<Jewel>().jewelNo = 1,
			["jewel2Prefab"] = go => go.AddComponent<Jewel>().jewelNo = 2,
			["jewel3Prefab"] = go => go.AddComponent<Jewel>().jewelNo = 3,
			["jewel4Prefab"] = go => go.AddComponent<Jewel>().jewelNo = 4,
			["jewel5Prefab"] = go => go.AddComponent<Jewel>().jewelNo = 5,
			// the achievement popups: their clip plays from the start and its animation event calls FinishMessage at its end, which pays the reward
			["achievMessagePrefab"] = go => go.AddComponent<ClipEndEvent>().function = "FinishMessage",
			["achievDarumaMessagePrefab"] = go => go.AddComponent<ClipEndEvent>().function = "FinishMessage",
			["achievDarumaMessageENGPrefab"] = go => go.AddComponent<ClipEndEvent>().function = "FinishMessage",
		};

		/// <summary>The blocks and robots of a stage (and the dice), each with the collider a blast finds it by (Bakubom's, Block3's and bomb 7's OverlapSphere; DiceBlock answers BlastDamage): block1's and robo1's come with their points above.</summary>
		static readonly HashSet<string> solid = new HashSet<string>((
			"block2 block3 block4 block5 block6 block7 block8 block9 blocka blockaT2 blockaT3 blockaT4 blockaT5 blockaT7 blockaY2 blockaY3 blockaY5 blockb blockc blocke blockf eggBlock blockd " +
			"robo3 robo4 robo2 robo8 robo9 roboA roboB roboD roboE roboG roboH roboi roboiGold robo1Gold " +
			"Block5.block Block5.robo roboigold splitRobo1 splitRobo2 splitRobo3 robobTop robobMiddle robobBottom roboEBlock roboF " +
			"missionRobo1 missionRobo2 missionRobo3 missionRobo4 missionRobo8 missionRobo9 missionRoboA").Split(' ').Select(f => f + "Prefab"));

		/// <summary>
		/// The tag is what the menu finds its buttons by. Fill is called here because this
		/// AddComponent happens outside Make, which fills only the components it carries.
		/// </summary>
		static void BombButton(GameObject button, int bombNo)
		{
			button.tag = "BombMenuButton";
			BombButton b = button.AddComponent<BombButton>();
			b.bombNo = bombNo;
			Fill(b);
		}
		/// <summary>
		/// The page must already hold children "Stage1" to "Stage&lt;count&gt;"; a missing one
		/// makes Find return null and the line throw. Stage numbers start at 1.
		/// </summary>
		static void Stages(GameObject page, int count)
		{
			for (int n = 1; n <= count; n++) page.transform.Find("Stage" + n).gameObject.AddComponent<StageSelectBomb>().selectStageNo = n;
		}

		/// <summary>
		/// One placeholder per field key and requested type, so every component asking for the same
		/// field as the same type shares it. The same key asked as GameObject and as a component
		/// type makes two entries.
		/// </summary>
		static readonly Dictionary<(string, Type), Object> made = new Dictionary<(string, Type), Object>();

		/// <summary>
		/// Each Start calls this, so a new launch builds new placeholders rather than reusing the
		/// last launch's.
		/// </summary>
		public static void Reset() => made.Clear();

		/// <summary>Gives every null serialized reference of the component a placeholder.</summary>
		public static void Fill(Component c)
		{
			// Walks up through base classes and stops at the engine's own types, so inherited game
			// fields are filled and engine fields never are.
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only fields the serializer would set from a scene are filled: public, not
					// [NonSerialized], not readonly. Private fields are left alone even with
					// [SerializeField].
					if (!f.IsPublic || f.IsNotSerialized || f.IsInitOnly) continue;
					// Only null references are replaced. The "Class.field" key is used only when
					// carries lists it; otherwise the bare field name is the key. So a
					// "Class.field" entry in tags, content or solid takes effect only if carries
					// has the same key.
					if (typeof(Object).IsAssignableFrom(f.FieldType) && (Object)f.GetValue(c) == null)
						f.SetValue(c, Make(carries.ContainsKey(t.Name + "." + f.Name) ? t.Name + "." + f.Name : f.Name, f.FieldType));
				}
		}

		static Object Make(string field, Type type)
		{
			if (made.TryGetValue((field, type), out Object o)) return o;
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				// a prefab is named as its class would be: shopContainerPrefab is ShopContainer, its clone "ShopContainer(Clone)"
				string name = field.Substring(field.IndexOf('.') + 1);
				// The suffix match ignores case, and "Prefab" is 6 characters. world1ObjectPrefab
				// gives World1Object; Block5.roboPrefab gives robo, and carries then maps the key
				// to "Robo".
				name = name.EndsWith("Prefab", StringComparison.OrdinalIgnoreCase) ? name.Substring(0, name.Length - 6) : name;
				// A field named only "Prefab" leaves the name empty, and name[0] throws unless
				// carries lists the key.
				if (!carries.TryGetValue(field, out string cls)) cls = char.ToUpperInvariant(name[0]) + name.Substring(1);
				string[] classes = cls.Split(' ');	// "Name Class ...": named after the first; each name that is a game class is carried
				GameObject go = Engine.Asset(classes[0]);
				if (tags.TryGetValue(field, out string tag)) go.tag = tag;	// a "Class.field" prefab has only what is listed under that key
				// The entry is made before the carried components are filled. A component that
				// asks for the same field and type again gets this object instead of building
				// another without end; a component type gets null during that time.
				made[(field, type)] = type == typeof(GameObject) ? go : null;
				foreach (string each in classes)
				{
					Type carried = Engine.TypeByName(each);
					// A name that is no game class, or an abstract one, only names the object
					// ("Block" for Block5.blockPrefab). Each carried component is filled in turn,
					// which can build further placeholders.
					if (carried != null && carried.Assembly != typeof(Object).Assembly && !carried.IsAbstract) Fill(go.AddComponent(carried));
				}
				// The collider and content come after the carried components, so content can rely
				// on them. block1Prefab's entry reads the Block1 that its default name carries.
				if (solid.Contains(field)) go.AddComponent<Collider>();
				if (content.TryGetValue(field, out Action<GameObject> fill)) fill(go);
				if (typeof(Component).IsAssignableFrom(type))
				{
					// A Transform request gets the object's transform. Any other component type is
					// reused if carried, else added, and engine types are not filled.
					Component comp = type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
					if (comp.GetType().Assembly != typeof(Object).Assembly) Fill(comp);
					made[(field, type)] = comp;
					return comp;
				}
				return go;
			}
			// Other assets go through a parameterless constructor, or are made uninitialized with
			// no constructor run. They are named after the field key.
			Object asset = type.GetConstructor(Type.EmptyTypes) != null ? (Object)Activator.CreateInstance(type) : (Object)RuntimeHelpers.GetUninitializedObject(type);
			asset.name = field;
			return made[(field, type)] = asset;
		}
	}

	/// <summary>A popup's clip with an animation event at its end: the clip plays when the popup appears, then the event calls the function.</summary>
	public class ClipEndEvent : MonoBehaviour
	{
		/// <summary>
		/// Content sets this in the same call that adds the component, so it is in place before
		/// Start waits 3 s and sends it.
		/// </summary>
		public string function;
		// the clip's length is art that is not here: 3 s stands for it, past the stamp and its effect that AchievController.DispAchievMessage puts on the popup
		System.Collections.IEnumerator Start() { yield return new WaitForSeconds(3); SendMessage(function); }
	}
}
