/*
 * Turns a post-stage banner into a one-shot entry to a mini game. Awake binds the labels and coin
 * sprites and switches them to English text when needed. Once play status is Clear or Over,
 * OnGiftMiniGameButton records that status in oldPlayStatus, sets playStatus to MiniGame, asks the
 * MessageController object to show the mini game board for this banner slot, and marks the banner
 * as used.
 */
using UnityEngine;

public class GiftMiniGameButton: MonoBehaviour
{
	//------------------
	// ギフトミニゲームボタン
	//------------------
	
	private bool					pushOn;

	private UILabel					miniGameLabel1;
	private UILabel					miniGameLabel2;
	private UILabel					miniGameLabelENG;
	private UILabel					miniGameAfterLabel;
	
	private UISprite				coinSprite;
	private UISprite				coinBGSprite;

	private int						posNo;
	
	//------------------
	// 初期化
	//------------------
	
	public virtual void Awake () 
	{
		miniGameLabel1 = (UILabel)transform.FindChild("Label1").GetComponent ("UILabel");
		miniGameLabel2 = (UILabel)transform.FindChild("Label2").GetComponent ("UILabel");
		miniGameLabelENG = (UILabel)transform.FindChild("LabelENG").GetComponent ("UILabel");
		miniGameAfterLabel = (UILabel)transform.FindChild("AfterLabel").GetComponent ("UILabel");
		
		coinSprite = (UISprite)transform.FindChild("CoinSprite").GetComponent ("UISprite");
		coinBGSprite = (UISprite)transform.FindChild("CoinBG").GetComponent ("UISprite");

		if(StaticVar.language == "ENG") 
		{
			miniGameLabel1.text = "";
			miniGameLabel2.text = "";
			coinSprite.spriteName = "";
			coinBGSprite.spriteName = "";

			miniGameLabelENG.text = "Play minigames to\nearn extra coins";
		}
	}
	
	//------------------
	// 開始
	//------------------
	
	public virtual void Start () 
	{
		// pushOn is never cleared after a press in this class, so the board opens at most once per
		// instance.
		pushOn = false;
	}

	public virtual void Update()
	{
	}

	//------------------
	// ギフトミニゲームボタン
	//------------------
	
	public virtual void OnGiftMiniGameButton () 
	{
		// ゲーム中以外でプレイ可（Victoryも始めていたらプレイ不可なので）
		if(StaticVar.playStatus == "Clear" || StaticVar.playStatus == "Over")
		{
			if(!pushOn)
			{
				pushOn = true;

				// The prior Clear or Over value is kept before playStatus changes, and the new
				// MiniGame status also makes any further press fail the status check.
				StaticVar.oldPlayStatus = StaticVar.playStatus;
				StaticVar.playStatus = "MiniGame";
				// DontRequireReceiver means no error is raised if nothing on that object handles
				// DispMiniGameBoard; posNo goes along as the message argument.
				GameObject.Find("MessageController").gameObject.SendMessage("DispMiniGameBoard", posNo, SendMessageOptions.DontRequireReceiver);
				
				miniGameLabel1.text = "";
				miniGameLabel2.text = "";
				coinSprite.spriteName = "";
				coinBGSprite.spriteName = "";

				if(StaticVar.language == "JPN")
					miniGameAfterLabel.text = "挑戦済み";
				else
					miniGameLabelENG.text = "Challenge Complete";
			}
		}
	}

	public virtual void SetBannerPos(int setPosNo)
	{
		posNo = setPosNo;
	}
}
