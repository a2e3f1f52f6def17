/*
 * Forwards the OnCloseButton message to the parent object found in Start. The parent need not
 * handle it.
 */
using UnityEngine;

public class ButtonClose : MonoBehaviour {
	
	private GameObject parent;

	// Use this for initialization
	void Start () {
		this.parent = this.gameObject.transform.parent.gameObject;
	}
	
	void OnCloseButton() {
		this.parent.SendMessage("OnCloseButton", SendMessageOptions.DontRequireReceiver);
	}
}
