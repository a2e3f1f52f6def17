/*
 * Forwards each shop button press by SendMessage to the shop container, which is found in Start by
 * the "(Clone)" name Unity gives an instantiated object. Each buy button sends a message with its
 * own name; both trial buttons send the same OnTrialButton.
 */
using UnityEngine;

[System.Serializable]
public class ShopButton : MonoBehaviour
{
	private GameObject shopContainer;

	public void Start(){
		// The container must already exist when Start runs. The lookup is not repeated, so a
		// container created later is not picked up.
		shopContainer = GameObject.Find ("ShopContainer(Clone)");
	
	}
	
	public void OnButtonBomb5(){
		shopContainer.SendMessage("OnButtonBomb5",SendMessageOptions.DontRequireReceiver);
	}

	public void OnTrialBomb5(){
		// Both trial buttons send this one message, so the message name does not tell the
		// container which trial was pressed.
		shopContainer.SendMessage("OnTrialButton",SendMessageOptions.DontRequireReceiver);
	}
	public void OnButtonLaserSight(){
		shopContainer.SendMessage("OnButtonLaserSight",SendMessageOptions.DontRequireReceiver);
	}

	public void OnTrialLaserSight(){
		shopContainer.SendMessage("OnTrialButton",SendMessageOptions.DontRequireReceiver);
	}
	
	public void OnButtonEnergyUp(){
		shopContainer.SendMessage("OnButtonEnergyUp",SendMessageOptions.DontRequireReceiver);
	}
	public void OnButtonJewelUp(){
		shopContainer.SendMessage("OnButtonJewelUp",SendMessageOptions.DontRequireReceiver);
	}
	
	public void OnButtonInfiniteEnergy(){
		shopContainer.SendMessage("OnButtonInfiniteEnergy",SendMessageOptions.DontRequireReceiver);
	}

	public void OnButtonRapidFireBomb(){
		shopContainer.SendMessage("OnButtonRapidFireBomb",SendMessageOptions.DontRequireReceiver);	
	}
	
	public void OnButtonPinPointBomb(){
		shopContainer.SendMessage("OnButtonPinPointBomb",SendMessageOptions.DontRequireReceiver);	
	}		
	
	public void OnButtonCoin100(){
		shopContainer.SendMessage("OnButtonCoin100",SendMessageOptions.DontRequireReceiver);	
	}
	public void OnButtonCoin550(){
		shopContainer.SendMessage("OnButtonCoin550",SendMessageOptions.DontRequireReceiver);	
	}
	public void OnButtonCoin1400(){
		shopContainer.SendMessage("OnButtonCoin1400",SendMessageOptions.DontRequireReceiver);	
	}	
}
