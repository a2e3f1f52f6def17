/*
 * Builds and removes the overlay UI for items, coins, rankings, pass codes and tutorial help. Each
 * piece is spawned from a prefab and parented under panel, panel1 or panel2. Most Disp methods
 * create their object only when the field holding it tests null, so repeated calls reuse what is
 * already shown, and the matching Delete or End methods destroy it. Other objects are driven
 * through SendMessage with DontRequireReceiver, so a missing handler is silently skipped. Item
 * stock goes into StaticVar and PlayerPrefs, either at once or in an End method after a fly-in
 * object is spawned; coins are credited only in EndMoveCoinMessage.
 */
using UnityEngine;
using System.Collections;

public partial class MessageController : MonoBehaviour{
			//StartPinPointBomb
			public virtual void StartPinPointBomb(){
				// Unity's null test is also true for a destroyed object, so after EndPinPointBomb
				// or DeletePinPointBomb a later call builds a fresh button and label.
				if(pinPointBombButton == null){
					pinPointBombButton = (GameObject)Instantiate(pinPointBombButtonPrefab);
					// Assigning transform.parent keeps the world transform, so local scale and
					// position are reset right after to place the object in panel coordinates;
					// most spawns in this file follow this order.
					pinPointBombButton.transform.parent = panel.transform;
					pinPointBombButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
					pinPointBombButton.transform.localPosition = new Vector3(163.0f,-281.0f,0.0f);
				}
				if(pinPointBombNumber == null){
					pinPointBombNumber = (GameObject)Instantiate(pinPointBombNumberPrefab);
					pinPointBombNumber.transform.parent = panel.transform;
					pinPointBombNumber.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
					pinPointBombNumber.transform.localPosition = new Vector3(131.0f,-287.0f,0.0f);
					// The label is cached only here, and UpdatePinPointBombNumber writes to it
					// without a null check, so StartPinPointBomb must have run before that method
					// is called.
					pinPointBombNumberLabel = (UILabel)pinPointBombNumber.GetComponent("UILabel");
					// Shows the current stock as text, for example "3" when
					// StaticVar.itemPinPointBomb is 3.
					pinPointBombNumberLabel.text = "" + StaticVar.itemPinPointBomb;
				}
				// The energy animation is paused while the bomb UI is up; EndPinPointBomb resumes
				// it unless play is over or cleared.
				GameObject.Find("Energy").SendMessage("StopEnergyAnimation", SendMessageOptions.DontRequireReceiver);
			}

			//UpdatePinPointBombNumber Call by InheritingBoard.cs
			public virtual void UpdatePinPointBombNumber(){
				pinPointBombNumberLabel.text = "" + StaticVar.itemPinPointBomb;
				// The banner refreshes its own pin-point bomb display only if it exists.
				if(itemBanner != null) itemBanner.SendMessage("UpdatePinPointBomb", SendMessageOptions.DontRequireReceiver);
			}

			//DeletePinPointBomb Call by PassCodeBoard.cs
			public virtual void DeletePinPointBomb(){
				// Unlike EndPinPointBomb, this neither refreshes the banner nor restarts the
				// energy animation.
				Destroy(pinPointBombButton);
				Destroy(pinPointBombNumber);
			}

			//EndPinPointBomb Call by FieldController.cs
			public virtual void EndPinPointBomb(){
				if(pinPointBombButton != null) Destroy(pinPointBombButton);
				if(pinPointBombNumber != null) Destroy(pinPointBombNumber);
				if(itemBanner != null) itemBanner.SendMessage("UpdateDispItemBanner", SendMessageOptions.DontRequireReceiver);
				// After game over or clear the energy animation stays stopped, but the bomb UI is
				// still removed and the banner refreshed above.
				if(StaticVar.playStatus == "Over" || StaticVar.playStatus == "Clear") return;
				GameObject.Find("Energy").SendMessage("StartEnergyAnimation", SendMessageOptions.DontRequireReceiver);
			}


	//DispScratchBoard Call by SettingPanel.cs
	public virtual void DispScratchBoard(){
		if(scratchBoard == null){
			// The thumbnail call runs only when a new board is created, not on repeated calls.
			OutEveryplayThumbnail();
			scratchBoard = (GameObject)Instantiate(scratchBoardPrefab);
			scratchBoard.transform.parent = panel.transform;
			scratchBoard.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			scratchBoard.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		}
	}



