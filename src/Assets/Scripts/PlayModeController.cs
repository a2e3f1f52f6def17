/*
 * Runs one play scene of a catapult-and-bomb game: it picks up the scene's controllers and UI
 * objects, themes the walls by date, then starts tutorial, mission, normal or last-boss play.
 * Shared static state in StaticVar and StaticCoin carries mode, stage, energy, items and progress
 * between this class and the other controllers, which reach it mostly through SendMessage. While
 * playing, Update polls tagged objects each frame as a small state machine: shot in flight, robot
 * standby, clear check, then either re-arm or game over. Clear and game over are deferred until
 * moving jewels settle, then counters, items and saves are processed. Jewel drops, coin effects
 * and stage advance also persist progress through PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[System.Serializable]
public class PlayModeController : MonoBehaviour
{
		public 	GameObject	bombSwitchButtonPrefab;
		public 	GameObject	wallWinterPrefab;
		public 	GameObject	wallSakuraPrefab;
		public 	GameObject	wallSkyPrefab;
		private 	GameObject	wallSprite;
		private 	GameObject	bombSwitchButton;
		private 	GameObject	bombMenu;
		private 	GameObject	menuButton;
		private 	UILabel	scoreLabel;
		private 	UILabel	scoreTitleLabel;
		private 	GameObject	scoreBG;
		private 	UILabel	missionTitle;
		private 	GameObject	missionBGObject;	
		private 	UILabel	missionNoLabel;
		private 	UILabel	stageLabel;
		private 	GameObject	stageBGObject;
		private 	UILabel	coinLabel;
		private 	GameObject	scoreLabelObject;
		private 	Light	lightObject;
		private 	GameObject	panel0;
		private 	GameObject	panel;
		private 	GameObject	scoreText;
	
		private 	Transform	camTransform;
		private 	Vector3	panelPos;
		private 	ApplicationController	applicationController;
	
		private 	EffectController	effectController;
		private 	SoundEffectController	soundEffectController;
		private 	StageMakeController	stageMakeController;
		private 	MessageController	messageController;
		private 	AchievController	achievController;
		private 	BGMController	bgmController;
		/// <summary>
		/// Shared loop counter reused by nearly every loop in the class, including those inside
		/// coroutines.
		/// </summary>
		private 	int	i;
		private 	String	key;
		/// <summary>
		/// The robot counters are refreshed by CheckRoboCount and Update from tag searches; they
		/// hold only the last frame's counts.
		/// </summary>
		private 	int	roboCount;
		private 	int	robo2Count;
		private 	int	robo3Count;
		private 	int	robo4Count;
		private 	int	robo8Count;
		private 	int	roboBTopCount;
		private 	int	roboBBottomCount;
		private 	int	roboCCount;
		private 	int	roboDCount;
		private 	int	roboGCount;
		private 	int	roboHCount;
		private 	int	bombCount;
		private 	int	bomb1Count;
		private 	int	bomb4Count;
		private 	int	bomb6Count;
		private 	int	moveJewelCount;
		/// <summary>
		/// Seconds spent in the current stage, accumulated only while status is Play or Fire;
		/// GameClearProc turns it into hundredths for the clear time.
		/// </summary>
		private 	float	playTimer;
	
		/// <summary>
		/// True while a type 2 bomb is considered in flight; SetShotOn sets it and BombShotEnd
		/// clears it, and Update will not end a shot while it is set.
		/// </summary>
		private 	bool	bomb2ShotOn;
		/// <summary>
		/// Update's per-frame flags form a chain: shotOn leads to roboCheckOn, then clearCheckOn,
		/// then either a clear or standbyOn.
		/// </summary>
		private 	bool	roboCheckOn;
		private 	bool	blockCheckOn;
		private 	bool	clearCheckOn;
		private 	bool	clearJewelCheckOn;
		/// <summary>
		/// clearJewelCheckOn and overJewelCheckOn hold a pending clear or game over until no
		/// MoveJewel-tagged object remains.
		/// </summary>
		private 	bool	overJewelCheckOn;
		/// <summary>
		/// Set by EmptyPinPointBombProc; Update then waits for pin-point bombs and dummies to
		/// vanish before judging the stage.
		/// </summary>
		private 	bool	EmptyPinPointBombOn;
		private 	int	dummyCount;
		private 	bool	shotOn;
		private 	bool	standbyOn;
		private 	bool	roboCstandbyOn;
		private 	bool	roboHstandbyOn;
		/// <summary>
		/// Set when the RoboH standby came from EndFireNinjinMissile; it suppresses the chain bonus
		/// message once at the next clear check.
		/// </summary>
		private 	bool	roboHninjinOn;
		private 	bool	diceBlockstandbyOn;

		private 	GameObject	[]	roboObject;
		private 	bool	checkRobo;
	
	
		public 	GameObject	jewel1Prefab;
		public 	GameObject	jewel2Prefab;
		public 	GameObject	jewel3Prefab;
		public 	GameObject	jewel4Prefab;
		public 	GameObject	jewel5Prefab;

		public 	GameObject	jewel1SpritePrefab;
		public 	GameObject	jewel2SpritePrefab;
		public 	GameObject	jewel3SpritePrefab;
		public 	GameObject	jewel4SpritePrefab;
		public 	GameObject	jewel5SpritePrefab;
		public 	GameObject	jewelCompletePrefab;
	
		private 	GameObject	jewelObject;
		private 	GameObject	jewel1Sprite;
		private 	GameObject	jewel2Sprite;
		private 	GameObject	jewel3Sprite;
		private 	GameObject	jewel4Sprite;
		private 	GameObject	jewel5Sprite;
		private 	GameObject	jewelComplete;
	
		private 	GameObject	[]	delObject;
		private 	String	jewelData;
	
		private 	bool	jewelOn;
		private 	Vector3	jewelPos;
		/// <summary>
		/// Number of filled jewel slots out of five; SetJewel recomputes it from
		/// StaticVar.jewelDataTbl and JewelCheck increments it.
		/// </summary>
		private 	int	jewelCount;
		private 	int	getJewelCnt;
		private 	int	randomJewel;
		private 	bool	jewelBonusOn;
	
		private 	UISprite	msgReadySprite;

		private 	int	dispStageNo;
	
		private 	GameObject	catapaltObject;
		private 	GameObject	energyObject;

		private 	int	randomEnergy;
	
		private 	GameObject	topWall;
		private 	GameObject	rightWall;
		private 	GameObject	leftWall;
		private 	GameObject	bottomWall;
	
		private 	bool	changeWorldOn;
	
		private 	AspectCamera	mainCameraAspect;
		private 	AspectCamera	effectCameraAspect;
		private 	AspectCamera	uiCameraAspect;
		private 	AspectCamera	ui2CameraAspect;
		private 	Vector2	aspect;
		private 	int	sw;
		private 	int	sh;
		/// <summary>
		/// Layout mode; Awake fixes it at 1, and the top-bar repositioning and wall sprites only
		/// run for other values.
		/// </summary>
		private 	int	screenType;
	
		private 	GameObject	cameraBG;
		private 	GameObject	shareCamera;
		private 	GameObject	stageObj;
		private 	UILabel	stageTitleLabel;
		private 	GameObject	scoreTitleObj;
		private 	GameObject	coinBG;
		private 	GameObject	coinSprite;
		private 	GameObject	coinCountObj;

		private 	String	checkDateString;
		/// <summary>
		/// Today's date as a month-day number, for example March 5 gives the string "0305" and the
		/// value 305.
		/// </summary>
		private 	int	checkDate;																		
	
		public			PlayModeController() {
	}
	public		virtual 	void Awake()  {
			// Every camera's AspectCamera receives the same 9:16 aspect set below, so all four
			// must exist in the scene or the cast and assignment fail.
			mainCameraAspect = (AspectCamera)GameObject.Find( "Main Camera" ).GetComponent( typeof( AspectCamera ) );
			effectCameraAspect = (AspectCamera)GameObject.Find( "EffectCamera" ).GetComponent( typeof( AspectCamera ) );
			uiCameraAspect = (AspectCamera)GameObject.Find( "UI Root/Camera" ).GetComponent( typeof( AspectCamera ) );
			ui2CameraAspect = (AspectCamera)GameObject.Find( "UI Root/Camera2" ).GetComponent( typeof( AspectCamera ) );
			stageTitleLabel = (UILabel)GameObject.Find( "UI Root/Camera/Panel/TopInfo/StageTitle" ).GetComponent( "UILabel" );
			stageBGObject = GameObject.Find( "UI Root/Camera/Panel/TopInfo/StageBG" );
			scoreBG = GameObject.Find( "UI Root/Camera/Panel/TopInfo/ScoreBG" );
			scoreLabelObject = GameObject.Find( "UI Root/Camera/Panel/TopInfo/Score" );
			missionBGObject = GameObject.Find( "UI Root/Camera/Panel/TopInfo/MissionBG" );
			aspect = new Vector2(9,16);
			screenType = 1;	//画面サイズ調整機能OFF
			mainCameraAspect.aspect = aspect;
			effectCameraAspect.aspect = aspect;
			uiCameraAspect.aspect = aspect;
			ui2CameraAspect.aspect = aspect;
			// Alternate top-bar layout; it moves and widens the stage, score, coin and mission
			// widgets along one row.
			if(screenType!=1){
					cameraBG = GameObject.Find( "UI Root/Camera/Panel/TopInfo/CameraBG" );
					shareCamera = GameObject.Find( "UI Root/Camera/Panel/TopInfo/ShareCamera" );
					stageObj = GameObject.Find( "UI Root/Camera/Panel/TopInfo/Stage" );
					scoreTitleObj = GameObject.Find( "UI Root/Camera/Panel/TopInfo/ScoreTitle" );
					coinBG = GameObject.Find( "UI Root/Camera/Panel/TopInfo/CoinBG" );
					coinSprite = GameObject.Find( "UI Root/Camera/Panel/TopInfo/CoinSprite" );
					coinCountObj = GameObject.Find( "UI Root/Camera/Panel/TopInfo/CoinCount" );
					cameraBG.transform.localPosition = new Vector3(206,258,0);
					shareCamera.transform.localPosition = new Vector3(206.6f,258.2f,0);
					stageBGObject.transform.localPosition = new Vector3(-166,258,0);
					stageBGObject.transform.localScale = new Vector3(1.6f,1,1);
					stageObj.transform.localPosition = new Vector3(-158.6f,258,0);
					scoreBG.transform.localPosition = new Vector3(-13,258,0);
					scoreTitleObj.transform.localPosition = new Vector3(-64,257,0);
					scoreLabelObject.transform.localPosition = new Vector3(68,258,0);
					coinBG.transform.localPosition = new Vector3(130,258,0);
					coinBG.transform.localScale = new Vector3(1.2f,1,1);
					coinSprite.transform.localPosition = new Vector3(97,258,0);
					coinCountObj.transform.localPosition = new Vector3(177,258,0);
					missionBGObject.transform.localPosition = new Vector3(-155,258,0);
					missionBGObject.transform.localScale = new Vector3(1.2f,1,1);
			}
	}
	public		virtual 	void 	Start() {
			// Publishes the layout mode so SetTopInfo, which reads StaticVar.screenType, picks
			// matching label positions.
			StaticVar.screenType = screenType;
			Input.multiTouchEnabled = false;
			GameObject.Find("ApplicationController").gameObject.SendMessage("DeleteNendAdBanner",SendMessageOptions.DontRequireReceiver);
			// Score and shot count restart for every scene load, before any play path is chosen.
			StaticVar.gameScore = 0;
			StaticVar.shotCount = 0;
			standbyOn = false;
			roboCstandbyOn = false;
			roboHstandbyOn = false;
			clearCheckOn = false;
			clearJewelCheckOn = false;
			overJewelCheckOn = false;
			EmptyPinPointBombOn = false;
	//スクリプト参照設定
			applicationController = (ApplicationController)GameObject.Find( "ApplicationController" ).GetComponent( typeof( ApplicationController ) );
			effectController = (EffectController)GameObject.Find( "EffectController" ).GetComponent( typeof( EffectController ) );
			soundEffectController = (SoundEffectController)GameObject.Find( "SoundEffectController" ).GetComponent( typeof( SoundEffectController ) );
			stageMakeController = (StageMakeController)GameObject.Find( "GameController" ).GetComponent( typeof( StageMakeController ) );
			messageController = (MessageController)GameObject.Find( "MessageController" ).GetComponent( typeof( MessageController ) );
			achievController = (AchievController)GameObject.Find( "AchievController" ).GetComponent( typeof( AchievController ) );
			bgmController = (BGMController)GameObject.Find( "BGMController" ).GetComponent( typeof( BGMController ) );
			lightObject = (Light)GameObject.Find( "Directional light" ).GetComponent( "Light" );
			catapaltObject = GameObject.Find( "Catapalt" );
			energyObject = GameObject.Find( "Energy" );
			bombMenu = GameObject.Find( "BombMenu" );
			menuButton = GameObject.Find( "MenuButtonWidget" );
			msgReadySprite = (UISprite)GameObject.Find( "MsgReady" ).GetComponent( "UISprite" );
			panel0 = GameObject.Find( "Panel0" );
			panel = GameObject.Find( "Panel" );
			scoreLabel = (UILabel)GameObject.Find( "UI Root/Camera/Panel/TopInfo/Score" ).GetComponent( "UILabel" );
			scoreTitleLabel = (UILabel)GameObject.Find( "UI Root/Camera/Panel/TopInfo/ScoreTitle" ).GetComponent( "UILabel" );
			stageLabel = (UILabel)GameObject.Find( "UI Root/Camera/Panel/TopInfo/Stage" ).GetComponent( "UILabel" );
			missionTitle = (UILabel)GameObject.Find( "UI Root/Camera/Panel/TopInfo/MissionTitle" ).GetComponent( "UILabel" );
			missionNoLabel = (UILabel)GameObject.Find( "UI Root/Camera/Panel/TopInfo/MissionNo" ).GetComponent( "UILabel" );
			coinLabel = (UILabel)GameObject.Find( "UI Root/Camera/Panel/TopInfo/CoinCount" ).GetComponent( "UILabel" );
			topWall = GameObject.Find( "BG/TopWall" );
			rightWall = GameObject.Find( "BG/RightWall" );
			leftWall = GameObject.Find( "BG/LeftWall" );
			bottomWall = GameObject.Find( "BG/BottomWall" );
	//壁色設定
			if( StaticVar.debugOn && StaticVar.debugStageGroup == "Q") {
				topWall.GetComponent<Renderer>().material.SetColor("_Color", new Color32(50,94,65,255) );
				rightWall.GetComponent<Renderer>().material.SetColor("_Color", new Color32(50,94,65,255) );
				leftWall.GetComponent<Renderer>().material.SetColor("_Color", new Color32(50,94,65,255) );
				bottomWall.GetComponent<Renderer>().material.SetColor("_Color", new Color32(50,94,65,255) );
			}
			// Month and day are each zero-padded to two digits so the concatenation reads as MMDD.
			if(DateTime.Now.Month< 10) checkDateString=("0"+ DateTime.Now.Month);
			else 	checkDateString=("" + DateTime.Now.Month);
			if(DateTime.Now.Day< 10){
				checkDateString= (checkDateString + "0");
				checkDateString= (checkDateString + DateTime.Now.Day);
			}else{
				checkDateString= (checkDateString + DateTime.Now.Day);
			}
			checkDate= int.Parse(checkDateString);
	//冬
			if( (checkDate>=1201 && checkDate<=1231) || checkDate<320) {
				topWall.GetComponent<Renderer>().material.SetColor("_Color", new Color32(12,6,101,255) );
				rightWall.GetComponent<Renderer>().material.SetColor("_Color", new Color32(12,6,101,255) );
				leftWall.GetComponent<Renderer>().material.SetColor("_Color", new Color32(12,6,101,255) );
				bottomWall.GetComponent<Renderer>().material.SetColor("_Color", new Color32(12,6,101,255) );
				if(screenType==2 || screenType==3){
					wallSprite = (GameObject) Instantiate(wallWinterPrefab);
					wallSprite.transform.parent = panel0.transform;
					wallSprite.transform.localScale = new Vector3(1,1,1);
					wallSprite.transform.localPosition = new Vector3(0,0,0);
				}
	//桜
			}else if(checkDate>=320 && checkDate<=420){
				topWall.GetComponent<Renderer>().material.SetColor("_Color", new Color32(68,43,43,255) );
				rightWall.GetComponent<Renderer>().material.SetColor("_Color", new Color32(68,43,43,255) );
				leftWall.GetComponent<Renderer>().material.SetColor("_Color", new Color32(68,43,43,255) );
				bottomWall.GetComponent<Renderer>().material.SetColor("_Color", new Color32(68,43,43,255) );
				if(screenType==2 || screenType==3){
					wallSprite = (GameObject) Instantiate(wallSakuraPrefab);
					wallSprite.transform.parent = panel0.transform;
					wallSprite.transform.localScale = new Vector3(1,1,1);
					wallSprite.transform.localPosition = new Vector3(0,0,0);
				}
	//夏
			}else{
				topWall.GetComponent<Renderer>().material.SetColor("_Color", new Color32(40,166,224,255) );
				rightWall.GetComponent<Renderer>().material.SetColor("_Color", new Color32(40,166,224,255) );
				leftWall.GetComponent<Renderer>().material.SetColor("_Color", new Color32(40,166,224,255) );
				bottomWall.GetComponent<Renderer>().material.SetColor("_Color", new Color32(40,166,224,255) );
				if(screenType==2 || screenType==3){
					wallSprite = (GameObject) Instantiate(wallSkyPrefab);
					wallSprite.transform.parent = panel0.transform;
					wallSprite.transform.localScale = new Vector3(1,1,1);
					wallSprite.transform.localPosition = new Vector3(0,0,0);
				}
			}
	//チュートリアル開始準備
			if(StaticVar.callType=="TPlay"){
				SetTopInfo("Tutorial");
			} else {
				messageController.DispItemBanner();
			}
//暗転から開始時の画面演出呼び出し
			if(StaticVar.initLoadOn){
				StaticVar.playStatus = "FadeIn";
				Camera.main.SendMessage("FadeIn",SendMessageOptions.DontRequireReceiver);
				// Tutorial and mission starts skip PlayModeStartProc because their own procedures
				// set up the stage.
				if(StaticVar.callType!="TPlay" && StaticVar.callType!="MPlay") PlayModeStartProc();
			} else {
				if(StaticVar.callType=="TPlay"){
					TutorialPlayProc();
				}else if(StaticVar.callType=="MPlay"){
					StaticVar.returnStageNo = 0;
					MissionPlayProc();
				}else{
					StaticVar.playStatus = "Play";
					PlayModeStartProc();
					// Last boss play is launched from PlayModeStartProc itself, so StartStageProc
					// is skipped for it.
					if(StaticVar.callType!="GoLastBoss") StartStageProc();
				}
			}
	}
	/// <summary>
	/// Shows one of two header groups: Tutorial, Mission and BOSS show the mission area with their
	/// own colour and x offset, while any other title, such as Game, shows stage and score. The
	/// three display flags then blank and hide whatever group was not chosen, so switching titles
	/// never leaves stale text from the previous mode.
	/// </summary>
	public		virtual 	void SetTopInfo(  String	sceneTitle ) {
			bool	DispStage=default(bool);
			bool	DispMission=default(bool);
			bool	DispScore=default(bool);
			string	titleName	=	sceneTitle;
			
			if (titleName=="Tutorial") {
					DispStage = false;
					DispMission = true;
					DispScore = false;
					missionBGObject.SetActive( true );
					missionTitle.text = sceneTitle;
					// x offsets differ by layout mode: mode 1 uses the first position, all other
					// modes the second.
					if(StaticVar.screenType==1) missionTitle.transform.localPosition = new Vector3(-132,257,0);
					else missionTitle.transform.localPosition = new Vector3(-147,257,0);
					missionTitle.color = new Color32(91,191,109,255);
					missionNoLabel.text = "";
			} else if (titleName=="Mission") {
					DispStage = false;
					DispMission = true;
					DispScore = false;
					missionBGObject.SetActive( true );
					missionTitle.text = sceneTitle;
					if(StaticVar.screenType==1) missionTitle.transform.localPosition = new Vector3(-142,257,0);
					else {
						missionTitle.transform.localPosition = new Vector3(-157,257,0);
						missionNoLabel.transform.localPosition = new Vector3(-131,258,0);
					}
					missionTitle.color = new Color32(43,115,255,255);
					// Only the Mission header shows a number, taken from StaticVar.missionNo.
					missionNoLabel.text = ("" + StaticVar.missionNo);
			} else if (titleName=="BOSS") {
					DispStage = false;
					DispMission = true;
					DispScore = false;
					missionBGObject.SetActive( true );
					missionTitle.text = sceneTitle;
					if(StaticVar.screenType==1) missionTitle.transform.localPosition = new Vector3(-124,257,0);
					else missionTitle.transform.localPosition = new Vector3(-140,257,0);
					missionTitle.color = new Color32(255,43,43,255);
					missionNoLabel.text = "";
			} else {
					DispStage = true;
					DispMission = false;
					DispScore = true;
					stageBGObject.SetActive( true );
					// In layout mode 1 the stage caption is left blank and only the stage number
					// label is shown.
					if(StaticVar.screenType==1) stageTitleLabel.text = "";
					else stageTitleLabel.text = "Stage";
					scoreBG.SetActive( true );
					scoreTitleLabel.text = "Score";
					scoreLabelObject.SetActive( true );
			}
			if (!DispStage) {
					stageBGObject.SetActive( false );
					stageTitleLabel.text = "";
					stageLabel.text = "";
			}
			if (!DispMission) {
					missionBGObject.SetActive( false );
					missionTitle.text = "";
					missionNoLabel.text = "";
			}
			if (!DispScore) {
					scoreBG.SetActive( false );
					scoreTitleLabel.text = "";
					scoreLabelObject.SetActive( false );
			}
	}
	/// <summary>
	/// Performs the start step that follows a fade-in, matching the no-fade branch of Start; normal
	/// play sets status Play and, except for the last boss, runs StartStageProc.
	/// </summary>
	public		virtual 	void 	FadeInEndProc() {
			if(StaticVar.callType=="TPlay"){
				TutorialPlayProc();
			}else if(StaticVar.callType=="MPlay"){
				StaticVar.returnStageNo = 0;
				MissionPlayProc();
			}else{
				StaticVar.playStatus = "Play";
				if(StaticVar.callType!="GoLastBoss") StartStageProc();
			}
	}
	/// <summary>
	/// Tutorial play clears the stage and hides the menu and energy animation, then hands control
	/// to the TutorialController via StartTutorial.
	/// </summary>
	public		virtual 	void TutorialPlayProc() {
			StaticVar.playStatus = "TPlay";
			stageMakeController.StageClear();
			coinLabel.text = ("" + StaticCoin.TotalCoin());
			menuButton.SendMessage("HideMenuButton",SendMessageOptions.DontRequireReceiver);
			energyObject.SendMessage("StopEnergyAnimation",SendMessageOptions.DontRequireReceiver);
			bgmController.ChangeBgmGamePlay();
			bgmController.PlayStart();
			GameObject.Find("TutorialController").gameObject.SendMessage("StartTutorial",SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Mission setup: the mission floor is prepared, the header switched, the stage emptied, jewels
	/// redrawn and bomb type, bomb energy and energy reset to 1, 1 and 10 before MissionController
	/// receives MissionStart.
	/// </summary>
	public		virtual 	void MissionPlayProc() {
			StaticVar.missionOn = true;
			StaticVar.playStatus = "MPlay";
			stageMakeController.MissionFloorProc();
			bgmController.StopBGM();
			bgmController.ChangeBgmMission();
			SetTopInfo("Mission");
			stageMakeController.StageClear();
			coinLabel.text = ("" + StaticCoin.TotalCoin());
			menuButton.SendMessage("HideMenuButton",SendMessageOptions.DontRequireReceiver);
			messageController.UpdateItemBanner();
			bombMenu.SendMessage("DeleteBomb8",SendMessageOptions.DontRequireReceiver);
			SetJewel();
			StaticVar.bombType = 1;
			StaticVar.bombEnergy = 1;
			StaticVar.energy = 10;
			energyObject.SendMessage("HideEnergy",SendMessageOptions.DontRequireReceiver);
	//ミッション開始
			GameObject.Find("MissionController").gameObject.SendMessage("MissionStart",SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Called with clearOn 1 on success. Only when the mission was entered from normal play
	/// (callType Play) and cleared does play resume in-scene; otherwise the StageSelect scene is
	/// loaded with callType Mission.
	/// </summary>
	public		virtual 	void MissionEndProc(  int	clearOn ) {
			StaticVar.missionOn = false;
			if(StaticVar.callType=="Play"){
				if(clearOn==1){
					StaticVar.modeType = "Play";
					SetTopInfo("Game");
					bgmController.ChangeBgmGamePlay();
					bgmController.PlayStart();
					// With no stored return stage, mission n resumes at the stage after its
					// trigger stage, for example mission 2 starts stage 41; a missionNo outside 1
					// to 4 leaves stageNo unchanged.
					if(StaticVar.returnStageNo==0){
						switch(StaticVar.missionNo){
						case 1:
							StaticVar.stageNo = 21;
							break;
						case 2:
							StaticVar.stageNo = 41;
							break;
						case 3:
							StaticVar.stageNo = 61;
							break;
						case 4:
							StaticVar.stageNo = 81;
							break;
						}
					}else{
						StaticVar.stageNo = StaticVar.returnStageNo;
					}
					SetStage();
				}else{
					StaticVar.callType = "Mission";
					Application.LoadLevel("StageSelect");
				}
			}else{
				StaticVar.callType = "Mission";
				Application.LoadLevel("StageSelect");
			}
	}
	/// <summary>
	/// Prepares normal play: jewels, bomb and energy defaults, score and all item-use flags are
	/// reset first, then either the last boss stage or a freshly generated stage is set up.
	/// </summary>
	public		virtual 	void PlayModeStartProc() {
			StaticVar.modeType = "Play";
			SetJewel();
			StaticVar.bombType = 1;
			StaticVar.bombEnergy = 1;
			StaticVar.energy = 10;
			energyObject.SendMessage("InitEnergy",SendMessageOptions.DontRequireReceiver);
			StaticVar.gameScore = 0;
			shotOn = false;
			if(StaticVar.adventRoboOn) StaticVar.adventRoboOn = false;
			coinLabel.text = ("" + StaticCoin.TotalCoin());
			StaticVar.useItemJewelUp = false;
			StaticVar.useItemEnergyUp = false;
			StaticVar.useItemInfiniteEnergy = false;
			StaticVar.useItemRapidFireBomb = false;
			StaticVar.useItemPinPointBomb = false;
			// The last boss path skips stage generation and the Game header because LastBossProc
			// builds its own stage and BOSS header.
			if(StaticVar.callType=="GoLastBoss"){
				StaticVar.lastBossStageOn = true;
				bgmController.StopBGM();
				bgmController.ChangeBgmMission();
				LastBossProc();
			}
			if(StaticVar.callType!="GoLastBoss"){
				menuButton.SendMessage("DispMenuButton",SendMessageOptions.DontRequireReceiver);
				stageMakeController.StageClear();
				stageMakeController.StageMake();
				DispStage();
				SetTopInfo("Game");
				scoreLabel.text = (""	+ StaticVar.gameScore);
				lightObject.color = Color.white;
				catapaltObject.SendMessage("SetCatapaltShotOn",SendMessageOptions.DontRequireReceiver);
				bgmController.ChangeBgmGamePlay();
				bgmController.PlayStart();
				playTimer = 0;
			}
			if(StaticVar.debugOn) messageController.DispFloorChangeButton();
	}
	/// <summary>
	/// Rebuilds the jewel tray from StaticVar.jewelDataTbl, where "0" marks an empty slot and "1"
	/// to "5" a jewel type. Slot index i goes to tray position i + 1, so a table of
	/// "3","1","0","0","0" draws jewel 3 at the first position and jewel 1 at the second, with
	/// jewelCount becoming 2.
	/// </summary>
	public		virtual 	void SetJewel() {
	//ジュエル画面設定
			jewelCount = 0;
			for(i=0; i<5; i++){
				if(StaticVar.jewelDataTbl[i]!="0") jewelCount++;
			}
			if(jewelCount>0){
				for(i=0; i<5; i++){
					getJewelCnt = i + 1;
					string	jewelType	=	StaticVar.jewelDataTbl[i];
					
					if (jewelType=="1") {
							jewelPos = GetJewelPos(getJewelCnt);
							jewel1Sprite = (GameObject)Instantiate(jewel1SpritePrefab, jewelPos, Quaternion.Euler(90,0,0));
					} else if (jewelType=="2") {
							jewelPos = GetJewelPos(getJewelCnt);
							jewel2Sprite = (GameObject)Instantiate(jewel2SpritePrefab, jewelPos, Quaternion.Euler(90,0,0));
					} else if (jewelType=="3") {
							jewelPos = GetJewelPos(getJewelCnt);
							jewel3Sprite = (GameObject)Instantiate(jewel3SpritePrefab, jewelPos, Quaternion.Euler(90,0,0));
					} else if (jewelType=="4") {
							jewelPos = GetJewelPos(getJewelCnt);
							jewel4Sprite = (GameObject)Instantiate(jewel4SpritePrefab, jewelPos, Quaternion.Euler(90,0,0));
					} else if (jewelType=="5") {
							jewelPos = GetJewelPos(getJewelCnt);
							jewel5Sprite = (GameObject)Instantiate(jewel5SpritePrefab, jewelPos, Quaternion.Euler(90,0,0));
					}
				}
			}
	}
	/// <summary>
	/// Starts normal play at stage 1 after resetting the catapult; SetStage does the stage build.
	/// </summary>
	public		virtual 	void FirstPlayStartProc() {
			messageController.DispItemBanner();
			catapaltObject.SendMessage("ResetCatapalt",SendMessageOptions.DontRequireReceiver);
			StaticVar.modeType = "Play";
			StaticVar.stageNo = 1;
			SetStage();
	}
	/// <summary>
	/// Per-frame driver. Help display, shot end detection, robot standby, clear judgement and
	/// re-arming run only while status is Play or Fire; the pending clear and game over checks at
	/// the end run in every status.
	/// </summary>
	public	virtual 	void Update() {
			if(StaticVar.playStatus=="Play" || StaticVar.playStatus=="Fire") {
					coinLabel.text = ("" + StaticCoin.TotalCoin());
					playTimer += Time.deltaTime;
	//ヘルプ表示
					if(StaticVar.helpTipsOn){
						// Any pending tip among indexes 0, 1 and 3 to 7 pauses play in Help
						// status; index 2 is not checked here. With no pending tip the request is
						// dropped.
						if(StaticVar.helpTipsDataTbl[0]==1 || StaticVar.helpTipsDataTbl[1]==1 || StaticVar.helpTipsDataTbl[3]==1 ||
							StaticVar.helpTipsDataTbl[4]==1 || StaticVar.helpTipsDataTbl[5]==1 || StaticVar.helpTipsDataTbl[6]==1 ||
							StaticVar.helpTipsDataTbl[7]==1
							){
							StaticVar.playStatus = "Help";
							catapaltObject.SendMessage("SetCatapaltShotOff",SendMessageOptions.DontRequireReceiver);
							menuButton.SendMessage("HideMenuButton",SendMessageOptions.DontRequireReceiver);
							messageController.DispHelpOnProc();
						}else{
							StaticVar.helpTipsOn = false;
						}
					}
	//ピンポイントボム使用時
					if(StaticVar.useItemPinPointBomb){
						PinPointBombProc();
	//ラピッドファイヤボム使用時
					}else if(StaticVar.useItemRapidFireBomb){
						RapidFireBombProc();
					}else{
						if(shotOn)	{
							dummyCount = ((Array)( GameObject.FindGameObjectsWithTag( "Dummy" ) )).Length;
							bombCount = ((Array)( GameObject.FindGameObjectsWithTag( "Bomb" ) )).Length;
							bomb1Count = ((Array)( GameObject.FindGameObjectsWithTag( "Bomb1" ) )).Length;
							bomb4Count = ((Array)( GameObject.FindGameObjectsWithTag( "Bomb4" ) )).Length;
							bomb6Count = ((Array)( GameObject.FindGameObjectsWithTag( "Bomb6" ) )).Length;
							// A shot counts as finished only when no Bomb, Bomb1, Bomb4, Bomb6 or
							// Dummy objects remain and no type 2 bomb is flagged in flight.
							if(bombCount==0 && bomb1Count==0 && bomb4Count==0 && bomb6Count==0 && !bomb2ShotOn && dummyCount == 0) {
								shotOn = false;
								roboCheckOn = true;
								roboCstandbyOn = false;
								roboHstandbyOn = false;
	//爆弾が消えたので撃破していないロボットをカウントする
								roboObject = GameObject.FindGameObjectsWithTag("Robo");
								for(i=0; i<roboObject.Length; i++) roboObject[i].gameObject.SendMessage("NoBomb",SendMessageOptions.DontRequireReceiver);
								roboObject = GameObject.FindGameObjectsWithTag("RoboC");
								for(i=0; i<roboObject.Length; i++) roboObject[i].gameObject.SendMessage("NoBomb",SendMessageOptions.DontRequireReceiver);
								roboObject = GameObject.FindGameObjectsWithTag("RoboD");
								for(i=0; i<roboObject.Length; i++) roboObject[i].gameObject.SendMessage("NoBomb",SendMessageOptions.DontRequireReceiver);
								roboObject = GameObject.FindGameObjectsWithTag("RoboH");
								for(i=0; i<roboObject.Length; i++) roboObject[i].gameObject.SendMessage("NoBomb",SendMessageOptions.DontRequireReceiver);
								roboObject = GameObject.FindGameObjectsWithTag("RoboBTop");
								for(i=0; i<roboObject.Length; i++) roboObject[i].gameObject.SendMessage("NoBomb",SendMessageOptions.DontRequireReceiver);
								roboObject = GameObject.FindGameObjectsWithTag("RoboBBottom");
								for(i=0; i<roboObject.Length; i++) roboObject[i].gameObject.SendMessage("NoBomb",SendMessageOptions.DontRequireReceiver);
	//発射終了時の実績確認
								achievController.AchievCheckRoboDestroy();
								achievController.AchievCheckBlockDestroy();
								achievController.AchievCheckHatena();
							}
						}
						// Waits until RoboC and RoboH robots are either gone or have reported
						// standby through SetRoboCstandby and SetRoboHstandby or
						// EndFireNinjinMissile.
						if(roboCheckOn)	{
							roboCCount = ((Array)( GameObject.FindGameObjectsWithTag( "RoboC" ) )).Length;
							if(roboCCount==0) roboCstandbyOn = true;
							roboHCount = ((Array)( GameObject.FindGameObjectsWithTag( "RoboH" ) )).Length;
							if(roboHCount==0) roboHstandbyOn = true;
							if(roboCstandbyOn && roboHstandbyOn){
								roboCheckOn = false;
								clearCheckOn = true;
							}
						}
						if(clearCheckOn) {
							clearCheckOn = false;
							if(roboHninjinOn) roboHninjinOn = false;
							else if(StaticVar.chainCount>1) messageController.DispChainBonusMessage();
							checkRobo = CheckRoboCount();
							if(checkRobo) {
								SetClearStage();
								StaticVar.shotCount = 0;
								GameClear();
							} else {
								standbyOn = true;
							}
						}
						if(standbyOn) {
							standbyOn = false;
							// With no energy left after a failed shot the game ends; otherwise the
							// catapult is re-armed for the next shot.
							if(StaticVar.energy>0){
								catapaltObject.SendMessage("SetCatapaltShotOn",SendMessageOptions.DontRequireReceiver);
							}else{
								GameOver();
							}
						}
					}
					// A pin-point bomb that ended without a clear is judged once its bombs and
					// dummies are gone: a clear goes through the same achievement, save and clear
					// steps as a normal clear, otherwise shooting resumes.
					if(EmptyPinPointBombOn){
						dummyCount = ((Array)( GameObject.FindGameObjectsWithTag( "Dummy" ) )).Length;
						bombCount = ((Array)( GameObject.FindGameObjectsWithTag( "PinPointBomb" ) )).Length;
						if(bombCount==0 && dummyCount == 0){
							EmptyPinPointBombOn = false;
							checkRobo = CheckRoboCount();
							if(checkRobo) {
								shotOn = false;
								roboCheckOn = false;
								clearCheckOn = false;
								standbyOn = false;
	//発射終了時の実績確認
								achievController.AchievCheckRoboDestroy();
								achievController.AchievCheckBlockDestroy();
								achievController.AchievCheckHatena();
								SetClearStage();
								StaticVar.shotCount = 0;
								GameClear();
							} else {
								catapaltObject.SendMessage("SetCatapaltShotOn",SendMessageOptions.DontRequireReceiver);
							}
						}
					}
				}
			// Clear and game over wait here until flying jewels finish, so JewelMoveEnd can update
			// and save the tray before results are processed.
			if(clearJewelCheckOn){
				moveJewelCount = ((Array)( GameObject.FindGameObjectsWithTag( "MoveJewel" ) )).Length;
				if(moveJewelCount==0){
					clearJewelCheckOn = false;
					GameClearProc();
				}
			}
			if(overJewelCheckOn){
				moveJewelCount = ((Array)( GameObject.FindGameObjectsWithTag( "MoveJewel" ) )).Length;
				if(moveJewelCount==0){
					overJewelCheckOn = false;
					GameOverProc();
				}
			}
	}
	/// <summary>
	/// Runs at each stage start: asks for the player's ranking when the stage was already cleared
	/// but has no stored high score or best time, raises one-time help tips, and opens the expert
	/// bomb menu in expert mode.
	/// </summary>
	public		virtual 	void StartStageProc() {
	//ランキング参照処理呼び出し
			GameObject.Find("ApplicationController").gameObject.SendMessage("StartRecording",SendMessageOptions.DontRequireReceiver);
			if(StaticVar.expertOn){
				// In expert mode a nonzero star entry stands for a cleared stage; otherwise the
				// world's cleared stage number is compared with the displayed stage number.
				if(StaticVar.starData[StaticVar.stageNo]!=0 && StaticVar.highScore[StaticVar.stageNo]==0 && StaticVar.bestTime[StaticVar.stageNo]==0)
					GameObject.Find("ApplicationController").gameObject.SendMessage("QueryMyRanking",SendMessageOptions.DontRequireReceiver);
			}else{
				dispStageNo = StaticSetDispStageNo.SetDispStageNo();
				if(StaticVar.clearStageNo[StaticVar.worldNo]>=dispStageNo && StaticVar.highScore[StaticVar.stageNo]==0 && StaticVar.bestTime[StaticVar.stageNo]==0)
					GameObject.Find("ApplicationController").gameObject.SendMessage("QueryMyRanking",SendMessageOptions.DontRequireReceiver);
			}
	//ラピッドファイヤボムヘルプ発動判定
			if(StaticVar.clearStageNo[1]>=3 && StaticVar.helpTipsDataTbl[5]==0){
				StaticVar.helpTipsDataTbl[5] = 1;
				StaticVar.helpTipsOn = true;
			}
	//レーザーサイトお試し機能終了ヘルプ発動判定
			if(StaticVar.clearStageNo[1]>=8 && StaticVar.trialLaserSight==0 && StaticVar.helpTipsDataTbl[7]==0){
				StaticVar.helpTipsDataTbl[7]=1;
				StaticVar.helpTipsOn = true;
			}
	//ミッションチェック
			if(StaticVar.stageNo==22 && StaticVar.missionStatusTbl[1]==1){
				HelpMissionCheck();
			}
			if(StaticVar.stageNo==46 && StaticVar.missionStatusTbl[2]==1){
				HelpMissionCheck();
			}
			if(StaticVar.stageNo==63 && StaticVar.missionStatusTbl[3]==1){
				HelpMissionCheck();
			}
			if(StaticVar.stageNo==92 && StaticVar.missionStatusTbl[4]==1){
				HelpMissionCheck();
			}
			if(StaticVar.expertOn) bombMenu.SendMessage("OpenExpertBombProc",SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Raises help tip 6 at most once, since it sets the entry to 1 only while it is 0.
	/// </summary>
	public		virtual 	void HelpMissionCheck() {
			if(StaticVar.helpTipsDataTbl[6]==0){
				StaticVar.helpTipsDataTbl[6]=1;
				StaticVar.helpTipsOn = true;
			}
	}
	/// <summary>
	/// Returns true only when all eleven robot tags have zero live objects, and stores each count
	/// in its field as a side effect.
	/// </summary>
	public		virtual 	bool CheckRoboCount() {
			roboCount = ((Array)( GameObject.FindGameObjectsWithTag( "Robo" ) )).Length;
			robo2Count = ((Array)( GameObject.FindGameObjectsWithTag( "Robo2" ) )).Length;
			robo3Count = ((Array)( GameObject.FindGameObjectsWithTag( "Robo3" ) )).Length;
			robo4Count = ((Array)( GameObject.FindGameObjectsWithTag( "Robo4" ) )).Length;
			robo8Count = ((Array)( GameObject.FindGameObjectsWithTag( "Robo8" ) )).Length;
			roboBTopCount = ((Array)( GameObject.FindGameObjectsWithTag( "RoboBTop" ) )).Length;
			roboBBottomCount = ((Array)( GameObject.FindGameObjectsWithTag( "RoboBBottom" ) )).Length;
			roboCCount = ((Array)( GameObject.FindGameObjectsWithTag( "RoboC" ) )).Length;
			roboDCount = ((Array)( GameObject.FindGameObjectsWithTag( "RoboD" ) )).Length;
			roboGCount = ((Array)( GameObject.FindGameObjectsWithTag( "RoboG" ) )).Length;
			roboHCount = ((Array)( GameObject.FindGameObjectsWithTag( "RoboH" ) )).Length;
			return ( ( roboCount == 0 && robo2Count == 0 && robo3Count == 0 && robo4Count == 0 && robo8Count == 0 &&
				roboBTopCount == 0 && roboBBottomCount == 0 && roboCCount == 0 && roboDCount == 0 && roboGCount == 0 &&
				roboHCount == 0 ) ? 1 : 0 ) != 0;
	}
	/// <summary>
	/// Polled every frame while the pin-point item is active; on a clear it resets the shot state
	/// flags so Update does not continue an old shot cycle.
	/// </summary>
	public		virtual 	void PinPointBombProc() {
			checkRobo = CheckRoboCount();
			if(checkRobo) {
				shotOn = false;
				roboCheckOn = false;
				clearCheckOn = false;
				standbyOn = false;
	//発射終了時の実績確認
				achievController.AchievCheckRoboDestroy();
				achievController.AchievCheckBlockDestroy();
				achievController.AchievCheckHatena();
				SetClearStage();
				StaticVar.shotCount = 0;
				GameClear();
			}
	}
	public		virtual 	void EmptyPinPointBombProc() {
			EmptyPinPointBombOn = true;
	}
	/// <summary>
	/// Same clear handling as the pin-point case, but also stops rapid shooting and removes the
	/// rapid-fire timer before the stage is marked cleared.
	/// </summary>
	public		virtual 	void RapidFireBombProc() {
			checkRobo = CheckRoboCount();
			if(checkRobo) {
				shotOn = false;
				roboCheckOn = false;
				clearCheckOn = false;
				standbyOn = false;
	//発射終了時の実績確認
				achievController.AchievCheckRoboDestroy();
				achievController.AchievCheckBlockDestroy();
				achievController.AchievCheckHatena();
				catapaltObject.SendMessage("SetCatapaltRapidShotOff",SendMessageOptions.DontRequireReceiver);
				messageController.DeleteRapidFireBombTimer();
				SetClearStage();
				StaticVar.shotCount = 0;
				GameClear();
			}
	}
	/// <summary>
	/// Labels are "EX-" plus the displayed stage number in expert mode, otherwise world and
	/// displayed stage, for example "3-5".
	/// </summary>
	public		virtual 	void DispStage() {
			if(StaticVar.expertOn){
				dispStageNo = StaticSetDispStageNo.SetDispStageNo();
				stageLabel.text = ( "EX-" + dispStageNo );
			}else{
				dispStageNo = StaticSetDispStageNo.SetDispStageNo();
				stageLabel.text = ("" + StaticVar.worldNo +"-"+dispStageNo);
			}
	}
	/// <summary>
	/// Raises the saved progress of the current world only when the displayed stage is past the
	/// stored value, so replaying an earlier stage never lowers it; expert play never changes it.
	/// Progress is saved under "ClearStage" plus the world number, for example "ClearStage3".
	/// </summary>
	public		virtual 	void SetClearStage() {
			if(StaticVar.expertOn) return;
			dispStageNo = StaticSetDispStageNo.SetDispStageNo();
			if(StaticVar.clearStageNo[StaticVar.worldNo] < dispStageNo){
				StaticVar.clearStageNo[StaticVar.worldNo] = dispStageNo;
				key = ( "ClearStage" + StaticVar.worldNo);
				PlayerPrefs.SetInt(key,StaticVar.clearStageNo[StaticVar.worldNo]);
				PlayerPrefs.Save();
	//18ステージ(木のステージ最終面)クリア時、シェア残量を０にする
				if(StaticVar.stageNo==18) StaticVar.shareCount = 0;
			}
	}
	/// <summary>
	/// Defers the game over until moving jewels have settled; Update then calls GameOverProc.
	/// </summary>
	public		virtual 	void GameOver() {
			overJewelCheckOn = true;
	}
	/// <summary>
	/// During an advent robot stage a failure is shown as Clear status with a dedicated message.
	/// Otherwise status becomes Over and the run is wound down: counters, items, trial features,
	/// catapult, save data and achievements, in that order.
	/// </summary>
	public		virtual 	void GameOverProc() {
			if(StaticVar.adventRoboOn){
				menuButton.SendMessage("HideMenuButton",SendMessageOptions.DontRequireReceiver);
				StaticVar.shotCount = 0;
				StaticVar.playStatus = "Clear";
				StartCoroutine(messageController.MistakeAdventRobo());
			}else{
				StaticVar.playStatus = "Over";
				GameObject.Find("ApplicationController").gameObject.SendMessage("TakeThumbnail",SendMessageOptions.DontRequireReceiver);
				menuButton.SendMessage("HideMenuButton",SendMessageOptions.DontRequireReceiver);
				bgmController.SetLowVolume();
				energyObject.SendMessage("StopEnergyAnimation",SendMessageOptions.DontRequireReceiver);
				StaticVar.shotCount = 0;
				CountUpProc();
				ReleaseItemProc();
				ReleaseTrialItemProc();
				catapaltObject.SendMessage("SetCatapaltShotOff",SendMessageOptions.DontRequireReceiver);
				SaveDataProc();
				achievController.AchievCheck();
			}
	}
	/// <summary>
	/// The play counter wraps from 1000 back to 1. A give-up leaves the movie, mini-game, gift and
	/// share counters unchanged, and the share counter never goes below zero.
	/// </summary>
	public		virtual 	void CountUpProc() {
			StaticVar.playCount++;
			if(StaticVar.playCount>999) StaticVar.playCount=1;
			if(!StaticVar.giveUpOn){
				StaticVar.moviePlayCount++;
				StaticVar.miniGamePlayCount++;
				StaticVar.giftCount++;
				if(StaticVar.shareCount>0) StaticVar.shareCount--;
			}
	}
	/// <summary>
	/// Ends each active paid item and restores its base value: jewel chance 10, energy chance 5,
	/// initial velocity 0, along with the related timers or pin-point mode.
	/// </summary>
	public		virtual 	void ReleaseItemProc() {
			if(StaticVar.useItemJewelUp){
				StaticVar.useItemJewelUp = false;
				StaticVar.jewelProbability = 10;
			}
			if(StaticVar.useItemEnergyUp){
				StaticVar.useItemEnergyUp = false;
				StaticVar.energyProbability = 5;
			}
			if(StaticVar.useItemInfiniteEnergy){
				StaticVar.useItemInfiniteEnergy = false;
				messageController.DeleteInfiniteEnergyTimer();
			}
			if(StaticVar.useItemRapidFireBomb){
				StaticVar.useItemRapidFireBomb = false;
				StaticVar.initialVelocity = 0;
				messageController.DeleteRapidFireBombTimer();
			}
			if(StaticVar.useItemPinPointBomb){
				StaticVar.useItemPinPointBomb = false;
				messageController.EndPinPointBomb();
			}
			if(StaticVar.chargesOn==1) messageController.ReleaseItemBanner();
	}
	/// <summary>
	/// Trial features end after one run: a laser-sight trial at state 1 moves to 2 and removes the
	/// sight, and a bomb-5 trial at state 2 moves to 3 and relocks bomb slot 4.
	/// </summary>
	public		virtual 	void ReleaseTrialItemProc() {
	//レーザーサイトお試し機能終了処理
			if(StaticVar.trialLaserSight==1){
				StaticVar.trialLaserSight = 2;
				PlayerPrefs.SetInt("TrialLaserSight",StaticVar.trialLaserSight);
				StaticVar.laserSight = 0;
				PlayerPrefs.SetInt("LaserSight",StaticVar.laserSight);
				PlayerPrefs.Save();
				GameObject.FindWithTag("Catapalt").SendMessage("RemoveLaserSight",SendMessageOptions.DontRequireReceiver);
			}
	//お試し５ボム機能終了処理
		string	unlockStr	=	null;
			if(StaticVar.trialBomb5==2){
				StaticVar.trialBomb5 = 3;
				PlayerPrefs.SetInt("TrialBomb5",StaticVar.trialBomb5);
				// The unlock flags are saved as one string of seven entries in slot order, so slot
				// 4 becomes the fifth character.
				StaticVar.unlockBombData[4] = ("0");
				unlockStr = StaticVar.unlockBombData[0];
				unlockStr = unlockStr + StaticVar.unlockBombData[1];
				unlockStr = unlockStr + StaticVar.unlockBombData[2];
				unlockStr = unlockStr + StaticVar.unlockBombData[3];
				unlockStr = unlockStr + StaticVar.unlockBombData[4];
				unlockStr = unlockStr + StaticVar.unlockBombData[5];
				unlockStr = unlockStr + StaticVar.unlockBombData[6];
				PlayerPrefs.SetString("Bomb",unlockStr);
				PlayerPrefs.Save();
			}
	}
	/// <summary>
	/// Defers the clear until moving jewels have settled; Update then calls GameClearProc.
	/// </summary>
	public		virtual 	void GameClear() {
			clearJewelCheckOn = true;
	}
	/// <summary>
	/// Processes a normal clear; during an advent robot stage this does nothing, and
	/// ClearAdventRobo handles that case.
	/// </summary>
	public		virtual 	void GameClearProc() {
			int staCnt;
			if(!StaticVar.adventRoboOn){
				StaticVar.playStatus = "Clear";
				menuButton.SendMessage("HideMenuButton",SendMessageOptions.DontRequireReceiver);
				bgmController.SetLowVolume();
				energyObject.SendMessage("StopEnergyAnimation",SendMessageOptions.DontRequireReceiver);
				catapaltObject.SendMessage("SetCatapaltShotOff",SendMessageOptions.DontRequireReceiver);
				staCnt = 0;
				// Counts starred stages from index 1; when 99 are starred and the current stage
				// has none yet, the all-clear achievement fires.
				for(i=1; i<StaticVar.starData.Length; i++) if(StaticVar.starData[i]>0) staCnt++;
				if(staCnt==99 && StaticVar.starData[StaticVar.stageNo]==0) achievController.AchievAllClear();
				CountUpProc();
				ReleaseItemProc();
				ReleaseTrialItemProc();
				// Clear time is stored in hundredths of a second, for example 12.345 seconds
				// becomes 1234.
				playTimer = playTimer * 100;
				StaticVar.clearTime = Mathf.FloorToInt(playTimer);
				SaveDataProc();
				achievController.AchievCheck();
			}
	}
	/// <summary>
	/// Coroutine that turns the stage into an advent robot fight: every block of seven tags is told
	/// AdventRobo, the stage is emptied and energy charged, then after three seconds a robot is
	/// spawned by adventRoboNo, with any value other than 0 or 1 giving the third kind.
	/// </summary>
	public		virtual 	IEnumerator AdventRoboProc() {
			GameObject[]	blockObject=null;
			bgmController.StopBGM();
			bgmController.ChangeBgmMission();
			bgmController.PlayStart();
			lightObject.color = Color.white;
			blockObject = GameObject.FindGameObjectsWithTag("Block");
			for(i=0; i<blockObject.Length; i++) blockObject[i].gameObject.SendMessage("AdventRobo",SendMessageOptions.DontRequireReceiver);
			blockObject = GameObject.FindGameObjectsWithTag("Block1");
			for(i=0; i<blockObject.Length; i++) blockObject[i].gameObject.SendMessage("AdventRobo",SendMessageOptions.DontRequireReceiver);
			blockObject = GameObject.FindGameObjectsWithTag("Block3");
			for(i=0; i<blockObject.Length; i++) blockObject[i].gameObject.SendMessage("AdventRobo",SendMessageOptions.DontRequireReceiver);
			blockObject = GameObject.FindGameObjectsWithTag("Block5");
			for(i=0; i<blockObject.Length; i++) blockObject[i].gameObject.SendMessage("AdventRobo",SendMessageOptions.DontRequireReceiver);
			blockObject = GameObject.FindGameObjectsWithTag("Block9");
			for(i=0; i<blockObject.Length; i++) blockObject[i].gameObject.SendMessage("AdventRobo",SendMessageOptions.DontRequireReceiver);
			blockObject = GameObject.FindGameObjectsWithTag("Blocka");
			for(i=0; i<blockObject.Length; i++) blockObject[i].gameObject.SendMessage("AdventRobo",SendMessageOptions.DontRequireReceiver);
			blockObject = GameObject.FindGameObjectsWithTag("DiceBlock");
			for(i=0; i<blockObject.Length; i++) blockObject[i].gameObject.SendMessage("AdventRobo",SendMessageOptions.DontRequireReceiver);
			stageMakeController.StageClear();
			energyObject.SendMessage("EnergyCharge",SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds(3.0f);
			switch(StaticVar.adventRoboNo){
			case 0:
				stageMakeController.AdventRoboSheep();
				break;
			case 1:
				stageMakeController.AdventRoboMogu();
				break;
			default:
				stageMakeController.AdventRoboTanuki();
				break;
			}
	}
	/// <summary>
	/// Resumes play once the advent robot is ready, with the timer, bomb state, bomb menu and
	/// initial velocity reset.
	/// </summary>
	public		virtual 	void AdventRoboReadyOK() {
			StaticVar.playStatus = "Play";
			menuButton.SendMessage("DispMenuButton",SendMessageOptions.DontRequireReceiver);
			playTimer = 0;
			StaticVar.bombType = 1;
			StaticVar.bombEnergy = 1;
			StaticVar.bomb8On = false;
			bombMenu.SendMessage("ClearBombMenu",SendMessageOptions.DontRequireReceiver);
			catapaltObject.SendMessage("SetCatapaltShotOn",SendMessageOptions.DontRequireReceiver);
			energyObject.SendMessage("StartEnergyAnimation",SendMessageOptions.DontRequireReceiver);
			StaticVar.initialVelocity = 0;
	}
	/// <summary>
	/// Ends an advent robot fight in Clear status and passes the robot position to the destroy
	/// message.
	/// </summary>
	public		virtual 	void ClearAdventRobo(  Vector3	roboPos ) {
			StaticVar.playStatus = "Clear";
			menuButton.SendMessage("HideMenuButton",SendMessageOptions.DontRequireReceiver);
			bgmController.SetLowVolume();
			energyObject.SendMessage("StopEnergyAnimation",SendMessageOptions.DontRequireReceiver);
			catapaltObject.SendMessage("SetCatapaltShotOff",SendMessageOptions.DontRequireReceiver);
			messageController.DestroyAdventRobo(roboPos);
	}
	/// <summary>
	/// Shows the result message after achievement checks, chosen by play status; any status other
	/// than Over or Clear shows nothing.
	/// </summary>
	public		virtual 	void EndAchievCheck() {
			if(StaticVar.playStatus=="Over"){
				messageController.DispGameOverMessage();
			}else if(StaticVar.playStatus=="Clear"){
				messageController.DispGameClearMessage();
			}
	}
	/// <summary>
	/// Restarts the last boss when its stage is active, otherwise rebuilds the current stage.
	/// </summary>
	public		virtual 	void TryAgainGame() {
			if(StaticVar.lastBossStageOn){
				StaticVar.playStatus = "Play";
				LastBossProc();
			}else{
				SetStage();
			}
	}
	/// <summary>
	/// Builds the last boss stage with full energy 10, zero score and the BOSS header. It does not
	/// set the play status, so callers set Play first.
	/// </summary>
	public		virtual 	void LastBossProc() {
			menuButton.SendMessage("DispMenuButton",SendMessageOptions.DontRequireReceiver);
			stageMakeController.StageClear();
			stageMakeController.MakeLastBossStage();
			playTimer = 0;
			StaticVar.bombType = 1;
			StaticVar.bombEnergy = 1;
			StaticVar.bomb8On = false;
			bombMenu.SendMessage("ClearBombMenu",SendMessageOptions.DontRequireReceiver);
			catapaltObject.SendMessage("SetCatapaltShotOn",SendMessageOptions.DontRequireReceiver);
			StaticVar.energy = 10;
			energyObject.SendMessage("SetEnergy",SendMessageOptions.DontRequireReceiver);
			energyObject.SendMessage("StartEnergyAnimation",SendMessageOptions.DontRequireReceiver);
			StaticVar.initialVelocity = 0;
			StaticVar.gameScore = 0;
			DispLastBossTopInfo();
			lightObject.color = Color.white;
			bgmController.PlayStart();
	}
	/// <summary>
	/// Resumes play for the boss's final phase, setting the last boss attack flag and restoring the
	/// catapult and volume.
	/// </summary>
	public		virtual 	void LastBossFainalProc() {
			StaticVar.playStatus = "Play";
			menuButton.SendMessage("DispMenuButton",SendMessageOptions.DontRequireReceiver);
			StaticVar.lastBossAttackOn = true;
			catapaltObject.SendMessage("SetCatapaltShotOn",SendMessageOptions.DontRequireReceiver);
			StaticVar.initialVelocity = 0;
			lightObject.color = Color.white;
			bgmController.SetVolume();
	}
	public		virtual 	void LastBossDestroy() {
			StartCoroutine(LastBossDestroyProc());
	}
	/// <summary>
	/// Waits two seconds before lowering the music and showing the boss defeat message.
	/// </summary>
	public		virtual 	IEnumerator LastBossDestroyProc() {
			yield return new WaitForSeconds(2.0f);
			bgmController.SetLowVolume();
			messageController.LastBossDestroyMessage();
	}
	/// <summary>
	/// Continues a failed run for 3 coins without rebuilding the stage: energy is set to 3 rather
	/// than 10, the score restarts, and RoboH robots get ResetCount.
	/// </summary>
	public		virtual 	void RefillGame() {
			StaticCoin.SubtractCoin(3);
			UpdateDispCoin();
			StaticVar.playStatus = "Play";
			menuButton.SendMessage("DispMenuButton",SendMessageOptions.DontRequireReceiver);
			StaticVar.bombType = 1;
			StaticVar.bombEnergy = 1;
			bombMenu.SendMessage("ClearBombMenu",SendMessageOptions.DontRequireReceiver);
			catapaltObject.SendMessage("SetCatapaltShotOn",SendMessageOptions.DontRequireReceiver);
			StaticVar.energy = 3;
			energyObject.SendMessage("SetEnergy",SendMessageOptions.DontRequireReceiver);
			energyObject.SendMessage("StartEnergyAnimation",SendMessageOptions.DontRequireReceiver);
			StaticVar.initialVelocity = 0;
			SetTopInfo("Game");
			StaticVar.gameScore = 0;
			scoreLabel.text = ("" + StaticVar.gameScore);
			DispStage();
			lightObject.color = Color.white;
			bgmController.SetVolume();
	//ラスボスダメージリセット
			roboObject = GameObject.FindGameObjectsWithTag("RoboH");
			for(i=0; i<roboObject.Length; i++) roboObject[i].gameObject.SendMessage("ResetCount",SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Full stage restart used by most retry and advance paths: leaves advent robot mode, rebuilds
	/// the stage, resets timer, bombs, energy 10, velocity and score, refreshes the header and
	/// banner, then runs StartStageProc.
	/// </summary>
	public		virtual 	void SetStage() {
			if(StaticVar.adventRoboOn){
				StaticVar.adventRoboOn = false;
				bgmController.StopBGM();
				bgmController.ChangeBgmGamePlay();
				bgmController.PlayStart();
			}
			StaticVar.playStatus = "Play";
			menuButton.SendMessage("DispMenuButton",SendMessageOptions.DontRequireReceiver);
			stageMakeController.StageClear();
			stageMakeController.StageMake();
			playTimer = 0;
			StaticVar.bombType = 1;
			StaticVar.bombEnergy = 1;
			StaticVar.bomb8On = false;
			bombMenu.SendMessage("ClearBombMenu",SendMessageOptions.DontRequireReceiver);
			catapaltObject.SendMessage("SetCatapaltShotOn",SendMessageOptions.DontRequireReceiver);
			StaticVar.energy = 10;
			energyObject.SendMessage("SetEnergy",SendMessageOptions.DontRequireReceiver);
			energyObject.SendMessage("StartEnergyAnimation",SendMessageOptions.DontRequireReceiver);
			StaticVar.initialVelocity = 0;
			SetTopInfo("Game");
			StaticVar.gameScore = 0;
			scoreLabel.text = ("" + StaticVar.gameScore);
			DispStage();
			lightObject.color = Color.white;
			messageController.UpdateItemBanner();
			bgmController.SetVolume();
			StartStageProc();
	}
	/// <summary>
	/// Unlike TryAgainGame, active items are released before the restart.
	/// </summary>
	public		virtual 	void RetryGame() {
			ReleaseItemProc();
			if(StaticVar.lastBossStageOn){
				StaticVar.playStatus = "Play";
				LastBossProc();
			}else{
				SetStage();
			}
	}
	/// <summary>
	/// Like TryAgainGame, but also removes the clear board before rebuilding a normal stage.
	/// </summary>
	public		virtual 	void ReplayGame() {
			if(StaticVar.lastBossStageOn){
				StaticVar.playStatus = "Play";
				LastBossProc();
			}else{
				messageController.DeleteClearBoardPanel();
				SetStage();
			}
	}
	/// <summary>
	/// Chooses what follows a result, in priority order: a mission after stages 20, 40, 60 or 80,
	/// the last boss once worlds 1 to 5 are cleared, the next world-6 stage, or the next normal
	/// stage. Only a Clear status can start a mission or the last boss, and the play counter is
	/// always reset to 0.
	/// </summary>
	public		virtual 	void NextStage() {
			bool	missionOn=default(bool);
			bool	lastBossOn=default(bool);
	
			StaticVar.playCount = 0;
			missionOn = false;
			lastBossOn = false;
			if(StaticVar.playStatus=="Clear"){
				switch(StaticVar.stageNo){
				case 20:
					// Mission entry 0 is raised to 1 and saved; entries already at 1 also start
					// the mission, while any other value leaves it off.
					if(StaticVar.missionStatusTbl[1]==0){
						StaticVar.missionStatusTbl[1]=1;
						SaveMissionStatus();
						missionOn = true;
					}else if(StaticVar.missionStatusTbl[1]==1){
						missionOn = true;
					}
					break;
				case 40:
					if(StaticVar.missionStatusTbl[2]==0){
						StaticVar.missionStatusTbl[2]=1;
						SaveMissionStatus();
						missionOn = true;
					}else if(StaticVar.missionStatusTbl[2]==1){
						missionOn = true;
					}
					break;
				case 60:
					if(StaticVar.missionStatusTbl[3]==0){
						StaticVar.missionStatusTbl[3]=1;
						SaveMissionStatus();
						missionOn = true;
					}else if(StaticVar.missionStatusTbl[3]==1){
						missionOn = true;
					}
					break;
				case 80:
					if(StaticVar.missionStatusTbl[4]==0){
						StaticVar.missionStatusTbl[4]=1;
						SaveMissionStatus();
						missionOn = true;
					}else if(StaticVar.missionStatusTbl[4]==1){
						missionOn = true;
					}
					break;
				}
				// All five worlds must be marked "1"; the first time, lastBossClear goes from 0 to
				// 1 and is saved.
				if(StaticVar.clearWorld[1]=="1" && StaticVar.clearWorld[2]=="1" && 
					StaticVar.clearWorld[3]=="1" && StaticVar.clearWorld[4]=="1" && StaticVar.clearWorld[5]=="1"){
					if(StaticVar.lastBossClear==0){
						StaticVar.lastBossClear = 1;
						PlayerPrefs.SetInt("LastBoss",StaticVar.lastBossClear);
						PlayerPrefs.Save();
						lastBossOn = true;
					}else if(StaticVar.lastBossClear==1){
						lastBossOn = true;
					}
				}
			}
			if(missionOn){
				messageController.DeleteClearBoardPanel();
				messageController.MissionStartMessage();
			}else if(lastBossOn){
				// The boss battle starts only if the boss stage is not already active; otherwise
				// just the clear board is removed.
				if(!StaticVar.lastBossStageOn){
					StaticVar.lastBossStageOn = true;
					messageController.LastBossBattleStart();
					StartCoroutine(LastBossStartProc());
				}else{
					messageController.DeleteClearBoardPanel();
				}
			}
			else if(StaticVar.worldNo == 6){
				// World 6 advances up to stage 125; at 125 nothing further happens.
				if(StaticVar.stageNo<125){
					StaticVar.stageNo++;
					messageController.DeleteClearBoardPanel();
					SetStage();
				}
			}else{
	//ワールド番号更新確認処理
				changeWorldOn = false;
				// Normal stages advance up to 100. Stages 11, 26, 51 and 76 start worlds 2 to 5;
				// for example finishing stage 10 moves to stage 11, which sets worldNo to 2 if
				// that world is open and otherwise returns to stage select with callType
				// ChangeWorld.
				if(StaticVar.stageNo<100){
					StaticVar.stageNo++;
					if(StaticVar.stageNo==11){
						if(StaticVar.openWorld[2]=="1"){
							StaticVar.worldNo = 2;
						}else{
							changeWorldOn = true;
						}
					}else if(StaticVar.stageNo==26){
						if(StaticVar.openWorld[3]=="1"){
							StaticVar.worldNo = 3;
						}else{
							changeWorldOn = true;
						}
					}else if(StaticVar.stageNo==51){
						if(StaticVar.openWorld[4]=="1"){
							StaticVar.worldNo = 4;
						}else{
							changeWorldOn = true;
						}
					}else if(StaticVar.stageNo==76){
						if(StaticVar.openWorld[5]=="1"){
							StaticVar.worldNo = 5;
						}else{
							changeWorldOn = true;
						}
					}
				}
				if(changeWorldOn){
					StaticVar.callType = "ChangeWorld";
					GameObject.Find("ApplicationController").gameObject.SendMessage("DeleteNendAdBanner",SendMessageOptions.DontRequireReceiver);
					Application.LoadLevel("StageSelect");
				}else{
					if(StaticVar.playStatus=="Over") messageController.DeleteFailBoardPanel();	
					else messageController.DeleteClearBoardPanel();
					SetStage();
				}
			}
	}
	/// <summary>
	/// Saves mission entries 1 to 4 as one string, for example entries 1, 0, 0, 0 give "1000".
	/// </summary>
	public		virtual 	void SaveMissionStatus() {
			string	missionData=null;
			missionData = ("" + StaticVar.missionStatusTbl[1]);
			missionData =  missionData + StaticVar.missionStatusTbl[2];
			missionData =  missionData + StaticVar.missionStatusTbl[3];
			missionData =  missionData + StaticVar.missionStatusTbl[4];
			PlayerPrefs.SetString("Mission",missionData);
			PlayerPrefs.Save();
	}
	/// <summary>
	/// Coroutine form of LastBossProc: the mission music starts first, then after two seconds play
	/// resumes and the boss stage is built.
	/// </summary>
	public		virtual 	IEnumerator LastBossStartProc() {
			bgmController.StopBGM();
			bgmController.ChangeBgmMission();
			bgmController.PlayStart();
			yield return new WaitForSeconds(2.0f);
			StaticVar.playStatus = "Play";
			menuButton.SendMessage("DispMenuButton",SendMessageOptions.DontRequireReceiver);
			stageMakeController.StageClear();
			stageMakeController.MakeLastBossStage();
			playTimer = 0;
			StaticVar.bombType = 1;
			StaticVar.bombEnergy = 1;
			StaticVar.bomb8On = false;
			bombMenu.SendMessage("ClearBombMenu",SendMessageOptions.DontRequireReceiver);
			catapaltObject.SendMessage("SetCatapaltShotOn",SendMessageOptions.DontRequireReceiver);
			StaticVar.energy = 10;
			energyObject.SendMessage("SetEnergy",SendMessageOptions.DontRequireReceiver);
			energyObject.SendMessage("StartEnergyAnimation",SendMessageOptions.DontRequireReceiver);
			StaticVar.initialVelocity = 0;
			StaticVar.gameScore = 0;
			DispLastBossTopInfo();
			lightObject.color = Color.white;
	}
	public		virtual 	void DispLastBossTopInfo() {
			SetTopInfo("BOSS");
	}
	public		virtual 	void EndDispHelpMessage() {
			EndDispHelpMessageProc();
	}
	public		virtual 	void EndDispHelpMessageProc() {
			StaticVar.playStatus = "Play";
			menuButton.SendMessage("DispMenuButton",SendMessageOptions.DontRequireReceiver);
			catapaltObject.SendMessage("SetCatapaltShotOn",SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Maps trigger stage 20, 40, 60 or 80 to mission 1 to 4, then starts it with callType Play so
	/// MissionEndProc resumes normal play afterwards.
	/// </summary>
	public		virtual 	void PcMissionStart() {
			switch(StaticVar.stageNo){
			case 20:
				StaticVar.missionNo = 1;
				break;
			case 40:
				StaticVar.missionNo = 2;
				break;
			case 60:
				StaticVar.missionNo = 3;
				break;
			case 80:
				StaticVar.missionNo = 4;
				break;
			}
			StaticVar.callType = "Play";
			StaticVar.returnStageNo=0;
			MissionPlayProc();
	}
	/// <summary>
	/// Adds the bomb switch button under the main UI panel at its origin.
	/// </summary>
	public		virtual 	void DispBombSwitch() {
			bombSwitchButton = (GameObject) Instantiate(bombSwitchButtonPrefab);
			bombSwitchButton.transform.parent = panel.transform;
			bombSwitchButton.transform.localScale = new Vector3(1,1,1);
			bombSwitchButton.transform.localPosition = new Vector3(0,0,0);
	}
	/// <summary>
	/// Ends the stage as a clear at once; the timer is zeroed first, so the recorded clear time is
	/// 0.
	/// </summary>
	public		virtual 	void Bomb8ShotOn() {
			SetClearStage();
			StaticVar.shotCount = 0;
			playTimer = 0;
	//発射終了時の実績確認
			achievController.AchievCheckRoboDestroy();
			achievController.AchievCheckBlockDestroy();
			achievController.AchievCheckHatena();
			GameClear();
	}
	/// <summary>
	/// Rewards a stage's coin only the first time: the flag is saved under "GetCoin" plus the stage
	/// number, for example "GetCoin12", and later pickups do nothing.
	/// </summary>
	public		virtual 	void PcGetCoinProc(  Vector3	coinPos ) {
			if(StaticVar.getCoin[StaticVar.stageNo]==0){
				StaticVar.getCoin[StaticVar.stageNo]=1;
				key = ( "GetCoin" + StaticVar.stageNo);
				PlayerPrefs.SetInt(key,StaticVar.getCoin[StaticVar.stageNo]);
				PlayerPrefs.Save();
				messageController.UpdateMoveDispCoinProc(coinPos,1,0);
	//新規コイン発見の実績呼び出し
				achievController.AchievDiscoverCoin();
			}
	}
	/// <summary>
	/// Chooses an effect by amount: 1 plays a single coin effect, 3 a burst of three and 100 or
	/// more a large burst. Other values above 1 split into tens and units, for example 25 plays two
	/// ten-coin bursts and five one-coin bursts and 2 plays two one-coin bursts. Values of 0 or
	/// below play no burst, but the amount is still added to the coin count.
	/// </summary>
	public		virtual 	void CoinControl(  Vector3	coinPos,  int	coinValue ) {
			int	burst10Cnt;
			int	burst1Cnt;
			effectController.JewelEffect(coinPos);
	//エフェクト
			if(coinValue==1){
				effectController.CoinGetEffect(coinPos);
			}else if(coinValue==3){
				effectController.CoinBurst3Effect(coinPos);
			}else if(coinValue>=100){
				effectController.CoinBurst100Effect(coinPos);
			}else if(coinValue>1){
				burst10Cnt = coinValue / 10;
				burst1Cnt = coinValue % 10;
				for(i=0; i<burst10Cnt; i++) effectController.CoinBurst10Effect(coinPos);
				for(i=0; i<burst1Cnt; i++) effectController.CoinBurst1Effect(coinPos);
			}
	//コインエフェクトサウンド
			StartCoroutine(soundEffectController.GetCoinSoundEffect(coinValue));
	//コイン数更新
			StaticVar.coinCount = StaticVar.coinCount + coinValue;
			effectController.JewelEffect(new Vector3(9.9f,2.8f,1.38f));
			UpdateDispCoin();
	}
	/// <summary>
	/// Marks a shot as in flight so Update starts watching for its bombs to disappear.
	/// </summary>
	public		virtual 	void SetShotOn() {
			shotOn = true;
			if(StaticVar.bombType==2) bomb2ShotOn = true;
			else bomb2ShotOn = false;
	//発射時の実績確認
			achievController.AchievCheckBombFire();
	}
	/// <summary>
	/// Lets Update's robot check proceed without waiting for RoboC objects to vanish.
	/// </summary>
	public		virtual 	void SetRoboCstandby() {
			roboCstandbyOn = true;
	}
	public		virtual 	void SetRoboHstandby() {
			roboHstandbyOn = true;
			roboHninjinOn = false;
	}
	/// <summary>
	/// Sets the same RoboH standby as SetRoboHstandby but also marks the ninjin case, which
	/// suppresses the next chain bonus message.
	/// </summary>
	public		virtual 	void EndFireNinjinMissile() {
			roboHstandbyOn = true;
			roboHninjinOn = true;
	}
	/// <summary>
	/// Releases the hold that keeps Update from ending a shot after a type 2 bomb.
	/// </summary>
	public		virtual 	void BombShotEnd() {
			bomb2ShotOn = false;
	}
	/// <summary>
	/// Rolls a drop at a destroyed dice block. Random.Range(1,101) gives 1 to 100, so a probability
	/// of 5 means a 5 percent jewel chance; with the bomb-8 flag it is always 5. A jewel drop picks
	/// one of five types and skips the energy roll, and the energy roll also never runs with bomb
	/// 8.
	/// </summary>
	public		virtual 	void BonusDice(  Vector3	objPos ) {
			int	probability;
			if(StaticVar.bomb8On){
				probability = 5;
			}else{
				probability = StaticVar.jewelProbability;
			}
			jewelBonusOn = false;
			if(StaticVar.energy>=0){
	//ダイヤモンド処理
				randomJewel = UnityEngine.Random.Range(1,101);
				if(randomJewel <= probability){
					jewelBonusOn = true;
					randomJewel = UnityEngine.Random.Range(1,6);
					// Drops appear at height 3 above the block's x and z.
					objPos.y=3;
					switch(randomJewel){
					case 1:
						jewelObject = (GameObject)Instantiate(jewel1Prefab, objPos, Quaternion.Euler(90,0,0));
						effectController.JewelEffect(objPos);
						// A jewel new to the tray flies to its slot through MoveJewel with the
						// updated jewelCount; a duplicate gets DontMoveJewel instead.
						jewelOn = JewelCheck("1");
						if(jewelOn) jewelObject.SendMessage("MoveJewel",jewelCount,SendMessageOptions.DontRequireReceiver);
						else jewelObject.SendMessage("DontMoveJewel",SendMessageOptions.DontRequireReceiver);
						break;
					case 2:
						jewelObject = (GameObject)Instantiate(jewel2Prefab, objPos, Quaternion.Euler(90,0,0));
						effectController.JewelEffect(objPos);
						jewelOn = JewelCheck("2");
						if(jewelOn) jewelObject.SendMessage("MoveJewel",jewelCount,SendMessageOptions.DontRequireReceiver);
						else jewelObject.SendMessage("DontMoveJewel",SendMessageOptions.DontRequireReceiver);
						break;
					case 3:
						jewelObject = (GameObject)Instantiate(jewel3Prefab, objPos, Quaternion.Euler(90,0,0));
						effectController.JewelEffect(objPos);
						jewelOn = JewelCheck("3");
						if(jewelOn) jewelObject.SendMessage("MoveJewel",jewelCount,SendMessageOptions.DontRequireReceiver);
						else jewelObject.SendMessage("DontMoveJewel",SendMessageOptions.DontRequireReceiver);
						break;
					case 4:
						jewelObject = (GameObject)Instantiate(jewel4Prefab, objPos, Quaternion.Euler(90,0,0));
						effectController.JewelEffect(objPos);
						jewelOn = JewelCheck("4");
						if(jewelOn) jewelObject.SendMessage("MoveJewel",jewelCount,SendMessageOptions.DontRequireReceiver);
						else jewelObject.SendMessage("DontMoveJewel",SendMessageOptions.DontRequireReceiver);
						break;
					case 5:
						jewelObject = (GameObject)Instantiate(jewel5Prefab, objPos, Quaternion.Euler(90,0,0));
						effectController.JewelEffect(objPos);
						jewelOn = JewelCheck("5");
						if(jewelOn) jewelObject.SendMessage("MoveJewel",jewelCount,SendMessageOptions.DontRequireReceiver);
						else jewelObject.SendMessage("DontMoveJewel",SendMessageOptions.DontRequireReceiver);
						break;
					default:
						break;
					}
				}
			}
	//エネルギー処理
			if(!jewelBonusOn && !StaticVar.bomb8On){
				randomEnergy = UnityEngine.Random.Range(1,101);
				if(randomEnergy <= StaticVar.energyProbability){
					objPos.y=3;
					effectController.EnergyGetEffect(objPos);
					// Energy is capped at 10.
					if(StaticVar.energy<10) StaticVar.energy++;
				}
			}
	}
	/// <summary>
	/// Called when a flying jewel lands: draws its tray sprite at the landing position, empties the
	/// tray after the fifth jewel and plays the completion reward, then saves the tray as a
	/// five-character string, for example "31000".
	/// </summary>
	public		virtual 	void JewelMoveEnd(  int	jewelNo,  Vector3	jewelPos ) {

			switch(jewelNo){
			case 1:
				jewel1Sprite = (GameObject)Instantiate(jewel1SpritePrefab, jewelPos, Quaternion.Euler(90,0,0));
				break;
			case 2:
				jewel2Sprite = (GameObject)Instantiate(jewel2SpritePrefab, jewelPos, Quaternion.Euler(90,0,0));
				break;
			case 3:
				jewel3Sprite = (GameObject)Instantiate(jewel3SpritePrefab, jewelPos, Quaternion.Euler(90,0,0));
				break;
			case 4:
				jewel4Sprite = (GameObject)Instantiate(jewel4SpritePrefab, jewelPos, Quaternion.Euler(90,0,0));
				break;
			case 5:
				jewel5Sprite = (GameObject)Instantiate(jewel5SpritePrefab, jewelPos, Quaternion.Euler(90,0,0));
				break;
			default:
				break;
			}
			if(jewelCount>=5){
				jewelCount = 0;
				StaticVar.jewelDataTbl[0] = "0";
				StaticVar.jewelDataTbl[1] = "0";
				StaticVar.jewelDataTbl[2] = "0";
				StaticVar.jewelDataTbl[3] = "0";
				StaticVar.jewelDataTbl[4] = "0";
				StartCoroutine(JewelComplete());
			}
	 	jewelData = StaticVar.jewelDataTbl[0];
	 	jewelData = jewelData + StaticVar.jewelDataTbl[1];
	 	jewelData = jewelData + StaticVar.jewelDataTbl[2];
	 	jewelData = jewelData + StaticVar.jewelDataTbl[3];
	 	jewelData = jewelData + StaticVar.jewelDataTbl[4];
		PlayerPrefs.SetString("Jewel",jewelData);
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Puts the jewel in the first empty slot unless that type is already held, scanning slots in
	/// order and stopping at the first match or empty slot. Returns true only for a newly placed
	/// jewel. Once five slots are filled, the completion achievement count is raised and saved.
	/// </summary>
	public		virtual 	bool JewelCheck(  String	jewelNo ) {
			bool	JewelOn=default(bool);
	
			JewelOn = false;
			for(i=0; i<5; i++){
				if(StaticVar.jewelDataTbl[i]==jewelNo){
					break;
				}else if(StaticVar.jewelDataTbl[i]=="0"){
					StaticVar.jewelDataTbl[i]=jewelNo;
					jewelCount++;
					JewelOn = true;
					break;
				}
			}
	//宝石収集コンプリート時、実績カウント
			if(jewelCount>=5){
				StaticVar.achievJewelCount++;
				PlayerPrefs.SetInt("AchievJewel",StaticVar.achievJewelCount);
				PlayerPrefs.Save();
				achievController.AchievCheckJewel();
			}
	 		return JewelOn;
	}
	/// <summary>
	/// Tray slots 1 to 5 sit at x 12, 11.2, 10.4, 9.6 and 8.8, stepping 0.8 to the left; any other
	/// slot number gives x 0 with the same y and z.
	/// </summary>
	public		virtual 	Vector3 GetJewelPos(  int	posCnt ) {
			Vector3	pos=default(Vector3);
		
			switch(posCnt){
			case 1:
				pos.x = 12;
				break;
			case 2:
				pos.x = 11.2f;
				break;
			case 3:
				pos.x = 10.4f;
				break;
			case 4:
				pos.x = 9.6f;
				break;
			case 5:
				pos.x = 8.8f;
				break;
			default:
				break;
			}
			pos.y=1.5f;
			pos.z=-19.00f;
			return pos;
	}
	/// <summary>
	/// Coroutine that shows the completion banner for two seconds, removes all Jewel-tagged
	/// objects, plays an effect at each of the five tray positions and awards 3 coins from the tray
	/// centre.
	/// </summary>
	public		virtual 	IEnumerator JewelComplete() {
			jewelComplete = (GameObject) Instantiate(jewelCompletePrefab);
			jewelComplete.transform.parent = panel.transform;
			jewelComplete.transform.localScale = new Vector3(1,1,1);
			jewelComplete.transform.localPosition = new Vector3(0,-40,0);
			yield return new WaitForSeconds(2.0f);
			delObject = GameObject.FindGameObjectsWithTag("Jewel");
			for(i=0; i<delObject.Length; i++) Destroy(delObject[i]);
	//エフェクト
			effectController.JewelEffect(new Vector3(8.8f,1.5f,-19.00f));
			effectController.JewelEffect(new Vector3(9.6f,1.5f,-19.00f));
			effectController.JewelEffect(new Vector3(10.4f,1.5f,-19.00f));
			effectController.JewelEffect(new Vector3(11.2f,1.5f,-19.00f));
			effectController.JewelEffect(new Vector3(12,1.5f,-19.00f));
	//コイン数更新
			messageController.UpdateMoveDispCoinProc(new Vector3(10.4f,1.5f,-19.00f),3,0);
			Destroy(jewelComplete);
	}
	/// <summary>
	/// Saves through ApplicationController, game data first and user data second.
	/// </summary>
	public		virtual 	void SaveDataProc() {
			applicationController.SaveDataProc();
			applicationController.SaveUserDataProc();
	}
	/// <summary>
	/// Refreshes the coin label and, outside debug mode, saves StaticVar.coinCount under "Coin".
	/// </summary>
	public		virtual 	void UpdateDispCoin() {
			coinLabel.text = ("" + StaticCoin.TotalCoin());
			if(!StaticVar.debugOn){
				PlayerPrefs.SetInt("Coin",StaticVar.coinCount);
				PlayerPrefs.Save();
			}
	}
	/// <summary>
	/// Leaves pin-point mode: saves the item count, resets the chain, re-enables the catapult flag
	/// and returns to Play with the ready sprite and bomb menu shown.
	/// </summary>
	public		virtual 	void ReleasePinPointBomb() {
			StaticVar.useItemPinPointBomb = false;
			PlayerPrefs.SetInt("ItemPinPointBomb",StaticVar.itemPinPointBomb);
			PlayerPrefs.Save();
			StaticVar.chainCount = 0;
			messageController.EndPinPointBomb();
			StaticVar.catapaltShotOn = true;
			StaticVar.playStatus = "Play";
			msgReadySprite.enabled = true;
			bombMenu.SendMessage("DispBombMenu",SendMessageOptions.DontRequireReceiver);
	}
}
