/*
 * Runs a catapult settings panel whose choices live in static StaticVar fields and are mirrored to
 * PlayerPrefs. Awake caches child widgets by fixed hierarchy paths, fills the English texts when
 * the language is "ENG", paints the current turn direction and speed, and spawns a close button
 * plus, when a laser sight is owned, an equip button. The turn handlers switch
 * StaticVar.turnCatapalt between 0 and 1, and the speed handlers set StaticVar.catapaltSpeed to
 * 1..5; each change is saved before the widgets are repainted. Closing and the speed handlers act
 * only while playStatus is "CatapaltMenu", and closing sets it to "Menu" and destroys the panel.
 */
using UnityEngine;

[System.Serializable]
public class CatapaltContainer : MonoBehaviour
{
	/// <summary>
	/// Prefabs assigned in the Inspector. Awake always instantiates the close button, instantiates
	/// the equip button only when a sight is owned, and EquipLaserSight instantiates the icon.
	/// </summary>
	public GameObject					laserSightIconPrefab = null;
	public GameObject					equipButtonPrefab = null;
	public GameObject					closeButtonPrefab = null;
	
	/// <summary>
	/// Each turn choice is a button sprite plus a background sprite. The selected pair is tinted
	/// green with an opaque background, and the other pair is grey with a fully transparent
	/// background.
	/// </summary>
	private UISprite					normalButton = null;
	private UISprite					normalButtonBG = null;
	private UISprite					reversalButton = null;
	private UISprite					reversalButtonBG = null;
	private GameObject					laserSightIcon = null;
	private GameObject					equipButton = null;
	private GameObject					closeButton = null;
	/// <summary>
	/// Five speed markers; SetSpeedSprite enlarges the one that matches StaticVar.catapaltSpeed.
	/// </summary>
	private UIWidget					speed1Widget = null;
	private UIWidget					speed2Widget = null;
	private UIWidget					speed3Widget = null;
	private UIWidget					speed4Widget = null;
	private UIWidget					speed5Widget = null;
	
	/// <summary>
	/// Texts come in pairs. In English mode the plain label is blanked and its ENG partner is
	/// filled in.
	/// </summary>
	private UILabel						titleLabel = null;
	private UILabel						titleLabelENG = null;
	private UILabel						turnTitleLabel = null;
	private UILabel						turnTitleLabelENG = null;
	private UILabel						turnNormalLabel = null;
	private UILabel						turnNormalLabelENG = null;
	private UILabel						turnReversalLabel = null;
	private UILabel						turnReversalLabelENG = null;
	private UILabel						speedLabel = null;
	private UILabel						speedLabelENG = null;
	private UILabel						lowSpeedLabel = null;
	private UILabel						lowSpeedLabelENG = null;
	private UILabel						highSpeedLabel = null;
	private UILabel						highSpeedLabelENG = null;
	private UILabel						laserSightLabel = null;
	private UILabel						laserSightLabelENG = null;
	private UILabel						laserSightMessageLabel = null;
	private UILabel						laserSightMessageLabelENG = null;

