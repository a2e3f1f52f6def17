/*
 * Relays a check-button press upward as an OnCheckButton message to the parent GameObject.
 */
using UnityEngine;

[System.Serializable]
public class CheckButton : MonoBehaviour
{
	private GameObject					parent = null;
	

	public virtual void Start()
	{
		// Calling OnCheckButton before Start finds parent still null.
		parent = gameObject.transform.parent.gameObject;
	}

	public virtual void OnCheckButton()
	{
		// With DontRequireReceiver, a parent that has no handler raises no error.
		parent.SendMessage("OnCheckButton", SendMessageOptions.DontRequireReceiver);
	}
	
}
