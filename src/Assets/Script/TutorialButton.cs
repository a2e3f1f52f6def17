/*
 * Passes each tutorial button press on to the object named GameController, as a message with the
 * same method name.
 */
using UnityEngine;

[System.Serializable]
public class TutorialButton : MonoBehaviour
{
	public virtual void OnNextButton()
	    {
		// DontRequireReceiver means a missing handler raises no error, but if no GameController
		// exists, Find returns null and this line throws.
		GameObject.Find("GameController").gameObject.SendMessage("OnNextButton", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void OnBackButton()
	    {
		GameObject.Find("GameController").gameObject.SendMessage("OnBackButton", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void OnReturnGameButton()
	    {
		GameObject.Find("GameController").gameObject.SendMessage("OnReturnGameButton", SendMessageOptions.DontRequireReceiver);
	}
}
