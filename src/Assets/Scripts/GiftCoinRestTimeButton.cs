/*
 * Shows how long remains until the next coin gift, as hours and zero-padded minutes. The value is
 * computed once in Start from the claim time saved in PlayerPrefs and the current cooldown in
 * StaticVar.giftCoinTime.
 */
using UnityEngine;

public class GiftCoinRestTimeButton: MonoBehaviour
{
	//------------------
	// ギフトコイン残り時間ボタン
	//------------------

	private UILabel				labelTime;

	private string				getCoinTimeString;
	private long				getCoinTimeTicks;
	private long				checkGiftCoinTimeTicks;
	private long				restTime;

	//------
	
	private long 				diff;
	private long 				sec;
	private long 				min;
	private long 				hou;
	private string				minZero;

	//------------------
	// 初期化
	//------------------
	
	public virtual void Awake () 
	{
		labelTime = (UILabel)transform.FindChild("LabelTime").GetComponent ("UILabel");
	}
	
	//------------------
	// 開始
	//------------------
	
	public virtual void Start () 
	{
		//--------------------
		// 次回プレゼントタイム
		//--------------------
		
		if(PlayerPrefs.HasKey("GetCoinTime"))
		{
			getCoinTimeString = PlayerPrefs.GetString ("GetCoinTime");
			getCoinTimeTicks = System.Convert.ToInt64(getCoinTimeString);
			checkGiftCoinTimeTicks = System.DateTime.Now.Ticks;

			// Ticks are 100-nanosecond units, so dividing by 10,000,000 gives whole elapsed
			// seconds; with no saved claim, the full cooldown is shown.
			diff = (checkGiftCoinTimeTicks - getCoinTimeTicks)/10000000;
		}
		else
		{
			diff = 0;
		}	
		
		restTime = StaticVar.giftCoinTime - diff;

		//--------------------
		// 経過時間表示（時間：分：秒）
		//--------------------
		
		sec = restTime % 60;
		// For example, a 600 s cooldown with 125 s elapsed leaves 475: sec 55, min 7, hou 0, shown
		// as 0:07; the seconds are dropped.
		restTime = (restTime-sec) / 60;
		min = restTime % 60;
		hou = (restTime-min) / 60;
		
		if(min < 10)
			minZero = "0";
		else
			minZero = "";

		labelTime.text = ""+hou+":"+minZero+min;
	}
}
