/*
 * Sets up a record toggle panel. Awake finds the child sprites and labels, gives the button its
 * off colours and fills the English labels when the language is "ENG". OnRecordButton flips the
 * shared StaticVar.recOn flag between 0 and 1, recolours the button to match, and saves the flag.
 */
using UnityEngine;

public class EveryPlayRecommend : MonoBehaviour {
	UISprite button;
	UISprite buttonBG;
	UILabel label;
	UILabel labelENG;
	UILabel buttonLabel;
	UILabel buttonLabelENG;

	public void Awake () {
		button = (UISprite)transform.FindChild("Button").GetComponent("UISprite");
		buttonBG = (UISprite)transform.FindChild("ButtonBG").GetComponent("UISprite");
		button.color = new Color32(219, 219, 219, 255);
		buttonBG.color = new Color32(255, 255, 255, 0);

		label = (UILabel)transform.FindChild("Label").GetComponent("UILabel");
		labelENG = (UILabel)transform.FindChild("LabelENG").GetComponent("UILabel");
		buttonLabel = (UILabel)transform.FindChild("ButtonLabel").GetComponent("UILabel");
		buttonLabelENG = (UILabel)transform.FindChild("ButtonLabelENG").GetComponent("UILabel");

		if(StaticVar.language == "ENG") {
			// The default-language labels are blanked so only the English pair shows text.
			label.text = string.Empty;
			buttonLabel.text = string.Empty;
			labelENG.text = "Record your games and share them with the world!";
			buttonLabelENG.text = "Start Recording";
		}
	}

	public void OnRecordButton () {
		if(StaticVar.recOn == 0) {
			StaticVar.recOn = 1;
			button.color = new Color32(180, 255, 190, 255);
			buttonBG.color = new Color32(66, 242, 89, 255);
		}else {
			StaticVar.recOn = 0;
			button.color = new Color32(219, 219, 219, 255);
			buttonBG.color = new Color32(255, 255, 255, 0);
		}
		// Saving right away keeps the toggle under "RecOn" for later sessions.
		PlayerPrefs.SetInt("RecOn", StaticVar.recOn);
		PlayerPrefs.Save ();
	}
}
