/*
 * Builds a privacy policy panel and handles its two actions. When StaticVar.language is "ENG",
 * Awake empties the default labels, writes English text into the ENG labels and places ten dot
 * sprites beside the text. In any language it then spawns a yes button below the text. OnYesButton
 * and OnMailButton act only while StaticVar.playStatus is "Privacy": mail asks
 * ApplicationController to open a mailer, and yes removes the panel and sets the next status from
 * the loaded scene. PrivacyPolicyButton can reach both handlers from a child object through
 * SendMessage.
 */
using System;
using UnityEngine;
using Boo.Lang;

[System.Serializable]

public class PrivacyPolicy : MonoBehaviour
{
  /// <summary>
  /// Both prefabs are assigned from outside this script and instantiated in Awake; the dot prefab
  /// is used only for English.
  /// </summary>
  public GameObject yesButtonPrefab;
  public GameObject dotSpritePrefab;
  /// <summary>
  /// Ten dot instances, created and positioned only in the English branch; each index matches one
  /// hard-coded position below.
  /// </summary>
  private GameObject[] dotSprite = new GameObject[10];
  private GameObject yesButton;
  private int i;

  /// <summary>
  /// These references are looked up only when the language is English, so in any other language
  /// they stay null and the labels keep their existing text.
  /// </summary>
  private UILabel titleLabel;
  private UILabel topic1Label1;
  private UILabel topic1Label2;
  private UILabel topic2Label1;
  private UILabel topic2Label2;
  private UILabel topic3Label1;
  private UILabel topic3Label2;
  private UILabel topic4Label1;
  private UILabel topic4Label2;
  private UILabel topic5Label1;
  private UILabel topic5Label2;
  private UILabel topic6Label1;
  private UILabel topic6Label2;
  private UILabel titleLabelENG;
  private UILabel topic1Label1ENG;
  private UILabel topic1Label2ENG;
  private UILabel topic2Label1ENG;
  private UILabel topic2Label2ENG;
  private UILabel topic3Label1ENG;
  private UILabel topic3Label2ENG;
  private UILabel topic4Label1ENG;
  private UILabel topic4Label2ENG;
  private UILabel topic5Label1ENG;
  private UILabel topic5Label2ENG;
  private UILabel topic6Label1ENG;
  private UILabel topic6Label2ENG;

