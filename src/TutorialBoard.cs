/*
 * Runs a six-page tutorial on a board placed in the scene. Awake spawns the board pieces that stay
 * for the whole tutorial: the floor, catapult, slide bar, energy display and power meter. Start
 * caches the caption label and the page-mark sprites, then builds page 1. OnRightButton and
 * OnLeftButton first tear down the current page with MovePageBeforeProc, then change pageNo and
 * call SetPageProc, which refreshes the buttons, highlights the page mark and runs that page's
 * setup. The setups for pages 2 to 5 raise a pageNAnimeOn flag, and Update then steps the matching
 * AnimeProc each frame, moving through phases with the shared anime1On–anime5On flags and one
 * shared timer.
 */
using UnityEngine;

[System.Serializable]

public class TutorialBoard : MonoBehaviour{
	/// <summary>
	/// Public prefab fields are assigned in the Unity Inspector. Awake builds the board pieces from
	/// them once, while the overlays, buttons, robo and bomb are built again on each page visit.
	/// </summary>
	public GameObject tutorialFloorPrefab; //チュートリアル盤プレハブ
	public GameObject tutorialCatapaltPrefab; //カタパルトのプレハブ
	public GameObject tutorialSlideBarPrefab; //スライドバープレハブ
	public GameObject tutorialEnergyPrefab; //チュートリアル盤のエネルギー表示プレハブの読み込み
	public GameObject tutorialPowerMeterPrefab; //パワーメータのプレハブ

	public GameObject descriptionBoardPrefab; //説明板プレハブ
	public GameObject roboPrefab; //ロボプレハブ
	public GameObject bombPrefab; //ボムプレハブ
	public GameObject handMarkPrefab; //指マークプレハブ
	public GameObject arrowMarkPrefab; //矢印マークプレハブ
	public GameObject energyLabelPrefab; //エネルギー表示ラベルプレハブ
	public GameObject energyArrowMarkPrefab; //エネルギー矢印マークプレハブ

	public GameObject nextButtonPrefab; //次のボタンプレハブ
	public GameObject backButtonPrefab; //戻るボタンプレハブ
	public GameObject returnGameButtonPrefab; //ゲームに戻るボタン

	/// <summary>
	/// The private GameObject fields hold the instances now alive. MovePageBeforeProc uses them to
	/// remove one page's items before the next page spawns its own, and OnYesButton uses them to
	/// clear the board when returning to play.
	/// </summary>
	private GameObject tutorialFloor; //チュートリアル盤の入れ物
	private GameObject tutorialSlideBar; //チュートリアル盤のスライドバー
	private GameObject tutorialEnergy; //表示オブジェクト
	private GameObject nextButton; //次のボタン
	private GameObject backButton; //戻るボタン
	private GameObject returnGameButton; //ゲームに戻るボタン

	/// <summary>
	/// Every PageNSetProc spawns a fresh robo into this field and every case of MovePageBeforeProc
	/// destroys it. The page 5 demo also destroys and respawns it in the middle of its loop.
	/// </summary>
	private GameObject tutorialRobo; //実際のロボのオブジェクト
	private GameObject tutorialBomb; //実際のボムのオブジェクト

	private GameObject descriptionRobo; //ロボの説明板オブジェクト
	private GameObject descriptionBomb; //ボムの説明板オブジェクト
	private GameObject descriptionCatapalt; //カタパルトの説明板オブジェクト
	private GameObject descriptionSlideBar; //スライドバーの説明板オブジェクト

	/// <summary>
	/// handMark and handMarkShadow come from the same prefab. The shadow is tinted translucent
	/// black and marks the spot the hand is about to move to, or starts from.
	/// </summary>
	private GameObject handMark; //指マーク表示オブジェクト
	private GameObject handMarkShadow; //指マークの影表示オブジェクト
	/// <summary>
	/// arrowMark is created partway through the page 2 and page 4 demos, not in their setups, so it
	/// can be missing when those pages are left early.
	/// </summary>
	private GameObject arrowMark; //カタパルト回転用矢印マーク表示オブジェクト
	private GameObject energyArrowMark; //エネルギー表示矢印マーク表示オブジェクト
	private GameObject energyLabel; //エネルギー表示ラベル表示オブジェクト

	private GameObject catapaltObject; //カタパルトオブジェクト
	private GameObject energyObject; //エネルギーオブジェクト
	private GameObject powerMeterObject; //パワーメータオブジェクト

	private UILabel lineLabel; //画面下部の説明文ラベル
	private UILabel descriptionRoboLabel; //ロボ説明板のラベル
	private UILabel descriptionBombLabel; //ボム説明板のラベル
	private UILabel descriptionCatapaltLabel; //カタパルト説明板のラベル
	private UILabel descriptionSlideBarLabel; //スライドバー説明板のラベル
	private UISprite handMarkShadowSprite; //指マーク影用スプライト
	private UISprite page1MarkUISprite; //ページ1表示マーク用スプライト
	private UISprite page2MarkUISprite; //ページ2表示マーク用スプライト
	private UISprite page3MarkUISprite; //ページ3表示マーク用スプライト
	private UISprite page4MarkUISprite; //ページ4表示マーク用スプライト
	private UISprite page5MarkUISprite; //ページ5表示マーク用スプライト
	private UISprite page6MarkUISprite; //ページ6表示マーク用スプライト
	/// <summary>
	/// pageNo stays within 1 to 6 because ButtonSetProc removes the back button on page 1 and the
	/// next button on page 6.
	/// </summary>
	private int pageNo; //表示ページ番号
	/// <summary>
	/// timer is shared by every animation phase. Each phase resets it to 0 on entry, and while it
	/// runs from 0 to 1 it is the interpolation factor for that phase's movement.
	/// </summary>
	private float timer; //タイマー用変数
	private bool page2AnimeOn; //ページ2のアニメスイッチ
	private bool page3AnimeOn; //ページ3のアニメスイッチ
	private bool page4AnimeOn; //ページ4のアニメスイッチ
	private bool page5AnimeOn; //ページ5のアニメスイッチ
	/// <summary>
	/// These flags are shared by pages 2 to 5 and mean a different phase on each page. Each setup
	/// resets the ones its own AnimeProc reads, so a phase left over from another page cannot run.
	/// </summary>
	private bool anime1On; //アニメ1スイッチ
	private bool anime2On; //アニメ2スイッチ
	private bool anime3On; //アニメ3スイッチ
	private bool anime4On; //アニメ4スイッチ
	private bool anime5On; //アニメ5スイッチ
	/// <summary>
	/// Description boards, hand marks, arrows and the energy label are parented to this object, so
	/// their positions are in its local UI space.
	/// </summary>
	private GameObject panel; //Panel5のGameObject収納用
	private int i; //ループ用

