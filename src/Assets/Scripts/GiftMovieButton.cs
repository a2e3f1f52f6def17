/*
 * Offers coins for watching a video after a stage ends. OnGiftMovieButton asks the
 * ApplicationController object to show the video, but only when play status is Clear or Over, no
 * object tagged Coin exists and no reward has been granted yet. PaidCoinProc grants the reward: it
 * sets showOn, which blocks further requests, picks 8 coins with a 1-in-13 chance or 5 otherwise,
 * updates the labels for the current language, and sends a coin effect to MessageController at a
 * position chosen by posNo.
 */
using UnityEngine;

public class GiftMovieButton: MonoBehaviour
{
	//------------------
	// ギフトムービーボタン
	//------------------

	private bool					showOn;
	
	private int						i;
	
	private MessageController		messageController;

	private UILabel					beforeLabel1;
	private UILabel					beforeLabel2;
	private UISprite				beforeCoinSprite;
	private UISprite				beforeCoinBG;
	private UILabel					afterLabel;
	private UISprite				afterCoinSprite;
	private UISprite				afterCoinBG;
	private UILabel					labelENG;

	private int						posNo;

	//------
	
	private GameObject[]			coinObject;
	
	//------------------
	// 初期化
	//------------------
	
	public virtual void Awake () 
	{
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent (typeof(MessageController));

		beforeLabel1 = (UILabel)transform.FindChild("BeforeLabel1").GetComponent ("UILabel");
		beforeLabel2 = (UILabel)transform.FindChild("BeforeLabel2").GetComponent ("UILabel");
		beforeCoinSprite = (UISprite)transform.FindChild("BeforeCoinSprite").GetComponent ("UISprite");
		beforeCoinBG = (UISprite)transform.FindChild("BeforeCoinBG").GetComponent ("UISprite");
		afterLabel = (UILabel)transform.FindChild("AfterLabel").GetComponent ("UILabel");
		afterCoinSprite = (UISprite)transform.FindChild("AfterCoinSprite").GetComponent ("UISprite");
		afterCoinBG = (UISprite)transform.FindChild("AfterCoinBG").GetComponent ("UISprite");
		
		labelENG = (UILabel)transform.FindChild("LabelENG").GetComponent ("UILabel");

		if(StaticVar.language == "ENG") 
		{
			beforeLabel1.text = "";
			beforeLabel2.text = "";
			beforeCoinSprite.spriteName = "";
			beforeCoinBG.spriteName = "";
			labelENG.text = "Get coins by watching videos";
		}
	}
	
	//------------------
	// 開始
	//------------------
	
	public virtual void Start () 
	{
		afterLabel.text = "";
		afterCoinSprite.spriteName = "";
		afterCoinBG.spriteName = "";

		showOn = false;
	}

	public virtual void Update()
	{
	}

	//------------------
	// ギフトムービーボタン
	//------------------
	
	public virtual void OnGiftMovieButton () 
	{
		if(StaticVar.playStatus == "Clear" || StaticVar.playStatus == "Over")
		{
			// コインの数をチェック
			coinObject = GameObject.FindGameObjectsWithTag("Coin");

			// A request is made only while no Coin-tagged object is present in the scene.
			if(coinObject.Length == 0)
			{
				// showOn is cleared only in Start, so once PaidCoinProc has run, this instance
				// cannot request the video again.
				if(!showOn)
					GameObject.Find("ApplicationController").gameObject.SendMessage("ShowMovieProc", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public virtual void PaidCoinProc()
	{
		int	coin;

		Vector3 effectPos;
		int getNumber;

		showOn = true;

		// 乱数で報酬設定
		coin = Random.Range(0, 13);

		if(StaticVar.language == "JPN")
		{
			// 取得したコインの表示
			beforeLabel1.text = "";
			beforeLabel2.text = "";
			beforeCoinSprite.spriteName = "";
			beforeCoinBG.spriteName = "";
	
			afterCoinSprite.spriteName = "message_coin";
			afterCoinBG.spriteName = "message_coin";
			
			// Random.Range(0, 13) yields 0 to 12, so only a roll of 5 pays 8 coins, a 1-in-13
			// chance; all other rolls pay 5.
			if(coin == 5)
			{
				getNumber = 8;
				afterLabel.text = "を8枚獲得しました";
			}
			else
			{
				getNumber = 5;
				afterLabel.text = "を5枚獲得しました";
			}
		}
		else
		{
			// The English branch only changes labelENG, since Awake already blanked the Japanese
			// labels and Start blanked the after sprites.
			if(coin == 5)
			{
				getNumber = 8;
				labelENG.text = "Got 8 coins!";
			}
			else
			{
				getNumber = 5;
				labelENG.text = "Got 5 coins!";
			}
		}

		// The effect x is fixed at 3.6, while z follows the banner slot: -11.7, -13.7, or -15.55
		// for any other slot.
		switch(posNo)
		{
		// バナー位置(真ん中)
		case 0:
			effectPos = new Vector3(3.6f,2.25f,-11.7f);
			break;
			
		// バナー位置(下)
		case 1:
			effectPos = new Vector3(3.6f,2.25f,-13.7f);
			break;
			
		// バナー位置(上)
		default:
			effectPos = new Vector3(3.6f,2.25f,-15.55f);
			break;
		}
		
		// エフェクト
		messageController.UpdateMoveDispCoinProc(effectPos, getNumber, 0);
	}

	public virtual void SetBannerPos(int setPosNo)
	{
		posNo = setPosNo;
	}
}