  virtual public void Awake()
  {
    // language selection
    if (StaticVar.language == "ENG")
    {
      // Paths such as topic1/Label1 descend into a child named topic1. Every path must resolve,
      // because FindChild returns null for a missing child and calling GetComponent on null
      // throws.
      titleLabel = (UILabel)transform.FindChild("TitleLabel").GetComponent("UILabel");
      topic1Label1 = (UILabel)transform.FindChild("topic1/Label1").GetComponent("UILabel");
      topic1Label2 = (UILabel)transform.FindChild("topic1/Label2").GetComponent("UILabel");
      topic2Label1 = (UILabel)transform.FindChild("topic2/Label1").GetComponent("UILabel");
      topic2Label2 = (UILabel)transform.FindChild("topic2/Label2").GetComponent("UILabel");
      topic3Label1 = (UILabel)transform.FindChild("topic3/Label1").GetComponent("UILabel");
      topic3Label2 = (UILabel)transform.FindChild("topic3/Label2").GetComponent("UILabel");
      topic4Label1 = (UILabel)transform.FindChild("topic4/Label1").GetComponent("UILabel");
      topic4Label2 = (UILabel)transform.FindChild("topic4/Label2").GetComponent("UILabel");
      topic5Label1 = (UILabel)transform.FindChild("topic5/Label1").GetComponent("UILabel");
      topic5Label2 = (UILabel)transform.FindChild("topic5/Label2").GetComponent("UILabel");
      topic6Label1 = (UILabel)transform.FindChild("topic6/Label1").GetComponent("UILabel");
      topic6Label2 = (UILabel)transform.FindChild("topic6/Label2").GetComponent("UILabel");
      titleLabelENG = (UILabel)transform.FindChild("TitleLabelENG").GetComponent("UILabel");
      topic1Label1ENG = (UILabel)transform.FindChild("topic1/Label1ENG").GetComponent("UILabel");
      topic1Label2ENG = (UILabel)transform.FindChild("topic1/Label2ENG").GetComponent("UILabel");
      topic2Label1ENG = (UILabel)transform.FindChild("topic2/Label1ENG").GetComponent("UILabel");
      topic2Label2ENG = (UILabel)transform.FindChild("topic2/Label2ENG").GetComponent("UILabel");
      topic3Label1ENG = (UILabel)transform.FindChild("topic3/Label1ENG").GetComponent("UILabel");
      topic3Label2ENG = (UILabel)transform.FindChild("topic3/Label2ENG").GetComponent("UILabel");
      topic4Label1ENG = (UILabel)transform.FindChild("topic4/Label1ENG").GetComponent("UILabel");
      topic4Label2ENG = (UILabel)transform.FindChild("topic4/Label2ENG").GetComponent("UILabel");
      topic5Label1ENG = (UILabel)transform.FindChild("topic5/Label1ENG").GetComponent("UILabel");
      topic5Label2ENG = (UILabel)transform.FindChild("topic5/Label2ENG").GetComponent("UILabel");
      topic6Label1ENG = (UILabel)transform.FindChild("topic6/Label1ENG").GetComponent("UILabel");
      topic6Label2ENG = (UILabel)transform.FindChild("topic6/Label2ENG").GetComponent("UILabel");
      // Emptying the default labels leaves the ENG labels as the only text shown.
      titleLabel.text = string.Empty;
      topic1Label1.text = string.Empty;
      topic1Label2.text = string.Empty;
      topic2Label1.text = string.Empty;
      topic2Label2.text = string.Empty;
      topic3Label1.text = string.Empty;
      topic3Label2.text = string.Empty;
      topic4Label1.text = string.Empty;
      topic4Label2.text = string.Empty;
      topic5Label1.text = string.Empty;
      topic5Label2.text = string.Empty;
      topic6Label1.text = string.Empty;
      topic6Label2.text = string.Empty;
      titleLabelENG.text = "Privacy Policy";
      topic1Label1ENG.text = "1.Name of Application Supplier";
      topic1Label2ENG.text = "STUDIO BRARODEX";
      topic2Label1ENG.text = "2.Items of Information to be Collected";
      // Embedded line breaks and leading spaces form the indented sub-lines inside one label;
      // changing them shifts the text against the fixed dot positions.
      topic2Label2ENG.text = "UserID (Get to the automatic)\nUserName (Initial :player  Modifiable)\nInformation about your actions\nInquiries";
      topic3Label1ENG.text = "3.Method of Collection";
      topic3Label2ENG.text = "Get to the automatic\n      UserID,UserName,Information about\n      your actions\ninformation about your actions\n      Inquiries";
      topic4Label1ENG.text = "4.Purpose of Use";
      topic4Label2ENG.text = "UserID,UserName,Information about your actions\n      Display of rankings\n      To save your game status and to move\n      such status into new devices\n      To check your Inquiry\nInquiries\n      To respond to your inquires";
      topic5Label1ENG.text = "5.Method of Notice, Publication and Permission;\n   Method of Discontinuance of the Use";
      topic5Label2ENG.text = "If you want to terminate to transmit information, please uninstall this application.";
      topic6Label1ENG.text = "6.Contact Information";
      topic6Label2ENG.text = "STUDIO BRARODEX";

      // Dot Pattern
      for (i = 0; i < dotSprite.Length; i++)
      {
        // Setting transform.parent keeps the world scale, so localScale is reset to 1 to make each
        // dot follow the panel's own scale.
        dotSprite[i] = UnityEngine.Object.Instantiate(dotSpritePrefab);
        dotSprite[i].transform.parent = this.transform;
        dotSprite[i].transform.localScale = new Vector3(1, 1, 1);
      }
      // Positions are in panel space: the first four dots sit at x -157 and the other six at x
      // -137. They are fixed numbers and must be moved by hand if the text layout changes.
      dotSprite[0].transform.localPosition = new Vector3(-157, 237, 0);
      dotSprite[1].transform.localPosition = new Vector3(-157, 220, 0);
      dotSprite[2].transform.localPosition = new Vector3(-157, 201, 0);
      dotSprite[3].transform.localPosition = new Vector3(-157, 184, 0);
      dotSprite[4].transform.localPosition = new Vector3(-137, 124, 0);
      dotSprite[5].transform.localPosition = new Vector3(-137, 69, 0);
      dotSprite[6].transform.localPosition = new Vector3(-137, -4, 0);
      dotSprite[7].transform.localPosition = new Vector3(-137, -22, 0);
      dotSprite[8].transform.localPosition = new Vector3(-137, -57, 0);
      dotSprite[9].transform.localPosition = new Vector3(-137, -94, 0);
    }

    // Unlike the dots and the English text, this runs in every language; the button is parented
    // and rescaled the same way and placed at y -310.
    yesButton = UnityEngine.Object.Instantiate(yesButtonPrefab);
    yesButton.transform.parent = this.transform;
    yesButton.transform.localScale = new Vector3(1, 1, 1);
    yesButton.transform.localPosition = new Vector3(0, -310, 0);
  }

  virtual public void OnMailButton()
  {
    if (StaticVar.playStatus == "Privacy")
    {
      // DontRequireReceiver stops an error when no OpenMailer method exists, but GameObject.Find
      // still needs an object named ApplicationController.
      GameObject.Find("ApplicationController").gameObject.SendMessage("OpenMailer", SendMessageOptions.DontRequireReceiver);
    }
  }

  virtual public void OnYesButton()
  {
    if (StaticVar.playStatus == "Privacy")
    {
      // The scene name picks the next state: on Title the status becomes "NewGame"; in any other
      // scene it becomes "Setting" and the settings screen is requested.
      if (Application.loadedLevelName == "Title")
      {
        StaticVar.playStatus = "NewGame";
        Destroy(this.gameObject);
      }
      else
      {
        StaticVar.playStatus = "Setting";
        // Unity defers Destroy to the end of the frame, so the SendMessage that follows still
        // runs.
        Destroy(this.gameObject);
        GameObject.Find("MessageController").gameObject.SendMessage("DispSetting", SendMessageOptions.DontRequireReceiver);
      }
    }
  }
}
