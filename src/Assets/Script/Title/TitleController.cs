/*
 * Runs the title screen. Awake gives the main, sub and UI cameras a 9:16 aspect value. Start then
 * settles the display language, places the start button, plays the timed logo sequence and spawns
 * a 3D robot. The button handlers form a small state machine held in StaticVar.playStatus, which
 * moves from "Title" to "NewGame" and "Privacy", or from "Title" to "InputPass"; most handlers
 * first check the state they expect. Other objects are reached by name through SendMessage, and
 * scenes change through Application.LoadLevel. The reset handler deletes saved PlayerPrefs entries
 * and asks ApplicationController to load data again.
 */
using UnityEngine;
using System.Collections;

public class TitleController : MonoBehaviour
{
	public GameObject logoBakuPrefab;
	public GameObject logoRoboPrefab;
	public GameObject logoBoPrefab;
	public GameObject logoTitlePrefab;
	public GameObject titlelogoBombPrefab;
	public GameObject startButtonPrefab;
	public GameObject newGameButtonPrefab;
	public GameObject inheritingButtonPrefab;
	public GameObject debugButtonPrefab;
	public GameObject debug2ButtonPrefab;
	public GameObject resetButtonPrefab;
	public GameObject dataConvertButtonPrefab;
	public GameObject robo2Prefab;
	
	/// <summary>
	/// Handles to spawned objects, kept so later handlers can destroy them. A debug button handle
	/// stays null outside development builds, so every destroy is guarded by a null check.
	/// </summary>
	private GameObject startButton = null;
	private GameObject newGameButton = null;
	private GameObject inheritingButton = null;
	private GameObject debugButton = null;
	private GameObject debug2Button = null;
	private GameObject resetButton = null;
	private GameObject dataConvertButton = null;
	private GameObject titlelogoBomb = null;
	private GameObject logoBaku = null;
    private GameObject logoRobo = null;
    private GameObject logoBo = null;
    private GameObject logoTitle = null;
	private GameObject robo2 = null;
	/// <summary>
	/// Parent for every spawned UI element. It is found once in Awake.
	/// </summary>
	private GameObject panel;
	/// <summary>
	/// Scratch loop index and PlayerPrefs key, shared by Start, OnStartButton and OnResetButton.
	/// Each method overwrites them before use.
	/// </summary>
	private int i;
	private string key;
	private UILabel newGameButtonLabel;
	private UILabel newGameButtonLabelENG;
	private UILabel inheritingButtonLabel;
	private UILabel inheritingButtonLabelENG;
	private AspectCamera mainCameraAspect;
	private AspectCamera subCameraAspect;
	private AspectCamera uiCameraAspect;
	private Vector2 aspect;
	private int sw;
	private int sh;
	private int screenType;
	private GameObject versionNo;
	
	public virtual void Awake()
	{//アプリケーション起動時1回だけ
		// GameObject.Find returns null for a missing name or path, so each of these objects must
		// exist in the scene or the following member access throws.
		panel = GameObject.Find("Panel");
		mainCameraAspect = ((AspectCamera) GameObject.Find("Main Camera").GetComponent(typeof(AspectCamera)));
		subCameraAspect = ((AspectCamera) GameObject.Find("SubCamera").GetComponent(typeof(AspectCamera)));
		uiCameraAspect = ((AspectCamera) GameObject.Find("UI Root/Camera").GetComponent(typeof(AspectCamera)));
		versionNo = GameObject.Find("UI Root/Camera/Panel/VersionLabel").gameObject;

		// Width 9 by height 16, a portrait ratio, assigned to all three cameras below.
		aspect = new Vector2(9, 16);

		// Because this is fixed at 1, the version label move below applies only if the value is
		// changed to 0.
		screenType = 1; //0=アスペクト比4:3, 1=アスペクト比16:9

		mainCameraAspect.aspect = aspect;
		subCameraAspect.aspect = aspect;
		uiCameraAspect.aspect = aspect;

		if (screenType != 1)
		{
			versionNo.transform.localPosition = new Vector3(180, -342, 0);
		}
	}
	
