/*
 * Stays idle until CheckCoinProc is called, then checks each frame for objects tagged Coin, and
 * once none are left sends PcMissionStart to GameController and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class MissionLineMessage : MonoBehaviour 
{
	private bool coinCheckOn;
	private GameObject[] coinObject;
		
	public void Awake () {
		coinCheckOn = false;
	}

	public void Update () {
		if (coinCheckOn) {
			coinObject = GameObject.FindGameObjectsWithTag("Coin");
			if (coinObject.Length == 0) {
				GameObject.Find("GameController").SendMessage("PcMissionStart", SendMessageOptions.DontRequireReceiver);
				Destroy(gameObject);
			}
		}
	}

	public void CheckCoinProc () {
		coinCheckOn = true;
	}
}
