/*
 * Drives the privacy-policy consent board shown for a new game. Awake binds eight child labels,
 * blanks them all, then fills either the Japanese set or the English set, so only one language
 * ever shows text. The three button handlers act only while StaticVar.playStatus is "NewGame" and
 * forward the press by name to the TitleController object. The start and decline handlers then
 * destroy the board.
 */
using System;
using UnityEngine;

[Serializable]
public class NewGameBoard : MonoBehaviour
{
    private UILabel label1;
    private UILabel label2;
    private UILabel ppLabel;
    private UILabel startButtonLabel;
    private UILabel label1ENG;
    private UILabel label2ENG;
    private UILabel ppLabelENG;
    private UILabel startButtonLabelENG;
    
    public NewGameBoard () {}

    public virtual void Awake()
    {
        // Each lookup goes through FindChild, so a missing child makes the .gameObject access
        // throw before any text is set.
        label1 = (UILabel)transform.FindChild("Label1").gameObject.GetComponent("UILabel");
        label1ENG = (UILabel) transform.FindChild("Label1ENG").gameObject.GetComponent("UILabel");
        label2 = (UILabel)transform.FindChild("Label2").gameObject.GetComponent("UILabel");
        label2ENG = (UILabel) transform.FindChild("Label2ENG").gameObject.GetComponent("UILabel");
        ppLabel = (UILabel)transform.FindChild("PrivacyPolicyButton" + "/" + "Label").gameObject.GetComponent("UILabel");
        ppLabelENG = (UILabel) transform.FindChild("PrivacyPolicyButton" + "/" + "LabelENG").gameObject.GetComponent("UILabel");
        startButtonLabel = (UILabel)transform.FindChild("StartButton" + "/" + "Label").gameObject.GetComponent("UILabel");
        startButtonLabelENG = (UILabel) transform.FindChild("StartButton" + "/" + "LabelENG").gameObject.GetComponent("UILabel");

        // Every label is blanked first because the branch below writes to only one of the two
        // sets, which leaves the other language empty.
        label1.text = String.Empty;
        label2.text = String.Empty;
        ppLabel.text = String.Empty;
        startButtonLabel.text = String.Empty;
        label1ENG.text = String.Empty;
        label2ENG.text = String.Empty;
        ppLabelENG.text = String.Empty;
        startButtonLabelENG.text = String.Empty;
    
        // Any language value other than "JPN" falls through to the English texts.
        if(StaticVar.language == "JPN"){
            label1.text = "このゲームを遊ぶには\n「プライバシーポリシー」に\n同意していただく必要があります";
            label2.text = "「プライバシーポリシー」を\nご確認のうえ\n「同意してゲームをはじめる」\nボタンをタップしてください";
            ppLabel.text = "プライバシーポリシー";
            startButtonLabel.text = "同意して\nゲームをはじめる";
        }else{
            label1ENG.text = "To play this game, please agree to the Privacy Policy.";
            label2ENG.text = "Please start the game only after you agreed to the above.";
            ppLabelENG.text = "Privacy Policy";
            startButtonLabelENG.text = "Start the game and agreed";
        }
    }
    
    public virtual void OnPrivacyPolicyButton()
    {
        // The playStatus guard makes the button inert once the status has moved on.
        // DontRequireReceiver means no error is raised if TitleController has no matching method.
        if(StaticVar.playStatus == "NewGame")
            GameObject.Find("TitleController").gameObject.SendMessage("OnPrivacyPolicyButton", SendMessageOptions.DontRequireReceiver);
    }
    public virtual void OnGameStartButton()
    {
        if(StaticVar.playStatus == "NewGame")
        {
            GameObject.Find("TitleController").gameObject.SendMessage("OnGameStartButton", SendMessageOptions.DontRequireReceiver);
            Destroy(this.gameObject);
        }
    }
    public virtual void OnNoMark()
    {
        if(StaticVar.playStatus == "NewGame")
        {
            // Status switches to "Title" before the message, so this board's guards stop passing
            // even though Destroy only takes effect at the end of the frame.
            StaticVar.playStatus = "Title";
            GameObject.Find("TitleController").gameObject.SendMessage("DispRobo2", SendMessageOptions.DontRequireReceiver);
            Destroy(this.gameObject);
        }
    }
    
    public virtual void Main()
    {
    }
}
