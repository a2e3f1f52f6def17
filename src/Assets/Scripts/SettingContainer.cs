/*
 * Builds and drives the settings board. Awake spawns the close button, caches the labels and sound
 * widgets, fills in label text for the current language, lays out the scroll rows and then draws
 * the music and sound icons. Start looks up the BGM and sound effect controllers that the two
 * toggles need. Each toggle steps a global level through 3, 2, 1, 0 and back to 3, applies it
 * through its controller, stores it in PlayerPrefs and redraws the icon. Closing returns
 * playStatus to "Menu" and destroys the board.
 */
using UnityEngine;

[System.Serializable]
public class SettingContainer : MonoBehaviour
{
	/// <summary>
	/// Extra scroll row that is instantiated only for the "JPN" language.
	/// </summary>
	public GameObject specificTradeLawPrefab;
	public GameObject closeButtonPrefab;
	private GameObject scrollView;
	private GameObject specificTradeLaw;
	private GameObject creditObj;
	
	private GameObject closeButton;
	
	private UISprite musicButtonBGBG;
	private UISprite musicMark;
	private GameObject musicMarkObject;
	
	private UISprite soundButtonBGBG;
	private UISprite soundMark;
	private GameObject soundMarkObject;
	
	private UILabel settingTitleLabel;
	private UILabel settingTitleLabelENG;
	private UILabel userInfoLabel;
	private UILabel userInfoLabelENG;
	private UILabel languageLabel;
	private UILabel languageLabelENG;
	private UILabel contactLabel;
	private UILabel contactLabelENG;
	private UILabel restorationLabel;
	private UILabel restorationLabelENG;
	private UILabel inheritingLabel;
	private UILabel inheritingLabelENG;
	private UILabel ppLabel;
	private UILabel ppLabelENG;
	private UILabel creditLabel;
	private UILabel creditLabelENG;
	
	private BGMController bgmController;
	private SoundEffectController soundEffectController;
	
