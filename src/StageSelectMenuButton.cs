/// <summary>
/// Runs the pop-up menu on the stage-select screen. While the global play status is "Play", the
/// Menu button switches it to "Menu", hides itself, and spawns a background plus a set of menu
/// buttons at 0.3 scale. FixedUpdate then moves those buttons out from this object's origin into a
/// grid and adds a return button when the movement ends. ReturnOn undoes this: it destroys the
/// spawned objects, restores the Menu button and sets the status back to "Play". A small mail
/// notice marker sits by the Menu button while a notice flag is set, and a larger one goes on the
/// mail button while the menu is open.
/// </summary>
[System.Serializable]
public class StageSelectMenuButton: UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Prefabs for the menu entries. OnMenuButton instantiates one copy of each per opening, and
	/// the title prefab only when debugOn is set.
	/// </summary>
	public UnityEngine.GameObject menuBGPrefab;
	
	public UnityEngine.GameObject menuPictureBookPrefab;
	
	public UnityEngine.GameObject menuAchievementPrefab;
	
	public UnityEngine.GameObject menuGoTitlePrefab;
	
	public UnityEngine.GameObject menuSettingPrefab;
	
	public UnityEngine.GameObject menuCatapaltPrefab;
	
	public UnityEngine.GameObject menuShopPrefab;
	
	public UnityEngine.GameObject menuReturnPrefab;
	
	public UnityEngine.GameObject menuMailPrefab;
	
	public UnityEngine.GameObject menuRecPrefab;
	
	public UnityEngine.GameObject menuWatchReplaysButtonPrefab;
	
	/// <summary>
	/// Two notice marker prefabs: the small one is placed by Update under this object, and the
	/// large one is placed by OnMenuButton under the mail button.
	/// </summary>
	public UnityEngine.GameObject mailNoticeMarkerPrefab;
	
	public UnityEngine.GameObject largeMailNoticeMarkerPrefab;
	
	/// <summary>
	/// Live instances made by OnMenuButton and destroyed by DeleteMenuProc. They stay null until
	/// the menu is first opened.
	/// </summary>
	private UnityEngine.GameObject menuBG;
	
	private UnityEngine.GameObject menuPictureBook;
	
	private UnityEngine.GameObject menuAchievement;
	
	private UnityEngine.GameObject menuGoTitle;
	
	private UnityEngine.GameObject menuSetting;
	
	private UnityEngine.GameObject menuCatapalt;
	
	private UnityEngine.GameObject menuShop;
	
	private UnityEngine.GameObject menuReturn;
	
	private UnityEngine.GameObject menuMail;
	
	/// <summary>
	/// Icon sprite on the mail button. It is blanked when a notice is shown so the large marker
	/// replaces it, and NoNoticeMessage restores it.
	/// </summary>
	private UISprite menuMailIconSprite;
	
	private UnityEngine.GameObject menuRec;
	
	private UnityEngine.GameObject menuWatchReplaysButton;
	
	private UnityEngine.GameObject panel;
	
	/// <summary>
	/// Label pairs, looked up only when the language is "ENG". The plain label is then blanked and
	/// the ENG label gets the English text; in other languages these fields stay unset.
	/// </summary>
	private UILabel menuAchievementLabel;
	
	private UILabel menuAchievementLabelENG;
	
	private UILabel menuSettingLabel;
	
	private UILabel menuSettingLabelENG;
	
	private UILabel menuShopLabel;
	
	private UILabel menuShopLabelENG;
	
	private UILabel menuPictureBookLabel;
	
	private UILabel menuPictureBookLabelENG;
	
	private UILabel menuSelectStageLabel;
	
	private UILabel menuSelectStageLabelENG;
	
	private UILabel menuCatapaltButtonLabel;
	
	private UILabel menuCatapaltButtonLabelENG;
	
	private UILabel menuMailLabel;
	
	private UILabel menuMailLabelENG;
	
	private UILabel menuRecLabel;
	
	private UILabel menuRecLabelENG;
	
	private UILabel menuWatchReplaysButtonLabel;
	
	private UILabel menuWatchReplaysButtonLabelENG;
	
	private UnityEngine.GameObject mailNoticeMarker;
	
	private UnityEngine.GameObject largeMailNoticeMarker;
	
	private MessageController messageController;
	
	private SoundEffectController soundEffectController;
	
	/// <summary>
	/// Parts of the child "MenuButton". DispMenuButton and HideMenuButton switch them between shown
	/// and hidden.
	/// </summary>
	private UnityEngine.GameObject menuButton;
	
	private UISprite menuButtonBGSprite;
	
	private UISprite menuButtonBGBG;
	
	private UILabel menuButtonLabel;
	
	/// <summary>
	/// While true, this stops Update from making the small marker, because the Menu button is
	/// hidden.
	/// </summary>
	private bool hideMenuOn;
	
	/// <summary>
	/// True only while the opening animation in FixedUpdate is running.
	/// </summary>
	private bool openMenuOn;
	
	/// <summary>
	/// Interpolation parameter for the opening animation. OnMenuButton resets it to 0, and each
	/// fixed step adds 0.08.
	/// </summary>
	private float timer;
	
	/// <summary>
	/// Caches scene objects by name and child path. Each lookup assumes the object exists, so a
	/// missing one throws here. The closing DeleteMailNoticeMarker call does nothing while no
	/// marker exists.
	/// </summary>
	public virtual void Awake()
	{
		panel = UnityEngine.GameObject.Find("Panel");
		messageController = ((MessageController)(UnityEngine.GameObject.Find("MessageController").GetComponent(typeof(MessageController))));
		soundEffectController = ((SoundEffectController)(UnityEngine.GameObject.Find("SoundEffectController").GetComponent(typeof(SoundEffectController))));
		menuButton = ((UnityEngine.GameObject)this.transform.FindChild("MenuButton").gameObject);
		menuButtonBGSprite = ((UISprite)this.transform.FindChild("MenuButton/Background").GetComponent("UISprite"));
		menuButtonBGBG = ((UISprite)this.transform.FindChild("MenuButton/BGBG").GetComponent("UISprite"));
		menuButtonLabel = ((UILabel)this.transform.FindChild("MenuButton/Label").GetComponent("UILabel"));
		hideMenuOn = false;
		openMenuOn = false;
		DeleteMailNoticeMarker();
	}
	
	/// <summary>
	/// Makes the small notice marker when all of these hold: the status is "Play", a notice flag is
	/// set, the Menu button is shown, and no marker exists.
	/// </summary>
	public virtual void Update()
	{
		System.Boolean isOn;
		isOn = true;
		// Unity's == treats a destroyed object as null, so after DeleteMailNoticeMarker the marker
		// is made again on a later frame if these conditions still hold.
		if (StaticVar.playStatus == "Play" && (StaticVar.allNoticeOn == isOn || StaticVar.noticeOn == isOn) && !hideMenuOn && mailNoticeMarker == null)
		{
			mailNoticeMarker = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(mailNoticeMarkerPrefab));
			mailNoticeMarker.transform.parent = this.transform;
			mailNoticeMarker.transform.localScale = new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1)));
			mailNoticeMarker.transform.localPosition = new UnityEngine.Vector3(((System.Single)(-160)), ((System.Single)(-345)), ((System.Single)(0)));
		}
	}
	
	/// <summary>
	/// Opens the menu in steps. Each button moves from the local origin to its slot and grows from
	/// 0.3 to full scale, both by linear interpolation on timer, which Vector3.Lerp clamps to 0..1.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (openMenuOn)
		{
			// Slots form rows at y 90, -20 and -130 with x at -130, 0 and 130, and the bottom row
			// uses only the two outer columns. For example, at timer 0.5 the settings button sits
			// at (-65, 45, 0) with scale 0.65.
			menuSetting.transform.localPosition = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(((System.Single)(0)), ((System.Single)(0)), ((System.Single)(0))), new UnityEngine.Vector3(((System.Single)(-130)), ((System.Single)(90)), ((System.Single)(0))), timer);
			menuSetting.transform.localScale = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(0.3f, 0.3f, 0.3f), new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1))), timer);
			menuCatapalt.transform.localPosition = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(((System.Single)(0)), ((System.Single)(0)), ((System.Single)(0))), new UnityEngine.Vector3(((System.Single)(0)), ((System.Single)(90)), ((System.Single)(0))), timer);
			menuCatapalt.transform.localScale = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(0.3f, 0.3f, 0.3f), new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1))), timer);
			menuShop.transform.localPosition = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(((System.Single)(0)), ((System.Single)(0)), ((System.Single)(0))), new UnityEngine.Vector3(((System.Single)(130)), ((System.Single)(90)), ((System.Single)(0))), timer);
			menuShop.transform.localScale = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(0.3f, 0.3f, 0.3f), new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1))), timer);
			menuAchievement.transform.localPosition = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(((System.Single)(0)), ((System.Single)(0)), ((System.Single)(0))), new UnityEngine.Vector3(((System.Single)(-130)), ((System.Single)(-20)), ((System.Single)(0))), timer);
			menuAchievement.transform.localScale = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(0.3f, 0.3f, 0.3f), new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1))), timer);
			menuPictureBook.transform.localPosition = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(((System.Single)(0)), ((System.Single)(0)), ((System.Single)(0))), new UnityEngine.Vector3(((System.Single)(0)), ((System.Single)(-20)), ((System.Single)(0))), timer);
			menuPictureBook.transform.localScale = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(0.3f, 0.3f, 0.3f), new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1))), timer);
			menuMail.transform.localPosition = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(((System.Single)(0)), ((System.Single)(0)), ((System.Single)(0))), new UnityEngine.Vector3(((System.Single)(130)), ((System.Single)(-20)), ((System.Single)(0))), timer);
			menuMail.transform.localScale = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(0.3f, 0.3f, 0.3f), new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1))), timer);
			menuRec.transform.localPosition = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(((System.Single)(0)), ((System.Single)(0)), ((System.Single)(0))), new UnityEngine.Vector3(((System.Single)(-130)), ((System.Single)(-130)), ((System.Single)(0))), timer);
			menuRec.transform.localScale = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(0.3f, 0.3f, 0.3f), new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1))), timer);
			menuWatchReplaysButton.transform.localPosition = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(((System.Single)(0)), ((System.Single)(0)), ((System.Single)(0))), new UnityEngine.Vector3(((System.Single)(130)), ((System.Single)(-130)), ((System.Single)(0))), timer);
			menuWatchReplaysButton.transform.localScale = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(0.3f, 0.3f, 0.3f), new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1))), timer);
			// Handled only in debug mode, matching OnMenuButton, which creates the title button
			// only then.
			if (StaticVar.debugOn)
			{
				menuGoTitle.transform.localPosition = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(((System.Single)(0)), ((System.Single)(0)), ((System.Single)(0))), new UnityEngine.Vector3(((System.Single)(-130)), ((System.Single)(-270)), ((System.Single)(0))), timer);
				menuGoTitle.transform.localScale = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(0.3f, 0.3f, 0.3f), new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1))), timer);
			}

			// Starting from 0, the lerps see 0, 0.08, ..., 0.96 over 13 fixed steps. After the
			// 13th step timer reaches 1.04 and the block below runs.
			timer += 0.08f;
			if (timer >= 1)
			{
				// Clearing the flag ends the animation, so the return button is made only once.
				// Positions and scales are then set to their exact end values, because the last
				// lerp used 0.96 rather than 1.
				openMenuOn = false;
				// The return button is placed straight below the grid at full scale, with no
				// animation.
				menuReturn = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(menuReturnPrefab));
				menuReturn.transform.parent = this.transform;
				menuReturn.transform.localScale = new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1)));
				menuReturn.transform.localPosition = new UnityEngine.Vector3(((System.Single)(0)), ((System.Single)(-320)), ((System.Single)(0)));
				menuSetting.transform.localPosition = new UnityEngine.Vector3(((System.Single)(-130)), ((System.Single)(90)), ((System.Single)(0)));
				menuSetting.transform.localScale = new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1)));
				menuCatapalt.transform.localPosition = new UnityEngine.Vector3(((System.Single)(0)), ((System.Single)(90)), ((System.Single)(0)));
				menuCatapalt.transform.localScale = new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1)));
				menuShop.transform.localPosition = new UnityEngine.Vector3(((System.Single)(130)), ((System.Single)(90)), ((System.Single)(0)));
				menuShop.transform.localScale = new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1)));
				menuAchievement.transform.localPosition = new UnityEngine.Vector3(((System.Single)(-130)), ((System.Single)(-20)), ((System.Single)(0)));
				menuAchievement.transform.localScale = new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1)));
				menuPictureBook.transform.localPosition = new UnityEngine.Vector3(((System.Single)(0)), ((System.Single)(-20)), ((System.Single)(0)));
				menuPictureBook.transform.localScale = new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1)));
				menuMail.transform.localPosition = new UnityEngine.Vector3(((System.Single)(130)), ((System.Single)(-20)), ((System.Single)(0)));
				menuMail.transform.localScale = new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1)));
				menuRec.transform.localPosition = new UnityEngine.Vector3(((System.Single)(-130)), ((System.Single)(-130)), ((System.Single)(0)));
				menuRec.transform.localScale = new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1)));
				menuWatchReplaysButton.transform.localPosition = new UnityEngine.Vector3(((System.Single)(130)), ((System.Single)(-130)), ((System.Single)(0)));
				menuWatchReplaysButton.transform.localScale = new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1)));
				if (StaticVar.debugOn)
				{
					menuGoTitle.transform.localPosition = new UnityEngine.Vector3(((System.Single)(-130)), ((System.Single)(-270)), ((System.Single)(0)));
					menuGoTitle.transform.localScale = new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1)));
				}
			}
		}
	}
	
	/// <summary>
	/// Restores the Menu button's collider, sprites and label. Clearing hideMenuOn lets Update make
	/// the notice marker again.
	/// </summary>
	public virtual void DispMenuButton()
	{
		hideMenuOn = false;
		((UnityEngine.Collider)menuButton.GetComponent(typeof(UnityEngine.Collider))).enabled = true;
		menuButtonBGSprite.spriteName = "button2";
		menuButtonBGBG.spriteName = "button2BG";
		menuButtonLabel.text = "Menu";
	}
	
	/// <summary>
	/// Makes the Menu button unclickable by disabling its collider and invisible by blanking its
	/// sprites and label, then removes the small marker. hideMenuOn keeps Update from making it
	/// again.
	/// </summary>
	public virtual void HideMenuButton()
	{
		hideMenuOn = true;
		((UnityEngine.Collider)menuButton.GetComponent(typeof(UnityEngine.Collider))).enabled = false;
		menuButtonBGSprite.spriteName = string.Empty;
		menuButtonBGBG.spriteName = string.Empty;
		menuButtonLabel.text = string.Empty;
		DeleteMailNoticeMarker();
	}
	
	/// <summary>
	/// Destroys the objects OnMenuButton created. The large notice marker goes with the mail
	/// button, since it is that button's child. Clearing openMenuOn stops FixedUpdate from touching
	/// destroyed buttons if the menu closes during the animation.
	/// </summary>
	public virtual void DeleteMenuProc()
	{
		UnityEngine.Object.Destroy(menuPictureBook);
		UnityEngine.Object.Destroy(menuAchievement);
		UnityEngine.Object.Destroy(menuGoTitle);
		UnityEngine.Object.Destroy(menuSetting);
		UnityEngine.Object.Destroy(menuCatapalt);
		UnityEngine.Object.Destroy(menuShop);
		UnityEngine.Object.Destroy(menuReturn);
		UnityEngine.Object.Destroy(menuMail);
		UnityEngine.Object.Destroy(menuRec);
		UnityEngine.Object.Destroy(menuWatchReplaysButton);
		UnityEngine.Object.Destroy(menuBG);
		openMenuOn = false;
	}
	
	/// <summary>
	/// Plays effect 5 through the SoundEffectController cached in Awake.
	/// </summary>
	public virtual void OnMenuPlaySound()
	{
		soundEffectController.PlaySoundEffect(5);
	}
	
	/// <summary>
	/// Acts only when the status is "Play", so presses while the menu is open are ignored. The
	/// status changes and the Menu button hides first. The background is then parented to the
	/// shared "Panel", while each button goes under this object at 0.3 scale at the local origin,
	/// ready for FixedUpdate to spread them out.
	/// </summary>
	public virtual void OnMenuButton()
	{
		System.Boolean isOn;
		isOn = true;
		if (StaticVar.playStatus == "Play")
		{
			StaticVar.playStatus = "Menu";
			HideMenuButton();
			menuBG = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(menuBGPrefab));
			menuBG.transform.parent = panel.transform;
			menuBG.transform.localPosition = new UnityEngine.Vector3(((System.Single)(0)), ((System.Single)(-84)), ((System.Single)(0)));
			menuBG.transform.localScale = new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1)));
			// Repeats the small-marker removal already done by HideMenuButton; it does nothing
			// when no marker exists.
			DeleteMailNoticeMarker();
			menuRec = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(menuRecPrefab));
			menuRec.transform.parent = this.transform;
			menuRec.transform.localScale = new UnityEngine.Vector3(0.3f, 0.3f, 0.3f);
			// For English, each button's plain label is blanked and its separate ENG child label
			// gets the text. Other languages keep the labels the prefab ships with.
			if (StaticVar.language == "ENG")
			{
				menuRecLabel = ((UILabel)menuRec.transform.Find("Label").GetComponent("UILabel"));
				menuRecLabelENG = ((UILabel)menuRec.transform.Find("LabelENG").GetComponent("UILabel"));
				menuRecLabel.text = string.Empty;
				menuRecLabelENG.text = "Recording\nSettings";
			}

			menuPictureBook = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(menuPictureBookPrefab));
			menuPictureBook.transform.parent = this.transform;
			menuPictureBook.transform.localScale = new UnityEngine.Vector3(0.3f, 0.3f, 0.3f);
			if (StaticVar.language == "ENG")
			{
				menuPictureBookLabel = ((UILabel)menuPictureBook.transform.Find("Label").GetComponent("UILabel"));
				menuPictureBookLabelENG = ((UILabel)menuPictureBook.transform.Find("LabelENG").GetComponent("UILabel"));
				menuPictureBookLabel.text = string.Empty;
				menuPictureBookLabelENG.text = "Picture Book";
			}

			menuAchievement = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(menuAchievementPrefab));
			menuAchievement.transform.parent = this.transform;
			menuAchievement.transform.localScale = new UnityEngine.Vector3(0.3f, 0.3f, 0.3f);
			if (StaticVar.language == "ENG")
			{
				menuAchievementLabel = ((UILabel)menuAchievement.transform.Find("Label").GetComponent("UILabel"));
				menuAchievementLabelENG = ((UILabel)menuAchievement.transform.Find("LabelENG").GetComponent("UILabel"));
				menuAchievementLabel.text = string.Empty;
				menuAchievementLabelENG.text = "Achievements";
			}

			menuSetting = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(menuSettingPrefab));
			menuSetting.transform.parent = this.transform;
			menuSetting.transform.localScale = new UnityEngine.Vector3(0.3f, 0.3f, 0.3f);
			if (StaticVar.language == "ENG")
			{
				menuSettingLabel = ((UILabel)menuSetting.transform.Find("Label").GetComponent("UILabel"));
				menuSettingLabelENG = ((UILabel)menuSetting.transform.Find("LabelENG").GetComponent("UILabel"));
				menuSettingLabel.text = string.Empty;
				menuSettingLabelENG.text = "Configuration";
			}

			menuCatapalt = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(menuCatapaltPrefab));
			menuCatapalt.transform.parent = this.transform;
			menuCatapalt.transform.localScale = new UnityEngine.Vector3(0.3f, 0.3f, 0.3f);
			if (StaticVar.language == "ENG")
			{
				menuCatapaltButtonLabel = ((UILabel)menuCatapalt.transform.Find("Label").GetComponent("UILabel"));
				menuCatapaltButtonLabelENG = ((UILabel)menuCatapalt.transform.Find("LabelENG").GetComponent("UILabel"));
				menuCatapaltButtonLabel.text = string.Empty;
				menuCatapaltButtonLabelENG.text = "Catapult\nSetting";
			}

			menuShop = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(menuShopPrefab));
			menuShop.transform.parent = this.transform;
			menuShop.transform.localScale = new UnityEngine.Vector3(0.3f, 0.3f, 0.3f);
			if (StaticVar.language == "ENG")
			{
				menuShopLabel = ((UILabel)menuShop.transform.Find("Label").GetComponent("UILabel"));
				menuShopLabelENG = ((UILabel)menuShop.transform.Find("LabelENG").GetComponent("UILabel"));
				menuShopLabel.text = string.Empty;
				menuShopLabelENG.text = "Shop";
			}

			menuWatchReplaysButton = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(menuWatchReplaysButtonPrefab));
			menuWatchReplaysButton.transform.parent = this.transform;
			menuWatchReplaysButton.transform.localScale = new UnityEngine.Vector3(0.3f, 0.3f, 0.3f);
			if (StaticVar.language == "ENG")
			{
				menuWatchReplaysButtonLabel = ((UILabel)menuWatchReplaysButton.transform.Find("Label").GetComponent("UILabel"));
				menuWatchReplaysButtonLabelENG = ((UILabel)menuWatchReplaysButton.transform.Find("LabelENG").GetComponent("UILabel"));
				menuWatchReplaysButtonLabel.text = string.Empty;
				menuWatchReplaysButtonLabelENG.text = "Everyplay";
			}

			menuMail = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(menuMailPrefab));
			menuMail.transform.parent = this.transform;
			menuMail.transform.localScale = new UnityEngine.Vector3(0.3f, 0.3f, 0.3f);
			if (StaticVar.language == "ENG")
			{
				menuMailLabel = ((UILabel)menuMail.transform.Find("Label").GetComponent("UILabel"));
				menuMailLabelENG = ((UILabel)menuMail.transform.Find("LabelENG").GetComponent("UILabel"));
				menuMailLabel.text = string.Empty;
				menuMailLabelENG.text = "Message";
			}

			// Looked up in every language, because the notice handling below and NoNoticeMessage
			// both use it.
			menuMailIconSprite = ((UISprite)menuMail.transform.Find("Sprite").GetComponent("UISprite"));
			// With a notice pending, the mail icon is blanked and the large marker is put at the
			// mail button's centre as its child, so it moves and scales with that button during
			// the animation.
			if (StaticVar.allNoticeOn == isOn || StaticVar.noticeOn == isOn)
			{
				menuMailIconSprite.spriteName = string.Empty;
				largeMailNoticeMarker = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(largeMailNoticeMarkerPrefab));
				largeMailNoticeMarker.transform.parent = menuMail.transform;
				largeMailNoticeMarker.transform.localScale = new UnityEngine.Vector3(((System.Single)(1)), ((System.Single)(1)), ((System.Single)(1)));
				largeMailNoticeMarker.transform.localPosition = new UnityEngine.Vector3(((System.Single)(0)), ((System.Single)(0)), ((System.Single)(0)));
			}
			
			if (StaticVar.debugOn)
			{
				menuGoTitle = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(menuGoTitlePrefab));
				menuGoTitle.transform.parent = this.transform;
				menuGoTitle.transform.localScale = new UnityEngine.Vector3(0.3f, 0.3f, 0.3f);
			}

			// Reset and set last, after every button exists, because FixedUpdate reads all of them
			// as soon as openMenuOn is true.
			timer = 0;
			openMenuOn = true;
			// When chargesOn is 0, an ad banner is removed through a message to
			// ApplicationController, which is ignored if nothing handles it, and the item banner
			// is shown instead. ReturnOn swaps them back.
			if (StaticVar.chargesOn == 0)
			{
				UnityEngine.GameObject.Find("ApplicationController").gameObject.SendMessage("DeleteNendAdBanner", UnityEngine.SendMessageOptions.DontRequireReceiver);
				messageController.DispItemBanner();
			}
		}
	}
	
	/// <summary>
	/// The status goes back to "Play" only after the menu objects are gone and the button is
	/// restored. From then on, Update may make the small marker again.
	/// </summary>
	public virtual void ReturnOn()
	{
		UnityEngine.GameObject.Find("BGMController").gameObject.SendMessage("PlayStart", UnityEngine.SendMessageOptions.DontRequireReceiver);
		DeleteMenuProc();
		DispMenuButton();
		if (StaticVar.chargesOn == 0)
		{
			messageController.DeleteItemBanner();
			UnityEngine.GameObject.Find("ApplicationController").gameObject.SendMessage("DispNendAdBanner", UnityEngine.SendMessageOptions.DontRequireReceiver);
		}

		StaticVar.playStatus = "Play";
	}
	
	/// <summary>
	/// Destroy takes effect at the end of the frame. The field keeps its reference, but Unity's ==
	/// then reports it as null, which is what Update checks.
	/// </summary>
	public virtual void DeleteMailNoticeMarker()
	{
		if (mailNoticeMarker != null)
		{
			UnityEngine.Object.Destroy(mailNoticeMarker);
		}
	}
	
	/// <summary>
	/// Clears the notice display on the open menu by restoring the mail icon and removing the large
	/// marker. Both null checks let it run when the menu has never been opened. The small marker is
	/// not touched here.
	/// </summary>
	public virtual void NoNoticeMessage()
	{
		if (menuMailIconSprite != null)
		{
			menuMailIconSprite.spriteName = "menu_icon_mail";
		}

		if (largeMailNoticeMarker != null)
		{
			UnityEngine.Object.Destroy(largeMailNoticeMarker);
		}
	}
	
	public virtual void Main()
	{
	}
}
