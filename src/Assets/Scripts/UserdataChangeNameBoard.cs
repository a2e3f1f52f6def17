/*
 * Shows the name-entry board. It creates the Japanese or English input prefab, pre-fills it with
 * the current user name, and for English swaps the fixed labels for English text. On confirm it
 * stores the typed name, saves it Base64-encoded in PlayerPrefs and sends ChangeName to the parent
 * object. On cancel it sends OnChangeNameNoMark to the parent instead. Both handlers act only
 * while playStatus is UDChangeName.
 */
using System;
using UnityEngine;

[Serializable]
public class UserdataChangeNameBoard : MonoBehaviour
{
	public GameObject changeNameInputPrefab;

	public GameObject changeNameInputENGPrefab;

	private GameObject changeNameInput;

	private UIInput changeNameStartingValue;

	private UILabel changeNameInputLabel;

	private UILabel label;

	private UILabel label2;

	private UILabel changeButtonLabel;

	private UILabel labelENG;

	private UILabel label2ENG;

	private UILabel changeButtonLabelENG;

	private string key;

	private string userNameBase64;

	private GameObject parent;

	public UserdataChangeNameBoard()
	{
	}

	public virtual void Awake()
	{
		// Any language other than JPN gets the English input prefab.
		if (StaticVar.language == "JPN")
		{
			changeNameInput = (GameObject)UnityEngine.Object.Instantiate(changeNameInputPrefab);
		}
		else
		{
			changeNameInput = (GameObject)UnityEngine.Object.Instantiate(changeNameInputENGPrefab);
		}
		// The input is parented under this board, so it is destroyed along with the board.
		changeNameInput.transform.parent = base.transform;
		changeNameInput.transform.localScale = new Vector3(1f, 1f, 1f);
		changeNameInput.transform.localPosition = new Vector3(0f, -5f, 0f);
		changeNameStartingValue = (UIInput)changeNameInput.GetComponent("UIInput");
		changeNameStartingValue.defaultText = StaticVar.userName;
		changeNameInputLabel = (UILabel)changeNameInput.transform.FindChild("Label").GetComponent("UILabel");
		if (StaticVar.language == "ENG")
		{
			label = (UILabel)base.transform.FindChild("Label").GetComponent("UILabel");
			labelENG = (UILabel)base.transform.FindChild("LabelENG").GetComponent("UILabel");
			label2 = (UILabel)base.transform.FindChild("Label2").GetComponent("UILabel");
			label2ENG = (UILabel)base.transform.FindChild("Label2ENG").GetComponent("UILabel");
			changeButtonLabel = (UILabel)base.transform.FindChild("ChangeButton/Label").GetComponent("UILabel");
			changeButtonLabelENG = (UILabel)base.transform.FindChild("ChangeButton/LabelENG").GetComponent("UILabel");
			label.text = string.Empty;
			label2.text = string.Empty;
			changeButtonLabel.text = string.Empty;
			labelENG.text = "Enter a new name";
			label2ENG.text = "(Up to 12 characters)";
			changeButtonLabelENG.text = "Change";
		}
	}

	public virtual void OnChangeName()
	{
		// An empty input label is ignored, so a blank name is never stored.
		if (StaticVar.playStatus == "UDChangeName" && changeNameInputLabel.text != string.Empty)
		{
			StaticVar.userName = changeNameInputLabel.text;
			// The name is turned into UTF-16 bytes and then Base64 before saving, so whatever
			// reads UserName back must decode it the same way.
			userNameBase64 = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StaticVar.userName));
			PlayerPrefs.SetString("UserName", userNameBase64);
			PlayerPrefs.Save();
			// When the parent is UserdataContainer, its ChangeName refreshes the shown name and
			// destroys this board.
			parent = (UnityEngine.GameObject)base.gameObject.transform.parent.gameObject;
			parent.SendMessage("ChangeName", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void OnNoMark()
	{
		if (StaticVar.playStatus == "UDChangeName")
		{
			parent = (UnityEngine.GameObject)base.gameObject.transform.parent.gameObject;
			parent.SendMessage("OnChangeNameNoMark", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Main()
	{
	}
}
