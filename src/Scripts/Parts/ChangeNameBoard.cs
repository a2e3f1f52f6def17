/*
 * Shows a name-change dialog over the ranking screen and saves the entered name. Awake localizes
 * the static labels in English mode, instantiates a language-specific input field prefilled with
 * the current name, and places a background object under the scene's "Panel". OnChangeName stores
 * a non-empty entry in StaticVar, in PlayerPrefs and in both ranking name lists, then notifies the
 * parent. OnChangeName and OnNoMark both set playStatus to "Ranking" and destroy the background
 * and the board.
 */
using UnityEngine;
using System.Text;

[System.Serializable]
public class ChangeNameBoard : MonoBehaviour
{
	public GameObject					changeNameBoardBGPrefab = null;
	public GameObject					changeNameInputPrefab = null;
	public GameObject					changeNameInputENGPrefab = null;
	private GameObject					changeNameBoardBG = null;	
	private GameObject					changeNameInput = null;
	private UIInput						changeNameStartingValue = null;
	private UILabel						changeNameInputLabel = null;
	private UILabel						label = null;
	private UILabel						label2 = null;
	private UILabel						changeButtonLabel = null;
	private UILabel						labelENG = null;
	private UILabel						label2ENG = null;
	private UILabel						changeButtonLabelENG = null;
	private string			        	key = null;
	private string						userNameBase64 = null;
	private GameObject  				panel = null;
	private GameObject					parent = null;

	public virtual void Awake()
	{
		if(StaticVar.language == "ENG"){
			label = (UILabel)transform.FindChild("Label").GetComponent("UILabel");
			labelENG = (UILabel)transform.FindChild("LabelENG").GetComponent("UILabel");
			label2 = (UILabel)transform.FindChild("Label2").GetComponent("UILabel");
			label2ENG = (UILabel)transform.FindChild("Label2ENG").GetComponent("UILabel");
			changeButtonLabel = (UILabel)transform.FindChild("ChangeButton/Label").GetComponent("UILabel");
			changeButtonLabelENG = (UILabel)transform.FindChild("ChangeButton/LabelENG").GetComponent("UILabel");

			
			label.text = string.Empty;
			label2.text = string.Empty;
			changeButtonLabel.text = string.Empty;
			labelENG.text = "Enter a new name";
			label2ENG.text = "(Up to 12 characters)";
			changeButtonLabelENG.text = "Change";
		}
		
		// Only "JPN" gets the Japanese input prefab; every other language gets the English one.
		if(StaticVar.language == "JPN")changeNameInput = (GameObject)GameObject.Instantiate (changeNameInputPrefab);
		else changeNameInput = (GameObject)GameObject.Instantiate (changeNameInputENGPrefab);

		
		changeNameInput.transform.parent = transform;
		changeNameInput.transform.localScale = new Vector3(1,1,1);
		changeNameInput.transform.localPosition = new Vector3(0,-5,0);
		changeNameStartingValue = (UIInput)changeNameInput.GetComponent("UIInput");
		changeNameStartingValue.defaultText = StaticVar.userName;
		changeNameInputLabel = (UILabel)changeNameInput.transform.FindChild("Label").GetComponent("UILabel");
		
		panel = GameObject.Find ("Panel");
		
		// The background is parented to the object named "Panel", not to this board, so it
		// outlives the board unless destroyed, and both exit handlers destroy it explicitly.
		if(changeNameBoardBG == null){
			changeNameBoardBG = (GameObject)GameObject.Instantiate (changeNameBoardBGPrefab);
			changeNameBoardBG.transform.parent = panel.transform;
			changeNameBoardBG.transform.localScale = new Vector3(1,1,1);
			changeNameBoardBG.transform.localPosition = new Vector3(0,-55,0);
		}
	}

	public virtual void OnChangeName()
	{
		// An empty entry skips saving and the leaderboard message, but it still closes the dialog.
		if(changeNameInputLabel.text != string.Empty){
			StaticVar.userName = changeNameInputLabel.text;
			
			// Saved as Base64 of the UTF-16 little-endian bytes. For example, "Al" becomes bytes
			// 41 00 6C 00 and is stored as "QQBsAA==".
			userNameBase64 = System.Convert.ToBase64String(Encoding.Unicode.GetBytes(StaticVar.userName));
			PlayerPrefs.SetString("UserName", userNameBase64);
			PlayerPrefs.Save();
			// Overwrites the player's own rows in both ranking lists at the indices held in
			// StaticVar, so those arrays must already reach these indices.
			StaticVar.rankingScoreName[StaticVar.scorePlayerIdx] = StaticVar.userName;
			StaticVar.rankingBestTimeName[StaticVar.bestTimePlayerIdx] = StaticVar.userName;

			parent = gameObject.transform.parent.gameObject;
			// DontRequireReceiver means a parent without a ChangeNameLeaderBoard method is skipped
			// without an error.
			parent.SendMessage ("ChangeNameLeaderBoard", SendMessageOptions.DontRequireReceiver);
		}
		StaticVar.playStatus = "Ranking";
		Destroy(changeNameBoardBG);
		Destroy(gameObject);
	}
	
	public virtual void OnNoMark()
	{
		StaticVar.playStatus = "Ranking";
		Destroy(changeNameBoardBG);
		Destroy(gameObject);
	}
}