	public virtual void Start()
	{//1回だけ
		// Awake has already run by now, so the value published here is the one set there.
		StaticVar.screenType = screenType;

		StaticVar.playStatus = "Title";
	
		key = "Language"; 
		// A stored choice wins. Otherwise the device language picks "JPN" for Japanese and "ENG"
		// for anything else.
		if (PlayerPrefs.HasKey(key))
		{
			StaticVar.language = PlayerPrefs.GetString(key);
		}
		else
		{
			if (Application.systemLanguage==SystemLanguage.Japanese)
			{
				StaticVar.language = "JPN";
			}
			else
			{
				StaticVar.language = "ENG";
			}

			// Saving the default means later launches read the stored value, even if the device
			// language changes.
			PlayerPrefs.SetString("Language", StaticVar.language);
			PlayerPrefs.Save();
		}

		// The coroutine runs synchronously up to its first yield, so the first logo piece appears
		// in this same call, before the robot is spawned.
		DispStartButton();
		StartCoroutine(DispTitleLogo());
		DispRobo2();
	}
	
	public virtual void Update()
	{
	}

	public virtual void DispStartButton()
	{
		// Assigning transform.parent keeps the world pose, so scale and local position are reset
		// afterwards to place the button in panel coordinates. The same pattern is used for every
		// UI object here.
		startButton = ((GameObject) GameObject.Instantiate(startButtonPrefab));
		startButton.transform.parent = panel.transform;
		startButton.transform.localScale = new Vector3(1, 1, 1);
		startButton.transform.localPosition = new Vector3(0, -170, 0);

		//debug
		if (Debug.isDebugBuild)
		{
			// Only development builds get the four extra buttons. OnStartButton and the reset path
			// later rely on null checks because these may not exist.
			debugButton = (GameObject)GameObject.Instantiate(debugButtonPrefab);
			debugButton.transform.parent = panel.transform;
			debugButton.transform.localScale = new Vector3(1, 1, 1);
			debugButton.transform.localPosition = new Vector3(-90, -298, 0);
		
			debug2Button = (GameObject)GameObject.Instantiate(debug2ButtonPrefab);
			debug2Button.transform.parent = panel.transform;
			debug2Button.transform.localScale = new Vector3(1, 1, 1);
			debug2Button.transform.localPosition = new Vector3(90, -100, 0);
			
			resetButton = (GameObject)GameObject.Instantiate(resetButtonPrefab);
			resetButton.transform.parent = panel.transform;
			resetButton.transform.localScale = new Vector3(1, 1, 1);
			resetButton.transform.localPosition = new Vector3(90, -298, 0);
			
			dataConvertButton = (GameObject)GameObject.Instantiate(dataConvertButtonPrefab);
			dataConvertButton.transform.parent = panel.transform;
			dataConvertButton.transform.localScale = new Vector3(1, 1, 1);
			dataConvertButton.transform.localPosition = new Vector3(140, -200, 0);
		}
	}

