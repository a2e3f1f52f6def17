/*
 * Opens a fixed web page through Application.OpenURL when the button handler is called.
 */
using UnityEngine;

public class ShopSTLButton : MonoBehaviour {
		public virtual void OnShopSTLButton() {
				Application.OpenURL("http://shop.example/transaction_method/");
		}

		public virtual void Main() {
		}
}