	public virtual void Awake()
	{
		// FindChild returns null for a path that does not exist, and the GetComponent call then
		// throws, so these paths must match the panel hierarchy exactly.
		normalButton = (UISprite)transform.FindChild("TurnContainer/NormalButton").GetComponent("UISprite");
		normalButtonBG = (UISprite)transform.FindChild("TurnContainer/NormalButtonBG").GetComponent("UISprite");
		reversalButton = (UISprite)transform.FindChild("TurnContainer/ReversalButton").GetComponent("UISprite");
		reversalButtonBG = (UISprite)transform.FindChild("TurnContainer/ReversalButtonBG").GetComponent("UISprite");
		
		laserSightMessageLabel = (UILabel)transform.FindChild("LaserSight/MessageLabel").GetComponent("UILabel");
		laserSightMessageLabelENG = (UILabel)transform.FindChild("LaserSight/MessageLabelENG").GetComponent("UILabel");
		titleLabel = (UILabel)transform.FindChild("Title").GetComponent("UILabel");
		titleLabelENG = (UILabel)transform.FindChild("TitleENG").GetComponent("UILabel");
		turnTitleLabel = (UILabel)transform.FindChild("TurnContainer/Label").GetComponent("UILabel");
		turnTitleLabelENG = (UILabel)transform.FindChild("TurnContainer/LabelENG").GetComponent("UILabel");
		turnNormalLabel = (UILabel)transform.FindChild("TurnContainer/NormalLabel").GetComponent("UILabel");
		turnNormalLabelENG = (UILabel)transform.FindChild("TurnContainer/NormalLabelENG").GetComponent("UILabel");
		turnReversalLabel = (UILabel)transform.FindChild("TurnContainer/ReversalLabel").GetComponent("UILabel");
		turnReversalLabelENG = (UILabel)transform.FindChild("TurnContainer/ReversalLabelENG").GetComponent("UILabel");
		speedLabel = (UILabel)transform.FindChild("SpeedContainer/SpeedLabel").GetComponent("UILabel");
		speedLabelENG = (UILabel)transform.FindChild("SpeedContainer/SpeedLabelENG").GetComponent("UILabel");
		lowSpeedLabel = (UILabel)transform.FindChild("SpeedContainer/LowSpeedLabel").GetComponent("UILabel");
		lowSpeedLabelENG = (UILabel)transform.FindChild("SpeedContainer/LowSpeedLabelENG").GetComponent("UILabel");
		highSpeedLabel = (UILabel)transform.FindChild("SpeedContainer/HighSpeedLabel").GetComponent("UILabel");
		highSpeedLabelENG = (UILabel)transform.FindChild("SpeedContainer/HighSpeedLabelENG").GetComponent("UILabel");
		laserSightLabel = (UILabel)transform.FindChild("LaserSight/LaserSightLabel").GetComponent("UILabel");
		laserSightLabelENG = (UILabel)transform.FindChild("LaserSight/LaserSightLabelENG").GetComponent("UILabel");
		
		// Any language other than "ENG" leaves the scene texts untouched.
		if(StaticVar.language == "ENG"){
			titleLabel.text = string.Empty;
			turnTitleLabel.text = string.Empty;
			turnNormalLabel.text = string.Empty;
			turnReversalLabel.text = string.Empty;
			speedLabel.text = string.Empty;
			lowSpeedLabel.text = string.Empty;
			highSpeedLabel.text = string.Empty;
			laserSightLabel.text = string.Empty;
			laserSightMessageLabel.text = string.Empty;
			

			
			titleLabelENG.text = "Catapult Setting";
			turnTitleLabelENG.text = "Rotation of the left and right";
			turnNormalLabelENG.text = "Normal";
			turnReversalLabelENG.text = "Reversal";
			speedLabelENG.text = "Adjust horizontal movement velocity";
			lowSpeedLabelENG.text = "Slower";
			highSpeedLabelENG.text = "Faster";
			laserSightLabelENG.text = "Laser Sight Setting";
			laserSightMessageLabelENG.text = string.Empty;
			
		}
		
		
		// Any nonzero value is painted as reversal here, while OnNormalButton reacts only to
		// exactly 1.
		if(StaticVar.turnCatapalt == 0){
			normalButton.color = new Color32(180,255,190,255);
			normalButtonBG.color = new Color32(66,242
				,89,255);
			reversalButton.color = new Color32(219,219,219,255);
			reversalButtonBG.color = new Color32(255,255,255,0);
		}else{
			normalButton.color = new Color32(219,219,219,255);
			normalButtonBG.color = new Color32(255,255,255,0);
			reversalButton.color = new Color32(180,255,190,255);
			reversalButtonBG.color = new Color32(66,242,89,255);
		}

		// These must be cached before the SetSpeedSprite call below, because it dereferences all
		// five.
		speed1Widget = (UIWidget)transform.FindChild("SpeedContainer/Speed1").GetComponent("UIWidget");
		speed2Widget = (UIWidget)transform.FindChild("SpeedContainer/Speed2").GetComponent("UIWidget");
		speed3Widget = (UIWidget)transform.FindChild("SpeedContainer/Speed3").GetComponent("UIWidget");
		speed4Widget = (UIWidget)transform.FindChild("SpeedContainer/Speed4").GetComponent("UIWidget");
		speed5Widget = (UIWidget)transform.FindChild("SpeedContainer/Speed5").GetComponent("UIWidget");

		// Parented under the panel with unit scale, so it follows the panel's transform and is
		// destroyed along with it.
		closeButton = (GameObject)GameObject.Instantiate(closeButtonPrefab);
		closeButton.transform.parent = transform;
		closeButton.transform.localScale = new Vector3(1,1,1);
		closeButton.transform.localPosition = new Vector3(0,-302,0);
		
		SetSpeedSprite();
		
		// Both message labels are cleared first, so only the branch below decides which one shows
		// text.
		laserSightMessageLabel.text = string.Empty;
		laserSightMessageLabelENG.text = string.Empty;
		// Values 1 and 2 both mean the sight is owned, and 2 also means it is equipped, which is
		// handled after this block. Any other value means the sight is not owned.
		if(StaticVar.laserSight == 1 || StaticVar.laserSight == 2){
			equipButton = (GameObject)GameObject.Instantiate(equipButtonPrefab);
			equipButton.transform.parent = transform;
			equipButton.transform.localScale = new Vector3(1,1,1);
			equipButton.transform.localPosition = new Vector3(53,-180,0);
		}else{
			// Only "JPN" uses the Japanese label. Every other language, not just "ENG", gets the
			// English message.
			if(StaticVar.language == "JPN")laserSightMessageLabel.text = "持っていません";
			else laserSightMessageLabelENG.text = "Do not have";
		}
		if(StaticVar.laserSight == 2) EquipLaserSight();
	}

