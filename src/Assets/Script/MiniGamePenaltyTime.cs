/*
 * Removes its own game object when it receives OnFinish.
 */
using UnityEngine;

[System.Serializable]
public class MiniGamePenaltyTime : MonoBehaviour {

	public virtual void OnFinish () {
		Destroy(gameObject);
	}
	public virtual void Main () {
	}
}
