/*
 * Labels a world-purchase button and, only in the BuyWorld state, forwards its click to the
 * open-world container.
 */
using UnityEngine;

public class BuyWorldButton : MonoBehaviour {

	private UILabel titleLabel;
	private UILabel priceLabel;

	// Use this for initialization
	void Start () {
		this.titleLabel = (UILabel)this.transform.Find("WorldLabel").GetComponent("UILabel");
		titleLabel.text = "WORLD 0" + StaticVar.worldNo;
		// World 2 is sold together with world 3; other worlds read, for example, WORLD 04 for
		// world 4.
		if (StaticVar.worldNo == 2) {
			titleLabel.text = "WORLD 02 & 03 を購入する";
		} else {
			titleLabel.text = "WORLD 0" + StaticVar.worldNo + " を購入する";
		}
		
		this.priceLabel = (UILabel)this.transform.Find("PriceLabel").GetComponent("UILabel");
		priceLabel.text = StaticVar.priceAllWorld;
	}

	void OnBuyWorldButton() {
		if (StaticVar.playStatus == "BuyWorld") {
			// If the container has no handler for this message, the call is ignored rather than
			// reported.
			GameObject.Find("OpenWorldContainer(Clone)").gameObject.SendMessage("OnBuyAllWorldButton", SendMessageOptions.DontRequireReceiver);
		}
	}
}
