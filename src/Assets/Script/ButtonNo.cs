/*
 * Forwards OnNoButton to the parent object found in Start. The parent need not handle it.
 */
using UnityEngine;

public class ButtonNo : MonoBehaviour {
	
	private GameObject parent;
	
	// Use this for initialization
	void Start () {
		this.parent = this.gameObject.transform.parent.gameObject;
	}
	
	void OnNoButton() {
		this.parent.SendMessage("OnNoButton", SendMessageOptions.DontRequireReceiver);
	}
}
