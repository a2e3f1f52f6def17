/*
 * Runs the new-game consent board that also asks for a player name. Awake creates a name-entry
 * board from the Japanese or English prefab as a child, and for English only it fills the consent
 * labels. Update keeps the name field's collider enabled only while StaticVar.playStatus is
 * "NewGame". On start, the typed name, or "Player" if blank, goes to StaticVar.userName and is
 * saved Base64-encoded in PlayerPrefs before TitleController is told and the board is destroyed.
 * Declining sets the status back to "Title".
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class NewGameBoard2 : MonoBehaviour
{
    public GameObject userNameBoardPrefab;
	public GameObject userNameBoardENGPrefab;
    private GameObject userNameBoard;

    private UILabel label1;
    private UILabel label2;
    private UILabel ppLabel;
    private UILabel startButtonLabel;
    private UILabel label1ENG;
    private UILabel label2ENG;
    private UILabel ppLabelENG;
    private UILabel startButtonLabelENG;
    private UIInput userNameBoardStartingValue;
    private UILabel userNameBoardInputLabel;
    private string userNameBase64;
	private GameObject userNameBoardnameInputObj;
	
    public NewGameBoard2 () {}
    
    public virtual void Awake()
    {
        // Only "JPN" picks the Japanese prefab; every other language value gets the English one.
        if(StaticVar.language == "JPN")
            userNameBoard = Instantiate(userNameBoardPrefab) as GameObject;
		else
            userNameBoard = Instantiate(userNameBoardENGPrefab) as GameObject;

        // The board is parented first and local scale and position are set after, so it sits 199
        // units above this board's origin whatever transform the prefab carries.
        userNameBoard.transform.parent = this.gameObject.transform;
        userNameBoard.transform.localScale = new Vector3(1, 1, 1);                        
        userNameBoard.transform.localPosition = new Vector3(0, 199, 0);                        
        // Both lookups go through the NameInput child, and the collider toggled in Update belongs
        // to that same object.
        userNameBoardStartingValue = (UIInput)userNameBoard.transform.FindChild("NameInput").gameObject.GetComponent("UIInput");
		userNameBoardnameInputObj = userNameBoard.transform.FindChild("NameInput").gameObject;
        userNameBoardStartingValue.defaultText = "Player";
        userNameBoardInputLabel = (UILabel)userNameBoard.transform.FindChild("NameInput/Label").GetComponent("UILabel");

        // This test is on "ENG" rather than on not-"JPN", so for Japanese or any other value the
        // labels keep the text the scene gives them.
        if (StaticVar.language == "ENG")
        {
            label1 = (UILabel) transform.FindChild("Label1").gameObject.GetComponent("UILabel");
            label1ENG = (UILabel) transform.FindChild("Label1ENG").gameObject.GetComponent("UILabel");
            label2 = (UILabel) transform.FindChild("Label2").gameObject.GetComponent("UILabel");
            label2ENG = (UILabel) transform.FindChild("Label2ENG").gameObject.GetComponent("UILabel");
            ppLabel = (UILabel) transform.FindChild("PrivacyPolicyButton" + "/" + "Label").gameObject.GetComponent("UILabel");
            ppLabelENG = (UILabel) transform.FindChild("PrivacyPolicyButton" + "/" + "LabelENG").gameObject.GetComponent("UILabel");
            startButtonLabel = (UILabel) transform.FindChild("StartButton" + "/" + "Label").gameObject.GetComponent("UILabel");
            startButtonLabelENG = (UILabel) transform.FindChild("StartButton" + "/" + "LabelENG").gameObject.GetComponent("UILabel");

            label1.text = String.Empty;
            label2.text = String.Empty;
            ppLabel.text = String.Empty;
            startButtonLabel.text = String.Empty;
            label1ENG.text = String.Empty;
            label2ENG.text = String.Empty;
            ppLabelENG.text = String.Empty;
            startButtonLabelENG.text = String.Empty;

            label1ENG.text = "To play this game, please agree to the Privacy Policy.";
            label2ENG.text = "Please start the game only after you agreed to the above.";
            ppLabelENG.text = "Privacy Policy";
            startButtonLabelENG.text = "Start the game and agreed";
        }
    }
    public virtual void Update()
    {
        if(StaticVar.playStatus == "NewGame"){
        	// The collider is written only when its state differs from what the status calls for.
        	// With any status other than "NewGame" it is disabled, so the name field takes no
        	// input.
        	if(!((Collider)userNameBoardnameInputObj.GetComponent(typeof(Collider))).enabled)
        	    ((Collider)userNameBoardnameInputObj.GetComponent(typeof(Collider))).enabled = true;
        }else{
        	if(((Collider)userNameBoardnameInputObj.GetComponent(typeof(Collider))).enabled)
        	    ((Collider)userNameBoardnameInputObj.GetComponent(typeof(Collider))).enabled = false;
        }
    }
    public virtual void OnPrivacyPolicyButton()
    {
        if(StaticVar.playStatus == "NewGame")
            GameObject.Find("TitleController").gameObject.SendMessage("OnPrivacyPolicyButton", SendMessageOptions.DontRequireReceiver);
    }
    public virtual void OnGameStartButton()
    {
        if(StaticVar.playStatus == "NewGame")
        {
            // An empty label falls back to "Player", the same name set as the input's default
            // text.
            if(userNameBoardInputLabel.text != String.Empty)
                StaticVar.userName = userNameBoardInputLabel.text;
            else
                StaticVar.userName = "Player";
            
            // Encoding.Unicode gives UTF-16 little-endian bytes, so the name "A" becomes bytes 41
            // 00 and the stored string "QQA=". Anything reading "UserName" back must decode Base64
            // and then UTF-16 the same way.
            userNameBase64 = Convert.ToBase64String(Encoding.Unicode.GetBytes (StaticVar.userName));
            PlayerPrefs.SetString("UserName", userNameBase64);
            // Save writes PlayerPrefs out at once, so the name persists even if the app stops
            // before a normal exit.
            PlayerPrefs.Save();
            
            GameObject.Find("TitleController").gameObject.SendMessage("OnGameStartButton", SendMessageOptions.DontRequireReceiver);
            Destroy(this.gameObject);
        }
    }
    public virtual void OnNoMark()
    {
        if(StaticVar.playStatus == "NewGame")
        {
            // The status is changed before the message so the board's guards stop passing before
            // the deferred Destroy completes.
            StaticVar.playStatus = "Title";
            GameObject.Find("TitleController").gameObject.SendMessage("DispRobo2", SendMessageOptions.DontRequireReceiver);
            Destroy(this.gameObject);
        }
    }
    
    public virtual void Main()
    {
    }
}
