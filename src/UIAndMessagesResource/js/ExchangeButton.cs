/*
 * Passes the exchange and no-exchange button presses up to the parent object, cached in Start, as
 * messages of the same name.
 */
using UnityEngine;

public class ExchangeButton : MonoBehaviour {
	GameObject parent;

	public void Start () {
		parent = gameObject.transform.parent.gameObject;
	}

	public void OnExchangeButton () {
		parent.SendMessage("OnExchangeButton", SendMessageOptions.DontRequireReceiver);
	}

	public void OnNoExchangeButton () {
		parent.SendMessage("OnNoExchangeButton", SendMessageOptions.DontRequireReceiver);
	}
}
