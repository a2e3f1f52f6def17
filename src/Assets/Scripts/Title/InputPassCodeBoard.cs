/*
 * Restores transferred data from a user ID and passcode. The yes button runs InputCheckProc, which
 * checks the input and starts a ticket query. Update then polls three AWSController requests in
 * turn, each started only when the one before succeeds: the ticket query, the user data query and
 * the ticket update. On success the user key is saved and inheritingOn makes the next yes press
 * return to the title. Failures write a message for the current language and leave the board open
 * for another try.
 */
using UnityEngine;

[System.Serializable]
public class InputPassCodeBoard : MonoBehaviour
{
	public GameObject yesButtonPrefab;
	
	private GameObject yesButton;
	private UILabel titleLabel;
	private UILabel titleLabelENG;
	private UILabel label;
	private UILabel labelENG;
	private UILabel userLabel;
	private UILabel userLabelENG;
	private UILabel passLabel;
	private UILabel passLabelENG;
	private UILabel inputUserCodeLabel;
	private UILabel inputPassCodeLabel;
	private UILabel messageLabel;
	private UILabel messageLabelENG;
	
	private string inputUserCode;
	private string userCode;
	private string passCode;
	private string inheritingDate;
	
	private bool queryTicketOn;
	private bool queryUserDataOn;
	private bool updateTicketOn;
	private bool inheritingOn;
	
	public void Awake()
	{
		yesButton=(GameObject)Instantiate(yesButtonPrefab);
		yesButton.transform.parent=transform;
		yesButton.transform.localScale=new Vector3(1,1,1);
		yesButton.transform.localPosition=new Vector3(0,-242,0);
	}
	
	public void Start()
	{
		titleLabel=(UILabel)transform.FindChild("TitleLabel").GetComponent("UILabel");
		titleLabelENG=(UILabel)transform.FindChild("TitleLabelENG").GetComponent("UILabel");
		label=(UILabel)transform.FindChild("Label").GetComponent("UILabel");
		labelENG=(UILabel)transform.FindChild("LabelENG").GetComponent("UILabel");
		userLabel=(UILabel)transform.FindChild("UserLabel").GetComponent("UILabel");
		userLabelENG=(UILabel)transform.FindChild("UserLabelENG").GetComponent("UILabel");
		passLabel=(UILabel)transform.FindChild("PassLabel").GetComponent("UILabel");
		passLabelENG=(UILabel)transform.FindChild("PassLabelENG").GetComponent("UILabel");
		inputUserCodeLabel=(UILabel)transform.FindChild("InputUserCode/Label").GetComponent("UILabel");
		inputPassCodeLabel=(UILabel)transform.FindChild("InputPassCode/Label").GetComponent("UILabel");
		messageLabel=(UILabel)transform.FindChild("MessageLabel").GetComponent("UILabel");
		messageLabelENG=(UILabel)transform.FindChild("MessageLabelENG").GetComponent("UILabel");
		titleLabel.text=string.Empty;
		label.text=string.Empty;
		userLabel.text=string.Empty;
		passLabel.text=string.Empty;
		messageLabel.text=string.Empty;
		titleLabelENG.text=string.Empty;
		labelENG.text=string.Empty;
		userLabelENG.text=string.Empty;
		passLabelENG.text=string.Empty;
		messageLabelENG.text=string.Empty;
		// Both label sets start blank and only the set for the current language is filled; the
		// message branches below write to that same set.
		if(StaticVar.language=="JPN")
		{
			titleLabel.text="データ引継ぎ";
			label.text="ユーザーIDとパスコードを入力してください";
			userLabel.text="ユーザーID";
			passLabel.text="パスコード";
		}
		else
		{
			titleLabelENG.text="Device Transfer";
			labelENG.text="Enter your userID and passcode.";
			userLabelENG.text="User ID";
			passLabelENG.text="Passcode";
		}
		queryTicketOn=false;
		queryUserDataOn=false;
		updateTicketOn=false;
		inheritingOn=false;
	}
	
