/*
 * Passes a buy-coin press to this button's direct parent, which is looked up on each press.
 */
using UnityEngine;

[System.Serializable]
public class ShopBuyCoinButton : MonoBehaviour
{
	private GameObject parent;
	
	public void BuyCoinButtonOn(){
		//親のShopCoinContainerに送る
		parent = transform.parent.gameObject;
		parent.SendMessage ("BuyCoinButtonOn",SendMessageOptions.DontRequireReceiver);
	}

}
