/*
 * Holds the prefab references and runtime state of MessageController, a persistent singleton that
 * puts messages, boards and buttons on the UI panels. Awake keeps one instance across scene loads.
 * InitProc runs from Start and again from OnLevelWasLoaded; it rebinds the cameras, panels, light
 * and sibling controllers from the new scene and resets the help tables and sequence flags. Update
 * polls those flags each frame to run the continue countdown, the last-boss and end-roll
 * animations, the tap waits that lead to the Title scene, and the item countdowns. Button handlers
 * at the end close the continue board or restart the stage.
 */
using UnityEngine;

[System.Serializable]
public partial class MessageController : MonoBehaviour
{
	/// <summary>
	/// These public prefab fields are serialized and instantiated on demand. Each instance is
	/// parented under one of the UI panels. Language variants come in pairs such as
	/// creditEndRollPrefab and creditEndRollENGPrefab.
	/// </summary>
	public GameObject	failBoardPanelPrefab;
	public GameObject	stageSelectButtonPrefab;
	public GameObject	tryAgainButtonPrefab;
	public GameObject	failStageSelectButtonPrefab;
	public GameObject	worldClearMessagePrefab;
	public GameObject	bonusPanelPrefab;
	public GameObject	blockbBonusPrefab;
	public GameObject	clearBoardPanelPrefab;
	public GameObject	nextStageButtonPrefab;
	public GameObject	failNextStageButtonPrefab;
	public GameObject	replayButtonPrefab;
	public GameObject	rankingButtonPrefab;
	public GameObject	rankingButton2Prefab;
	public GameObject	rankingButton3Prefab;
	public GameObject	giftScratchButtonPrefab;
	public GameObject	giftMovieButtonPrefab;
	public GameObject	giftMiniGameButtonPrefab;
	public GameObject	giftButtonPrefab;
	public GameObject	reviewButtonPrefab;
	public GameObject	shareButtonPrefab;
	public GameObject	achievementObjectPrefab;
	public GameObject	settingObjectPrefab;
	public GameObject	languageBoardPrefab;
	public GameObject	shopObjectPrefab;
	public GameObject	pictureBookObjectPrefab;
	public GameObject	noticeBoardObjectPrefab;
	public GameObject	userdataBoardObjectPrefab;
	public GameObject	catapaltBoardObjectPrefab;
	public GameObject	missionStartMessagePrefab;
	public GameObject	missionStartMessageLinePrefab;
	public GameObject	getBombMessagePrefab;
	public GameObject	chainBonusMessagePrefab;
	public GameObject	helpSelectBombMessagePrefab;
	public GameObject	helpDarumaMessagePrefab;
	public GameObject	helpGoldDarumaMessagePrefab;
	public GameObject	helpItemMessagePrefab;
	public GameObject	helpMissionMessagePrefab;
	public GameObject	helpLaserSightMessagePrefab;
	public GameObject	helpLaserSightStartMessagePrefab;
	public GameObject	arrowBakuBomPrefab;
	public GameObject	tapHandPrefab;
	public GameObject	helpItemOutlinePrefab;
	public GameObject	helpGeneralBombPrefab;
	public GameObject	newRecordPrefab;
	public GameObject	retireConfiBoardPrefab;
	public GameObject	moveStageConfiBoardPrefab;
	public GameObject	continueBoardPrefab;
	public GameObject	generalBombPrefab;
	public GameObject	lastBossMessagePrefab;
	public GameObject	lastBossFangLeftPrefab;
	public GameObject	lastBossFangRightPrefab;
	public GameObject	lastBossBannerPrefab;
	public GameObject	lastBossClearBoardPanelPrefab;
	public GameObject	lastBossNextStageButtonPrefab;
	public GameObject	lastBossReplayButtonPrefab;
	public GameObject	lastBossStageSelectPrefab;
	public GameObject	lastBossCyaMessagePrefab;
	public GameObject	cyaGeneralBombPrefab;
	public GameObject	leaderBoardPrefab;
	public GameObject	rankingErrorMessagePrefab;
	public GameObject	getRankingMessagePrefab;
	public GameObject	itemTimerBoardPrefab;
	public GameObject	pinPointBombButtonPrefab;
	public GameObject	pinPointBombNumberPrefab;
	public GameObject	scratchBoardPrefab;
	public GameObject	miniGameBoardPrefab;
	public GameObject	messageBannerPrefab;
	public GameObject	moveCoinMessagePrefab;
	public GameObject	moveEnergyUpPrefab;
	public GameObject	moveJewelUpPrefab;
	public GameObject	moveInfiniteEnergyPrefab;
	public GameObject	movePinPointBombPrefab;
	public GameObject	moveRapidFireBombPrefab;
	public GameObject	useItemConfiBoardPrefab;
	public GameObject	usePPBConfiBoardPrefab;
	public GameObject	warningMessageStartLinePrefab;
	public GameObject	warningMessagePrefab;
	public GameObject	mistakeMessagePrefab;
	public GameObject	mistakeMessageENGPrefab;
	public GameObject	adventRoboMessagePrefab;
	public GameObject	adventRoboClearMessagePrefab;
	public GameObject	inheritingBoardPrefab;
	public GameObject	inheritingErrBoardPrefab;
	public GameObject	passCodeBoardPrefab;
	public GameObject	inputPassCodeBoardPrefab;
	public GameObject	everyplayThumbnailPrefab;
	public GameObject	roboLastBossEventPrefab;
	public GameObject	earthPlanePrefab;
	public GameObject	releaseExpertWorldMessagePrefab;
	public GameObject	newGameBoardPrefab;
	public GameObject	privacyPolicyPrefab;
	public GameObject	recordedDescriptionPrefab;
	public GameObject	networkErrorMessagePrefab;
	public GameObject	everyplayRecommendPrefab;
	public GameObject	handMarkPrefab;
	public GameObject	bomb8SleepCoinMessagePrefab;
	public GameObject	noItemConfiBoardPrefab;
	public GameObject	creditEndRollPrefab;
	public GameObject	creditEndRollENGPrefab;
	public GameObject	tapObjectPrefab;
	public GameObject	itemBannerPrefab;
	public GameObject	stageSelectFukidasiPrefab;
	public GameObject	replayFukidasiPrefab;

