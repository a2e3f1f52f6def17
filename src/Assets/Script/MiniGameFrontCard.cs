/*
 * Reports a button press to the parent object, tagged with the card number set through SetCardNo.
 */
using UnityEngine;

[System.Serializable]
public class MiniGameFrontCard : MonoBehaviour {

	private int cardNo;
	private GameObject parent;


	// Use this for initialization
	public virtual void Start () {
		parent = gameObject.transform.parent.gameObject;
	}
	
	public virtual void OnButton () {
		// No error occurs if the parent has no OnFrontCard receiver.
		parent.SendMessage("OnFrontCard", cardNo, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void SetCardNo ( int setNo  ){
		cardNo = setNo;
	}
	
	public virtual void Main () {
	}
}
