/*
 * Yes/no confirmation panel. Awake instantiates both button prefabs as children at fixed local
 * positions. Each handler sends OnReturnYes or OnReturnNo to TutorialController and then destroys
 * the whole panel, buttons included.
 */
using UnityEngine;

[System.Serializable]
public class TutorialReturnConfi : MonoBehaviour
{
	////プレハブ////
	public GameObject yesButtonPrefab;			//はいボタンUI
	public GameObject noButtonPrefab;			//いいえボタンUI
	private GameObject yesButton;				//はいボタン
	private GameObject noButton;				//いいえボタン

	//### 関数 ###//
	//初期化処理
	public virtual void Awake()
	{
		yesButton = (GameObject)Instantiate(yesButtonPrefab);
		// The parent is set before scale and position, so the unit scale and the (60, -42) offset
		// apply in this panel's local space. The no button mirrors it at x -60.
		yesButton.transform.parent = transform;
		yesButton.transform.localScale = new Vector3(1, 1, 1);
		yesButton.transform.localPosition = new Vector3(60, -42, 0);

		noButton = (GameObject)Instantiate(noButtonPrefab);
		noButton.transform.parent = transform;
		noButton.transform.localScale = new Vector3(1, 1, 1);
		noButton.transform.localPosition = new Vector3(-60, -42, 0);
	}

	//はいボタンメソッド
	public virtual void OnYesButton()
	{
		//TutorialControllerを呼ぶ
		GameObject.Find("TutorialController").gameObject.SendMessage("OnReturnYes", SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
	}
	
	//いいえボタンメソッド
	public virtual void OnNoButton()
	{
		//TutorialControllerを呼ぶ
		GameObject.Find("TutorialController").gameObject.SendMessage("OnReturnNo", SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
	}
}