	//DispMiniGameBoard Call by SettingPanel.cs
	public virtual void DispMiniGameBoard(int posNo){
		if(miniGameBoard == null){
			OutEveryplayThumbnail();
			miniGameBoard = (GameObject)Instantiate(miniGameBoardPrefab);
			miniGameBoard.transform.parent = panel.transform;
			miniGameBoard.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			miniGameBoard.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			// posNo reaches the board only on creation; if the board already exists the whole call
			// does nothing and the position is dropped.
			miniGameBoard.SendMessage("SetBannerPos", posNo, SendMessageOptions.DontRequireReceiver);
		}
	}



	//DispMessageUseItem Call by ShopController.cs
	public virtual void DispMessageUseItem(int itemNo){
		// The status in force is kept in oldPlayStatus before switching to "Confi"; this happens
		// on every call, even when the board already exists.
		StaticVar.oldPlayStatus = StaticVar.playStatus;
		StaticVar.playStatus = "Confi";
		if(useItemConfiBoard == null){
			useItemConfiBoard = (GameObject)Instantiate(useItemConfiBoardPrefab);
			useItemConfiBoard.transform.parent = panel.transform;
			useItemConfiBoard.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			useItemConfiBoard.transform.localPosition = new Vector3(0.0f, -100.0f, 0.0f);
			// The item number is handed to the new board through its DispInitProc handler, only
			// when the board is newly created.
			useItemConfiBoard.SendMessage("DispInitProc", itemNo, SendMessageOptions.DontRequireReceiver);
		}
	}

	//DispMessageUsePPB Call by InheritingBoard.cs
	public virtual void DispMessageUsePPB(){
		// Same status hand-off as DispMessageUseItem, but this board receives no item number.
		StaticVar.oldPlayStatus = StaticVar.playStatus;
		StaticVar.playStatus = "Confi";
		if(usePPBConfiBoard == null){
			usePPBConfiBoard = (GameObject)Instantiate(usePPBConfiBoardPrefab);
			usePPBConfiBoard.transform.parent = panel.transform;
			usePPBConfiBoard.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			usePPBConfiBoard.transform.localPosition = new Vector3(0.0f, -100.0f, 0.0f);
		}
	}



	//DispItemBanner Call by FieldController.cs,RachBoard.cs,OwnItemBoard.cs
	public virtual void DispItemBanner(){
		if(itemBanner == null){
			itemBanner = (GameObject)Instantiate(itemBannerPrefab);
			// In the GamePlay scene the banner goes under panel, in any other scene under panel1;
			// both place it at y -380.
			if(Application.loadedLevelName == "GamePlay"){
				itemBanner.transform.parent = panel.transform;
			}
			else{
				itemBanner.transform.parent = panel1.transform;
			}
			itemBanner.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			itemBanner.transform.localPosition = new Vector3(0.0f, -380.0f, 0.0f);
		}
	}


	//DeleteItemBanner Call by UseItemConfiBoadr.cs
	public virtual void DeleteItemBanner(){
		// With no banner, the Move item methods credit stock at once instead of spawning a fly-in
		// object.
		if(itemBanner != null) Destroy(itemBanner);
	}



	//ItemBannerOnYesButton Call by ApplicationController.cs
	public virtual void ItemBannerOnYesButton(){
		// Forwards the answer to the banner; with no banner the call does nothing.
		if(itemBanner != null) itemBanner.SendMessage("OnYesButton", SendMessageOptions.DontRequireReceiver);
	}

	//ItemBannerOnNoButton Call by ApplicationController.cs
	public virtual void ItemBannerOnNoButton(){
		if(itemBanner != null) itemBanner.SendMessage("OnNoButton", SendMessageOptions.DontRequireReceiver);
	}



	//ReleaseItemBanner Call by UseItemConfiBoard.cs
	public virtual void ReleaseItemBanner(){
		// ReleaseItemBanner and UpdateItemBanner send the same UpdateDispItemBanner message; the
		// End item methods use UpdateItemBanner after changing counts.
		if(itemBanner != null) itemBanner.SendMessage("UpdateDispItemBanner", SendMessageOptions.DontRequireReceiver);
	}

	//UpdateItemBanner Call by ShopController.cs
	public virtual void UpdateItemBanner(){
		if(itemBanner != null) itemBanner.SendMessage("UpdateDispItemBanner", SendMessageOptions.DontRequireReceiver);
	}



