/*
 * Laser sight help message offering a trial or a refusal; either choice tells the object tagged
 * Catapalt, notifies the MessageController and closes the message.
 */
using UnityEngine;

public class HelpLaserSightMessage: MonoBehaviour 
{
	public GameObject				noMarkPrefab;

	private GameObject 				noMark;
	private MessageController 		messageController;
	
	//------------------
	// 初期化
	//------------------	
	
	public virtual void Awake () 
	{
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent (typeof(MessageController));
		
		noMark = Instantiate (noMarkPrefab) as GameObject;
		noMark.transform.parent = transform;
		noMark.transform.localScale = new Vector3(1,1,1);	
		// The refusal mark is parented, then placed at local (161,121), up and to the right of the
		// message origin.
		noMark.transform.localPosition = new Vector3(161,121,0);
	}
	
	//------------------
	// 体験ボタン
	//------------------
	
	public virtual void OnTrialButton () 
	{
		// 体験チェック入れる
		StaticVar.trialLaserSight = 1;
		// Both StaticVar values are mirrored into PlayerPrefs and flushed by Save so they persist
		// across sessions.
		PlayerPrefs.SetInt("TrialLaserSight", StaticVar.trialLaserSight);

		// 3分体験装備する
		StaticVar.laserSight = 2;
		PlayerPrefs.SetInt("LaserSight", StaticVar.laserSight);
		PlayerPrefs.Save();
		
		GameObject.FindWithTag("Catapalt").SendMessage("EquipTrialLaserSight", SendMessageOptions.DontRequireReceiver);
		
		// ヘルプメッセージに渡す
		messageController.SendMessage("HelpTipsDuplicationCheck", SendMessageOptions.DontRequireReceiver);
		Destroy(this.gameObject);
	}

	//------------------
	// いいーえ！ボタン
	//------------------
	
	public virtual void OnNoMark () 
	{
		// Refusing changes no saved setting; it only ends the laser sight help on the catapult.
		GameObject.FindWithTag("Catapalt").SendMessage("EndHelpLaserSight", SendMessageOptions.DontRequireReceiver);
		
		// ヘルプメッセージに渡す
		messageController.SendMessage("HelpTipsDuplicationCheck", SendMessageOptions.DontRequireReceiver);
		Destroy(this.gameObject);
	}
}
