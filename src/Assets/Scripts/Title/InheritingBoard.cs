/*
 * Creates a data-transfer passcode in two server steps. OnMakeDataButton calls SaveUserData, which
 * asks ApplicationController to upload user data, and Update then polls AWSController until the
 * upload reports success. On success SaveTicket generates the passcode and sends the ticket, and
 * Update polls again until the passcode can be saved and MessageController shows the pass code
 * board. Errors show InheritingErrBoard with type "1" or "2", and each finished path destroys this
 * board.
 */
using UnityEngine;
using System.Security.Cryptography;

[System.Serializable]
public class InheritingBoard : MonoBehaviour
{
	private static readonly RNGCryptoServiceProvider secureRandom=new RNGCryptoServiceProvider();
	
	private bool dataSaveOn;
	private bool saveTicketOn;
	private bool makeDataOn;
	
	private GameObject noMark;
	
	private UILabel titleLabel;
	private UILabel titleLabelENG;
	
	private UILabel label1;
	private UILabel label1ENG;
	
	private UILabel label2;
	private UILabel label2ENG;

	private UILabel label3;
	private UILabel label3ENG;
	
	private UILabel label4;
	
	private UILabel makeDataLabel;
	private UILabel makeDataLabelENG;
	
	public void Start()
	{
		noMark=transform.FindChild("NoMark").gameObject;
		// Only for English are the Japanese labels blanked and English texts written; other
		// languages keep the labels as laid out.
		if(StaticVar.language=="ENG")
		{
			titleLabel=(UILabel)transform.Find("TitleLabel").GetComponent("UILabel");
			titleLabelENG=(UILabel)transform.Find("TitleLabelENG").GetComponent("UILabel");
			label1=(UILabel)transform.Find("Label1").GetComponent("UILabel");
			label1ENG=(UILabel)transform.Find("Label1ENG").GetComponent("UILabel");
			label2=(UILabel)transform.Find("Label2").GetComponent("UILabel");
			label2ENG=(UILabel)transform.Find("Label2ENG").GetComponent("UILabel");
			label3=(UILabel)transform.Find("Label3").GetComponent("UILabel");
			label3ENG=(UILabel)transform.Find("Label3ENG").GetComponent("UILabel");
			label4=(UILabel)transform.Find("Label4").GetComponent("UILabel");
			makeDataLabel=(UILabel)transform.Find("MakeDataButton/Label").GetComponent("UILabel");
			makeDataLabelENG=(UILabel)transform.Find("MakeDataButton/LabelENG").GetComponent("UILabel");
			
			titleLabel.text=string.Empty;
			label1.text=string.Empty;
			label2.text=string.Empty;
			label3.text=string.Empty;
			label4.text=string.Empty;
			makeDataLabel.text=string.Empty;
			titleLabelENG.text="Device Transfer";
			label1ENG.text="You can move your data to a different phone.";
			label2ENG.text="Choose 'Device Transfer' when loading the game for the first time on a new device.";
			label3ENG.text="The game data on this device will be deleted after being transferred.";
			makeDataLabelENG.text="Create moving data";
		}
		dataSaveOn=false;
		saveTicketOn=false;
		makeDataOn=false;
	}
	
	/// <summary>
	/// Status values other than 1 and 9 leave the flag set, so the check repeats each frame until
	/// the request settles.
	/// </summary>
	public void Update()
	{
		if(dataSaveOn==true)
		{
			if(AWSController.saveUserDataStatus==1)
			{
				dataSaveOn=false;
				SaveTicket();
			}
			else if(AWSController.saveUserDataStatus==9)
			{
				dataSaveOn=false;
				if(Application.loadedLevelName=="GamePlay")
				{
					// In the GamePlay scene game time is set to 0 before the next board is shown.
					Time.timeScale=0;
				}
				GameObject.Find("MessageController").gameObject.SendMessage("DispInheritingErrBoard","2",SendMessageOptions.DontRequireReceiver);
				Destroy(gameObject);
			}
		}
		
		if(saveTicketOn==true)
		{
			if(AWSController.saveTicketStatus==1)
			{
				saveTicketOn=false;
				// The passcode is stored only after the server confirms the ticket, together with
				// an InheritingOn flag of 1.
				PlayerPrefs.SetString("PassCode",StaticVar.passCode);
				PlayerPrefs.SetInt("InheritingOn",1);
				PlayerPrefs.Save();
				if(Application.loadedLevelName=="GamePlay")
				{
					Time.timeScale=0;
				}
				GameObject.Find("MessageController").gameObject.SendMessage("DispPassCoedBoard",SendMessageOptions.DontRequireReceiver);
				Destroy(gameObject);
			}
			else if(AWSController.saveTicketStatus==9)
			{
				saveTicketOn=false;
				if(Application.loadedLevelName=="GamePlay")
				{
					Time.timeScale=0;
				}
				GameObject.Find("MessageController").gameObject.SendMessage("DispInheritingErrBoard","2",SendMessageOptions.DontRequireReceiver);
				Destroy(gameObject);
			}
		}
	}
	
