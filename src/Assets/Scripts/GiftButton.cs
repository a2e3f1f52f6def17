/*
 * Hands out one random reward when the gift button is pressed after a stage ends with Clear or
 * Over. Awake binds the two labels and the scene's MessageController and EffectController.
 * OnGiftButton checks play status and a one-shot flag, then GetGiftProc rolls a number, places a
 * reward icon under the button and passes a position to MessageController. The banner slot in
 * posNo, set through SetBannerPos, picks the coordinates that SetEffectPos and SetItemPos produce,
 * so it must be set before the press or slot 0 is used.
 */
using UnityEngine;

public class GiftButton: MonoBehaviour
{
	public GameObject 				energyUpPrefab;
	public GameObject				jewelUpPrefab;
	public GameObject				infiniteEnergyPrefab;

	public GameObject				rapidFireBombPrefab;
	public GameObject				pinPointBombPrefab;
	
	public GameObject				coinPrefab;

	/// <summary>
	/// Holds the reward icon spawned by the latest gift.
	/// </summary>
	private GameObject				getItemObj;

	//------------------
	// ギフトボタン
	//------------------
	
	private bool					pushOn;

	private MessageController		messageController;
	
	private UILabel					giftLabel;
	private UILabel					giftLabelENG;
	
	private Vector3					itemPos;
	private Vector3					effectPos;
	int								randomGift;
	/// <summary>
	/// Banner slot index: 0, 1, or any other value, which the position switches treat as the third
	/// slot.
	/// </summary>
	int								posNo;

	private EffectController 		effectController;
	
	//------------------
	// 初期化
	//------------------
	
	public virtual void Awake () 
	{
		giftLabel = (UILabel)transform.FindChild("Label").GetComponent ("UILabel");
		giftLabelENG = (UILabel)transform.FindChild("LabelENG").GetComponent ("UILabel");

		// For English, the Japanese label is blanked and the English label carries the text; other
		// language values leave the scene's text unchanged.
		if(StaticVar.language == "ENG") 
		{
			giftLabel.text = "";
			giftLabelENG.text = "Lucky Present!";
		}
		
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent (typeof(MessageController));

		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
	}
	
	//------------------
	// 開始
	//------------------
	
	public virtual void Start () 
	{
		pushOn = false;
	}
	
	//------------------
	// ギフトボタン
	//------------------
	
	public virtual void OnGiftButton () 
	{
		if(StaticVar.playStatus == "Clear" || StaticVar.playStatus == "Over")
		{
			// pushOn is only reset in Start, so each button instance gives at most one gift.
			if(!pushOn)
			{
				pushOn = true;

				GetGiftProc();
			}
		}
	}
		