	/// <summary>
	/// GameObject fields below hold the current instance of each message so it can be destroyed
	/// later; a null field, including one whose object Unity has destroyed, means none is shown.
	/// </summary>
	private Camera						mCam;
	private Camera						mUICam;
	private GameObject					clearMessage;
	private UILabel						clearMessageLabel;
	private GameObject					failBoardPanel;
	private GameObject					stageSelectButton;
	private GameObject					tryAgainButton;
	private GameObject					failStageSelectButton;
	private GameObject					worldClearMessage;
	private int							dispStageNo;
	private UILabel						clearScoreLabel;
	private UILabel						clearHighScoreLabel;
	private UILabel						clearTimeLabel;
	private UILabel						bestTimeLabel;
	private UILabel						bestTimeSecLabel;
	private UISprite					scoreOutline;
	private UISprite					highScoreOutline;
	private UISprite					bestTimeOutline;
	private bool						worldClearMessageOn;
	private bool						worldAllClearOn;
	private UILabel						scoreTitleLabel;
	private UILabel						highScoreTitleLabel;
	private UILabel						bestTimeTitleLabel;
	private GameObject					lastBossBanner;
	private GameObject					bonusPanel;
	private UILabel						bonusLabel;
	private UILabel						bonusScoreLabel;
	private int							bonusScore;
	private int							bonusScoreValue			= 5000;
	private UILabel						scoreLabel;
	private GameObject					clearBoardPanel;
	private GameObject					nextStageButton;
	private GameObject					failNextStageButton;
	private GameObject					replayButton;
	private GameObject					rankingButton;
	private GameObject					rankingButton2;
	private GameObject					rankingButton3;
	private GameObject					giftScratchButton;
	private GameObject					giftMovieButton;
	private GameObject					giftMiniGameButton;
	private GameObject					giftButton;
	private GameObject					reviewButton;
	private GameObject					shareButton;
	private int[]						dispMessageButtonTbl	= new int[3];
	private int							dispMessageButtonIdx;
	private int							reviewButtonPos;
	private GameObject					moveCoinMessage;					// コインもらいました演出
	private GameObject					moveItemMessage;					// カレンダーギフトをもらいました演出
	private UILabel						clearStageLabel;					// クリアステージ番号表示
	private GameObject					newRecord;							// ニューレコード
	private GameObject					continueBoard;						// つづけるボード
	private GameObject					getBombMessage;						// 追加爆弾をもらったメッセージ
	private GameObject					everyplayThumbnail;
	private GameObject					everyplayRecommend;
	private int							randomValue;
	private GameObject					tapObject;
	private bool						reviewSkipOn;
	private int							starMaxScore;
	private int							starMinScore;
	private int							starCount;
	private UISprite					star1Image;
	private UISprite					star2Image;
	private UISprite					star3Image;
	private UILabel						playTimerLabel;						// プレイタイマー：ラベル
	private GameObject					missionStartMessage;
	private GameObject					missionStartMessageLine;
	private float						clearTime;
	private float						bestTime;
	private bool						continueTimerOn;
	private UILabel						continueTimerLabel;
	private float						continueTimer;
	/// <summary>
	/// Holds the checkShow result taken in DestroyAdventRoboProc; InitProc resets it to false.
	/// </summary>
	private bool						checkShowOn;						// カウントダウンメッセージ表示中かどうか
	private int							starDataBK;
	private int							highScoreBK;
	private int							bestTimeBK;
	private GameObject					helpMessage;
	private GameObject					helpGeneralBomb;
	private UISprite					helpGeneralBombSprite;
	private bool						dispHelpOn;
	/// <summary>
	/// Help request slots. Update reads slots 1 and 3 to 7 when dispHelpOn is set, and InitProc
	/// zeroes all 10 entries of both tables.
	/// </summary>
	private int[]						dispHelpMessageTbl		= new int[10];
	private int[]						oldDispHelpMessageTbl	= new int[10];
	private GameObject					arrowBakuBom;						// 追加爆弾チュートリアル用爆弾
	private GameObject					helpItemOutline;					// アイテム操作説明用アウトライン
	private GameObject					tapHand;							// ヘルプタップ用の手
	private bool						helpLaserSightWaitOn;
	private GameObject					inheritingBoard;					// 引継ぎロード完了Board
	private GameObject					inheritingErrBoard;					// 引継ぎエラーBoard
	private GameObject					passCodeBoard;						// パスコード（自動発行）Board
	private GameObject					inputPassCodeBoard;					// パスコード（手動入力）Board
	/// <summary>
	/// panel, panel1 and panel2 are found by bare name anywhere in the loaded scene; panel5 is
	/// found by the full "UI Root/Camera2/Panel5" path.
	/// </summary>
	private GameObject					panel;
	private GameObject					panel1;
	private GameObject					panel2;
	private GameObject					panel5;
	private Vector3						panelPos;
	private GameObject					scoreGui;
	private Light						lightObject;						// ライト
	private GameObject					shopObject;							// ショップ画面
	private GameObject					achievementObject;					// 実績画面
	private GameObject					settingObject;						// 設定画面
	private GameObject					languageBoard;						// 言語選択画面
	private GameObject					pictureBookObject;					// 図鑑画面
	private GameObject					noticeBoardObject;					// おしらせ画面
	private GameObject					userdataBoardObject;
	private GameObject					catapaltBoardObject;
	private GameObject					generalBomb;
	private GameObject					lastBossMessage;					// ラストボスステージメッセージ
	private float						lastBossTimer;
	private bool						lastBossAnime1On;
	private bool						lastBossWaitOn;
	private bool						lastBossProcOn;
	private bool						lastBossClearOn;
	private GameObject					lastBossClearBoardPanel;			// レスキュー結果ボード
	private GameObject					lastBossNextStageButton;
	private GameObject					lastBossReplayButton;
	private GameObject					lastBossStageSelect;				// ステージセレクトボタン
	private GameObject					lastBossCyaMessage;
	private GameObject					cyaGeneralBomb;
	private bool						cyaWaitOn;
	private bool						cyaWaitOn2;
	private bool						cyaWaitOn3;
	private int							lastBossCyaCallType;
	private GameObject					earthPlane;
	private UILabel						lastBossCyaMessageLabel;
	private UILabel						lastBossCyaMessageLabelENG;
	private UILabel						lastBossMessageLabel;
	private UILabel						lastBossMessageLabelENG;
	private UILabel						releaseExpertWorldMessageLabel;
	private UILabel						releaseExpertWorldMessageLabelENG;
	private GameObject					creditEndRoll;
	/// <summary>
	/// endRollOn drives the roughly 2-second slide, and endRollWaitOn then waits for a tap.
	/// </summary>
	private bool						endRollOn;
	private bool						endRollWaitOn;
	private float						endRollTimer;
	private GameObject					leaderBoard;
	private GameObject					rankingErrorMessage;
	private GameObject					getRankingMessage;
	private string						saveClass;							// 武器情報保存用
	private GameObject					itemTimerBoard;
	private UILabel						itemTimerBoardLabel;
	/// <summary>
	/// Each item runs in two phases: its StartOn flag is set while waiting to begin, and its On
	/// flag while the countdown runs. The Delete methods clear both flags of the pair.
	/// </summary>
	private bool						infiniteEnergyStartOn;
	private bool						infiniteEnergyOn;
	private float						infiniteEnergyTimer;
	private bool						rapidFireBombStartOn;
	private bool						rapidFireBombOn;
	private float						rapidFireBombTimer;
	private float						rapidFireAnimeTimer;
	private GameObject					handMark;
	private GameObject					handMarkShadow;
	private UISprite					handMarkShadowSprite;
	private bool						rapidFireAnimeOn;
	private GameObject					pinPointBombButton;
	private GameObject					pinPointBombNumber;
	private UILabel						pinPointBombNumberLabel;
	private GameObject					scratchBoard;						// スクラッチカード
	private GameObject					miniGameBoard;						// ルーレットボード
	/// <summary>
	/// Shared by the infinite-energy and rapid-fire banners; each creates it only when it is null.
	/// </summary>
	private GameObject					messageBanner;
	private UILabel						messageBannerLabel;
	private UILabel						messageBannerLabelENG;
	private GameObject					itemBanner;
	private GameObject					useItemConfiBoard;					// アイテム使用確認Board
	private GameObject					usePPBConfiBoard;
	private GameObject					noItemConfiBoard;
	private GameObject					warningMessageStartLine;				// 警告メッセージ：左右にスライド
	private GameObject					warningMessage;					// 警告メッセージ
	private GameObject					mistakeMessage;						// 操作誤りメッセージ
	/// <summary>
	/// Copied back into StaticVar.gameScore and StaticVar.clearTime just before the clear board is
	/// shown at the end of a robo stage.
	/// </summary>
	private int							gameScoreBackup;
	private int							clearTimeBackUp;
	private GameObject					adventRoboMessage;					// アドベントロボ再会メッセージ
	private UILabel						adventRoboMessageLabel;				// アドベントロボ再会メッセージ
	private UILabel						adventRoboMessageLabelENG;			// アドベントロボ再会メッセージ
	private GameObject					adventRoboClearMessage;				// アドベントロボ達成メッセージ
	private bool						clearAdventOn;
	private GameObject					releaseExpertWorldMessage;
	private GameObject					networkErrorMessage;
	private GameObject					bomb8SleepCoinMessage;
	private GameObject					newGameBoard;
	private GameObject					privacyPolicy;
	private GameObject					recordedDescription;
	private bool						adBannerOn;

