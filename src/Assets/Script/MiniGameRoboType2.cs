/*
 * Reports a button press to the parent object as an OnRoboType2 message with no argument.
 */
using UnityEngine;

[System.Serializable]
public class MiniGameRoboType2 : MonoBehaviour {

	private GameObject parent;


	// Use this for initialization
	public virtual void Start () {
		parent = gameObject.transform.parent.gameObject;
	}
	
	public virtual void OnButton () {
		parent.SendMessage("OnRoboType2", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Main () {
	}
}