	/*--------------------------------------------
	◆Awake
	---------------------------------------------*/
	public void Awake(){
		//設定ボード閉じるボタンのオブジェクト生成
		closeButton = Instantiate(closeButtonPrefab);
		// Parenting to the board means the close button is destroyed along with it in
		// OnCloseButton. Scale is reset to 1 after parenting, and the button sits 302 units below
		// the board's centre.
		closeButton.transform.parent = gameObject.transform;
		closeButton.transform.localScale = new Vector3(1,1,1);
		closeButton.transform.localPosition = new Vector3(0,-302,0);
		
		//ラベルゲット
		settingTitleLabel = transform.FindChild("SettingTitle").gameObject.GetComponent<UILabel>();
		settingTitleLabelENG = transform.FindChild("SettingTitleENG").gameObject.GetComponent<UILabel>();
		
		userInfoLabel = transform.FindChild("UserDataContainer/Label").gameObject.GetComponent<UILabel>();
		userInfoLabelENG = transform.FindChild("UserDataContainer/LabelENG").gameObject.GetComponent<UILabel>();
		
		languageLabel = transform.FindChild("Scroll View/SVLanguage/LanguageLabel").gameObject.GetComponent<UILabel>();
		languageLabelENG = transform.FindChild("Scroll View/SVLanguage/LanguageLabelENG").gameObject.GetComponent<UILabel>();
		
		contactLabel = transform.FindChild("Scroll View/SVContactUs/ContactLabel").gameObject.GetComponent<UILabel>();
		contactLabelENG = transform.FindChild("Scroll View/SVContactUs/ContactLabelENG").gameObject.GetComponent<UILabel>();
		
		restorationLabel = transform.FindChild("Scroll View/SVRestoration/RestorationLabel").gameObject.GetComponent<UILabel>();
		restorationLabelENG = transform.FindChild("Scroll View/SVRestoration/RestorationLabelENG").gameObject.GetComponent<UILabel>();
		
		inheritingLabel = transform.FindChild("Scroll View/SVInheriting/InheritingLabel").gameObject.GetComponent<UILabel>();
		inheritingLabelENG = transform.FindChild("Scroll View/SVInheriting/InheritingLabelENG").gameObject.GetComponent<UILabel>();
		
		ppLabel = transform.FindChild("Scroll View/SVPrivacyPolicy/PPLabel").gameObject.GetComponent<UILabel>();
		ppLabelENG = transform.FindChild("Scroll View/SVPrivacyPolicy/PPLabelENG").gameObject.GetComponent<UILabel>();
		
		creditLabel = transform.FindChild("Scroll View/SVCredit/CreditLabel").gameObject.GetComponent<UILabel>();
		creditLabelENG = transform.FindChild("Scroll View/SVCredit/CreditLabelENG").gameObject.GetComponent<UILabel>();
		
		
		// The credit row is kept so its position can be set below according to language.
		creditObj = transform.FindChild("Scroll View/SVCredit").gameObject;
		
		//Label
		settingTitleLabel.text = string.Empty;
		settingTitleLabelENG.text = string.Empty;
		userInfoLabel.text = string.Empty;
		userInfoLabelENG.text = string.Empty;
		languageLabel.text = string.Empty;
		languageLabelENG.text = string.Empty;
		contactLabel.text = string.Empty;
		contactLabelENG.text = string.Empty;
		restorationLabel.text = string.Empty;
		restorationLabelENG.text = string.Empty;
		inheritingLabel.text = string.Empty;
		inheritingLabelENG.text = string.Empty;
		ppLabel.text = string.Empty;
		ppLabelENG.text = string.Empty;
		creditLabel.text = string.Empty;
		creditLabelENG.text = string.Empty;
		
		
		// Both halves of every label pair were blanked above, and only the current language's half
		// is filled here, so each pair shows one text. Under "JPN" the trade-law row takes y -35
		// in the scroll view and pushes credit down to -95. Otherwise there is no such row, and
		// credit moves up into -35.
		if(StaticVar.language == "JPN"){
			scrollView = transform.FindChild("Scroll View").gameObject;
			
			// Instantiated without a parent, then attached to the scroll view so it scrolls with
			// the other rows.
			specificTradeLaw = Instantiate(specificTradeLawPrefab);
			
			specificTradeLaw.transform.parent = scrollView.transform;
			specificTradeLaw.transform.localScale = new Vector3(1,1,1);
			specificTradeLaw.transform.localPosition = new Vector3(0,-35,0);
			creditObj.transform.localPosition = new Vector3(0,-95,0);
			settingTitleLabel.text = "設定";
			userInfoLabel.text = "ユーザー情報";
			languageLabel.text = "言語";
			contactLabel.text = "お問い合わせ";
			restorationLabel.text = "購入の復元";
			inheritingLabel.text = "機種変更などによるデータ引継ぎ";
			ppLabel.text = "プライバシーポリシー";
			creditLabel.text = "クレジット";
		}else{
			creditObj.transform.localPosition = new Vector3(0,-35,0);
			settingTitleLabelENG.text = "Configuration";
			userInfoLabelENG.text = "User Info";
			languageLabelENG.text = "Language";
			contactLabelENG.text = "Contact us";
			restorationLabelENG.text = "Restore Purchases";
			inheritingLabelENG.text = "Device Transfer";
			ppLabelENG.text = "Privacy Policy";
			creditLabelENG.text = "Credits";
		}
		
		// These sprite references must be cached before SetBGMSprite and SetSoundSprite run at the
		// end of Awake, because both methods read them.
		musicButtonBGBG = transform.FindChild("MusicContainer/BGBG").gameObject.GetComponent<UISprite>();
		musicMark = transform.FindChild("MusicContainer/MusicSprite").gameObject.GetComponent<UISprite>();
		musicMarkObject = transform.FindChild("MusicContainer/MusicSprite").gameObject;
		
		soundButtonBGBG = transform.FindChild("SoundContainer/BGBG").gameObject.GetComponent<UISprite>();
		soundMark = transform.FindChild("SoundContainer/SoundSprite").gameObject.GetComponent<UISprite>();
		soundMarkObject = transform.FindChild("SoundContainer/SoundSprite").gameObject;
		
		SetBGMSprite();
		SetSoundSprite();
		
	}
	
	
	/*--------------------------------------------
	◆Start
	---------------------------------------------*/
	public void Start(){
		//BGMコントローラーゲット
		bgmController = (BGMController)GameObject.Find ("BGMController").GetComponent (typeof(BGMController));
		
		// Both controllers are found by object name in Start, so OnBGM and OnSound need Start to
		// have run and both objects to exist in the scene.
		soundEffectController = (SoundEffectController)GameObject.Find ("SoundEffectController").GetComponent (typeof(SoundEffectController));
	}
	/*--------------------------------------------
	◆OnCloseButton
	---------------------------------------------*/
	public void OnCloseButton(){	
		// Only closes from "Setting", so a sub-board opened from here must set the status back to
		// "Setting" first.
		if(StaticVar.playStatus == "Setting"){
			StaticVar.playStatus = "Menu";
			Destroy (gameObject);
		}
	}
	