	private EffectController effectController; //EffectControllerスクリプト収納用

	public virtual void  Awake (){
		// When timeScale is 0, Time.deltaTime is 0 and the AnimeProc timers would never advance.
		// Forcing it to 1 keeps the demos moving when the tutorial opens from a paused state.
		if(Time.timeScale==0)Time.timeScale=1;

		// Both lookups go by object name, so a scene without "Panel5" leaves panel null, and one
		// without "EffectController" makes the GetComponent call throw.
		panel=GameObject.Find("Panel5");
		effectController=(EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
			
		// pageNo must be 1 before Start calls Page1SetProc, because the first teardown reads it to
		// pick what to destroy.
		pageNo=1;
		page2AnimeOn=false;
		page3AnimeOn=false;
		page4AnimeOn=false;
		page5AnimeOn=false;

		//チュートリアル盤を生成
		tutorialFloor=(GameObject)Instantiate(tutorialFloorPrefab,
			new Vector3(26, 0, -9.5f),
			Quaternion.Euler(0, 0, 0));	
		//カタパルトを生成
		catapaltObject=(GameObject)Instantiate(tutorialCatapaltPrefab,
			new Vector3(26, 0.8f, -17),
			Quaternion.Euler(0, 0, 0));	
		//スライドバーを生成
		tutorialSlideBar=(GameObject)Instantiate(tutorialSlideBarPrefab,
			new Vector3(26, 1.75f, -19.2f),
			Quaternion.Euler(90, 0, 0));	
		//エネルギーオブジェクト表示
		energyObject=(GameObject)Instantiate(tutorialEnergyPrefab,
			new Vector3(19.85f, 0, 0), Quaternion.Euler(0, 0, 0));
		//パワーメータオブジェクト表示
		powerMeterObject=(GameObject)Instantiate(tutorialPowerMeterPrefab,
			new Vector3(19.65f, 0, -15.3f),
			Quaternion.Euler(0, 0, 0));

	}
	/// <summary>
	/// Start runs after this object's Awake, so the catapult and power meter that Page1SetProc uses
	/// already exist.
	/// </summary>
	public virtual void  Start (){
		// Energy starts at 10, the same value that Page6SetProc and the page 5 demo restore after
		// showing a shot's cost.
		StaticVar.energy=10;

		//画面下部の説明文ラベル取得
		lineLabel=(UILabel)transform.FindChild("LineLabel").GetComponent("UILabel");

		//右下のページマーカー用オブジェクト取得
		page1MarkUISprite=(UISprite)transform.FindChild("PageMark/Page1Mark").gameObject.GetComponent("UISprite");
		page2MarkUISprite=(UISprite)transform.FindChild("PageMark/Page2Mark").gameObject.GetComponent("UISprite");
		page3MarkUISprite=(UISprite)transform.FindChild("PageMark/Page3Mark").gameObject.GetComponent("UISprite");
		page4MarkUISprite=(UISprite)transform.FindChild("PageMark/Page4Mark").gameObject.GetComponent("UISprite");
		page5MarkUISprite=(UISprite)transform.FindChild("PageMark/Page5Mark").gameObject.GetComponent("UISprite");
		page6MarkUISprite=(UISprite)transform.FindChild("PageMark/Page6Mark").gameObject.GetComponent("UISprite");

		//ページマークの色変更
		page1MarkUISprite.color=new Color32(21,144,242,255);//RGBを0～255の範囲で指定
		page2MarkUISprite.color=Color.grey;
		page3MarkUISprite.color=Color.grey;
		page4MarkUISprite.color=Color.grey;
		page5MarkUISprite.color=Color.grey;
		page6MarkUISprite.color=Color.grey;

		//次のボタンを違うスクリプトからGameObject指定して作る場合
		nextButton = Instantiate(nextButtonPrefab) as GameObject; //初期化
		// The next button is built here because Start does not call ButtonSetProc. ButtonSetProc
		// creates a button only while its field is null, so this one is reused on later pages.
		// Reparenting keeps the world transform, which is why scale and position are then set in
		// this object's local space.
		nextButton.transform.parent = this.transform; //自分の子供にする
		nextButton.transform.localScale=new Vector3(1,1,1); //サイズ指定
		nextButton.transform.localPosition=new Vector3(150,86,0); //位置指定

		//チュートリアル1ページ目セットプロシージャ呼び出し
		Page1SetProc();
	}
	/// <summary>
	/// At most one pageNAnimeOn flag is true at a time, because MovePageBeforeProc clears the flag
	/// of the page being left before the next setup sets its own.
	/// </summary>
	public virtual void  Update (){
		//アニメ継続中ならアニメプロシージャ呼び出し
		if(page2AnimeOn)Page2AnimeProc();
		if(page3AnimeOn)Page3AnimeProc();
		if(page4AnimeOn)Page4AnimeProc();
		if(page5AnimeOn)Page5AnimeProc();
	}
	public virtual void  OnRightButton (){
		// Teardown must run while pageNo still names the page being left; changing pageNo first
		// would destroy the wrong page's objects and leave the old ones on screen. For example, on
		// page 2 teardown clears page2AnimeOn and removes the robo, hand and arrow, then pageNo
		// becomes 3 and page 3 is built.
		MovePageBeforeProc();
		pageNo++;
		SetPageProc();
	}
	public virtual void  MovePageBeforeProc (){
		// Each case destroys what that page's setup or demo created. The pieces spawned in Awake
		// are never touched here.
		switch(pageNo){
		case 1:
				// Page 1 is the only page showing the robo and bomb side by side, the four
				// description boards, and the energy label with its arrow.
				Destroy(tutorialRobo);
				Destroy(tutorialBomb);
				Destroy(descriptionRobo);
				Destroy(descriptionBomb);
				Destroy(descriptionCatapalt);
				Destroy(descriptionSlideBar);
				Destroy(energyLabel);
				Destroy(energyArrowMark);
				break;
			case 2:
				page2AnimeOn=false;
				Destroy(tutorialRobo);
				Destroy(handMark);
				// The demo's second phase may already have destroyed the shadow, and the arrow
				// exists only from that phase on, hence the null checks. Unity's == treats a
				// destroyed object as null.
				if(handMarkShadow!=null)Destroy(handMarkShadow);
				if(arrowMark!=null)Destroy(arrowMark);
				break;
			case 3:
					page3AnimeOn=false;
				// Page 3 spawns only the robo and the hand, and its demo creates nothing else.
				Destroy(tutorialRobo);
				Destroy(handMark);
				break;
			case 4:
				page4AnimeOn=false;
				Destroy(tutorialRobo);
				Destroy(handMark);
				if(handMarkShadow!=null)Destroy(handMarkShadow);
				if(arrowMark!=null)Destroy(arrowMark);
				break;
			case 5:
				page5AnimeOn=false;
				// The page 5 demo destroys the robo and bomb after each shot and spawns the bomb
				// only at launch, so either may be missing when the page is left.
				if(tutorialRobo!=null)Destroy(tutorialRobo);
				if(tutorialBomb!=null)Destroy(tutorialBomb);
				Destroy(handMarkShadow);
				Destroy(handMark);
				break;
			case 6:
				Destroy(tutorialRobo);
				// The return button exists only on page 6. The back button is left for
				// ButtonSetProc to keep or remove.
				Destroy(returnGameButton);
				break;
		}
	}
	/// <summary>
	/// Buttons are refreshed first so they match the new pageNo. Then one case highlights the
	/// current page mark and calls that page's setup; a pageNo outside 1 to 6 would refresh the
	/// buttons and build nothing.
	/// </summary>
	public virtual void  SetPageProc (){
		//左右ボタン表示非表示セットプロシージャ呼び出し
		ButtonSetProc();

      switch (pageNo)
      {
          case 1:
              //ページマークの色変更
              page1MarkUISprite.color = new Color32(21, 144, 242, 255);//RGBを0～255の範囲で指定
              page2MarkUISprite.color = Color.grey;
              page3MarkUISprite.color = Color.grey;
              page4MarkUISprite.color = Color.grey;
              page5MarkUISprite.color = Color.grey;
              page6MarkUISprite.color = Color.grey;
              //チュートリアル1ページ目
              Page1SetProc();
              break;
          case 2:
              //ページマークの色変更
              page1MarkUISprite.color = Color.grey;
              page2MarkUISprite.color = new Color32(21, 144, 242, 255);//RGBを0～255の範囲で指定
              page3MarkUISprite.color = Color.grey;
              page4MarkUISprite.color = Color.grey;
              page5MarkUISprite.color = Color.grey;
              page6MarkUISprite.color = Color.grey;
              //チュートリアル2ページ目
              Page2SetProc();
              break;
          case 3:
              //ページマークの色変更
              page1MarkUISprite.color = Color.grey;
              page2MarkUISprite.color = Color.grey;
              page3MarkUISprite.color = new Color32(21, 144, 242, 255);//RGBを0～255の範囲で指定
              page4MarkUISprite.color = Color.grey;
              page5MarkUISprite.color = Color.grey;
              page6MarkUISprite.color = Color.grey;
              //チュートリアル3ページ目
              Page3SetProc();
              break;
          case 4:
              //ページマークの色変更
              page1MarkUISprite.color = Color.grey;
              page2MarkUISprite.color = Color.grey;
              page3MarkUISprite.color = Color.grey;
              page4MarkUISprite.color = new Color32(21, 144, 242, 255);//RGBを0～255の範囲で指定
              page5MarkUISprite.color = Color.grey;
              page6MarkUISprite.color = Color.grey;
              //チュートリアル4ページ目
              Page4SetProc();
              break;
          case 5:
              //ページマークの色変更
              page1MarkUISprite.color = Color.grey;
              page2MarkUISprite.color = Color.grey;
              page3MarkUISprite.color = Color.grey;
              page4MarkUISprite.color = Color.grey;
              page5MarkUISprite.color = new Color32(21, 144, 242, 255);//RGBを0～255の範囲で指定
              page6MarkUISprite.color = Color.grey;
              //チュートリアル5ページ目
              Page5SetProc();
              break;
          case 6:
              //ページマークの色変更
              page1MarkUISprite.color = Color.grey;
              page2MarkUISprite.color = Color.grey;
              page3MarkUISprite.color = Color.grey;
              page4MarkUISprite.color = Color.grey;
              page5MarkUISprite.color = Color.grey;
              page6MarkUISprite.color = new Color32(21, 144, 242, 255);//RGBを0～255の範囲で指定
              //チュートリアル6ページ目
              Page6SetProc();
              break;
      }
	}
	/// <summary>
	/// Mirrors OnRightButton with the same teardown-before-change order, stepping pageNo down by
	/// one.
	/// </summary>
	public virtual void  OnLeftButton (){
		MovePageBeforeProc();
		pageNo--;
		SetPageProc();
	}
	/// <summary>
	/// Where the tutorial goes depends on StaticVar.oldPlayStatus. Any value other than the three
	/// checked here leaves everything as it is.
	/// </summary>
	public virtual void  OnYesButton (){
		//ゲームプレイから呼ばれたら
		if(StaticVar.oldPlayStatus=="GamePlay"){
			// Returning to a running game keeps the scene loaded, so the spawned board and overlay
			// objects, including the pieces made in Awake, are destroyed by hand before
			// MessageController is told. DontRequireReceiver means no error is raised if nothing
			// there handles the message.
			StaticVar.playStatus="Setting";

			//すべて破棄
			Destroy(tutorialFloor); //チュートリアル盤破棄
			Destroy(tutorialSlideBar); //スライドバー破棄
			Destroy(tutorialEnergy); //エネルギー表示オブジェクト破棄
			Destroy(tutorialRobo); //実際のロボのオブジェクト破棄
			Destroy(tutorialBomb); //実際のボムのオブジェクト破棄

			Destroy(descriptionRobo); //ロボの説明板オブジェクト破棄
			Destroy(descriptionBomb); //ボムの説明板オブジェクト破棄
			Destroy(descriptionCatapalt); //カタパルトの説明板オブジェクト破棄
			Destroy(descriptionSlideBar); //スライドバーの説明板オブジェクト破棄

			Destroy(handMark); //指マーク表示オブジェクト破棄
			Destroy(handMarkShadow); //指マークの影表示オブジェクト破棄
			Destroy(arrowMark); //カタパルト回転用矢印マーク表示オブジェクト破棄
			Destroy(energyArrowMark); //エネルギー表示矢印マーク表示オブジェクト破棄
			Destroy(energyLabel); //エネルギー表示ラベル表示オブジェクト破棄

			Destroy(catapaltObject); //カタパルトオブジェクト破棄
			Destroy(energyObject); //エネルギーオブジェクト破棄
			Destroy(powerMeterObject); //パワーメータオブジェクト破棄

			//MessageControllerにチュートリアル盤を消すメッセージを送る
			GameObject.Find("MessageController").gameObject.SendMessage("DeleteTutorialBoard",SendMessageOptions.DontRequireReceiver);
		}
		//タイトル画面から呼ばれたら
		else if(StaticVar.oldPlayStatus=="Title"){
			// Loading a scene destroys the current scene's objects, so these two paths need no
			// manual cleanup.
			Application.LoadLevel("Title"); //Titleロード
		}
		//ステージセレクト画面から呼ばれたら
		else if(StaticVar.oldPlayStatus=="StageSelect"){
			Application.LoadLevel("StageSelect"); //StageSelectロード
		}
	}
	/// <summary>
	/// Page 1 shows only next, page 6 only back (page 6 gets the return button where next was), and
	/// every other page shows both. A button is created only when its field is null and destroyed
	/// only when it is not, so calling this on each page change never duplicates a button.
	/// </summary>
	public virtual void  ButtonSetProc (){
		// new bool() is false; the switch overwrites both values on every path.
		bool nextOn=new bool(); //次へボタン表示スイッチ
		bool backOn=new bool(); //戻るボタン表示スイッチ
		switch(pageNo){
			case 1:
				nextOn=true; //次へボタン表示スイッチON
				backOn=false; //戻るボタン表示スイッチOFF
				break;
			case 6:
				nextOn=false; //次へボタン表示スイッチOFF
				backOn=true; //戻るボタン表示スイッチON
				break;
			default:
				nextOn=true; //次へボタン表示スイッチON
				backOn=true; //戻るボタン表示スイッチON
				break;
		}

		//次のボタン
		if(nextOn){
			if(nextButton==null){
				//次のボタンを生成
				nextButton = Instantiate(nextButtonPrefab) as GameObject; //初期化
				nextButton.transform.parent = this.transform; //自分の子供にする
				nextButton.transform.localScale=new Vector3(1,1,1); //サイズ指定
				nextButton.transform.localPosition=new Vector3(150,86,0); //位置指定
			}
		}
		else {
			if(nextButton!=null)Destroy(nextButton);
		}
		//戻るボタン
		if(backOn){
			if(backButton==null){
				//戻るボタンを生成
				backButton = Instantiate(backButtonPrefab) as GameObject; //初期化
				backButton.transform.parent = this.transform; //自分の子供にする
				backButton.transform.localScale=new Vector3(1,1,1); //サイズ指定
				backButton.transform.localPosition=new Vector3(-150,86,0); //位置指定
			}
		}else {
			if(backButton!=null)Destroy(backButton);
		}
	}
	/// <summary>
	/// Restores the catapult position that the page 2 demo slides along x, then lays out the robo,
	/// bomb, four labelled description boards and the energy label with its arrow.
	/// </summary>
	public virtual void  Page1SetProc (){
		//説明文書き込み
		lineLabel.text="カタパルトからボムを発射して全てのロボを破壊すればステージクリアだ!";

		// Throughout this class, SetPower is sent right after each change to
		// StaticVar.initialVelocity. With DontRequireReceiver it is skipped quietly if the power
		// meter has no handler.
		StaticVar.initialVelocity=0; //初速リセット

		//パワーメータリセット
		powerMeterObject.gameObject.SendMessage("SetPower",SendMessageOptions.DontRequireReceiver);
		//カタパルトの位置をリセット
		catapaltObject.transform.position=new Vector3(26, 0.8f, -17);

		//ロボ表示
		tutorialRobo=(GameObject)Instantiate(roboPrefab,
			new Vector3(26, 0.75f, -9),
			Quaternion.Euler(270, 180, 0));
		//ボム表示
		tutorialBomb=(GameObject)Instantiate(bombPrefab,
			new Vector3(26, 0.75f, -13),
			Quaternion.Euler(270, 180, 0));

		//ロボ説明板生成
		descriptionRobo=Instantiate(descriptionBoardPrefab) as GameObject;//ロボ説明板を出現。変数descriptionRobo。
		// Reparenting keeps the world transform, so scale and local position are set afterwards in
		// the panel's space. The same three steps follow every overlay spawn in this class.
		descriptionRobo.transform.parent=panel.transform;
		descriptionRobo.transform.localScale=new Vector3(1,1,1);
		descriptionRobo.transform.localPosition=new Vector3(54,-42,0);
		//ロボ説明板のラベル取得
		descriptionRoboLabel=(UILabel)descriptionRobo.transform.FindChild("DescriptionLabel").gameObject.GetComponent("UILabel");
		//ロボ説明板にロボの文字列代入
		descriptionRoboLabel.text="ロボ";
		//ボム説明板生成
		descriptionBomb=Instantiate(descriptionBoardPrefab) as GameObject;//ボム説明板を出現。変数descriptionBomb。
		descriptionBomb.transform.parent=panel.transform;
		descriptionBomb.transform.localScale=new Vector3(1,1,1);
		descriptionBomb.transform.localPosition=new Vector3(50,-156,0);
		//ボム説明板のラベル取得
		descriptionBombLabel=(UILabel)descriptionBomb.transform.FindChild("DescriptionLabel").gameObject.GetComponent("UILabel");
		//ボム説明板にボムの文字列代入
		descriptionBombLabel.text="ボム";
		//カタパルト説明板生成
		descriptionCatapalt=Instantiate(descriptionBoardPrefab) as GameObject;//カタパルト説明板を出現。変数descriptionCatapalt。
		descriptionCatapalt.transform.parent=panel.transform;
		descriptionCatapalt.transform.localScale=new Vector3(1,1,1);
		descriptionCatapalt.transform.localPosition=new Vector3(61,-280,0);
		//カタパルト説明板のラベル取得
		descriptionCatapaltLabel=(UILabel)descriptionCatapalt.transform.FindChild("DescriptionLabel").gameObject.GetComponent("UILabel");
		//カタパルト説明板にカタパルトの文字列代入
		descriptionCatapaltLabel.text="カタパルト";
		//スライドバー説明板生成
		descriptionSlideBar=Instantiate(descriptionBoardPrefab) as GameObject;//スライドバー説明板を出現。変数descriptionSlideBar。
		descriptionSlideBar.transform.parent=panel.transform;
		descriptionSlideBar.transform.localScale=new Vector3(1,1,1);
		descriptionSlideBar.transform.localPosition=new Vector3(61,-333,0);
		//スライドバー説明板のラベル取得
		descriptionSlideBarLabel=(UILabel)descriptionSlideBar.transform.FindChild("DescriptionLabel").gameObject.GetComponent("UILabel");
		//スライドバー説明板にスライドバーの文字列代入
		descriptionSlideBarLabel.text="スライドバー";

		//エネルギー表示ラベル生成
		energyLabel=Instantiate(energyLabelPrefab) as GameObject;//エネルギー表示ラベルを出現。変数energyLabel。
		energyLabel.transform.parent=panel.transform;
		energyLabel.transform.localScale=new Vector3(1,1,1);
		energyLabel.transform.localPosition=new Vector3(-124,-274,0);
		//エネルギー表示矢印マーク生成
		energyArrowMark=Instantiate(energyArrowMarkPrefab) as GameObject;//エネルギー表示矢印マークを出現。変数energyArrowMark。
		energyArrowMark.transform.parent=panel.transform;
		energyArrowMark.transform.localScale=new Vector3(1,1,1);
		energyArrowMark.transform.localPosition=new Vector3(-125,-307,0);
		energyArrowMark.transform.localRotation=Quaternion.Euler(0,0,270);
	}
	/// <summary>
	/// Only the catapult rotation is reset here. Its position is placed by Lerp from x 26 once the
	/// demo reaches its third phase. The hand starts at (40,-325), and the shadow sits at
	/// (24,-360), the spot the hand slides to in the second phase.
	/// </summary>
	public virtual void  Page2SetProc (){
		//説明文書き込み
		lineLabel.text="スライドバーにタッチして指を左右に動かせばカタパルトの位置を変えることができる";

		StaticVar.initialVelocity=0; //初速リセット

		//パワーメータを0に
		powerMeterObject.gameObject.SendMessage("SetPower",SendMessageOptions.DontRequireReceiver);
		//カタパルトの角度をリセット
		catapaltObject.transform.rotation=Quaternion.Euler(0, 0, 0);

		//ロボ表示
		tutorialRobo=(GameObject)Instantiate(roboPrefab,
			new Vector3(26, 0.75f, -9),
			Quaternion.Euler(270, 180, 0));
		//指マーク影生成
		handMarkShadow=Instantiate(handMarkPrefab) as GameObject;//指マーク影を出現。変数handMarkShadow。
		//Panel5の子供にする。
		handMarkShadow.transform.parent=panel.transform;
		handMarkShadow.transform.localScale=new Vector3(1,1,1);
		handMarkShadow.transform.localPosition=new Vector3(24,-360,0);
		//スプライト代入。
		handMarkShadowSprite=(UISprite)handMarkShadow.GetComponent("UISprite");
		//透明度を変更したい場合
		handMarkShadowSprite.color=new Color(0, 0, 0, 0.7f);//RGBは0～1.0fの間で指定、αは0～1.0f

		//指マーク生成
		handMark=Instantiate(handMarkPrefab) as GameObject;//指マークを出現。変数handMark。
		handMark.transform.parent=panel.transform;
		handMark.transform.localScale=new Vector3(1,1,1);
		handMark.transform.localPosition=new Vector3(40,-325,0);

		// Pages share the anime flags, so all five are reset, since Page2AnimeProc reads every one
		// of them.
		page2AnimeOn=true; //ページ2のアニメスイッチON
		anime1On=true; //アニメ1スイッチON
		anime2On=false; //アニメ2スイッチOFF
		anime3On=false; //アニメ3スイッチOFF
		anime4On=false; //アニメ4スイッチOFF
		anime5On=false; //アニメ5スイッチOFF
		timer=0; //タイマーを0に
	}
	public virtual void  Page3SetProc (){
		//説明文書き込み
		lineLabel.text="カタパルトにタッチしたまま指を上下に動かしてボムの発射パワーを選ぶんだ";

		// Both position and rotation are reset, which undoes the slide from page 2's demo and the
		// turn from page 4's demo when paging in either direction.
		StaticVar.initialVelocity=0; //初速リセット

		//パワーメータを0に
		powerMeterObject.gameObject.SendMessage("SetPower",SendMessageOptions.DontRequireReceiver);
		//カタパルトの位置と角度をリセット
		catapaltObject.transform.position=new Vector3(26, 0.8f, -17);
		catapaltObject.transform.rotation=Quaternion.Euler(0, 0, 0);


		//ロボ表示
		tutorialRobo=(GameObject)Instantiate(roboPrefab,
			new Vector3(26, 0.75f, -9),
			Quaternion.Euler(270, 180, 0));
		//指マーク生成
		handMark=Instantiate(handMarkPrefab) as GameObject;//指マークを出現。変数handMark。
		handMark.transform.parent=panel.transform;
		handMark.transform.localScale=new Vector3(1,1,1);
		handMark.transform.localPosition=new Vector3(24,-280,0);

		// Page3AnimeProc reads only anime1On and anime2On, so only those two are reset.
		page3AnimeOn=true; //ページ3のアニメスイッチON
		anime1On=true; //アニメ1スイッチON
		anime2On=false; //アニメ2スイッチOFF
		timer=0; //タイマーを0に
	}
	/// <summary>
	/// Velocity is set to 30 to show a chosen power while the demo turns the catapult. Position and
	/// rotation are left as they are, and the demo's third phase sets rotation by Lerp starting
	/// from 0.
	/// </summary>
	public virtual void  Page4SetProc (){
		//説明文書き込み
		lineLabel.text="カタパルトにタッチしたまま指を左右に動かせばボムの発射方向を変えられるぞ";
		//初速度を状態に変える
		StaticVar.initialVelocity=30;
		//パワーメータオブジェクトに状態を渡す
		powerMeterObject.gameObject.SendMessage("SetPower",SendMessageOptions.DontRequireReceiver);


		//ロボ表示
		tutorialRobo=(GameObject)Instantiate(roboPrefab,
			new Vector3(26, 0.75f, -9),
			Quaternion.Euler(270, 180, 0));
		//指マーク生成
		handMark=Instantiate(handMarkPrefab) as GameObject;//指マークを出現。変数handMark。
		handMark.transform.parent=panel.transform;
		handMark.transform.localScale=new Vector3(1,1,1);
		handMark.transform.localPosition=new Vector3(24,-310,0);

		page4AnimeOn=true; //ページ4のアニメスイッチON
		anime1On=true; //アニメ1スイッチON
		anime2On=false; //アニメ2スイッチOFF
		anime3On=false; //アニメ3スイッチOFF
		anime4On=false; //アニメ4スイッチOFF
		anime5On=false; //アニメ5スイッチOFF
		timer=0; //タイマーを0に
	}
	/// <summary>
	/// The hand starts on top of its shadow at (24,-300) and moves off it during the shot.
	/// bombEnergy is set to 1 before the demo, and the launch phase sets it back to 0.
	/// </summary>
	public virtual void  Page5SetProc (){
		//説明文書き込み
		lineLabel.text="位置、パワー、発射方向を選んだら指を離してボムを発射だ\n発射にはエネルギーを使うぞ";
		//初速度を状態に変える
		StaticVar.initialVelocity=30;
		//パワーメータオブジェクトに状態を渡す
		powerMeterObject.gameObject.SendMessage("SetPower",SendMessageOptions.DontRequireReceiver);
		//カタパルトの角度をリセット
		catapaltObject.transform.rotation=Quaternion.Euler(0, 0, 0);



		//ロボ表示
		tutorialRobo=(GameObject)Instantiate(roboPrefab,
			new Vector3(26, 0.75f, -9),
			Quaternion.Euler(270, 180, 0));
		//指マーク影生成
		handMarkShadow=Instantiate(handMarkPrefab) as GameObject;//指マーク影を出現。変数handMarkShadow。
		//Panel5の子供にする。
		handMarkShadow.transform.parent=panel.transform;
		handMarkShadow.transform.localScale=new Vector3(1,1,1);
		handMarkShadow.transform.localPosition=new Vector3(24,-300,0);
		//スプライト代入。
		handMarkShadowSprite=(UISprite)handMarkShadow.GetComponent("UISprite");
		//透明度を変更したい場合
		handMarkShadowSprite.color=new Color(0, 0, 0, 0.7f);//RGBは0～1.0fの間で指定、αは0～1.0f

		//指マーク生成
		handMark=Instantiate(handMarkPrefab) as GameObject;//指マークを出現。変数handMark。
		handMark.transform.parent=panel.transform;
		handMark.transform.localScale=new Vector3(1,1,1);
		handMark.transform.localPosition=new Vector3(24,-300,0);


		//エネルギーを1にする
		StaticVar.bombEnergy=1;

		page5AnimeOn=true; //ページ5のアニメスイッチON
		anime1On=true; //アニメ1スイッチON
		anime2On=false; //アニメ2スイッチOFF
		anime3On=false; //アニメ3スイッチOFF
		timer=0; //タイマーを0に
	}
	/// <summary>
	/// Page 6 runs no demo. Energy goes back to 10 and bombEnergy to 0, so the values changed by
	/// page 5 do not carry over.
	/// </summary>
	public virtual void  Page6SetProc (){
		//説明文書き込み
		lineLabel.text="エネルギーがなくなる前にロボを倒さないとクリア失敗だぞ";
		//初速度をなしにする
		StaticVar.initialVelocity=0;
		//パワーメータオブジェクトに状態を渡す
		powerMeterObject.gameObject.SendMessage("SetPower",SendMessageOptions.DontRequireReceiver);

		//ロボ表示
		tutorialRobo=(GameObject)Instantiate(roboPrefab,
			new Vector3(26, 0.75f, -9),
			Quaternion.Euler(270, 180, 0));

		//エネルギーを戻しておく
		StaticVar.energy=10;
		StaticVar.bombEnergy=0;


		//ゲームに戻るボタン生成
		returnGameButton = Instantiate(returnGameButtonPrefab) as GameObject; //初期化
		// Placed at (150,86), the spot ButtonSetProc has just cleared by removing the next button
		// on page 6.
		returnGameButton.transform.parent = this.transform; //自分の子供にする
		returnGameButton.transform.localScale=new Vector3(1,1,1); //サイズ指定
		returnGameButton.transform.localPosition=new Vector3(150,86,0); //位置指定
	}
	/// <summary>
	/// Phase 1 waits one second, phase 2 slides the hand onto its shadow, phase 3 moves the hand
	/// and catapult left, phase 4 moves them right, and phase 5 moves them left again before
	/// returning to phase 4, so the page loops between 4 and 5. Checks run top to bottom, so a
	/// phase started by an earlier block takes its first step in the same frame, while the switch
	/// from 5 back to 4 waits for the next frame.
	/// </summary>
	public virtual void  Page2AnimeProc (){
		//移動開始待ち
		if(anime1On){
			timer+=Time.deltaTime;
			if(timer>1){
				anime1On=false;
				timer=0;
				anime2On=true;
			}
		}
		//指マーク移動
		if(anime2On){
			// Lerp reads timer before it is incremented, so the last step uses a value of at most
			// 1 and may stop just short of the end point. The next phase starts exactly from that
			// point.
			handMark.transform.localPosition=Vector3.Lerp(new Vector3(40,-325,0), new Vector3(24,-360,0), timer);
			timer+=Time.deltaTime;
			if(timer>1){
				anime2On=false;
				// The hand now covers the shadow's position, so the shadow is removed and the
				// arrow appears for the sliding phases.
				Destroy(handMarkShadow);

				anime3On=true;
				timer=0;

				//矢印マーク生成
				arrowMark=Instantiate(arrowMarkPrefab) as GameObject;//矢印マークを出現。変数arrowMark。
				arrowMark.transform.parent=panel.transform;
				arrowMark.transform.localScale=new Vector3(1,1,1);
				arrowMark.transform.localPosition=new Vector3(0,-180,0);
				arrowMark.transform.localRotation=Quaternion.Euler(0,0,180);
			}
		}
		//指マーク左端まで移動・カタパルト移動
		if(anime3On){
			handMark.transform.localPosition=Vector3.Lerp(new Vector3(24,-360,0), new Vector3(-20,-360,0), timer);
			// The catapult moves x 26 to 23.5 in step with the hand moving x 24 to -20.
			catapaltObject.transform.position=Vector3.Lerp(new Vector3(26, 0.8f, -17), new Vector3(23.5f, 0.8f, -17), timer);
			timer+=Time.deltaTime;

			if(timer>1){
				anime3On=false;

				anime4On=true;
				timer=0;
				arrowMark.transform.localRotation=Quaternion.Euler(0,0,0);
			}
		}
		//指マーク右端まで移動・カタパルト移動
		if(anime4On){
			handMark.transform.localPosition=Vector3.Lerp(new Vector3(-20,-360,0), new Vector3(68,-360,0), timer);
			catapaltObject.transform.position=Vector3.Lerp(new Vector3(23.5f, 0.8f, -17), new Vector3(28.5f, 0.8f, -17), timer);
			// This is a half-speed step: with deltaTime 0.02 the timer grows 0.01 per frame, so
			// this 5-unit sweep from x 23.5 to 28.5 takes about 100 frames, or two seconds. That
			// is the same speed as the 2.5-unit sweep in one second before it.
			timer+=Time.deltaTime*0.5f;

			if(timer>1){
				anime4On=false;

				anime5On=true;
				timer=0;
				arrowMark.transform.localRotation=Quaternion.Euler(0,0,180);
			}
		}
		//指マーク左端まで移動・カタパルト移動
		if(anime5On){
			handMark.transform.localPosition=Vector3.Lerp(new Vector3(68,-360,0), new Vector3(-20,-360,0), timer);
			catapaltObject.transform.position=Vector3.Lerp(new Vector3(28.5f, 0.8f, -17), new Vector3(23.5f, 0.8f, -17), timer);
			timer+=Time.deltaTime*0.5f;

			if(timer>1){
				anime5On=false;

				// Sends the loop back to phase 4, which sits earlier in this method and so starts
				// on the next frame.
				anime4On=true;
				timer=0;
				arrowMark.transform.localRotation=Quaternion.Euler(0,0,0);
			}
		}
	}
	/// <summary>
	/// Alternates between phases 1 and 2 indefinitely. The hand moves down 40 units while the
	/// velocity rises, then back up while it falls, and the meter is updated every frame.
	/// </summary>
	public virtual void  Page3AnimeProc (){
		//指マーク移動・カタパルト発射パワー指定
		if(anime1On){
			handMark.transform.localPosition=Vector3.Lerp(new Vector3(24,-280,0), new Vector3(24,-320,0), timer);
			timer+=Time.deltaTime;
			// Velocity follows the timer after its increment: timer 0.5 gives 16.5, and at the
			// switch the value is just over 33.
			StaticVar.initialVelocity=timer*33;
			//パワーメータに状態を渡す
			powerMeterObject.gameObject.SendMessage("SetPower",SendMessageOptions.DontRequireReceiver);

			if(timer>1){
				anime1On=false;

				anime2On=true;
				timer=0;
			}
		}
		//指マーク移動
		if(anime2On){
			handMark.transform.localPosition=Vector3.Lerp(new Vector3(24,-320,0), new Vector3(24,-280,0), timer);
			timer+=Time.deltaTime;
			// Falls from 30 toward 0; for example, timer 0.5 gives 15.
			StaticVar.initialVelocity=30-timer*30;
			//パワーメータに状態を渡す
			powerMeterObject.gameObject.SendMessage("SetPower",SendMessageOptions.DontRequireReceiver);
			if(timer>1){
				anime2On=false;

				anime1On=true;
				timer=0;
			}
		}
	}
	public virtual void  Page4AnimeProc (){
		//移動開始待ち
		if(anime1On){
			timer+=Time.deltaTime;
			if(timer>1){
				anime1On=false;
				timer=0;
				// Page 4 has no phase 2: the one-second wait hands over directly to phase 3 and
				// spawns the arrow on the left, pointing left.
				anime3On=true;

				//矢印マーク生成
				arrowMark=Instantiate(arrowMarkPrefab) as GameObject;//矢印マークを出現。変数arrowMark。
				arrowMark.transform.parent=panel.transform;
				arrowMark.transform.localScale=new Vector3(1,1,1);
				arrowMark.transform.localPosition=new Vector3(-100,-224,0);
				arrowMark.transform.localRotation=Quaternion.Euler(0,0,180);
			}
		}
		//指マーク左端まで移動・カタパルト回転
		if(anime3On){
			handMark.transform.localPosition=Vector3.Lerp(new Vector3(24,-310,0), new Vector3(-20,-310,0), timer);
			//カタパルト回転
			catapaltObject.transform.rotation=Quaternion.Lerp(Quaternion.Euler(0, 0, 0), Quaternion.Euler(0, -45, 0), timer);
			timer+=Time.deltaTime;

			if(timer>1){
				anime3On=false;

				anime4On=true;
				timer=0;
				// For each sweep direction the arrow jumps to that side and flips to point the
				// same way.
				arrowMark.transform.localPosition=new Vector3(97,-224,0);
				arrowMark.transform.localRotation=Quaternion.Euler(0,0,0);
			}
		}
		//指マーク右端まで移動・カタパルト回転
		if(anime4On){
			handMark.transform.localPosition=Vector3.Lerp(new Vector3(-20,-310,0), new Vector3(68,-310,0), timer);
			catapaltObject.transform.rotation=Quaternion.Lerp(Quaternion.Euler(0,-45, 0), Quaternion.Euler(0, 45, 0), timer);
			timer+=Time.deltaTime*0.5f;

			if(timer>1){
				anime4On=false;

				anime5On=true;
				timer=0;
				arrowMark.transform.localPosition=new Vector3(-100,-224,0);
				arrowMark.transform.localRotation=Quaternion.Euler(0,0,180);
			}
		}
		//指マーク左端まで移動・カタパルト回転
		if(anime5On){
			handMark.transform.localPosition=Vector3.Lerp(new Vector3(68,-310,0), new Vector3(-20,-310,0), timer);
			catapaltObject.transform.rotation=Quaternion.Lerp(Quaternion.Euler(0, 45, 0), Quaternion.Euler(0, -45, 0), timer);
			timer+=Time.deltaTime*0.5f;

			if(timer>1){
				anime5On=false;

				anime4On=true;
				timer=0;
				arrowMark.transform.localPosition=new Vector3(97,-224,0);
				arrowMark.transform.localRotation=Quaternion.Euler(0,0,0);
			}
		}
	}
	/// <summary>
	/// One cycle is a one-second wait, a 1.25-second shot and a two-second pause, about 4.25
	/// seconds in all, and then it repeats.
	/// </summary>
	public virtual void  Page5AnimeProc (){
		//カタパルト待ち
		if(anime1On){
			timer+=Time.deltaTime;
			// At launch the bomb is spawned at z -16, just ahead of the catapult at z -17.
			// Velocity and the meter go back to 0, energy is shown dropping from 10 to 9, and the
			// energy effect plays.
			if(timer>1){
				anime1On=false;

				//ボムのオブジェクト生成
				tutorialBomb=(GameObject)Instantiate(bombPrefab,
					new Vector3(26, 0.75f, -16),
					Quaternion.Euler(270, 180, 0));
				//初速度とパワーメータを0に
				StaticVar.initialVelocity=0;
				powerMeterObject.gameObject.SendMessage("SetPower",SendMessageOptions.DontRequireReceiver);

				//エネルギーを1減らす
				StaticVar.energy=9;
				StaticVar.bombEnergy=0;

				//エネルギーオブジェクト表示
				energyObject.gameObject.SendMessage("SetEnergy",SendMessageOptions.DontRequireReceiver);
				//エネルギーエフェクトオブジェクト表示
				effectController.EnergyEffect(new Vector3(23.6f,2,-19.2f));

				timer=0;
				anime2On=true;
			}
		}
		//発射・指マーク移動
		if(anime2On){
			handMark.transform.localPosition=Vector3.Lerp(new Vector3(24,-300,0), new Vector3(40,-270,0), timer);
			// The bomb moves from z -16 to -9, the robo's z, while spinning -360 degrees per
			// second about x. With the 0.8 step factor the flight lasts 1.25 seconds. The bomb has
			// no parent, so its localPosition is its world position.
			tutorialBomb.transform.localPosition=Vector3.Lerp(new Vector3(26, 0.75f, -16), new Vector3(26, 0.75f, -9), timer);
			//ボムを回転させる
			tutorialBomb.transform.Rotate(Vector3.right*-360*Time.deltaTime);

			timer+=Time.deltaTime*0.8f;
			if(timer>1){
				anime2On=false;

				// When the bomb reaches the robo, both are removed and the two explosion effects
				// play at the robo's position.
				Destroy(tutorialRobo);
				Destroy(tutorialBomb);


				effectController.ExplosionBomb(new Vector3(26,0.75f,-9));
				effectController.ExplosionRobo(new Vector3(26,0.75f,-9));

				timer=0;
				anime3On=true;
			}
		}
		//ロボ倒れた後の処理
		if(anime3On){
			timer+=Time.deltaTime;
			// After two seconds the state before the shot is rebuilt: the hand goes back, velocity
			// returns to 30, the robo respawns, energy is 10 and bombEnergy is 1. This matches
			// what Page5SetProc left, so phase 1 can start over.
			if(timer>2){
				anime3On=false;

				//指マーク移動
				handMark.transform.localPosition=new Vector3(24,-300,0);
				//カタパルト発射パワー指定
				StaticVar.initialVelocity=30;
				powerMeterObject.gameObject.SendMessage("SetPower",SendMessageOptions.DontRequireReceiver);

				//ロボ表示
				tutorialRobo=(GameObject)Instantiate(roboPrefab,
					new Vector3(26, 0.75f, -9),
					Quaternion.Euler(270, 180, 0));

				//エネルギーを戻しておく
				StaticVar.energy=10;
				StaticVar.bombEnergy=1;
				energyObject.gameObject.SendMessage("SetEnergy",SendMessageOptions.DontRequireReceiver);

				timer=0;
				anime1On=true;
			}
		}
	}
	public virtual void  Main (){}
}
