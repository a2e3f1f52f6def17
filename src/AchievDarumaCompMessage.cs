/*
 * Finishing the message sends five reward items through the scene's MessageController to one
 * shared screen position, then destroys this object; Awake must run first to cache that
 * controller.
 */
using UnityEngine;

[System.Serializable]
public class AchievDarumaCompMessage : MonoBehaviour {
	private MessageController messageController;

	public AchievDarumaCompMessage () {
	}

	public virtual void Awake () {
		// Needs a scene object named exactly "MessageController".
		messageController = GameObject.Find ("MessageController").GetComponent (typeof(MessageController)) as MessageController;
	}

	public virtual void FinishMessage () {
		messageController.MoveJewelUp (new Vector3 (110, -132, 0), 10);
		messageController.MoveEnergyUp (new Vector3 (110, -132, 0), 10);
		messageController.MoveInfiniteEnergy (new Vector3 (110, -132, 0), 10);
		messageController.MoveRapidFireBomb (new Vector3 (110, -132, 0), 10);
		messageController.MovePinPointBomb (new Vector3 (110, -132, 0), 10);
		// Runs only after all five moves have been requested.
		Object.Destroy (gameObject);
	}

	public virtual void Main () {
	}
}
