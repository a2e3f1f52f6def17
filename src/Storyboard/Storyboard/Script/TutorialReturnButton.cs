/*
 * Return button that sends OnReturnButton to TutorialController once, then disables its own
 * Collider. It ignores further presses until CancelReturn clears the flag and re-enables the
 * Collider, which makes the return request resettable when the user backs out.
 */
using UnityEngine;

[System.Serializable]
public class TutorialReturnButton : MonoBehaviour
{
	//### 変数 ###//
	private bool buttonOn;	//ボタンが押されているかどうか

	//### 関数 ###//
	//初期化
	public virtual void Awake()
	{
		buttonOn = false;				//OFFに指定
		GetComponent<Collider>().enabled = true;		//ON
	}

	//モード画面へに戻るボタン用メソッド 
	public virtual void OnReturnButton()
	{
		if(buttonOn == false){									//ボタンが押されていないなら
			buttonOn = true;									//ONに指定
			GetComponent<Collider>().enabled = false;			//OFF

			//tutorialControllerを呼ぶ
			GameObject.Find("TutorialController").gameObject.SendMessage("OnReturnButton", SendMessageOptions.DontRequireReceiver);
		}
	}

	//モード画面へに戻るのをキャンセル 
	public virtual void CancelReturn()
	{
		buttonOn = false;				//OFFに指定
		GetComponent<Collider>().enabled = true;		//ON
	}
}