	// 一時変数
	private int							i;
	private string						key;
	private PlayModeController			playController;						// プレイモードコントローラー
	private BGMController				bgmController;						// BGMコントローラー
	private EffectController			effectController;					// エフェクトコントローラー
	private SoundEffectController		soundEffectController;				// SEコントローラー

	// メッセージコントローラーインスタンスへの参照
	[System.NonSerialized]
	private static MessageController instance;

	/// <summary>
	/// Returns the surviving instance, or null before the first Awake has run.
	/// </summary>
	public static MessageController GetInstance()
	{
		return instance;
	}
	
	/// <summary>
	/// Keeps a single instance: a later MessageController destroys its own GameObject.
	/// DontDestroyOnLoad is applied in both branches, so the surviving object carries across scene
	/// loads and depends on InitProc to refresh its scene references.
	/// </summary>
	public virtual void Awake()
	{
		if (instance != null && instance != this)
			Destroy(gameObject);
		else
			instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	/// <summary>
	/// Unity calls this after each scene load. Because this object persists, InitProc must rebind
	/// the panels, cameras and controllers that belonged to the previous scene.
	/// </summary>
	public virtual void OnLevelWasLoaded()
	{
		InitProc();
	}
	
	/// <summary>
	/// Start covers the first scene, for which OnLevelWasLoaded is not called.
	/// </summary>
	public virtual void Start()
	{
		InitProc();
	}
	
	/// <summary>
	/// Every scene this controller runs in needs "UI Root/Camera", "Directional light",
	/// "EffectController", "BGMController" and "SoundEffectController", or the GetComponent chains
	/// throw. "Panel", "Panel1", "Panel2" and "Score" may be missing: Find then yields null, and
	/// only scoreLabel is guarded.
	/// </summary>
	public virtual void InitProc()
	{
		mCam = Camera.main;
		mUICam = (Camera)GameObject.Find("UI Root/Camera").GetComponent(typeof(Camera));
		panel = GameObject.Find("Panel");
		panel1 = GameObject.Find("Panel1");
		panel2 = GameObject.Find("Panel2");
		panel5 = GameObject.Find("UI Root/Camera2/Panel5");
		scoreGui = GameObject.Find("Score");
		if (scoreGui != null)
			scoreLabel = (UILabel)scoreGui.GetComponent("UILabel");
		lightObject = (Light)GameObject.Find("Directional light").GetComponent("Light");
		// playController is looked up only in the "GamePlay" scene; in any other scene it keeps
		// its previous value.
		if (Application.loadedLevelName == "GamePlay")
			playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		bgmController = (BGMController)GameObject.Find("BGMController").GetComponent(typeof(BGMController));
		soundEffectController = (SoundEffectController)GameObject.Find("SoundEffectController").GetComponent(typeof(SoundEffectController));
		for (i = 0; i < 10; i++)
		{
			dispHelpMessageTbl[i]	= 0;
			oldDispHelpMessageTbl[i]	= 0;
		}
		// Resetting the flags keeps a sequence that was interrupted by a scene change from
		// resuming in the new scene.
		checkShowOn = false;
		dispHelpOn = false;
		continueTimerOn = false;
		lastBossProcOn = false;
		lastBossAnime1On = false;
		lastBossWaitOn = false;
		lastBossClearOn = false;
		cyaWaitOn = false;
		cyaWaitOn2 = false;
		cyaWaitOn3 = false;
		infiniteEnergyStartOn = false;
		infiniteEnergyOn = false;
		rapidFireBombStartOn = false;
		rapidFireBombOn = false;
		clearAdventOn = false;
		rapidFireAnimeOn = false;
		endRollWaitOn = false;
		endRollOn = false;
		helpLaserSightWaitOn = false;
	}
	
	/// <summary>
	/// Update polls the flags set by the sequence methods. Several blocks wait for a mouse release,
	/// so one release can satisfy more than one block when their flags are set at the same time.
	/// </summary>
	public virtual void Update()
	{
		if (dispHelpOn)
		{
			// dispHelpOn is one-shot: it is cleared first, and at most one help coroutine starts,
			// picked in the order of slots 1, 3, 4, 5, 6 and 7.
			dispHelpOn = false;
			if (dispHelpMessageTbl[1] == 1)
			{
				StartCoroutine(DispHelpSelectBombMessage());
			}
			else if (dispHelpMessageTbl[3] == 1)
			{
				StartCoroutine(DispHelpDarumaMessage());
			}
			else if (dispHelpMessageTbl[4] == 1)
			{
				StartCoroutine(DispHelpGoldDarumaMessage());
			}
			else if (dispHelpMessageTbl[5] == 1)
			{
				StartCoroutine(DispHelpItemMessage());
			}
			else if (dispHelpMessageTbl[6] == 1)
			{
				StartCoroutine(DispHelpMissionMessage());
			}
			else if (dispHelpMessageTbl[7] == 1)
			{
				StartCoroutine(DispHelpLaserSightStartMessage());
			}
		}

		// つづけるタイマー
		if (continueTimerOn)
		{
			// Counts down from 10: the label shows 10 minus the rounded elapsed seconds, so 3.4 s
			// shows 7 and 3.6 s shows 6. Past 10 seconds the board closes and the game-over
			// sequence starts, the same path as OnContinueNomark.
			continueTimer += Time.deltaTime;
			continueTimerLabel.text = "" + (10 - Mathf.RoundToInt(continueTimer));
			if (continueTimer > 10)
			{
				continueTimerOn = false;
				Destroy(continueBoard);
				StartCoroutine(DispGameOverMessageProc());
			}
		}

		// ラストボスステージ開始演出１
		if (lastBossProcOn)
		{
			// The timer grows at twice frame time, so the slide takes about 0.5 s: generalBomb
			// moves from x=260 to 118 while failBoardPanel slides from 0 to -400. Vector3.Lerp
			// clamps its factor, so overshooting 1 on the last frame does not move them past their
			// targets.
			if (lastBossAnime1On)
			{
				lastBossTimer += Time.deltaTime * 2;
				generalBomb.transform.localPosition = Vector3.Lerp(new Vector3(260, -183, 0), new Vector3(118, -183, 0), lastBossTimer);
				failBoardPanel.transform.localPosition = Vector3.Lerp(new Vector3(0, 0, 0), new Vector3(-400, 0, 0), lastBossTimer);
				if (lastBossTimer > 1)
				{
					lastBossAnime1On = false;
					Destroy(failBoardPanel);
					// Once the panel is gone, the boss message and a tap prompt appear. English
					// text is written only for "ENG", and bgmController.SetVolume is called before
					// the wait begins.
					lastBossMessage						= Instantiate(lastBossMessagePrefab) as GameObject;
					lastBossMessage.transform.parent		= panel.transform;
					lastBossMessage.transform.localScale	= new Vector3(1, 1, 1);
					lastBossMessage.transform.localPosition	= new Vector3(58, -164, 0);
					if (StaticVar.language == "ENG")
					{
						lastBossMessageLabel		= (UILabel)lastBossMessage.transform.FindChild("Label").GetComponent("UILabel");
						lastBossMessageLabelENG		= (UILabel)lastBossMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
						lastBossMessageLabel.text	= "";
						lastBossMessageLabelENG.text	= "You've done great so far!\nThis time, I'm going in! The rest is up to you!";
					}
					tapObject						= Instantiate(tapObjectPrefab) as GameObject;
					tapObject.transform.parent			= panel.transform;
					tapObject.transform.localScale		= new Vector3(1, 1, 1);
					tapObject.transform.localPosition	= new Vector3(88, -138, 0);
					bgmController.SetVolume();
					lastBossWaitOn = true;
				}
			}
			// The wait is checked in the same frame that lastBossWaitOn is set, so a release on
			// that frame continues at once. On release, the bomb, prompt and message are removed
			// and playController receives LastBossFainalProc.
			if (lastBossWaitOn)
			if (Input.GetMouseButtonUp(0))
			{
				lastBossWaitOn = false;
				Destroy(generalBomb);
				Destroy(tapObject);
				Destroy(lastBossMessage);
				playController.SendMessage("LastBossFainalProc", SendMessageOptions.DontRequireReceiver);
			}
		}

		// クレジットエンドロール演出
		if (endRollOn)
		{
			// The position is set from the timer before it grows by half of frame time, so the
			// roll rises from y=-500 to y=-85 over about 2 seconds, with the first frame drawn at
			// the start point.
			creditEndRoll.transform.localPosition = Vector3.Lerp(new Vector3(0, -500, 0), new Vector3(0, -85, 0), endRollTimer);
			endRollTimer	+= Time.deltaTime * 0.5f;
			if (endRollTimer > 1.0f)
			{
				endRollOn		= false;
				endRollWaitOn	= true;
			}
		}
		// On the end-roll tap, the roll is removed and LastBossCyaMessageProc starts.
		if (endRollWaitOn)
		if (Input.GetMouseButtonUp(0))
		{
			endRollWaitOn	= false;
			Destroy(creditEndRoll);
			StartCoroutine(LastBossCyaMessageProc());
		}

		// ラストボスクリア
		if (lastBossClearOn)
		if (Input.GetMouseButtonUp(0))
		{
			// On the thank-you tap, the prompt and message are removed and roboLastBossEventPrefab
			// is spawned in world space at (26,0,-20) with rotation (270,180,0). cyaGeneralBomb
			// stays on screen.
			lastBossClearOn = false;
			Destroy(tapObject);
			Destroy(lastBossCyaMessage);
			Instantiate(roboLastBossEventPrefab, new Vector3(26, 0, -20), Quaternion.Euler(270, 180, 0));
		}

		// キャエメッセージクリック待ち
		if (cyaWaitOn)
		if (Input.GetMouseButtonUp(0))
		{
			// On the farewell tap, this plays confetti and sound 33 and shows the expert-world
			// message. It then sets StaticVar.openWorld[6] to "1" and saves it through
			// SaveOpenWorld before any further input.
			cyaWaitOn = false;
			Destroy(cyaGeneralBomb);
			Destroy(tapObject);
			Destroy(lastBossCyaMessage);
			effectController.ConfettiBurstEffect();
			soundEffectController.PlaySoundEffect(33);
			releaseExpertWorldMessage						= Instantiate(releaseExpertWorldMessagePrefab) as GameObject;
			releaseExpertWorldMessage.transform.parent		= panel5.transform;
			releaseExpertWorldMessage.transform.localScale	= new Vector3(1, 1, 1);
			releaseExpertWorldMessage.transform.localPosition = new Vector3(0, 0, 0);
			if (StaticVar.language == "ENG")
			{
				releaseExpertWorldMessageLabel				= (UILabel)releaseExpertWorldMessage.transform.FindChild("Label").GetComponent("UILabel");
				releaseExpertWorldMessageLabelENG			= (UILabel)releaseExpertWorldMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
				releaseExpertWorldMessageLabel.text			= "";
				releaseExpertWorldMessageLabelENG.text		= "EXPERT WORLD\nhas been unlocked!";
			}
			StaticVar.openWorld[6] = "1";
			GameObject.Find("ApplicationController").gameObject.SendMessage("SaveOpenWorld", SendMessageOptions.DontRequireReceiver);
			cyaWaitOn2 = true;
		}
		// Requiring a fresh press here means the release that opened the message cannot also close
		// it; a full new click is needed.
		if (cyaWaitOn2)
		if (Input.GetMouseButtonDown(0))
		{
			cyaWaitOn2 = false;
			cyaWaitOn3 = true;
		}
		// On release, the last-boss flags in StaticVar are cleared, the BGM stops and the "Title"
		// scene loads. This object survives the load, and InitProc runs again.
		if (cyaWaitOn3)
		if (Input.GetMouseButtonUp(0))
		{
			cyaWaitOn3 = false;
			Destroy(releaseExpertWorldMessage);
			StaticVar.lastBossStageOn	= false;
			StaticVar.lastBossAttackOn	= false;
			StaticVar.lastBossOn	= false;
			bgmController.StopBGM();
			Application.LoadLevel("Title");
		}

		// 無限エネルギータイマー処理
		if (infiniteEnergyStartOn)
		{
			// After 2 seconds, counted whatever playStatus is, the countdown board is created if
			// absent. The timer then restarts from 0 and the counting phase begins.
			infiniteEnergyTimer += Time.deltaTime;
			if (infiniteEnergyTimer > 2)
			{
				if (itemTimerBoard == null)
				{
					itemTimerBoard					= Instantiate(itemTimerBoardPrefab) as GameObject;
					itemTimerBoard.transform.parent		= panel.transform;
					itemTimerBoard.transform.localScale	= new Vector3(1, 1, 1);
					itemTimerBoard.transform.localPosition = new Vector3(0, -120, 0);
					itemTimerBoardLabel					= (UILabel)itemTimerBoard.transform.FindChild("Label").GetComponent("UILabel");
				}
				infiniteEnergyTimer = 0;
				infiniteEnergyStartOn = false;
				infiniteEnergyOn = true;
			}
		}
		// Counting advances only while playStatus is "Play" or "Fire", so pauses freeze it. The
		// label shows 11 minus the elapsed seconds rounded up: 0.2 s shows 10, 9.5 s shows 1, and
		// past 10 s the item ends. At exactly 0 the label reads 11.
		if (infiniteEnergyOn)
		{
			if (StaticVar.playStatus == "Play" || StaticVar.playStatus == "Fire")
				infiniteEnergyTimer += Time.deltaTime;
			itemTimerBoardLabel.text = "" + (11 - Mathf.CeilToInt(infiniteEnergyTimer));
			if (infiniteEnergyTimer > 10)
			{
				StaticVar.useItemInfiniteEnergy = false;
				DeleteInfiniteEnergyTimer();
			}
		}

		// ラピッドファイアボム処理
		if (rapidFireBombStartOn)
		if (Input.GetMouseButtonDown(0))
		{
			// The first press after DispRapidFireBombTimer starts the countdown. It also cuts the
			// hand animation short, removes both hands and reuses any existing countdown board.
			rapidFireBombStartOn = false;
			rapidFireAnimeOn = false;
			if (handMark != null) Destroy(handMark);
			if (handMarkShadow != null) Destroy(handMarkShadow);
			if (itemTimerBoard == null)
			{
				itemTimerBoard							= Instantiate(itemTimerBoardPrefab) as GameObject;
				itemTimerBoard.transform.parent			= panel.transform;
				itemTimerBoard.transform.localScale		= new Vector3(1,1,1);
				itemTimerBoard.transform.localPosition	= new Vector3(0,-120,0);
				itemTimerBoardLabel						= (UILabel)itemTimerBoard.transform.FindChild("Label").GetComponent("UILabel");
			}
			rapidFireBombTimer	= 0;
			rapidFireBombOn		= true;
		}
		// Uses the same counting rule with a 5-second limit: the label shows 6 minus the
		// rounded-up time, so 0.3 s shows 5 and 4.1 s shows 1. SetCatapaltShotOn is sent only
		// after DeleteRapidFireBombTimer has run.
		if (rapidFireBombOn)
		{
			if (StaticVar.playStatus == "Play" || StaticVar.playStatus == "Fire")
				rapidFireBombTimer += Time.deltaTime;
			itemTimerBoardLabel.text = "" + (6 - Mathf.CeilToInt(rapidFireBombTimer));
			if (rapidFireBombTimer > 5)
			{
				StaticVar.useItemRapidFireBomb = false;
				DeleteRapidFireBombTimer();
				GameObject.Find("Catapalt").SendMessage("SetCatapaltShotOn", SendMessageOptions.DontRequireReceiver);
			}
		}

		if (rapidFireAnimeOn)
		{
			// Moves the hand from (40,-265) onto its shadow at (24,-300) over 1 second, then snaps
			// it there and removes the shadow. The hand itself stays until the press handler above
			// removes it.
			handMark.transform.localPosition = Vector3.Lerp(new Vector3(40,-265,0), new Vector3(24,-300,0), rapidFireAnimeTimer);
			rapidFireAnimeTimer += Time.deltaTime;
			if (rapidFireAnimeTimer > 1)
			{
				rapidFireAnimeOn = false;
				handMark.transform.localPosition = new Vector3(24, -300, 0);
				Destroy(handMarkShadow);
			}
		}

		// ヘルプレーザーサイト操作
		if (helpLaserSightWaitOn)
		if (Input.GetMouseButtonUp(0))
		{
			// On release, helpMessage closes and the "Catapalt" object receives HelpLaserSight.
			helpLaserSightWaitOn	= false;
			Destroy(helpMessage);
			GameObject.Find("Catapalt").SendMessage("HelpLaserSight", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/////////////////////////////////
	// つづけるボードの補充ボタン処理
	public virtual void OnRefillButton()
	{
		// Needs at least 3 coins from StaticCoin.TotalCoin. With fewer, nothing happens and the
		// countdown keeps running. No coins are deducted in this method.
		if (StaticCoin.TotalCoin() >= 3)
		{
			playController.SendMessage("RefillGame", SendMessageOptions.DontRequireReceiver);
			continueTimerOn = false;
			Destroy(continueBoard);
		}
	}

	///////////////////////////////////////
	// つづけるボードのつづけないボタン処理
	public virtual void OnContinueNomark()
	{
		// Takes the same path as the countdown expiring in Update.
		continueTimerOn = false;
		Destroy(continueBoard);
		StartCoroutine(DispGameOverMessageProc());
	}
	
	////////////////////////
	// もう一度あそぶボタン
	public virtual void OnTryAgainButton()
	{
		TryAgainProc();
	}
	
	public virtual void TryAgainProc()
	{
		// The stage restart is requested first; the ranking error message and the fail board are
		// removed afterwards, and the ad banner is taken down last.
		playController.SendMessage("TryAgainGame", SendMessageOptions.DontRequireReceiver);
		DeleteRankingErrorMessage();
		Destroy(failBoardPanel);
		DeleteNendAdBannerProc();
	}
	
	// 広告を消す処理
	public virtual void DeleteNendAdBannerProc()
	{
		// adBannerOn makes repeat calls do nothing: only the first call after the banner is marked
		// shown sends the deletion message and calls DispItemBanner.
		if (adBannerOn)
		{
			adBannerOn = false;
			GameObject.Find("ApplicationController").gameObject.SendMessage("DeleteNendAdBanner", SendMessageOptions.DontRequireReceiver);
			DispItemBanner();
		}
	}

	public virtual void DispGameOverMessage()
	{
		// Runs GameOverProc as a coroutine owned by this persistent component.
		StartCoroutine(GameOverProc());
	}

}
