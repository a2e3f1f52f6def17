/*
 * Confirmation board for using an item. Awake binds the Japanese and English labels, sets the
 * English prompt when the language is ENG, and spawns yes/no buttons as children. DispInitProc
 * then picks the item, spawns the matching header image and fills one description label. Either
 * button reports to MessageController as ItemBannerOnYesButton or ItemBannerOnNoButton and
 * destroys the board.
 */
using UnityEngine;

[System.Serializable]
public class UseItemConfiBoard : MonoBehaviour
{
	////プレハブ////
	public GameObject commonJewelUpPrefab;			//コモンアイテムイメージ
	public GameObject commonEnergyUpPrefab;			//コモンアイテムイメージ
	public GameObject commonInfiniteEnergyPrefab;	//コモンアイテムイメージ
	public GameObject commonRapidFireBombPrefab;	//コモンアイテムイメージ
	public GameObject commonPinPointBombPrefab;	//コモンアイテムイメージ
	public GameObject yesButtonPrefab;				//はいボタンUI
	public GameObject noButtonPrefab;				//いいえボタンUI
	private GameObject headerImage;					//ヘッダーイメージ
	private GameObject yesButton;					//はいボタン
	private GameObject noButton;					//いいえボタン

	//ラベル
	private UILabel descriptionLabel;
	private UILabel descriptionLabelENG;

	private UILabel useLabel;
	private UILabel useLabelENG;

	//### 関数 ###//
	//初期化処理
	public virtual void Awake()
	{
		// Each name must be a direct child of this transform. A missing one leaves transform.Find
		// returning null, and the GetComponent call on it throws.
		descriptionLabel = (UILabel)transform.Find("DescriptionLabel").GetComponent("UILabel");
		descriptionLabelENG = (UILabel)transform.Find("DescriptionLabelENG").GetComponent("UILabel");

		useLabel = (UILabel)transform.Find("UseLabel").GetComponent("UILabel");
		useLabelENG = (UILabel)transform.Find("UseLabelENG").GetComponent("UILabel");

		// Only the ENG case writes here; otherwise the Japanese use label keeps whatever text it
		// already has.
		if(StaticVar.language == "ENG"){
			useLabel.text = "";
			useLabelENG.text = "Would you like to use an item?";
		}


		yesButton = (GameObject)Instantiate(yesButtonPrefab);
		yesButton.transform.parent = transform;
		yesButton.transform.localScale = new Vector3(1, 1, 1);
		// The parent is set first, so these positions are in this board's local space. The no
		// button sits at x -70, opposite the yes button at 67.
		yesButton.transform.localPosition = new Vector3(67, -61, 0);

		noButton = (GameObject)Instantiate(noButtonPrefab);
		noButton.transform.parent = transform;
		noButton.transform.localScale = new Vector3(1, 1, 1);
		noButton.transform.localPosition = new Vector3(-70, -61, 0);
	}

	//アイテム表示
	public virtual void DispInitProc(int setGoodsNo)
	{
		// setGoodsNo 1–4 picks the item. Any other value matches no case, so no header is created
		// and the descriptions stay as they are.
		switch(setGoodsNo){
			case	1:											//コモンアイテム1「宝石採掘」
			headerImage = (GameObject)Instantiate(commonJewelUpPrefab);		//コモンアイテムイメージ読み込み
			headerImage.transform.parent = transform;
			headerImage.transform.localScale = new Vector3(1, 1, 1);
			// Every case places its header at (-120, 60) after parenting, so a layout change has
			// to be made in all four cases.
			headerImage.transform.localPosition = new Vector3(-120, 60, 0);	//画像配置
			//説明文リセット
			descriptionLabel.text = "";
			// Clearing both labels first means only the label for the current language shows text.
			// Any language other than JPN gets English.
			descriptionLabelENG.text = "";
			//説明文
			if(StaticVar.language == "JPN"){
				descriptionLabel.text = "ブロックを壊したときに宝石が出やすくなります";
			}else{
				descriptionLabelENG.text = "Broken blocks are easier to get gems from.";
			}
			break;

			case	2:											//コモンアイテム2「エネルギー生成」
			headerImage = (GameObject)Instantiate(commonEnergyUpPrefab);	//コモンアイテムイメージ読み込み
			headerImage.transform.parent = transform;
			headerImage.transform.localScale = new Vector3(1, 1, 1);
			headerImage.transform.localPosition = new Vector3(-120, 60, 0);	//画像配置
			//説明文リセット
			descriptionLabel.text = "";
			descriptionLabelENG.text = "";
			//説明文
			if(StaticVar.language == "JPN"){
				descriptionLabel.text = "ブロックを壊したときにエネルギーが出やすくなります";
			}else{
				descriptionLabelENG.text = "Broken blocks are easier to get energy from.";
			}
			break;

			case	3:											//コモンアイテム3「エネルギー無限」
			headerImage = (GameObject)Instantiate(commonInfiniteEnergyPrefab);	//コモンアイテムイメージ読み込み
			headerImage.transform.parent = transform;
			headerImage.transform.localScale = new Vector3(1, 1, 1);
			headerImage.transform.localPosition = new Vector3(-120, 60, 0);	//画像配置
			//説明文リセット
			descriptionLabel.text = "";
			descriptionLabelENG.text = "";
			//説明文
			if(StaticVar.language == "JPN"){
				descriptionLabel.text = "一定時間、ボムを発射してもエネルギーが減らなくなります";
			}else{
				descriptionLabelENG.text = "Your energy will not decrease when firing bombs for a time.";
			}
			break;

			case	4:											//コモンアイテム4「ラピッドボム」
			headerImage = (GameObject)Instantiate(commonRapidFireBombPrefab);	//コモンアイテムイメージ読み込み
			headerImage.transform.parent = transform;
			headerImage.transform.localScale = new Vector3(1, 1, 1);
			headerImage.transform.localPosition = new Vector3(-120, 60, 0);	//画像配置
			//説明文リセット
			descriptionLabel.text = "";
			descriptionLabelENG.text = "";
			//説明文
			if(StaticVar.language == "JPN"){
				descriptionLabel.text = "カタパルトにさわるだけで一定時間、ボムを連続して発射できます";
			}else{
				descriptionLabelENG.text = "You can fire bombs continuously by just touching the catapult for a time.";
			}
			break;
		}
	}

	//はいボタンメソッド
	public virtual void OnYesButton()
	{
		//MessageControllerを呼ぶ
		GameObject.Find("MessageController").SendMessage("ItemBannerOnYesButton", SendMessageOptions.DontRequireReceiver);
		// SendMessage runs the receiver synchronously before Destroy. The board, with its child
		// buttons and header, is removed at the end of the frame.
		Destroy(gameObject);
	}
	
	//いいえボタンメソッド
	public virtual void OnNoButton()
	{
		//MessageControllerを呼ぶ
		GameObject.Find("MessageController").SendMessage("ItemBannerOnNoButton", SendMessageOptions.DontRequireReceiver);
		// Mirrors the yes path with ItemBannerOnNoButton. DontRequireReceiver lets the send pass
		// if MessageController has no such method, but a null result from Find would throw.
		Destroy(gameObject);
	}
}
