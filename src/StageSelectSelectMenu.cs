/*
 * Handles the stage-select menu buttons, and each handler acts only while StaticVar.playStatus is
 * "Menu". Most handlers first store a new playStatus and then ask the MessageController object,
 * through SendMessage, to show the matching screen. Once the status has changed, every handler's
 * check fails, so other menu presses do nothing until playStatus is "Menu" again. The title
 * handler instead stops the music and loads the Title scene, and the return handler only forwards
 * ReturnOn to MenuButtonWidget.
 */
using UnityEngine;						// namespace UnityEngine定義をインポート
																 	// クラス定義
public class StageSelectSelectMenu : MonoBehaviour {

	// メニュー処理
//---------------------------------------------------------------
public void MenuAchievementOn() {
		if (StaticVar.playStatus == "Menu") {									// 再生状態＝メニュー？の場合
			StaticVar.playStatus = "Achiev";									// 再生状態＝実績？に設定
			GameObject.Find("MessageController").gameObject.SendMessage("DispAchievement", SendMessageOptions.DontRequireReceiver);
		}
	}
//---------------------------------------------------------------
public void MenuSettingOn() {
		if (StaticVar.playStatus == "Menu") {									// 再生状態＝メニュー？の場合
			StaticVar.playStatus = "Setting";									// 再生状態＝設定？に設定
			GameObject.Find("MessageController").gameObject.SendMessage("DispSetting", SendMessageOptions.DontRequireReceiver);
		}
	}
//---------------------------------------------------------------
public void MenuShopOn() {
	 	if (StaticVar.playStatus == "Menu") {									// 再生状態＝メニュー？の場合
		 	StaticVar.playStatus = "Shop";										// 再生状態＝ショップ？に設定
		 	StaticVar.shopDirectOn = false;										// ショップ・ダイレクトONフラグ＝偽（OFF）に設定
		 	// shopDirectOn is cleared before this call, and SendMessage runs the receiver at once,
		 	// so DispShop already sees it as false. The 1 is passed as DispShop's single argument.
		 	GameObject.Find("MessageController").gameObject.SendMessage("DispShop", 1, SendMessageOptions.DontRequireReceiver);
	 	}
	}
//---------------------------------------------------------------
public void MenuPictureBookOn() {
		if (StaticVar.playStatus == "Menu") {									// 再生状態＝メニュー？の場合
			StaticVar.playStatus = "Book";										// 再生状態＝図鑑？に設定
			GameObject.Find("MessageController").gameObject.SendMessage("DispPictureBook", SendMessageOptions.DontRequireReceiver);
		}
	}
//---------------------------------------------------------------
public void MenuGoTitleOn() {
		if (StaticVar.playStatus == "Menu") {									// 再生状態＝メニュー？の場合
			// Unlike the other handlers, this one leaves playStatus at "Menu". It stops the music
			// before the scene is replaced.
			GameObject.Find("BGMController").gameObject.SendMessage("StopBGM", SendMessageOptions.DontRequireReceiver);
			StaticVar.callType = "StageSelect";									// コール種類＝ステージ選択？に設定
			// LoadLevel switches to the scene named "Title". callType is set first, so it already
			// holds "StageSelect" when that scene starts.
			Application.LoadLevel("Title");
		}
	}
//---------------------------------------------------------------
public void MenuMailOn() {
		if (StaticVar.playStatus == "Menu") {									// 再生状態＝メニュー？の場合
			StaticVar.playStatus = "Mail";										// 再生状態＝メール？に設定
			GameObject.Find("MessageController").gameObject.SendMessage("DispNoticeBoard", SendMessageOptions.DontRequireReceiver);
		}
	}
//---------------------------------------------------------------
public void MenuCatapaltOn() {
		if (StaticVar.playStatus == "Menu") {									// 再生状態＝メニュー？の場合
			StaticVar.playStatus = "CatapaltMenu";								// 再生状態＝カタパルトメニュー？に設定
			GameObject.Find("MessageController").gameObject.SendMessage("DispCatapaltBoard", SendMessageOptions.DontRequireReceiver);
		}
	}
//---------------------------------------------------------------
public void MenuReturnOn() {
		if (StaticVar.playStatus == "Menu") {									// 再生状態＝メニュー？の場合
			// Does not change playStatus, so whether the menu stays open is left to the ReturnOn
			// receiver.
			GameObject.Find("MenuButtonWidget").gameObject.SendMessage("ReturnOn", SendMessageOptions.DontRequireReceiver);
		}
	}
}																	 // クラス定義終了
