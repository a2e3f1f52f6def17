/*
 * Gives one coin per press after a stage ends, then locks the button behind a cooldown that grows
 * with each claim. GiftCoinProc doubles StaticVar.giftCoinTime up to six hours, saves it and the
 * claim moment to PlayerPrefs, and starts a frame timer. Update advances that timer, shows the
 * remaining hours and minutes, and restores the offer and reopens the button once the cooldown has
 * elapsed.
 */
using UnityEngine;

public class GiftCoinButton: MonoBehaviour
{
	//------------------
	// ギフトコインボタン
	//------------------
	
	private bool					pushOn;

	private MessageController		messageController;
	
	private UILabel					beforeLabel;
	private UISprite				beforeCoinSprite;
	private UISprite				beforeCoinBG;
	private UILabel					afterLabel;
	private UILabel					afterLabelTime;
	private UISprite				afterTimerMark;

	/// <summary>
	/// Seconds since the last claim, advanced by Time.deltaTime while timerOn is set.
	/// </summary>
	private float					timer;
	private bool					timerOn;

	private long					diff;
	private long					sec;
	private long					min;
	private long					hou;
	private string					minZero;

	private int						posNo;
	
	//------------------
	// 初期化
	//------------------
	
	public virtual void Awake () 
	{
		beforeLabel = (UILabel)transform.FindChild("BeforeLabel").GetComponent ("UILabel");
		beforeCoinSprite = (UISprite)transform.FindChild("BeforeCoinSprite").GetComponent ("UISprite");
		beforeCoinBG = (UISprite)transform.FindChild("BeforeCoinBG").GetComponent ("UISprite");
		afterLabel = (UILabel)transform.FindChild("AfterLabel").GetComponent ("UILabel");
		afterLabelTime = (UILabel)transform.FindChild("AfterLabelTime").GetComponent ("UILabel");
		afterTimerMark = (UISprite)transform.FindChild("AfterTimerMark").GetComponent ("UISprite");
		
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent (typeof(MessageController));
	}
	
	//------------------
	// 開始
	//------------------
	
	public virtual void Start () 
	{
		afterLabel.text = "";
		afterLabelTime.text = "";
		afterTimerMark.spriteName = "";

		pushOn = false;
		timerOn = false;
	}

	public virtual void Update()
	{
		//--------------------
		// プレゼント時間
		//--------------------
		
		if(timerOn)
		{
			timer += Time.deltaTime;
			
			// タイム終了
			if(StaticVar.giftCoinTime <= timer)
			{
				timerOn = false;

				beforeLabel.text = "をプレゼント";
				beforeCoinSprite.spriteName = "message_coin";
				beforeCoinBG.spriteName = "message_coin";
				afterLabel.text = "";
				afterLabelTime.text = "";
				afterTimerMark.spriteName = "";

				// Clearing pushOn here is what lets the button be pressed again.
				pushOn = false;
			}
			// タイム中
			else
			{
				// 残りタイム
				diff = (long)(StaticVar.giftCoinTime - timer);
				
				// Adding a minute makes the minute display round up. For example, 299.5 s left
				// becomes 299 + 60 = 359, shown as 0:05 rather than 0:04, which matches the 0:05
				// set at claim time; seconds are never shown.
				diff += 60;
				
				sec = diff % 60;
				diff = (diff-sec) / 60;
				min = diff % 60;
				hou = (diff-min) / 60;
				
				if(min < 10)
					minZero = "0";
				else
					minZero = "";
				
				afterLabelTime.text = hou+":"+minZero+min;
			}
		}
	}

	//------------------
	// ギフトコインボタン
	//------------------
	
	public virtual void OnGiftCoinButton () 
	{
		if(StaticVar.playStatus == "Clear" || StaticVar.playStatus == "Over")
		{
			if(!pushOn)
			{
				pushOn = true;
				GiftCoinProc ();
			}
		}
	}

	public virtual void GiftCoinProc()
	{
		long	now;
		
		Vector3 effectPos;
		int getCoin;
		getCoin = 1;
		
		switch(posNo)
		{
		// バナー位置(真ん中)
		case 0:
			effectPos = new Vector3(4,2.25f,-12);
			break;
			
		// バナー位置(下)
		case 1:
			effectPos = new Vector3(4,2.25f,-13.9f);
			break;
			
		// バナー位置(上)
		default:
			effectPos = new Vector3(4,2.25f,-15.7f);
			break;
		}
		
		//--------------
		// 取得処理
		//--------------	

		// エフェクト
		messageController.UpdateMoveDispCoinProc(effectPos, getCoin, 0);

		// The cooldown grows 0, 300, 600, 1200 and so on up to 19200; the next doubling (38400) is
		// clamped to 21600 seconds, six hours, where it then stays.
		if((int)StaticVar.giftCoinTime == 0)
			StaticVar.giftCoinTime = 300;
		else if(StaticVar.giftCoinTime != 21600)
		{
			StaticVar.giftCoinTime *= 2;
			if(StaticVar.giftCoinTime > 21600)
				StaticVar.giftCoinTime = 21600;
		}
		
		// PlayerPrefs stores ints, so the cooldown is truncated; the tick count is a long and is
		// kept as a string instead.
		PlayerPrefs.SetInt("GiftCoinTime", (int)StaticVar.giftCoinTime);
		PlayerPrefs.Save();
		
		// DateTime.Now.Ticks counts 100-nanosecond units; this saved value is what
		// GiftCoinRestTimeButton reads back to compute elapsed time.
		now = System.DateTime.Now.Ticks;
		PlayerPrefs.SetString("GetCoinTime", now.ToString());
		PlayerPrefs.Save();
		
		beforeLabel.text = "";
		beforeCoinSprite.spriteName = "";
		beforeCoinBG.spriteName = "";
		afterLabel.text = "次のプレゼントまで";
		afterTimerMark.spriteName = "timerMark";

		//--------------------
		// プレゼント時間
		//--------------------

		// 第一値
		diff = StaticVar.giftCoinTime;
		
		// The first display uses the full cooldown without the extra minute; for example, 300 s
		// gives sec 0, min 5, hou 0 and shows 0:05.
		sec = diff % 60;
		diff = (diff-sec) / 60;
		min = diff % 60;
		hou = (diff-min) / 60;
		
		if(min < 10)
			minZero = "0";
		else
			minZero = "";
		
		afterLabelTime.text = hou+":"+minZero+min;
		
		// タイマースタート
		timer = 0;
		timerOn = true;
	}

	public virtual void SetBannerPos(int setPosNo)
	{
		posNo = setPosNo;
	}
}
