/*
 * A one-shot share button. Awake caches the coin and label widgets and swaps in the English label
 * for "ENG". The first press sets StaticVar.waitOnShare and starts a text share with no image.
 * FinishShare clears the coin icons and shows a thank-you.
 */
using UnityEngine;

[System.Serializable]
public class ShareButton : MonoBehaviour
{
	private bool pushOn;

	private UISprite coinSprite;
	private UISprite coinSpriteBG;
	private UILabel label;
	private UILabel labelENG;

	public void Awake(){
		coinSprite = transform.FindChild("CoinSprite").GetComponent<UISprite>();
		coinSpriteBG = transform.FindChild("CoinSpriteBG").GetComponent<UISprite>();
		label = transform.FindChild("Label").GetComponent<UILabel>();
		if (StaticVar.language == "ENG"){
			labelENG = transform.FindChild("LabelENG").GetComponent<UILabel>();
			label.text = string.Empty;
			labelENG.text = "Let's  share!";
		}
		pushOn = false;
	
	}
	
	public void OnShareButton(){
		// pushOn is cleared only in Awake, so every press after the first is ignored.
		if(!pushOn){
			pushOn = true;
			StaticVar.waitOnShare = true;
			//ソーシャライズ開始
			SocialConnector.Share("「爆・ロボ」連鎖爆発で爽快ロボ退治！ #爆ロボ #BAKUROBOT ","Watch “BAKU-BOROTpv_10sec” by @DEV_TEAM on @Vimeo https://dev-team.example/trailer",string.Empty);
		}
	}
	

	
	public void FinishShare(){
		//シェアを終了した
		coinSprite.spriteName = string.Empty;
		coinSpriteBG.spriteName = string.Empty;
		if (StaticVar.language == "JPN")
			label.text = "ありがとう！";
		else
			labelENG.text = "Thank you!";
	}
}
