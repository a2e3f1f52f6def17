/*
 * While lastBossClear is 2, the first press moves it to 3, saves it and shows last boss message 3.
 * Later presses set callType to "LastBoss", ask ApplicationController to remove the ad banner and
 * load the "StageSelect" scene.
 */
using UnityEngine;

public class LastBossStageSelectButton : MonoBehaviour
{
	private MessageController messageController;
	
	public void Awake ()
	{
		messageController = (MessageController)GameObject.Find ("MessageController").GetComponent (typeof(MessageController)); // コントローラを取得
	}
	
	public void OnLastBossStageSelectButton ()
	{
		if(StaticVar.lastBossClear == 2)
		{
			StaticVar.lastBossClear = 3;
			PlayerPrefs.SetInt ("LastBoss", StaticVar.lastBossClear);
			PlayerPrefs.Save ();
			messageController.LastBossCyaMessage (3);
		}
		else
		{
			StaticVar.callType = "LastBoss";
			GameObject.Find ("ApplicationController").gameObject.SendMessage ("DeleteNendAdBanner", SendMessageOptions.DontRequireReceiver);
			Application.LoadLevel ("StageSelect");
		}
	}
}
