/*
 * Shows the language settings panel. Awake puts the title in English when needed and spawns the
 * close button. It marks the current language's background green and the other dark grey. The
 * language buttons act only while playStatus is "Language" and the language is changing. They save
 * the choice under the "Language" key in PlayerPrefs and swap the highlight. Closing sets
 * playStatus back to "Setting" and asks MessageController to show the settings again.
 */
using UnityEngine;

public class LanguageContainer : MonoBehaviour
{
	public GameObject closeButtonPrefab;
	
	private GameObject closeButton;
	private UISprite japaneseBG;
	private UISprite englishBG;
	
	private UILabel titleLabel;
	private UILabel titleLabelENG;
	
	public void Awake ()
	{
		// The title is rewritten only for English; in Japanese the prefab text is kept.
		if(StaticVar.language == "ENG")
		{
			titleLabel = (UILabel)transform.FindChild ("Title").GetComponent ("UILabel");
			titleLabelENG = (UILabel)transform.FindChild ("TitleENG").GetComponent ("UILabel");
			titleLabel.text = string.Empty;
			titleLabelENG.text = "Language";
		}
		closeButton = Instantiate (closeButtonPrefab) as GameObject;
		closeButton.transform.parent = transform;
		closeButton.transform.localScale = new Vector3 (1, 1, 1);
		closeButton.transform.localPosition = new Vector3 (0, -302, 0);
		japaneseBG = (UISprite)transform.FindChild ("Japanese/BG").GetComponent ("UISprite");
		englishBG = (UISprite)transform.FindChild ("English/BG").GetComponent ("UISprite");
		// Any language other than "JPN" highlights English.
		if(StaticVar.language == "JPN")
		{
			japaneseBG.color = new Color32 ((byte)19, (byte)255, (byte)0, (byte)255);
			englishBG.color = new Color32 ((byte)40, (byte)40, (byte)40, (byte)255);
		}
		else
		{
			japaneseBG.color = new Color32 ((byte)40, (byte)40, (byte)40, (byte)255);
			englishBG.color = new Color32 ((byte)19, (byte)255, (byte)0, (byte)255);
		}
	}

	public void OnCloseButton ()
	{
		if(StaticVar.playStatus == "Language")
		{
			StaticVar.playStatus = "Setting";
			// Unity destroys the object at the end of the frame, so the message below is still
			// sent.
			Destroy (gameObject);
			GameObject.Find ("MessageController").gameObject.SendMessage ("DispSetting", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void OnJapanese ()
	{
		if(StaticVar.playStatus == "Language" && StaticVar.language != "JPN")
		{
			// Changing the language here recolours the backgrounds but does not rewrite this
			// panel's title.
			StaticVar.language = "JPN";
			PlayerPrefs.SetString ("Language", StaticVar.language);
			PlayerPrefs.Save ();
			japaneseBG.color = new Color32 ((byte)19, (byte)255, (byte)0, (byte)255);
			englishBG.color = new Color32 ((byte)40, (byte)40, (byte)40, (byte)255);
		}
	}
	
	public void OnEnglish ()
	{
		if(StaticVar.playStatus == "Language" && StaticVar.language != "ENG")
		{
			StaticVar.language = "ENG";
			PlayerPrefs.SetString ("Language", StaticVar.language);
			PlayerPrefs.Save ();
			japaneseBG.color = new Color32 ((byte)40, (byte)40, (byte)40, (byte)255);
			englishBG.color = new Color32 ((byte)19, (byte)255, (byte)0, (byte)255);
		}
	}
}
