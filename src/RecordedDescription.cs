/*
 * Shows a dialog asking whether to record gameplay, stores the player's answer and hands control
 * back to the title screen. Awake runs when the object loads and, only when the language is "ENG",
 * blanks the default labels and fills their ENG counterparts. The yes and no handlers set the
 * shared StaticVar.recOn flag to 1 or 0, persist it through SaveRecOn, then notify the object
 * named TitleController.
 */
using UnityEngine;

[System.Serializable]
public class RecordedDescription : MonoBehaviour {
	/// <summary>
	/// Default-language labels; these stay null unless Awake takes the English branch.
	/// </summary>
	private UILabel			titleLabel;
	private UILabel			label1;
	private UILabel			label2;
	private UILabel			label3;
	private UILabel			label4;
	private UILabel			label5;
	private UILabel			label6;
	private UILabel			yesButtonLabel;
	private UILabel			noButtonLabel;
	/// <summary>
	/// English counterparts, found under the same child names with an ENG suffix, including the
	/// LabelENG children under YesButton and NoButton.
	/// </summary>
	private UILabel			titleLabelENG;
	private UILabel			label1ENG;
	private UILabel			label2ENG;
	private UILabel			label3ENG;
	private UILabel			label4ENG;
	private UILabel			label5ENG;
	private UILabel			label6ENG;
	private UILabel			yesButtonLabelENG;
	private UILabel			noButtonLabelENG;


	// Use this for initialization
	public virtual void Awake () {
		// For any other language nothing is looked up, so the scene's own label text shows
		// unchanged. Every named child must exist here, because each lookup result is used at
		// once.
		if (StaticVar.language=="ENG") {
			titleLabel = (UILabel)transform.FindChild("TitleLabel").GetComponent("UILabel");
			label1 = (UILabel)transform.FindChild("Label1").GetComponent("UILabel");
			label2 = (UILabel)transform.FindChild("Label2").GetComponent("UILabel");
			label3 = (UILabel)transform.FindChild("Label3").GetComponent("UILabel");
			label4 = (UILabel)transform.FindChild("Label4").GetComponent("UILabel");
			label5 = (UILabel)transform.FindChild("Label5").GetComponent("UILabel");
			label6 = (UILabel)transform.FindChild("Label6").GetComponent("UILabel");
			yesButtonLabel = (UILabel)transform.FindChild("YesButton/Label").GetComponent("UILabel");
			noButtonLabel = (UILabel)transform.FindChild("NoButton/Label").GetComponent("UILabel");

			titleLabelENG = (UILabel)transform.FindChild("TitleLabelENG").GetComponent("UILabel");
			label1ENG = (UILabel)transform.FindChild("Label1ENG").GetComponent("UILabel");
			label2ENG = (UILabel)transform.FindChild("Label2ENG").GetComponent("UILabel");
			label3ENG = (UILabel)transform.FindChild("Label3ENG").GetComponent("UILabel");
			label4ENG = (UILabel)transform.FindChild("Label4ENG").GetComponent("UILabel");
			label5ENG = (UILabel)transform.FindChild("Label5ENG").GetComponent("UILabel");
			label6ENG = (UILabel)transform.FindChild("Label6ENG").GetComponent("UILabel");
			yesButtonLabelENG = (UILabel)transform.FindChild("YesButton/LabelENG").GetComponent("UILabel");
			noButtonLabelENG = (UILabel)transform.FindChild("NoButton/LabelENG").GetComponent("UILabel");

			// The default labels are emptied rather than disabled, so they remain in the scene but
			// show no text.
			titleLabel.text = string.Empty;
			label1.text = string.Empty;
			label2.text = string.Empty;
			label3.text = string.Empty;
			label4.text = string.Empty;
			label5.text = string.Empty;
			label6.text = string.Empty;
			yesButtonLabel.text = string.Empty;
			noButtonLabel.text = string.Empty;

			titleLabelENG.text = "About recording GamePlay";
			label1ENG.text = "If you record your GamePlay, you can use Everyplay to watch and share your replays.";
			label2ENG.text = "Share your best and most interesting replays.";
			label3ENG.text = "Video recording settings can be changed at any time from the menu screen.";
			label4ENG.text = "Not recording";
			label5ENG.text = "Recording";
			label6ENG.text = "Do you recorded?";
			yesButtonLabelENG.text = "Yes";
			noButtonLabelENG.text = "No";
		}
	}

	public virtual void OnYesButton () {
		StaticVar.recOn = 1;
		this.SaveRecOn();
		
		// DontRequireReceiver means no error if TitleController has no receiving method, though
		// GameObject.Find must still locate an object by that name.
		GameObject.Find("TitleController").gameObject.SendMessage("OnRecordedDescriptionButton", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void OnNoButton () {
		StaticVar.recOn = 0;
		this.SaveRecOn();
		
		GameObject.Find("TitleController").gameObject.SendMessage("OnRecordedDescriptionButton", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// The flag is stored under the key "RecOn", and Save writes preferences out immediately rather
	/// than waiting for the application to quit.
	/// </summary>
	public virtual void SaveRecOn () {
		PlayerPrefs.SetInt("RecOn", StaticVar.recOn);
		PlayerPrefs.Save();
	}


	public virtual void Main () {
	}
}
