/*
 * Forwards OnYesButton to the parent object found in Start. The parent need not handle it.
 */
using UnityEngine;

public class ButtonYes : MonoBehaviour {
	
	private GameObject parent;
	
	// Use this for initialization
	void Start () {
		this.parent = this.gameObject.transform.parent.gameObject;
	}
	
	void OnYesButton() {
		this.parent.SendMessage("OnYesButton", SendMessageOptions.DontRequireReceiver);
	}
}