	public virtual void GetGiftProc ()
	{
		// 乱数で何が出るか決まる
		randomGift = Random.Range (0, 6);

		//----------
		// 取得処理
		//----------
		switch(randomGift)
		{
		// Unity's integer Random.Range excludes its upper bound, so the roll is 0 to 5; cases 0 to
		// 4 each give an item with chance 1 in 6, and 5 falls through to the coin default.
		case 0:
			// エフェクト設定と発動
			SetEffectPos ();
			// Every item case repeats the same steps: the effect goes to the current banner slot,
			// the icon is spawned, and the item is handed over at itemPos; only the prefab and the
			// MessageController call differ.
			effectController.JewelEffect (effectPos);

			getItemObj = Instantiate (energyUpPrefab) as GameObject;
			// Parenting before setting scale and position makes both local to the button, so the
			// icon sits 100 units left of the button's origin at 60% size.
			getItemObj.transform.parent = transform;
			getItemObj.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			getItemObj.transform.localPosition = new Vector3(-100,0,0);
			
			// 表示位置取得
			SetItemPos ();

			// 渡す
			messageController.MoveEnergyUp (itemPos,1);
			break;

		case 1:
			// エフェクト設定と発動
			SetEffectPos ();
			effectController.JewelEffect (effectPos);

			getItemObj = Instantiate (jewelUpPrefab) as GameObject;
			getItemObj.transform.parent = transform;
			getItemObj.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			getItemObj.transform.localPosition = new Vector3(-100,0,0);
			
			// 表示位置取得
			SetItemPos ();
			
			// 渡す
			messageController.MoveJewelUp (itemPos,1);
			break;

		case 2:
			// エフェクト設定と発動
			SetEffectPos ();
			effectController.JewelEffect (effectPos);

			getItemObj = Instantiate (infiniteEnergyPrefab) as GameObject;
			getItemObj.transform.parent = transform;
			getItemObj.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			getItemObj.transform.localPosition = new Vector3(-100,0,0);
			
			// 表示位置取得
			SetItemPos ();
			
			// 渡す
			messageController.MoveInfiniteEnergy (itemPos,1);
			break;

		case 3:
			// エフェクト設定と発動
			SetEffectPos ();
			effectController.JewelEffect (effectPos);

			getItemObj = Instantiate (rapidFireBombPrefab) as GameObject;
			getItemObj.transform.parent = transform;
			getItemObj.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			getItemObj.transform.localPosition = new Vector3(-100,0,0);
			
			// 表示位置取得
			SetItemPos ();

			// 渡す
			messageController.MoveRapidFireBomb (itemPos,1);
			break;

		case 4:
			// エフェクト設定と発動
			SetEffectPos ();
			effectController.JewelEffect (effectPos);

			getItemObj = Instantiate (pinPointBombPrefab) as GameObject;
			getItemObj.transform.parent = transform;
			getItemObj.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			getItemObj.transform.localPosition = new Vector3(-100,0,0);
			
			// 表示位置取得
			SetItemPos ();
			
			// 渡す
			messageController.MovePinPointBomb (itemPos,1);
			break;

		// コイン
		default:
			// The coin branch skips JewelEffect; GiftCoinProc hands its own effect position to
			// MessageController instead.
			GiftCoinProc ();
			break;
		}
	
		// Only JPN writes the Japanese label; every other language value writes the English one.
		if(StaticVar.language == "JPN")
			giftLabel.text = "　プレゼント取得済み";
		else
			giftLabelENG.text = "Present obtained";
	}

	// コイン処理
	public virtual void GiftCoinProc ()
	{
		int getCoin;
		// A coin gift here is always worth 3 coins.
		getCoin = 3;

		// エフェクト設定と発動
		SetEffectPos ();
		
		// 表示位置取得
		messageController.UpdateMoveDispCoinProc(effectPos, getCoin, 0);

		// The coin icon is spawned at 0.9 scale, larger than the 0.6 used for items, at the same
		// local offset.
		getItemObj = Instantiate (coinPrefab) as GameObject;
		getItemObj.transform.parent = transform;
		getItemObj.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
		getItemObj.transform.localPosition = new Vector3(-100,0,0);
	}

	// 座標定義ー方形(エフェクト発動時)
	public virtual void SetItemPos ()
	{
		// SetItemPos and SetEffectPos both read posNo; for example, posNo 1 gives itemPos
		// (-110,-177,-12) and an effectPos z of -13.9.
		switch(posNo)
		{
		case 0:
			itemPos = new Vector3(-110,-126,-12);
			break;

		case 1:
			itemPos = new Vector3(-110,-177,-12);
			break;

		default:
			itemPos = new Vector3(-110,-231,-12);
			break;
		}
	}
	
	public virtual void SetEffectPos()
	{
		switch(posNo)
		{
		// バナー位置(真ん中)
		case 0:
			effectPos = new Vector3(2.3f,2.25f,-12);
			break;
			
		// バナー位置(下)
		case 1:
			effectPos = new Vector3(2.3f,2.25f,-13.9f);
			break;
			
		// バナー位置(上)
		default:
			effectPos = new Vector3(2.3f,2.25f,-15.7f);
			break;
		}
	}
	
	/// <summary>
	/// Only stores the slot; it is read when a gift is taken, not applied immediately.
	/// </summary>
	public virtual void SetBannerPos(int setPosNo)
	{
		posNo = setPosNo;
	}
}
