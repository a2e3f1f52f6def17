/*
 * Runs the in-game pause menu: opening it freezes play, lays out a grid of menu buttons with a
 * short grow-and-slide animation, and closing it resumes play, restarts the stage, gives up, or
 * loads stage select. OnMenuButton builds every button at its starting scale and sets
 * Time.timeScale to 0, so Update drives the animation with real elapsed time from
 * CalcRealDeltaTime and then spawns the return button. ReturnOn, RetryOn, OnRetireYesButton and
 * MoveStageSelect are the exits; they restore Time.timeScale, and DeleteMenuProc tears the buttons
 * down. StaticVar is the shared state: the playStatus string gates each transition ("Play" →
 * "Menu" → "Retire" or "MoveStageConfi"), and other flags choose which buttons appear. A small
 * mail marker beside the menu button, and a larger one on the mail button inside the menu, show
 * when a notice flag is set.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MenuButton : MonoBehaviour {
    /// <summary>
    /// Prefabs assigned in the inspector. Each one is instantiated at runtime into the private
    /// field of the same name without the "Prefab" suffix.
    /// </summary>
    public GameObject menuReturnPrefab;
    public GameObject menuAchievementPrefab;
    public GameObject menuGoTitlePrefab;
    public GameObject menuRetryPrefab;
    public GameObject menuSelectStagePrefab;
    public GameObject menuSettingPrefab;
    public GameObject menuShopPrefab;
    public GameObject menuRetirePrefab;
    public GameObject menuPictureBookPrefab;
    public GameObject menuMailPrefab;
    public GameObject menuRecPrefab;
    public GameObject menuEditButtonPrefab;
    public GameObject menuWatchReplaysButtonPrefab;
    public GameObject menuCatapaltButtonPrefab;
    /// <summary>
    /// The small marker sits beside the menu button during play. The large marker is parented to
    /// the mail button while the menu is open.
    /// </summary>
    public GameObject mailNoticeMarkerPrefab;
    public GameObject largeMailNoticeMarkerPrefab;
    public GameObject menuBGPrefab;
    public GameObject adventRoboTestButtonPrefab;
    /// <summary>
    /// These hold runtime instances. They stay null until OnMenuButton creates them. After Destroy,
    /// Unity's overloaded equality makes them compare equal to null, so the null checks below also
    /// skip destroyed buttons.
    /// </summary>
    private GameObject menuReturn;
    private GameObject menuAchievement;
    private GameObject menuGoTitle;
    private GameObject menuRetry;
    private GameObject menuSelectStage;
    private GameObject menuSetting;
    private GameObject menuShop;
    private GameObject menuRetire;
    private GameObject menuPictureBook;
    private GameObject menuMail;
    /// <summary>
    /// Kept so that NoNoticeMessage can put the mail icon back after OnMenuButton blanked it to
    /// make room for the large marker.
    /// </summary>
    private UISprite menuMailIconSprite;
    private GameObject menuRec;
    private GameObject menuEditButton;
    private GameObject menuButton;
    /// <summary>
    /// Label pairs are looked up only when StaticVar.language is "ENG". In that case the plain
    /// label is emptied and the ENG label gets English text. Otherwise the prefab's own text is
    /// left unchanged.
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
    private GameObject menuBG;
    private GameObject adventRoboTestButton;
    /// <summary>
    /// True while the menu button is hidden, that is, while the menu is open. Update will not
    /// create the small mail marker while it is set.
    /// </summary>
    private bool hideMenuOn;
    private GameObject menuWatchReplaysButton;
    private GameObject menuCatapaltButton;
    /// <summary>
    /// At most one small marker exists at a time, because Update creates one only when this
    /// compares equal to null.
    /// </summary>
    private GameObject mailNoticeMarker;
    private GameObject largeMailNoticeMarker;
    private UISprite menuButtonBGSprite;
    /// <summary>
    /// The catapult object is found by name in Awake. The menu turns its shooting off on open and
    /// back on through ReturnOn.
    /// </summary>
    private GameObject catapaltObject;
    private PlayModeController playModeController;
    private MessageController messageController;
    private SoundEffectController soundEffectController;
    private BGMController bgmController;
    /// <summary>
    /// The menu background is parented here rather than under this transform, unlike the buttons.
    /// </summary>
    private GameObject panel;
    /// <summary>
    /// Holds StaticVar.recOn as it was when the menu opened. ReturnOn compares it with the current
    /// value to choose between resuming, starting or stopping recording.
    /// </summary>
    private int recOnBackup;
    /// <summary>
    /// Set by OnMenuButton as its final step. It is cleared when the opening animation completes in
    /// Update, or by DeleteMenuProc.
    /// </summary>
    private bool openMenuOn;
    /// <summary>
    /// Progress of the opening animation, from 0 to 1. It advances by 3.3 per real second, so the
    /// menu is fully open after about 0.3 s.
    /// </summary>
    private float timer;
    /// <summary>
    /// Real-time frame delta and its baseline. These do not depend on Time.timeScale. A
    /// lastRealTime of 0 means no baseline has been taken yet.
    /// </summary>
    private float realDeltaTime;
    private float lastRealTime;

    /// <summary>
    /// Looks up its collaborators by scene object name, so objects named GameController,
    /// MessageController, SoundEffectController, BGMController, Catapalt and Panel are expected to
    /// exist. A child at MenuButton/Background is also expected. The menu starts closed and shown.
    /// </summary>
    public virtual void Awake() {
        this.playModeController = (PlayModeController) GameObject.Find("GameController").GetComponent(typeof (PlayModeController));
        this.messageController = (MessageController) GameObject.Find("MessageController").GetComponent(typeof (MessageController));
        this.soundEffectController = (SoundEffectController) GameObject.Find("SoundEffectController").GetComponent(typeof (SoundEffectController));
        this.bgmController = (BGMController) GameObject.Find("BGMController").GetComponent(typeof (BGMController));
        this.catapaltObject = GameObject.Find("Catapalt");
        this.panel = GameObject.Find("Panel");
        // FindChild accepts a slash-separated path, which reaches the Background child under
        // MenuButton.
        this.menuButtonBGSprite = (UISprite) this.transform.FindChild("MenuButton/Background").GetComponent("UISprite");
        this.menuButton = this.transform.FindChild("MenuButton").gameObject;
        this.hideMenuOn = false;
        this.openMenuOn = false;
        this.DeleteMailNoticeMarker();
    }

    /// <summary>
    /// Handles two separate jobs each frame: keeping the small mail marker present during play, and
    /// animating the menu open after OnMenuButton.
    /// </summary>
    public virtual void Update() {
        // Creates the small marker only when all of these hold: play is running, a notice flag is
        // set, the menu button is visible, and no marker exists yet. Each of these is checked
        // every frame, so once the marker is deleted it comes back as soon as the conditions hold
        // again.
        if (StaticVar.playStatus == "Play" && (StaticVar.allNoticeOn == true || StaticVar.noticeOn == true) && (!this.hideMenuOn && (this.mailNoticeMarker == null))) {
            this.mailNoticeMarker = (GameObject) UnityEngine.Object.Instantiate(this.mailNoticeMarkerPrefab);
            this.mailNoticeMarker.transform.parent = this.transform;
            this.mailNoticeMarker.transform.localScale = new Vector3(1f, 1f, 1f);
            this.mailNoticeMarker.transform.localPosition = new Vector3(-157f, -305f, 0.0f);
        }
        // Each button slides from the local origin to its grid slot and grows from 0.3 to full
        // scale. Vector3.Lerp clamps t to 0..1. For example, at timer 0.5 menuSetting is at (-65,
        // 65, 0) with scale 0.65. The timer used here is the value from before this frame's
        // increment below.
        if (this.openMenuOn) {
            this.menuSetting.transform.localPosition = Vector3.Lerp(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(-130f, 130f, 0.0f), this.timer);
            this.menuSetting.transform.localScale = Vector3.Lerp(new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1f, 1f, 1f), this.timer);
            this.menuCatapaltButton.transform.localPosition = Vector3.Lerp(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, 130f, 0.0f), this.timer);
            this.menuCatapaltButton.transform.localScale = Vector3.Lerp(new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1f, 1f, 1f), this.timer);
            this.menuShop.transform.localPosition = Vector3.Lerp(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(130f, 130f, 0.0f), this.timer);
            this.menuShop.transform.localScale = Vector3.Lerp(new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1f, 1f, 1f), this.timer);
            this.menuAchievement.transform.localPosition = Vector3.Lerp(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(-130f, 20f, 0.0f), this.timer);
            this.menuAchievement.transform.localScale = Vector3.Lerp(new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1f, 1f, 1f), this.timer);
            this.menuPictureBook.transform.localPosition = Vector3.Lerp(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, 20f, 0.0f), this.timer);
            this.menuPictureBook.transform.localScale = Vector3.Lerp(new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1f, 1f, 1f), this.timer);
            this.menuMail.transform.localPosition = Vector3.Lerp(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(130f, 20f, 0.0f), this.timer);
            this.menuMail.transform.localScale = Vector3.Lerp(new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1f, 1f, 1f), this.timer);
            this.menuRec.transform.localPosition = Vector3.Lerp(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(-130f, -90f, 0.0f), this.timer);
            this.menuRec.transform.localScale = Vector3.Lerp(new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1f, 1f, 1f), this.timer);
            this.menuWatchReplaysButton.transform.localPosition = Vector3.Lerp(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(130f, -90f, 0.0f), this.timer);
            this.menuWatchReplaysButton.transform.localScale = Vector3.Lerp(new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1f, 1f, 1f), this.timer);
            // In debug mode OnMenuButton creates the stage select, retry, edit and go-title
            // buttons together, so no null checks are needed. Otherwise the stage select and
            // retire buttons may be absent, depending on the adventRoboOn and lastBossAttackOn
            // flags, so each one is checked.
            if (StaticVar.debugOn) {
                this.menuSelectStage.transform.localPosition = Vector3.Lerp(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, -90f, 0.0f), this.timer);
                this.menuSelectStage.transform.localScale = Vector3.Lerp(new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1f, 1f, 1f), this.timer);
                this.menuRetry.transform.localPosition = Vector3.Lerp(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(-55f, -161f, 0.0f), this.timer);
                this.menuRetry.transform.localScale = Vector3.Lerp(new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1f, 1f, 1f), this.timer);
                this.menuEditButton.transform.localPosition = Vector3.Lerp(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(55f, -161f, 0.0f), this.timer);
                this.menuEditButton.transform.localScale = Vector3.Lerp(new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1f, 1f, 1f), this.timer);
                this.menuGoTitle.transform.localPosition = Vector3.Lerp(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(-130f, -230f, 0.0f), this.timer);
                this.menuGoTitle.transform.localScale = Vector3.Lerp(new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1f, 1f, 1f), this.timer);
            } else {
                if (this.menuSelectStage != null) {
                    this.menuSelectStage.transform.localPosition = Vector3.Lerp(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, -90f, 0.0f), this.timer);
                    this.menuSelectStage.transform.localScale = Vector3.Lerp(new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1f, 1f, 1f), this.timer);
                }
                if (this.menuRetire != null) {
                    this.menuRetire.transform.localPosition = Vector3.Lerp(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, -200f, 0.0f), this.timer);
                    this.menuRetire.transform.localScale = Vector3.Lerp(new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1f, 1f, 1f), this.timer);
                }
            }
            // While the menu is open, Time.timeScale is 0, so Time.deltaTime cannot move the
            // animation forward. Real elapsed time is used instead. For example, a 1/60 s frame
            // adds about 0.055 to the timer.
            this.CalcRealDeltaTime();
            this.timer = this.timer + this.realDeltaTime * 3.3f;
            // Finishes the opening animation. The flag is cleared so this block runs once. The
            // return button is spawned below the grid. Every button is then snapped to its exact
            // end pose, because the last lerp used a timer below 1.
            if ((double) this.timer >= 1.0) {
                this.openMenuOn = false;
                this.menuReturn = (GameObject) UnityEngine.Object.Instantiate(this.menuReturnPrefab);
                this.menuReturn.transform.parent = this.transform;
                this.menuReturn.transform.localScale = new Vector3(1f, 1f, 1f);
                // The debug layout has an extra row at y -230, so the return button is placed
                // slightly higher there (-270 instead of -285).
                if (StaticVar.debugOn)
                    this.menuReturn.transform.localPosition = new Vector3(0.0f, -270f, 0.0f);
                else
                    this.menuReturn.transform.localPosition = new Vector3(0.0f, -285f, 0.0f);
                this.menuSetting.transform.localPosition = new Vector3(-130f, 130f, 0.0f);
                this.menuSetting.transform.localScale = new Vector3(1f, 1f, 1f);
                this.menuCatapaltButton.transform.localPosition = new Vector3(0.0f, 130f, 0.0f);
                this.menuCatapaltButton.transform.localScale = new Vector3(1f, 1f, 1f);
                this.menuShop.transform.localPosition = new Vector3(130f, 130f, 0.0f);
                this.menuShop.transform.localScale = new Vector3(1f, 1f, 1f);
                this.menuAchievement.transform.localPosition = new Vector3(-130f, 20f, 0.0f);
                this.menuAchievement.transform.localScale = new Vector3(1f, 1f, 1f);
                this.menuPictureBook.transform.localPosition = new Vector3(0.0f, 20f, 0.0f);
                this.menuPictureBook.transform.localScale = new Vector3(1f, 1f, 1f);
                this.menuMail.transform.localPosition = new Vector3(130f, 20f, 0.0f);
                this.menuMail.transform.localScale = new Vector3(1f, 1f, 1f);
                this.menuRec.transform.localPosition = new Vector3(-130f, -90f, 0.0f);
                this.menuRec.transform.localScale = new Vector3(1f, 1f, 1f);
                this.menuWatchReplaysButton.transform.localPosition = new Vector3(130f, -90f, 0.0f);
                this.menuWatchReplaysButton.transform.localScale = new Vector3(1f, 1f, 1f);
                if (StaticVar.debugOn) {
                    this.menuSelectStage.transform.localPosition = new Vector3(0.0f, -90f, 0.0f);
                    this.menuSelectStage.transform.localScale = new Vector3(1f, 1f, 1f);
                    this.menuRetry.transform.localPosition = new Vector3(-55f, -161f, 0.0f);
                    this.menuRetry.transform.localScale = new Vector3(1f, 1f, 1f);
                    this.menuEditButton.transform.localPosition = new Vector3(55f, -161f, 0.0f);
                    this.menuEditButton.transform.localScale = new Vector3(1f, 1f, 1f);
                    this.menuGoTitle.transform.localPosition = new Vector3(-130f, -230f, 0.0f);
                    this.menuGoTitle.transform.localScale = new Vector3(1f, 1f, 1f);
                    // The debug-only test button is created only after the animation completes and
                    // is not animated. DeleteMenuProc still removes it.
                    this.adventRoboTestButton = (GameObject) UnityEngine.Object.Instantiate(this.adventRoboTestButtonPrefab);
                    this.adventRoboTestButton.transform.parent = this.transform;
                    this.adventRoboTestButton.transform.localPosition = new Vector3(146f, -180f, 0.0f);
                    this.adventRoboTestButton.transform.localScale = new Vector3(1f, 1f, 1f);
                } else {
                    if (this.menuSelectStage != null) {
                        this.menuSelectStage.transform.localPosition = new Vector3(0.0f, -90f, 0.0f);
                        this.menuSelectStage.transform.localScale = new Vector3(1f, 1f, 1f);
                    }
                    if (this.menuRetire != null) {
                        this.menuRetire.transform.localPosition = new Vector3(0.0f, -200f, 0.0f);
                        this.menuRetire.transform.localScale = new Vector3(1f, 1f, 1f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The first call after lastRealTime is reset to 0 takes the baseline and yields a delta of 0.
    /// This keeps time spent before the menu opened out of the animation. For example, with a
    /// baseline of 10.00 and a current time of 10.02, the delta is 0.02.
    /// </summary>
    public virtual void CalcRealDeltaTime() {
        if ((double) this.lastRealTime == 0.0)
            this.lastRealTime = Time.realtimeSinceStartup;
        this.realDeltaTime = Time.realtimeSinceStartup - this.lastRealTime;
        this.lastRealTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Reverses HideMenuButton. The collider is re-enabled so taps reach the button again, and the
    /// pause sprite is restored. This does not recreate the mail marker; Update does that when its
    /// conditions hold.
    /// </summary>
    public virtual void DispMenuButton() {
        this.hideMenuOn = false;
        var collider = this.menuButton.GetComponent(typeof (Collider)) as Collider;
        collider.enabled = true;
        this.menuButtonBGSprite.spriteName = "blue_pause_button3d";
    }

    /// <summary>
    /// Makes the menu button invisible by blanking its sprite name and untappable by disabling its
    /// collider. Setting hideMenuOn keeps Update from re-adding the small mail marker, which is
    /// removed here.
    /// </summary>
    public virtual void HideMenuButton() {
        this.hideMenuOn = true;
        var collider = this.menuButton.GetComponent(typeof (Collider)) as Collider;
        collider.enabled = false;
        this.menuButtonBGSprite.spriteName = string.Empty;
        this.DeleteMailNoticeMarker();
    }

    /// <summary>
    /// Destroys whichever menu objects currently exist. The set varies with the debug, mode and
    /// notice flags, so each one is null-checked. The large mail marker is not destroyed directly;
    /// it is a child of menuMail and goes with it. Clearing openMenuOn stops Update from animating
    /// buttons that are being removed mid-animation.
    /// </summary>
    public virtual void DeleteMenuProc() {
        if (this.menuShop != null)
            UnityEngine.Object.Destroy(this.menuShop);
        if (this.menuSetting != null)
            UnityEngine.Object.Destroy(this.menuSetting);
        if (this.menuReturn != null)
            UnityEngine.Object.Destroy(this.menuReturn);
        if (this.menuAchievement != null)
            UnityEngine.Object.Destroy(this.menuAchievement);
        if (this.menuSelectStage != null)
            UnityEngine.Object.Destroy(this.menuSelectStage);
        if (this.menuRetire != null)
            UnityEngine.Object.Destroy(this.menuRetire);
        if (this.menuRetry != null)
            UnityEngine.Object.Destroy(this.menuRetry);
        if (this.menuPictureBook != null)
            UnityEngine.Object.Destroy(this.menuPictureBook);
        if (this.menuMail != null)
            UnityEngine.Object.Destroy(this.menuMail);
        if (this.menuRec != null)
            UnityEngine.Object.Destroy(this.menuRec);
        if (this.menuEditButton != null)
            UnityEngine.Object.Destroy(this.menuEditButton);
        if (this.menuGoTitle != null)
            UnityEngine.Object.Destroy(this.menuGoTitle);
        if (this.menuWatchReplaysButton != null)
            UnityEngine.Object.Destroy(this.menuWatchReplaysButton);
        if (this.menuCatapaltButton != null)
            UnityEngine.Object.Destroy(this.menuCatapaltButton);
        if (this.menuBG != null)
            UnityEngine.Object.Destroy(this.menuBG);
        if (this.adventRoboTestButton != null)
            UnityEngine.Object.Destroy(this.adventRoboTestButton);
        this.openMenuOn = false;
    }

    public virtual void OnMenuPlaySound() {
        // Passes index 5 to SoundEffectController.PlaySoundEffect.
        this.soundEffectController.PlaySoundEffect(5);
    }

    /// <summary>
    /// Opens the menu. It acts only from "Play", and switching the status to "Menu" makes further
    /// presses ignored until a later exit changes it. The recording state is saved for ReturnOn
    /// before recording is paused.
    /// </summary>
    public virtual void OnMenuButton() {
        if (!(StaticVar.playStatus == "Play"))
            return;
        StaticVar.playStatus = "Menu";
        this.recOnBackup = StaticVar.recOn;
        GameObject.Find("ApplicationController").gameObject.SendMessage("PauseRecording", SendMessageOptions.DontRequireReceiver);
        this.menuBG = (GameObject) UnityEngine.Object.Instantiate(this.menuBGPrefab);
        this.menuBG.transform.parent = this.panel.transform;
        this.menuBG.transform.localPosition = new Vector3(0.0f, -57f, 0.0f);
        this.menuBG.transform.localScale = new Vector3(1f, 1f, 1f);
        // Gameplay is frozen before the buttons are built: catapult shooting is turned off and the
        // energy animation stops. An active pin-point bomb is removed; ReturnOn restarts it.
        this.catapaltObject.SendMessage("SetCatapaltShotOffByMenu", SendMessageOptions.DontRequireReceiver);
        GameObject.Find("Energy").SendMessage("StopEnergyAnimation", SendMessageOptions.DontRequireReceiver);
        if (StaticVar.useItemPinPointBomb)
            this.messageController.DeletePinPointBomb();
        this.DeleteMailNoticeMarker();
        // Each button is parented under this object at 0.3 scale. Its position is left as it is,
        // because the first Update frame places it at the origin through the lerp at timer 0.
        this.menuAchievement = (GameObject) UnityEngine.Object.Instantiate(this.menuAchievementPrefab);
        this.menuAchievement.transform.parent = this.transform;
        this.menuAchievement.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        if (StaticVar.language == "ENG") {
            this.menuAchievementLabel = (UILabel) this.menuAchievement.transform.Find("Label").GetComponent("UILabel");
            this.menuAchievementLabelENG = (UILabel) this.menuAchievement.transform.Find("LabelENG").GetComponent("UILabel");
            this.menuAchievementLabel.text = string.Empty;
            this.menuAchievementLabelENG.text = "Achievements";
        }
        this.menuSetting = (GameObject) UnityEngine.Object.Instantiate(this.menuSettingPrefab);
        this.menuSetting.transform.parent = this.transform;
        this.menuSetting.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        if (StaticVar.language == "ENG") {
            this.menuSettingLabel = (UILabel) this.menuSetting.transform.Find("Label").GetComponent("UILabel");
            this.menuSettingLabelENG = (UILabel) this.menuSetting.transform.Find("LabelENG").GetComponent("UILabel");
            this.menuSettingLabel.text = string.Empty;
            this.menuSettingLabelENG.text = "Configuration";
        }
        this.menuShop = (GameObject) UnityEngine.Object.Instantiate(this.menuShopPrefab);
        this.menuShop.transform.parent = this.transform;
        this.menuShop.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        if (StaticVar.language == "ENG") {
            this.menuShopLabel = (UILabel) this.menuShop.transform.Find("Label").GetComponent("UILabel");
            this.menuShopLabelENG = (UILabel) this.menuShop.transform.Find("LabelENG").GetComponent("UILabel");
            this.menuShopLabel.text = string.Empty;
            this.menuShopLabelENG.text = "Shop";
        }
        this.menuPictureBook = (GameObject) UnityEngine.Object.Instantiate(this.menuPictureBookPrefab);
        this.menuPictureBook.transform.parent = this.transform;
        this.menuPictureBook.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        if (StaticVar.language == "ENG") {
            this.menuPictureBookLabel = (UILabel) this.menuPictureBook.transform.Find("Label").GetComponent("UILabel");
            this.menuPictureBookLabelENG = (UILabel) this.menuPictureBook.transform.Find("LabelENG").GetComponent("UILabel");
            this.menuPictureBookLabel.text = string.Empty;
            this.menuPictureBookLabelENG.text = "Picture Book";
        }
        this.menuMail = (GameObject) UnityEngine.Object.Instantiate(this.menuMailPrefab);
        this.menuMail.transform.parent = this.transform;
        this.menuMail.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        if (StaticVar.language == "ENG") {
            this.menuMailLabel = (UILabel) this.menuMail.transform.Find("Label").GetComponent("UILabel");
            this.menuMailLabelENG = (UILabel) this.menuMail.transform.Find("LabelENG").GetComponent("UILabel");
            this.menuMailLabel.text = string.Empty;
            this.menuMailLabelENG.text = "Message";
        }
        // When a notice flag is set, the mail icon is blanked and the large marker is centred on
        // the mail button as its child. NoNoticeMessage reverses both steps.
        this.menuMailIconSprite = (UISprite) this.menuMail.transform.Find("Sprite").GetComponent("UISprite");
        if (StaticVar.allNoticeOn == true || StaticVar.noticeOn == true) {
            this.menuMailIconSprite.spriteName = string.Empty;
            this.largeMailNoticeMarker = (GameObject) UnityEngine.Object.Instantiate(this.largeMailNoticeMarkerPrefab);
            this.largeMailNoticeMarker.transform.parent = this.menuMail.transform;
            this.largeMailNoticeMarker.transform.localScale = new Vector3(1f, 1f, 1f);
            this.largeMailNoticeMarker.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        }
        this.menuRec = (GameObject) UnityEngine.Object.Instantiate(this.menuRecPrefab);
        this.menuRec.transform.parent = this.transform;
        this.menuRec.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        if (StaticVar.language == "ENG") {
            this.menuRecLabel = (UILabel) this.menuRec.transform.Find("Label").GetComponent("UILabel");
            this.menuRecLabelENG = (UILabel) this.menuRec.transform.Find("LabelENG").GetComponent("UILabel");
            this.menuRecLabel.text = string.Empty;
            this.menuRecLabelENG.text = "Recording\nSettings";
        }
        this.menuWatchReplaysButton = (GameObject) UnityEngine.Object.Instantiate(this.menuWatchReplaysButtonPrefab);
        this.menuWatchReplaysButton.transform.parent = this.transform;
        this.menuWatchReplaysButton.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        if (StaticVar.language == "ENG") {
            this.menuWatchReplaysButtonLabel = (UILabel) this.menuWatchReplaysButton.transform.Find("Label").GetComponent("UILabel");
            this.menuWatchReplaysButtonLabelENG = (UILabel) this.menuWatchReplaysButton.transform.Find("LabelENG").GetComponent("UILabel");
            this.menuWatchReplaysButtonLabel.text = string.Empty;
            this.menuWatchReplaysButtonLabelENG.text = "Everyplay";
        }
        this.menuCatapaltButton = (GameObject) UnityEngine.Object.Instantiate(this.menuCatapaltButtonPrefab);
        this.menuCatapaltButton.transform.parent = this.transform;
        this.menuCatapaltButton.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        if (StaticVar.language == "ENG") {
            this.menuCatapaltButtonLabel = (UILabel) this.menuCatapaltButton.transform.Find("Label").GetComponent("UILabel");
            this.menuCatapaltButtonLabelENG = (UILabel) this.menuCatapaltButton.transform.Find("LabelENG").GetComponent("UILabel");
            this.menuCatapaltButtonLabel.text = string.Empty;
            this.menuCatapaltButtonLabelENG.text = "Catapult\nSetting";
        }
        // Mode-dependent buttons. In debug mode the menu gets stage select, retry, edit and
        // go-title. Otherwise, unless adventRoboOn is set, it gets retire, plus stage select
        // unless lastBossAttackOn is set. When adventRoboOn is set, neither is added. Update,
        // StageSelectOn and CancelMoveStageSelect rely on this same set.
        if (StaticVar.debugOn) {
            this.DispSelectStage();
            this.menuRetry = (GameObject) UnityEngine.Object.Instantiate(this.menuRetryPrefab);
            this.menuRetry.transform.parent = this.transform;
            this.menuRetry.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            this.menuEditButton = (GameObject) UnityEngine.Object.Instantiate(this.menuEditButtonPrefab);
            this.menuEditButton.transform.parent = this.transform;
            this.menuEditButton.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            this.menuGoTitle = (GameObject) UnityEngine.Object.Instantiate(this.menuGoTitlePrefab);
            this.menuGoTitle.transform.parent = this.transform;
            this.menuGoTitle.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        } else if (!StaticVar.adventRoboOn) {
            if (!StaticVar.lastBossAttackOn)
                this.DispSelectStage();
            this.menuRetire = (GameObject) UnityEngine.Object.Instantiate(this.menuRetirePrefab);
            this.menuRetire.transform.parent = this.transform;
            this.menuRetire.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        }
        // The order matters. Hiding the button also removes the small marker. Freezing time stops
        // gameplay. Zeroing lastRealTime makes the first animation step 0. openMenuOn is set last,
        // so Update starts animating only once every button exists.
        this.HideMenuButton();
        Time.timeScale = 0.0f;
        this.lastRealTime = 0.0f;
        this.timer = 0.0f;
        this.openMenuOn = true;
    }

    /// <summary>
    /// Creates the stage select button at 0.3 scale. OnMenuButton calls it in debug mode, and in
    /// normal mode outside the last-boss attack. For non-English languages it returns early and
    /// keeps the prefab labels.
    /// </summary>
    public virtual void DispSelectStage() {
        this.menuSelectStage = (GameObject) UnityEngine.Object.Instantiate(this.menuSelectStagePrefab);
        this.menuSelectStage.transform.parent = this.transform;
        this.menuSelectStage.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        if (!(StaticVar.language == "ENG"))
            return;
        this.menuSelectStageLabel = (UILabel) this.menuSelectStage.transform.Find("Label").GetComponent("UILabel");
        this.menuSelectStageLabelENG = (UILabel) this.menuSelectStage.transform.Find("LabelENG").GetComponent("UILabel");
        this.menuSelectStageLabel.text = string.Empty;
        this.menuSelectStageLabelENG.text = "Stage Select";
    }

    /// <summary>
    /// Destroys the small marker if it exists. The field is not cleared, but a destroyed object
    /// compares equal to null, so Update can create a fresh marker later.
    /// </summary>
    public virtual void DeleteMailNoticeMarker() {
        if (!(this.mailNoticeMarker != null))
            return;
        UnityEngine.Object.Destroy(this.mailNoticeMarker);
    }

    /// <summary>
    /// Closes the menu and resumes play. The catapult's shot mode is restored from the item flags,
    /// with the pin-point bomb taking precedence over rapid fire, then plain shooting.
    /// Time.timeScale goes back to 1 before the buttons are removed and the menu button reappears.
    /// </summary>
    public virtual void ReturnOn() {
        GameObject.Find("BGMController").gameObject.SendMessage("PlayStart", SendMessageOptions.DontRequireReceiver);
        if (StaticVar.useItemPinPointBomb) {
            this.catapaltObject.SendMessage("SetCatapaltPinPointBomb", SendMessageOptions.DontRequireReceiver);
            this.messageController.StartPinPointBomb();
        } else if (StaticVar.useItemRapidFireBomb)
            this.catapaltObject.SendMessage("SetCatapaltRapidShotOn", SendMessageOptions.DontRequireReceiver);
        else
            this.catapaltObject.SendMessage("SetCatapaltShotOn", SendMessageOptions.DontRequireReceiver);
        Time.timeScale = 1f;
        if (StaticVar.bombCompOn)
            GameObject.Find("AchievController").SendMessage("BombCompAchievCheck", SendMessageOptions.DontRequireReceiver);
        this.DeleteMenuProc();
        this.DispMenuButton();
        // Recording is settled against the value saved at open. If recOn is unchanged and equals
        // 1, recording resumes. If it is unchanged and is not 1, nothing happens. If it was
        // switched to 1 in the menu, recording starts. If it was switched away from 1, recording
        // stops. For example, a value of 0 at open and 1 now sends StartRecording.
        if (StaticVar.recOn == this.recOnBackup) {
            if (StaticVar.recOn != 1)
                return;
            GameObject.Find("ApplicationController").gameObject.SendMessage("ResumeRecording", SendMessageOptions.DontRequireReceiver);
        } else if (StaticVar.recOn == 1)
            GameObject.Find("ApplicationController").gameObject.SendMessage("StartRecording", SendMessageOptions.DontRequireReceiver);
        else
            GameObject.Find("ApplicationController").gameObject.SendMessage("StopRecording", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Restarts the stage from the menu. It acts only in "Menu", so it does nothing while a
    /// confirmation dialog holds another status. On the last boss stage the boss flags are cleared,
    /// but lastBossStageOn stays set. Time.timeScale is restored before RetryGame runs.
    /// </summary>
    public virtual void RetryOn() {
        if (!(StaticVar.playStatus == "Menu"))
            return;
        StaticVar.playStatus = "Play";
        if (StaticVar.lastBossStageOn) {
            StaticVar.lastBossOn = false;
            StaticVar.lastBossAttackOn = false;
        }
        StaticVar.adventRoboOn = false;
        GameObject.Find("BGMController").gameObject.SendMessage("PlayStart", SendMessageOptions.DontRequireReceiver);
        this.DeleteMenuProc();
        Time.timeScale = 1f;
        this.playModeController.RetryGame();
    }

    /// <summary>
    /// With no shots fired yet, or in debug mode, stage select loads at once. Otherwise a
    /// confirmation dialog is shown and every menu button's collider is disabled, so taps reach
    /// only the dialog. CancelMoveStageSelect re-enables the same eleven colliders.
    /// </summary>
    public virtual void StageSelectOn() {
        if (StaticVar.shotCount == 0)
            this.MoveStageSelect();
        else if (StaticVar.debugOn) {
            this.MoveStageSelect();
        } else {
            StaticVar.playStatus = "MoveStageConfi";
            GameObject.Find("MessageController").gameObject.SendMessage("DispMoveStageConfi", SendMessageOptions.DontRequireReceiver);
            // menuReturn is created only when the opening animation completes, so this path
            // expects a fully opened menu. In normal mode menuRetire always exists whenever
            // menuSelectStage does, because both are skipped only when adventRoboOn is set.
            var collider1 = (Collider) this.menuReturn.GetComponent(typeof (Collider));
            collider1.enabled = false;
            var collider2 = (Collider) this.menuAchievement.GetComponent(typeof (Collider));
            collider2.enabled = false;
            var collider3 = (Collider) this.menuSelectStage.GetComponent(typeof (Collider));
            collider3.enabled = false;
            var collider4 = (Collider) this.menuSetting.GetComponent(typeof (Collider));
            collider4.enabled = false;
            var collider5 = (Collider) this.menuShop.GetComponent(typeof (Collider));
            collider5.enabled = false;
            var collider6 = (Collider) this.menuRetire.GetComponent(typeof (Collider));
            collider6.enabled = false;
            var collider7 = (Collider) this.menuPictureBook.GetComponent(typeof (Collider));
            collider7.enabled = false;
            var collider8 = (Collider) this.menuMail.GetComponent(typeof (Collider));
            collider8.enabled = false;
            var collider9 = (Collider) this.menuRec.GetComponent(typeof (Collider));
            collider9.enabled = false;
            var collider10 = (Collider) this.menuWatchReplaysButton.GetComponent(typeof (Collider));
            collider10.enabled = false;
            var collider11 = (Collider) this.menuCatapaltButton.GetComponent(typeof (Collider));
            collider11.enabled = false;
        }
    }

    /// <summary>
    /// Leaves for stage select. All last-boss flags are cleared, lastBossStageOn included, unlike
    /// in RetryOn. Time.timeScale is global and outlives the scene change, so it is reset to 1
    /// before loading. Recording stops, and callType is set for the next scene.
    /// </summary>
    public virtual void MoveStageSelect() {
        if (StaticVar.lastBossStageOn) {
            StaticVar.lastBossStageOn = false;
            StaticVar.lastBossOn = false;
            StaticVar.lastBossAttackOn = false;
        }
        StaticVar.adventRoboOn = false;
        Time.timeScale = 1f;
        GameObject.Find("ApplicationController").gameObject.SendMessage("StopRecording", SendMessageOptions.DontRequireReceiver);
        StaticVar.callType = "Play";
        Application.LoadLevel("StageSelect");
    }

    /// <summary>
    /// Undoes StageSelectOn's collider disabling when the confirmation is declined. It expects the
    /// same eleven buttons to exist and does not itself change playStatus.
    /// </summary>
    public virtual void CancelMoveStageSelect() {
        var collider1 = (Collider) this.menuReturn.GetComponent(typeof (Collider));
        collider1.enabled = true;
        var collider2 = (Collider) this.menuAchievement.GetComponent(typeof (Collider));
        collider2.enabled = true;
        var collider3 = (Collider) this.menuSelectStage.GetComponent(typeof (Collider));
        collider3.enabled = true;
        var collider4 = (Collider) this.menuSetting.GetComponent(typeof (Collider));
        collider4.enabled = true;
        var collider5 = (Collider) this.menuShop.GetComponent(typeof (Collider));
        collider5.enabled = true;
        var collider6 = (Collider) this.menuRetire.GetComponent(typeof (Collider));
        collider6.enabled = true;
        var collider7 = (Collider) this.menuPictureBook.GetComponent(typeof (Collider));
        collider7.enabled = true;
        var collider8 = (Collider) this.menuMail.GetComponent(typeof (Collider));
        collider8.enabled = true;
        var collider9 = (Collider) this.menuRec.GetComponent(typeof (Collider));
        collider9.enabled = true;
        var collider10 = (Collider) this.menuWatchReplaysButton.GetComponent(typeof (Collider));
        collider10.enabled = true;
        var collider11 = (Collider) this.menuCatapaltButton.GetComponent(typeof (Collider));
        collider11.enabled = true;
    }

    /// <summary>
    /// Asks for confirmation to give up. The status moves from "Menu" to "Retire", so the menu
    /// stays open behind the dialog while RetryOn and a second RetireOn are refused.
    /// </summary>
    public virtual void RetireOn() {
        if (!(StaticVar.playStatus == "Menu"))
            return;
        StaticVar.playStatus = "Retire";
        GameObject.Find("MessageController").gameObject.SendMessage("DispRetireConfi", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Confirms giving up. Unlike RetireOn, it has no status guard. It mirrors RetryOn's cleanup:
    /// boss flags on the last boss stage, adventRoboOn, BGM restart, and button removal. It also
    /// sets giveUpOn, and it ends through GameOver instead of RetryGame.
    /// </summary>
    public virtual void OnRetireYesButton() {
        StaticVar.playStatus = "Play";
        StaticVar.giveUpOn = true;
        if (StaticVar.lastBossStageOn) {
            StaticVar.lastBossOn = false;
            StaticVar.lastBossAttackOn = false;
        }
        StaticVar.adventRoboOn = false;
        GameObject.Find("BGMController").gameObject.SendMessage("PlayStart", SendMessageOptions.DontRequireReceiver);
        this.DeleteMenuProc();
        Time.timeScale = 1f;
        this.playModeController.GameOver();
    }

    /// <summary>
    /// Clears the notice display inside the menu by restoring the mail icon and destroying the
    /// large marker. Both are null-checked, and destroyed objects compare equal to null, so a call
    /// while the menu is closed changes nothing.
    /// </summary>
    public virtual void NoNoticeMessage() {
        if (this.menuMailIconSprite != null)
            this.menuMailIconSprite.spriteName = "menu_icon_mail";
        if (!(this.largeMailNoticeMarker != null))
            return;
        UnityEngine.Object.Destroy(this.largeMailNoticeMarker);
    }
}