	public void OnMakeDataButton()
	{
		// makeDataOn lets a board start at most one save, and the NoMark collider is disabled so
		// the board cannot be closed while saving.
		if(makeDataOn==false)
		{
			makeDataOn=true;
			((Collider)noMark.GetComponent(typeof(Collider))).enabled=false;
			SaveUserData();
		}
	}
	
	public void OnNoMark()
	{
		StaticVar.playStatus="Setting";
		Destroy(gameObject);
	}
	
	public void SaveUserData()
	{
		// No network shows error type "1"; a user key status of 1 starts the upload; any other
		// status requests a new user key and shows error type "2".
		if(Application.internetReachability==NetworkReachability.NotReachable)
		{
			GameObject.Find("MessageController").gameObject.SendMessage("DispInheritingErrBoard","1",SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
		else if(StaticVar.userKeyStatus==1)
		{
			if(Application.loadedLevelName=="GamePlay")
			{
				// In the GamePlay scene game time is set to 1 while the upload runs and Update
				// waits for its result.
				Time.timeScale=1;
			}
			GameObject.Find("ApplicationController").gameObject.SendMessage("SaveUserDataProc",SendMessageOptions.DontRequireReceiver);
			dataSaveOn=true;
		}
		else
		{
			GameObject.Find("ApplicationController").gameObject.SendMessage("MakeUserKeyProc",SendMessageOptions.DontRequireReceiver);
			GameObject.Find("MessageController").gameObject.SendMessage("DispInheritingErrBoard","2",SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
	
	public void SaveTicket()
	{
		string column1;
		string column2;
		string column3;
		string column4;
		int num;
		string column5;

		// The passcode is three letters followed by three digits; for example letters "k", "a",
		// "t" and number 42 give "kat042".
		column1=SetPassCharacterProc();
		column2=SetPassCharacterProc();
		column3=SetPassCharacterProc();
		
		// The upper bound is exclusive, so num is 0 to 998, padded to three digits: 7 becomes
		// "007" and 85 becomes "085".
		num=SecureRange(0,999);
		if(num<10)
		{
			column4="00"+num;
		}
		else if(num<100)
		{
			column4="0"+num;
		}
		else
		{
			column4=""+num;
		}
		
		// Sent with the ticket as year/month/day hour:minute without zero padding, so minute 5
		// prints as "5".
		column5=""+System.DateTime.Now.Year+"/"+System.DateTime.Now.Month+"/"+System.DateTime.Now.Day+" "+System.DateTime.Now.Hour+":"+System.DateTime.Now.Minute;
		
		StaticVar.passCode=""+column1+column2+column3+column4;
		AWSController.SaveTicketProc(StaticVar.userKey,StaticVar.passCode,column5);
		saveTicketOn=true;
	}

	/// <summary>
	/// Maps a random index from 0 to 15 to one of 16 lowercase letters; index 15 falls to the
	/// default case and gives "w".
	/// </summary>
	public string SetPassCharacterProc()
	{
		int num1;
		string return0;
		
		num1=SecureRange(0,16);
		switch(num1)
		{
		case 0:
			return0="a";
			break;
		case 1:
			return0="b";
			break;
		case 2:
			return0="c";
			break;
		case 3:
			return0="d";
			break;
		case 4:
			return0="e";
			break;
		case 5:
			return0="f";
			break;
		case 6:
			return0="g";
			break;
		case 7:
			return0="h";
			break;
		case 8:
			return0="k";
			break;
		case 9:
			return0="m";
			break;
		case 10:
			return0="n";
			break;
		case 11:
			return0="p";
			break;
		case 12:
			return0="r";
			break;
		case 13:
			return0="s";
			break;
		case 14:
			return0="t";
			break;
		default:
			return0="w";
			break;
		}
		return return0;
	}
	
	/// <summary>
	/// Returns min up to max minus one by taking a random unsigned 32-bit value modulo the span;
	/// max must exceed min, because the span is the divisor.
	/// </summary>
	private static int SecureRange(int min,int max)
	{
		byte[] bytes=new byte[4];
		secureRandom.GetBytes(bytes);
		uint value=System.BitConverter.ToUInt32(bytes,0);
		return min+(int)(value%(uint)(max-min));
	}
}
