/*
 * Replay button on the last boss clear board. While lastBossClear is 2, the first press only moves
 * it to 3, saves it and shows last boss message 1. Later presses remove the ad banner, ask the
 * game controller to replay and destroy the clear board.
 */
using UnityEngine;

public class LastBossReplayButton : MonoBehaviour
{
	private PlayModeController playController;
	private MessageController messageController;
	
	private GameObject clearBoardParent;
	
	public void Awake ()
	{
		playController = (PlayModeController)GameObject.Find ("GameController").GetComponent (typeof(PlayModeController)); // コントローラを取得
		messageController = (MessageController)GameObject.Find ("MessageController").GetComponent (typeof(MessageController)); // コントローラを取得
	}
	
	public void Start ()
	{
		// The parent is cached in Start and is the board that a replay destroys.
		clearBoardParent = (GameObject)gameObject.transform.parent.gameObject;
	}
	
	public void OnLastBossReplayGame ()
	{
		if(StaticVar.lastBossClear == 2)
		{
			StaticVar.lastBossClear = 3;
			PlayerPrefs.SetInt ("LastBoss", StaticVar.lastBossClear);
			PlayerPrefs.Save ();
			messageController.LastBossCyaMessage (1);
		}
		else
		{
			messageController.DeleteNendAdBannerProc ();
			playController.SendMessage ("ReplayGame", SendMessageOptions.DontRequireReceiver);
			Destroy (clearBoardParent);
		}
	}
}
