/*
 * Reports a button press to the parent object, tagged with the robot number set through SetRoboNo.
 */
using UnityEngine;

[System.Serializable]
public class MiniGameOrderRobo : MonoBehaviour {

	private int roboNo;
	private GameObject parent;

	// Use this for initialization
	public virtual void Start () {
		// The parent is cached once here, so reparenting later does not redirect the messages.
		parent = gameObject.transform.parent.gameObject;
	}
	
	public virtual void OnButton () {
		parent.SendMessage("OnOrderRobo", roboNo, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void SetRoboNo ( int setNo  ){
		roboNo = setNo;
	}
	
	public virtual void Main () {
	}
}
