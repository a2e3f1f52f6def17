/*
 * Builds a yes button under the help message, and on yes informs the MessageController before
 * closing.
 */
using UnityEngine;

public class HelpBakuBombMessage2: MonoBehaviour 
{
	public GameObject				yesButtonPrefab;

	private GameObject 				yesButton;
	private MessageController 		messageController;
	
	//------------------
	// 初期化
	//------------------	

	public virtual void Awake () 
	{
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent (typeof(MessageController));
		
		yesButton = Instantiate (yesButtonPrefab) as GameObject;
		// The button is made a child before scaling and positioning, so both apply in the
		// message's local space.
		yesButton.transform.parent = transform;
		yesButton.transform.localScale = new Vector3(1,1,1);	
		yesButton.transform.localPosition = new Vector3(-10,-55,0);
	}

	//------------------
	// はいボタン
	//------------------
	
	public virtual void OnYesButton () 
	{
		// DontRequireReceiver avoids an error if nothing handles the message.
		messageController.SendMessage("HelpTipsDuplicationCheck", SendMessageOptions.DontRequireReceiver);
		Destroy(this.gameObject);
	}
}
