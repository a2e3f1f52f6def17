/*
 * A one-button notice whose Awake spawns the yes button as its child. That button forwards
 * OnYesButton here, which sets StaticVar.playStatus to "BuyWorld", asks the parent to run
 * SetNoMarkCollider and destroys the notice.
 */
using UnityEngine;

public class BuyWorldLowCoin : MonoBehaviour {
	
	public GameObject yesButtonPrefab;
	
	private GameObject parent;
	private GameObject yesButton;

	// for ENG
	private GameObject coinObj;
	private UILabel label;
	private UILabel labelENG;

	void Awake() {
		this.yesButton = (GameObject)Instantiate(yesButtonPrefab);
		this.yesButton.transform.parent = this.transform;
		this.yesButton.transform.localScale = new Vector3(1, 1, 1);
		// The single button sits centred at x 0, lower than the two buttons of the yes/no dialog.
		this.yesButton.transform.localPosition = new Vector3(0, -73, 0);

		// for ENG
		if (StaticVar.language == "ENG") {
			this.coinObj = transform.FindChild("CommonCoin").gameObject;
			this.coinObj.transform.localPosition = new Vector3(-100, 20, 0);

			this.label = (UILabel)transform.FindChild("Label").gameObject.GetComponent("UILabel");
			this.labelENG = (UILabel)transform.FindChild("LabelENG").gameObject.GetComponent("UILabel");
			this.label.text = "";
			this.labelENG.text = "Coin is not enough";
		}
	}

	// Use this for initialization
	void Start () {
		// The parent is cached in Start, after Awake has built the button, and is used by
		// OnYesButton.
		this.parent = this.gameObject.transform.parent.gameObject;
	}

	void OnYesButton() {
		StaticVar.playStatus = "BuyWorld";
		this.parent.SendMessage("SetNoMarkCollider", SendMessageOptions.DontRequireReceiver);
		Destroy(this.gameObject);
	}
}
