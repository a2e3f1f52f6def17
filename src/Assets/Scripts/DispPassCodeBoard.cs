/*
 * Shows the stored user key and pass code on a board with a confirm button. In the "ENG" language
 * setting it also blanks the default text labels and fills their English counterparts. Start
 * builds everything in one pass: it creates the button, splits the key into groups and writes the
 * labels. OnYesButton sets playStatus to "Setting" and destroys the board, which takes the child
 * button with it.
 */
using UnityEngine;

public class DispPassCodeBoard : MonoBehaviour {

	public GameObject yesButtonPrefab;

	GameObject yesButton;

	UILabel userCodeLabel;
	UILabel passCodeLabel;
	string userCode1;
	string userCode2;
	string userCode3;
	string userCode4;
	int userCodeLength;

	UILabel titleLabel;
	UILabel label1;
	UILabel label2;
	UILabel label3;
	UILabel label4;

	UILabel titleLabelENG;
	UILabel label1ENG;
	UILabel label2ENG;
	UILabel label3ENG;
	UILabel label4ENG;

	// Use this for initialization
	public void Start () {

		// The button is parented to the board and placed at local y -242. Its scale is reset to 1
		// because assigning transform.parent keeps the world scale, not the local one.
		yesButton = (GameObject)Instantiate(yesButtonPrefab);
		yesButton.transform.parent = transform;
		yesButton.transform.localScale = new Vector3(1, 1, 1);
		yesButton.transform.localPosition = new Vector3(0, -242, 0);

		// FindChild searches only direct children by name, so a renamed child makes it return null
		// and the GetComponent call throws.
		userCodeLabel = (UILabel)transform.FindChild("UserCodeLabel").GetComponent("UILabel");
		passCodeLabel = (UILabel)transform.FindChild("PassCodeLabel").GetComponent("UILabel");

		// The key is cut into characters 0-2, 3-5 and 6-8, and everything from index 9 on. A
		// 12-character key gives groups of 3, 3, 3 and 3, joined with hyphens. A key shorter than
		// 9 characters makes Substring throw. A key of exactly 9 gives an empty last group, so the
		// label ends in a hyphen.
		userCode1 = StaticVar.userKey.Substring(0, 3);
		userCode2 = StaticVar.userKey.Substring(3, 3);
		userCode3 = StaticVar.userKey.Substring(6, 3);

		userCodeLength = StaticVar.userKey.Length - 9;
		userCode4 = StaticVar.userKey.Substring(9, userCodeLength);
		userCodeLabel.text = userCode1 + "-" + userCode2 + "-" + userCode3 + "-" + userCode4;
		passCodeLabel.text = StaticVar.passCode;

		// Only the exact string "ENG" switches labels; any other value leaves every title and text
		// label as the prefab set them.
		if(StaticVar.language == "ENG"){
			titleLabel = (UILabel)transform.FindChild("TitleLabel").GetComponent("UILabel");
			label1 = (UILabel)transform.FindChild("Label1").GetComponent("UILabel");
			label2 = (UILabel)transform.FindChild("Label2").GetComponent("UILabel");
			label3 = (UILabel)transform.FindChild("Label3").GetComponent("UILabel");
			label4 = (UILabel)transform.FindChild("Label4").GetComponent("UILabel");

			titleLabelENG = (UILabel)transform.FindChild("TitleLabelENG").GetComponent("UILabel");
			label1ENG = (UILabel)transform.FindChild("Label1ENG").GetComponent("UILabel");
			label2ENG = (UILabel)transform.FindChild("Label2ENG").GetComponent("UILabel");
			label3ENG = (UILabel)transform.FindChild("Label3ENG").GetComponent("UILabel");
            label4ENG = (UILabel)transform.FindChild("Label4ENG").GetComponent("UILabel");

            titleLabel.text = string.Empty;
			label1.text = string.Empty;
			label2.text = string.Empty;
			label3.text = string.Empty;
			label4.text = string.Empty;

			titleLabelENG.text = "Device Transfer";
            label1ENG.text = "A valid userID and passcode is required for data transfer.";
            label2ENG.text = "User ID";
            label3ENG.text = "Passcode";
            label4ENG.text = "When starting the game for the first time on a new device, select Device Transfer, and enter a valid userID and passcode.";
        }
	}

	// Called on yesButton
	public void OnYesButton(){
		StaticVar.playStatus = "Setting";
		Destroy(this.gameObject);
	}
}
