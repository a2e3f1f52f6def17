/*
 * A yes/no dialog whose Awake spawns the two button prefabs as its children. The buttons forward
 * OnYesButton and OnNoButton here. Both answers set StaticVar.playStatus to "BuyWorld" and destroy
 * the dialog. Yes also asks the object named ApplicationController to run UseCoinOpenWorldProc,
 * and No asks this dialog's parent to run SetNoMarkCollider.
 */
using UnityEngine;

public class BuyWorldConfiCoin : MonoBehaviour {
	
	public GameObject yesButtonPrefab;
	public GameObject noButtonPrefab;
	
	private GameObject parent;
	private GameObject yesButton;
	private GameObject noButton;

	// for ENG
	private UILabel label;
	private UILabel labelENG;
	
	void Awake() {
		// The buttons are parented in Awake, so when their own Start runs, their parent is already
		// this dialog and their messages reach this component.
		this.yesButton = (GameObject)Instantiate(yesButtonPrefab);
		this.yesButton.transform.parent = this.transform;
		// Reparenting keeps world scale, so the local scale is set back to 1 and the position is
		// given in the dialog's local space.
		this.yesButton.transform.localScale = new Vector3(1, 1, 1);
		this.yesButton.transform.localPosition = new Vector3(60, -55, 0);
		
		this.noButton = (GameObject)Instantiate(noButtonPrefab);
		this.noButton.transform.parent = this.transform;
		this.noButton.transform.localScale = new Vector3(1, 1, 1);
		this.noButton.transform.localPosition = new Vector3(-60, -55, 0);

		// for ENG
		if (StaticVar.language == "ENG") {
			this.label = (UILabel)transform.FindChild("Label").gameObject.GetComponent("UILabel");
			this.labelENG = (UILabel)transform.FindChild("LabelENG").gameObject.GetComponent("UILabel");
			this.label.text = "";
			this.labelENG.text = "Unlock WORLD?";
		}
	}

	// Use this for initialization
	void Start () {
		// The parent is cached here and used only by OnNoButton.
		this.parent = this.gameObject.transform.parent.gameObject;
	}
	
	void OnYesButton() {
		StaticVar.playStatus = "BuyWorld";
		GameObject.Find("ApplicationController").gameObject.SendMessage("UseCoinOpenWorldProc", SendMessageOptions.DontRequireReceiver);
		Destroy(this.gameObject);
	}
	
	void OnNoButton() {
		StaticVar.playStatus = "BuyWorld";
		this.parent.SendMessage("SetNoMarkCollider", SendMessageOptions.DontRequireReceiver);
		Destroy(this.gameObject);
	}
}
