/*
 * Forwards the buy-all and restore clicks to this button's parent object through SendMessage, and
 * opens a fixed web page for the trade-law button. Each action runs only while
 * StaticVar.playStatus is BuyWorld.
 */
using UnityEngine;

[System.Serializable]
public class OpenWorldContainerButton : MonoBehaviour {
	
	private GameObject parent;
	
	public void Start(){
		parent = this.gameObject.transform.parent.gameObject;
	}
	
	public void OnBuyAllWorldButton() {
		if (StaticVar.playStatus == "BuyWorld") {
			parent.SendMessage("OnBuyAllWorldButton", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void OnRestorationButton() {
		if (StaticVar.playStatus == "BuyWorld") {
			parent.SendMessage("OnRestorationButton", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void OnSpecificTradeLawButton() {
		if (StaticVar.playStatus == "BuyWorld") {
			Application.OpenURL("http://studio.example/transaction_method/");
		}
	}
				
}
