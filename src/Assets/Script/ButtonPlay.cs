/*
 * Forwards OnPlayButton to the parent object found in Start. The parent need not handle it.
 */
using UnityEngine;

public class ButtonPlay : MonoBehaviour {
	
	private GameObject parent;

	// Use this for initialization
	void Start () {
		this.parent = this.gameObject.transform.parent.gameObject;
	}
	
	void OnPlayButton() {
		this.parent.SendMessage("OnPlayButton", SendMessageOptions.DontRequireReceiver);
	}
}
