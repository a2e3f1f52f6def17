/*
 * Builds a yes/no confirmation board whose buttons pass the player's choice, by message, to a shop
 * container found by name at startup.
 */
using UnityEngine;

public class ShopConfirmationBoard : MonoBehaviour {

	public GameObject yesButtonPrefab;
	public GameObject noButtonPrefab;

	private GameObject yesButton;
	private GameObject noButton;

	private GameObject shopContainer;

	public void Awake() {
		yesButton = (GameObject) Instantiate(yesButtonPrefab);
		// Parenting comes before the scale and position, so both are set relative to this board.
		yesButton.transform.parent = transform;
		yesButton.transform.localScale = new Vector3(1, 1, 1);
		yesButton.transform.localPosition = new Vector3(67, -90, 0);
		
		noButton = (GameObject) Instantiate(noButtonPrefab);
		noButton.transform.parent = transform;
		noButton.transform.localScale = new Vector3(1, 1, 1);
		noButton.transform.localPosition = new Vector3(-70, -90, 0);

		// The lookup runs only once, so the container must already exist when this board wakes.
		shopContainer = GameObject.Find("ShopContainer(Clone)");
	}
	
	public void OnYesButton() {
		// With DontRequireReceiver, nothing is reported if no component handles the message.
		shopContainer.SendMessage("OnItemExchangeYesButton", SendMessageOptions.DontRequireReceiver);
	}

	public void OnNoButton() {
		shopContainer.SendMessage("OnItemExchangeNoButton", SendMessageOptions.DontRequireReceiver);
	}
}
