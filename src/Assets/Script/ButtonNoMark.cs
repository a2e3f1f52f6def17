/*
 * Forwards OnNoMark to the parent object found in Start. The parent need not handle it.
 */
using UnityEngine;

public class ButtonNoMark : MonoBehaviour {
	
	private GameObject parent;

	// Use this for initialization
	void Start () {
		this.parent = this.gameObject.transform.parent.gameObject;
	}
	
	void OnNoMark() {
		this.parent.SendMessage("OnNoMark", SendMessageOptions.DontRequireReceiver);
	}
}
