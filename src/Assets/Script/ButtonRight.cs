/*
 * Forwards the OnRightButton message to the parent object found in Start. The parent need not
 * handle it.
 */
using UnityEngine;

public class ButtonRight : MonoBehaviour {
	
	private GameObject parent;

	// Use this for initialization
	void Start () {
		this.parent = this.gameObject.transform.parent.gameObject;
	}
	
	void OnRightButton() {
		this.parent.SendMessage("OnRightButton", SendMessageOptions.DontRequireReceiver);
	}
}
