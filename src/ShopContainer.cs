/*
 * A shop panel component that wires itself to scene objects on wake, shows an item tab and a coin
 * tab inside a scroll view, and routes goods-button presses to modal boards. Each tab redraw
 * spawns goods prefabs under the scroll view; InitMenuProc has to run first so the old rows are
 * destroyed by tag. Pressing a goods button stores a number in goodsNo and opens an exchange or
 * confirm board under Panel2. While that board is open, confiOn is set and the close button's
 * collider is off, until a Yes, No or Nomark handler destroys the board. The exchange Yes handler
 * spends coins, writes shared static state and PlayerPrefs, and redraws the item list. Coin goods
 * start a store purchase when the network is reachable.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ShopContainer : MonoBehaviour {

	/// <summary>
	/// Loop counter kept as a field and reused by InitMenuProc and OnTrialButton.
	/// </summary>
	private int i;
	/// <summary>
	/// Set by OnTrialButton to the number of unlock flags among entries 0 to 6 that are not "0".
	/// </summary>
	private int openBombCount;
	/// <summary>
	/// Holds the result of the tag search in InitMenuProc so each entry can be destroyed.
	/// </summary>
	private GameObject[] delObject;
	
	/// <summary>
	/// Parent for every goods row; its local position and the panel's clip offset are reset on each
	/// redraw.
	/// </summary>
	private GameObject scrollViewObject;
	private UIPanel scrollViewPanel;
	
	/// <summary>
	/// Each goods item has a Japanese prefab and an ENG prefab; the language test picks between the
	/// pair.
	/// </summary>
	public GameObject goodsBomb5Prefab;
	public GameObject goodsLaserSightPrefab;
	public GameObject goodsJewelUpPrefab;
	public GameObject goodsEnergyUpPrefab;
	public GameObject goodsInfiniteEnergyPrefab;
	public GameObject goodsRapidFireBombPrefab;
	public GameObject goodsPinPointBombPrefab;
	public GameObject goodsCoin100Prefab;
	public GameObject goodsCoin550Prefab;
	public GameObject goodsCoin1400Prefab;

	public GameObject goodsBomb5ENGPrefab;
	public GameObject goodsLaserSightENGPrefab;
	public GameObject goodsJewelUpENGPrefab;
	public GameObject goodsEnergyUpENGPrefab;
	public GameObject goodsInfiniteEnergyENGPrefab;
	public GameObject goodsRapidFireBombENGPrefab;
	public GameObject goodsPinPointBombENGPrefab;
	public GameObject goodsCoin100ENGPrefab;
	public GameObject goodsCoin550ENGPrefab;
	public GameObject goodsCoin1400ENGPrefab;

	/// <summary>
	/// The two board prefabs are spawned under Panel2 rather than under this shop.
	/// </summary>
	public GameObject itemConfiBoardPrefab;
	public GameObject itemExchangeBoardPrefab;
	public GameObject buyCoinButtonPrefab;
	public GameObject closeButtonPrefab;
	public GameObject shopSTLButtonPrefab;
	
	/// <summary>
	/// Only one board of each kind is tracked, which is enough because confiOn blocks opening a
	/// second board while one is shown.
	/// </summary>
	private GameObject itemConfiBoard;
	private GameObject itemExchangeBoard;
	private GameObject buyCoinButton;
	
	private GameObject panel2;
	private GameObject closeButton;
	private GameObject shopSTLButton;

	/// <summary>
	/// The coin-tab sprite and labels are assigned only when payments are allowed, so every use of
	/// them sits behind the same canMakePayments test.
	/// </summary>
	private UISprite buyItemButtonBG;
	private UISprite buyCoinButtonBG;
	private UILabel buyItemButtonLabel;
	private UILabel buyItemButtonLabelENG;
	private UILabel buyCoinButtonLabel;
	private UILabel buyCoinButtonLabelENG;
	
	//Itemが表示されている時はTrue
	private bool dispBuyItemOn;
	
	private MessageController messageController;
	private BGMController bgmController;
	private UILabel coinLabel;
	/// <summary>
	/// Goods number for the pressed button: 1 and 5 go to the exchange board, 6 to 10 go to the
	/// confirm board. OnTrialButton and OnItemExchangeYesButton read it later, so it has to stay
	/// unchanged while a board is open.
	/// </summary>
	private int goodsNo;
	/// <summary>
	/// Y position of the next item row; it starts at 90 and drops by 100 for each row placed.
	/// </summary>
	private float goodsPosY;
	/// <summary>
	/// True while a board is shown; every button handler except the board-closing ones checks it
	/// first.
	/// </summary>
	private bool confiOn;
	
	/// <summary>
	/// All lookups go by object name or path, so these scene objects must exist before the shop
	/// wakes.
	/// </summary>
	public virtual void Awake () {
		//初期化
		panel2 = GameObject.Find("Panel2");
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent("MessageController");
		bgmController =  (BGMController)GameObject.Find("BGMController").GetComponent("BGMController");
		
		buyItemButtonBG = (UISprite)transform.FindChild("BuyItemButton/BG").gameObject.GetComponent("UISprite");
		buyItemButtonLabel = (UILabel)transform.FindChild("BuyItemButton/Label").gameObject.GetComponent("UILabel");
		buyItemButtonLabelENG = (UILabel)transform.FindChild("BuyItemButton/LabelENG").gameObject.GetComponent("UILabel");
		
		// For ENG, the Japanese label is blanked and the ENG label is filled in; any other
		// language keeps the text from the prefab.
		if(StaticVar.language == "ENG"){
			buyItemButtonLabel.text = string.Empty;
			buyItemButtonLabelENG.text = "Items";
		}
		
		scrollViewObject = transform.FindChild("Scroll View").gameObject;
		scrollViewPanel = (UIPanel)scrollViewObject.GetComponent("UIPanel");
		
		//coinCounとはStageSelect上部に表示されるコイン総数
		if(Application.loadedLevelName == "GamePlay")
			coinLabel = (UILabel)GameObject.Find("UI Root/Camera/Panel/TopInfo/CoinCount").GetComponent("UILabel");
		else if(Application.loadedLevelName == "StageSelect")
			coinLabel = (UILabel)GameObject.Find("UI Root/Camera/Panel1/CoinWidget/CoinLabel").GetComponent("UILabel");

		//アプリ内課金可能ならばコイン購入ボタンを表示
		if(StaticVar.canMakePayments){
			// The button is reparented to this shop and its scale reset to 1, so the local
			// position (92, 82) is measured from the shop.
			buyCoinButton = (GameObject)Instantiate(buyCoinButtonPrefab, transform.position, transform.rotation);
			buyCoinButton.transform.parent = transform;
			buyCoinButton.transform.localScale = new Vector3 (1, 1, 1);
			buyCoinButton.transform.localPosition = new Vector3(92, 82, 0);
	
			// The coin-tab parts can only be found after the button is instantiated, because they
			// are children of that instance.
			buyCoinButtonBG = (UISprite)buyCoinButton.transform.FindChild("BG").gameObject.GetComponent("UISprite");
			buyCoinButtonLabel = (UILabel)buyCoinButton.transform.FindChild("Label").gameObject.GetComponent("UILabel");
			buyCoinButtonLabelENG = (UILabel)buyCoinButton.transform.FindChild("LabelENG").gameObject.GetComponent("UILabel");
			
			if(StaticVar.language == "ENG"){
				buyCoinButtonLabel.text = string.Empty;
				buyCoinButtonLabelENG.text = "Coins";
			}
		}
		
		// The close button is always created; the board handlers switch its collider off and back
		// on.
		closeButton = Instantiate(closeButtonPrefab) as GameObject;
		closeButton.transform.parent = transform;
		closeButton.transform.localScale = new Vector3 (1, 1, 1);
		closeButton.transform.localPosition = new Vector3(0, -302, 0);
		
		confiOn = false;

	}

	
	/// <summary>
	/// Entry points that set the tab flag and draw without clearing first, so they suit a shop that
	/// has no rows yet.
	/// </summary>
	public virtual void OpenItemShop(){
		dispBuyItemOn = true;
		DispItemMenu ();
	}

	public virtual void OpenCoinShop(){
		dispBuyItemOn = false;
		DispCoinMenu ();
	}
	
	/// <summary>
	/// The new playStatus depends on the scene first and the old status second. StageSelect always
	/// gives "Menu". Otherwise "MShop" becomes "MFail" and any other status becomes "Menu".
	/// MenuButtonWidget is told only when shopDirectOn is true. Destroying this object also removes
	/// the buttons parented to it.
	/// </summary>
	public virtual void OnCloseButton () {
		//確認ボード表示中は無効
		if(!confiOn){
			if(Application.loadedLevelName == "StageSelect"){
				StaticVar.playStatus = "Menu";
				if(StaticVar.shopDirectOn == true){//ショップをメニューからタッチで開いた場合
					//StageSelectのMenuButtonWidgetから呼ばれていた場合
					GameObject.Find("MenuButtonWidget").SendMessage("ReturnOn", SendMessageOptions.DontRequireReceiver);	
				}	
			}
			else if(StaticVar.playStatus == "MShop"){
				StaticVar.playStatus = "MFail";		
			}
			else{
				StaticVar.playStatus = "Menu";	
				if(StaticVar.shopDirectOn == true){//ショップをメニューからタッチで開いた場合
					//GamePlay中に呼ばれていた場合
					GameObject.Find("MenuButtonWidget").SendMessage("ReturnOn", SendMessageOptions.DontRequireReceiver);	
				}
			}		
			
			Destroy (this.gameObject);	
		}

	}
	
	
	/// <summary>
	/// Works only while the coin tab is shown. Without the dispBuyItemOn test, a repeat press would
	/// stack a second set of rows on top of the first.
	/// </summary>
	public virtual void BuyItemButtonOn () {
		//確認ボード表示中と、Item表示中の場合は無効
		if(!confiOn && !(dispBuyItemOn)){
			//Itemの表示をON (もともと表示されていたCoinはOFF)
			dispBuyItemOn = true;
			
			//メニュー初期化
			InitMenuProc ();
			
			//アイテム一覧表示
			DispItemMenu ();
		}
	}
	
	/// <summary>
	/// Mirror of BuyItemButtonOn: works only while the item tab is shown.
	/// </summary>
	public virtual void BuyCoinButtonOn () {
		//確認ボード表示中と、Coin表示中の場合は無効
		if(!confiOn && dispBuyItemOn){
			//Itemの表示をOFF
			dispBuyItemOn = false;
			
			//メニュー初期化
			InitMenuProc ();
			
			//コイン一覧表示
			DispCoinMenu ();
		}
	}	
	
	/// <summary>
	/// The tag search covers every active object tagged "List" in the scene, not only this shop's
	/// children. Destroy takes effect at the end of the frame, so rows spawned right afterwards by
	/// the draw methods do not collide with the old ones in the search.
	/// </summary>
	public virtual void InitMenuProc (){
		delObject = GameObject.FindGameObjectsWithTag("List");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject[i]);
		
		if(shopSTLButton != null) Destroy (shopSTLButton);
	}
	
	/// <summary>
	/// Example of the layout: with both optional goods listed, rows sit at y 90, -10, -110, -210,
	/// -310, -410 and -510. With neither listed, JewelUp starts at 90.
	/// </summary>
	public virtual void DispItemMenu (){
		GameObject goodsObject = null;
		
		//この2行はメニュー画面から開いた時とSendMessage()から呼ばれた時の位置合わせ用
		scrollViewObject.transform.localPosition = new Vector3(0, -86, 0); 
		scrollViewPanel.clipOffset = new Vector2(0,0);
		
		// The active tab gets the bright colour and a white label, and the inactive tab the dark
		// colour and a grey label; DispCoinMenu swaps the same pair.
		buyItemButtonBG.color = new Color32((byte)66, (byte)242, (byte)89, (byte)255);
		// Only "JPN" colours the Japanese label; every other language colours the ENG label.
		if(StaticVar.language == "JPN") buyItemButtonLabel.color = Color.white;	
		else buyItemButtonLabelENG.color = Color.white;	
		
		if(StaticVar.canMakePayments){
			buyCoinButtonBG.color = new Color32((byte)23, (byte)86, (byte)32, (byte)255);
			if(StaticVar.language == "JPN") buyCoinButtonLabel.color = Color.grey;
			else buyCoinButtonLabelENG.color = Color.grey;
		}
		
		goodsPosY = 90;
		
		//5層分連なり弾
		if(StaticVar.trialBomb5 == 1 || StaticVar.trialBomb5 == 2){ //既に使用可能な場合もお試しが残っている場合はお試しを表示
			if(StaticVar.language == "JPN") goodsObject = (GameObject)Instantiate(goodsBomb5Prefab, transform.position, transform.rotation);
			else goodsObject = (GameObject)Instantiate(goodsBomb5ENGPrefab, transform.position, transform.rotation);
			goodsObject.transform.parent = scrollViewObject.transform;
			goodsObject.transform.localScale = new Vector3 (1, 1, 1);
			goodsObject.transform.localPosition = new Vector3(0, goodsPosY, 0);
			goodsPosY -= 100;	
		}
		else if(StaticVar.unlockBombData[4] == "0"){ //使用出来なければ購入可能	
			if(StaticVar.language == "JPN") goodsObject = (GameObject)Instantiate(goodsBomb5Prefab, transform.position, transform.rotation);
			else goodsObject = (GameObject)Instantiate(goodsBomb5ENGPrefab, transform.position, transform.rotation);
			goodsObject.transform.parent = scrollViewObject.transform;
			goodsObject.transform.localScale = new Vector3 (1, 1, 1);
			goodsObject.transform.localPosition = new Vector3(0, goodsPosY, 0);
			goodsPosY -= 100;	
		}
		
		//レーザーサイト
		if(StaticVar.trialLaserSight == 1){ //お試し中の場合はお試しを表示
			if(StaticVar.language == "JPN") goodsObject = (GameObject)Instantiate(goodsLaserSightPrefab, transform.position, transform.rotation);
			else goodsObject = (GameObject)Instantiate(goodsLaserSightENGPrefab, transform.position, transform.rotation);
			goodsObject.transform.parent = scrollViewObject.transform;
			goodsObject.transform.localScale = new Vector3 (1, 1, 1);
			goodsObject.transform.localPosition = new Vector3(0, goodsPosY, 0);
			goodsPosY -= 100;	
		}
		else if(StaticVar.laserSight == 0){ //使用出来なければ購入可能
			if(StaticVar.language == "JPN") goodsObject = (GameObject)Instantiate(goodsLaserSightPrefab, transform.position, transform.rotation);
			else goodsObject = (GameObject)Instantiate(goodsLaserSightENGPrefab, transform.position, transform.rotation);
			goodsObject.transform.parent = scrollViewObject.transform;
			goodsObject.transform.localScale = new Vector3 (1, 1, 1);
			goodsObject.transform.localPosition = new Vector3(0, goodsPosY, 0);
			goodsPosY -= 100;	
		}	
		
		//上級お宝レンジUP
		if(StaticVar.language == "JPN") goodsObject = (GameObject)Instantiate(goodsJewelUpPrefab, transform.position, transform.rotation);
		else goodsObject = (GameObject)Instantiate(goodsJewelUpENGPrefab, transform.position, transform.rotation);
		goodsObject.transform.parent = scrollViewObject.transform;
		goodsObject.transform.localScale = new Vector3 (1, 1, 1);
		goodsObject.transform.localPosition = new Vector3(0, goodsPosY, 0);
		goodsPosY -= 100;		
		
		//MAXエネルギー量UP
		if(StaticVar.language == "JPN") goodsObject = (GameObject)Instantiate(goodsEnergyUpPrefab, transform.position, transform.rotation);
		else goodsObject = (GameObject)Instantiate(goodsEnergyUpENGPrefab, transform.position, transform.rotation);
		goodsObject.transform.parent = scrollViewObject.transform;
		goodsObject.transform.localScale = new Vector3 (1, 1, 1);
		goodsObject.transform.localPosition = new Vector3(0, goodsPosY, 0);
		goodsPosY -= 100;	
		
		//エネルギー無限UP
		if(StaticVar.language == "JPN") goodsObject = (GameObject)Instantiate(goodsInfiniteEnergyPrefab, transform.position, transform.rotation);
		else goodsObject = (GameObject)Instantiate(goodsInfiniteEnergyENGPrefab, transform.position, transform.rotation);
		goodsObject.transform.parent = scrollViewObject.transform;
		goodsObject.transform.localScale = new Vector3 (1, 1, 1);
		goodsObject.transform.localPosition = new Vector3(0, goodsPosY, 0);
		goodsPosY -= 100;
		
		//超連射バクダン
		if(StaticVar.language == "JPN") goodsObject = (GameObject)Instantiate(goodsRapidFireBombPrefab, transform.position, transform.rotation);
		else goodsObject = (GameObject)Instantiate(goodsRapidFireBombENGPrefab, transform.position, transform.rotation);
		goodsObject.transform.parent = scrollViewObject.transform;
		goodsObject.transform.localScale = new Vector3 (1, 1, 1);
		goodsObject.transform.localPosition = new Vector3(0, goodsPosY, 0);
		goodsPosY -= 100;	
		
		//超ピンポイントバクダン
		if(StaticVar.language == "JPN") goodsObject = (GameObject)Instantiate(goodsPinPointBombPrefab, transform.position, transform.rotation);
		else goodsObject = (GameObject)Instantiate(goodsPinPointBombENGPrefab, transform.position, transform.rotation);
		goodsObject.transform.parent = scrollViewObject.transform;
		goodsObject.transform.localScale = new Vector3 (1, 1, 1);
		goodsObject.transform.localPosition = new Vector3(0, goodsPosY, 0);
		goodsPosY -= 100;	
	}
	
	/// <summary>
	/// Does nothing at all when payments are unavailable, because the coin-tab parts were never
	/// assigned. The three rows use fixed y values 100, 20 and -60, 80 apart, and do not use
	/// goodsPosY.
	/// </summary>
	public virtual void DispCoinMenu (){
		GameObject goodsObject = null;
		UILabel Coin100Price = null;
		UILabel Coin550Price = null;
		UILabel Coin1400Price = null;
		
		if(StaticVar.canMakePayments){
			scrollViewObject.transform.localPosition = new Vector3(0, -86, 0);
			scrollViewPanel.clipOffset = new Vector2(0,0);
			
			buyItemButtonBG.color = new Color32((byte)23, (byte)86, (byte)32, (byte)255);
			if(StaticVar.language == "JPN") buyItemButtonLabel.color = Color.grey;		
			else buyItemButtonLabelENG.color = Color.grey;	
			
			buyCoinButtonBG.color = new Color32((byte)66, (byte)242, (byte)89, (byte)255);
			if(StaticVar.language == "JPN") buyCoinButtonLabel.color = Color.white; 
			else buyCoinButtonLabelENG.color = Color.white; 
			
			if(StaticVar.language == "JPN") goodsObject = (GameObject)Instantiate(goodsCoin100Prefab, transform.position, transform.rotation);
			else goodsObject = (GameObject)Instantiate(goodsCoin100ENGPrefab, transform.position, transform.rotation);
			goodsObject.transform.parent = scrollViewObject.transform;
			goodsObject.transform.localScale = new Vector3 (1, 1, 1);
			goodsObject.transform.localPosition = new Vector3(0, 100, 0);			
			// Each row's child "Price" label shows the price string held in StaticVar, instead of
			// text built into the prefab.
			Coin100Price = (UILabel)goodsObject.transform.Find("Price").GetComponent("UILabel");
			Coin100Price.text = StaticVar.priceCoin100;
			
			if(StaticVar.language == "JPN") goodsObject = (GameObject)Instantiate(goodsCoin550Prefab, transform.position, transform.rotation);
			else goodsObject = (GameObject)Instantiate(goodsCoin550ENGPrefab, transform.position, transform.rotation);
			goodsObject.transform.parent = scrollViewObject.transform;
			goodsObject.transform.localScale = new Vector3 (1, 1, 1);
			goodsObject.transform.localPosition = new Vector3(0, 20, 0);			
			Coin550Price = (UILabel)goodsObject.transform.Find("Price").GetComponent("UILabel");
			Coin550Price.text = StaticVar.priceCoin550;
			
			if(StaticVar.language == "JPN") goodsObject = (GameObject)Instantiate(goodsCoin1400Prefab, transform.position, transform.rotation);
			else goodsObject = (GameObject)Instantiate(goodsCoin1400ENGPrefab, transform.position, transform.rotation);
			goodsObject.transform.parent = scrollViewObject.transform;
			goodsObject.transform.localScale = new Vector3 (1, 1, 1);
			goodsObject.transform.localPosition = new Vector3(0, -60, 0);				
			Coin1400Price = (UILabel)goodsObject.transform.Find("Price").GetComponent("UILabel");
			Coin1400Price.text = StaticVar.priceCoin1400;
			
			// The extra button exists only for JPN; InitMenuProc destroys it when the tab changes.
			if(StaticVar.language == "JPN"){
				shopSTLButton = Instantiate(shopSTLButtonPrefab) as GameObject;
				shopSTLButton.transform.parent = transform;
				shopSTLButton.transform.localScale = new Vector3 (1, 1, 1);
				shopSTLButton.transform.localPosition = new Vector3(0, -250, 0);	
			}
		}		
	}
	
	/// <summary>
	/// Goods 1 and 5 open the exchange board, which also offers a trial through OnTrialButton.
	/// </summary>
	public virtual void OnButtonBomb5 () {
		if(!confiOn){
			goodsNo = 1;	
			DispItemExchangeBoard();
		}
	}
	
	public virtual void OnButtonLaserSight () {
		if(!confiOn){
			goodsNo = 5;
			DispItemExchangeBoard();
		}
	}
	
	/// <summary>
	/// Goods 6 to 10 open the confirm board; OnItemConfiNomarkButton is the only handler here that
	/// closes it.
	/// </summary>
	public virtual void OnButtonJewelUp () {
		if(!confiOn){//確認中は操作ができない
			goodsNo = 6;	
			DispItemConfiBoard();
		}
	}	
	
	public virtual void OnButtonEnergyUp () {
		if(!confiOn){
			goodsNo = 7;	
			DispItemConfiBoard();
		}
	}		
	
	public virtual void OnButtonInfiniteEnergy () {
		if(!confiOn){
			goodsNo = 8;	
			DispItemConfiBoard();
		}
	}
	
	public virtual void OnButtonRapidFireBomb () {
		if(!confiOn){
			goodsNo = 9;	
			DispItemConfiBoard();
		}
	}
	
	public virtual void OnButtonPinPointBomb () {
		if(!confiOn){
			goodsNo = 10;	
			DispItemConfiBoard();
		}
	}
	
	/// <summary>
	/// With no reachability, network error message 1 is shown and nothing is bought. Otherwise the
	/// product id is recorded in shared state and the purchase request goes to the billing plugin;
	/// coins are not added in this method.
	/// </summary>
	public virtual void OnButtonCoin100 () {
		if(!confiOn){//確認中は操作ができない
			if (Application.internetReachability == NetworkReachability.NotReachable) {
        		messageController.DispNetworkErrorMessage(1); 	
			}
			else{
				StaticVar.googleProductId = "bakurobo.coin100a";
				Prime31.GoogleIAB.purchaseProduct(StaticVar.googleProductId);
			}
		}
		
	}
	
	public virtual void OnButtonCoin550 () {
		if(!confiOn){//確認中は操作ができない
			if (Application.internetReachability == NetworkReachability.NotReachable) {
        		messageController.DispNetworkErrorMessage(1); 	
			}
			else{
				StaticVar.googleProductId = "bakurobo.coin550a";
				Prime31.GoogleIAB.purchaseProduct(StaticVar.googleProductId);	
			}
		}
		
	}
	
	public virtual void OnButtonCoin1400 () {
		if(!confiOn){//確認中は操作ができない
			if (Application.internetReachability == NetworkReachability.NotReachable) {
        		messageController.DispNetworkErrorMessage(1); 	
			}
			else{
				StaticVar.googleProductId = "bakurobo.coin1400a";
				Prime31.GoogleIAB.purchaseProduct(StaticVar.googleProductId);
			}
		}
		
	}
	
	//------------
	public virtual void DispItemExchangeBoard () {
		// Setting confiOn first blocks every other shop button, and turning off the close collider
		// stops the shop from being destroyed under the board.
		confiOn = true;
		//閉じるボタンをOFF
		((Collider)closeButton.GetComponent( typeof( Collider ) )).enabled = false;
		//ExchangeBoardの生成
		itemExchangeBoard = Instantiate(itemExchangeBoardPrefab) as GameObject;
		// The board is parented to Panel2, so destroying the shop does not remove it; the Yes, No
		// and Nomark handlers destroy it.
		itemExchangeBoard.transform.parent = panel2.transform;
		itemExchangeBoard.transform.localScale = new Vector3 (1, 1, 1);
		
		// The board sits at y 26 in GamePlay and at 0 in other scenes.
		if(Application.loadedLevelName == "GamePlay") itemExchangeBoard.transform.localPosition = new Vector3(0, 26, 0);	
		else itemExchangeBoard.transform.localPosition = new Vector3(0, 0, 0);	
		
		//ExchangeBoardに商品番号を渡す
		itemExchangeBoard.SendMessage("DispInitProc", goodsNo, SendMessageOptions.DontRequireReceiver);
	}
	
	//トライアルボタンは選択時点で使用可能に
	public virtual void OnTrialButton () {		
		// Leaves confiOn and the board as they are, so a Yes, No or Nomark handler must still
		// close the board. Goods numbers other than 1 and 5 do nothing here.
		switch(goodsNo){
				case 1: //連続発射バクダン
					// SaveBombData runs after trialBomb5 is set to 1, so the achievement checks
					// inside it are skipped for a trial unlock.
					StaticVar.trialBomb5 = 1;
					PlayerPrefs.SetInt("TrialBomb5", StaticVar.trialBomb5);
					PlayerPrefs.Save();
					
		      		StaticVar.unlockBombData[4] = "1";
					SaveBombData();
					
					//ヘルプチップ（Accesable → Equip)
					if(StaticVar.helpTipsDataTbl[1] == 0){
						// Example: if only entry 0 was unlocked before, the new entry 4 makes the
						// count 2. That is more than 1, so help tip 1 is flagged and helpTipsOn is
						// raised. This happens only once, while tip 1 is still 0.
						openBombCount = 0;
						for(i=0; i<7; i++){
							if(StaticVar.unlockBombData[i] != "0"){
								openBombCount++;	
							}
						}
						if(openBombCount > 1){
		         			StaticVar.helpTipsDataTbl[1] = 1;
						 	StaticVar.helpTipsOn = true;
						}
					}
				break;

				case 5: //レーザーサイト
					StaticVar.trialLaserSight = 1;
					PlayerPrefs.SetInt("TrialLaserSight", StaticVar.trialLaserSight);
				
					// Both laser values are written before a single Save, so they are stored
					// together.
					StaticVar.laserSight = 2;
					PlayerPrefs.SetInt("LaserSight", StaticVar.laserSight);
					
					PlayerPrefs.Save();

					// The catapult object in the scene is told to equip only during GamePlay; no
					// receiver is required.
					if(Application.loadedLevelName == "GamePlay")
						GameObject.FindWithTag("Catapalt").SendMessage("EquipLaserSight", SendMessageOptions.DontRequireReceiver);
				break;
		}	
	}
		
	public virtual void OnItemExchangeYesButton () {
		//ExchangeBoardを削除
		Destroy(itemExchangeBoard);
			
		//確認中は操作ができない状態から復帰
		confiOn = false;
		//閉じるボタンをON
		((Collider)closeButton.GetComponent( typeof( Collider ) )).enabled = true;
		
		// The board is already closed before the switch runs, so an unknown goodsNo just closes
		// the board.
		switch(goodsNo){
				case 1: //連続発射バクダン
					// Goods 1 costs 200 coins. Coins are subtracted first, and UpdateDispCoin then
					// refreshes the label and saves the count.
					StaticCoin.SubtractCoin(200);
					UpdateDispCoin();
					StaticVar.unlockBombData[4] = "1";
					// SaveBombData runs while trialBomb5 is still 1 or 2 after a trial, so in that
					// case the achievement checks are skipped. They run when no trial was taken.
					SaveBombData ();
					
					messageController.DispGetBombMessage(5);
					
					if(StaticVar.trialBomb5 == 1 || StaticVar.trialBomb5 == 2){ //お試しボタン押下後にアンロックされた場合と、お試し券が残っている場合はPrefsを書き換える （お試し券アンロックの場合はお試し券アンロック後に押下)
						// State 3 marks the goods as bought. Together with flag 4 being "1", the
						// redraw then leaves the Bomb5 row out.
						StaticVar.trialBomb5 = 3; //購入状態にする
						PlayerPrefs.SetInt("TrialBomb5", StaticVar.trialBomb5);
						PlayerPrefs.Save();
					}
					
					//メニューを再描画
					InitMenuProc ();
					DispItemMenu ();
				break;

				case 5: //レーザーサイト
					// Goods 5 costs 150 coins. laserSight 2 and a trial state moved from 1 to 2
					// together hide the laser row on redraw.
					StaticCoin.SubtractCoin(150);
					UpdateDispCoin();
					
					StaticVar.laserSight = 2;
					PlayerPrefs.SetInt("LaserSight", StaticVar.laserSight);
					PlayerPrefs.Save();
					
					if(StaticVar.trialLaserSight == 1){
						StaticVar.trialLaserSight = 2;
						PlayerPrefs.SetInt("TrialLaserSight", StaticVar.trialLaserSight);
						PlayerPrefs.Save();
					}
					
					//メニューを再描画
					InitMenuProc ();
					DispItemMenu ();
					
					if(Application.loadedLevelName == "GamePlay")
						GameObject.FindWithTag("Catapalt").SendMessage("EquipLaserSight", SendMessageOptions.DontRequireReceiver);
				break;
		
		}
	}
		
	/// <summary>
	/// The No and Nomark handlers only close the board and restore input; nothing is bought.
	/// </summary>
	public virtual void OnItemExchangeNoButton () {
		//ExchangeBoardを削除
		Destroy(itemExchangeBoard);
		
		//確認中は操作ができない状態から復帰
		confiOn = false;
		//閉じるボタンをON
		((Collider)closeButton.GetComponent( typeof( Collider ) )).enabled = true;

	}
	
	public virtual void OnItemExchangeNomarkButton () {
		//ExchangeBoardを削除
		Destroy(itemExchangeBoard);
		
		//確認中は操作ができない状態から復帰
		confiOn = false;
		//閉じるボタンをON
		((Collider)closeButton.GetComponent( typeof( Collider ) )).enabled = true;
	}
	
	public virtual void UpdateDispCoin () {
		// The label text comes from StaticCoin.TotalCoin, while the value saved under "Coin" is
		// StaticVar.coinCount.
		coinLabel.text = "" + StaticCoin.TotalCoin();
		PlayerPrefs.SetInt("Coin", StaticVar.coinCount);	
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Joins unlock flags 0 to 6 into one string under "Bomb". For example, the flags
	/// "1","0","0","0","1","0","0" are saved as "1000100". The two achievement messages go to
	/// AchievController only when trialBomb5 is neither 1 nor 2.
	/// </summary>
	public virtual void SaveBombData () {
		string unlockText = null;
		
		unlockText = StaticVar.unlockBombData[0];
		unlockText += StaticVar.unlockBombData[1];
		unlockText += StaticVar.unlockBombData[2];
		unlockText += StaticVar.unlockBombData[3];
		unlockText += StaticVar.unlockBombData[4];
		unlockText += StaticVar.unlockBombData[5];
		unlockText += StaticVar.unlockBombData[6];
		PlayerPrefs.SetString("Bomb", unlockText);
	
		PlayerPrefs.Save();	
		
		//トライアルではなくてアンロックだった場合の実績チェック
		if(StaticVar.trialBomb5 != 1 && StaticVar.trialBomb5 != 2){
			GameObject.Find("AchievController").SendMessage("AchievCheckBombCollect", SendMessageOptions.DontRequireReceiver);
			GameObject.Find("AchievController").SendMessage("BombCompAchievCheck", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void DispItemConfiBoard () {
		// Same modal pattern as the exchange board: set confiOn, turn off the close collider, then
		// spawn the board under Panel2.
		confiOn = true;
		//閉じるボタンをOFF
		((Collider)closeButton.GetComponent( typeof( Collider ) )).enabled = false;
		//ConfiBoardの生成
		itemConfiBoard = Instantiate(itemConfiBoardPrefab) as GameObject;
		itemConfiBoard.transform.parent = panel2.transform;
		itemConfiBoard.transform.localScale = new Vector3 (1, 1, 1);
		
		// The confirm board sits at y 18 in GamePlay and at -10 in other scenes.
		if(Application.loadedLevelName == "GamePlay") itemConfiBoard.transform.localPosition = new Vector3(0, 18, 0);	
		else itemConfiBoard.transform.localPosition = new Vector3(0, -10, 0);	
		
		//ConfiBoardに商品番号を渡す
		itemConfiBoard.SendMessage("DispInitProc", goodsNo, SendMessageOptions.DontRequireReceiver);
	}	

	/// <summary>
	/// Closes the confirm board and turns the shop's buttons and the close collider back on.
	/// </summary>
	public virtual void OnItemConfiNomarkButton () {
		//ConfiBoardを削除
		Destroy(itemConfiBoard);
		
		//確認中は操作ができない状態から復帰
		confiOn = false;
		//閉じるボタンをON
		((Collider)closeButton.GetComponent( typeof( Collider ) )).enabled = true;
	}
}