	/*--------------------------------------------
	◆OnBGM
	---------------------------------------------*/
	public void OnBGM(){
		if(StaticVar.playStatus == "Setting"){
			// Each tap lowers the level by one and wraps 0 to 3: 3 → 2 → 1 → 0 → 3. A value
			// outside 0–3 is left unchanged.
			if(StaticVar.BGMOn == 0){
				StaticVar.BGMOn = 3;
			}	else if (StaticVar.BGMOn == 1){
				StaticVar.BGMOn = 0;
			}	else if (StaticVar.BGMOn == 2){
				StaticVar.BGMOn = 1;
			}	else if (StaticVar.BGMOn == 3){
				StaticVar.BGMOn = 2;
			}
		
			// The controller re-applies volume after the level changes. The level is then stored
			// under "BGMOn", written out with Save so it persists, and the icon is redrawn.
			bgmController.SetVolume(); 
			PlayerPrefs.SetInt ("BGMOn", StaticVar.BGMOn);
			PlayerPrefs.Save ();	
			SetBGMSprite();
		}
	}
	
	/*--------------------------------------------
	◆OnSound
	---------------------------------------------*/
	public void OnSound(){
		if(StaticVar.playStatus == "Setting"){
			// Same 3 → 2 → 1 → 0 → 3 cycle as OnBGM, applied to sound effects.
			if(StaticVar.soundOn == 0){
				StaticVar.soundOn = 3;
			}	else if (StaticVar.soundOn == 1){
				StaticVar.soundOn = 0;
			}	else if (StaticVar.soundOn == 2){
				StaticVar.soundOn = 1;
			}	else if (StaticVar.soundOn == 3){
				StaticVar.soundOn = 2;
			}
		
			soundEffectController.SetVolume(); 
			
			// The effect plays only after SetVolume, so it is heard at the newly chosen level.
			soundEffectController.PlaySoundEffect(5);
			// Stored under its own "SoundOn" key.
			PlayerPrefs.SetInt ("SoundOn", StaticVar.soundOn);
			PlayerPrefs.Save ();	
			SetSoundSprite();
		}
	}	

	/*--------------------------------------------
	◆SetBGMSprite
	---------------------------------------------*/
	public void SetBGMSprite(){
		// Level 0 makes the background fully transparent (alpha 0) and shows the crossed icon.
		// Levels 1–3 use the green background with icons 1–3, and any other value changes nothing.
		if(StaticVar.BGMOn == 0){
			musicButtonBGBG.color = new Color32(255,255,255,0);
			musicMark.spriteName = "menu_icon_soundx";
			musicMarkObject.transform.localPosition = new Vector3(0,0,0);
		}else if(StaticVar.BGMOn == 1){
			musicButtonBGBG.color = new Color32(30,184,101,255);
			musicMark.spriteName = "menu_icon_sound1";
			musicMarkObject.transform.localPosition = new Vector3(0,0,0);
		}else if(StaticVar.BGMOn == 2){
			musicButtonBGBG.color = new Color32(30,184,101,255);
			musicMark.spriteName = "menu_icon_sound2";
			musicMarkObject.transform.localPosition = new Vector3(0,0,0);
		}else if(StaticVar.BGMOn == 3){
			musicButtonBGBG.color = new Color32(30,184,101,255);
			musicMark.spriteName = "menu_icon_sound3";
			musicMarkObject.transform.localPosition = new Vector3(0,0,0);
		}
	}
	
	/*--------------------------------------------
	◆SetSoundSprite
	---------------------------------------------*/
	public void SetSoundSprite(){
		// Mirrors SetBGMSprite, except that at levels 1–3 the sound icon is shifted 2 units right,
		// while at 0 it is centred.
		if(StaticVar.soundOn == 0){
			soundButtonBGBG.color = new Color32(255,255,255,0);
			soundMark.spriteName = "menu_icon_soundx";
			soundMarkObject.transform.localPosition = new Vector3(0,0,0);
		}else if(StaticVar.soundOn == 1){
			soundButtonBGBG.color = new Color32(30,184,101,255);
			soundMark.spriteName = "menu_icon_sound1";
			soundMarkObject.transform.localPosition = new Vector3(2,0,0);
		}else if(StaticVar.soundOn == 2){
			soundButtonBGBG.color = new Color32(30,184,101,255);
			soundMark.spriteName = "menu_icon_sound2";
			soundMarkObject.transform.localPosition = new Vector3(2,0,0);
		}else if(StaticVar.soundOn == 3){
			soundButtonBGBG.color = new Color32(30,184,101,255);
			soundMark.spriteName = "menu_icon_sound3";
			soundMarkObject.transform.localPosition = new Vector3(2,0,0);
		}
		
	}
	
}