	/// <summary>
	/// Statuses not handled here leave each flag set, so polling continues on later frames.
	/// </summary>
	public void Update()
	{
		if(queryTicketOn==true)
		{
			if(AWSController.queryTicketStatus==1)
			{
				queryTicketOn=false;
				// Only the first returned ticket is checked: its passcode must match the input and
				// its status must be "0" before user data is queried.
				if(AWSController.queryTicketData.Count>0)
				{
					if(AWSController.queryTicketData[0].myPassCode==passCode)
					{
						if(AWSController.queryTicketData[0].myTicketStatus=="0")
						{
							AWSController.QueryUserDataProc(userCode);
							queryUserDataOn=true;
						}
						else
						{
							if(StaticVar.language=="JPN")
							{
								messageLabel.text="入力されたユーザーIDとパスコードは既にデータの引継ぎがされています";
							}
							else
							{
								messageLabelENG.text="The data for this userID and passcode has already been transferred.";
							}
						}
					}
					else
					{
						if(StaticVar.language=="JPN")
						{
							messageLabel.text="パスコードが間違っています";
						}
						else
						{
							messageLabelENG.text="Incorrect passcode.";
						}
					}
				}
				else
				{
					if(StaticVar.language=="JPN")
					{
						messageLabel.text="引継ぎデータがありません";
					}
					else
					{
						messageLabelENG.text="There is no data to transfer.";
					}
				}
			}
			else if(AWSController.queryTicketStatus==9)
			{
				queryTicketOn=false;
				if(StaticVar.language=="JPN")
				{
					messageLabel.text="データの引継ぎができませんでした。しばらく経ってから、もう一度お試しください";
				}
				else
				{
					messageLabelENG.text="Could not transfer data.Please try again in a few minutes.";
				}
			}
		}
		
		if(queryUserDataOn==true)
		{
			if(AWSController.queryUdStatus==1)
			{
				queryUserDataOn=false;
				// The downloaded data is applied through ApplicationController before the ticket
				// is updated with the current time, which is formatted without zero padding.
				GameObject.Find("ApplicationController").gameObject.SendMessage("ReplaceUserDataProc",SendMessageOptions.DontRequireReceiver);
				inheritingDate=""+System.DateTime.Now.Year+"/"+System.DateTime.Now.Month+"/"+System.DateTime.Now.Day+" "+System.DateTime.Now.Hour+":"+System.DateTime.Now.Minute;
				AWSController.UpdateTicketProc(userCode,inheritingDate);
				updateTicketOn=true;
			}
			else if(AWSController.queryUdStatus==2)
			{
				queryUserDataOn=false;
				if(StaticVar.language=="JPN")
				{
					messageLabel.text="データの引継ぎができませんでした。";
				}
				else
				{
					messageLabelENG.text="Could not transfer data.";
				}
			}
			else if(AWSController.queryUdStatus==9)
			{
				queryUserDataOn=false;
				if(StaticVar.language=="JPN")
				{
					messageLabel.text="データの引継ぎができませんでした。しばらく経ってから、もう一度お試しください";
				}
				else
				{
					messageLabelENG.text="Could not transfer data.Please try again in a few minutes.";
				}
			}
		}
		
		if(updateTicketOn==true)
		{
			if(AWSController.updateTicketStatus==1)
			{
				updateTicketOn=false;
				// The entered user code becomes this device's user key with status 1 and is saved
				// to PlayerPrefs.
				StaticVar.userKey=userCode;
				StaticVar.userKeyStatus=1;
				PlayerPrefs.SetString("UserKey",StaticVar.userKey);
				PlayerPrefs.SetInt("UserKeyStatus",StaticVar.userKeyStatus);
				PlayerPrefs.Save();
				if(StaticVar.language=="JPN")
				{
					messageLabel.text="データの引継ぎが完了しました";
				}
				else
				{
					messageLabelENG.text="Data transfer complete.";
				}
				inheritingOn=true;
			}
			else if(AWSController.updateTicketStatus==9)
			{
				updateTicketOn=false;
				if(StaticVar.language=="JPN")
				{
					messageLabel.text="データの引継ぎができませんでした。しばらく経ってから、もう一度お試しください";
				}
				else
				{
					messageLabelENG.text="Could not transfer data.Please try again in a few minutes.";
				}
			}
		}
	}
	
	public void OnYesButton()
	{
		// After a completed transfer the same button closes the board; until then it clears old
		// messages and runs the input check again.
		if(inheritingOn==true)
		{
			GameObject.Find("TitleController").gameObject.SendMessage("ResetButtonProc",SendMessageOptions.DontRequireReceiver);
			StaticVar.playStatus="Title";
			Destroy(gameObject);
		}
		else
		{
			messageLabel.text=string.Empty;
			messageLabelENG.text=string.Empty;
			InputCheckProc();
		}
	}
	
	/// <summary>
	/// Closing returns to the title at any time, even while a request is still being polled.
	/// </summary>
	public void OnNoMark()
	{
		GameObject.Find("TitleController").gameObject.SendMessage("ResetButtonProc",SendMessageOptions.DontRequireReceiver);
		StaticVar.playStatus="Title";
		Destroy(gameObject);
	}
	
	public void InputCheckProc()
	{
		// The network check comes first, so offline no input is read and nothing is sent.
		if(Application.internetReachability==NetworkReachability.NotReachable)
		{
			if(StaticVar.language=="JPN")
			{
				messageLabel.text="データの引継ぎを行うには、ネットワークへの接続が必要です";
			}
			else
			{
				messageLabelENG.text="Network access is required to transfer data.";
			}
		}
		else
		{
			inputUserCode=inputUserCodeLabel.text;
			// Hyphens are removed, so "1234-5678" is queried as "12345678"; the user ID is checked
			// for emptiness before the passcode.
			userCode=inputUserCode.Replace("-",string.Empty);
			passCode=inputPassCodeLabel.text;
			if(userCode==string.Empty)
			{
				if(StaticVar.language=="JPN")
				{
					messageLabel.text="ユーザーIDを入力してください";
				}
				else
				{
					messageLabelENG.text="Enter your userID.";
				}
			}
			else if(passCode==string.Empty)
			{
				if(StaticVar.language=="JPN")
				{
					messageLabel.text="パスコードを入力してください";
				}
				else
				{
					messageLabelENG.text="Enter your passcode.";
				}
			}
			else
			{
				// Only the user code goes to the server; Update compares the entered passcode with
				// the one stored in the returned ticket.
				AWSController.QueryTicketProc(userCode);
				queryTicketOn=true;
			}
		}
	}
}
