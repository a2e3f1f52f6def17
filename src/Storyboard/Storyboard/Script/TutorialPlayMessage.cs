/*
 * Forwards a yes-button press to TutorialController as an OnCheckButton message.
 */
using UnityEngine;

[System.Serializable]
public class TutorialPlayMessage : MonoBehaviour
{
	public virtual void OnYesButton()
	{
		GameObject.Find("TutorialController").gameObject.SendMessage("OnCheckButton", SendMessageOptions.DontRequireReceiver);
	}
}
