/*
 * Lists the notices held in StaticVar as rows on this board and shows the body of the one picked.
 * Each row gets its notice number through SetNoticeNo and sends it back to OnNoticeCheckButton.
 * That call keeps one body panel open, marks the notice read, and tells MenuButtonWidget once no
 * unread flag is left.
 */
using UnityEngine;
using System;

// お知らせ（メール）ボード：MessageController.DispNoticeBoardが"NoticeContainer(Clone)"として生成
// ApplicationControllerのお知らせ問い合わせがStaticVarに入れたお知らせを一覧表示する
// NoticeItemからOnNoticeCheckButton(お知らせ番号)、NoticeMessageからOnMessageCheckButtonを受ける
[Serializable]
public class NoticeContainer : MonoBehaviour
{
	public GameObject noticeItemPrefab;			// 一覧の1行（NoticeItem）
	public GameObject noticeMessagePrefab;		// お知らせ本文（NoticeMessage）
	private GameObject noticeMessage;
	private int i;

	public const int ALL_USER_NOTICE = 10;		// 全ユーザーへのお知らせの番号（個別は0～9）

	public virtual void Start()
	{
		// Counts only the rows drawn, so skipped slots leave no gap: with the all-user notice on
		// and slots 0 and 3 set, the rows land at y 180, 120 and 60.
		int line = 0;
		if (StaticVar.allNoticeOn) DispNoticeItem(ALL_USER_NOTICE, StaticVar.allUserNoticeTitle, line++);
		for (i = 0; i < StaticVar.noticeNo.Length; i++) {
			// The slot index is used as the notice number, so noticeNo needs fewer than
			// ALL_USER_NOTICE slots, and noticeTitle needs at least as many entries as noticeNo.
			if (StaticVar.noticeNo[i] != null && StaticVar.noticeNo[i] != "0") DispNoticeItem(i, StaticVar.noticeTitle[i], line++);
		}
	}

	public virtual void DispNoticeItem(int noticeNo, string title, int line)
	{
		GameObject item = (GameObject)Instantiate(noticeItemPrefab);
		item.transform.parent = transform;
		item.transform.localScale = new Vector3(1, 1, 1);
		item.transform.localPosition = new Vector3(0, 180 - line * 60, 0);
		((UILabel)item.transform.FindChild("TitleLabel").GetComponent("UILabel")).text = title;
		item.SendMessage("SetNoticeNo", noticeNo, SendMessageOptions.DontRequireReceiver);
	}

	// お知らせを開く：本文を表示し、既読にする（メニューの新着マークも消える）
	public virtual void OnNoticeCheckButton(int noticeNo)
	{
		// Destroying the open body first keeps only one body panel on the board at a time.
		if (noticeMessage != null) Destroy(noticeMessage);
		noticeMessage = (GameObject)Instantiate(noticeMessagePrefab);
		noticeMessage.transform.parent = transform;
		noticeMessage.transform.localScale = new Vector3(1, 1, 1);
		noticeMessage.transform.localPosition = new Vector3(0, 0, 0);
		if (noticeNo == ALL_USER_NOTICE) {
			((UILabel)noticeMessage.transform.FindChild("TitleLabel").GetComponent("UILabel")).text = StaticVar.allUserNoticeTitle;
			((UILabel)noticeMessage.transform.FindChild("MessageLabel").GetComponent("UILabel")).text = StaticVar.allUserNoticeMessage;
			//既読：このお知らせの日付まで受信済みにする
			StaticVar.allNoticeOn = false;
			StaticVar.allNoticeDate = StaticVar.allUserNoticeDate;
			PlayerPrefs.SetString("AllNoticeDate", StaticVar.allNoticeDate);
			// Save writes the date out now rather than when the game quits, so this notice stays
			// read after a restart.
			PlayerPrefs.Save();
		} else {
			((UILabel)noticeMessage.transform.FindChild("TitleLabel").GetComponent("UILabel")).text = StaticVar.noticeTitle[noticeNo];
			((UILabel)noticeMessage.transform.FindChild("MessageLabel").GetComponent("UILabel")).text = StaticVar.noticeMessage[noticeNo];
			// One flag covers every individual notice, so opening any one of them clears it.
			StaticVar.noticeOn = false;
		}
		//未読がなくなればメニューのメールアイコンを戻す
		if (!StaticVar.allNoticeOn && !StaticVar.noticeOn) GameObject.Find("MenuButtonWidget").SendMessage("NoNoticeMessage", SendMessageOptions.DontRequireReceiver);
	}

	// 本文を閉じる
	public virtual void OnMessageCheckButton()
	{
		if (noticeMessage != null) Destroy(noticeMessage);
	}

	// ボードを閉じる
	public virtual void OnCloseButton()
	{
		StaticVar.playStatus = "Menu";
		// The rows and any open body are children of this object, so they are destroyed with it.
		Destroy(gameObject);
	}
}
