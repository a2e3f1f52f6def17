/// <summary>
/// Shows a paged robot catalogue under this object. Each of six pages puts up to four robot models
/// into the world and fills matching name labels, and a panel press opens a detail page with a
/// description of that robot. Awake caches the UI labels, sprites and panel buttons by child path
/// and must run before Start, which draws page 1; the arrow handlers change pageNo and then call
/// DispPanel and DispRobo to rebuild the slots. Each slot reads the shared StaticVar.roboInfo entry
/// for its robot number, computed as (pageNo - 1) * 4 + slot, and StaticVar.language decides
/// whether the Japanese or the ENG label of each pair gets text. DispDetailPage and OnDetailPage
/// open and close the detail view by swapping the page contents and the close and arrow buttons,
/// and OnCloseButton tears the whole book down.
/// </summary>
[System.Serializable]
public class RoboPictureBook : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Model prefabs assigned in the Inspector. The number or letter in a field name does not match
	/// a catalogue number: slot 2 on page 1 uses robo9Prefab and slot 4 uses roboFPrefab. DispRobo
	/// and DispDetailPage repeat the same prefab-to-number mapping, so a change in one place has to
	/// be made in the other.
	/// </summary>
	public UnityEngine.GameObject robo1Prefab;
	public UnityEngine.GameObject robo2Prefab;
	public UnityEngine.GameObject robo3Prefab;
	public UnityEngine.GameObject robo4Prefab;
	public UnityEngine.GameObject robo8Prefab;
	public UnityEngine.GameObject robo9Prefab;
	public UnityEngine.GameObject roboAPrefab;
	public UnityEngine.GameObject roboBPrefab;
	public UnityEngine.GameObject roboBbottomPrefab;
	public UnityEngine.GameObject roboBmiddlePrefab;
	public UnityEngine.GameObject roboBtopPrefab;
	public UnityEngine.GameObject roboCPrefab;
	public UnityEngine.GameObject roboDPrefab;
	public UnityEngine.GameObject roboEPrefab;
	public UnityEngine.GameObject roboFPrefab;
	public UnityEngine.GameObject roboGPrefab;
	public UnityEngine.GameObject roboHPrefab;
	public UnityEngine.GameObject roboiPrefab;
	public UnityEngine.GameObject roboSheepPrefab;
	public UnityEngine.GameObject roboMoguPrefab;
	public UnityEngine.GameObject roboTanukiPrefab;
	public UnityEngine.GameObject roboLastBossPrefab;
	/// <summary>
	/// Prefabs for the UI pieces this script creates at run time. Each instance is parented to this
	/// transform, so destroying this object also removes them.
	/// </summary>
	public UnityEngine.GameObject newLabelPrefab;
	public UnityEngine.GameObject detailPagePrefab;
	public UnityEngine.GameObject closeButtonPrefab;
	public UnityEngine.GameObject rightButtonPrefab;
	public UnityEngine.GameObject leftButtonPrefab;
	/// <summary>
	/// Instances of the robots currently on the page, held per slot rather than per robot. DispRobo
	/// fills them with whichever prefab the page needs. They are created with world positions and
	/// no parent, so DestroyDispRobo must remove them explicitly; destroying this object does not
	/// take them with it.
	/// </summary>
	private UnityEngine.GameObject robo1;
	private UnityEngine.GameObject robo2;
	private UnityEngine.GameObject robo3;
	private UnityEngine.GameObject robo4;
	/// <summary>
	/// Marker instances created by DispNewLabel for slots whose robot has roboInfo value 1.
	/// DestroyNewLabel clears them on every page redraw and before the detail page opens.
	/// </summary>
	private UnityEngine.GameObject newLabel1;
	private UnityEngine.GameObject newLabel2;
	private UnityEngine.GameObject newLabel3;
	private UnityEngine.GameObject newLabel4;
	/// <summary>
	/// The detail page instance, its name and description labels and its robot model, all created
	/// by DispDetailPage. Their existence marks the detail view as open until OnDetailPage or
	/// OnCloseButton destroys them.
	/// </summary>
	private UnityEngine.GameObject detailPage;
	/// <summary>
	/// Each button is created only when its field reports null. A destroyed instance compares equal
	/// to null through Unity's overloaded equality, so the Disp*Button methods can create it again
	/// after a Delete*Button call.
	/// </summary>
	private UnityEngine.GameObject closeButton;
	private UnityEngine.GameObject rightButton;
	private UnityEngine.GameObject leftButton;
	/// <summary>
	/// Last catalogue number pressed, written by the OnRoboPanelButton handlers; for example, page
	/// 3 slot 2 gives (3 - 1) * 4 + 2 = 10.
	/// </summary>
	private int roboNo;
	/// <summary>
	/// PlayerPrefs key built from the robot number, such as "RoboInfo7", in DispDetailPage.
	/// </summary>
	private string key;
	/// <summary>
	/// Current page, 1 through pageNoMax. Every handler derives catalogue numbers and button
	/// visibility from it.
	/// </summary>
	private int pageNo;
	/// <summary>
	/// Number of pages, set to 6 in the constructor. With four slots a page, only the last page is
	/// partly used: it shows numbers 21 and 22 and blanks slots 3 and 4.
	/// </summary>
	private int pageNoMax;
	private UnityEngine.GameObject detailRobo;
	/// <summary>
	/// Title label pair: Awake clears both and writes text into only the one that matches
	/// StaticVar.language. The other labels ending in ENG follow the same pattern.
	/// </summary>
	private UILabel titleLabel;
	private UILabel titleLabelENG;
	private UILabel pageLabel;
	/// <summary>
	/// Per-slot "No." captions. Start writes No.1 to No.4, and DispPanel rewrites them for every
	/// later page.
	/// </summary>
	private UILabel roboPanelNoLabel1;
	private UILabel roboPanelNoLabel2;
	private UILabel roboPanelNoLabel3;
	private UILabel roboPanelNoLabel4;
	private UILabel roboNameLabel1;
	private UILabel roboNameLabel2;
	private UILabel roboNameLabel3;
	private UILabel roboNameLabel4;
	private UILabel roboNameLabel1ENG;
	private UILabel roboNameLabel2ENG;
	private UILabel roboNameLabel3ENG;
	private UILabel roboNameLabel4ENG;
	/// <summary>
	/// Background and button sprites exist only for slots 2 to 4, because only slots 3 and 4 are
	/// ever blanked and only slot 2 has a sprite reset. Slot 1 keeps the sprites it has in the
	/// scene.
	/// </summary>
	private UISprite roboPanelBGSprite2;
	private UISprite roboPanelBGSprite3;
	private UISprite roboPanelBGSprite4;
	private UISprite roboPanelButtonSprite2;
	private UISprite roboPanelButtonSprite3;
	private UISprite roboPanelButtonSprite4;
	private UISprite roboPanelNoBGSprite2;
	private UISprite roboPanelNoBGSprite3;
	private UISprite roboPanelNoBGSprite4;
	/// <summary>
	/// Panel button objects whose Collider components are toggled to block or allow presses: all
	/// four are off while the detail page is open, and slots 3 and 4 are off on the last page.
	/// </summary>
	private UnityEngine.GameObject roboPanelButton1;
	private UnityEngine.GameObject roboPanelButton2;
	private UnityEngine.GameObject roboPanelButton3;
	private UnityEngine.GameObject roboPanelButton4;
	private UILabel detailRoboName;
	private UILabel detailRoboNameENG;
	private UILabel detailLabel;
	private UILabel detailLabelENG;
	/// <summary>
	/// True when the loaded scene is named "GamePlay". Every Instantiate call picks one of two z
	/// positions from it, such as -6.1 instead of -7 for the upper row of the list.
	/// </summary>
	private bool gamePlayOn;
	/// <summary>
	/// Sets the page count. The value lives in the constructor rather than in a field initializer,
	/// but both run before Awake.
	/// </summary>
	public RoboPictureBook() => pageNoMax = 6;
	public virtual void Awake() {
		// Decided once, here. If the scene changes while this object survives, the flag is not
		// refreshed.
		if (UnityEngine.Application.loadedLevelName == "GamePlay") gamePlayOn = true; else gamePlayOn = false;
		// The close button is created in Awake, before any lookups, so it exists even if a lookup
		// below throws because a child path is missing.
		DispCloseButton();
		// FindChild takes a slash-separated path relative to this transform; a missing child makes
		// the .gameObject access throw, so the prefab hierarchy must keep these names.
		pageLabel = (UILabel)transform.FindChild("Page").gameObject.GetComponent("UILabel");
		roboPanelNoLabel1 = (UILabel)transform.FindChild("RoboPanel1/NoLabel").gameObject.GetComponent("UILabel");
		roboPanelNoLabel2 = (UILabel)transform.FindChild("RoboPanel2/NoLabel").gameObject.GetComponent("UILabel");
		roboPanelNoLabel3 = (UILabel)transform.FindChild("RoboPanel3/NoLabel").gameObject.GetComponent("UILabel");
		roboPanelNoLabel4 = (UILabel)transform.FindChild("RoboPanel4/NoLabel").gameObject.GetComponent("UILabel");
		roboPanelBGSprite2 = (UISprite)transform.FindChild("RoboPanel2/RoboPanelBG").gameObject.GetComponent("UISprite");
		roboPanelBGSprite3 = (UISprite)transform.FindChild("RoboPanel3/RoboPanelBG").gameObject.GetComponent("UISprite");
		roboPanelBGSprite4 = (UISprite)transform.FindChild("RoboPanel4/RoboPanelBG").gameObject.GetComponent("UISprite");
		roboPanelButtonSprite2 = (UISprite)transform.FindChild("RoboPanel2/RoboPanelButton").gameObject.GetComponent("UISprite");
		roboPanelButtonSprite3 = (UISprite)transform.FindChild("RoboPanel3/RoboPanelButton").gameObject.GetComponent("UISprite");
		roboPanelButtonSprite4 = (UISprite)transform.FindChild("RoboPanel4/RoboPanelButton").gameObject.GetComponent("UISprite");
		roboPanelNoBGSprite2 = (UISprite)transform.FindChild("RoboPanel2/NoBG").gameObject.GetComponent("UISprite");
		roboPanelNoBGSprite3 = (UISprite)transform.FindChild("RoboPanel3/NoBG").gameObject.GetComponent("UISprite");
		roboPanelNoBGSprite4 = (UISprite)transform.FindChild("RoboPanel4/NoBG").gameObject.GetComponent("UISprite");
		// Only the GameObjects are kept for the panel buttons, because later code fetches their
		// Collider each time it toggles them.
		roboPanelButton1 = transform.FindChild("RoboPanel1/RoboPanelButton").gameObject;
		roboPanelButton2 = transform.FindChild("RoboPanel2/RoboPanelButton").gameObject;
		roboPanelButton3 = transform.FindChild("RoboPanel3/RoboPanelButton").gameObject;
		roboPanelButton4 = transform.FindChild("RoboPanel4/RoboPanelButton").gameObject;
		roboNameLabel1 = (UILabel)transform.FindChild("RoboPanel1/NameLabel").gameObject.GetComponent("UILabel");
		roboNameLabel2 = (UILabel)transform.FindChild("RoboPanel2/NameLabel").gameObject.GetComponent("UILabel");
		roboNameLabel3 = (UILabel)transform.FindChild("RoboPanel3/NameLabel").gameObject.GetComponent("UILabel");
		roboNameLabel4 = (UILabel)transform.FindChild("RoboPanel4/NameLabel").gameObject.GetComponent("UILabel");
		roboNameLabel1ENG = (UILabel)transform.FindChild("RoboPanel1/NameLabelENG").gameObject.GetComponent("UILabel");
		roboNameLabel2ENG = (UILabel)transform.FindChild("RoboPanel2/NameLabelENG").gameObject.GetComponent("UILabel");
		roboNameLabel3ENG = (UILabel)transform.FindChild("RoboPanel3/NameLabelENG").gameObject.GetComponent("UILabel");
		roboNameLabel4ENG = (UILabel)transform.FindChild("RoboPanel4/NameLabelENG").gameObject.GetComponent("UILabel");
		titleLabel = (UILabel)transform.FindChild("Title/Title").gameObject.GetComponent("UILabel");
		titleLabelENG = (UILabel)transform.FindChild("Title/TitleENG").gameObject.GetComponent("UILabel");
		// Both labels are emptied first, so only the label for the active language shows text; any
		// language value other than "JPN" falls through to English.
		titleLabel.text = string.Empty;
		titleLabelENG.text = string.Empty;
		if (StaticVar.language == "JPN") titleLabel.text = "ロボ図鑑"; else titleLabelENG.text = "Picture Book";
	}
	/// <summary>
	/// Runs after Awake, which this method depends on for pageLabel and the No labels. The book
	/// always opens on page 1.
	/// </summary>
	public virtual void Start() {
		pageNo = 1;
		// The empty string forces string concatenation, giving "1/6" for page 1 of 6.
		pageLabel.text = string.Empty + pageNo + "/" + pageNoMax;
		roboPanelNoLabel1.text = "No.1";
		roboPanelNoLabel2.text = "No.2";
		roboPanelNoLabel3.text = "No.3";
		roboPanelNoLabel4.text = "No.4";
		// DispPanel is not called here: page 1 relies on the scene's own panel sprites and the No
		// texts just written. Only the right arrow is shown, since page 1 has no previous page.
		DispRobo();
		DispRightButton();
	}
	/// <summary>
	/// Creates the close button once and places it under this object at local (0, -302).
	/// DispDetailPage destroys it, and OnDetailPage calls this again to bring it back.
	/// </summary>
	public virtual void DispCloseButton() {
		if (closeButton == null) {
			closeButton = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(closeButtonPrefab);
			closeButton.transform.parent = transform;
			closeButton.transform.localScale = new UnityEngine.Vector3((float)1, (float)1, (float)1);
			closeButton.transform.localPosition = new UnityEngine.Vector3((float)0, (float)(-302), (float)0);
		}
	}
	/// <summary>
	/// Right arrow at local (140, -255). It is created only when none exists, so repeated calls
	/// from OnLeftButton and OnDetailPage do not stack copies.
	/// </summary>
	public virtual void DispRightButton() {
		if (rightButton == null) {
			rightButton = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(rightButtonPrefab);
			rightButton.transform.parent = transform;
			rightButton.transform.localScale = new UnityEngine.Vector3((float)1, (float)1, (float)1);
			rightButton.transform.localPosition = new UnityEngine.Vector3((float)140, (float)(-255), (float)0);
		}
	}
	/// <summary>
	/// Destroy only queues the removal; the field keeps its reference until Unity reports it as
	/// null.
	/// </summary>
	public virtual void DeleteRightButton() {if (rightButton != null) UnityEngine.Object.Destroy(rightButton);}
	/// <summary>
	/// Left arrow at local (-140, -255), mirroring the right arrow.
	/// </summary>
	public virtual void DispLeftButton() {
		if (leftButton == null) {
			leftButton = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(leftButtonPrefab);
			leftButton.transform.parent = transform;
			leftButton.transform.localScale = new UnityEngine.Vector3((float)1, (float)1, (float)1);
			leftButton.transform.localPosition = new UnityEngine.Vector3((float)(-140), (float)(-255), (float)0);
		}
	}
	public virtual void DeleteLeftButton() {if (leftButton != null) UnityEngine.Object.Destroy(leftButton);}
	/// <summary>
	/// Rebuilds the page's robots and names from scratch for the current pageNo: it removes the old
	/// models, markers and detail model, clears all eight name labels, then fills each slot of the
	/// page. A pageNo outside 1 to 6 leaves the slots empty.
	/// </summary>
	public virtual void DispRobo() {
		// DestroyDispRobo also removes detailRobo, which is why OnDetailPage can return to the
		// list by calling this method.
		DestroyDispRobo();
		DestroyNewLabel();
		roboNameLabel1.text = string.Empty;
		roboNameLabel2.text = string.Empty;
		roboNameLabel3.text = string.Empty;
		roboNameLabel4.text = string.Empty;
		roboNameLabel1ENG.text = string.Empty;
		roboNameLabel2ENG.text = string.Empty;
		roboNameLabel3ENG.text = string.Empty;
		roboNameLabel4ENG.text = string.Empty;
		// Page 1 covers numbers 1 to 4, page 2 covers 5 to 8, and so on; the roboInfo index in
		// each block is (a - 1) * 4 + slot.
		int a = pageNo;
		if (a == 1) {
			// Every slot places its model at a fixed world position, with about 32.85 or 39.1 for
			// x and two rows of z, and uses Euler (270, 180, 0); the z value shifts by scene
			// through gamePlayOn.
			if (gamePlayOn) robo1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo1Prefab, new UnityEngine.Vector3(32.85f, 1.5f, -6.1f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo1Prefab, new UnityEngine.Vector3(32.85f, 1.5f, (float)(-7)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			// A roboInfo value of 0 shows "?????" in the active language's label. Any other value
			// shows the real name, and exactly 1 also adds the marker for this slot. The model is
			// spawned either way.
			if (StaticVar.roboInfo[1] == 0) if (StaticVar.language == "JPN") roboNameLabel1.text = "?????"; else roboNameLabel1ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel1.text = "エメラルドR型"; else roboNameLabel1ENG.text = "Emerald type R";
				// The marker stays until the robot is opened in DispDetailPage, which raises 1 to
				// 2.
				if (StaticVar.roboInfo[1] == 1) DispNewLabel(1);
			}
			// Slot 2 of page 1 is number 2 but uses robo9Prefab; DispDetailPage case 2 uses the
			// same prefab, so the list and the detail view match.
			if (gamePlayOn) robo2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo9Prefab, new UnityEngine.Vector3(39.1f, 1.5f, -6.1f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo9Prefab, new UnityEngine.Vector3(39.1f, 1.5f, (float)(-7)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[2] == 0) if (StaticVar.language == "JPN") roboNameLabel2.text = "?????"; else roboNameLabel2ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel2.text = "チビ・ラ"; else roboNameLabel2ENG.text = "Dream Bird";
				if (StaticVar.roboInfo[2] == 1) DispNewLabel(2);
			}
			if (gamePlayOn) robo3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo2Prefab, new UnityEngine.Vector3(32.8f, 1.5f, -11.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo2Prefab, new UnityEngine.Vector3(32.8f, 1.5f, -12.7f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[3] == 0) if (StaticVar.language == "JPN") roboNameLabel3.text = "?????"; else roboNameLabel3ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel3.text = "ライラックH型"; else roboNameLabel3ENG.text = "Lilac typeH";
				if (StaticVar.roboInfo[3] == 1) DispNewLabel(3);
			}
			if (gamePlayOn) robo4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboFPrefab, new UnityEngine.Vector3(39.1f, 1.5f, -11.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboFPrefab, new UnityEngine.Vector3(39.1f, 1.5f, -12.7f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[4] == 0) if (StaticVar.language == "JPN") roboNameLabel4.text = "?????"; else roboNameLabel4ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel4.text = "ミニ・ラ"; else roboNameLabel4ENG.text = "Egg Bird";
				if (StaticVar.roboInfo[4] == 1) DispNewLabel(4);
			}
		}
		else if (a == 2) {
			// Page 2 holds numbers 5 to 8, checked through roboInfo[5] to roboInfo[8].
			if (gamePlayOn) robo1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboCPrefab, new UnityEngine.Vector3(32.85f, 1.5f, -6.1f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboCPrefab, new UnityEngine.Vector3(32.85f, 1.5f, (float)(-7)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[5] == 0) if (StaticVar.language == "JPN") roboNameLabel1.text = "?????"; else roboNameLabel1ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel1.text = "ライトニング"; else roboNameLabel1ENG.text = "Lightning";
				if (StaticVar.roboInfo[5] == 1) DispNewLabel(1);
			}
			if (gamePlayOn) robo2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboiPrefab, new UnityEngine.Vector3(39.1f, 1.5f, -6.1f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboiPrefab, new UnityEngine.Vector3(39.1f, 1.5f, (float)(-7)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[6] == 0) if (StaticVar.language == "JPN") roboNameLabel2.text = "?????"; else roboNameLabel2ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel2.text = "ダールマン"; else roboNameLabel2ENG.text = "Dharman";
				if (StaticVar.roboInfo[6] == 1) DispNewLabel(2);
			}
			if (gamePlayOn) robo3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboEPrefab, new UnityEngine.Vector3(32.8f, 1.5f, -11.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboEPrefab, new UnityEngine.Vector3(32.8f, 1.5f, -12.7f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[7] == 0) if (StaticVar.language == "JPN") roboNameLabel3.text = "?????"; else roboNameLabel3ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel3.text = "ミミックリー・ミノ"; else roboNameLabel3ENG.text = "Mimic Worm";
				if (StaticVar.roboInfo[7] == 1) DispNewLabel(3);
			}
			if (gamePlayOn) robo4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo3Prefab, new UnityEngine.Vector3(39.1f, 1.5f, -11.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo3Prefab, new UnityEngine.Vector3(39.1f, 1.5f, -12.7f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[8] == 0) if (StaticVar.language == "JPN") roboNameLabel4.text = "?????"; else roboNameLabel4ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel4.text = "ブラックキャット"; else roboNameLabel4ENG.text = "Black Cat";
				if (StaticVar.roboInfo[8] == 1) DispNewLabel(4);
			}
		}
		else if (a == 3) {
			// Page 3 holds numbers 9 to 12.
			if (gamePlayOn) robo1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboSheepPrefab, new UnityEngine.Vector3(32.85f, 1.5f, -6.1f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboSheepPrefab, new UnityEngine.Vector3(32.85f, 1.5f, (float)(-7)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[9] == 0) if (StaticVar.language == "JPN") roboNameLabel1.text = "?????"; else roboNameLabel1ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel1.text = "ぐるぐるひつじ"; else roboNameLabel1ENG.text = "GURUGURU Sheep";
				if (StaticVar.roboInfo[9] == 1) DispNewLabel(1);
			}
			if (gamePlayOn) robo2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboBPrefab, new UnityEngine.Vector3(39.1f, 1.5f, -6.1f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboBPrefab, new UnityEngine.Vector3(39.1f, 1.5f, (float)(-7)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[10] == 0) if (StaticVar.language == "JPN") roboNameLabel2.text = "?????"; else roboNameLabel2ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel2.text = "スリー・スプリット"; else roboNameLabel2ENG.text = "Triplets";
				if (StaticVar.roboInfo[10] == 1) DispNewLabel(2);
			}
			// Slot 3 on this page and slot 1 on page 4 use x 32.9 rather than 32.8 or 32.85; each
			// slot's position is set per case, so moving a slot means editing every page.
			if (gamePlayOn) robo3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboBtopPrefab, new UnityEngine.Vector3(32.9f, 1.5f, -11.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboBtopPrefab, new UnityEngine.Vector3(32.9f, 1.5f, -12.7f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[11] == 0) if (StaticVar.language == "JPN") roboNameLabel3.text = "?????"; else roboNameLabel3ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel3.text = "ワンチャー"; else roboNameLabel3ENG.text = "Type Dog";
				if (StaticVar.roboInfo[11] == 1) DispNewLabel(3);
			}
			if (gamePlayOn) robo4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboBmiddlePrefab, new UnityEngine.Vector3(39.1f, 1.5f, -11.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboBmiddlePrefab, new UnityEngine.Vector3(39.1f, 1.5f, -12.7f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[12] == 0) if (StaticVar.language == "JPN") roboNameLabel4.text = "?????"; else roboNameLabel4ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel4.text = "ドリルアーム2"; else roboNameLabel4ENG.text = "Type Drill";
				if (StaticVar.roboInfo[12] == 1) DispNewLabel(4);
			}
		}
		else if (a == 4) {
			// Page 4 holds numbers 13 to 16.
			if (gamePlayOn) robo1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboBbottomPrefab, new UnityEngine.Vector3(32.9f, 1.5f, -6.1f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboBbottomPrefab, new UnityEngine.Vector3(32.9f, 1.5f, (float)(-7)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[13] == 0) if (StaticVar.language == "JPN") roboNameLabel1.text = "?????"; else roboNameLabel1ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel1.text = "シザー・クラブ"; else roboNameLabel1ENG.text = "Type Crab";
				if (StaticVar.roboInfo[13] == 1) DispNewLabel(1);
			}
			if (gamePlayOn) robo2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo4Prefab, new UnityEngine.Vector3(39.1f, 1.5f, -6.1f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo4Prefab, new UnityEngine.Vector3(39.1f, 1.5f, (float)(-7)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[14] == 0) if (StaticVar.language == "JPN") roboNameLabel2.text = "?????"; else roboNameLabel2ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel2.text = "ストロングアームズ"; else roboNameLabel2ENG.text = "Heavy Signal";
				if (StaticVar.roboInfo[14] == 1) DispNewLabel(2);
			}
			if (gamePlayOn) robo3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo8Prefab, new UnityEngine.Vector3(32.9f, 1.5f, -11.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo8Prefab, new UnityEngine.Vector3(32.9f, 1.5f, -12.7f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[15] == 0) if (StaticVar.language == "JPN") roboNameLabel3.text = "?????"; else roboNameLabel3ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel3.text = "セルフラン"; else roboNameLabel3ENG.text = "Self Run";
				if (StaticVar.roboInfo[15] == 1) DispNewLabel(3);
			}
			if (gamePlayOn) robo4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboHPrefab, new UnityEngine.Vector3(39.1f, 1.5f, -11.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboHPrefab, new UnityEngine.Vector3(39.1f, 1.5f, -12.7f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[16] == 0) if (StaticVar.language == "JPN") roboNameLabel4.text = "?????"; else roboNameLabel4ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel4.text = "カチコチラビット"; else roboNameLabel4ENG.text = "KACHI-KOCHI Rabbit";
				if (StaticVar.roboInfo[16] == 1) DispNewLabel(4);
			}
		}
		else if (a == 5) {
			// Page 5 holds numbers 17 to 20.
			if (gamePlayOn) robo1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboAPrefab, new UnityEngine.Vector3(32.9f, 1.5f, -6.1f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboAPrefab, new UnityEngine.Vector3(32.9f, 1.5f, (float)(-7)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[17] == 0) if (StaticVar.language == "JPN") roboNameLabel1.text = "?????"; else roboNameLabel1ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel1.text = "スワローフロッグ"; else roboNameLabel1ENG.text = "Swallow Frog";
				if (StaticVar.roboInfo[17] == 1) DispNewLabel(1);
			}
			if (gamePlayOn) robo2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboDPrefab, new UnityEngine.Vector3(39.1f, 1.5f, -6.1f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboDPrefab, new UnityEngine.Vector3(39.1f, 1.5f, (float)(-7)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[18] == 0) if (StaticVar.language == "JPN") roboNameLabel2.text = "?????"; else roboNameLabel2ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel2.text = "マウント・クジラ"; else roboNameLabel2ENG.text = "Mount Whale";
				if (StaticVar.roboInfo[18] == 1) DispNewLabel(2);
			}
			if (gamePlayOn) robo3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboGPrefab, new UnityEngine.Vector3(32.85f, 1.5f, -11.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboGPrefab, new UnityEngine.Vector3(32.85f, 1.5f, -12.7f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[19] == 0) if (StaticVar.language == "JPN") roboNameLabel3.text = "?????"; else roboNameLabel3ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel3.text = "アイスナイト"; else roboNameLabel3ENG.text = "Ice Knight";
				if (StaticVar.roboInfo[19] == 1) DispNewLabel(3);
			}
			// This model is the only one spawned with an identity rotation instead of (270, 180,
			// 0), and it sits slightly lower in z (-11.9 or -12.8). DispDetailPage case 20 uses
			// the same rotation.
			if (gamePlayOn) robo4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboMoguPrefab, new UnityEngine.Vector3(39.1f, 1.5f, -11.9f), UnityEngine.Quaternion.Euler((float)0, (float)0, (float)0)); else robo4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboMoguPrefab, new UnityEngine.Vector3(39.1f, 1.5f, -12.8f), UnityEngine.Quaternion.Euler((float)0, (float)0, (float)0));
			if (StaticVar.roboInfo[20] == 0) if (StaticVar.language == "JPN") roboNameLabel4.text = "?????"; else roboNameLabel4ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel4.text = "もぐら三兄妹"; else roboNameLabel4ENG.text = "Mole brother and sister";
				if (StaticVar.roboInfo[20] == 1) DispNewLabel(4);
			}
		}
		else if (a == 6) {
			// Page 6, the last, holds only numbers 21 and 22. Slots 3 and 4 get no model, and
			// DispPanel blanks their panels and colliders.
			if (gamePlayOn) robo1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboTanukiPrefab, new UnityEngine.Vector3(32.9f, 1.5f, -6.2f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboTanukiPrefab, new UnityEngine.Vector3(32.9f, 1.5f, -7.2f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[21] == 0) if (StaticVar.language == "JPN") roboNameLabel1.text = "?????"; else roboNameLabel1ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel1.text = "たぬきち"; else roboNameLabel1ENG.text = "TANUKICHI";
				if (StaticVar.roboInfo[21] == 1) DispNewLabel(1);
			}
			// This model uses z -5.9 or -6.9 instead of the row's usual -6.1 or -7.
			if (gamePlayOn) robo2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboLastBossPrefab, new UnityEngine.Vector3(39.1f, 1.5f, -5.9f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else robo2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboLastBossPrefab, new UnityEngine.Vector3(39.1f, 1.5f, -6.9f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.roboInfo[22] == 0) if (StaticVar.language == "JPN") roboNameLabel2.text = "?????"; else roboNameLabel2ENG.text = "?????"; else {
				if (StaticVar.language == "JPN") roboNameLabel2.text = "ボク・Kuma"; else roboNameLabel2ENG.text = "BOKU KUMA";
				if (StaticVar.roboInfo[22] == 1) DispNewLabel(2);
			}
			// Only the Japanese labels of slots 3 and 4 are cleared again here; the top of the
			// method has already emptied all eight labels.
			roboNameLabel3.text = string.Empty;
			roboNameLabel4.text = string.Empty;
		}
	}
	/// <summary>
	/// Removes the four slot models and the detail model if present. Each is a root object in the
	/// scene, so nothing else destroys them when the book closes.
	/// </summary>
	public virtual void DestroyDispRobo() {
		if (robo1 != null) UnityEngine.Object.Destroy(robo1);
		if (robo2 != null) UnityEngine.Object.Destroy(robo2);
		if (robo3 != null) UnityEngine.Object.Destroy(robo3);
		if (robo4 != null) UnityEngine.Object.Destroy(robo4);
		if (detailRobo != null) UnityEngine.Object.Destroy(detailRobo);
	}
	/// <summary>
	/// Removes any of the four "new" markers; a slot without a marker is skipped by the null check.
	/// </summary>
	public virtual void DestroyNewLabel() {
		if (newLabel1 != null) UnityEngine.Object.Destroy(newLabel1);
		if (newLabel2 != null) UnityEngine.Object.Destroy(newLabel2);
		if (newLabel3 != null) UnityEngine.Object.Destroy(newLabel3);
		if (newLabel4 != null) UnityEngine.Object.Destroy(newLabel4);
	}
	/// <summary>
	/// Creates a marker under this object at a fixed local position for slot 1 to 4: (-56, 90),
	/// (124, 90), (-56, -74) or (124, -74). Any other value creates nothing. The new instance
	/// overwrites the slot's field, so callers clear the old one first through DestroyNewLabel.
	/// </summary>
	public virtual void DispNewLabel(int labelPos) {
		int a = labelPos;
		if (a == 1) {
			newLabel1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(newLabelPrefab);
			newLabel1.transform.parent = transform;
			newLabel1.transform.localScale = new UnityEngine.Vector3((float)1, (float)1, (float)1);
			newLabel1.transform.localPosition = new UnityEngine.Vector3((float)(-56), (float)90, (float)0);
		}
		else if (a == 2) {
			newLabel2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(newLabelPrefab);
			newLabel2.transform.parent = transform;
			newLabel2.transform.localScale = new UnityEngine.Vector3((float)1, (float)1, (float)1);
			newLabel2.transform.localPosition = new UnityEngine.Vector3((float)124, (float)90, (float)0);
		}
		else if (a == 3) {
			newLabel3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(newLabelPrefab);
			newLabel3.transform.parent = transform;
			newLabel3.transform.localScale = new UnityEngine.Vector3((float)1, (float)1, (float)1);
			newLabel3.transform.localPosition = new UnityEngine.Vector3((float)(-56), (float)(-74), (float)0);
		}
		else if (a == 4) {
			newLabel4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(newLabelPrefab);
			newLabel4.transform.parent = transform;
			newLabel4.transform.localScale = new UnityEngine.Vector3((float)1, (float)1, (float)1);
			newLabel4.transform.localPosition = new UnityEngine.Vector3((float)124, (float)(-74), (float)0);
		}
	}
	/// <summary>
	/// Panel press handler for slot 1. It converts the slot to a catalogue number for the current
	/// page; for example, page 2 gives (2 - 1) * 4 + 1 = 5. The detail page opens only if that
	/// robot's roboInfo entry is above 0, so unrevealed "?????" slots ignore presses.
	/// </summary>
	public virtual void OnRoboPanelButton1() {
		roboNo = (pageNo - 1) * 4 + 1;
		if (StaticVar.roboInfo[roboNo] > 0) DispDetailPage(roboNo);
	}
	/// <summary>
	/// Same as slot 1 with offset 2. For example, page 6 gives 22, the last robot in the book.
	/// </summary>
	public virtual void OnRoboPanelButton2() {
		roboNo = (pageNo - 1) * 4 + 2;
		if (StaticVar.roboInfo[roboNo] > 0) DispDetailPage(roboNo);
	}
	/// <summary>
	/// Offset 3. On page 6 this would be 23, but DispPanel disables this slot's collider there, so
	/// the handler is not reached through the panel.
	/// </summary>
	public virtual void OnRoboPanelButton3() {
		roboNo = (pageNo - 1) * 4 + 3;
		if (StaticVar.roboInfo[roboNo] > 0) DispDetailPage(roboNo);
	}
	/// <summary>
	/// Offset 4. Page 5 gives (5 - 1) * 4 + 4 = 20, the highest number this slot reaches while its
	/// collider is enabled.
	/// </summary>
	public virtual void OnRoboPanelButton4() {
		roboNo = (pageNo - 1) * 4 + 4;
		if (StaticVar.roboInfo[roboNo] > 0) DispDetailPage(roboNo);
	}
	/// <summary>
	/// Switches from the list to the detail view for one catalogue number: it clears the page's
	/// models and markers, records the robot as seen, blocks the panel buttons, removes the close
	/// and arrow buttons, then builds the detail page and fills it for that number. OnDetailPage
	/// undoes these steps. A number outside 1 to 22 leaves an empty detail page with no model.
	/// </summary>
	public virtual void DispDetailPage(int detailRoboNo) {
		DestroyDispRobo();
		DestroyNewLabel();
		// A value of 1 marks a robot not yet opened. Raising it to 2 and saving under "RoboInfo" +
		// number makes the marker disappear on later DispRobo calls and after a restart; values of
		// 2 or more are left unchanged.
		if (StaticVar.roboInfo[detailRoboNo] == 1) {
			StaticVar.roboInfo[detailRoboNo] = 2;
			key = "RoboInfo" + detailRoboNo;
			UnityEngine.PlayerPrefs.SetInt(key, StaticVar.roboInfo[detailRoboNo]);
			// Save flushes PlayerPrefs right away rather than waiting for a normal application
			// quit.
			UnityEngine.PlayerPrefs.Save();
		}
		((UnityEngine.Collider)roboPanelButton1.GetComponent(typeof(UnityEngine.Collider))).enabled = false;
		((UnityEngine.Collider)roboPanelButton2.GetComponent(typeof(UnityEngine.Collider))).enabled = false;
		((UnityEngine.Collider)roboPanelButton3.GetComponent(typeof(UnityEngine.Collider))).enabled = false;
		((UnityEngine.Collider)roboPanelButton4.GetComponent(typeof(UnityEngine.Collider))).enabled = false;
		// The panel colliders were just disabled so the list buttons under the detail page cannot
		// be pressed. The close and arrow buttons are removed so the only way back is the detail
		// page itself, whose handler OnDetailPage restores them.
		UnityEngine.Object.Destroy(closeButton);
		DeleteRightButton();
		DeleteLeftButton();
		// The detail page is a child of this object at local (0, -6); its labels are found by
		// child name right after creation, so the prefab must contain those four children.
		detailPage = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(detailPagePrefab);
		detailPage.transform.parent = transform;
		detailPage.transform.localScale = new UnityEngine.Vector3((float)1, (float)1, (float)1);
		detailPage.transform.localPosition = new UnityEngine.Vector3((float)0, (float)(-6), (float)0);
		detailRoboName = (UILabel)detailPage.transform.FindChild("DetailRoboName").gameObject.GetComponent("UILabel");
		detailRoboNameENG = (UILabel)detailPage.transform.FindChild("DetailRoboNameENG").gameObject.GetComponent("UILabel");
		detailLabel = (UILabel)detailPage.transform.FindChild("DetailLabel").gameObject.GetComponent("UILabel");
		detailLabelENG = (UILabel)detailPage.transform.FindChild("DetailLabelENG").gameObject.GetComponent("UILabel");
		// All four texts are cleared so that only the active language's pair is filled below.
		detailRoboName.text = string.Empty;
		detailRoboNameENG.text = string.Empty;
		detailLabel.text = string.Empty;
		detailLabelENG.text = string.Empty;
		int a = detailRoboNo;
		// Each case spawns the same prefab that DispRobo uses for that number, centered at x 36
		// with z -6 or -6.8 depending on gamePlayOn, except for a few models with their own z
		// values.
		if (a == 1) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo1Prefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo1Prefab, new UnityEngine.Vector3((float)36, 1.5f, -6.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "エメラルドR型";
				detailLabel.text = "量産型ロボ\nまれにピカピカの奴もいる";
			}
			else {
				detailRoboNameENG.text = "Emerald type R";
				detailLabelENG.text = "A prototypical robot. Occasionally comes in gold.";
			}
		}
		else if (a == 2) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo9Prefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo9Prefab, new UnityEngine.Vector3((float)36, 1.5f, -6.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "チビ・ラ";
				detailLabel.text = "いつかドラゴンに\nなれる日を夢見ている";
			}
			else {
				detailRoboNameENG.text = "Dream Bird";
				detailLabelENG.text = "Dreams of the day it will become a dragon.";
			}
		}
		else if (a == 3) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo2Prefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo2Prefab, new UnityEngine.Vector3((float)36, 1.5f, -6.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "ライラックH型";
				detailLabel.text = "散歩が大好き\n頭が重すぎて転ぶのが難点";
			}
			else {
				detailRoboNameENG.text = "Lilac typeH";
				detailLabelENG.text = "Loves going on walks, even though its head is so big it always tips over.";
			}
		}
		else if (a == 4) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboFPrefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboFPrefab, new UnityEngine.Vector3((float)36, 1.5f, -6.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "ミニ・ラ";
				detailLabel.text = "卵から出たばかりで\nまだうまく飛べない";
			}
			else {
				detailRoboNameENG.text = "Egg Bird";
				detailLabelENG.text = "Having just hatched,\nit can't fly very well.";
			}
		}
		else if (a == 5) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboCPrefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboCPrefab, new UnityEngine.Vector3((float)36, 1.5f, -6.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "ライトニング";
				detailLabel.text = "エネルギーを\nお腹いっぱい\n食べるのが好き";
			}
			else {
				detailRoboNameENG.text = "Lightning";
				detailLabelENG.text = "Enjoys eating\nall the energy it can.";
			}
		}
		else if (a == 6) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboiPrefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboiPrefab, new UnityEngine.Vector3((float)36, 1.5f, -6.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "ダールマン";
				detailLabel.text = "コインを500枚食べるのが夢";
			}
			else {
				detailRoboNameENG.text = "Dharman";
				detailLabelENG.text = "Dreams of eating 500 coins.";
			}
		}
		else if (a == 7) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboEPrefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboEPrefab, new UnityEngine.Vector3((float)36, 1.5f, -6.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "ミミックリー・ミノ";
				detailLabel.text = "いつの間にかブロックを\n隠れ家にしている";
			}
			else {
				detailRoboNameENG.text = "Mimic Worm";
				detailLabelENG.text = "Hides in blocks without\nyou noticing.";
			}
		}
		else if (a == 8) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo3Prefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo3Prefab, new UnityEngine.Vector3((float)36, 1.5f, -6.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "ブラックキャット";
				detailLabel.text = "よく研いだツメが自慢\n毎日の素振りはかかさない";
			}
			else {
				detailRoboNameENG.text = "Black Cat";
				detailLabelENG.text = "Proud of its well-kept nails. It always makes sure to take practice scratches\nevery day.";
			}
		}
		else if (a == 9) {
			// Numbers 9 and 10 use z -6.4 outside GamePlay, and number 9 also uses -5.5 in
			// GamePlay, unlike the usual -6 and -6.8.
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboSheepPrefab, new UnityEngine.Vector3((float)36, 1.5f, -5.5f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboSheepPrefab, new UnityEngine.Vector3((float)36, 1.5f, -6.4f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "ぐるぐるひつじ";
				detailLabel.text = "敵の目をまわすのが特技\nでも角は自慢じゃない";
			}
			else {
				detailRoboNameENG.text = "GURUGURU Sheep";
				detailLabelENG.text = "Good at making enemies dizzy, but its horns aren't much to brag about.";
			}
		}
		else if (a == 10) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboBPrefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboBPrefab, new UnityEngine.Vector3((float)36, 1.5f, -6.4f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "スリー・スプリット";
				detailLabel.text = "都合が悪くなると\n分裂して邪魔をする";
			}
			else {
				detailRoboNameENG.text = "Triplets";
				detailLabelENG.text = "When things get bad, it splits itself apart and gets in your way.";
			}
		}
		else if (a == 11) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboBtopPrefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboBtopPrefab, new UnityEngine.Vector3((float)36, 1.5f, -6.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "ワンチャー";
				detailLabel.text = "ボムをパンチで\n打ち返すのが得意";
			}
			else {
				detailRoboNameENG.text = "Type Dog";
				detailLabelENG.text = "Quite skilled at hitting\nback bombs.";
			}
		}
		else if (a == 12) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboBmiddlePrefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboBmiddlePrefab, new UnityEngine.Vector3((float)36, 1.5f, -6.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "ドリルアーム2";
				detailLabel.text = "ブロックをドリルで壊すぞ!\n最近、錬金術をおぼえた";
			}
			else {
				detailRoboNameENG.text = "Type Drill";
				detailLabelENG.text = "Break blocks with the drill! Has recently learned alchemy.";
			}
		}
		else if (a == 13) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboBbottomPrefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboBbottomPrefab, new UnityEngine.Vector3((float)36, 1.5f, -6.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "シザー・クラブ";
				detailLabel.text = "ハサミが自慢\n近寄るものは\n何でも切っちゃうぞ";
			}
			else {
				detailRoboNameENG.text = "Type Crab";
				detailLabelENG.text = "Cuts down anything that approaches with its\nsharp scissors.";
			}
		}
		else if (a == 14) {
			// Number 14 sits at z -5.6 or -6.6.
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo4Prefab, new UnityEngine.Vector3((float)36, 1.5f, -5.6f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo4Prefab, new UnityEngine.Vector3((float)36, 1.5f, -6.6f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "ストロングアームズ";
				detailLabel.text = "すげー短気\nお腹のボタンで\n機嫌がわかる";
			}
			else {
				detailRoboNameENG.text = "Heavy Signal";
				detailLabelENG.text = "Has a short fuse. The button on its stomach displays\nits mood.";
			}
		}
		else if (a == 15) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo8Prefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(robo8Prefab, new UnityEngine.Vector3((float)36, 1.5f, -6.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "セルフラン";
				detailLabel.text = "どんな場所でも通れる\nタイヤが自慢";
			}
			else {
				detailRoboNameENG.text = "Self Run";
				detailLabelENG.text = "Proud of its tires, which can pass through anything.";
			}
		}
		else if (a == 16) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboHPrefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboHPrefab, new UnityEngine.Vector3((float)36, 1.5f, -6.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "カチコチラビット";
				detailLabel.text = "にんじんが大好き\nこわされると怒り出す\nかんしゃく持ちのロボ";
			}
			else {
				detailRoboNameENG.text = "KACHI-KOCHI Rabbit";
				detailLabelENG.text = "A robot with time bombs. Gets upset when one of its beloved carrots is broken.";
			}
		}
		else if (a == 17) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboAPrefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboAPrefab, new UnityEngine.Vector3((float)36, 1.5f, -6.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "スワローフロッグ";
				detailLabel.text = "ボムが大好物\nとがった物は苦手";
			}
			else {
				detailRoboNameENG.text = "Swallow Frog";
				detailLabelENG.text = "Likes: bombs. Dislikes: sharp objects.";
			}
		}
		else if (a == 18) {
			// Number 18 sits at z -5.8 or -6.6.
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboDPrefab, new UnityEngine.Vector3((float)36, 1.5f, -5.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboDPrefab, new UnityEngine.Vector3((float)36, 1.5f, -6.6f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "マウント・クジラ";
				detailLabel.text = "ボムが飛んでくると\nつい食べてしまう";
			}
			else {
				detailRoboNameENG.text = "Mount Whale";
				detailLabelENG.text = "Eats bombs released\nby the catapult.";
			}
		}
		else if (a == 19) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboGPrefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboGPrefab, new UnityEngine.Vector3((float)36, 1.5f, -6.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "アイスナイト";
				detailLabel.text = "ナイトのくせにボムが怖い";
			}
			else {
				detailRoboNameENG.text = "Ice Knight";
				detailLabelENG.text = "A knight scared of bombs.";
			}
		}
		else if (a == 20) {
			// Number 20 keeps the identity rotation it has in DispRobo, at z -5.6 or -6.4.
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboMoguPrefab, new UnityEngine.Vector3((float)36, 1.5f, -5.6f), UnityEngine.Quaternion.Euler((float)0, (float)0, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboMoguPrefab, new UnityEngine.Vector3((float)36, 1.5f, -6.4f), UnityEngine.Quaternion.Euler((float)0, (float)0, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "もぐら三兄妹";
				detailLabel.text = "どんくさい兄\nわっかでバリアを張る弟\nジャンプが好きな妹";
			}
			else {
				detailRoboNameENG.text = "Mole brother and sister";
				detailLabelENG.text = "The big brother is slow, the little brother creates a barrier with his halo, and the sister jumps.";
			}
		}
		else if (a == 21) {
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboTanukiPrefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-6)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboTanukiPrefab, new UnityEngine.Vector3((float)36, 1.5f, -6.8f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "たぬきち";
				detailLabel.text = "化けることができるが\nまだ半人前\n本体は臆病なヤツ";
			}
			else {
				detailRoboNameENG.text = "TANUKICHI";
				detailLabelENG.text = "A cowardly raccoon that can transform, but is not very good at it.";
			}
		}
		else if (a == 22) {
			// Number 22 sits furthest back, at z -5 or -5.9.
			if (gamePlayOn) detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboLastBossPrefab, new UnityEngine.Vector3((float)36, 1.5f, (float)(-5)), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0)); else detailRobo = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(roboLastBossPrefab, new UnityEngine.Vector3((float)36, 1.5f, -5.9f), UnityEngine.Quaternion.Euler((float)270, (float)180, (float)0));
			if (StaticVar.language == "JPN") {
				detailRoboName.text = "ボク・Kuma";
				detailLabel.text = "いつも遊んでいる\nシャボン玉セットが\nなくなると\nとたんに弱くなる・・・？";
			}
			else {
				detailRoboNameENG.text = "BOKU KUMA";
				detailLabelENG.text = "Could its weak point be its bubble wand...?";
			}
		}
	}
	/// <summary>
	/// Moves forward one page, with no effect on the last page. The order matters: pageNo changes
	/// first, then DispPanel restores or blanks the slots and DispRobo spawns the new robots, then
	/// the arrows are adjusted. For example, going from 5 to 6 blanks slots 3 and 4 and removes the
	/// right arrow.
	/// </summary>
	public virtual void OnRightButton() {
		if (pageNo < pageNoMax) {
			pageNo++;
			pageLabel.text = string.Empty + pageNo + "/" + pageNoMax;
			DispPanel();
			DispRobo();
			if (pageNo == pageNoMax) DeleteRightButton();
			// The left arrow is missing only on page 1, so reaching page 2 is the one point where
			// it must be created.
			if (pageNo == 2) DispLeftButton();
		}
	}
	/// <summary>
	/// Sets the panel frames for the current page. The last page shows only slots 1 and 2, numbered
	/// 21 and 22, and blanks the sprites, captions and colliders of slots 3 and 4. Other pages
	/// restore all four with captions (pageNo - 1) * 4 + slot, such as No.17 to No.20 on page 5.
	/// The restore branch is what brings slots 3 and 4 back when moving from page 6 to page 5.
	/// </summary>
	public virtual void DispPanel() {
		if (pageNo >= pageNoMax) {
			roboPanelNoLabel1.text = "No." + ((pageNo - 1) * 4 + 1);
			roboPanelNoLabel2.text = "No." + ((pageNo - 1) * 4 + 2);
			// Slot 2's sprites are reset in both branches, even though only slots 3 and 4 are ever
			// blanked.
			roboPanelBGSprite2.spriteName = "GeneralPurposeBG";
			roboPanelButtonSprite2.spriteName = "GeneralPurposeBG";
			roboPanelNoBGSprite2.spriteName = "BGM-1";
			roboPanelNoLabel3.text = string.Empty;
			roboPanelBGSprite3.spriteName = string.Empty;
			roboPanelButtonSprite3.spriteName = string.Empty;
			roboPanelNoBGSprite3.spriteName = string.Empty;
			roboPanelNoLabel4.text = string.Empty;
			roboPanelBGSprite4.spriteName = string.Empty;
			roboPanelButtonSprite4.spriteName = string.Empty;
			roboPanelNoBGSprite4.spriteName = string.Empty;
			((UnityEngine.Collider)roboPanelButton1.GetComponent(typeof(UnityEngine.Collider))).enabled = true;
			((UnityEngine.Collider)roboPanelButton2.GetComponent(typeof(UnityEngine.Collider))).enabled = true;
			((UnityEngine.Collider)roboPanelButton3.GetComponent(typeof(UnityEngine.Collider))).enabled = false;
			((UnityEngine.Collider)roboPanelButton4.GetComponent(typeof(UnityEngine.Collider))).enabled = false;
		}
		else {
			roboPanelNoLabel1.text = "No." + ((pageNo - 1) * 4 + 1);
			roboPanelNoLabel2.text = "No." + ((pageNo - 1) * 4 + 2);
			roboPanelBGSprite2.spriteName = "GeneralPurposeBG";
			roboPanelButtonSprite2.spriteName = "GeneralPurposeBG";
			roboPanelNoBGSprite2.spriteName = "BGM-1";
			roboPanelNoLabel3.text = "No." + ((pageNo - 1) * 4 + 3);
			roboPanelBGSprite3.spriteName = "GeneralPurposeBG";
			roboPanelButtonSprite3.spriteName = "GeneralPurposeBG";
			roboPanelNoBGSprite3.spriteName = "BGM-1";
			roboPanelNoLabel4.text = "No." + ((pageNo - 1) * 4 + 4);
			roboPanelBGSprite4.spriteName = "GeneralPurposeBG";
			roboPanelButtonSprite4.spriteName = "GeneralPurposeBG";
			roboPanelNoBGSprite4.spriteName = "BGM-1";
			((UnityEngine.Collider)roboPanelButton1.GetComponent(typeof(UnityEngine.Collider))).enabled = true;
			((UnityEngine.Collider)roboPanelButton2.GetComponent(typeof(UnityEngine.Collider))).enabled = true;
			((UnityEngine.Collider)roboPanelButton3.GetComponent(typeof(UnityEngine.Collider))).enabled = true;
			((UnityEngine.Collider)roboPanelButton4.GetComponent(typeof(UnityEngine.Collider))).enabled = true;
		}
	}
	/// <summary>
	/// Moves back one page, with no effect on page 1, in the same order as OnRightButton. Reaching
	/// page 1 removes the left arrow, and reaching pageNoMax - 1, which is 5, brings back the right
	/// arrow removed on the last page.
	/// </summary>
	public virtual void OnLeftButton() {
		if (pageNo > 1) {
			pageNo--;
			pageLabel.text = string.Empty + pageNo + "/" + pageNoMax;
			DispPanel();
			DispRobo();
			if (pageNo == 1) DeleteLeftButton();
			if (pageNo == pageNoMax - 1) DispRightButton();
		}
	}
	/// <summary>
	/// Sets StaticVar.playStatus to "Menu" and then removes the book. The robot models are roots in
	/// the scene and must be destroyed separately. The detail page, arrows, markers and close
	/// button are children of this object and go with it.
	/// </summary>
	public virtual void OnCloseButton() {
		StaticVar.playStatus = "Menu";
		DestroyDispRobo();
		if (detailPage != null) UnityEngine.Object.Destroy(detailPage);
		UnityEngine.Object.Destroy(gameObject);
	}
	/// <summary>
	/// Closes the detail view and returns to the current list page. DispRobo destroys the detail
	/// model along with any old slot models and respawns the page's robots. The panel colliders are
	/// re-enabled to match DispPanel's rule for the last page, and the arrows and close button that
	/// DispDetailPage removed are created again.
	/// </summary>
	public virtual void OnDetailPage() {
		if (detailPage != null) UnityEngine.Object.Destroy(detailPage);
		DispRobo();
		if (pageNo >= pageNoMax) {
			((UnityEngine.Collider)roboPanelButton1.GetComponent(typeof(UnityEngine.Collider))).enabled = true;
			((UnityEngine.Collider)roboPanelButton2.GetComponent(typeof(UnityEngine.Collider))).enabled = true;
			((UnityEngine.Collider)roboPanelButton3.GetComponent(typeof(UnityEngine.Collider))).enabled = false;
			((UnityEngine.Collider)roboPanelButton4.GetComponent(typeof(UnityEngine.Collider))).enabled = false;
		}
		else {
			((UnityEngine.Collider)roboPanelButton1.GetComponent(typeof(UnityEngine.Collider))).enabled = true;
			((UnityEngine.Collider)roboPanelButton2.GetComponent(typeof(UnityEngine.Collider))).enabled = true;
			((UnityEngine.Collider)roboPanelButton3.GetComponent(typeof(UnityEngine.Collider))).enabled = true;
			((UnityEngine.Collider)roboPanelButton4.GetComponent(typeof(UnityEngine.Collider))).enabled = true;
		}
		// The arrows follow the page position: page 1 gets only the right arrow, the last page
		// gets only the left one, and pages in between get both. Each Disp method skips creation
		// if its button already exists.
		if (pageNo == 1) DispRightButton(); else if (pageNo == pageNoMax) DispLeftButton(); else {
			DispRightButton();
			DispLeftButton();
		}
		// The close button comes back last. Together with the arrows restored above, this returns
		// the screen to the same controls it had before DispDetailPage ran.
		DispCloseButton();
	}
}
