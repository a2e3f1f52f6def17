/*
 * Forwards the OnStartButton message to the parent object found in Start. The parent need not
 * handle it.
 */
using UnityEngine;

public class ButtonStart : MonoBehaviour {
	
	private GameObject parent;

	// Use this for initialization
	void Start () {
		this.parent = this.gameObject.transform.parent.gameObject;
	}
	
	void OnStartButton() {
		this.parent.SendMessage("OnStartButton", SendMessageOptions.DontRequireReceiver);
	}
}