	public virtual IEnumerator DispTitleLogo()
	{
		// Logo pieces appear at 0 s, 0.4 s, 1.6 s and 2.8 s after the coroutine starts.
		logoRobo = ((GameObject) GameObject.Instantiate(logoRoboPrefab));
		logoRobo.transform.parent = panel.transform;
		logoRobo.transform.localScale = new Vector3(1, 1, 1);
		logoRobo.transform.localPosition = new Vector3(26, 97, 0);
		yield return new WaitForSeconds(0.4f);
		logoBaku = ((GameObject) GameObject.Instantiate(logoBakuPrefab));
		logoBaku.transform.parent = panel.transform;
		logoBaku.transform.localScale = new Vector3(1, 1, 1);
		logoBaku.transform.localPosition = new Vector3(-122, 104, 0);
		yield return new WaitForSeconds(1.2f);
		logoBo = ((GameObject) GameObject.Instantiate(logoBoPrefab));
		logoBo.transform.parent = panel.transform;
		logoBo.transform.localScale = new Vector3(1, 1, 1);
		logoBo.transform.localPosition = new Vector3(113, 106, 0);
		yield return new WaitForSeconds(1.2f);
		titlelogoBomb = ((GameObject)GameObject.Instantiate(titlelogoBombPrefab));
		titlelogoBomb.transform.parent = panel.transform;
		titlelogoBomb.transform.localScale = new Vector3(1, 1, 1);
		titlelogoBomb.transform.localPosition = new Vector3(-10, 110, 0);

		// At 4.0 s the four pieces are destroyed and replaced by the single combined title logo.
		yield return new WaitForSeconds(1.2f);
		Destroy(logoRobo);
		Destroy(logoBaku);
		Destroy(logoBo);
		Destroy(titlelogoBomb);

		logoTitle = ((GameObject) GameObject.Instantiate(logoTitlePrefab));
		logoTitle.transform.parent = panel.transform;
		logoTitle.transform.localScale = new Vector3(1, 1, 1);
		logoTitle.transform.localPosition = new Vector3(13, 142, 0);
	}
	
	public virtual void DispRobo2()
	{
		// Spawned in world space with a fixed rotation and not parented to the panel, so it is not
		// part of the UI layout.
		robo2 = (GameObject)GameObject.Instantiate(robo2Prefab, new Vector3(34, 0.75f, -9), Quaternion.Euler(-40, 90, 90));
	}
	
