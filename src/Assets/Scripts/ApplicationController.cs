/*
 * Acts as the one persistent game-wide controller. It keeps a single instance alive across scene
 * loads, loads and saves player progress in PlayerPrefs, and mirrors that progress to and from a
 * server through AWSController. It also handles store purchases, banner and rewarded ads, and
 * Everyplay recording. Start runs DataLoadProc, which may start user-key creation and always
 * starts a notice query; those results arrive later, and Update polls the AWSController status
 * fields each frame, clearing a pending flag once its status reads 1 or 9. All game state lives in
 * the static StaticVar, and other scenes are reached by SendMessage to objects found by name.
 */
using UnityEngine;
using System;
using System.Text;
using UnityEngine.SocialPlatforms;
using Prime31;

[Serializable]
public class ApplicationController : MonoBehaviour
{
	/// <summary>
	/// Banner prefabs are assigned in the Inspector. Of the three, only the Android prefab is
	/// instantiated by the code here.
	/// </summary>
	public GameObject nendBanneriPhonePrefab;
	public GameObject nendBanneriPadPrefab;
	public GameObject nendBannerAndroidPrefab;
	private GameObject nendBanneriPhone;
	private GameObject nendBanneriPad;
	/// <summary>
	/// Live nend banner instance. It also acts as the guard that stops DispNendAdBanner from
	/// creating a second banner while one still exists.
	/// </summary>
	private GameObject nendBannerAndroid;
	/// <summary>
	/// Loop index kept as a field and shared by the loops of every method here. Each loop sets it
	/// before use, so its value carries no meaning between calls.
	/// </summary>
	private int i;
	/// <summary>
	/// Scratch PlayerPrefs key, rebuilt before each read, write or delete. Indexed keys are a
	/// prefix plus the slot number, e.g. "Star" + 7 gives "Star7".
	/// </summary>
	private String key;
	/// <summary>
	/// Packed progress strings hold one character per slot. For example, openWorldData has ten
	/// '0'/'1' characters, the first for world 1, which DataLoadProc splits into
	/// StaticVar.openWorld[1..10].
	/// </summary>
	private String openWorldData;
	private String worldData;
	private String jewelData;
	private String achievRankData;
	private String helpTipsData;
	private String missionData;
	private String bombData;
	private String adventRoboData;
	/// <summary>
	/// Player name as Base64 of its UTF-16 bytes, the form stored under the UserName key.
	/// DataLoadProc and ReplaceUserDataProc use the same Encoding.Unicode, so the two sides must
	/// stay in step.
	/// </summary>
	private String userNameBase64;
	private String deviceName;
	private bool bestTimeExemptOn = false;
	private ILeaderboard scoreLeaderBoard;
	private UILabel coinLabel;
	/// <summary>
	/// True while a user-key existence query is in flight. MakeUserKeyProc sets it, and Update
	/// reads AWSController.queryUserKeyStatus only while it is on.
	/// </summary>
	private bool makeUserKeyOn = false;
	/// <summary>
	/// Packed strings that SaveUserDataProc builds before copying them into AWSController fields
	/// for upload.
	/// </summary>
	private String saveBombData;
	private String saveMissionData;
	private String saveAchievRankData;
	private String saveHelpTipsData;
	private String saveOpenWorldData;
	private String saveClearWorldData;
	private String saveAdventRoboData;
	private String saveRoboInfoData;
	private String saveStarData;
	private String saveGetCoinData;
	private String updateDate;
	/// <summary>
	/// Stage number captured when QueryMyRanking sends its query. Update stores the answer under
	/// this stage even if StaticVar.stageNo has changed since. A second query sent before the first
	/// returns replaces it.
	/// </summary>
	private int queryStageNo;
	/// <summary>
	/// Pending flags for the three stage ranges of QueryMyRanking: up to 10, 11 to 50, and 51 and
	/// above. All three watch the same AWSController.queryRankingStatus and are handled the same
	/// way in Update.
	/// </summary>
	private bool queryMyRankingOn = false;
	private bool queryMyRankingOn2 = false;
	private bool queryMyRankingOn3 = false;
	/// <summary>
	/// Stage label that StopRecording attaches to an Everyplay recording.
	/// </summary>
	private String metaStage;
	/// <summary>
	/// Displayed stage number from StaticSetDispStageNo, used only to build metaStage.
	/// </summary>
	private int dispStageNo;
	/// <summary>
	/// Pending flags for the all-user and per-user notice queries. They are separate from
	/// StaticVar.allNoticeOn and StaticVar.noticeOn, which say whether there is a notice to show.
	/// </summary>
	private bool allNoticeOn = false;
	private bool noticeOn = false;
	/// <summary>
	/// Current local time text that DataLoadProc builds when no AllNoticeDate has been stored yet.
	/// </summary>
	private String setAllNoticeDate;
	/// <summary>
	/// True while a device-change ticket query is in flight. It is set at the end of DataLoadProc
	/// and polled in Update.
	/// </summary>
	private bool queryTicketOn = false;
	private bool ticketPauseOn = false;
	/// <summary>
	/// Key handed to GoogleIAB.init in Start.
	/// </summary>
	private string publicKey;
	/// <summary>
	/// Store product ids sent with every GoogleIAB.queryInventory call.
	/// </summary>
	private String[] productIdList;

	// シングルトンパターン
	[NonSerialized]
	private static ApplicationController instance = null;
	/// <summary>
	/// Holds only plain field setup, with no Unity API calls, filling the product list before any
	/// store call uses it.
	/// </summary>
	public ApplicationController () {
		productIdList = new String[]{"bakurobo.coin100a", "bakurobo.coin550a", "bakurobo.coin1400a", "bakurobo.allworld"};
	}
	
	public static ApplicationController GetInstance () {
		return instance;
	}
	
	/// <summary>
	/// Keeps the first controller and destroys the GameObject of any later copy, so scenes that
	/// each contain one do not end up with two. DontDestroyOnLoad and the AWS initialiser are
	/// outside the if, so they run in both branches. Unity defers Destroy to the end of the frame.
	/// </summary>
	public virtual void Awake () {
		
		if (instance != null && instance != this) {
			
			// 多重起動防止
			Destroy (gameObject);
			
		} else {
			
			instance = this;
			
		}
		
		// ゲームオブジェクトの破棄を抑止
		DontDestroyOnLoad (gameObject);
		
		// AWS SDK Initialize
		Amazon.UnityInitializer.AttachToGameObject(this.gameObject);
	}

	/// <summary>
	/// DataLoadProc runs first so StaticVar (language, user key, progress) is filled before
	/// anything else reads it. The same call also sends the notice query that Update polls.
	/// Authentication and billing setup come after it.
	/// </summary>
	public virtual void Start ()
	{			
		DataLoadProc();

		// The result goes only to ProcessAuthentication, which just logs it in debug builds.
		Social.localUser.Authenticate( ProcessAuthentication );
		
		publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		// Prime31 GoogleIAB plugin
		GoogleIAB.init(publicKey);
	}
	
	/// <summary>
	/// Players whose StaticVar.language is "JPN" get the nend banner, created once from its prefab
	/// and reused while the instance still exists. Every other player gets a fresh AdMob banner
	/// request on each call.
	/// </summary>
	public virtual void DispNendAdBanner()
	{
		if (StaticVar.language == "JPN") {
			if (nendBannerAndroid == null) {
				nendBannerAndroid = Instantiate (nendBannerAndroidPrefab);
			}
		} else {
			AdmobController.RequestBanner();
		}
	}

	/// <summary>
	/// Tears down both kinds of banner, whatever the language. Destroy is deferred to the end of
	/// the frame, so a DispNendAdBanner call in the same frame still sees the old object and
	/// creates nothing.
	/// </summary>
	public virtual void DeleteNendAdBanner()
	{
		if (nendBannerAndroid != null) {
			Destroy (nendBannerAndroid);
		}
		AdmobController.DestroyAdmobBanner();
	}
	
