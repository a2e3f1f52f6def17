/*
 * Shows a yes/no board asking whether to go to stage select. Awake creates both buttons as
 * children at fixed local spots and, for English, blanks the main label and fills LabelENG. Yes
 * tells MenuButton to move to stage select; No sets playStatus back to Menu and cancels that move.
 * Either way the board then destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class MoveStageConfiBoard : MonoBehaviour {
	
	public GameObject yesButtonPrefab;
	public GameObject noButtonPrefab;
	private GameObject yesButton;
	private GameObject noButton;
	private UILabel label;
	private UILabel labelENG;
	private MenuButton menuButton;
	
	public virtual void Awake () {
		menuButton = (MenuButton)GameObject.Find("MenuButtonWidget").GetComponent( typeof( MenuButton )) ;
		
		// Yesボタン
		yesButton = (GameObject)Instantiate(yesButtonPrefab);
		yesButton.transform.parent = transform;
		yesButton.transform.localScale = new Vector3(1, 1, 1);
		yesButton.transform.localPosition = new Vector3(66, -38, 0);
		
		// Noボタン
		noButton = (GameObject)Instantiate(noButtonPrefab);
		noButton.transform.parent = transform;
		noButton.transform.localScale = new Vector3(1, 1, 1);
		noButton.transform.localPosition = new Vector3(-70, -38, 0);
		
		// 言語設定で文章を変更する
		if(StaticVar.language == "ENG"){
			label = (UILabel)transform.FindChild("Label").gameObject.GetComponent( "UILabel" );
			labelENG = (UILabel)transform.FindChild("LabelENG").gameObject.GetComponent( "UILabel" );
			label.text = "";
			labelENG.text = "Go to stage select?";
		}
	}
	
	// Yesボタン押下
	public virtual void OnYesButton(){
		// ステージセレクト画面に遷移する
		menuButton.MoveStageSelect();
		// コンファームボードを削除する
		Destroy(gameObject);			// 破壊
		
	}
	
	// Noボタン押下
	public virtual void OnNoButton(){
		// playStatus is restored before cancelling, and the board is destroyed last so its child
		// buttons go with it.
		StaticVar.playStatus = "Menu";
		// ステージセレクトボタン処理の解除
		menuButton.CancelMoveStageSelect();
		// コンファームボードを削除する
		Destroy(gameObject);			// 破壊
	}
	

	public virtual void Main () {}
}
