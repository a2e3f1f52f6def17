/*
 * Routes the in-game menu's button presses, and each one acts only while StaticVar.playStatus is
 * "Menu". Buttons that open a board first switch playStatus to a board-specific value, then ask
 * MessageController to show that board. Because the status has changed, further menu presses are
 * ignored until something sets it back to "Menu". Retry, retire, stage select and return leave the
 * status alone and forward a message to MenuButtonWidget. The title and edit buttons clear the
 * last-boss and robo flags, stop BGM and recording, set callType and load a new scene.
 */
using UnityEngine;

[System.Serializable]
public class SelectMenu : MonoBehaviour
{
	public void MenuAchievementOn(){
		if(StaticVar.playStatus == "Menu"){
			// The status changes before the message is sent, so a second tap is ignored by the
			// guard. DontRequireReceiver keeps SendMessage silent if the target has no such
			// method.
			StaticVar.playStatus = "Achiev";
			//アチーブメント表示
			GameObject.Find ("MessageController").gameObject.SendMessage("DispAchievement",SendMessageOptions.DontRequireReceiver);
		}	
	}
	
	public void MenuSettingOn(){
		if(StaticVar.playStatus == "Menu"){
			StaticVar.playStatus = "Setting";
			//設定ボード表示
			GameObject.Find ("MessageController").gameObject.SendMessage("DispSetting",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void MenuShopOn(){
		if(StaticVar.playStatus == "Menu"){
			StaticVar.playStatus = "Shop";
			// Clears shopDirectOn before opening; DispShop receives 1 as its single argument.
			StaticVar.shopDirectOn = false;
			//ショップ表示
			GameObject.Find ("MessageController").gameObject.SendMessage("DispShop",1,SendMessageOptions.DontRequireReceiver);		
		}
	}

	public void MenuGoTitleOn(){
		if(StaticVar.playStatus == "Menu"){
			// The three last-boss flags are cleared together, and only when a last-boss stage was
			// active.
			if (StaticVar.lastBossStageOn){
				StaticVar.lastBossStageOn = false;
				StaticVar.lastBossOn = false;
				StaticVar.lastBossAttackOn = false;
			}
			StaticVar.adventRoboOn = false;
			//BGM停止
			GameObject.Find ("BGMController").gameObject.SendMessage("StopBGM",SendMessageOptions.DontRequireReceiver);
			
			//Time.timeScace １に戻す
			Time.timeScale = 1;
			
			//録画停止
			GameObject.Find ("ApplicationController").gameObject.SendMessage("StopRecording",SendMessageOptions.DontRequireReceiver);
			
			//Title 呼び出しタイプ設定
			StaticVar.callType = "Play";
			// Time.timeScale is global and survives scene loads, which is why it is reset to 1
			// above. MenuEditOn repeats this teardown without that reset.
			Application.LoadLevel ("Title");
		}
	}
	
	public void MenuRetryOn(){
		if(StaticVar.playStatus == "Menu"){
			// playCount wraps: at 999 the increment gives 1000, which is reset to 1, so the value
			// stays within 1–999.
			++StaticVar.playCount;
			if(StaticVar.playCount > 999)
				StaticVar.playCount = 1;
			//リトライメッセージ送信
			GameObject.Find("MenuButtonWidget").gameObject.SendMessage("RetryOn",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void MenuRetireOn(){
		if(StaticVar.playStatus == "Menu"){	
			//リタイアメッセージ送信
			GameObject.Find("MenuButtonWidget").gameObject.SendMessage("RetireOn",SendMessageOptions.DontRequireReceiver);
		}
	}
		
	public void MenuSelectStageOn(){
		if(StaticVar.playStatus == "Menu"){
			//ステージセレクトメッセージ送信
			GameObject.Find ("MenuButtonWidget").gameObject.SendMessage ("StageSelectOn",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void MenuPictureBookOn(){
		if(StaticVar.playStatus == "Menu"){
			StaticVar.playStatus = "Book";
			//図鑑ボード表示
			GameObject.Find("MessageController").gameObject.SendMessage("DispPictureBook",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void MenuMailOn(){
		if(StaticVar.playStatus == "Menu"){
			StaticVar.playStatus = "Mail";
			//お知らせボード表示
			GameObject.Find ("MessageController").gameObject.SendMessage("DispNoticeBoard",SendMessageOptions.DontRequireReceiver);
		}	
	}
	
	public void MenuCatapaltOn(){
		if(StaticVar.playStatus == "Menu"){
			StaticVar.playStatus = "CatapaltMenu";
			GameObject.Find ("MessageController").gameObject.SendMessage("DispCatapaltBoard",SendMessageOptions.DontRequireReceiver);		
		}	
	}
	
	public void MenuReturnOn(){
		if(StaticVar.playStatus == "Menu"){
			//リターンメッセージ送信
			GameObject.Find ("MenuButtonWidget").gameObject.SendMessage ("ReturnOn",SendMessageOptions.DontRequireReceiver);
		}

	}
	
	public void MenuEditOn(){
		if(StaticVar.playStatus == "Menu"){
			if (StaticVar.lastBossStageOn){
				StaticVar.lastBossStageOn = false;
				StaticVar.lastBossOn = false;
				StaticVar.lastBossAttackOn = false;
			}
			StaticVar.adventRoboOn = false;
			//BGM停止
			GameObject.Find ("BGMController").gameObject.SendMessage("StopBGM",SendMessageOptions.DontRequireReceiver);
			
			//録画停止
			GameObject.Find ("ApplicationController").gameObject.SendMessage("StopRecording",SendMessageOptions.DontRequireReceiver);
			
			//Title 呼び出しタイプ設定
			StaticVar.callType = "Play";
			// Same teardown as MenuGoTitleOn, but it loads the EditMode scene instead of Title.
			Application.LoadLevel ("EditMode");
		}
	}
	
}
