/*
 * Forwards a notice row's check button to the NoticeContainer clone found in Start, sending the
 * number set by SetNoticeNo, but only while playStatus is Mail.
 */
using UnityEngine;

[System.Serializable]
public class NoticeItem : MonoBehaviour {
		
	private GameObject noticeContainer;
	private int noticeNo;
	
	public void Start(){
		noticeContainer = GameObject.Find("NoticeContainer(Clone)");
	}
	
	public void SetNoticeNo (int setNoticeNo){
		noticeNo = setNoticeNo;
	}
	
	public void OnCheckButton (){
		if (StaticVar.playStatus == "Mail") {
			noticeContainer.SendMessage("OnNoticeCheckButton", noticeNo, SendMessageOptions.DontRequireReceiver);
		}
	}
				
}
