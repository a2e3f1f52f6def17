/*
 * Relays its OnTrialButton event to the parent object, which Start caches.
 */
using UnityEngine;

public class TrialButton : MonoBehaviour
{
	private GameObject parent;

	public virtual void Start()
	{
		parent = gameObject.transform.parent.gameObject;
	}

	public virtual void OnTrialButton()
	{
		// Nothing happens if the parent has no receiver.
		parent.SendMessage("OnTrialButton", SendMessageOptions.DontRequireReceiver);
	}
}