	/// <summary>
	/// Resets all five markers to 30x30 so a previous selection does not stay enlarged, then grows
	/// the current one to 45x45. For example, speed 3 leaves markers 1, 2, 4 and 5 at 30 and marker
	/// 3 at 45. A speed outside 1..5 leaves all of them at 30.
	/// </summary>
	public virtual void SetSpeedSprite()
	{
		speed1Widget.width = 30;
		speed1Widget.height = 30;
		speed2Widget.width = 30;
		speed2Widget.height = 30;
		speed3Widget.width = 30;
		speed3Widget.height = 30;
		speed4Widget.width = 30;
		speed4Widget.height = 30;
		speed5Widget.width = 30;
		speed5Widget.height = 30;
		
		switch(StaticVar.catapaltSpeed){
			case 1:
				speed1Widget.width = 45;
				speed1Widget.height = 45;
				break;
			case 2:
				speed2Widget.width = 45;
				speed2Widget.height = 45;
				break;
			case 3:
				speed3Widget.width = 45;
				speed3Widget.height = 45;
				break;
			case 4:
				speed4Widget.width = 45;
				speed4Widget.height = 45;
				break;
			case 5:
				speed5Widget.width = 45;
				speed5Widget.height = 45;
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// Ignored unless playStatus is "CatapaltMenu". It sets "Menu" and then destroys the whole
	/// panel, including the buttons and icon parented to it.
	/// </summary>
	public virtual void OnCloseButton()
	{
		if(StaticVar.playStatus == "CatapaltMenu"){
			StaticVar.playStatus = "Menu";
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Acts only when the stored value is exactly 1. It stores 0, persists it and then swaps the
	/// tints. Unlike the speed handlers, it does not check playStatus.
	/// </summary>
	public virtual void OnNormalButton()
	{
		if(StaticVar.turnCatapalt == 1){
			StaticVar.turnCatapalt = 0;
			SaveTurnCatapalt();
			normalButton.color = new Color32(180,255,190,255);
			normalButtonBG.color = new Color32(66,242,89,255);
			reversalButton.color = new Color32(219,219,219,255);
			reversalButtonBG.color = new Color32(255,255,255,0);
		}
	}

	/// <summary>
	/// Writes the direction under the "TurnCatapalt" key and flushes PlayerPrefs immediately.
	/// </summary>
	public virtual void SaveTurnCatapalt()
	{
		PlayerPrefs.SetInt("TurnCatapalt", StaticVar.turnCatapalt);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Mirror of OnNormalButton: acts only when the stored value is exactly 0 and switches it to 1.
	/// </summary>
	public virtual void OnReversalButton()
	{
		if(StaticVar.turnCatapalt == 0){
			StaticVar.turnCatapalt = 1;
			SaveTurnCatapalt();
			normalButton.color = new Color32(219,219,219,255);
			normalButtonBG.color = new Color32(255,255,255,0);
			reversalButton.color = new Color32(180,255,190,255);
			reversalButtonBG.color = new Color32(66,242,89,255);
		}
	}
	
	/// <summary>
	/// Each OnSpeedN skips the save and repaint when that speed is already selected or when the
	/// menu is not the active status.
	/// </summary>
	public virtual void OnSpeed1()
	{
		if(StaticVar.playStatus == "CatapaltMenu" && StaticVar.catapaltSpeed != 1){
			StaticVar.catapaltSpeed = 1;
			SetSpeedProc();
		}
	}

	public virtual void OnSpeed2()
	{
		if(StaticVar.playStatus == "CatapaltMenu" && StaticVar.catapaltSpeed != 2){
			StaticVar.catapaltSpeed = 2;
			SetSpeedProc();
		}
	}

	public virtual void OnSpeed3()
	{
		if(StaticVar.playStatus == "CatapaltMenu" && StaticVar.catapaltSpeed != 3){
			StaticVar.catapaltSpeed = 3;
			SetSpeedProc();
		}
	}

	public virtual void OnSpeed4()
	{
		if(StaticVar.playStatus == "CatapaltMenu" && StaticVar.catapaltSpeed != 4){
			StaticVar.catapaltSpeed = 4;
			SetSpeedProc();
		}
	}

	public virtual void OnSpeed5()
	{
		if(StaticVar.playStatus == "CatapaltMenu" && StaticVar.catapaltSpeed != 5){
			StaticVar.catapaltSpeed = 5;
			SetSpeedProc();
		}
	}
	
	/// <summary>
	/// Persists under "CatapaltSpeed" and flushes before repainting, so the saved value and the
	/// enlarged marker agree.
	/// </summary>
	public virtual void SetSpeedProc()
	{
		PlayerPrefs.SetInt("CatapaltSpeed", StaticVar.catapaltSpeed);
		PlayerPrefs.Save();
		SetSpeedSprite();
	}

	/// <summary>
	/// The null check keeps repeated calls from creating more than one icon. The icon is placed in
	/// panel-local space left of the equip button's position.
	/// </summary>
	public virtual void EquipLaserSight()
	{
		if(laserSightIcon == null){
			laserSightIcon = (GameObject)GameObject.Instantiate (laserSightIconPrefab);
			laserSightIcon.transform.parent = transform;
			laserSightIcon.transform.localScale = new Vector3(1,1,1);
			laserSightIcon.transform.localPosition = new Vector3(-82,-182,0);
		}
		
	}
	
	/// <summary>
	/// After destruction completes, Unity's object equality makes the field compare equal to null,
	/// which lets EquipLaserSight create a new icon.
	/// </summary>
	public virtual void RemoveLaserSight()
	{
		Destroy (laserSightIcon);
		
	}
	
}