	//DispNoItemConfiBoard Call by UseItemConfiBoadr.cs
	public virtual void DispNoItemConfiBoard(){
		// Same status hand-off as the other confirmation boards, done before the existence check.
		StaticVar.oldPlayStatus = StaticVar.playStatus;
		StaticVar.playStatus = "Confi";
		if(noItemConfiBoard == null){
			noItemConfiBoard = (GameObject)Instantiate(noItemConfiBoardPrefab);
			noItemConfiBoard.transform.parent = panel.transform;
			noItemConfiBoard.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			noItemConfiBoard.transform.localPosition = new Vector3(0.0f, -100.0f, 0.0f);
		}
	}


	//UpdateMoveDispCoinProc Call by FieldController.cs
	public virtual void UpdateMoveDispCoinProc(Vector3 coinPos, int coinValue, int buyCoinValue){
		// Effects and sound use the sum of both coin kinds, while the two values stay apart for
		// the fly-in message and for crediting.
		int totalCoinValue = 0;
		int burst10Cnt = 0;
		int burst1Cnt = 0;
		Vector3 tmpPos;
		Vector3 worldPos;
		Vector3 unitVector = Vector3.up;    //"coinPos+unitVector"was be on the UICamera.
		MoveCoinMessage moveCoinMessageScript;

		totalCoinValue = coinValue + buyCoinValue;

		tmpPos = coinPos;
		// Coin effects play 30 units to the right of the jewel effect, which stays at coinPos.
		tmpPos.x = tmpPos.x + 30.0f;
		effectController.JewelEffect(coinPos);
		// Totals of exactly 1, 3 or 5, and anything from 100 up, get one dedicated effect; other
		// totals above 1 are split into tens and ones; a total of 0 or less plays no coin effect.
		if(totalCoinValue == 1){
			effectController.CoinGetEffect(tmpPos);
		}
		else if(totalCoinValue == 3){
			effectController.CoinBurst3Effect(tmpPos);
		}
		else if(totalCoinValue == 5){
			effectController.CoinBurst5Effect(tmpPos);
		}
		else if(totalCoinValue >= 100){
			effectController.CoinBurst100Effect(tmpPos);
		}
		else if(totalCoinValue > 1){
			// For example, 27 gives 2 ten-coin bursts and 7 one-coin bursts, 2 gives none of ten
			// and 2 of one, and 40 gives 4 of ten and none of one.
			burst10Cnt = totalCoinValue / 10;
			burst1Cnt = totalCoinValue %10;
			for(i=0; i<burst10Cnt; i++){
				effectController.CoinBurst10Effect(tmpPos);
			}
			for(i=0; i<burst1Cnt; i++){
				effectController.CoinBurst1Effect(tmpPos);
			}
		}
		// GetCoinSoundEffect is a coroutine, so it runs only when started this way.
		StartCoroutine(soundEffectController.GetCoinSoundEffect(totalCoinValue));

		moveCoinMessage = (GameObject)Instantiate(moveCoinMessagePrefab);
		moveCoinMessage.transform.parent = panel.transform;
		moveCoinMessage.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		// The point above the coin is projected to viewport space by the scene camera, then mapped
		// back to world space by the UI camera, so the message appears over the coin on the UI
		// layer; z is flattened to 0 and the world position is set, not the local one.
		worldPos = mCam.WorldToViewportPoint(coinPos+unitVector);
		worldPos = mUICam.ViewportToWorldPoint(worldPos);
		worldPos.z = 0f;
		moveCoinMessage.transform.position = worldPos;
		moveCoinMessageScript = (MoveCoinMessage)moveCoinMessage.GetComponent(typeof(MoveCoinMessage));
		// StaticVar coin counts are not changed here; they grow in EndMoveCoinMessage by these
		// same two values.
		moveCoinMessageScript.SetCoinValue(coinValue, buyCoinValue);
	}


