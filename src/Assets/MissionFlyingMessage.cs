/*
 * Removes its own GameObject from the scene whenever FinishFlyingMessage is called.
 */
using UnityEngine;

[System.Serializable]
public class MissionFlyingMessage : MonoBehaviour 
{
	public void FinishFlyingMessage() {
		Destroy(gameObject);
	}
}
