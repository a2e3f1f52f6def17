/*
 * A retire confirmation board. In Awake it creates its Yes and No buttons as children and switches
 * its text for English. Either choice destroys the board. Yes hands off to
 * MenuButton.OnRetireYesButton, and No puts playStatus back to "Menu".
 */
using UnityEngine;

[System.Serializable]
public class RetireConfiBoard : MonoBehaviour {
	// ローカル変数
	public GameObject yesButtonPrefab;
	public GameObject noButtonPrefab;
	private GameObject yesButton;
	private GameObject noButton;
	private UILabel label;
	private UILabel labelENG;
	private MenuButton menuButton;
	
	// 初期化
	public virtual void Awake() {
		// 参照取得
		menuButton = (MenuButton)GameObject.Find ("MenuButtonWidget").GetComponent (typeof(MenuButton));
		
		// Each button is parented to the board with scale reset to 1. Yes sits at local x 66 and
		// No at x -70, both at y -38.
		yesButton = Instantiate(yesButtonPrefab);
		yesButton.transform.parent = this.transform;
		yesButton.transform.localScale = new Vector3(1, 1, 1);
		yesButton.transform.localPosition = new Vector3(66, -38, 0);

		noButton = Instantiate(noButtonPrefab);
		noButton.transform.parent = this.transform;
		noButton.transform.localScale = new Vector3(1, 1, 1);
		noButton.transform.localPosition = new Vector3(-70, -38, 0);

		// 英語設定
		if (StaticVar.language == "ENG") {
			// The label children are looked up only in English mode; otherwise both fields stay
			// null.
			label = (UILabel)this.transform.Find("Label").GetComponent("UILabel");
			labelENG = (UILabel)this.transform.Find("LabelENG").GetComponent("UILabel");
			label.text = "";
			labelENG.text = "Do you want to try again?";
		}
	}
	
	// YESボタンを押した時
	public virtual void OnYesButton() {
		// The retire action runs first. Destroy only removes the board at the end of the frame.
		menuButton.OnRetireYesButton();
		Destroy(this.gameObject);
	}
	
	// NOボタンを押した時
	public virtual void OnNoButton() {
		StaticVar.playStatus = "Menu";
		Destroy(this.gameObject);
	}
}