	//EndMoveCoin Call by MoveCoinMessage.cs
	public virtual void EndMoveCoinMessage(int coinValue, int buyCoinValue){
		// Both counters are credited here, then the coin sprite plays its scale-up and the
		// ApplicationController refreshes the shown total.
		StaticVar.coinCount += coinValue;
		StaticVar.buyCoinCount += buyCoinValue;
		GameObject.Find("UI Root/Camera/Panel/TopInfo/CoinSprite").gameObject.SendMessage("StartScaleUpAnime", SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ApplicationController").gameObject.SendMessage("UpdateDispCoinProc", SendMessageOptions.DontRequireReceiver);
	}



	//MoveEnergyUp
	public virtual void MoveEnergyUp(Vector3 itemPos, int itemValue){
		// With no banner the item is credited and saved at once; otherwise a fly-in object is
		// spawned under panel2 at itemPos and given itemValue, and the count is left for
		// EndMoveEnergyUp.
		if(itemBanner == null){
			StaticVar.itemEnergyUp += itemValue;
			// PlayerPrefs.Save writes the new stock to storage right away rather than waiting for
			// the application to quit.
			PlayerPrefs.SetInt("ItemEnergyUp", StaticVar.itemEnergyUp);
			PlayerPrefs.Save();
		}
		else{
			moveItemMessage = (GameObject)Instantiate(moveEnergyUpPrefab);
			moveItemMessage.transform.parent = panel2.transform;
			moveItemMessage.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			moveItemMessage.transform.localPosition = itemPos; 
			moveItemMessage.SendMessage("SetItemValue", itemValue, SendMessageOptions.DontRequireReceiver);
		}
	}
	/// <summary>
	/// Adds the same value the direct path would, saves it, then refreshes the banner so the new
	/// stock shows.
	/// </summary>
	public virtual void EndMoveEnergyUp(int itemValue){
		StaticVar.itemEnergyUp += itemValue;
		PlayerPrefs.SetInt("ItemEnergyUp", StaticVar.itemEnergyUp);
		PlayerPrefs.Save();
		UpdateItemBanner();
	}


	//MoveJewelUp
	public virtual void MoveJewelUp(Vector3 itemPos, int itemValue){
		// Same two-way flow as MoveEnergyUp, for the jewel-up stock under the ItemJewelUp key.
		if(itemBanner == null){
			StaticVar.itemJewelUp += itemValue;
			PlayerPrefs.SetInt("ItemJewelUp", StaticVar.itemJewelUp);
			PlayerPrefs.Save();
		}
		else{
			moveItemMessage = (GameObject)Instantiate(moveJewelUpPrefab);
			moveItemMessage.transform.parent = panel2.transform;
			moveItemMessage.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			moveItemMessage.transform.localPosition = itemPos;
			moveItemMessage.SendMessage("SetItemValue", itemValue, SendMessageOptions.DontRequireReceiver);
		}
	}
	/// <summary>
	/// Credits the jewel-up value on the banner path, saves it and refreshes the banner.
	/// </summary>
	public virtual void EndMoveJewelUp(int itemValue){
		StaticVar.itemJewelUp += itemValue;
		PlayerPrefs.SetInt("ItemJewelUp", StaticVar.itemJewelUp);
		PlayerPrefs.Save();
		UpdateItemBanner();
	}


	//MoveInfiniteEnergy
	public virtual void MoveInfiniteEnergy(Vector3 itemPos, int itemValue){
		// Same two-way flow as MoveEnergyUp, for the infinite-energy stock under the
		// ItemInfiniteEnergy key.
		if(itemBanner == null){
			StaticVar.itemInfiniteEnergy += itemValue;
			PlayerPrefs.SetInt("ItemInfiniteEnergy", StaticVar.itemInfiniteEnergy);
			PlayerPrefs.Save();
		}
		else{
			moveItemMessage = (GameObject)Instantiate(moveInfiniteEnergyPrefab);
			moveItemMessage.transform.parent = panel2.transform;
			moveItemMessage.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			moveItemMessage.transform.localPosition = itemPos;
			moveItemMessage.SendMessage("SetItemValue", itemValue, SendMessageOptions.DontRequireReceiver);
		}
	}
	/// <summary>
	/// Credits the infinite-energy value on the banner path, saves it and refreshes the banner.
	/// </summary>
	public virtual void EndMoveInfiniteEnergy(int itemValue){
		StaticVar.itemInfiniteEnergy += itemValue;
		PlayerPrefs.SetInt("ItemInfiniteEnergy", StaticVar.itemInfiniteEnergy);
		PlayerPrefs.Save();
		UpdateItemBanner();
	}


	//MoveRapidFireBomb
	public virtual void MoveRapidFireBomb(Vector3 itemPos, int itemValue){
		// Same two-way flow as MoveEnergyUp, for the rapid-fire bomb stock under the
		// ItemRapidFireBomb key.
		if(itemBanner == null){
			StaticVar.itemRapidFireBomb += itemValue;
			PlayerPrefs.SetInt("ItemRapidFireBomb", StaticVar.itemRapidFireBomb);
			PlayerPrefs.Save();
		}
		else{
			moveItemMessage = (GameObject)Instantiate(moveRapidFireBombPrefab);
			moveItemMessage.transform.parent = panel2.transform;
			moveItemMessage.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			moveItemMessage.transform.localPosition = itemPos;
			moveItemMessage.SendMessage("SetItemValue", itemValue, SendMessageOptions.DontRequireReceiver);
		}
	}
	/// <summary>
	/// Credits the rapid-fire bomb value on the banner path, saves it and refreshes the banner.
	/// </summary>
	public virtual void EndMoveRapidFireBomb(int itemValue){
		StaticVar.itemRapidFireBomb += itemValue;
		PlayerPrefs.SetInt("ItemRapidFireBomb", StaticVar.itemRapidFireBomb);
		PlayerPrefs.Save();
		UpdateItemBanner();
	}



	//MovePinPointBomb
	public virtual void MovePinPointBomb(Vector3 itemPos, int itemValue){
		// Same two-way flow as MoveEnergyUp, for the pin-point bomb stock under the
		// ItemPinPointBomb key.
		if(itemBanner == null){
			StaticVar.itemPinPointBomb += itemValue;
			PlayerPrefs.SetInt("ItemPinPointBomb", StaticVar.itemPinPointBomb);
			PlayerPrefs.Save();
		}
		else{
			moveItemMessage = (GameObject)Instantiate(movePinPointBombPrefab);
			moveItemMessage.transform.parent = panel2.transform;
			moveItemMessage.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			moveItemMessage.transform.localPosition = itemPos;
			moveItemMessage.SendMessage("SetItemValue", itemValue, SendMessageOptions.DontRequireReceiver);
		}
	}
	/// <summary>
	/// Raising the pin-point stock here does not update pinPointBombNumberLabel;
	/// UpdatePinPointBombNumber does that.
	/// </summary>
	public virtual void EndMovePinPointBomb(int itemValue){
		StaticVar.itemPinPointBomb += itemValue;
		PlayerPrefs.SetInt("ItemPinPointBomb", StaticVar.itemPinPointBomb);
		PlayerPrefs.Save();
		UpdateItemBanner();
	}


	/// <summary>
	/// Builds the leaderboard once, centred in panel, after the thumbnail call.
	/// </summary>
	public virtual void DispRanking(){
		if(leaderBoard == null){
			OutEveryplayThumbnail();
			leaderBoard = (GameObject)Instantiate(leaderBoardPrefab);
			leaderBoard.transform.parent = panel.transform;
			leaderBoard.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			leaderBoard.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		}
	}



	//DispGetRankingMessage Call by RankingBoard.cs
	public virtual void DispGetRankingMessage(){
		UILabel getRankingMessageLabel1;
		UILabel getRankingMessageLabel2;

		if(getRankingMessage == null){
			getRankingMessage = (GameObject)Instantiate(getRankingMessagePrefab);
			getRankingMessage.transform.parent = panel.transform;
			getRankingMessage.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			getRankingMessage.transform.localPosition = new Vector3(0.0f, -142.0f, 0.0f);
			// Only ENG swaps the text: the default Label is blanked and LabelENG is filled; any
			// other language keeps the prefab's own text.
			if(StaticVar.language == "ENG"){
				getRankingMessageLabel1 = (UILabel)getRankingMessage.transform.FindChild("Label").GetComponent("UILabel");
				getRankingMessageLabel2 = (UILabel)getRankingMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
				getRankingMessageLabel1.text = "";
				getRankingMessageLabel2.text = "Loading ranking...";
			}
		}
	}



	//DeleteGetRankingMessage Call by FieldController.cs
	public virtual void DeleteGetRankingMessage(){
		if(getRankingMessage != null)Destroy(getRankingMessage);
	}


	//DispRankingErrorMessage Call by RankingBoard.cs
	public virtual void DispRankingErrorMessage(int errorType){
		UILabel errorMessageLabel1;
		UILabel errorMessageLabel2;
		UILabel errorMessageLabel1ENG;
		UILabel errorMessageLabel2ENG;

		// While the message is already shown, further calls change nothing, so the first
		// errorType's text stays.
		if(rankingErrorMessage == null){
			rankingErrorMessage = (GameObject)Instantiate(rankingErrorMessagePrefab);
			rankingErrorMessage.transform.parent = panel.transform;
			rankingErrorMessage.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			rankingErrorMessage.transform.localPosition = new Vector3(0.0f, -150.0f, 0.0f);
			//get the message label.
			errorMessageLabel1 = (UILabel)rankingErrorMessage.transform.FindChild("Label1").GetComponent("UILabel");
			errorMessageLabel2 = (UILabel)rankingErrorMessage.transform.FindChild("Label2").GetComponent("UILabel");
			errorMessageLabel1ENG = (UILabel)rankingErrorMessage.transform.FindChild("Label1ENG").GetComponent("UILabel");
			errorMessageLabel2ENG = (UILabel)rankingErrorMessage.transform.FindChild("Label2ENG").GetComponent("UILabel");
			// All four labels are blanked first so that only one language pair ends up visible.
			errorMessageLabel1.text = "";
			errorMessageLabel2.text = "";
			errorMessageLabel1ENG.text = "";
			errorMessageLabel2ENG.text = "";
			// errorType 1 gives the connection text; any other value, 0 included, gives the
			// try-later text.
			if(errorType == 1){
				//errorMessage : can't get ranking because not connect to network.
				if(StaticVar.language == "JPN"){
					errorMessageLabel1.text = "ランキングを取得出来ませんでした";
					errorMessageLabel2.text = "インターネット接続を確認してください";
				}
				else{
					errorMessageLabel1ENG.text = "Could not obtain rankings.";
					errorMessageLabel2ENG.text = "Please check your internet connection.";
				}
			}
			else{
				//errorMessage : can't get ranking because server is down.
				if(StaticVar.language == "JPN"){
					errorMessageLabel1.text = "ランキングを取得出来ませんでした";
					errorMessageLabel2.text = "しばらく待ってから再度お試しください";
				}
				else{
					errorMessageLabel1ENG.text = "Could not obtain rankings.";
					errorMessageLabel2ENG.text = "Please try again in a few minutes.";
				}
			}
		}
	}



	//DeleteRankingErrorMessage Call by FieldController.cs
	public virtual void DeleteRankingErrorMessage(){
		if(rankingErrorMessage != null)Destroy(rankingErrorMessage);
	}



	//DispInheritingBoard Call by ApplicationController.cs
	public virtual void DispInheritingBoard(){
		if(inheritingBoard == null){
			inheritingBoard = (GameObject)Instantiate(inheritingBoardPrefab);
			inheritingBoard.transform.parent = panel2.transform;
			inheritingBoard.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			//in the game
			if(Application.loadedLevelName == "GamePlay"){
				inheritingBoard.transform.localPosition = new Vector3(0.0f, -54.0f, 0.0f);
			}
			//not in the game
			else{
				inheritingBoard.transform.localPosition = new Vector3(0.0f, -80.0f, 0.0f);
			}
		}
	}



	//DispInheritingErrBoard Call by InheritingBoard.cs
	public virtual void DispInheritingErrBoard(string errType){
		if(inheritingErrBoard == null){
			inheritingErrBoard = (GameObject)Instantiate(inheritingErrBoardPrefab);
			inheritingErrBoard.transform.parent = panel2.transform;
			inheritingErrBoard.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			//in the game
			if(Application.loadedLevelName == "GamePlay"){
				inheritingErrBoard.transform.localPosition = new Vector3(0.0f, -54.0f, 0.0f);
			}
			//not in the game
			else{
				inheritingErrBoard.transform.localPosition = new Vector3(0.0f, -80.0f, 0.0f);
			}
			// errType is forwarded only when the board is newly created.
			inheritingErrBoard.SendMessage("SetErrType", errType, SendMessageOptions.DontRequireReceiver);
		}
	}



	//DispPassCoedBoard Call by ApplicationController.cs
	public virtual void DispPassCoedBoard(){
		if(passCodeBoard == null){
			passCodeBoard = (GameObject)Instantiate(passCodeBoardPrefab);
			passCodeBoard.transform.parent = panel2.transform;
			passCodeBoard.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			//in the game
			if(Application.loadedLevelName == "GamePlay"){
				passCodeBoard.transform.localPosition = new Vector3(0.0f, -54.0f, 0.0f);
			}
			//not in the game
			else{
				passCodeBoard.transform.localPosition = new Vector3(0.0f, -80.0f, 0.0f);
			}
		}
	}



	//DispInputPassCodeBoard Call by ApplicationController.cs,InheritingBoad.cs
	public virtual void DispInputPassCodeBoard(){
		if(inputPassCodeBoard == null){
			inputPassCodeBoard = (GameObject)Instantiate(inputPassCodeBoardPrefab);
			// Unlike the other pass-code board, this one goes under panel, centred.
			inputPassCodeBoard.transform.parent = panel.transform;
			inputPassCodeBoard.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			inputPassCodeBoard.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		}
	}







	//DispHelpSelectBombMessage Call by GameController.cs
	public virtual IEnumerator DispHelpSelectBombMessage(){
		// This and the other help methods are coroutines and must be run with StartCoroutine; a
		// direct call only creates the iterator and shows nothing.
		UILabel helpSelectBombMessageLabel1;
		UILabel helpSelectBombMessageLabel2;
		UILabel helpSelectBombMessageLabel3;
		UILabel helpSelectBombMessageLabelENG;

		// The general bomb character appears first with the "good" sprite, and the message follows
		// one second later.
		DispHelpGeneralBomb();
		helpGeneralBombSprite.spriteName = "bombgeneral_good";

		yield return new WaitForSeconds(1.0f);

		// Slot 1 belongs to this tip: the old table entry is set to 1 and the current entry
		// cleared once the wait ends.
		oldDispHelpMessageTbl[1] = 1;
		dispHelpMessageTbl[1] = 0;

		// helpMessage holds whichever help message was created last.
		helpMessage = (GameObject)Instantiate(helpSelectBombMessagePrefab);
		helpMessage.transform.parent = panel.transform;
		helpMessage.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		helpMessage.transform.localPosition = new Vector3(80.0f, -136.0f, 0.0f);

		//ENG
		if(StaticVar.language == "ENG"){
			// For ENG the three default labels are blanked and LabelENG carries the whole text;
			// other languages keep the prefab's text.
			helpSelectBombMessageLabel1 = (UILabel)helpMessage.transform.FindChild("Label1").GetComponent("UILabel");
			helpSelectBombMessageLabel2 = (UILabel)helpMessage.transform.FindChild("Label2").GetComponent("UILabel");
			helpSelectBombMessageLabel3 = (UILabel)helpMessage.transform.FindChild("Label3").GetComponent("UILabel");
			helpSelectBombMessageLabelENG = (UILabel)helpMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
			helpSelectBombMessageLabel1.text = "";
			helpSelectBombMessageLabel2.text = "";
			helpSelectBombMessageLabel3.text = "";
			helpSelectBombMessageLabelENG.text = "To change the types of bombs that you fire, tap the bomb to bring up the Bombs Menu.";
		}

		// A tap-hand pointer is placed at (16, -230) and BombMenu is asked to start its help mode.
		tapHand = (GameObject)Instantiate(tapHandPrefab);
		tapHand.transform.parent = panel.transform;
		tapHand.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		tapHand.transform.localPosition = new Vector3(16.0f, -230.0f, 0.0f);


		GameObject.Find("BombMenu").SendMessage("HelpStartBombMenu", SendMessageOptions.DontRequireReceiver);

		// Tip slot 1 is stored as 2 and saved only after all UI for the tip is in place.
		StaticVar.helpTipsDataTbl[1] = 2;
		HelpTipsDataSaveProc();
	}


	//DispHelpDarumaMessage Call by GemeController.cs
	public virtual IEnumerator DispHelpDarumaMessage(){
		UILabel helpDarumaMessageLabel1;
		UILabel helpDarumaMessageLabel2;
		UILabel helpDarumaMessageLabel1ENG;
		UILabel helpDarumaMessageLabel2ENG;

		// Same sequence as DispHelpSelectBombMessage using slot 3, without the tap hand or menu
		// call.
		DispHelpGeneralBomb();
		helpGeneralBombSprite.spriteName = "bombgeneral_good";

		yield return new WaitForSeconds(1.0f);

		oldDispHelpMessageTbl[3] = 1;
		dispHelpMessageTbl[3] = 0;

		// The daruma message sits at (77, -132), a little apart from the select-bomb message
		// position.
		helpMessage = (GameObject)Instantiate(helpDarumaMessagePrefab);
		helpMessage.transform.parent = panel.transform;
		helpMessage.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		helpMessage.transform.localPosition = new Vector3(77.0f, -132.0f, 0.0f);

		//ENG
		if(StaticVar.language == "ENG"){
			helpDarumaMessageLabel1 = (UILabel)helpMessage.transform.FindChild("Label1").GetComponent("UILabel");
			helpDarumaMessageLabel2 = (UILabel)helpMessage.transform.FindChild("Label2").GetComponent("UILabel");
			helpDarumaMessageLabel1ENG = (UILabel)helpMessage.transform.FindChild("Label1ENG").GetComponent("UILabel");
			helpDarumaMessageLabel2ENG = (UILabel)helpMessage.transform.FindChild("Label2ENG").GetComponent("UILabel");
			// Two default labels are blanked and two English labels take the text for ENG.
			helpDarumaMessageLabel1.text = "";
			helpDarumaMessageLabel2.text = "";
			helpDarumaMessageLabel1ENG.text = "This is a red daruma doll!";
			helpDarumaMessageLabel2ENG.text = "Tap it to feed it some coins, and test your luck!\nIf you defeat him you can double your coins.  If you miss, you lose your coins..";
		}

		// Tip slot 3 is stored as 2 and saved.
		StaticVar.helpTipsDataTbl[3] = 2;
		HelpTipsDataSaveProc();
	}


	//DispHelpGoldDarumaMessage Call by GemeController.cs
	public virtual IEnumerator DispHelpGoldDarumaMessage(){
		UILabel helpGoldDarumaMessageLabel1;
		UILabel helpGoldDarumaMessageLabel2;
		UILabel helpGoldDarumaMessageLabel3;
		UILabel helpGoldDarumaMessageLabel4;
		UILabel helpGoldDarumaMessageLabel1ENG;
		UILabel helpGoldDarumaMessageLabel2ENG;
		UILabel helpGoldDarumaMessageLabel3ENG;

		DispHelpGeneralBomb();
		// The gold variant uses the "surprised" sprite and slot 4, otherwise following the daruma
		// sequence.
		helpGeneralBombSprite.spriteName = "bombgeneral_surprised";

		yield return new WaitForSeconds(1.0f);

		oldDispHelpMessageTbl[4] = 1;
		dispHelpMessageTbl[4] = 0;

		helpMessage = (GameObject)Instantiate(helpGoldDarumaMessagePrefab);
		helpMessage.transform.parent = panel.transform;
		helpMessage.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		helpMessage.transform.localPosition = new Vector3(77.0f, -132.0f, 0.0f);

		//ENG
		if(StaticVar.language == "ENG"){
			helpGoldDarumaMessageLabel1 = (UILabel)helpMessage.transform.FindChild("Label1").GetComponent("UILabel");
			helpGoldDarumaMessageLabel2 = (UILabel)helpMessage.transform.FindChild("Label2").GetComponent("UILabel");
			helpGoldDarumaMessageLabel3 = (UILabel)helpMessage.transform.FindChild("Label3").GetComponent("UILabel");
			helpGoldDarumaMessageLabel4 = (UILabel)helpMessage.transform.FindChild("Label4").GetComponent("UILabel");
			helpGoldDarumaMessageLabel1ENG = (UILabel)helpMessage.transform.FindChild("Label1ENG").GetComponent("UILabel");
			helpGoldDarumaMessageLabel2ENG = (UILabel)helpMessage.transform.FindChild("Label2ENG").GetComponent("UILabel");
			helpGoldDarumaMessageLabel3ENG = (UILabel)helpMessage.transform.FindChild("Label3ENG").GetComponent("UILabel");
			// Four default labels are blanked and three English labels split the text for ENG.
			helpGoldDarumaMessageLabel1.text = "";
			helpGoldDarumaMessageLabel2.text = "";
			helpGoldDarumaMessageLabel3.text = "";
			helpGoldDarumaMessageLabel4.text = "";
			helpGoldDarumaMessageLabel1ENG.text = "OMG!!\nThat's a";
			helpGoldDarumaMessageLabel2ENG.text = "Gold Daruma!";
			helpGoldDarumaMessageLabel3ENG.text = "Tap it to give it coins to eat. If you defeat it, your coins will increase ten-fold!";
		}

		// Tip slot 4 is stored as 2 and saved.
		StaticVar.helpTipsDataTbl[4] = 2;
		HelpTipsDataSaveProc();
	}
}
