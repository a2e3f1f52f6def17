/*
 * Shows the unlock label for StaticVar.worldNo in Japanese or English. Button presses are
 * forwarded to the OpenWorldContainer(Clone) object only while StaticVar.playStatus is "BuyWorld".
 */
using UnityEngine;

[System.Serializable]
public class UseCoinWorldButton : MonoBehaviour
{
	//### 変数 ###//
	private UILabel titleLabel;
	private UILabel titleLabelENG;

	//### 関数 ###//
	//初期化処理
	public virtual void Start()
	{
		//ラベル設定
		titleLabel = (UILabel)transform.Find("WorldLabel").GetComponent("UILabel");
		titleLabelENG = (UILabel)transform.Find("WorldLabelENG").GetComponent("UILabel");

		// Both labels are cleared first so that only the one matching the language shows text. Any
		// language other than JPN gets the English label.
		titleLabel.text = "";
		titleLabelENG.text = "";

		if(StaticVar.language == "JPN"){
			titleLabel.text = "WORLD 0"+ StaticVar.worldNo +" を解放する";
		}else{
			titleLabelENG.text = "Unlock the World 0"+ StaticVar.worldNo;
		}
	}

	//ボタン用メソッド
	public virtual void OnBuyWorldButton()
	{
		if(StaticVar.playStatus == "BuyWorld"){
			GameObject.Find("OpenWorldContainer(Clone)").gameObject.SendMessage("OnUseCoinWorldButton", SendMessageOptions.DontRequireReceiver);
		}
	}
}