	/// <summary>
	/// Records only when the player's recOn setting is 1 and the device supports recording, with a
	/// five-minute cap. MessageController is sent OutEveryplayThumbnail on every call, even when
	/// recording is off.
	/// </summary>
	public virtual void StartRecording()
	{
		//録画開始
		if (StaticVar.recOn == 1) {
			if (Everyplay.IsRecordingSupported()) {
				Everyplay.SetMaxRecordingMinutesLength(5);		// 5分
				Everyplay.StartRecording();
			}
		}
		GameObject.Find("MessageController").gameObject.SendMessage("OutEveryplayThumbnail",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Tags a finished recording with stage and score, and only while a recording is running.
	/// Expert runs are always labelled as world 1, e.g. "EXPERT 1-5". Normal runs use the current
	/// world, so world 2 stage 5 gives "STAGE 2-5".
	/// </summary>
	public virtual void StopRecording()
	{
		//録画終了
		if (Everyplay.IsRecording()) {
			Everyplay.StopRecording();
			
			//ステージNoをメタデータにセット
			dispStageNo = StaticSetDispStageNo.SetDispStageNo();
			if (StaticVar.expertOn) metaStage = "EXPERT" + " " + "1" + "-" + dispStageNo; 
			else 	metaStage = "STAGE" + " " + StaticVar.worldNo + "-" + dispStageNo;
			Everyplay.SetMetadata("stage", metaStage);
			Everyplay.SetMetadata("score", StaticVar.gameScore);
		}
	}

	/// <summary>
	/// Only a running recording is paused, so ResumeRecording can use IsPaused to tell a paused
	/// recording from a stopped one.
	/// </summary>
	public virtual void PauseRecording()
	{
		if (Everyplay.IsRecording()) {
			Everyplay.PauseRecording();
		}
	}
	
	/// <summary>
	/// Continues a paused recording. If nothing is paused, it starts a new one through
	/// StartRecording, which checks recOn again, reapplies the five-minute cap and notifies
	/// MessageController again.
	/// </summary>
	public virtual void ResumeRecording()
	{
		if (Everyplay.IsPaused()) {
			Everyplay.ResumeRecording();
		} else {
			StartRecording();
		}
	}

	/// <summary>
	/// Uses the same recOn gate as StartRecording, so no thumbnail is taken when the player has
	/// turned recording off.
	/// </summary>
	public virtual void TakeThumbnail()
	{
		//サムネイル作成
		if (StaticVar.recOn == 1) {
			if (Everyplay.IsSupported()) {
				Everyplay.TakeThumbnail();
			}
		}
	}
	
	/// <summary>
	/// Opens Everyplay's sharing dialog only on platforms where Everyplay reports support.
	/// </summary>
	public virtual void ShowSharingModal()
	{
		//シェア（エディタでは動かない。）
		if (Everyplay.IsSupported()) {
			Everyplay.ShowSharingModal();
		}
	}

	/// <summary>
	/// Opens Everyplay's own screen under the same support check.
	/// </summary>
	public virtual void ShowEveryplay()
	{
		//EveryplayのUI（エディタでは動かない。）
		if (Everyplay.IsSupported()) {
			Everyplay.Show();
		}
	}

	/// <summary>
	/// The upload bonus is granted through MessageController only while StaticVar.everyplayBonusOn
	/// is set. Otherwise a finished upload has no in-game effect here.
	/// </summary>
	public virtual void EveryplayUploadComplete()
	{
		//アップロードが完了した場合
		if (StaticVar.everyplayBonusOn) GameObject.Find("MessageController").gameObject.SendMessage("EveryplayUploadBonus",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Restoring needs the store, so with no network the player gets MessageController's network
	/// error with argument 2. Otherwise RestorationProc queries the store inventory again.
	/// </summary>
	public virtual void Restoration()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			GameObject.Find("MessageController").gameObject.SendMessage("DispNetworkErrorMessage", 2, SendMessageOptions.DontRequireReceiver);
		} else {
			RestorationProc ();
		}
	}

	/// <summary>
	/// Records that billing is available, then at once queries the inventory for every id in
	/// productIdList.
	/// </summary>
	public virtual void BillingSupportedEvent()
	{
		//Google
		StaticVar.canMakePayments = true;
		GoogleQueryInventoryProc ();
	}
	
	public virtual void GoogleQueryInventoryProc()
	{
		GoogleIAB.queryInventory( productIdList );
	}
	
	/// <summary>
	/// Sends the same inventory query as GoogleQueryInventoryProc; this is the path Restoration
	/// takes after its network check.
	/// </summary>
	public virtual void RestorationProc()
	{
		GoogleIAB.queryInventory( productIdList );
	}

	public virtual void BillingNotSupportedEvent()
	{
		StaticVar.canMakePayments = false;
	}

	/// <summary>
	/// Applies a completed store purchase named by StaticVar.googleProductId. Every purchase first
	/// marks the player as a payer through SetChargesOnProc. Coin packs add to buyCoinCount, kept
	/// apart from the earned coinCount, and UpdateDispCoinProc then shows the total and saves both.
	/// The all-worlds product opens worlds 2 to 5. An id that matches no case only sets the payer
	/// flag.
	/// </summary>
	public virtual void GooglePurchaseSuccessProc()
	{
		SetChargesOnProc();
		
		switch (StaticVar.googleProductId)
		{
		case "bakurobo.allworld":
			// The coin top-up depends on the first closed world among 3, 4 and 5: world 3 closed
			// gives 100, else world 4 closed gives 100, else world 5 closed gives 200. Example:
			// worlds 3 and 4 open and world 5 closed takes the third branch for +200. With all
			// three open, no coins are added.
			if (StaticVar.openWorld[3] == "0") {
				StaticVar.coinCount += 100;
				UpdateDispCoinProc ();
			} else if (StaticVar.openWorld[3] == "1" && StaticVar.openWorld[4] == "0") {
				StaticVar.coinCount += 100;
				UpdateDispCoinProc ();
			} else if (StaticVar.openWorld[4] == "1" && StaticVar.openWorld[5] == "0") {
				StaticVar.coinCount += 200;
				UpdateDispCoinProc ();
			}
			// The world flags are set only after the coin check, because the check must read their
			// old values. SaveOpenWorld then saves all ten slots.
			StaticVar.openWorld[2] = "1";
			StaticVar.openWorld[3] = "1";
			StaticVar.openWorld[4] = "1";
			StaticVar.openWorld[5] = "1";
			SaveOpenWorld ();
			// StageController's BuyWorldOKProc is told the purchase went through.
			// DontRequireReceiver keeps a missing handler from raising an error.
			GameObject.Find("StageController").gameObject.SendMessage("BuyWorldOKProc",SendMessageOptions.DontRequireReceiver);
			break;
		case "bakurobo.coin100a":
			StaticVar.buyCoinCount += 100;
			UpdateDispCoinProc ();
			break;
		case "bakurobo.coin550a":
			StaticVar.buyCoinCount += 550;
			UpdateDispCoinProc ();
			break;
		case "bakurobo.coin1400a":
			StaticVar.buyCoinCount += 1400;
			UpdateDispCoinProc ();
			break;
		}
	}

	/// <summary>
	/// Restores an all-worlds purchase. It acts only when at least one of worlds 3, 4 or 5 is still
	/// closed, so on a device where they are all open it changes nothing. Unlike a fresh purchase,
	/// no coins are added. StageController is notified only when the StageSelect scene is loaded.
	/// </summary>
	public virtual void GoogleRestorationProc(string product )
	{
		if (product == "bakurobo.allworld") {
			if (StaticVar.openWorld[3] == "0" || StaticVar.openWorld[4] == "0" || StaticVar.openWorld[5] == "0") {
				StaticVar.openWorld[2] = "1";
				StaticVar.openWorld[3] = "1";
				StaticVar.openWorld[4] = "1";
				StaticVar.openWorld[5] = "1";
				SetChargesOnProc ();
				SaveOpenWorld ();
				if (Application.loadedLevelName == "StageSelect") GameObject.Find("StageController").gameObject.SendMessage("RestoreWorldOKProc",SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	#region GoogleIAB
	/// <summary>
	/// Copies the store's price text for each known product into StaticVar. Entries with other ids
	/// are ignored, and prices the store did not return keep their earlier values.
	/// </summary>
	public virtual void GoogleQueryInventorySuccessProc()
	{
		for (i = 0; i < GoogleIABEventListener.skuInfo.Count; i++) {
			switch (GoogleIABEventListener.skuInfo[i].productId) {
			case "bakurobo.coin100a":
				StaticVar.priceCoin100 = GoogleIABEventListener.skuInfo[i].price;
				break;
			case "bakurobo.coin550a":
				StaticVar.priceCoin550 = GoogleIABEventListener.skuInfo[i].price;
				break;
			case "bakurobo.coin1400a":
				StaticVar.priceCoin1400 = GoogleIABEventListener.skuInfo[i].price;
				break;
			case "bakurobo.allworld":
				StaticVar.priceAllWorld = GoogleIABEventListener.skuInfo[i].price;
				break;
			}
		}
	}
	#endregion

	public virtual void GoogleQueryInventoryFailedProc()
	{
	}
	public virtual void GoogleRequestConsumeProduct( string product ) {}
	public virtual void GoogleConsumePurchaseSucceeded( string product ) {}

	/// <summary>
	/// Marks the player as having paid. The flag only moves from 0 to 1 here, and PlayerPrefs is
	/// written only on that change, so later purchases cause no extra save.
	/// </summary>
	public virtual void SetChargesOnProc()
	{
		if (StaticVar.chargesOn == 0) {
			StaticVar.chargesOn = 1;
			PlayerPrefs.SetInt("ChargesOn", StaticVar.chargesOn );
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// Grants the same rewards as GooglePurchaseSuccessProc, but picks the product from the
	/// argument and matches it against its own set of id strings. An id that matches none of them
	/// only sets the payer flag.
	/// </summary>
	public virtual void PurchaseSuccessProc( string product )
	{
		SetChargesOnProc();
		
		switch (product)
		{
		case "BakuRobo.Allworld":
			if (StaticVar.openWorld[3] == "0") {
				StaticVar.coinCount += 100;
				UpdateDispCoinProc ();
			} else if (StaticVar.openWorld[3] == "1" && StaticVar.openWorld[4] == "0") {
				StaticVar.coinCount += 100;
				UpdateDispCoinProc ();
			} else if (StaticVar.openWorld[4] == "1" && StaticVar.openWorld[5] == "0") {
				StaticVar.coinCount += 200;
				UpdateDispCoinProc ();
			}
			StaticVar.openWorld[2] = "1";
			StaticVar.openWorld[3] = "1";
			StaticVar.openWorld[4] = "1";
			StaticVar.openWorld[5] = "1";
			SaveOpenWorld ();
			GameObject.Find("StageController").gameObject.SendMessage("BuyWorldOKProc",SendMessageOptions.DontRequireReceiver);
			break;
		case "BakuRobo.Coin100a":
			StaticVar.buyCoinCount += 100;
			UpdateDispCoinProc ();
			break;
		case "BakuRobo.Coin550a":
			StaticVar.buyCoinCount += 550;
			UpdateDispCoinProc ();
			break;
		case "BakuRobo.Coin1400a":
			StaticVar.buyCoinCount += 1400;
			UpdateDispCoinProc ();
			break;
		}
	}

	public virtual void ProductListReceivedEventProc()
	{
	}

	/// <summary>
	/// Opens the current world by spending coins. worldNo 3 or 4 opens that world, and any other
	/// value opens world 5. It costs 100 through StaticCoin.SubtractCoin. UpdateDispCoinProc saves
	/// the coins before SaveOpenWorld saves the world flags, and then StageController is notified.
	/// </summary>
	public virtual void UseCoinOpenWorldProc()
	{
		if (StaticVar.worldNo == 3) StaticVar.openWorld[3] = "1";
		else if (StaticVar.worldNo == 4) StaticVar.openWorld[4] = "1";
		else StaticVar.openWorld[5] = "1";
		StaticCoin.SubtractCoin(100);
		UpdateDispCoinProc ();
		SaveOpenWorld();
		GameObject.Find("StageController").gameObject.SendMessage("BuyWorldOKProc",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Packs openWorld[1..10] into a ten-character string; slot 0 is not stored. DataLoadProc reads
	/// it back one character per slot, so each slot must stay a single character. Example: worlds 1
	/// and 2 open gives "1100000000".
	/// </summary>
	public virtual void SaveOpenWorld()
	{
		openWorldData = StaticVar.openWorld[1];
		openWorldData += StaticVar.openWorld[2];
		openWorldData += StaticVar.openWorld[3];
		openWorldData += StaticVar.openWorld[4];
		openWorldData += StaticVar.openWorld[5];
		openWorldData += StaticVar.openWorld[6];
		openWorldData += StaticVar.openWorld[7];
		openWorldData += StaticVar.openWorld[8];
		openWorldData += StaticVar.openWorld[9];
		openWorldData += StaticVar.openWorld[10];
		
		PlayerPrefs.SetString("OpenWorld", openWorldData );
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Packs clearWorld[1..10] in the same ten-character layout as SaveOpenWorld, under the
	/// ClearWorld key.
	/// </summary>
	public virtual void SaveClearWorld()
	{
		worldData = StaticVar.clearWorld[1];
		worldData += StaticVar.clearWorld[2];
		worldData += StaticVar.clearWorld[3];
		worldData += StaticVar.clearWorld[4];
		worldData += StaticVar.clearWorld[5];
		worldData += StaticVar.clearWorld[6];
		worldData += StaticVar.clearWorld[7];
		worldData += StaticVar.clearWorld[8];
		worldData += StaticVar.clearWorld[9];
		worldData += StaticVar.clearWorld[10];
		
		PlayerPrefs.SetString("ClearWorld", worldData );
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Finds the coin label by its hierarchy path in the GamePlay or StageSelect scene and shows
	/// StaticCoin.TotalCoin. In any other scene coinLabel keeps its last reference, and once that
	/// object has been destroyed Unity's null check skips the text update. Earned and bought coins
	/// are saved in every case, which is why the purchase and coin-spending handlers call it after
	/// changing coins.
	/// </summary>
	public virtual void UpdateDispCoinProc()
	{
		//ゲーム内のコイン表示部分の値を更新する

		//プレイ中の場合
		if (Application.loadedLevelName == "GamePlay")
		{
			coinLabel = (UILabel)GameObject.Find("UI Root/Camera/Panel/TopInfo/CoinCount").GetComponent("UILabel");
		}
		//ステージ選択の場合
		else if (Application.loadedLevelName == "StageSelect")
		{
			coinLabel = (UILabel)GameObject.Find("UI Root/Camera/Panel1/CoinWidget/CoinLabel").GetComponent("UILabel");
		}
		
		//コイン表記にセット・ＰＰに保存
		if (coinLabel != null)
		{
			coinLabel.text = string.Empty + StaticCoin.TotalCoin();
		}
		PlayerPrefs.SetInt("Coin",StaticVar.coinCount);
		PlayerPrefs.SetInt("BuyCoin",StaticVar.buyCoinCount);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Only logs the authentication result, and only in debug builds. Nothing else here depends on
	/// it.
	/// </summary>
	public virtual void ProcessAuthentication (bool success)
	{
		if (success) {
			if (Debug.isDebugBuild) Debug.Log ("認証完了");
		} else {
			if (Debug.isDebugBuild) Debug.Log ("認証失敗");
		}		
	}

	public virtual void Callback()
	{
		if (Debug.isDebugBuild) Debug.Log ("Callback");
	}
	
	/// <summary>
	/// Starts a rewarded ad. Where the reward goes is decided later from StaticVar.playStatus in
	/// ShowMovieFinished.
	/// </summary>
	public virtual void ShowMovieProc()
	{
		UnityAdsController.ShowRewardedAd();
	}
	
	/// <summary>
	/// Routes the reward by StaticVar.playStatus: "Over" sends FailNextStageProc, "AdventClear"
	/// sends AdventRoboClearCoin, and any other value updates the gift button. playStatus must
	/// still hold the state it had when the video started.
	/// </summary>
	public virtual void ShowMovieFinished()
	{
		if(StaticVar.playStatus == "Over") {					//ゲームオーバーからの場合
			ShowMovieGameOverProc();
		} else if(StaticVar.playStatus == "AdventClear") {		//アドベントロボクリアからの場合
			ShowMovieAdventRoboProc();
		} else {												//ギフトからの場合
			ShowMovieAddCoinProc();
		}
	}
	
	/// <summary>
	/// A skipped video gets the same dialog as a failed load. The button labels are set in Japanese
	/// or English from StaticVar.language before the dialog is shown, and no reward is routed.
	/// </summary>
	public virtual void ShowMovieSkipped()
	{
		//完了せず（途中でスキップ）
		if (StaticVar.language == "JPN")
		{
			DialogManager.Instance.SetLabel("はい", "いいえ", "閉じる");
			DialogController.ShowMovieFailed();
		} else {
			DialogManager.Instance.SetLabel("Yes", "No", "Close");
			DialogController.ShowMovieFailedENG();
		}
	}
	
	/// <summary>
	/// Shows the same language-dependent failure dialog as ShowMovieSkipped, with no reward.
	/// </summary>
	public virtual void ShowMovieFailed()
	{
		//動画の読み込みに失敗している場合
		if (StaticVar.language == "JPN")
		{
			DialogManager.Instance.SetLabel("はい", "いいえ", "閉じる");
			DialogController.ShowMovieFailed();
		} else {
			DialogManager.Instance.SetLabel("Yes", "No", "Close");
			DialogController.ShowMovieFailedENG();
		}
	}
	
	/// <summary>
	/// The gift path has no status of its own. It is the fallback branch of ShowMovieFinished.
	/// </summary>
	public virtual void ShowMovieAddCoinProc()
	{
		//ギフトで見た場合
		GameObject.Find("MessageController").gameObject.SendMessage("GiftMovieButtonUpdate",SendMessageOptions.DontRequireReceiver);
	}

	public virtual void ShowMovieAdventRoboProc()
	{
		//アドベントロボクリアで見た場合
		GameObject.Find("MessageController").gameObject.SendMessage("AdventRoboClearCoin",SendMessageOptions.DontRequireReceiver);
	}

	public virtual void ShowMovieGameOverProc()
	{
		//ゲームオーバーで見た場合
		GameObject.Find("MessageController").gameObject.SendMessage("FailNextStageProc",SendMessageOptions.DontRequireReceiver);
	}

	//--Main-----No006-------ここから-----
	public virtual void Update()
	{
		//---ユーザー作成-----
		if (makeUserKeyOn) {
			// Each block below polls one request sent earlier. Its flag stays on until the
			// AWSController status reads one of the two values handled, and any other value means
			// it is still pending. For user creation, success with no existing record marks the
			// key checked, stores it and uploads the full save. If a record already exists, the
			// flag clears but the key stays unchecked, so the next DataLoadProc makes a new one.
			if (AWSController.queryUserKeyStatus == 1) {			//1:Success
				makeUserKeyOn = false;
				if (AWSController.userdataCount == 0) {							//ユーザー作成が初めての場合
					StaticVar.userKeyStatus = 1;
					PlayerPrefs.SetString("UserKey", StaticVar.userKey);
					PlayerPrefs.SetInt("UserKeyStatus", StaticVar.userKeyStatus);
					PlayerPrefs.Save();
					SaveUserDataProc();
				}
			} else if (AWSController.queryUserKeyStatus == 9) {		//9:Fail
				makeUserKeyOn = false;
			}
		}
		//---全ユーザーへのお知らせ-----
		if (allNoticeOn) {
			// The all-user result is applied by SetAllUserNoticeDataProc, which in turn sends the
			// per-user notice query polled in the next block.
			if (AWSController.allNoticeQueryStatus == 1) {			//1:Success
				allNoticeOn = false;
				SetAllUserNoticeDataProc();
			} else if (AWSController.allNoticeQueryStatus == 9) {	//9:Fail
				allNoticeOn = false;
			}
		}
		//---個別お知らせ-----
		if (noticeOn) {
			if (AWSController.noticeQueryStatus == 1) {			//1:Success
				noticeOn = false;
				// Per-user notices are copied into the StaticVar notice arrays by
				// SetNoticeDataProc.
				SetNoticeDataProc();
			} else if (AWSController.noticeQueryStatus == 9) {	//9:Fail
				noticeOn = false;
			}
		}
		//---チケット-----
		if (queryTicketOn) {
			// Only the first ticket record is examined. If its pass code equals StaticVar.passCode
			// and its status is "1", local data is wiped, the BGM is stopped and the Title scene
			// is loaded. A failed query, an empty result or a mismatch leaves the data untouched.
			if (AWSController.queryTicketStatus == 1) {			//1:Success
				queryTicketOn = false;
				if (AWSController.queryTicketData.Count > 0) {
					if (AWSController.queryTicketData[0].myPassCode == StaticVar.passCode && AWSController.queryTicketData[0].myTicketStatus == "1") {
						//機種変更してきたユーザーが自分と特定できた場合
						DataClearProc();
						GameObject.Find("BGMController").gameObject.SendMessage("StopBGM",SendMessageOptions.DontRequireReceiver);
						Application.LoadLevel("Title");
					}
				}
			} else if (AWSController.queryTicketStatus == 9) {	//9:Fail
				queryTicketOn = false;
			}
		}
		//---ランキング-----
		if (queryMyRankingOn) {
			// On success the server's score and best time overwrite the local ones for
			// queryStageNo, even when they are lower. They are saved under keys such as
			// "HighScore12" and "BestTime12". An empty result leaves local records as they were.
			if (AWSController.queryRankingStatus == 1) {			//1:Success
				queryMyRankingOn = false;
				if (AWSController.myRankingData.Count > 0) {
					StaticVar.highScore[queryStageNo] = AWSController.myRankingData[0].myRankingScore;
					StaticVar.bestTime[queryStageNo] = AWSController.myRankingData[0].myRankingBtime;
					key = "HighScore" + queryStageNo;
					PlayerPrefs.SetInt(key, StaticVar.highScore[queryStageNo]);
					key = "BestTime" + queryStageNo;
					PlayerPrefs.SetInt(key, StaticVar.bestTime[queryStageNo]);
					PlayerPrefs.Save();
				}
			} else if (AWSController.queryRankingStatus == 9) {	//9:Fail
				queryMyRankingOn = false;
			}
		}
		// Same handling for stages 11 to 50.
		if (queryMyRankingOn2) {
			if (AWSController.queryRankingStatus == 1) {			//1:Success
				queryMyRankingOn2 = false;
				if (AWSController.myRankingData.Count > 0) {
					StaticVar.highScore[queryStageNo] = AWSController.myRankingData[0].myRankingScore;
					StaticVar.bestTime[queryStageNo] = AWSController.myRankingData[0].myRankingBtime;
					key = "HighScore" + queryStageNo;
					PlayerPrefs.SetInt(key, StaticVar.highScore[queryStageNo]);
					key = "BestTime" + queryStageNo;
					PlayerPrefs.SetInt(key, StaticVar.bestTime[queryStageNo]);
					PlayerPrefs.Save();
				}
			} else if (AWSController.queryRankingStatus == 9) {	//9:Fail
				queryMyRankingOn2 = false;
			}
		}
		// Same handling for stages 51 and above.
		if (queryMyRankingOn3) {
			if (AWSController.queryRankingStatus == 1) {			//1:Success
				queryMyRankingOn3 = false;
				if (AWSController.myRankingData.Count > 0) {
					StaticVar.highScore[queryStageNo] = AWSController.myRankingData[0].myRankingScore;
					StaticVar.bestTime[queryStageNo] = AWSController.myRankingData[0].myRankingBtime;
					key = "HighScore" + queryStageNo;
					PlayerPrefs.SetInt(key, StaticVar.highScore[queryStageNo]);
					key = "BestTime" + queryStageNo;
					PlayerPrefs.SetInt(key, StaticVar.bestTime[queryStageNo]);
					PlayerPrefs.Save();
				}
			} else if (AWSController.queryRankingStatus == 9) {	//9:Fail
				queryMyRankingOn3 = false;
			}
		}

		// Checked every frame in every scene, because this object persists across loads.
		// Application.Quit does nothing when running in the editor.
		if (Input.GetKeyUp( KeyCode.Escape ) )
		{
			//Androidの場合Backキーで終了
			Application.Quit();
		}
	}
	//--Main-----No006-------ここまで-----
	
	//--Main-----No007-------ここから-----
	public virtual void OnApplicationPause(bool pause)
	{
		// Going to the background saves the frequently changing counters. Coming back reloads
		// everything from PlayerPrefs, which also sends the notice query again and, for an
		// unchecked key, makes a new user key. The pending review and share flags are cleared
		// before their handlers are messaged, so each handler runs once per return.
		if (pause) {
			//停止
			if (Debug.isDebugBuild) Debug.Log ("*** pause ***");

 			SaveDataProc();
		}
		else {
			//再開
			if (Debug.isDebugBuild) Debug.Log ("*** boot ***");
			DataLoadProc();
			if (StaticVar.waitOnReview) {
				StaticVar.waitOnReview = false;
				GameObject.Find("MessageController").gameObject.SendMessage("FinishReviewProc",SendMessageOptions.DontRequireReceiver);
			}
			if (StaticVar.waitOnShare) {
				StaticVar.waitOnShare = false;
				GameObject.Find("MessageController").gameObject.SendMessage("FinishShareProc",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	/// <summary>
	/// Writes only the counters listed here plus the adventRoboCount array. The other keys that
	/// DataLoadProc reads are not written by this pause-time save.
	/// </summary>
	public virtual void SaveDataProc()
	{
		PlayerPrefs.SetInt("WorldNo",StaticVar.worldNo);
		PlayerPrefs.SetInt("AchievRobo",StaticVar.achievRoboDestroyCount);
		PlayerPrefs.SetInt("AchievBlock",StaticVar.achievBlockDestroyCount);
		PlayerPrefs.SetInt("AchievBomb",StaticVar.achievBombFireCount);
		PlayerPrefs.SetInt("AchievHatena",StaticVar.achievHatenaCount);
		PlayerPrefs.SetInt("AchievSplitRobo",StaticVar.achievSplitRoboCount);
		PlayerPrefs.SetInt("MovieCount",StaticVar.moviePlayCount);
		PlayerPrefs.SetInt("MiniGameCount",StaticVar.miniGamePlayCount);
		PlayerPrefs.SetInt("GiftCount",StaticVar.giftCount);
		PlayerPrefs.SetInt("ShareCount",StaticVar.shareCount);
		
		// Advent counters use 0-based keys, e.g. AdventRoboCount0 for the first.
		for(i = 0; i < StaticVar.adventRoboCount.Length; i++) {
			key = "AdventRoboCount" + i;
			PlayerPrefs.SetInt(key, StaticVar.adventRoboCount[i]);
		}
		PlayerPrefs.Save();
	}
	//--Main-----No007-------ここまで-----

	// ユーザーデータのサーバー保存
	//--Main-----No008-------ここから-----
	public virtual void SaveUserDataProc()
	{
		// Uploads the whole save under StaticVar.userKey, but only when the key is confirmed
		// (status 1) and the network is reachable; otherwise it returns without doing anything.
		// Every AWSController.save* field is filled first and SaveUserData then sends them all, so
		// each field must be set before that final call. Data with many slots goes up as digit
		// strings that ReplaceUserDataProc splits one character per slot.
		if (StaticVar.userKeyStatus == 1) {
			if (Application.internetReachability == NetworkReachability.NotReachable) return;
			
			//TestFlg
			if (Debug.isDebugBuild) AWSController.saveTestFlg = "1";
			else AWSController.saveTestFlg = "0";
			
			//保存時間
			AWSController.saveUserDataSaveTime = string.Empty + System.DateTime.Now.Year + "/" + System.DateTime.Now.Month + "/" + System.DateTime.Now.Day + " " + System.DateTime.Now.Hour + ":" + System.DateTime.Now.Minute;
			
			//クリアステージ
			AWSController.saveClearStage1 = StaticVar.clearStageNo[1];
			// Clear-stage counts for worlds 1 to 5 go up as plain numbers. The save time set just
			// above uses unpadded local clock parts, e.g. hour 9 and minute 5 give "9:5".
			AWSController.saveClearStage2 = StaticVar.clearStageNo[2];
			AWSController.saveClearStage3 = StaticVar.clearStageNo[3];
			AWSController.saveClearStage4 = StaticVar.clearStageNo[4];
			AWSController.saveClearStage5 = StaticVar.clearStageNo[5];
			
			//スター
			saveStarData = string.Empty + StaticVar.starData[1];
			// Stars go up as five strings of 25, for slots 1–25, 26–50, 51–75, 76–100 and 101–125.
			// Each value is appended as text, so each slot must be a single digit, because
			// ReplaceUserDataProc reads back exactly one character per slot.
			for(i = 2; i < 26; i++) {
				saveStarData = saveStarData + StaticVar.starData[i];
			}
			AWSController.saveStar1 = saveStarData;
			saveStarData = string.Empty + StaticVar.starData[26];
			for(i = 27; i < 51; i++) {
				saveStarData = saveStarData + StaticVar.starData[i];
			}
			AWSController.saveStar2 = saveStarData;
			saveStarData = string.Empty + StaticVar.starData[51];
			for(i = 52; i < 76; i++) {
				saveStarData = saveStarData + StaticVar.starData[i];
			}
			AWSController.saveStar3 = saveStarData;
			saveStarData = string.Empty + StaticVar.starData[76];
			for(i = 77; i < 101; i++) {
				saveStarData = saveStarData + StaticVar.starData[i];
			}
			AWSController.saveStar4 = saveStarData;
			saveStarData = string.Empty + StaticVar.starData[101];
			for(i = 102; i < 126; i++) {
				saveStarData = saveStarData + StaticVar.starData[i];
			}
			AWSController.saveStar5 = saveStarData;
			
			//ジュエル
			jewelData = StaticVar.jewelDataTbl[0];
			// The five jewel slots, 0 to 4, go up as one five-character string.
			jewelData += StaticVar.jewelDataTbl[1];
			jewelData += StaticVar.jewelDataTbl[2];
			jewelData += StaticVar.jewelDataTbl[3];
			jewelData += StaticVar.jewelDataTbl[4];
			AWSController.saveJewel = jewelData;
			
			//コイン
			AWSController.saveCoin = StaticVar.coinCount;
			// Bought coins are uploaded separately from earned coins, and ReplaceUserDataProc
			// restores each with its own only-raise rule.
			AWSController.saveBuyCoin = StaticVar.buyCoinCount;
			
			//ボム
			saveBombData = StaticVar.unlockBombData[0];
			// Bomb unlocks start at slot 0, unlike stars and dug coins, which start at 1. The loop
			// covers the whole array, while ReplaceUserDataProc reads back the first seven
			// characters.
			for(i = 1; i < StaticVar.unlockBombData.Length; i++) {
				saveBombData = saveBombData + StaticVar.unlockBombData[i];
			}
			AWSController.saveBomb = saveBombData;
			
			//ミッションデータ
			saveMissionData = string.Empty + StaticVar.missionStatusTbl[1];
			// Mission slots 1 to 4 become a four-character string.
			saveMissionData = saveMissionData + StaticVar.missionStatusTbl[2];
			saveMissionData = saveMissionData + StaticVar.missionStatusTbl[3];
			saveMissionData = saveMissionData + StaticVar.missionStatusTbl[4];
			AWSController.saveMission = saveMissionData;
			
			//発掘コイン
			saveGetCoinData = string.Empty + StaticVar.getCoin[1];
			// Dug coins use the same five-strings-of-25 layout as the stars, one digit per slot.
			for(i = 2; i < 26; i++) {
				saveGetCoinData = saveGetCoinData + StaticVar.getCoin[i];
			}
			AWSController.saveGetCoin1 = saveGetCoinData;
			saveGetCoinData = string.Empty + StaticVar.getCoin[26];
			for(i = 27; i < 51; i++) {
				saveGetCoinData = saveGetCoinData + StaticVar.getCoin[i];
			}
			AWSController.saveGetCoin2 = saveGetCoinData;
			saveGetCoinData = string.Empty + StaticVar.getCoin[51];
			for(i = 52; i < 76; i++) {
				saveGetCoinData = saveGetCoinData + StaticVar.getCoin[i];
			}
			AWSController.saveGetCoin3 = saveGetCoinData;
			saveGetCoinData = string.Empty + StaticVar.getCoin[76];
			for(i = 77; i < 101; i++) {
				saveGetCoinData = saveGetCoinData + StaticVar.getCoin[i];
			}
			AWSController.saveGetCoin4 = saveGetCoinData;
			saveGetCoinData = string.Empty + StaticVar.getCoin[101];
			for(i = 102; i < 126; i++) {
				saveGetCoinData = saveGetCoinData + StaticVar.getCoin[i];
			}
			AWSController.saveGetCoin5 = saveGetCoinData;
			
			//アチーブメント達成数カウント
			AWSController.saveAchievRobo = StaticVar.achievRoboDestroyCount;
			// Achievement counters go up as plain numbers, so they need no one-digit rule.
			AWSController.saveAchievBlock = StaticVar.achievBlockDestroyCount;
			AWSController.saveAchievBomb = StaticVar.achievBombFireCount;
			AWSController.saveAchievBakubom = StaticVar.achievBakubomCount;
			AWSController.saveAchievHatena = StaticVar.achievHatenaCount;
			AWSController.saveAchievSplitRobo = StaticVar.achievSplitRoboCount;
			AWSController.saveAchievJewel = StaticVar.achievJewelCount;
			
			//アチーブメントランク達成状況
			saveAchievRankData = string.Empty + StaticVar.achievRankDataTbl[0];
			// Rank slots from 0 to the array end. ReplaceUserDataProc reads back slots 0 to 10.
			for(i = 1; i < StaticVar.achievRankDataTbl.Length; i++) {
				saveAchievRankData = saveAchievRankData + StaticVar.achievRankDataTbl[i];
			}
			AWSController.saveAchievRank = saveAchievRankData;
			
			//アチーブメントランク2達成状況
			saveAchievRankData = string.Empty + StaticVar.achievRankDataTbl2[0];
			// The second rank table is packed the same way, and its first ten characters are read
			// back.
			for(i = 1; i < StaticVar.achievRankDataTbl2.Length; i++) {
				saveAchievRankData = saveAchievRankData + StaticVar.achievRankDataTbl2[i];
			}
			AWSController.saveAchievRank2 = saveAchievRankData;
			
			//Daruma
			AWSController.saveAchievDaruma = StaticVar.achievDarumaCount;
			
			//操作説明
			saveHelpTipsData = string.Empty + StaticVar.helpTipsDataTbl[0];
			// Help-tip states are packed from slot 0, and ten characters are read back.
			for(i = 1; i < StaticVar.helpTipsDataTbl.Length; i++) {
				saveHelpTipsData = saveHelpTipsData + StaticVar.helpTipsDataTbl[i];
			}
			AWSController.saveHelpTips = saveHelpTipsData;
			
			//ラストボス
			AWSController.saveLastBoss = StaticVar.lastBossClear;
			
			//8番目のボム
			AWSController.saveFirstBomb8 = StaticVar.firstBomb8;
			
			//ゲームでの名前
			AWSController.saveUserName = StaticVar.userName;
			
			//ロボ情報
			saveRoboInfoData = string.Empty + StaticVar.roboInfo[1];
			// Robot info starts at slot 1. ReplaceUserDataProc reads back 22 characters into slots
			// 1 to 22.
			for(i = 2; i < StaticVar.roboInfo.Length; i++) {
				saveRoboInfoData = saveRoboInfoData + StaticVar.roboInfo[i];
			}
			AWSController.saveRoboInfo = saveRoboInfoData;

			//カタパルトスピード
			AWSController.saveCatapaltSpeed = StaticVar.catapaltSpeed;
			
			//カタパルト向き
			AWSController.saveTurnCatapalt = StaticVar.turnCatapalt;

			//レーザーサイト
			AWSController.saveLaserSight = StaticVar.laserSight;

			//解放ワールド
			saveOpenWorldData = StaticVar.openWorld[1];
			// World flags from slot 1 to the array end. ReplaceUserDataProc and DataLoadProc read
			// back ten.
			for(i = 2; i < StaticVar.openWorld.Length; i++) {
				saveOpenWorldData = saveOpenWorldData + StaticVar.openWorld[i];
			}
			AWSController.saveOpenWorld = saveOpenWorldData;
			
			//クリアワールド
			saveClearWorldData = StaticVar.clearWorld[1];
			// Cleared worlds are packed the same way as opened worlds.
			for(i = 2; i < StaticVar.clearWorld.Length; i++) {
				saveClearWorldData = saveClearWorldData + StaticVar.clearWorld[i];
			}
			AWSController.saveClearWorld = saveClearWorldData;

			//ジュエルアップ
			AWSController.saveItemJewelUp = StaticVar.itemJewelUp;
			
			//エネルギーアップ
			AWSController.saveItemEnergyUp = StaticVar.itemEnergyUp;

			//無限エネルギー
			AWSController.saveItemInfiniteEnergy = StaticVar.itemInfiniteEnergy;

			//連爆
			AWSController.saveItemRapidFireBomb = StaticVar.itemRapidFireBomb;

			//狙撃
			AWSController.saveItemPinPointBomb = StaticVar.itemPinPointBomb;

			//トライアルレーザーサイト
			AWSController.saveTrialLaserSight = StaticVar.trialLaserSight;

			//トライアルバクボム
			AWSController.saveTrialBomb5 = StaticVar.trialBomb5;

			//検索キー
			AWSController.saveChargesOn = StaticVar.chargesOn;
			
			//レビュー済みかどうか
			AWSController.saveReviewOn = StaticVar.reviewOn;

			//アドベントロボ
			saveAdventRoboData = string.Empty + StaticVar.adventRoboStatusTbl[0];
			// The advent robot statuses are packed from slot 0, and ten characters are read back.
			for(i = 1; i < StaticVar.adventRoboStatusTbl.Length; i++) {
				saveAdventRoboData = saveAdventRoboData + StaticVar.adventRoboStatusTbl[i];
			}
			AWSController.saveAdventRobo = saveAdventRoboData;
			
			//アドベントロボカウント
			AWSController.saveAdventRoboCount1 = StaticVar.adventRoboCount[0];
			// Only the first three advent counters are uploaded.
			AWSController.saveAdventRoboCount2 = StaticVar.adventRoboCount[1];
			AWSController.saveAdventRoboCount3 = StaticVar.adventRoboCount[2];
			
			//バージョンNo
			AWSController.saveVersionNo = StaticVar.versionNo;

			//全ユーザーへの通知日付
			AWSController.saveAllNoticeDate = StaticVar.allNoticeDate;
			
			//言語コード
			AWSController.saveLocalCode = StaticVar.language;
			
			//機種
			AWSController.saveDevice = "Android";
			// The platform is sent as the fixed text Android, next to the device model.
			deviceName = SystemInfo.deviceModel;
			AWSController.saveDeviceName = deviceName;
			
			// Sends every field set above. Nothing here polls the result.
			AWSController.SaveUserData(StaticVar.userKey);
		}
	}
	//--Main-----No008-------ここまで-----

	//--Main-----No009-------ここから-----
	public virtual void ReplaceUserDataProc()
	{
		//クリアステージ
		StaticVar.clearStageNo[1] = AWSController.queryClearStage1;
		// Overwrites local progress with the server copy in the AWSController.query* fields,
		// writing each value to StaticVar and PlayerPrefs. Most values are replaced outright, but
		// coins and item stocks are only raised. Packed strings are split with Substring and
		// int.Parse, so a string that is too short throws ArgumentOutOfRangeException and a
		// non-digit throws FormatException, leaving what was already assigned in place.
		// PlayerPrefs.Save runs once, at the end.
		StaticVar.clearStageNo[2] = AWSController.queryClearStage2;
		StaticVar.clearStageNo[3] = AWSController.queryClearStage3;
		StaticVar.clearStageNo[4] = AWSController.queryClearStage4;
		StaticVar.clearStageNo[5] = AWSController.queryClearStage5;
		// Every clear-stage slot from 1 is saved as ClearStage1, ClearStage2 and so on.
		for(i = 1; i < StaticVar.clearStageNo.Length; i++) {
			key = "ClearStage" + i;
			PlayerPrefs.SetInt(key, StaticVar.clearStageNo[i]);
		}
		
		//スター
		StaticVar.starData[1] = int.Parse(AWSController.queryStar1.Substring(0,1));
		// Character k of queryStar1 becomes starData[k+1]; e.g. a string starting "320" gives
		// slots 1, 2 and 3 the values 3, 2 and 0.
		StaticVar.starData[2] = int.Parse(AWSController.queryStar1.Substring(1,1));
		StaticVar.starData[3] = int.Parse(AWSController.queryStar1.Substring(2,1));
		StaticVar.starData[4] = int.Parse(AWSController.queryStar1.Substring(3,1));
		StaticVar.starData[5] = int.Parse(AWSController.queryStar1.Substring(4,1));
		StaticVar.starData[6] = int.Parse(AWSController.queryStar1.Substring(5,1));
		StaticVar.starData[7] = int.Parse(AWSController.queryStar1.Substring(6,1));
		StaticVar.starData[8] = int.Parse(AWSController.queryStar1.Substring(7,1));
		StaticVar.starData[9] = int.Parse(AWSController.queryStar1.Substring(8,1));
		StaticVar.starData[10] = int.Parse(AWSController.queryStar1.Substring(9,1));
		StaticVar.starData[11] = int.Parse(AWSController.queryStar1.Substring(10,1));
		StaticVar.starData[12] = int.Parse(AWSController.queryStar1.Substring(11,1));
		StaticVar.starData[13] = int.Parse(AWSController.queryStar1.Substring(12,1));
		StaticVar.starData[14] = int.Parse(AWSController.queryStar1.Substring(13,1));
		StaticVar.starData[15] = int.Parse(AWSController.queryStar1.Substring(14,1));
		StaticVar.starData[16] = int.Parse(AWSController.queryStar1.Substring(15,1));
		StaticVar.starData[17] = int.Parse(AWSController.queryStar1.Substring(16,1));
		StaticVar.starData[18] = int.Parse(AWSController.queryStar1.Substring(17,1));
		StaticVar.starData[19] = int.Parse(AWSController.queryStar1.Substring(18,1));
		StaticVar.starData[20] = int.Parse(AWSController.queryStar1.Substring(19,1));
		StaticVar.starData[21] = int.Parse(AWSController.queryStar1.Substring(20,1));
		StaticVar.starData[22] = int.Parse(AWSController.queryStar1.Substring(21,1));
		StaticVar.starData[23] = int.Parse(AWSController.queryStar1.Substring(22,1));
		StaticVar.starData[24] = int.Parse(AWSController.queryStar1.Substring(23,1));
		StaticVar.starData[25] = int.Parse(AWSController.queryStar1.Substring(24,1));

		// The second string fills slots 26 to 50 the same way, and the third, fourth and fifth
		// fill 51–75, 76–100 and 101–125.
		StaticVar.starData[26] = int.Parse(AWSController.queryStar2.Substring(0,1));
		StaticVar.starData[27] = int.Parse(AWSController.queryStar2.Substring(1,1));
		StaticVar.starData[28] = int.Parse(AWSController.queryStar2.Substring(2,1));
		StaticVar.starData[29] = int.Parse(AWSController.queryStar2.Substring(3,1));
		StaticVar.starData[30] = int.Parse(AWSController.queryStar2.Substring(4,1));
		StaticVar.starData[31] = int.Parse(AWSController.queryStar2.Substring(5,1));
		StaticVar.starData[32] = int.Parse(AWSController.queryStar2.Substring(6,1));
		StaticVar.starData[33] = int.Parse(AWSController.queryStar2.Substring(7,1));
		StaticVar.starData[34] = int.Parse(AWSController.queryStar2.Substring(8,1));
		StaticVar.starData[35] = int.Parse(AWSController.queryStar2.Substring(9,1));
		StaticVar.starData[36] = int.Parse(AWSController.queryStar2.Substring(10,1));
		StaticVar.starData[37] = int.Parse(AWSController.queryStar2.Substring(11,1));
		StaticVar.starData[38] = int.Parse(AWSController.queryStar2.Substring(12,1));
		StaticVar.starData[39] = int.Parse(AWSController.queryStar2.Substring(13,1));
		StaticVar.starData[40] = int.Parse(AWSController.queryStar2.Substring(14,1));
		StaticVar.starData[41] = int.Parse(AWSController.queryStar2.Substring(15,1));
		StaticVar.starData[42] = int.Parse(AWSController.queryStar2.Substring(16,1));
		StaticVar.starData[43] = int.Parse(AWSController.queryStar2.Substring(17,1));
		StaticVar.starData[44] = int.Parse(AWSController.queryStar2.Substring(18,1));
		StaticVar.starData[45] = int.Parse(AWSController.queryStar2.Substring(19,1));
		StaticVar.starData[46] = int.Parse(AWSController.queryStar2.Substring(20,1));
		StaticVar.starData[47] = int.Parse(AWSController.queryStar2.Substring(21,1));
		StaticVar.starData[48] = int.Parse(AWSController.queryStar2.Substring(22,1));
		StaticVar.starData[49] = int.Parse(AWSController.queryStar2.Substring(23,1));
		StaticVar.starData[50] = int.Parse(AWSController.queryStar2.Substring(24,1));

		StaticVar.starData[51] = int.Parse(AWSController.queryStar3.Substring(0,1));
		StaticVar.starData[52] = int.Parse(AWSController.queryStar3.Substring(1,1));
		StaticVar.starData[53] = int.Parse(AWSController.queryStar3.Substring(2,1));
		StaticVar.starData[54] = int.Parse(AWSController.queryStar3.Substring(3,1));
		StaticVar.starData[55] = int.Parse(AWSController.queryStar3.Substring(4,1));
		StaticVar.starData[56] = int.Parse(AWSController.queryStar3.Substring(5,1));
		StaticVar.starData[57] = int.Parse(AWSController.queryStar3.Substring(6,1));
		StaticVar.starData[58] = int.Parse(AWSController.queryStar3.Substring(7,1));
		StaticVar.starData[59] = int.Parse(AWSController.queryStar3.Substring(8,1));
		StaticVar.starData[60] = int.Parse(AWSController.queryStar3.Substring(9,1));
		StaticVar.starData[61] = int.Parse(AWSController.queryStar3.Substring(10,1));
		StaticVar.starData[62] = int.Parse(AWSController.queryStar3.Substring(11,1));
		StaticVar.starData[63] = int.Parse(AWSController.queryStar3.Substring(12,1));
		StaticVar.starData[64] = int.Parse(AWSController.queryStar3.Substring(13,1));
		StaticVar.starData[65] = int.Parse(AWSController.queryStar3.Substring(14,1));
		StaticVar.starData[66] = int.Parse(AWSController.queryStar3.Substring(15,1));
		StaticVar.starData[67] = int.Parse(AWSController.queryStar3.Substring(16,1));
		StaticVar.starData[68] = int.Parse(AWSController.queryStar3.Substring(17,1));
		StaticVar.starData[69] = int.Parse(AWSController.queryStar3.Substring(18,1));
		StaticVar.starData[70] = int.Parse(AWSController.queryStar3.Substring(19,1));
		StaticVar.starData[71] = int.Parse(AWSController.queryStar3.Substring(20,1));
		StaticVar.starData[72] = int.Parse(AWSController.queryStar3.Substring(21,1));
		StaticVar.starData[73] = int.Parse(AWSController.queryStar3.Substring(22,1));
		StaticVar.starData[74] = int.Parse(AWSController.queryStar3.Substring(23,1));
		StaticVar.starData[75] = int.Parse(AWSController.queryStar3.Substring(24,1));

		StaticVar.starData[76] = int.Parse(AWSController.queryStar4.Substring(0,1));
		StaticVar.starData[77] = int.Parse(AWSController.queryStar4.Substring(1,1));
		StaticVar.starData[78] = int.Parse(AWSController.queryStar4.Substring(2,1));
		StaticVar.starData[79] = int.Parse(AWSController.queryStar4.Substring(3,1));
		StaticVar.starData[80] = int.Parse(AWSController.queryStar4.Substring(4,1));
		StaticVar.starData[81] = int.Parse(AWSController.queryStar4.Substring(5,1));
		StaticVar.starData[82] = int.Parse(AWSController.queryStar4.Substring(6,1));
		StaticVar.starData[83] = int.Parse(AWSController.queryStar4.Substring(7,1));
		StaticVar.starData[84] = int.Parse(AWSController.queryStar4.Substring(8,1));
		StaticVar.starData[85] = int.Parse(AWSController.queryStar4.Substring(9,1));
		StaticVar.starData[86] = int.Parse(AWSController.queryStar4.Substring(10,1));
		StaticVar.starData[87] = int.Parse(AWSController.queryStar4.Substring(11,1));
		StaticVar.starData[88] = int.Parse(AWSController.queryStar4.Substring(12,1));
		StaticVar.starData[89] = int.Parse(AWSController.queryStar4.Substring(13,1));
		StaticVar.starData[90] = int.Parse(AWSController.queryStar4.Substring(14,1));
		StaticVar.starData[91] = int.Parse(AWSController.queryStar4.Substring(15,1));
		StaticVar.starData[92] = int.Parse(AWSController.queryStar4.Substring(16,1));
		StaticVar.starData[93] = int.Parse(AWSController.queryStar4.Substring(17,1));
		StaticVar.starData[94] = int.Parse(AWSController.queryStar4.Substring(18,1));
		StaticVar.starData[95] = int.Parse(AWSController.queryStar4.Substring(19,1));
		StaticVar.starData[96] = int.Parse(AWSController.queryStar4.Substring(20,1));
		StaticVar.starData[97] = int.Parse(AWSController.queryStar4.Substring(21,1));
		StaticVar.starData[98] = int.Parse(AWSController.queryStar4.Substring(22,1));
		StaticVar.starData[99] = int.Parse(AWSController.queryStar4.Substring(23,1));
		StaticVar.starData[100] = int.Parse(AWSController.queryStar4.Substring(24,1));

		StaticVar.starData[101] = int.Parse(AWSController.queryStar5.Substring(0,1));
		StaticVar.starData[102] = int.Parse(AWSController.queryStar5.Substring(1,1));
		StaticVar.starData[103] = int.Parse(AWSController.queryStar5.Substring(2,1));
		StaticVar.starData[104] = int.Parse(AWSController.queryStar5.Substring(3,1));
		StaticVar.starData[105] = int.Parse(AWSController.queryStar5.Substring(4,1));
		StaticVar.starData[106] = int.Parse(AWSController.queryStar5.Substring(5,1));
		StaticVar.starData[107] = int.Parse(AWSController.queryStar5.Substring(6,1));
		StaticVar.starData[108] = int.Parse(AWSController.queryStar5.Substring(7,1));
		StaticVar.starData[109] = int.Parse(AWSController.queryStar5.Substring(8,1));
		StaticVar.starData[110] = int.Parse(AWSController.queryStar5.Substring(9,1));
		StaticVar.starData[111] = int.Parse(AWSController.queryStar5.Substring(10,1));
		StaticVar.starData[112] = int.Parse(AWSController.queryStar5.Substring(11,1));
		StaticVar.starData[113] = int.Parse(AWSController.queryStar5.Substring(12,1));
		StaticVar.starData[114] = int.Parse(AWSController.queryStar5.Substring(13,1));
		StaticVar.starData[115] = int.Parse(AWSController.queryStar5.Substring(14,1));
		StaticVar.starData[116] = int.Parse(AWSController.queryStar5.Substring(15,1));
		StaticVar.starData[117] = int.Parse(AWSController.queryStar5.Substring(16,1));
		StaticVar.starData[118] = int.Parse(AWSController.queryStar5.Substring(17,1));
		StaticVar.starData[119] = int.Parse(AWSController.queryStar5.Substring(18,1));
		StaticVar.starData[120] = int.Parse(AWSController.queryStar5.Substring(19,1));
		StaticVar.starData[121] = int.Parse(AWSController.queryStar5.Substring(20,1));
		StaticVar.starData[122] = int.Parse(AWSController.queryStar5.Substring(21,1));
		StaticVar.starData[123] = int.Parse(AWSController.queryStar5.Substring(22,1));
		StaticVar.starData[124] = int.Parse(AWSController.queryStar5.Substring(23,1));
		StaticVar.starData[125] = int.Parse(AWSController.queryStar5.Substring(24,1));
		// Every star slot from 1 to the end of the array is then saved under Star plus its number.
		for(i = 1; i < StaticVar.starData.Length; i++) {
			key = "Star" + i;
			PlayerPrefs.SetInt(key, StaticVar.starData[i]);
		}
		
		//ジュエル
		jewelData = AWSController.queryJewel;
		// Five characters go to jewel slots 0 to 4, and the string is saved whole, as received.
		StaticVar.jewelDataTbl[0] = jewelData.Substring(0,1);
		StaticVar.jewelDataTbl[1] = jewelData.Substring(1,1);
		StaticVar.jewelDataTbl[2] = jewelData.Substring(2,1);
		StaticVar.jewelDataTbl[3] = jewelData.Substring(3,1);
		StaticVar.jewelDataTbl[4] = jewelData.Substring(4,1);
		PlayerPrefs.SetString("Jewel", jewelData );
		
		//コイン
		if (AWSController.queryCoin > StaticVar.coinCount) {
			// Coins are only raised, e.g. local 300 and server 250 keeps 300, while server 400
			// replaces it. Bought coins follow the same rule.
			StaticVar.coinCount = AWSController.queryCoin;
			PlayerPrefs.SetInt("Coin", StaticVar.coinCount);
		}
		if (AWSController.queryBuyCoin > StaticVar.buyCoinCount) {
			StaticVar.buyCoinCount = AWSController.queryBuyCoin;
			PlayerPrefs.SetInt("BuyCoin", StaticVar.buyCoinCount);
		}
		
		//ボム
		bombData = AWSController.queryBomb;
		// Seven characters fill bomb slots 0 to 6, and the string is saved whole.
		StaticVar.unlockBombData[0] = bombData.Substring(0,1);
		StaticVar.unlockBombData[1] = bombData.Substring(1,1);
		StaticVar.unlockBombData[2] = bombData.Substring(2,1);
		StaticVar.unlockBombData[3] = bombData.Substring(3,1);
		StaticVar.unlockBombData[4] = bombData.Substring(4,1);
		StaticVar.unlockBombData[5] = bombData.Substring(5,1);
		StaticVar.unlockBombData[6] = bombData.Substring(6,1);
		PlayerPrefs.SetString("Bomb", bombData );
		
		//ミッションデータ
		missionData = AWSController.queryMission;
		// Four mission digits go to slots 1 to 4.
		StaticVar.missionStatusTbl[1] = int.Parse(missionData.Substring(0,1));
		StaticVar.missionStatusTbl[2] = int.Parse(missionData.Substring(1,1));
		StaticVar.missionStatusTbl[3] = int.Parse(missionData.Substring(2,1));
		StaticVar.missionStatusTbl[4] = int.Parse(missionData.Substring(3,1));
		PlayerPrefs.SetString("Mission", missionData );
		
		//発掘コイン
		StaticVar.getCoin[1] = int.Parse(AWSController.queryGetCoin1.Substring(0,1));
		// Dug coins come back in the same five-strings-of-25 layout as the stars.
		StaticVar.getCoin[2] = int.Parse(AWSController.queryGetCoin1.Substring(1,1));
		StaticVar.getCoin[3] = int.Parse(AWSController.queryGetCoin1.Substring(2,1));
		StaticVar.getCoin[4] = int.Parse(AWSController.queryGetCoin1.Substring(3,1));
		StaticVar.getCoin[5] = int.Parse(AWSController.queryGetCoin1.Substring(4,1));
		StaticVar.getCoin[6] = int.Parse(AWSController.queryGetCoin1.Substring(5,1));
		StaticVar.getCoin[7] = int.Parse(AWSController.queryGetCoin1.Substring(6,1));
		StaticVar.getCoin[8] = int.Parse(AWSController.queryGetCoin1.Substring(7,1));
		StaticVar.getCoin[9] = int.Parse(AWSController.queryGetCoin1.Substring(8,1));
		StaticVar.getCoin[10] = int.Parse(AWSController.queryGetCoin1.Substring(9,1));
		StaticVar.getCoin[11] = int.Parse(AWSController.queryGetCoin1.Substring(10,1));
		StaticVar.getCoin[12] = int.Parse(AWSController.queryGetCoin1.Substring(11,1));
		StaticVar.getCoin[13] = int.Parse(AWSController.queryGetCoin1.Substring(12,1));
		StaticVar.getCoin[14] = int.Parse(AWSController.queryGetCoin1.Substring(13,1));
		StaticVar.getCoin[15] = int.Parse(AWSController.queryGetCoin1.Substring(14,1));
		StaticVar.getCoin[16] = int.Parse(AWSController.queryGetCoin1.Substring(15,1));
		StaticVar.getCoin[17] = int.Parse(AWSController.queryGetCoin1.Substring(16,1));
		StaticVar.getCoin[18] = int.Parse(AWSController.queryGetCoin1.Substring(17,1));
		StaticVar.getCoin[19] = int.Parse(AWSController.queryGetCoin1.Substring(18,1));
		StaticVar.getCoin[20] = int.Parse(AWSController.queryGetCoin1.Substring(19,1));
		StaticVar.getCoin[21] = int.Parse(AWSController.queryGetCoin1.Substring(20,1));
		StaticVar.getCoin[22] = int.Parse(AWSController.queryGetCoin1.Substring(21,1));
		StaticVar.getCoin[23] = int.Parse(AWSController.queryGetCoin1.Substring(22,1));
		StaticVar.getCoin[24] = int.Parse(AWSController.queryGetCoin1.Substring(23,1));
		StaticVar.getCoin[25] = int.Parse(AWSController.queryGetCoin1.Substring(24,1));
		
		StaticVar.getCoin[26] = int.Parse(AWSController.queryGetCoin2.Substring(0,1));
		StaticVar.getCoin[27] = int.Parse(AWSController.queryGetCoin2.Substring(1,1));
		StaticVar.getCoin[28] = int.Parse(AWSController.queryGetCoin2.Substring(2,1));
		StaticVar.getCoin[29] = int.Parse(AWSController.queryGetCoin2.Substring(3,1));
		StaticVar.getCoin[30] = int.Parse(AWSController.queryGetCoin2.Substring(4,1));
		StaticVar.getCoin[31] = int.Parse(AWSController.queryGetCoin2.Substring(5,1));
		StaticVar.getCoin[32] = int.Parse(AWSController.queryGetCoin2.Substring(6,1));
		StaticVar.getCoin[33] = int.Parse(AWSController.queryGetCoin2.Substring(7,1));
		StaticVar.getCoin[34] = int.Parse(AWSController.queryGetCoin2.Substring(8,1));
		StaticVar.getCoin[35] = int.Parse(AWSController.queryGetCoin2.Substring(9,1));
		StaticVar.getCoin[36] = int.Parse(AWSController.queryGetCoin2.Substring(10,1));
		StaticVar.getCoin[37] = int.Parse(AWSController.queryGetCoin2.Substring(11,1));
		StaticVar.getCoin[38] = int.Parse(AWSController.queryGetCoin2.Substring(12,1));
		StaticVar.getCoin[39] = int.Parse(AWSController.queryGetCoin2.Substring(13,1));
		StaticVar.getCoin[40] = int.Parse(AWSController.queryGetCoin2.Substring(14,1));
		StaticVar.getCoin[41] = int.Parse(AWSController.queryGetCoin2.Substring(15,1));
		StaticVar.getCoin[42] = int.Parse(AWSController.queryGetCoin2.Substring(16,1));
		StaticVar.getCoin[43] = int.Parse(AWSController.queryGetCoin2.Substring(17,1));
		StaticVar.getCoin[44] = int.Parse(AWSController.queryGetCoin2.Substring(18,1));
		StaticVar.getCoin[45] = int.Parse(AWSController.queryGetCoin2.Substring(19,1));
		StaticVar.getCoin[46] = int.Parse(AWSController.queryGetCoin2.Substring(20,1));
		StaticVar.getCoin[47] = int.Parse(AWSController.queryGetCoin2.Substring(21,1));
		StaticVar.getCoin[48] = int.Parse(AWSController.queryGetCoin2.Substring(22,1));
		StaticVar.getCoin[49] = int.Parse(AWSController.queryGetCoin2.Substring(23,1));
		StaticVar.getCoin[50] = int.Parse(AWSController.queryGetCoin2.Substring(24,1));

		StaticVar.getCoin[51] = int.Parse(AWSController.queryGetCoin3.Substring(0,1));
		StaticVar.getCoin[52] = int.Parse(AWSController.queryGetCoin3.Substring(1,1));
		StaticVar.getCoin[53] = int.Parse(AWSController.queryGetCoin3.Substring(2,1));
		StaticVar.getCoin[54] = int.Parse(AWSController.queryGetCoin3.Substring(3,1));
		StaticVar.getCoin[55] = int.Parse(AWSController.queryGetCoin3.Substring(4,1));
		StaticVar.getCoin[56] = int.Parse(AWSController.queryGetCoin3.Substring(5,1));
		StaticVar.getCoin[57] = int.Parse(AWSController.queryGetCoin3.Substring(6,1));
		StaticVar.getCoin[58] = int.Parse(AWSController.queryGetCoin3.Substring(7,1));
		StaticVar.getCoin[59] = int.Parse(AWSController.queryGetCoin3.Substring(8,1));
		StaticVar.getCoin[60] = int.Parse(AWSController.queryGetCoin3.Substring(9,1));
		StaticVar.getCoin[61] = int.Parse(AWSController.queryGetCoin3.Substring(10,1));
		StaticVar.getCoin[62] = int.Parse(AWSController.queryGetCoin3.Substring(11,1));
		StaticVar.getCoin[63] = int.Parse(AWSController.queryGetCoin3.Substring(12,1));
		StaticVar.getCoin[64] = int.Parse(AWSController.queryGetCoin3.Substring(13,1));
		StaticVar.getCoin[65] = int.Parse(AWSController.queryGetCoin3.Substring(14,1));
		StaticVar.getCoin[66] = int.Parse(AWSController.queryGetCoin3.Substring(15,1));
		StaticVar.getCoin[67] = int.Parse(AWSController.queryGetCoin3.Substring(16,1));
		StaticVar.getCoin[68] = int.Parse(AWSController.queryGetCoin3.Substring(17,1));
		StaticVar.getCoin[69] = int.Parse(AWSController.queryGetCoin3.Substring(18,1));
		StaticVar.getCoin[70] = int.Parse(AWSController.queryGetCoin3.Substring(19,1));
		StaticVar.getCoin[71] = int.Parse(AWSController.queryGetCoin3.Substring(20,1));
		StaticVar.getCoin[72] = int.Parse(AWSController.queryGetCoin3.Substring(21,1));
		StaticVar.getCoin[73] = int.Parse(AWSController.queryGetCoin3.Substring(22,1));
		StaticVar.getCoin[74] = int.Parse(AWSController.queryGetCoin3.Substring(23,1));
		StaticVar.getCoin[75] = int.Parse(AWSController.queryGetCoin3.Substring(24,1));

		StaticVar.getCoin[76] = int.Parse(AWSController.queryGetCoin4.Substring(0,1));
		StaticVar.getCoin[77] = int.Parse(AWSController.queryGetCoin4.Substring(1,1));
		StaticVar.getCoin[78] = int.Parse(AWSController.queryGetCoin4.Substring(2,1));
		StaticVar.getCoin[79] = int.Parse(AWSController.queryGetCoin4.Substring(3,1));
		StaticVar.getCoin[80] = int.Parse(AWSController.queryGetCoin4.Substring(4,1));
		StaticVar.getCoin[81] = int.Parse(AWSController.queryGetCoin4.Substring(5,1));
		StaticVar.getCoin[82] = int.Parse(AWSController.queryGetCoin4.Substring(6,1));
		StaticVar.getCoin[83] = int.Parse(AWSController.queryGetCoin4.Substring(7,1));
		StaticVar.getCoin[84] = int.Parse(AWSController.queryGetCoin4.Substring(8,1));
		StaticVar.getCoin[85] = int.Parse(AWSController.queryGetCoin4.Substring(9,1));
		StaticVar.getCoin[86] = int.Parse(AWSController.queryGetCoin4.Substring(10,1));
		StaticVar.getCoin[87] = int.Parse(AWSController.queryGetCoin4.Substring(11,1));
		StaticVar.getCoin[88] = int.Parse(AWSController.queryGetCoin4.Substring(12,1));
		StaticVar.getCoin[89] = int.Parse(AWSController.queryGetCoin4.Substring(13,1));
		StaticVar.getCoin[90] = int.Parse(AWSController.queryGetCoin4.Substring(14,1));
		StaticVar.getCoin[91] = int.Parse(AWSController.queryGetCoin4.Substring(15,1));
		StaticVar.getCoin[92] = int.Parse(AWSController.queryGetCoin4.Substring(16,1));
		StaticVar.getCoin[93] = int.Parse(AWSController.queryGetCoin4.Substring(17,1));
		StaticVar.getCoin[94] = int.Parse(AWSController.queryGetCoin4.Substring(18,1));
		StaticVar.getCoin[95] = int.Parse(AWSController.queryGetCoin4.Substring(19,1));
		StaticVar.getCoin[96] = int.Parse(AWSController.queryGetCoin4.Substring(20,1));
		StaticVar.getCoin[97] = int.Parse(AWSController.queryGetCoin4.Substring(21,1));
		StaticVar.getCoin[98] = int.Parse(AWSController.queryGetCoin4.Substring(22,1));
		StaticVar.getCoin[99] = int.Parse(AWSController.queryGetCoin4.Substring(23,1));
		StaticVar.getCoin[100] = int.Parse(AWSController.queryGetCoin4.Substring(24,1));
		
		StaticVar.getCoin[101] = int.Parse(AWSController.queryGetCoin5.Substring(0,1));
		StaticVar.getCoin[102] = int.Parse(AWSController.queryGetCoin5.Substring(1,1));
		StaticVar.getCoin[103] = int.Parse(AWSController.queryGetCoin5.Substring(2,1));
		StaticVar.getCoin[104] = int.Parse(AWSController.queryGetCoin5.Substring(3,1));
		StaticVar.getCoin[105] = int.Parse(AWSController.queryGetCoin5.Substring(4,1));
		StaticVar.getCoin[106] = int.Parse(AWSController.queryGetCoin5.Substring(5,1));
		StaticVar.getCoin[107] = int.Parse(AWSController.queryGetCoin5.Substring(6,1));
		StaticVar.getCoin[108] = int.Parse(AWSController.queryGetCoin5.Substring(7,1));
		StaticVar.getCoin[109] = int.Parse(AWSController.queryGetCoin5.Substring(8,1));
		StaticVar.getCoin[110] = int.Parse(AWSController.queryGetCoin5.Substring(9,1));
		StaticVar.getCoin[111] = int.Parse(AWSController.queryGetCoin5.Substring(10,1));
		StaticVar.getCoin[112] = int.Parse(AWSController.queryGetCoin5.Substring(11,1));
		StaticVar.getCoin[113] = int.Parse(AWSController.queryGetCoin5.Substring(12,1));
		StaticVar.getCoin[114] = int.Parse(AWSController.queryGetCoin5.Substring(13,1));
		StaticVar.getCoin[115] = int.Parse(AWSController.queryGetCoin5.Substring(14,1));
		StaticVar.getCoin[116] = int.Parse(AWSController.queryGetCoin5.Substring(15,1));
		StaticVar.getCoin[117] = int.Parse(AWSController.queryGetCoin5.Substring(16,1));
		StaticVar.getCoin[118] = int.Parse(AWSController.queryGetCoin5.Substring(17,1));
		StaticVar.getCoin[119] = int.Parse(AWSController.queryGetCoin5.Substring(18,1));
		StaticVar.getCoin[120] = int.Parse(AWSController.queryGetCoin5.Substring(19,1));
		StaticVar.getCoin[121] = int.Parse(AWSController.queryGetCoin5.Substring(20,1));
		StaticVar.getCoin[122] = int.Parse(AWSController.queryGetCoin5.Substring(21,1));
		StaticVar.getCoin[123] = int.Parse(AWSController.queryGetCoin5.Substring(22,1));
		StaticVar.getCoin[124] = int.Parse(AWSController.queryGetCoin5.Substring(23,1));
		StaticVar.getCoin[125] = int.Parse(AWSController.queryGetCoin5.Substring(24,1));
		// Every dug-coin slot from 1 is saved as GetCoin plus its number.
		for(i = 1; i < StaticVar.getCoin.Length; i++) {
			key = "GetCoin" + i;
			PlayerPrefs.SetInt(key, StaticVar.getCoin[i]);
		}
		
		//アチーブメント達成数カウント
		StaticVar.achievRoboDestroyCount = AWSController.queryAchievRobo;
		// Achievement counters are overwritten even when the server value is lower, unlike coins
		// and items.
		PlayerPrefs.SetInt("AchievRobo",StaticVar.achievRoboDestroyCount);
		StaticVar.achievBlockDestroyCount = AWSController.queryAchievBlock;
		PlayerPrefs.SetInt("AchievBlock",StaticVar.achievBlockDestroyCount);
		StaticVar.achievBombFireCount = AWSController.queryAchievBomb;
		PlayerPrefs.SetInt("AchievBomb",StaticVar.achievBombFireCount);
		StaticVar.achievBakubomCount = AWSController.queryAchievBakubom;
		PlayerPrefs.SetInt("AchievBakubom",StaticVar.achievBakubomCount);
		StaticVar.achievHatenaCount = AWSController.queryAchievHatena;
		PlayerPrefs.SetInt("AchievHatena",StaticVar.achievHatenaCount);
		StaticVar.achievSplitRoboCount = AWSController.queryAchievSplitRobo;
		PlayerPrefs.SetInt("AchievSplitRobo",StaticVar.achievSplitRoboCount);
		StaticVar.achievJewelCount = AWSController.queryAchievJewel;
		PlayerPrefs.SetInt("AchievJewel",StaticVar.achievJewelCount);
		
		//アチーブメントランク達成状況
		achievRankData = AWSController.queryAchievRank;
		// Eleven characters fill rank slots 0 to 10.
		StaticVar.achievRankDataTbl[0] = int.Parse(achievRankData.Substring(0,1));
		StaticVar.achievRankDataTbl[1] = int.Parse(achievRankData.Substring(1,1));
		StaticVar.achievRankDataTbl[2] = int.Parse(achievRankData.Substring(2,1));
		StaticVar.achievRankDataTbl[3] = int.Parse(achievRankData.Substring(3,1));
		StaticVar.achievRankDataTbl[4] = int.Parse(achievRankData.Substring(4,1));
		StaticVar.achievRankDataTbl[5] = int.Parse(achievRankData.Substring(5,1));
		StaticVar.achievRankDataTbl[6] = int.Parse(achievRankData.Substring(6,1));
		StaticVar.achievRankDataTbl[7] = int.Parse(achievRankData.Substring(7,1));
		StaticVar.achievRankDataTbl[8] = int.Parse(achievRankData.Substring(8,1));
		StaticVar.achievRankDataTbl[9] = int.Parse(achievRankData.Substring(9,1));
		StaticVar.achievRankDataTbl[10] = int.Parse(achievRankData.Substring(10,1));
		PlayerPrefs.SetString("AchievRank", achievRankData );
		
		//アチーブメントランク2達成状況
		achievRankData = AWSController.queryAchievRank2;
		// Ten characters fill the second rank table, slots 0 to 9.
		StaticVar.achievRankDataTbl2[0] = int.Parse(achievRankData.Substring(0,1));
		StaticVar.achievRankDataTbl2[1] = int.Parse(achievRankData.Substring(1,1));
		StaticVar.achievRankDataTbl2[2] = int.Parse(achievRankData.Substring(2,1));
		StaticVar.achievRankDataTbl2[3] = int.Parse(achievRankData.Substring(3,1));
		StaticVar.achievRankDataTbl2[4] = int.Parse(achievRankData.Substring(4,1));
		StaticVar.achievRankDataTbl2[5] = int.Parse(achievRankData.Substring(5,1));
		StaticVar.achievRankDataTbl2[6] = int.Parse(achievRankData.Substring(6,1));
		StaticVar.achievRankDataTbl2[7] = int.Parse(achievRankData.Substring(7,1));
		StaticVar.achievRankDataTbl2[8] = int.Parse(achievRankData.Substring(8,1));
		StaticVar.achievRankDataTbl2[9] = int.Parse(achievRankData.Substring(9,1));
		PlayerPrefs.SetString("AchievRank2", achievRankData );

		//Daruma
		StaticVar.achievDarumaCount = AWSController.queryAchievDaruma;
		PlayerPrefs.SetInt("AchievDaruma", StaticVar.achievDarumaCount );

		//操作説明
		helpTipsData = AWSController.queryHelpTips;
		// Ten help-tip digits go to slots 0 to 9.
		StaticVar.helpTipsDataTbl[0] = int.Parse(helpTipsData.Substring(0,1));
		StaticVar.helpTipsDataTbl[1] = int.Parse(helpTipsData.Substring(1,1));
		StaticVar.helpTipsDataTbl[2] = int.Parse(helpTipsData.Substring(2,1));
		StaticVar.helpTipsDataTbl[3] = int.Parse(helpTipsData.Substring(3,1));
		StaticVar.helpTipsDataTbl[4] = int.Parse(helpTipsData.Substring(4,1));
		StaticVar.helpTipsDataTbl[5] = int.Parse(helpTipsData.Substring(5,1));
		StaticVar.helpTipsDataTbl[6] = int.Parse(helpTipsData.Substring(6,1));
		StaticVar.helpTipsDataTbl[7] = int.Parse(helpTipsData.Substring(7,1));
		StaticVar.helpTipsDataTbl[8] = int.Parse(helpTipsData.Substring(8,1));
		StaticVar.helpTipsDataTbl[9] = int.Parse(helpTipsData.Substring(9,1));
		PlayerPrefs.SetString("HelpTips", helpTipsData );

		//ラストボス
		StaticVar.lastBossClear = AWSController.queryLastBoss;
		PlayerPrefs.SetInt("LastBoss", StaticVar.lastBossClear );

		//8番目のボム
		StaticVar.firstBomb8 = AWSController.queryFirstBomb8;
		PlayerPrefs.SetInt("FirstBomb8", StaticVar.firstBomb8 );

		//ゲームでの名前
		StaticVar.userName = AWSController.queryUserName;
		// The name is stored as Base64 of its UTF-16 bytes, matching what DataLoadProc decodes.
		userNameBase64 = Convert.ToBase64String(Encoding.Unicode.GetBytes(StaticVar.userName));
		PlayerPrefs.SetString("UserName", userNameBase64 );

		//ロボ情報
		StaticVar.roboInfo[1] = int.Parse(AWSController.queryRoboInfo.Substring(0,1));
		// Twenty-two characters fill robot slots 1 to 22.
		StaticVar.roboInfo[2] = int.Parse(AWSController.queryRoboInfo.Substring(1,1));
		StaticVar.roboInfo[3] = int.Parse(AWSController.queryRoboInfo.Substring(2,1));
		StaticVar.roboInfo[4] = int.Parse(AWSController.queryRoboInfo.Substring(3,1));
		StaticVar.roboInfo[5] = int.Parse(AWSController.queryRoboInfo.Substring(4,1));
		StaticVar.roboInfo[6] = int.Parse(AWSController.queryRoboInfo.Substring(5,1));
		StaticVar.roboInfo[7] = int.Parse(AWSController.queryRoboInfo.Substring(6,1));
		StaticVar.roboInfo[8] = int.Parse(AWSController.queryRoboInfo.Substring(7,1));
		StaticVar.roboInfo[9] = int.Parse(AWSController.queryRoboInfo.Substring(8,1));
		StaticVar.roboInfo[10] = int.Parse(AWSController.queryRoboInfo.Substring(9,1));
		StaticVar.roboInfo[11] = int.Parse(AWSController.queryRoboInfo.Substring(10,1));
		StaticVar.roboInfo[12] = int.Parse(AWSController.queryRoboInfo.Substring(11,1));
		StaticVar.roboInfo[13] = int.Parse(AWSController.queryRoboInfo.Substring(12,1));
		StaticVar.roboInfo[14] = int.Parse(AWSController.queryRoboInfo.Substring(13,1));
		StaticVar.roboInfo[15] = int.Parse(AWSController.queryRoboInfo.Substring(14,1));
		StaticVar.roboInfo[16] = int.Parse(AWSController.queryRoboInfo.Substring(15,1));
		StaticVar.roboInfo[17] = int.Parse(AWSController.queryRoboInfo.Substring(16,1));
		StaticVar.roboInfo[18] = int.Parse(AWSController.queryRoboInfo.Substring(17,1));
		StaticVar.roboInfo[19] = int.Parse(AWSController.queryRoboInfo.Substring(18,1));
		StaticVar.roboInfo[20] = int.Parse(AWSController.queryRoboInfo.Substring(19,1));
		StaticVar.roboInfo[21] = int.Parse(AWSController.queryRoboInfo.Substring(20,1));
		StaticVar.roboInfo[22] = int.Parse(AWSController.queryRoboInfo.Substring(21,1));
		// Every robot slot from 1 is saved as RoboInfo plus its number.
		for(i = 1; i < StaticVar.roboInfo.Length; i++) {
			key = "RoboInfo" + i;
			PlayerPrefs.SetInt(key, StaticVar.roboInfo[i]);
		}

		//カタパルトスピード
		StaticVar.catapaltSpeed = AWSController.queryCatapaltSpeed;
		PlayerPrefs.SetInt("CatapaltSpeed", StaticVar.catapaltSpeed );
		
		//カタパルト向き
		if (AWSController.queryTurnCatapalt == 0 || AWSController.queryTurnCatapalt == 1) StaticVar.turnCatapalt = AWSController.queryTurnCatapalt; else StaticVar.turnCatapalt = 0;
		// The catapult direction is kept only when the server value is 0 or 1; any other value
		// becomes 0.
		PlayerPrefs.SetInt("TurnCatapalt", StaticVar.turnCatapalt );

		//レーザーサイト
		StaticVar.laserSight = AWSController.queryLaserSight;
		PlayerPrefs.SetInt("LaserSight", StaticVar.laserSight );

		//解放ワールド
		openWorldData = AWSController.queryOpenWorld;
		// Ten characters fill openWorld[1..10], and the string is saved whole.
		StaticVar.openWorld[1] = openWorldData.Substring(0,1);
		StaticVar.openWorld[2] = openWorldData.Substring(1,1);
		StaticVar.openWorld[3] = openWorldData.Substring(2,1);
		StaticVar.openWorld[4] = openWorldData.Substring(3,1);
		StaticVar.openWorld[5] = openWorldData.Substring(4,1);
		StaticVar.openWorld[6] = openWorldData.Substring(5,1);
		StaticVar.openWorld[7] = openWorldData.Substring(6,1);
		StaticVar.openWorld[8] = openWorldData.Substring(7,1);
		StaticVar.openWorld[9] = openWorldData.Substring(8,1);
		StaticVar.openWorld[10] = openWorldData.Substring(9,1);
		PlayerPrefs.SetString("OpenWorld", openWorldData );
		//クリアワールド
		worldData = AWSController.queryClearWorld;
		// Ten characters fill clearWorld[1..10] the same way.
		StaticVar.clearWorld[1] = worldData.Substring(0,1);
		StaticVar.clearWorld[2] = worldData.Substring(1,1);
		StaticVar.clearWorld[3] = worldData.Substring(2,1);
		StaticVar.clearWorld[4] = worldData.Substring(3,1);
		StaticVar.clearWorld[5] = worldData.Substring(4,1);
		StaticVar.clearWorld[6] = worldData.Substring(5,1);
		StaticVar.clearWorld[7] = worldData.Substring(6,1);
		StaticVar.clearWorld[8] = worldData.Substring(7,1);
		StaticVar.clearWorld[9] = worldData.Substring(8,1);
		StaticVar.clearWorld[10] = worldData.Substring(9,1);
		PlayerPrefs.SetString("ClearWorld", worldData );

		//ジュエルアップ
		if (AWSController.queryItemJewelUp > StaticVar.itemJewelUp) {
			// Item stocks are only raised, e.g. local 5 and server 3 keeps 5. The next four items
			// follow the same rule.
			StaticVar.itemJewelUp = AWSController.queryItemJewelUp;
			PlayerPrefs.SetInt("ItemJewelUp", StaticVar.itemJewelUp );
		}
		
		//エネルギーアップ
		if (AWSController.queryItemEnergyUp > StaticVar.itemEnergyUp) {
			StaticVar.itemEnergyUp = AWSController.queryItemEnergyUp;
			PlayerPrefs.SetInt("ItemEnergyUp", StaticVar.itemEnergyUp );
		}

		//無限エネルギー
		if (AWSController.queryItemInfiniteEnergy > StaticVar.itemInfiniteEnergy) {
			StaticVar.itemInfiniteEnergy = AWSController.queryItemInfiniteEnergy;
			PlayerPrefs.SetInt("ItemInfiniteEnergy", StaticVar.itemInfiniteEnergy );
		}

		//連爆
		if (AWSController.queryItemRapidFireBomb > StaticVar.itemRapidFireBomb) {
			StaticVar.itemRapidFireBomb = AWSController.queryItemRapidFireBomb;
			PlayerPrefs.SetInt("ItemRapidFireBomb", StaticVar.itemRapidFireBomb );
		}

		//狙撃
		if (AWSController.queryItemPinPointBomb > StaticVar.itemPinPointBomb) {
			StaticVar.itemPinPointBomb = AWSController.queryItemPinPointBomb;
			PlayerPrefs.SetInt("ItemPinPointBomb", StaticVar.itemPinPointBomb );
		}

		//トライアルレーザーサイトの残回数
		StaticVar.trialLaserSight = AWSController.queryTrialLaserSight;
		// Trial counts are overwritten even when the server value is lower.
		PlayerPrefs.SetInt("TrialLaserSight", StaticVar.trialLaserSight );
		
		//トライアルバクボム5の残回数
		StaticVar.trialBomb5 = AWSController.queryTrialBomb5;
		PlayerPrefs.SetInt("TrialBomb5", StaticVar.trialBomb5 );
		
		//検索キー
		StaticVar.chargesOn = AWSController.queryChargesOn;
		// Unlike SetChargesOnProc, this copy can also lower the payer flag to 0.
		PlayerPrefs.SetInt("ChargesOn", StaticVar.chargesOn );
		
		//レビュー済みかどうか
		StaticVar.reviewOn = AWSController.queryReviewOn;
		PlayerPrefs.SetInt("ReviewOn", StaticVar.reviewOn );

		//アドベントロボ
		adventRoboData = AWSController.queryAdventRobo;
		// Ten digits fill the advent robot statuses, slots 0 to 9.
		StaticVar.adventRoboStatusTbl[0] = int.Parse(adventRoboData.Substring(0,1));
		StaticVar.adventRoboStatusTbl[1] = int.Parse(adventRoboData.Substring(1,1));
		StaticVar.adventRoboStatusTbl[2] = int.Parse(adventRoboData.Substring(2,1));
		StaticVar.adventRoboStatusTbl[3] = int.Parse(adventRoboData.Substring(3,1));
		StaticVar.adventRoboStatusTbl[4] = int.Parse(adventRoboData.Substring(4,1));
		StaticVar.adventRoboStatusTbl[5] = int.Parse(adventRoboData.Substring(5,1));
		StaticVar.adventRoboStatusTbl[6] = int.Parse(adventRoboData.Substring(6,1));
		StaticVar.adventRoboStatusTbl[7] = int.Parse(adventRoboData.Substring(7,1));
		StaticVar.adventRoboStatusTbl[8] = int.Parse(adventRoboData.Substring(8,1));
		StaticVar.adventRoboStatusTbl[9] = int.Parse(adventRoboData.Substring(9,1));
		PlayerPrefs.SetString("AdventRobo", adventRoboData );
		
		//アドベントロボカウント
		StaticVar.adventRoboCount[0] = AWSController.queryAdventRoboCount1;
		// The three counters are set, then every slot is saved under a 0-based key.
		StaticVar.adventRoboCount[1] = AWSController.queryAdventRoboCount2;
		StaticVar.adventRoboCount[2] = AWSController.queryAdventRoboCount3;
		for(i = 0; i < StaticVar.adventRoboCount.Length; i++) {
			key = "AdventRoboCount" + i;
			PlayerPrefs.SetInt(key, StaticVar.adventRoboCount[i]);
		}
		
		//バージョンNo
		StaticVar.versionNo = AWSController.queryVersionNo;
		PlayerPrefs.SetInt("VersionNo",StaticVar.versionNo);

		//全ユーザーへの通知日付
		StaticVar.allNoticeDate = AWSController.queryAllNoticeDate;
		PlayerPrefs.SetString("AllNoticeDate", StaticVar.allNoticeDate);
		
		//言語コード
		StaticVar.language = AWSController.queryLocalCode;
		// The language comes from the server, so the next screens follow the restored choice
		// rather than the device.
		PlayerPrefs.SetString("Language", StaticVar.language);
		
		//スコアとベストタイム
		for(i = 1; i < StaticVar.highScore.Length; i++) {
			// Scores and best times are zeroed only in memory; their HighScore and BestTime keys
			// are left untouched. The BGM, sound, recording and notification flags and the play
			// counters are also reset only in memory. Of these resets, only GiftScratchDay is
			// saved.
			StaticVar.highScore[i] = 0;
		}
		StaticVar.BGMOn = 1;
		StaticVar.soundOn = 1;
		StaticVar.recOn = 1;
		for(i = 1; i < StaticVar.bestTime.Length; i++) {
			StaticVar.bestTime[i] = 0;
		}
		StaticVar.pushTuchi = 1;
		StaticVar.moviePlayCount = 0;
		StaticVar.miniGamePlayCount = 0;
		StaticVar.shareCount = 50;
		StaticVar.giftCount = 0;
		StaticVar.giftScratchDay = 999;
		PlayerPrefs.SetInt("GiftScratchDay",StaticVar.giftScratchDay);
		StaticVar.worldNo = 1;
		StaticVar.lastMiniGameNo = 0;
		// This single Save covers every PlayerPrefs write in the method.
		PlayerPrefs.Save();
	}
	//--Main-----No009-------ここまで-----

	//--Main-----No010-------ここから-----
	// ハイスコア、ベストタイム取得
	public virtual void QueryMyRanking()
	{
		// Fetches the player's stored score and best time for StaticVar.stageNo, but only with a
		// network and a confirmed key. The query key is "s" plus the stage, e.g. stage 12 gives
		// "s12". The stage also picks which of the three pending flags Update watches, and stage
		// numbers of 0 or below fall in the first range.
		String query = null;
		
		if (Application.internetReachability == NetworkReachability.NotReachable) return;
		
		if (StaticVar.userKeyStatus == 1) {
			queryStageNo = StaticVar.stageNo;
			query = "s" + StaticVar.stageNo;
			if (StaticVar.stageNo <= 10) {
				AWSController.QueryMyRankingProc(StaticVar.userKey,query);
				queryMyRankingOn = true;
			} else if (StaticVar.stageNo > 10 && StaticVar.stageNo <= 50) {
				AWSController.QueryMyRankingProc(StaticVar.userKey,query);
				queryMyRankingOn2 = true;
			} else if (StaticVar.stageNo >= 51) {
				AWSController.QueryMyRankingProc(StaticVar.userKey,query);
				queryMyRankingOn3 = true;
			} 
		}
	}
	//--Main-----No010-------ここまで-----
	
	//--Main-----No011-------ここから-----
	// ユーザー作成要求
	public virtual void MakeUserKeyProc()
	{
		//キー作成
		StaticVar.userKey = string.Empty;
		// Makes a fresh key and saves it as unchecked before any network check, so an offline
		// start still keeps a key. The existence query is sent only when online, and Update
		// finishes the job. Each call replaces any earlier key, and DataLoadProc calls this
		// whenever the stored status is 0.
		StaticVar.userKey = GetUserKeyProc();
		StaticVar.userKeyStatus = 0;
		PlayerPrefs.SetString("UserKey", StaticVar.userKey);						//0:unknown 1:checked のフラグと一緒に保存
		PlayerPrefs.SetInt("UserKeyStatus", StaticVar.userKeyStatus);
		PlayerPrefs.Save();
		
		if (Application.internetReachability == NetworkReachability.NotReachable) return;
		//存在チェック
		AWSController.QueryUserKeyProc(StaticVar.userKey);
		makeUserKeyOn = true;
	}

	//--Main-----No012-------ここから-----
	// キー作成
	public virtual string GetUserKeyProc()
	{
		// Builds the key from the local clock plus two random numbers, each part zero-padded to a
		// fixed width, giving 15 digits. Example: day of year 7 at hour 9, minute 5, with randoms
		// 42 and 318, gives the two year digits followed by "007", "09", "05", "042" and "318".
		String keyRes = null;
		String iDYear = null;
		String iDDate = null;
		String iDHour = null;
		String iDMinute = null;
		String iDRandom1 = null;
		String iDRandom2 = null;
		Int32 idr;
		
		//年(下2桁) + 通算日(3桁) + 時(2桁) + 分(2桁) + 3桁ランダム x2
		iDYear = string.Empty + System.DateTime.Now.Year;
		
		// Day of year, 1 to 366, is padded to three digits, e.g. 7 gives "007" and 45 gives "045".
		if (System.DateTime.Now.DayOfYear < 10) iDDate = "00" + System.DateTime.Now.DayOfYear;
		else if (System.DateTime.Now.DayOfYear < 100) iDDate = "0" + System.DateTime.Now.DayOfYear;
		else iDDate = string.Empty + System.DateTime.Now.DayOfYear;
		
		if (System.DateTime.Now.Hour < 10) iDHour = "0" + System.DateTime.Now.Hour;
		else iDHour = string.Empty + System.DateTime.Now.Hour;
		
		if (System.DateTime.Now.Minute < 10) iDMinute = "0" + System.DateTime.Now.Minute;
		else iDMinute = string.Empty + System.DateTime.Now.Minute;
		
		// With int bounds, Random.Range excludes the maximum, so each random part is 0 to 998,
		// then padded, e.g. 42 gives "042".
		idr = UnityEngine.Random.Range(0,999);
		if (idr < 10) iDRandom1 = "00" + idr;
		else if (idr < 100) iDRandom1 = "0" + idr;
		else iDRandom1 = string.Empty + idr;
		
		idr = UnityEngine.Random.Range(0,999);
		if (idr < 10) iDRandom2 = "00" + idr;
		else if (idr < 100) iDRandom2 = "0" + idr;
		else iDRandom2 = string.Empty + idr;
		
		// The year text has four digits, so Substring(2,2) keeps the last two. The total is
		// 2+3+2+2+3+3 = 15 characters, and OpenMailer splits it into groups for display.
		keyRes = (iDYear.Substring(2,2) + iDDate + iDHour + iDMinute + iDRandom1 + iDRandom2);
		
		return keyRes;
	}
	//--Main-----No012-------ここまで-----

	//--DataLoadProc-----No013-------ここから-----
	//データ読み込み
	public virtual void DataLoadProc()
	{
		// Fills StaticVar from PlayerPrefs, using a default for each missing key, then tidies
		// stored data and starts server work. A stored packed string that is shorter than its
		// default makes Substring throw. Order matters: progress is read first, the version check
		// may then delete stored keys, DebugInitProc overrides values in memory, and the notice
		// and ticket queries are sent last for Update to poll. It runs at Start, on every resume
		// and after DataClearProc.
		if (Debug.isDebugBuild) Debug.Log ("*** DataLoadProc ***");

		key = "Language";
		if(PlayerPrefs.HasKey(key)) {
			StaticVar.language = PlayerPrefs.GetString(key);
			// The stored code "8100" is rewritten to "JPN" and saved, so later loads take the
			// normal path.
			if (StaticVar.language == "8100") {
				//日本語の確保コードが正しくなかったので修正
				StaticVar.language = "JPN";													//to ver 2.1.2 only
				PlayerPrefs.SetString("Language", StaticVar.language );						//to ver 2.1.2 only
				PlayerPrefs.Save();															//to ver 2.1.2 only
			}
		} else {
			//新規の場合
			if (Application.systemLanguage == SystemLanguage.Japanese) StaticVar.language = "JPN";
			else StaticVar.language = "ENG";
			// A first run picks JPN only for a Japanese system language and ENG otherwise, and
			// saves the choice so later loads keep it even if the device language changes.
			PlayerPrefs.SetString("Language", StaticVar.language );
			PlayerPrefs.Save();
		}
		
		//ユーザー名置換
		key = "UserName";
		if(PlayerPrefs.HasKey(key)) {
			userNameBase64 = PlayerPrefs.GetString(key);
			// Decodes the Base64 UTF-16 form. A first run stores "Player" in the same form.
			StaticVar.userName = Encoding.Unicode.GetString(Convert.FromBase64String(userNameBase64));
		} else {
			StaticVar.userName = "Player";
			userNameBase64 = Convert.ToBase64String(Encoding.Unicode.GetBytes(StaticVar.userName));
			PlayerPrefs.SetString("UserName", userNameBase64 );
			PlayerPrefs.Save();
		}
		
		//検索キー
		key = "ChargesOn";
		// A missing payer flag reads as 0, the value SetChargesOnProc checks before setting it.
		if(PlayerPrefs.HasKey(key)) StaticVar.chargesOn = PlayerPrefs.GetInt(key);
		else StaticVar.chargesOn = 0;
		
		//ワールドNo
		key = "WorldNo";
		if(PlayerPrefs.HasKey(key)) StaticVar.worldNo = PlayerPrefs.GetInt(key);
		else StaticVar.worldNo = 1;
		
		//開放ワールド
		key = "OpenWorld";
		if(PlayerPrefs.HasKey(key)) {
			openWorldData = PlayerPrefs.GetString(key);
		} else {
			// The default opens only world 1.
			openWorldData = "1000000000";
		}
		StaticVar.openWorld[1] = openWorldData.Substring(0,1);
		StaticVar.openWorld[2] = openWorldData.Substring(1,1);
		StaticVar.openWorld[3] = openWorldData.Substring(2,1);
		StaticVar.openWorld[4] = openWorldData.Substring(3,1);
		StaticVar.openWorld[5] = openWorldData.Substring(4,1);
		StaticVar.openWorld[6] = openWorldData.Substring(5,1);
		StaticVar.openWorld[7] = openWorldData.Substring(6,1);
		StaticVar.openWorld[8] = openWorldData.Substring(7,1);
		StaticVar.openWorld[9] = openWorldData.Substring(8,1);
		StaticVar.openWorld[10] = openWorldData.Substring(9,1);
		
		//カタパルトスピード
		key = "CatapaltSpeed";
		// A missing catapult speed defaults to 3, and direction and laser sight default to 0.
		if(PlayerPrefs.HasKey(key)) StaticVar.catapaltSpeed = PlayerPrefs.GetInt(key);
		else StaticVar.catapaltSpeed = 3;
		
		//カタパルト向き
		key = "TurnCatapalt";
		if(PlayerPrefs.HasKey(key)) StaticVar.turnCatapalt = PlayerPrefs.GetInt(key);
		else StaticVar.turnCatapalt = 0;

		//レーザーサイト
		key = "LaserSight";
		if(PlayerPrefs.HasKey(key)) StaticVar.laserSight = PlayerPrefs.GetInt(key);
		else StaticVar.laserSight = 0;

		//ロボ情報
		for(i = 1; i < StaticVar.roboInfo.Length; i++) {
			key = "RoboInfo" + i;
			// Robot slots from 1 read RoboInfo keys and default to 0; slot 0 is not loaded.
			if(PlayerPrefs.HasKey(key)) StaticVar.roboInfo[i] = PlayerPrefs.GetInt(key);
			else StaticVar.roboInfo[i] = 0;
		}
		
		//ジュエル
		key = "Jewel";
		if(PlayerPrefs.HasKey(key)) {
			jewelData = PlayerPrefs.GetString(key);
		} else {
			// Five zeros give five jewel slots.
			jewelData = "00000";
		}
		StaticVar.jewelDataTbl[0] = jewelData.Substring(0,1);
		StaticVar.jewelDataTbl[1] = jewelData.Substring(1,1);
		StaticVar.jewelDataTbl[2] = jewelData.Substring(2,1);
		StaticVar.jewelDataTbl[3] = jewelData.Substring(3,1);
		StaticVar.jewelDataTbl[4] = jewelData.Substring(4,1);
		
		//ハイスコア、ベストタイム
		for(i = 1; i < StaticVar.highScore.Length; i++) {
			key = "HighScore" + i;
			// High scores and best times read 1-based keys and default to 0.
			if(PlayerPrefs.HasKey(key)) StaticVar.highScore[i] = PlayerPrefs.GetInt(key);
			else StaticVar.highScore[i] = 0;
		}
		for(i = 1; i < StaticVar.bestTime.Length; i++) {
			key = "BestTime" + i;
			if(PlayerPrefs.HasKey(key)) StaticVar.bestTime[i] = PlayerPrefs.GetInt(key);
			else StaticVar.bestTime[i] = 0;
		}

		//スター
		for(i = 1; i < StaticVar.starData.Length; i++) {
			key = "Star" + i;
			if(PlayerPrefs.HasKey(key)) StaticVar.starData[i] = PlayerPrefs.GetInt(key);
			else StaticVar.starData[i] = 0;
		}
		
		//クリアステージ
		for(i = 1; i < StaticVar.clearStageNo.Length; i++) {
			key = "ClearStage" + i;
			if(PlayerPrefs.HasKey(key)) StaticVar.clearStageNo[i] = PlayerPrefs.GetInt(key);
			else StaticVar.clearStageNo[i] = 0;
		}
		
		//クリアワールド
		key = "ClearWorld";
		if(PlayerPrefs.HasKey(key)) {
			worldData = PlayerPrefs.GetString(key);
		} else {
			// The default marks no world as cleared.
			worldData = "0000000000";
		}
		StaticVar.clearWorld[1] = worldData.Substring(0,1);
		StaticVar.clearWorld[2] = worldData.Substring(1,1);
		StaticVar.clearWorld[3] = worldData.Substring(2,1);
		StaticVar.clearWorld[4] = worldData.Substring(3,1);
		StaticVar.clearWorld[5] = worldData.Substring(4,1);
		StaticVar.clearWorld[6] = worldData.Substring(5,1);
		StaticVar.clearWorld[7] = worldData.Substring(6,1);
		StaticVar.clearWorld[8] = worldData.Substring(7,1);
		StaticVar.clearWorld[9] = worldData.Substring(8,1);
		StaticVar.clearWorld[10] = worldData.Substring(9,1);
		
		//コイン
		key = "Coin";
		// Earned and bought coins are loaded separately, both defaulting to 0.
		if(PlayerPrefs.HasKey(key)) StaticVar.coinCount = PlayerPrefs.GetInt(key);
		else StaticVar.coinCount = 0;
		key = "BuyCoin";
		if(PlayerPrefs.HasKey(key)) StaticVar.buyCoinCount = PlayerPrefs.GetInt(key);
		else StaticVar.buyCoinCount = 0;
		
		//ミッションデータ
		key = "Mission";
		if(PlayerPrefs.HasKey(key)) {
			missionData = PlayerPrefs.GetString(key);
		} else {
			missionData = "0000";
		}
		StaticVar.missionStatusTbl[1] = int.Parse(missionData.Substring(0,1));
		StaticVar.missionStatusTbl[2] = int.Parse(missionData.Substring(1,1));
		StaticVar.missionStatusTbl[3] = int.Parse(missionData.Substring(2,1));
		StaticVar.missionStatusTbl[4] = int.Parse(missionData.Substring(3,1));
		
		//ボム
		key = "Bomb";
		if(PlayerPrefs.HasKey(key)) {
			bombData = PlayerPrefs.GetString(key);
		} else {
			// The default unlocks only bomb slot 0.
			bombData = "1000000";
		}
		StaticVar.unlockBombData[0] = bombData.Substring(0,1);
		StaticVar.unlockBombData[1] = bombData.Substring(1,1);
		StaticVar.unlockBombData[2] = bombData.Substring(2,1);
		StaticVar.unlockBombData[3] = bombData.Substring(3,1);
		StaticVar.unlockBombData[4] = bombData.Substring(4,1);
		StaticVar.unlockBombData[5] = bombData.Substring(5,1);
		StaticVar.unlockBombData[6] = bombData.Substring(6,1);
		
		//発掘コイン
		for(i = 1; i < StaticVar.getCoin.Length; i++) {
			key = "GetCoin" + i;
			if(PlayerPrefs.HasKey(key)) StaticVar.getCoin[i] = PlayerPrefs.GetInt(key);
			else StaticVar.getCoin[i] = 0;
		}
		
		//アチーブメントランク達成状況
		key = "AchievRank";
		if(PlayerPrefs.HasKey(key)) {
			achievRankData = PlayerPrefs.GetString(key);
		} else {
			// Eleven zeros cover rank slots 0 to 10; the second table below uses ten.
			achievRankData = "00000000000";
		}
		StaticVar.achievRankDataTbl[0] = int.Parse(achievRankData.Substring(0,1));
		StaticVar.achievRankDataTbl[1] = int.Parse(achievRankData.Substring(1,1));
		StaticVar.achievRankDataTbl[2] = int.Parse(achievRankData.Substring(2,1));
		StaticVar.achievRankDataTbl[3] = int.Parse(achievRankData.Substring(3,1));
		StaticVar.achievRankDataTbl[4] = int.Parse(achievRankData.Substring(4,1));
		StaticVar.achievRankDataTbl[5] = int.Parse(achievRankData.Substring(5,1));
		StaticVar.achievRankDataTbl[6] = int.Parse(achievRankData.Substring(6,1));
		StaticVar.achievRankDataTbl[7] = int.Parse(achievRankData.Substring(7,1));
		StaticVar.achievRankDataTbl[8] = int.Parse(achievRankData.Substring(8,1));
		StaticVar.achievRankDataTbl[9] = int.Parse(achievRankData.Substring(9,1));
		StaticVar.achievRankDataTbl[10] = int.Parse(achievRankData.Substring(10,1));
		
		key = "AchievRank2";
		if(PlayerPrefs.HasKey(key)) {
			achievRankData = PlayerPrefs.GetString(key);
		} else {
			achievRankData = "0000000000";
		}
		StaticVar.achievRankDataTbl2[0] = int.Parse(achievRankData.Substring(0,1));
		StaticVar.achievRankDataTbl2[1] = int.Parse(achievRankData.Substring(1,1));
		StaticVar.achievRankDataTbl2[2] = int.Parse(achievRankData.Substring(2,1));
		StaticVar.achievRankDataTbl2[3] = int.Parse(achievRankData.Substring(3,1));
		StaticVar.achievRankDataTbl2[4] = int.Parse(achievRankData.Substring(4,1));
		StaticVar.achievRankDataTbl2[5] = int.Parse(achievRankData.Substring(5,1));
		StaticVar.achievRankDataTbl2[6] = int.Parse(achievRankData.Substring(6,1));
		StaticVar.achievRankDataTbl2[7] = int.Parse(achievRankData.Substring(7,1));
		StaticVar.achievRankDataTbl2[8] = int.Parse(achievRankData.Substring(8,1));
		StaticVar.achievRankDataTbl2[9] = int.Parse(achievRankData.Substring(9,1));
		
		//操作説明
		key = "HelpTips";
		if(PlayerPrefs.HasKey(key)) {
			helpTipsData = PlayerPrefs.GetString(key);
		} else {
			helpTipsData = "0000000000";
		}
		StaticVar.helpTipsDataTbl[0] = int.Parse(helpTipsData.Substring(0,1));
		StaticVar.helpTipsDataTbl[1] = int.Parse(helpTipsData.Substring(1,1));
		StaticVar.helpTipsDataTbl[2] = int.Parse(helpTipsData.Substring(2,1));
		StaticVar.helpTipsDataTbl[3] = int.Parse(helpTipsData.Substring(3,1));
		StaticVar.helpTipsDataTbl[4] = int.Parse(helpTipsData.Substring(4,1));
		StaticVar.helpTipsDataTbl[5] = int.Parse(helpTipsData.Substring(5,1));
		StaticVar.helpTipsDataTbl[6] = int.Parse(helpTipsData.Substring(6,1));
		StaticVar.helpTipsDataTbl[7] = int.Parse(helpTipsData.Substring(7,1));
		StaticVar.helpTipsDataTbl[8] = int.Parse(helpTipsData.Substring(8,1));
		StaticVar.helpTipsDataTbl[9] = int.Parse(helpTipsData.Substring(9,1));
		
		//アチーブメント達成数カウント
		key = "AchievRobo";
		if(PlayerPrefs.HasKey(key)) StaticVar.achievRoboDestroyCount = PlayerPrefs.GetInt(key);
		else StaticVar.achievRoboDestroyCount = 0;
		key = "AchievBlock";
		if(PlayerPrefs.HasKey(key)) StaticVar.achievBlockDestroyCount = PlayerPrefs.GetInt(key);
		else StaticVar.achievBlockDestroyCount = 0;
		key = "AchievBomb";
		if(PlayerPrefs.HasKey(key)) StaticVar.achievBombFireCount = PlayerPrefs.GetInt(key);
		else StaticVar.achievBombFireCount = 0;
		key = "AchievBakubom";
		if(PlayerPrefs.HasKey(key)) StaticVar.achievBakubomCount = PlayerPrefs.GetInt(key);
		else StaticVar.achievBakubomCount = 0;
		key = "AchievHatena";
		if(PlayerPrefs.HasKey(key)) StaticVar.achievHatenaCount = PlayerPrefs.GetInt(key);
		else StaticVar.achievHatenaCount = 0;
		key = "AchievSplitRobo";
		if(PlayerPrefs.HasKey(key)) StaticVar.achievSplitRoboCount = PlayerPrefs.GetInt(key);
		else StaticVar.achievSplitRoboCount = 0;
		key = "AchievJewel";
		if(PlayerPrefs.HasKey(key)) StaticVar.achievJewelCount = PlayerPrefs.GetInt(key);
		else StaticVar.achievJewelCount = 0;
		key = "AchievDaruma";
		if(PlayerPrefs.HasKey(key)) StaticVar.achievDarumaCount = PlayerPrefs.GetInt(key);
		else StaticVar.achievDarumaCount = 0;
		
		//BGM,SE,録画フラグ
		key = "BGMOn";
		// BGM and sound default to 3 and recording to 1 when never saved.
		if(PlayerPrefs.HasKey(key)) StaticVar.BGMOn = PlayerPrefs.GetInt(key);
		else StaticVar.BGMOn = 3;
		key = "SoundOn";
		if(PlayerPrefs.HasKey(key)) StaticVar.soundOn = PlayerPrefs.GetInt(key);
		else StaticVar.soundOn = 3;
		key = "RecOn";
		if(PlayerPrefs.HasKey(key)) StaticVar.recOn = PlayerPrefs.GetInt(key);
		else StaticVar.recOn = 1;
		
		//レビュー済みかどうか
		key = "ReviewOn";
		if(PlayerPrefs.HasKey(key)) StaticVar.reviewOn = PlayerPrefs.GetInt(key);
		else StaticVar.reviewOn = 0;

		//ラストボス
		key = "LastBoss";
		if(PlayerPrefs.HasKey(key)) StaticVar.lastBossClear = PlayerPrefs.GetInt(key); else StaticVar.lastBossClear = 0;

		//8番目が出たかどうか
		key = "FirstBomb8";
		if(PlayerPrefs.HasKey(key)) StaticVar.firstBomb8 = PlayerPrefs.GetInt(key);
		else StaticVar.firstBomb8 = 0;

		//動画視聴回数
		key = "MovieCount";
		if(PlayerPrefs.HasKey(key)) StaticVar.moviePlayCount = PlayerPrefs.GetInt(key);
		else StaticVar.moviePlayCount = 0;

		//ミニゲーム回数
		key = "MiniGameCount";
		if(PlayerPrefs.HasKey(key)) StaticVar.miniGamePlayCount = PlayerPrefs.GetInt(key);
		else StaticVar.miniGamePlayCount = 0;

		//シェアカウント
		key = "ShareCount";
		if(PlayerPrefs.HasKey(key)) {
			StaticVar.shareCount = PlayerPrefs.GetInt(key);
			// A share count above 70 is pulled back to 50 and saved; 70 itself is kept.
			if (StaticVar.shareCount > 70) {
				StaticVar.shareCount = 50;
				PlayerPrefs.SetInt(key,StaticVar.shareCount);
				PlayerPrefs.Save();
			}
		} else StaticVar.shareCount = 50;

		//ギフト回数
		key = "GiftCount";
		if(PlayerPrefs.HasKey(key)) StaticVar.giftCount = PlayerPrefs.GetInt(key);
		else StaticVar.giftCount = 0;

		//ギフトコインが前のゲームから持ち越されているかの判定用
		key = "GiftScratchDay";
		if(PlayerPrefs.HasKey(key)) StaticVar.giftScratchDay = PlayerPrefs.GetInt(key);
		else {
			// A missing value becomes 999 and is saved at once, so the key exists from the first
			// run on.
			StaticVar.giftScratchDay = 999;
			PlayerPrefs.SetInt(key,StaticVar.giftScratchDay);
			PlayerPrefs.Save();
		}
		
		//ジュエルアップ
		key = "ItemJewelUp";
		// Jewel-up, energy-up, infinite-energy and rapid-fire stocks default to 1, and pin-point
		// to 3.
		if(PlayerPrefs.HasKey(key)) StaticVar.itemJewelUp = PlayerPrefs.GetInt(key);
		else StaticVar.itemJewelUp = 1;
		
		//エネルギーアップ
		key = "ItemEnergyUp";
		if(PlayerPrefs.HasKey(key)) StaticVar.itemEnergyUp = PlayerPrefs.GetInt(key);
		else StaticVar.itemEnergyUp = 1;

		//無限エネルギー
		key = "ItemInfiniteEnergy";
		if(PlayerPrefs.HasKey(key)) StaticVar.itemInfiniteEnergy = PlayerPrefs.GetInt(key);
		else StaticVar.itemInfiniteEnergy = 1;
	
		//連爆
		key = "ItemRapidFireBomb";
		if(PlayerPrefs.HasKey(key)) StaticVar.itemRapidFireBomb = PlayerPrefs.GetInt(key);
		else StaticVar.itemRapidFireBomb = 1;
		
		//狙撃
		key = "ItemPinPointBomb";
		if(PlayerPrefs.HasKey(key)) StaticVar.itemPinPointBomb = PlayerPrefs.GetInt(key);
		else StaticVar.itemPinPointBomb = 3;
		
		//トライアルレーザーサイトの残回数
		key = "TrialLaserSight";
		if(PlayerPrefs.HasKey(key)) StaticVar.trialLaserSight = PlayerPrefs.GetInt(key);
		else StaticVar.trialLaserSight = 0;
		
		//トライアルバクボム5の残回数
		key = "TrialBomb5";
		if(PlayerPrefs.HasKey(key)) StaticVar.trialBomb5 = PlayerPrefs.GetInt(key);
		else StaticVar.trialBomb5 = 0;

		//アドベントロボ
		key = "AdventRobo";
		if(PlayerPrefs.HasKey(key)) {
			adventRoboData = PlayerPrefs.GetString(key);
		} else {
			adventRoboData = "0000000000";
		}
		// Ten digits fill the advent robot statuses, slots 0 to 9.
		StaticVar.adventRoboStatusTbl[0]  = int.Parse(adventRoboData.Substring(0, 1));
		StaticVar.adventRoboStatusTbl[1]  = int.Parse(adventRoboData.Substring(1, 1));
		StaticVar.adventRoboStatusTbl[2]  = int.Parse(adventRoboData.Substring(2, 1));
		StaticVar.adventRoboStatusTbl[3]  = int.Parse(adventRoboData.Substring(3, 1));
		StaticVar.adventRoboStatusTbl[4]  = int.Parse(adventRoboData.Substring(4, 1));
		StaticVar.adventRoboStatusTbl[5] = int.Parse(adventRoboData.Substring(5, 1));
		StaticVar.adventRoboStatusTbl[6] = int.Parse(adventRoboData.Substring(6, 1));
		StaticVar.adventRoboStatusTbl[7] = int.Parse(adventRoboData.Substring(7, 1));
		StaticVar.adventRoboStatusTbl[8] = int.Parse(adventRoboData.Substring(8, 1));
		StaticVar.adventRoboStatusTbl[9] = int.Parse(adventRoboData.Substring(9, 1));
		
		//アドベントロボカウント
		for(i = 0; i < StaticVar.adventRoboCount.Length; i++) {
			key = "AdventRoboCount" + i;
			// A missing advent counter defaults to 60 for slot 0 and to 9999999 for slots 1 and 2.
			// A missing key for any later slot leaves the value in memory unchanged.
			if(PlayerPrefs.HasKey(key)) StaticVar.adventRoboCount[i] = PlayerPrefs.GetInt(key);
			else if (i == 0) StaticVar.adventRoboCount[i] = 60;
			else if (i == 1) StaticVar.adventRoboCount[i] = 9999999;
			else if (i == 2) StaticVar.adventRoboCount[i] = 9999999;
		}
		
		key = "PushTuchi";
		if(PlayerPrefs.HasKey(key)) StaticVar.pushTuchi = PlayerPrefs.GetInt(key);
		else StaticVar.pushTuchi = 1;
		
		key = "LastMiniGame";
		if(PlayerPrefs.HasKey(key)) StaticVar.lastMiniGameNo = PlayerPrefs.GetInt(key);
		else StaticVar.lastMiniGameNo = 0;
		
		//全ユーザーへのお知らせの最終日付
		key = "AllNoticeDate";
		if(PlayerPrefs.HasKey(key)) StaticVar.allNoticeDate = PlayerPrefs.GetString(key);
		else {
			//初めて全ユーザーへのお知らせを取得する場合は、現在の日付を保存
			setAllNoticeDate = string.Empty + System.DateTime.Now.Year;
			// Builds the local time as the year plus zero-padded month, day, hour and minute, e.g.
			// month 3 gives "03", for 12 characters in all. The value is sent with the all-user
			// notice query at the end of this method.
			if (System.DateTime.Now.Month > 9) setAllNoticeDate += System.DateTime.Now.Month;
			else setAllNoticeDate += "0" + System.DateTime.Now.Month; 
			if (System.DateTime.Now.Day > 9) setAllNoticeDate += System.DateTime.Now.Day;
			else setAllNoticeDate += "0" + System.DateTime.Now.Day; 
			if (System.DateTime.Now.Hour > 9) setAllNoticeDate += System.DateTime.Now.Hour;
			else setAllNoticeDate += "0" + System.DateTime.Now.Hour; 
			if (System.DateTime.Now.Minute > 9) setAllNoticeDate += System.DateTime.Now.Minute;
			else setAllNoticeDate += "0" + System.DateTime.Now.Minute; 
			StaticVar.allNoticeDate = setAllNoticeDate;
			PlayerPrefs.SetString("AllNoticeDate", StaticVar.allNoticeDate);
			PlayerPrefs.Save();
		}
		//PW
		key = "PassCode";
		// A missing pass code reads as "0000". The ticket check in Update compares the server's
		// pass code against this value.
		if(PlayerPrefs.HasKey(key)) StaticVar.passCode = PlayerPrefs.GetString(key);
		else StaticVar.passCode = "0000";
		
		//キー作成
		key = "UserKey";
		// An empty stored key, or one still unchecked, triggers MakeUserKeyProc, which makes a
		// brand-new key. With no key stored at all, one is made only when StaticVar.newGameOn is
		// set, and that flag is cleared. Otherwise the player stays keyless and SaveUserDataProc
		// does nothing.
		if(PlayerPrefs.HasKey(key)) {
			StaticVar.userKey = PlayerPrefs.GetString(key);
			if (StaticVar.userKey == string.Empty) {
				StaticVar.userKeyStatus = 0;
				MakeUserKeyProc();
			} else {
				key = "UserKeyStatus";
				if(PlayerPrefs.HasKey(key)) StaticVar.userKeyStatus = PlayerPrefs.GetInt(key);
				else StaticVar.userKeyStatus = 0;
				if (StaticVar.userKeyStatus == 0) MakeUserKeyProc();			//未チェックの場合のみ
			}
		} else {
			if (StaticVar.newGameOn) {
				StaticVar.newGameOn = false;
				MakeUserKeyProc();
			} else {
				StaticVar.userKey = string.Empty;
				StaticVar.userKeyStatus = 0;
			}
		}
		//ゲームプレイ中以外の場合は初期ロードフラグを立てる
		if (Application.loadedLevelName != "GamePlay") StaticVar.initLoadOn = true;							//EntryUserQuery.csの記述と一緒
		else StaticVar.initLoadOn = false;
		
		//バージョン照合
		key = "VersionNo";
		if(PlayerPrefs.HasKey(key)) {
			StaticVar.versionNo = PlayerPrefs.GetInt(key);
			// A stored version below 212 is raised to 212; 212 or above is kept.
			if (StaticVar.versionNo < 212) {
				StaticVar.versionNo = 212;
				PlayerPrefs.SetInt("VersionNo",StaticVar.versionNo);
				PlayerPrefs.Save();
			}
		} else {
			//データ内の全てのバージョンが無い場合
			StaticVar.versionNo = 212;
			// No VersionNo key means a first run, data saved without a version, or a DataClearProc
			// wipe. The progress keys below are then deleted. Values read into StaticVar earlier
			// in this call stay in memory; only the stored keys go.
			PlayerPrefs.SetInt("VersionNo",StaticVar.versionNo);
			PlayerPrefs.Save();
			
			//ゲームデータのリセット
			PlayerPrefs.DeleteKey("Bomb");
			PlayerPrefs.DeleteKey("Mission");
			PlayerPrefs.DeleteKey("Jewel");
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
			PlayerPrefs.DeleteKey("HelpTips");
			PlayerPrefs.DeleteKey("LastBoss");
			PlayerPrefs.DeleteKey("FirstBomb8");
			for(i = 1; i < StaticVar.clearStageNo.Length; i++) {
				key = "ClearStage" + i;
				PlayerPrefs.DeleteKey(key);
			}
			for(i = 1; i < StaticVar.starData.Length; i++) {
				key = "Star" + i;
				PlayerPrefs.DeleteKey(key);
			}
			for(i = 1; i < StaticVar.highScore.Length; i++) {
				key = "HighScore" + i;
				PlayerPrefs.DeleteKey(key);
			}
			for(i = 1; i < StaticVar.bestTime.Length; i++) {
				key = "BestTime" + i;
				PlayerPrefs.DeleteKey(key);
			}
			for(i = 1; i < StaticVar.getCoin.Length; i++) {
				key = "GetCoin" + i;
				PlayerPrefs.DeleteKey(key);
			}
			// GoldRobo keys use a fixed range, 1 to 100, rather than an array length.
			for(i = 1; i < 101; i++) {
				key = "GoldRobo" + i;
				PlayerPrefs.DeleteKey(key);
			}
			
		}
		
		//旧データの削除
		for(i = 1; i < 101; i++) {
			// FailCount1 to FailCount100 and the named keys below are deleted on every load if
			// present. None of them is read anywhere in this class.
			key = "FailCount" + i;
			if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		}
		key = "ClearStage";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "MissionFailTime";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "FailTime1";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "FailTime2";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "FailTime3";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "FailTime4";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "AngelEnergy";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "AngelTime";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "BuffJewel";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "BuffEnergy";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "RecGame";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "TotalScore";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "TotalTime";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "GiftItem";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "OpenStage";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "DiscoverCoin";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "LocalCode";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		key = "AngelBox";
		if(PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
		
		// Runs after every value is loaded, so its debug overrides win for this session; they are
		// not saved here.
		DebugInitProc();
		
		//全ユーザーへのお知らせ
		AWSController.GetAllUserNoticeMessage(StaticVar.language , StaticVar.allNoticeDate);
		// The all-user notice query is sent on every load, and Update passes its result to
		// SetAllUserNoticeDataProc.
		allNoticeOn = true;
		
		//機種変更チケット問い合わせ
		if (StaticVar.userKeyStatus == 1 && PlayerPrefs.HasKey("InheritingOn")) {
			// The device-change ticket is checked only for a confirmed key, and only when an
			// InheritingOn key exists, whatever its value.
			AWSController.QueryTicketProc(StaticVar.userKey);
			queryTicketOn = true;
		}
	}
	//--DataLoadProc-----No013-------ここまで-----

	//--SetAllUserNoticeDataProc-----No014-------ここから-----
	// 全ユーザーへの通知
	public virtual void SetAllUserNoticeDataProc()
	{
		// Each message overwrites the same StaticVar fields, so with several messages only the
		// last in the list remains. With none, the fields keep their old contents, but allNoticeOn
		// is false.
		if (AWSController.readNoticeMessage.Count > 0) StaticVar.allNoticeOn = true;
		else StaticVar.allNoticeOn = false;
		
		for(i = 0; i < AWSController.readNoticeMessage.Count; i++)
		{
			StaticVar.allUserNoticeDate = AWSController.readNoticeMessage[i].myNoticeDate;
			StaticVar.allUserNoticeNo = AWSController.readNoticeMessage[i].myNoticeNo;
			StaticVar.allUserNoticeDetail = AWSController.readNoticeMessage[i].myNoticeDetail;
			StaticVar.allUserNoticeTitle = AWSController.readNoticeMessage[i].myNoticeTitle;
			StaticVar.allUserNoticeMessage = AWSController.readNoticeMessage[i].myNoticeMessage;
		}
		
		//ワールド解放済みまたは全ワールド解放済みの場合表示しない
		if (StaticVar.allUserNoticeNo == "7") {
			// Notice number "7" concerns world unlocks. Detail 2 to 5 names a world and hides the
			// notice if that world is already open; detail 0 hides it only when worlds 2 to 5 are
			// all open. Example: detail 3 with openWorld[3] at "1" sets allNoticeOn to false.
			if (StaticVar.allUserNoticeDetail == 2 && StaticVar.openWorld[2] == "1") StaticVar.allNoticeOn = false;
			else if (StaticVar.allUserNoticeDetail == 3 && StaticVar.openWorld[3] == "1") StaticVar.allNoticeOn = false;
			else if (StaticVar.allUserNoticeDetail == 4 && StaticVar.openWorld[4] == "1") StaticVar.allNoticeOn = false;
			else if (StaticVar.allUserNoticeDetail == 5 && StaticVar.openWorld[5] == "1") StaticVar.allNoticeOn = false;
			else if (StaticVar.allUserNoticeDetail == 0 && StaticVar.openWorld[2] == "1" && StaticVar.openWorld[3] == "1" && StaticVar.openWorld[4] == "1" && StaticVar.openWorld[5] == "1") StaticVar.allNoticeOn = false;
		}
		
		//個別情報も
		if (StaticVar.userKeyStatus == 1) {
			// The per-user query starts only after the all-user results have been copied out,
			// because SetNoticeDataProc reads the same AWSController.readNoticeMessage list.
			AWSController.GetNoticeMessageProc(StaticVar.userKey);
			
			noticeOn = true;
		}
	}
	//--SetAllUserNoticeDataProc-----No014-------ここまで-----
	
	//--SetNoticeDataProc-----No015-------ここから-----
	// 個別ユーザーへの通知
	public virtual void SetNoticeDataProc()
	{
		// Copies per-user notices into the StaticVar arrays, e.g. 13 messages fill slots 0 to 9
		// and the last three are dropped.
		int noticeCount;
		
		if (AWSController.readNoticeMessage.Count > 0) StaticVar.noticeOn = true;
		else StaticVar.noticeOn = false;
		
		// Every noticeNo slot is reset to "0" first. Dates, details, titles and messages in slots
		// beyond the new count keep their earlier contents; only noticeNo is cleared.
		for (i = 0; i < StaticVar.noticeNo.Length; i ++) StaticVar.noticeNo[i] = "0";
		
		if (AWSController.readNoticeMessage.Count > 10) noticeCount = 10;			//10件以上の場合は10件とする
		else noticeCount = AWSController.readNoticeMessage.Count;
		
		for (i = 0; i < noticeCount; i++)
		{
			StaticVar.noticeDate[i] = AWSController.readNoticeMessage[i].myNoticeDate;
			StaticVar.noticeNo[i] = AWSController.readNoticeMessage[i].myNoticeNo;
			StaticVar.noticeDetail[i] = AWSController.readNoticeMessage[i].myNoticeDetail;
			StaticVar.noticeTitle[i] = AWSController.readNoticeMessage[i].myNoticeTitle;
			StaticVar.noticeMessage[i] = AWSController.readNoticeMessage[i].myNoticeMessage;
		}
	}
	//--SetNoticeDataProc-----No015-------ここまで-----
	
	//--DebugInitProc-----No017-------ここから-----
	//デバッグ用初期値
	public virtual void DebugInitProc()
	{
		// Acts only when StaticVar.debugOn is set, overwriting loaded progress in memory with a
		// largely unlocked state; nothing is saved here. Every rank local below is 0, so each
		// switch takes its case 0, zeroing the matching counter and rank slot.
		if (StaticVar.debugOn) {
			StaticVar.chargesOn = 1;
			
			//stage　interval:1  random:3  boss:5
			StaticVar.clearStageNo[1] = 10;                     //0～10
			StaticVar.clearStageNo[2] = 15;						//11～20
			StaticVar.clearStageNo[3] = 25;						//21～30
			StaticVar.clearStageNo[4] = 25;						//31～40
			StaticVar.clearStageNo[5] = 25;						//41～50
			
			//coin
			StaticVar.coinCount = 999;
			//world
			StaticVar.openWorld[1] = "1";
			StaticVar.openWorld[2] = "1";
			StaticVar.openWorld[3] = "1";
			StaticVar.openWorld[4] = "1";
			StaticVar.openWorld[5] = "1";
			StaticVar.openWorld[6] = "1";
			StaticVar.clearWorld[1] = "1";
			StaticVar.clearWorld[2] = "1";
			StaticVar.clearWorld[3] = "1";
			StaticVar.clearWorld[4] = "1";
			StaticVar.clearWorld[5] = "1";
			StaticVar.clearWorld[6] = "1";
			//optionMission
			StaticVar.missionStatusTbl[1] = 2;
			StaticVar.missionStatusTbl[2] = 2;
			StaticVar.missionStatusTbl[3] = 2;
			StaticVar.missionStatusTbl[4] = 2;
			//option  1:入手  2:使用可能  3:99入手済
			StaticVar.unlockBombData[0] = "1";
			StaticVar.unlockBombData[1] = "1";
			StaticVar.unlockBombData[2] = "1";
			StaticVar.unlockBombData[3] = "1";
			StaticVar.unlockBombData[4] = "1";
			StaticVar.unlockBombData[5] = "1";
			StaticVar.unlockBombData[6] = "1";
			
			//ジュエルアップ
			StaticVar.itemJewelUp = 99;
			//エネルギーアップ
			StaticVar.itemEnergyUp = 99;
			//無限エネルギー
			StaticVar.itemInfiniteEnergy = 99;
			//連爆
			StaticVar.itemRapidFireBomb = 99;
			//狙撃
			StaticVar.itemPinPointBomb = 99;
		
			//ヘルプ 1:見出し済み未読 2:見出し済み既読
			StaticVar.helpTipsDataTbl[0] = 2;
			StaticVar.helpTipsDataTbl[1] = 2;
			StaticVar.helpTipsDataTbl[2] = 2;
			StaticVar.helpTipsDataTbl[3] = 2;
			StaticVar.helpTipsDataTbl[4] = 2;
			StaticVar.helpTipsDataTbl[5] = 2;
			StaticVar.helpTipsDataTbl[6] = 2;
			StaticVar.helpTipsDataTbl[7] = 2;
			StaticVar.helpTipsDataTbl[8] = 0;
			StaticVar.helpTipsDataTbl[9] = 0;

			//ロボ情報 [0]:Unknown [1]:NEW⇒既読時 [2]:ブラスチック ［３]:アルミ [4]:アイアン [5]:ブロンズ [6]:銀 [7]:金 [8]:トリック [9]～ ボス
			for (i = 0; i < StaticVar.roboInfo.Length; i++) StaticVar.roboInfo[i] = 2;

			//ラストボスクリア
			StaticVar.lastBossClear = 1;
			
			// Sets every star slot from 1 to 3. The starRank switch below then writes 0 into
			// starData[100] through its case 0.
			for (i = 1; i < StaticVar.starData.Length; i ++) StaticVar.starData[i] = 3;
			
			//アチーブメントランク判定
			Int32 robotRank = 0;
			Int32 blockRank = 0;
			Int32 bombRank = 0;
			Int32 starRank = 0;
			Int32 bombTypeRank = 0;
			Int32 bakubomRank = 0;
			Int32 jewelRank = 0;
			Int32 hatenaRank = 0;
			Int32 splitRoboRank = 0;
			Int32 allBombRank = 0;
			Int32 getCoinRank = 0;
			Int32 darumaRank = 0;
			
			switch (robotRank)
			{
			case 0:
				StaticVar.achievRankDataTbl[0] = 0;
				StaticVar.achievRoboDestroyCount = 0;
				break;
			case 1:
				StaticVar.achievRankDataTbl[0] = 0;
				StaticVar.achievRoboDestroyCount = 9;
				break;
			case 2:
				StaticVar.achievRankDataTbl[0] = 1;
				StaticVar.achievRoboDestroyCount = 99;
				break;
			case 3:
				StaticVar.achievRankDataTbl[0] = 2;
				StaticVar.achievRoboDestroyCount = 299;
				break;
			}
			switch (blockRank)
			{
			case 0:
				StaticVar.achievRankDataTbl[1] = 0;
				StaticVar.achievBlockDestroyCount = 0;
				break;
			case 1:
				StaticVar.achievRankDataTbl[1] = 0;
				StaticVar.achievBlockDestroyCount = 99;
				break;
			case 2:
				StaticVar.achievRankDataTbl[1] = 1;
				StaticVar.achievBlockDestroyCount = 999;
				break;
			case 3:
				StaticVar.achievRankDataTbl[1] = 2;
				StaticVar.achievBlockDestroyCount = 2999;
				break;
			}
			switch (bombRank)
			{
			case 0:
				StaticVar.achievRankDataTbl[2] = 0;
				StaticVar.achievBombFireCount = 0;
				break;
			case 1:
				StaticVar.achievRankDataTbl[2] = 0;
				StaticVar.achievBombFireCount = 99;
				break;
			case 2:
				StaticVar.achievRankDataTbl[2] = 1;
				StaticVar.achievBombFireCount = 299;
				break;
			case 3:
				StaticVar.achievRankDataTbl[2] = 2;
				StaticVar.achievBombFireCount = 499;
				break;
			}
			switch (starRank)
			{
			case 0:
				StaticVar.achievRankDataTbl[3] = 0;
				StaticVar.starData[100]= 0;
				break;
			case 1:
				StaticVar.achievRankDataTbl[3] = 0;
				StaticVar.starData[100]= 99;
				break;
			case 2:
				StaticVar.achievRankDataTbl[3] = 1;
				StaticVar.starData[100]= 199;
				break;
			case 3:
				StaticVar.achievRankDataTbl[3] = 2;
				StaticVar.starData[100]= 299;
				break;
			}
			switch (bombTypeRank)
			{
			case 0:
				StaticVar.achievRankDataTbl[4] = 0;
				break;
			case 1:
				StaticVar.achievRankDataTbl[4] = 0;
				StaticVar.unlockBombData[0] = "1";
				StaticVar.unlockBombData[1] = "1";
				StaticVar.unlockBombData[2] = "1";
				StaticVar.unlockBombData[3] = "1";
				StaticVar.unlockBombData[4] = "0";
				StaticVar.unlockBombData[5] = "1";
				StaticVar.unlockBombData[6] = "1";
				break;
			}
			switch (bakubomRank)
			{
			case 0:
				StaticVar.achievRankDataTbl[5] = 0;
				StaticVar.achievBakubomCount = 0;
				break;
			case 1:
				StaticVar.achievRankDataTbl[5] = 0;
				StaticVar.achievBakubomCount = 9;
				break;
			}
			switch (jewelRank)
			{
			case 0:
				StaticVar.achievRankDataTbl[6] = 0;
				StaticVar.achievJewelCount = 0;
				break;
			case 1:
				StaticVar.achievRankDataTbl[6] = 0;
				StaticVar.achievJewelCount = 0;
				StaticVar.jewelDataTbl[0] = "1";
				StaticVar.jewelDataTbl[1] = "2";
				StaticVar.jewelDataTbl[2] = "3";
				StaticVar.jewelDataTbl[3] = "4";
				StaticVar.jewelDataTbl[4] = "0";
				break;
			case 2:
				StaticVar.achievRankDataTbl[6] = 1;
				StaticVar.achievJewelCount = 9;
				StaticVar.jewelDataTbl[0] = "1";
				StaticVar.jewelDataTbl[1] = "2";
				StaticVar.jewelDataTbl[2] = "3";
				StaticVar.jewelDataTbl[3] = "4";
				StaticVar.jewelDataTbl[4] = "0";
				break;
			case 3:
				StaticVar.achievRankDataTbl[6] = 2;
				StaticVar.achievJewelCount = 29;
				StaticVar.jewelDataTbl[0] = "1";
				StaticVar.jewelDataTbl[1] = "2";
				StaticVar.jewelDataTbl[2] = "3";
				StaticVar.jewelDataTbl[3] = "4";
				StaticVar.jewelDataTbl[4] = "0";
				break;
			}
			switch (hatenaRank)
			{
			case 0:
				StaticVar.achievRankDataTbl[7] = 0;
				StaticVar.achievHatenaCount = 0;
				break;
			case 1:
				StaticVar.achievRankDataTbl[7] = 0;
				StaticVar.achievHatenaCount = 9;
				break;
			case 2:
				StaticVar.achievRankDataTbl[7] = 1;
				StaticVar.achievHatenaCount = 49;
				break;
			case 3:
				StaticVar.achievRankDataTbl[7] = 2;
				StaticVar.achievHatenaCount = 99;
				break;
			}
			switch (splitRoboRank)
			{
			case 0:
				StaticVar.achievRankDataTbl[8] = 0;
				StaticVar.achievSplitRoboCount = 0;
				break;
			case 1:
				StaticVar.achievRankDataTbl[8] = 0;
				StaticVar.achievSplitRoboCount = 29;
				break;
			}
			switch (allBombRank)
			{
			case 0:
				StaticVar.achievRankDataTbl[9] = 0;
				break;
			case 1:
				StaticVar.achievRankDataTbl[9] = 0;
				StaticVar.starData[100]= 99;
				StaticVar.unlockBombData[0] = "1";
				StaticVar.unlockBombData[1] = "1";
				StaticVar.unlockBombData[2] = "1";
				StaticVar.unlockBombData[3] = "1";
				StaticVar.unlockBombData[4] = "1";
				StaticVar.unlockBombData[5] = "1";
				StaticVar.unlockBombData[6] = "0";
				break;
			}
			// All dug-coin slots are cleared before getCoinRank may set slot 100.
			for(i = 1; i < StaticVar.getCoin.Length; i++) {
				StaticVar.getCoin[i] = 0;
			}
			switch (getCoinRank)
			{
			case 0:
				StaticVar.achievRankDataTbl[10] = 0;
				break;
			case 1:
				StaticVar.achievRankDataTbl[10] = 0;
				StaticVar.getCoin[100] = 27;
				break;
			}
			switch (darumaRank)
			{
			case 0:
				StaticVar.achievRankDataTbl2[0] = 0;
				StaticVar.achievDarumaCount = 0;
				break;
			case 1:
				StaticVar.achievRankDataTbl2[0] = 0;
				StaticVar.achievDarumaCount = 499;
				break;
			}
			
			//アドベントロボ
			StaticVar.adventRoboCount[0] = 80;
			// Debug advent counters replace the defaults from loading for this session only.
			StaticVar.adventRoboCount[1] = 30;
			StaticVar.adventRoboCount[2] = 100;							//デバッグ
		}
	}
	//--DebugInitProc-----No017-------ここまで-----
	
	//--AdventRoboDataSaveProc-----No018-------ここから-----
	public virtual void AdventRoboDataSaveProc()
	{
		// Saves the ten advent robot statuses as one digit string that DataLoadProc reads back one
		// character per slot. Each counter is then saved under AdventRoboCount plus its 0-based
		// index.
		adventRoboData = string.Empty + StaticVar.adventRoboStatusTbl[0];
		adventRoboData = adventRoboData + StaticVar.adventRoboStatusTbl[1];
		adventRoboData = adventRoboData + StaticVar.adventRoboStatusTbl[2];
		adventRoboData = adventRoboData + StaticVar.adventRoboStatusTbl[3];
		adventRoboData = adventRoboData + StaticVar.adventRoboStatusTbl[4];
		adventRoboData = adventRoboData + StaticVar.adventRoboStatusTbl[5];
		adventRoboData = adventRoboData + StaticVar.adventRoboStatusTbl[6];
		adventRoboData = adventRoboData + StaticVar.adventRoboStatusTbl[7];
		adventRoboData = adventRoboData + StaticVar.adventRoboStatusTbl[8];
		adventRoboData = adventRoboData + StaticVar.adventRoboStatusTbl[9];
		
		PlayerPrefs.SetString("AdventRobo", adventRoboData );
		
		for(i = 0; i < StaticVar.adventRoboCount.Length; i++) {
			key = "AdventRoboCount" + i;
			PlayerPrefs.SetInt(key, StaticVar.adventRoboCount[i]);
		}
		PlayerPrefs.Save();
	}
	//--AdventRoboDataSaveProc-----No018-------ここまで-----
	
	//--DataClearProc-----No019-------ここから-----
	//データ初期化
	public virtual void DataClearProc()
	{
		// Wipes saved progress and reloads defaults. Coins, bought coins, the recording setting
		// and the name survive only when StaticVar.newGameOn is set. With VersionNo removed, the
		// following DataLoadProc takes its version-reset branch. With UserKey removed, it makes a
		// new key only if newGameOn is still set.
		if (!StaticVar.newGameOn) {
			PlayerPrefs.DeleteKey("Coin");
			PlayerPrefs.DeleteKey("BuyCoin");
			PlayerPrefs.DeleteKey("RecOn");
			PlayerPrefs.DeleteKey("UserName");
		}
		PlayerPrefs.DeleteKey("Language");
		// Removing InheritingOn stops the next load from sending another ticket query, which
		// matters when this wipe was started by a matching ticket.
		PlayerPrefs.DeleteKey("InheritingOn");
		PlayerPrefs.DeleteKey("UserKey");
		PlayerPrefs.DeleteKey("UserKeyStatus");
		PlayerPrefs.DeleteKey("PassCode");
		PlayerPrefs.DeleteKey("ChargesOn");
		PlayerPrefs.DeleteKey("OpenWorld");
		PlayerPrefs.DeleteKey("ClearWorld");
		PlayerPrefs.DeleteKey("Bomb");
		PlayerPrefs.DeleteKey("Mission");
		PlayerPrefs.DeleteKey("Jewel");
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
		PlayerPrefs.DeleteKey("AngelBox");
		PlayerPrefs.DeleteKey("BGMOn");
		PlayerPrefs.DeleteKey("SoundOn");
		PlayerPrefs.DeleteKey("ReviewOn");
		PlayerPrefs.DeleteKey("HelpTips");
		PlayerPrefs.DeleteKey("LastBoss");
		PlayerPrefs.DeleteKey("FirstBomb8");
		PlayerPrefs.DeleteKey("CatapaltSpeed");
		PlayerPrefs.DeleteKey("TurnCatapalt");
		PlayerPrefs.DeleteKey("PushTuchi");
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
		PlayerPrefs.DeleteKey("WorldNo");
		PlayerPrefs.DeleteKey("TutorialOn");
		for(i = 1; i < StaticVar.clearStageNo.Length; i++) {
			key = "ClearStage" + i;
			PlayerPrefs.DeleteKey(key);
		}
		for(i = 1; i < StaticVar.starData.Length; i++) {
			key = "Star" + i;
			PlayerPrefs.DeleteKey(key);
		}
		for(i = 1; i < StaticVar.highScore.Length; i++) {
			key = "HighScore" + i;
			PlayerPrefs.DeleteKey(key);
		}
		for(i = 1; i < StaticVar.bestTime.Length; i++) {
			key = "BestTime" + i;
			PlayerPrefs.DeleteKey(key);
		}
		for(i = 1; i < StaticVar.getCoin.Length; i++) {
			key = "GetCoin" + i;
			PlayerPrefs.DeleteKey(key);
		}
		for(i = 1; i < 101; i++) {
			key = "GoldRobo" + i;
			PlayerPrefs.DeleteKey(key);
		}
		for(i = 1; i < StaticVar.roboInfo.Length; i++) {
			key = "RoboInfo" + i;
			PlayerPrefs.DeleteKey(key);
		}
		PlayerPrefs.DeleteKey("AdventRobo");
		for(i = 0; i < StaticVar.adventRoboCount.Length; i++) {
			key = "AdventRoboCount" + i;
			PlayerPrefs.DeleteKey(key);
		}
		
		// These flags are set only in memory. DataLoadProc, called right after, reads defaults for
		// their deleted keys, which for BGMOn and soundOn is 3.
		StaticVar.BGMOn = 1;
		StaticVar.soundOn = 1;
		StaticVar.pushTuchi = 1;
		
		// Reloading rebuilds StaticVar from the now-missing keys and sends the notice query again.
		DataLoadProc();
	}
	//--DataClearProc-----No019-------ここまで-----

	//--OpenMailer-----No020-------ここから-----
	public virtual void OpenMailer()
	{
		String mailTo = "support@game-studio.example";
		String subject = "爆・ロボ お問い合わせ";
		String subject2 = "Contact us BAKUROBOT";
		String body = null;
		String userKeyDisp = null;
		String iDYear = null;
		String iDDate = null;
		String iDHour = null;
		String iDMinute = null;
		String iDRandom = null;
		int idlen;
		
		// Formats the user key for the mail body by cutting it into three three-character groups
		// plus the remainder, joined by dashes. A 15-digit key such as 123456789012345 shows as
		// 123-456-789-012345. A key of exactly nine characters gets a single space as its last
		// group, a shorter key is shown whole, and an empty key leaves out the USER ID line.
		if (StaticVar.userKey != string.Empty) {
			if (StaticVar.userKey.Length >= 9) {
				iDYear = StaticVar.userKey.Substring(0,3);
				iDDate = StaticVar.userKey.Substring(3,3);
				iDHour = StaticVar.userKey.Substring(6,3);
				idlen = StaticVar.userKey.Length - 9;
				if (idlen > 0) iDRandom = StaticVar.userKey.Substring(9,idlen);
				else iDRandom = " ";
				userKeyDisp = (string.Empty + iDYear + "-" + iDDate + "-" + iDHour + "-" + iDRandom );
			} else userKeyDisp = (string.Empty + StaticVar.userKey );
		} else userKeyDisp = string.Empty;
		deviceName = SystemInfo.deviceModel;
		if(StaticVar.language == "JPN") body = "-----------以下の内容は変更しないでください-----------\n";
		else body = "--- Please don't change the following contents ---\n";
		if (userKeyDisp != string.Empty) body += ("USER ID  : " + userKeyDisp + "   status(" + StaticVar.userKeyStatus + ")" + "\n");
		body += ("Device   : " + deviceName + "\n");
		body += ("OS       : " + SystemInfo.operatingSystem + "\n");
		// The version line joins the fixed version text with the payer flag, e.g. chargesOn 1 ends
		// the line with ".1.0".
		body += ("Ver      : " + "2.1.2" + "." + StaticVar.chargesOn + ".0" + "\n");
		body += ("Language : " + Application.systemLanguage.ToString() + "\n");
		body += "-------------------------------------------------\n";
		body += "\n\n";
		// Body and subject are percent-encoded so that line breaks and Japanese text stay intact
		// inside the mailto link. The subject language follows StaticVar.language.
		body = Uri.EscapeDataString (body);
		if(StaticVar.language == "JPN") subject = Uri.EscapeDataString (subject);
		else subject = Uri.EscapeDataString(subject2);
		// Hands the mailto link to the platform's default handler.
		Application.OpenURL("mailto:" + mailTo + "?subject=" + subject + "&body=" + body);
	}
	//--OpenMailer-----No020-------ここまで-----

	//--Main-----No021-------ここから-----
	public virtual void  Main () 
	{
	}
	//--Main-----No021-------ここまで-----
}
