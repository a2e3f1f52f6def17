/*
 * Marks the last boss state as 3, saves it under "LastBoss", and asks MessageController for last
 * boss message 2.
 */
using UnityEngine;

public class LastBossNextStageButton : MonoBehaviour
{
	private MessageController messageController;
	
	public void Awake ()
	{
		messageController = (MessageController)GameObject.Find ("MessageController").GetComponent (typeof(MessageController)); // コントローラを取得
	}
	
	public void OnLastBossNextStage ()
	{
		StaticVar.lastBossClear = 3;
		PlayerPrefs.SetInt ("LastBoss", StaticVar.lastBossClear);
		PlayerPrefs.Save ();
		messageController.LastBossCyaMessage (2);
	}
}
