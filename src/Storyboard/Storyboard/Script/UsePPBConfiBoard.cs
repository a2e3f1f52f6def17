/*
 * Confirmation board for the pinpoint bomb item. Awake binds the labels, fills the English text
 * when the language is ENG, finds the Slide sprite and spawns yes/no buttons. Start shows the
 * first slide, and FixedUpdate then cycles through four slides. The buttons report to
 * MessageController and destroy the board.
 */
using UnityEngine;

[System.Serializable]
public class UsePPBConfiBoard : MonoBehaviour
{
	////プレハブ////
	public GameObject yesButtonPrefab;					//はいボタンUI
	public GameObject noButtonPrefab;					//いいえボタンUI
	private GameObject yesButton;						//はいボタン
	private GameObject noButton;						//いいえボタン

	//### 変数 ###//
	//スライド
	private UISprite slideSprite;	//画像
	private float timer;			//タイマー
	private int slideNo;			//画像の番号

	//ラベル
	private UILabel descriptionLabel;
	private UILabel descriptionLabelENG;

	private UILabel useLabel;
	private UILabel useLabelENG;

	//### 関数 ###//
	//初期化処理
	public virtual void Awake()
	{
		descriptionLabel = (UILabel)transform.Find("DescriptionLabel").GetComponent("UILabel");
		descriptionLabelENG = (UILabel)transform.Find("DescriptionLabelENG").GetComponent("UILabel");

		useLabel = (UILabel)transform.Find("UseLabel").GetComponent("UILabel");
		useLabelENG = (UILabel)transform.Find("UseLabelENG").GetComponent("UILabel");

		if(StaticVar.language == "ENG"){
			descriptionLabel.text = "";
			useLabel.text = "";
			descriptionLabelENG.text = "You can directly target areas to drop bombs.";
			useLabelENG.text = "Would you like to use an item?";
		}

		// slideSprite is bound here in Awake because Start and FixedUpdate use it with no null
		// check.
		slideSprite = (UISprite)transform.Find("Slide").GetComponent("UISprite");

		yesButton = (GameObject)Instantiate(yesButtonPrefab);
		yesButton.transform.parent = transform;
		yesButton.transform.localScale = new Vector3(1, 1, 1);
		yesButton.transform.localPosition = new Vector3(67, -61, 0);

		noButton = (GameObject)Instantiate(noButtonPrefab);
		noButton.transform.parent = transform;
		noButton.transform.localScale = new Vector3(1, 1, 1);
		noButton.transform.localPosition = new Vector3(-70, -61, 0);
	}
	
	//初期化処理
	public virtual void Start()
	{
		slideSprite.spriteName = "pinpoint_slide1";		//画像名
		slideNo = 1;		//画像の番号
		timer = 0;			//時間をリセット
	}

	//画像のスライド処理
	public virtual void FixedUpdate()
	{
		timer += Time.deltaTime;							//経過時間
		// Inside FixedUpdate, Time.deltaTime is the fixed timestep, so each slide shows for
		// slightly over 1.2 seconds of fixed steps before the next one.
		if(timer > 1.2f){									//経過時間が1.2秒を超えたら
			// The cycle runs 1→2→3→4→1. A slideNo outside 1–4 matches no case and only resets the
			// timer, so the slide stays put.
			switch(slideNo){
				case 1:
					slideSprite.spriteName = "pinpoint_slide2";		//画像を切り替える
					slideNo = 2;
					break;
				case 2:
					slideSprite.spriteName = "pinpoint_slide3";		//画像を切り替える
					slideNo = 3;
					break;
				case 3:
					slideSprite.spriteName = "pinpoint_slide4";		//画像を切り替える
					slideNo = 4;
					break;
				case 4:
					slideSprite.spriteName = "pinpoint_slide1";		//画像を切り替える
					slideNo = 1;
					break;
			}
			timer = 0;	//時間を戻す
		}
	}

	//はいボタンメソッド
	public virtual void OnYesButton()
	{
		//MessageControllerを呼ぶ
		GameObject.Find("MessageController").SendMessage("ItemBannerOnYesButton", SendMessageOptions.DontRequireReceiver);
		// SendMessage calls the receiver synchronously, before Destroy removes the board and its
		// child buttons at the end of the frame.
		Destroy(gameObject);
	}
	
	//いいえボタンメソッド
	public virtual void OnNoButton()
	{
		//MessageControllerを呼ぶ
		GameObject.Find("MessageController").SendMessage("ItemBannerOnNoButton", SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
	}
}
