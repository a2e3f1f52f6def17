/*
 * Single-button help popup: Awake adds a yes button under it, and pressing that button asks
 * MessageController for HelpTipsDuplicationCheck before the popup destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class HelpSelectBombMessage : MonoBehaviour
{
	public GameObject yesButtonPrefab;
	
	private GameObject yesButton;
	private MessageController messageController;
	
	public void Awake()
	{
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));
		
		yesButton=(GameObject)Instantiate(yesButtonPrefab);
		// Assigning parent keeps the world transform, so scale and position are reset in local
		// space afterwards.
		yesButton.transform.parent=transform;
		yesButton.transform.localScale=new Vector3(1,1,1);
		yesButton.transform.localPosition=new Vector3(-10,-50,0);
	}
	
	public void OnYesButton()
	{
		messageController.SendMessage("HelpTipsDuplicationCheck",SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
	}
}
