/*
 * Forwards the message check button to the NoticeContainer clone found in Start, without any
 * playStatus check.
 */
using UnityEngine;

[System.Serializable]
public class NoticeMessage : MonoBehaviour {
	
	private GameObject noticeContainer;
	
	public void Start(){
		noticeContainer = GameObject.Find("NoticeContainer(Clone)");
	}
	
	public void OnCheckButton() {
		noticeContainer.SendMessage("OnMessageCheckButton", SendMessageOptions.DontRequireReceiver);
	}
				
}
