/*
 * Builds a yes/no confirmation dialog: Awake instantiates the two button prefabs as children of
 * this object at fixed local offsets, and OnYesButton and OnNoButton pass the choice on to
 * whatever object carries the BombMenu tag by SendMessage.
 */
using System;
[System.Serializable]
public class MessageExtraBomb : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject yesButtonPrefab;
	public UnityEngine.GameObject noButtonPrefab;
	private UnityEngine.GameObject yesButton;
	private UnityEngine.GameObject noButton;
	public virtual void Awake()
	{
		yesButton = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(yesButtonPrefab));
		// Parenting first makes the scale and position below relative to the dialog: yes sits 66
		// units right, no 70 left, both 33 down.
		yesButton.transform.parent = transform;
		yesButton.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
		yesButton.transform.localPosition = new UnityEngine.Vector3(66f, -33f, 0f);
		noButton = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(noButtonPrefab));
		noButton.transform.parent = transform;
		noButton.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
		noButton.transform.localPosition = new UnityEngine.Vector3(-70f, -33f, 0f);
	}
	public virtual void OnYesButton()
	{
		// DontRequireReceiver only quiets a missing handler; if no object has the BombMenu tag,
		// FindWithTag returns null and this call throws.
		UnityEngine.GameObject.FindWithTag("BombMenu").SendMessage("OnYesButton", UnityEngine.SendMessageOptions.DontRequireReceiver);
	}
	public virtual void OnNoButton()
	{
		UnityEngine.GameObject.FindWithTag("BombMenu").SendMessage("OnNoButton", UnityEngine.SendMessageOptions.DontRequireReceiver);
	}
	public virtual void Main()
	{
	}
}
