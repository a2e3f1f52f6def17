/*
 * Forwards OnLeftButton to the parent object found in Start. The parent need not handle it.
 */
using UnityEngine;

public class ButtonLeft : MonoBehaviour {
	
	private GameObject parent;

	// Use this for initialization
	void Start () {
		this.parent = this.gameObject.transform.parent.gameObject;
	}
	
	void OnLeftButton() {
		this.parent.SendMessage("OnLeftButton", SendMessageOptions.DontRequireReceiver);
	}
}
