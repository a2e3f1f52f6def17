/*
 * Expert help message: StageController is found on Awake, a yes button is added on Start, and yes
 * sends OnHelpExpertYesButton2 there before the message closes.
 */
using UnityEngine;

public class HelpExpertMessage2: MonoBehaviour 
{
	public GameObject				yesButtonPrefab;
	
	private GameObject 				yesButton;
	private GameObject 				stageController;
	
	//------------------
	// 初期化
	//------------------	
	
	public virtual void Awake () 
	{
		stageController = GameObject.Find ("StageController");
	}
	
	//------------------
	// 開始
	//------------------
	
	public virtual void Start () 
	{
		yesButton = Instantiate (yesButtonPrefab) as GameObject;
		// Parenting first puts the button 10 left of and 70 below the message origin.
		yesButton.transform.parent = transform;
		yesButton.transform.localScale = new Vector3(1,1,1);	
		yesButton.transform.localPosition = new Vector3(-10,-70,0);
	}
	
	//------------------
	// はいボタン
	//------------------
	
	public virtual void OnYesButton () 
	{
		stageController.SendMessage("OnHelpExpertYesButton2", SendMessageOptions.DontRequireReceiver);
		// Removing the message also removes its child yes button.
		Destroy(this.gameObject);
	}
}