	public virtual void DestroyRobo2()
	{
		// The robot is told to remove itself rather than being destroyed here. The field is not
		// cleared, so a later call sends the message again.
		if (robo2 != null)
		{
			robo2.SendMessage("DestroyRobo", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Swaps the new game and inheriting pair back to the start button, which also brings back the
	/// debug buttons in development builds, and spawns another robot. playStatus is left unchanged.
	/// </summary>
	public virtual void ResetButtonProc()
	{
		if (newGameButton != null)
		{
			Destroy(newGameButton);
		}
		if (inheritingButton != null)
		{
			Destroy(inheritingButton);
		}
		DispStartButton();
		DispRobo2();
	}
	
	public virtual void OnStartButton()
	{
		if (StaticVar.playStatus == "Title")
		{
			key = "UserKey"; 
			// A saved UserKey marks a returning user, who goes straight to StageSelect. Without
			// one, the start button is replaced by a choice between new game and inheriting.
			if (PlayerPrefs.HasKey(key))
			{
				StaticVar.userKey = PlayerPrefs.GetString(key);
				key = "UserKeyStatus"; 
				if (PlayerPrefs.HasKey(key))
				{
					// A missing status entry counts as 0, which triggers MakeUserKeyProc before
					// the scene changes.
					StaticVar.userKeyStatus = PlayerPrefs.GetInt(key);
				}
				else
				{
					StaticVar.userKeyStatus = 0;
				}

				if (StaticVar.userKeyStatus == 0)
				{
					GameObject.Find("ApplicationController").gameObject.SendMessage("MakeUserKeyProc", SendMessageOptions.DontRequireReceiver);
				}

				StaticVar.debugOn = false;
				StaticVar.callType = "Title";
				Application.LoadLevel("StageSelect");
			}
			else
			{
				// Clears the start button and any debug buttons so only the two new choices remain
				// on the panel.
				if (startButton != null)
				{
					Destroy(startButton);
				}
				if (debugButton != null)
				{
					Destroy(debugButton);
				}
				if (debug2Button != null)
				{
					Destroy(debug2Button);
				}
				if (resetButton != null)
				{
					Destroy(resetButton);
				}
				if (dataConvertButton != null)
				{
					Destroy(dataConvertButton);
				}

				newGameButton = ((GameObject) GameObject.Instantiate(newGameButtonPrefab));
				newGameButton.transform.parent = panel.transform;
				newGameButton.transform.localScale = new Vector3(1, 1, 1);
				newGameButton.transform.localPosition = new Vector3(0, -170, 0);
				// Both buttons' prefabs must have children named ButtonLabel and ButtonLabelENG,
				// or FindChild returns null and the next line throws.
				newGameButtonLabel = ((UILabel) newGameButton.transform.FindChild("ButtonLabel").GetComponent("UILabel"));
				newGameButtonLabelENG = ((UILabel) newGameButton.transform.FindChild("ButtonLabelENG").GetComponent("UILabel"));
				newGameButtonLabel.text = string.Empty;
				newGameButtonLabelENG.text = string.Empty;

				inheritingButton = ((GameObject) GameObject.Instantiate(inheritingButtonPrefab));
				inheritingButton.transform.parent = panel.transform;
				inheritingButton.transform.localScale = new Vector3(1, 1, 1);
				inheritingButton.transform.localPosition = new Vector3(0, -234, 0);
				inheritingButtonLabel = ((UILabel) inheritingButton.transform.FindChild("ButtonLabel").GetComponent("UILabel"));
				inheritingButtonLabelENG = ((UILabel) inheritingButton.transform.FindChild("ButtonLabelENG").GetComponent("UILabel"));
				newGameButtonLabel.text = string.Empty;
				newGameButtonLabelENG.text = string.Empty;
				inheritingButtonLabel.text = string.Empty;
				inheritingButtonLabelENG.text = string.Empty;
				// Only one label of each pair is filled. For example, with language "ENG",
				// ButtonLabelENG shows "New Game" and ButtonLabel stays empty.
				if (StaticVar.language == "JPN")
				{
					newGameButtonLabel.text = "新しく始める";
					inheritingButtonLabel.text = "データを引き継ぐ";
				}
				else
				{
					newGameButtonLabelENG.text = "New Game";
					inheritingButtonLabelENG.text = "Device Transfer";
				}
			}
		}
	}
	
	public virtual void OnNewGameButton()
	{
		if (StaticVar.playStatus == "Title")
		{
			// Leaving "Title" makes the other Title-guarded handlers ignore presses until the
			// state changes back.
			StaticVar.playStatus = "NewGame";

			GameObject.Find("MessageController").gameObject.SendMessage("DispNewGameBoard", SendMessageOptions.DontRequireReceiver);
			DestroyRobo2();
		}
	}

	public virtual void OnPrivacyPolicyButton()
	{
		// Reachable only after OnNewGameButton has set "NewGame". It moves to "Privacy", which
		// none of the handlers here accept.
		if (StaticVar.playStatus == "NewGame")
		{
			StaticVar.playStatus = "Privacy";

			GameObject.Find("MessageController").gameObject.SendMessage("DispPrivacyPolicy", SendMessageOptions.DontRequireReceiver);
		}
	}
	public virtual void OnGameStartButton()
	{
		// Unlike the guarded handlers, this runs in any playStatus.
		GameObject.Find("MessageController").gameObject.SendMessage("DispRecordedDescription", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void OnRecordedDescriptionButton()
	{
		// Flags are set before the coroutine so they are already in place when the next scene
		// loads.
		StaticVar.newGameOn = true;
		StaticVar.debugOn = false;
		StartCoroutine(LoadStageSelect());
	}
	
	public virtual IEnumerator LoadStageSelect()
	{
		// The fade starts first, and the data clear and scene load happen only after the 0.5 s
		// wait, so the clear and load run after the fade has had time to play.
		Camera.main.SendMessage("FadeOut", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(0.5f);

		GameObject.Find("ApplicationController").gameObject.SendMessage("DataClearProc", SendMessageOptions.DontRequireReceiver);
		StaticVar.callType = "TPlay";
		// Loads the GamePlay scene with callType "TPlay", not the StageSelect scene.
		Application.LoadLevel("GamePlay");
	}
	
	public virtual void OnInheritingButton()
	{
		if (StaticVar.playStatus == "Title")
		{
			// Moves to the pass code input board and removes the robot, in the same way as the new
			// game path.
			StaticVar.playStatus = "InputPass";
			
			GameObject.Find("MessageController").gameObject.SendMessage("DispInputPassCodeBoard", SendMessageOptions.DontRequireReceiver);
			DestroyRobo2();
		}
	}
	
	public virtual void OnDebugButton()
	{
		if (StaticVar.playStatus == "Title")
		{
			// Both debug handlers differ only in the stage group letter, "P" here and "Q" in
			// OnDebug2Button. Each runs DebugInitProc before loading StageSelect.
			StaticVar.debugOn = true;
			StaticVar.debugStageGroup = "P";

			GameObject.Find("ApplicationController").gameObject.SendMessage("DebugInitProc", SendMessageOptions.DontRequireReceiver);			
			
			StaticVar.callType = "Title";
			Application.LoadLevel("StageSelect");
		}
	}
	public virtual void OnDebug2Button()
	{
		if (StaticVar.playStatus == "Title")
		{
			StaticVar.debugOn = true;
			StaticVar.debugStageGroup = "Q";

			GameObject.Find("ApplicationController").gameObject.SendMessage("DebugInitProc", SendMessageOptions.DontRequireReceiver);			
			
			StaticVar.callType = "Title";
			Application.LoadLevel("StageSelect");
		}
	}
	
	public virtual void OnResetButton()
	{
		if (StaticVar.playStatus == "Title")
		{
			// Deletes every named save entry, including the language, so the next Start picks it
			// again from the device language.
			PlayerPrefs.DeleteKey("Language");
			PlayerPrefs.DeleteKey("UserKey");
			PlayerPrefs.DeleteKey("UserKeyStatus");
			PlayerPrefs.DeleteKey("UserName");
			PlayerPrefs.DeleteKey("ChargesOn");
			PlayerPrefs.DeleteKey("OpenWorld");
			PlayerPrefs.DeleteKey("ClearWorld");
			PlayerPrefs.DeleteKey("Bomb");
			PlayerPrefs.DeleteKey("Coin");
			PlayerPrefs.DeleteKey("BuyCoin");
			PlayerPrefs.DeleteKey("Mission");
			PlayerPrefs.DeleteKey("Jewel");
			PlayerPrefs.DeleteKey("OpenStage");
			PlayerPrefs.DeleteKey("AchievRank");
			PlayerPrefs.DeleteKey("AchievRank2");
			PlayerPrefs.DeleteKey("AchievRobo");
			PlayerPrefs.DeleteKey("AchievBlock");
			PlayerPrefs.DeleteKey("AchievBomb");
			PlayerPrefs.DeleteKey("AchievBakubom");
			PlayerPrefs.DeleteKey("AchievHatena");
			PlayerPrefs.DeleteKey("AchievSplitRobo");
			PlayerPrefs.DeleteKey("AchievJewel");
			PlayerPrefs.DeleteKey("AchievDaruma");
			PlayerPrefs.DeleteKey("AngelEnergy");
			PlayerPrefs.DeleteKey("AngelTime");
			PlayerPrefs.DeleteKey("AngelBox");
			PlayerPrefs.DeleteKey("BGMOn");
			PlayerPrefs.DeleteKey("SoundOn");
			PlayerPrefs.DeleteKey("RecOn");
			PlayerPrefs.DeleteKey("ReviewOn");
			PlayerPrefs.DeleteKey("DiscoverCoin");
			PlayerPrefs.DeleteKey("HelpTips");
			PlayerPrefs.DeleteKey("BuffJewel");
			PlayerPrefs.DeleteKey("BuffEnergy");
			PlayerPrefs.DeleteKey("LastBoss");
			PlayerPrefs.DeleteKey("FirstBomb8");
			PlayerPrefs.DeleteKey("MissionFailTime");
			PlayerPrefs.DeleteKey("CatapaltSpeed");
			PlayerPrefs.DeleteKey("TurnCatapalt");
			PlayerPrefs.DeleteKey("PushTuchi");
			PlayerPrefs.DeleteKey("TotalScore");
			PlayerPrefs.DeleteKey("TotalTime");
			PlayerPrefs.DeleteKey("GiftItem");
			PlayerPrefs.DeleteKey("LaserSight");
			PlayerPrefs.DeleteKey("GiftCoinTime");
			PlayerPrefs.DeleteKey("GetCoinTime");
			PlayerPrefs.DeleteKey("MovieCount");
			PlayerPrefs.DeleteKey("MiniGameCount");
			PlayerPrefs.DeleteKey("ShareCount");
			PlayerPrefs.DeleteKey("ItemJewelUp");
			PlayerPrefs.DeleteKey("ItemEnergyUp");
			PlayerPrefs.DeleteKey("ItemInfiniteEnergy");
			PlayerPrefs.DeleteKey("ItemRapidFireBomb");
			PlayerPrefs.DeleteKey("ItemPinPointBomb");
			PlayerPrefs.DeleteKey("GiftScratchDay");
			PlayerPrefs.DeleteKey("TrialLaserSight");
			PlayerPrefs.DeleteKey("TrialBomb5");
			PlayerPrefs.DeleteKey("LastMiniGame");

			PlayerPrefs.DeleteKey("VersionNo");
			PlayerPrefs.DeleteKey("AllNoticeDate");
			PlayerPrefs.DeleteKey("LocalCode");
			PlayerPrefs.DeleteKey("InheritingOn");
			PlayerPrefs.DeleteKey("PassCode");

			PlayerPrefs.DeleteKey("TutorialOn");
			
			// Indexed keys start at 1 and stop one short of the array length. For example, a
			// clearStageNo length of 5 deletes ClearStage1 through ClearStage4.
			for (i=1; i<System.Convert.ToInt32(StaticVar.clearStageNo.Length); i++)
			{
				key = "ClearStage" + i;
				PlayerPrefs.DeleteKey(key);
			}

			for (i=1; i<System.Convert.ToInt32(StaticVar.starData.Length); i++)
			{
				key = "Star" + i;
				PlayerPrefs.DeleteKey(key);
			}

			for (i=1; i<System.Convert.ToInt32(StaticVar.highScore.Length); i++)
			{
				key = "HighScore" + i;
				PlayerPrefs.DeleteKey(key);
			}

			for (i=1; i<System.Convert.ToInt32(StaticVar.bestTime.Length); i++)
			{
				key = "BestTime" + i;
				PlayerPrefs.DeleteKey(key);
			}
			
			// These three families use a fixed range and delete indices 1 through 100, independent
			// of any StaticVar array.
			for (i=1; i<101; i++)
			{
				key = "GetCoin" + i;
				PlayerPrefs.DeleteKey(key);
			}

			for (i=1; i<101; i++)
			{
				key = "FailCount" + i;
				PlayerPrefs.DeleteKey(key);
			}

			for (i=1; i<101; i++)
			{
				key = "GoldRobo" + i;
				PlayerPrefs.DeleteKey(key);
			}

			for (i=1; i<System.Convert.ToInt32(StaticVar.roboInfo.Length); i++)
			{
				key = "RoboInfo" + i;
				PlayerPrefs.DeleteKey(key);
			}

			PlayerPrefs.DeleteKey("AdventRobo");

			// This family starts at index 0. A length of 3 deletes AdventRoboCount0 through
			// AdventRoboCount2.
			for (i=0; i<System.Convert.ToInt32(StaticVar.adventRoboCount.Length); i++)
			{
				key = "AdventRoboCount" + i;
				PlayerPrefs.DeleteKey(key);
			}

			// In-memory settings are set to 1 after their saved entries are gone, then
			// ApplicationController is asked to load data.
			StaticVar.BGMOn = 1;
			StaticVar.soundOn = 1;
			StaticVar.recOn = 1;
			StaticVar.pushTuchi = 1;
			GameObject.Find("ApplicationController").gameObject.SendMessage("DataLoadProc", SendMessageOptions.DontRequireReceiver);
		}
	}
}
