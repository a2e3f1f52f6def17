/*
 * Handles the settings board's buttons, and each one acts only while playStatus is "Setting".
 * Buttons that open a sub-board set a new status and ask MessageController to display it, which
 * blocks other setting presses until the status returns. Contact and restore forward a message to
 * ApplicationController, and credit and trade-law open an external page; these leave the status
 * unchanged.
 */
using UnityEngine;

[System.Serializable]
public class SettingButton : MonoBehaviour
{
	/// <summary>
	/// Empty, so the help button does nothing.
	/// </summary>
	public void OnHelp(){}
	
	public void OnUserData(){
		if(StaticVar.playStatus == "Setting"){
			StaticVar.playStatus = "UserData";	
			GameObject.Find ("MessageController").gameObject.SendMessage("DispUserData",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void OnContactUs(){
		if(StaticVar.playStatus == "Setting"){
			// Status stays "Setting" here, so the board keeps responding after the mailer request.
			GameObject.Find ("ApplicationController").gameObject.SendMessage ("OpenMailer",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void OnLanguage(){
		if(StaticVar.playStatus == "Setting"){
			StaticVar.playStatus = "Language";	
			GameObject.Find ("MessageController").gameObject.SendMessage("DispLanguageBoard",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void OnCredit(){
		if(StaticVar.playStatus == "Setting"){
			// Any language other than "JPN" gets the second page.
			if(StaticVar.language == "JPN"){
				Application.OpenURL("http://dev-team.example/credit/");
			}else{
				Application.OpenURL("http://en.dev-team.example/credit/");
			}
		}
	}
	
	public void OnPrivacyPolicy(){
		if(StaticVar.playStatus == "Setting"){
			StaticVar.playStatus = "Privacy";	
			GameObject.Find ("MessageController").gameObject.SendMessage("DispPrivacyPolicy",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void OnSpecificTradeLaw(){
		if(StaticVar.playStatus == "Setting"){
			Application.OpenURL("http://dev-team.example/transaction_method/");
		}
	}
	
	public void OnInheriting(){
		if(StaticVar.playStatus == "Setting"){
			StaticVar.playStatus = "Inheriting";
			GameObject.Find ("MessageController").gameObject.SendMessage("DispInheritingBoard",SendMessageOptions.DontRequireReceiver);
		}			
	}
	
	
	public void OnRestore(){
		if(StaticVar.playStatus == "Setting"){
			GameObject.Find ("ApplicationController").gameObject.SendMessage ("Restoration",SendMessageOptions.DontRequireReceiver);
		}
	}
}
