/*
 * Help popup that offers a mission. Awake adds a NoMark button under it from a prefab, and each
 * button sends a named message to the scene's MessageController and then destroys the popup.
 */
using UnityEngine;

[System.Serializable]
public class HelpMissionMessage : MonoBehaviour
{
	public GameObject noMarkPrefab;
	
	private GameObject noMark;
	private MessageController messageController;
	
	public void Awake()
	{
		// An object named MessageController must exist when Awake runs, or this lookup throws.
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));
		
		noMark=(GameObject)Instantiate(noMarkPrefab);
		noMark.transform.parent=transform;
		noMark.transform.localScale=new Vector3(1,1,1);
		noMark.transform.localPosition=new Vector3(163,104,0);
	}
	
	public void OnMissionButton()
	{
		messageController.SendMessage("HelpMissionStart",SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
	}
	
	public void OnNoMark()
	{
		messageController.SendMessage("HelpTipsDuplicationCheck",SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
	}
}
