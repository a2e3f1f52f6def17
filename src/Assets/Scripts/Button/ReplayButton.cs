/*
 * Handles the replay request from the stage-clear board. In the "Clear" status, and once no object
 * tagged "Coin" is left, it records the last-boss unlock and mission progress in StaticVar and
 * PlayerPrefs. It then clears the ranking error message and asks the PlayModeController to replay.
 * OnLastBossReplayGame is a separate entry point: it either moves lastBossClear from 2 to 3 and
 * shows a message, or replays and destroys the board's parent.
 */
using UnityEngine;

[System.Serializable]
public class ReplayButton : MonoBehaviour {
	// 参考情報
	private PlayModeController playController;
	private MessageController messageController;
	/// <summary>
	/// Set in Start from this button's parent; only OnLastBossReplayGame destroys it.
	/// </summary>
	private GameObject clearBoardParent;	
	// ローカル変数
	private GameObject[] coinObject;

	// 初期化
	public virtual void Awake() {
		// 参照取得
		playController = (PlayModeController)GameObject.Find ("GameController").GetComponent (typeof(PlayModeController));
		// Both named objects must exist in the scene when Awake runs, since the lookups are
		// chained straight into GetComponent.
		messageController = (MessageController)GameObject.Find ("MessageController").GetComponent (typeof(MessageController));
	}
	
	// 初期値
	public virtual void Start() {
		clearBoardParent = this.gameObject.transform.parent.gameObject;
	}
	
	// リプレイゲーム
	public virtual void ReplayGame() {
		// In any status other than "Clear", the call does nothing.
		if (StaticVar.playStatus == "Clear") {
			coinObject = GameObject.FindGameObjectsWithTag ("Coin");
			// Replay waits until every Coin-tagged object is gone; with one coin still present,
			// nothing is saved or replayed.
			if (coinObject.Length == 0) { // プレイ中のコインが取れているかどうか
				// Last Boss解放状況チェック
				if (StaticVar.clearWorld[1] == "1" &&
				    StaticVar.clearWorld[2] == "1" &&
				    StaticVar.clearWorld[3] == "1" &&
				    StaticVar.clearWorld[4] == "1" &&
				    StaticVar.clearWorld[5] == "1" &&
				    StaticVar.lastBossClear == 0) {
					// Runs only when worlds 1 to 5 are all "1" and lastBossClear is still 0, so
					// the unlock is saved once. Later calls see 1 and skip it. Index 0 is not
					// checked.
					StaticVar.lastBossClear = 1;
					PlayerPrefs.SetInt("LastBoss", StaticVar.lastBossClear);
					PlayerPrefs.Save();
				}
				// ミッション状況チェック
				switch (StaticVar.stageNo) {
				// Stages 20, 40, 60 and 80 map to mission slots 1 to 4. Each slot goes from 0 to 1
				// once and is saved. Other stage numbers change nothing.
				case 20: // ミッション①クリア
					if (StaticVar.missionStatusTbl[1] == 0) {
						StaticVar.missionStatusTbl[1] = 1;
						SaveMissionStatus();
					}
					break;
				case 40: // ミッション②クリア
					if (StaticVar.missionStatusTbl[2] == 0) {
						StaticVar.missionStatusTbl[2] = 1;
						SaveMissionStatus();
					}
					break;
				case 60: // ミッション③クリア
					if (StaticVar.missionStatusTbl[3] == 0) {
						StaticVar.missionStatusTbl[3] = 1;
						SaveMissionStatus();
					}
					break;
				case 80: // ミッション④クリア
					if (StaticVar.missionStatusTbl[4] == 0) {
						StaticVar.missionStatusTbl[4] = 1;
						SaveMissionStatus();
					}
					break;
				}
				// DontRequireReceiver means a missing handler is ignored rather than raising an
				// error.
				GameObject.Find ("MessageController").gameObject.SendMessage("DeleteRankingErrorMessage", SendMessageOptions.DontRequireReceiver);
				playController.SendMessage("ReplayGame", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	// ミッションステータスSave
	public virtual void SaveMissionStatus() {
		// Appending to a null string gives just the digits. For example, slots 1, 0, 1, 0 save
		// "1010". Slot 0 is not stored.
		string str = null;
		str = str + StaticVar.missionStatusTbl[1];
		str = str + StaticVar.missionStatusTbl[2];
		str = str + StaticVar.missionStatusTbl[3];
		str = str + StaticVar.missionStatusTbl[4];
		PlayerPrefs.SetString("Mission", str);
		PlayerPrefs.Save();
	}
	
	// ラストボスリプレイゲーム
	public virtual void OnLastBossReplayGame() {
		// 初めてやられたら
		if (StaticVar.lastBossClear == 2) {
			// The first call at value 2 moves it to 3 and shows the message without replaying. Any
			// other value replays and removes the board.
			StaticVar.lastBossClear = 3; // やられた其の2
			PlayerPrefs.SetInt("LastBoss", StaticVar.lastBossClear);
			PlayerPrefs.Save();
			messageController.LastBossCyaMessage(1); // メッセージ「ちきしょ～ なんてこった！」
		} else {	
			playController.SendMessage("ReplayGame", SendMessageOptions.DontRequireReceiver);
			Destroy(clearBoardParent);
		}
	}
}
