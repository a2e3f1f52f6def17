/*
 * Gates UI button presses on the global StaticVar.playStatus string and relays each allowed press
 * to MissionController as a message of the same name; presses in any other state are ignored.
 */
using UnityEngine;

[System.Serializable]
public class MissionButton : MonoBehaviour {

	private MissionController missionController;

	public virtual void Awake () {
		missionController = (MissionController)GameObject.Find("MissionController").GetComponent(typeof(MissionController));
	}
	
	public virtual void OnHajimeruButton () {
		if(StaticVar.playStatus == "MStart"){
			missionController.SendMessage("OnHajimeruButton", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void OnReturnGameButton () {
		// Returning to the game is offered only after a mission ends, whether cleared or failed.
		if(StaticVar.playStatus == "MClear" || StaticVar.playStatus == "MFail"){
			missionController.SendMessage("OnReturnGameButton", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void OnTryAgainButton () {
		// Retry and pay-to-clear both require the failed state.
		if(StaticVar.playStatus == "MFail"){
			missionController.SendMessage("OnTryAgainButton", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void OnPayClearButton () {
		if(StaticVar.playStatus == "MFail"){
			missionController.SendMessage("OnPayClearButton", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void OnReturnButton () {
		// Return is allowed from the start screen or when out of coins.
		if(StaticVar.playStatus == "MOutOfCoin" || StaticVar.playStatus == "MStart"){
			missionController.SendMessage("OnReturnButton", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void OnReplenishmentButton () {
		if(StaticVar.playStatus == "MOutOfCoin"){
			missionController.SendMessage("OnReplenishmentButton", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	public virtual void Main () {
	}
}
