/*
 * Runs the in-game banner of five consumable item buttons: jewel up, energy up, infinite energy,
 * rapid fire bomb and pin point bomb. Awake caches the labels and sprites from fixed child paths,
 * and SetItemButton repaints counts, colors and lock marks from the shared StaticVar fields. A tap
 * handler (OnItem...) only records a pending selection, highlights the button and messages
 * MessageController. OnYesButton then commits every pending selection: it sets the StaticVar use
 * flags, lowers and saves stock and notifies other scene objects, while OnNoButton drops all
 * pending selections and repaints. Awake must run before any repaint because every method reads
 * the cached widgets.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemBanner : MonoBehaviour
{
    /// <summary>
    /// Stock count labels, one per item, filled from the StaticVar item counters.
    /// </summary>
    private UILabel jewelUpNumberLabel;
    private UILabel energyUpNumberLabel;
    private UILabel infiniteEnergyNumberLabel;
    private UILabel rapidBombNumberLabel;
    private UILabel pinPointBombNumberLabel;
    /// <summary>
    /// For each item: BG1 and BG2 are background sprites recolored by state, a content sprite or
    /// label is tinted, and a LockMark sprite is shown by setting its spriteName to
    /// "stageselect_lockmark" or cleared to an empty name.
    /// </summary>
    private UISprite jewelUpBG1;
    private UISprite jewelUpBG2;
    private UISprite jewelUpSprite;
    private UILabel jewelUpLabel;
    private UIWidget jewelUpWidget;
    private UISprite jewelUpLockMark;
    private UISprite energyUpBG1;
    private UISprite energyUpBG2;
    private UISprite energyUpSprite;
    private UILabel energyUpLabel;
    private UIWidget energyUpWidget;
    private UISprite energyUpLockMark;
    private UISprite infiniteEnergyBG1;
    private UISprite infiniteEnergyBG2;
    private UISprite infiniteEnergySprite;
    private UISprite infiniteMark;
    private UISprite infiniteEnergyLockMark;
    private UISprite rapidFireBombBG1;
    private UISprite rapidFireBombBG2;
    private UISprite rapidFireBombSprite;
    private UISprite rapidFireSprite;
    private UISprite rapidFireBombLockMark;
    private UISprite pinPointBombBG1;
    private UISprite pinPointBombBG2;
    private UISprite pinPointBombSprite;
    private UISprite pinPointTargetMark;
    private UISprite pinPointBombLockMark;
    /// <summary>
    /// Pending selections set by the tap handlers and consumed by OnYesButton or cleared by
    /// OnNoButton. Setting one flag does not clear the others, so OnYesButton commits every flag
    /// that is true at the time.
    /// </summary>
    private bool jewelUpSelectOn;
    private bool energyUpSelectOn;
    private bool infiniteEnergySelectOn;
    private bool rapidFireBombSelectOn;
    private bool pinPointBombSelectOn;
    /// <summary>
    /// Looked up only when an active pin point bomb is tapped again.
    /// </summary>
    private PlayModeController playController;
    /// <summary>
    /// True only if the scene loaded when Awake ran is named "GamePlay"; every tap handler requires
    /// it, so the banner is display-only in any other scene.
    /// </summary>
    private bool itemUseOn;

    /// <summary>
    /// Every child path below must exist under this transform with the named component, or the
    /// lookup chain fails before the banner can be used.
    /// </summary>
    public virtual void Awake()
    {
        jewelUpNumberLabel = (UILabel)transform.FindChild("ItemJewelUpNumber").GetComponent("UILabel");
        energyUpNumberLabel = (UILabel)transform.FindChild("ItemEnergyUpNumber").GetComponent("UILabel");
        infiniteEnergyNumberLabel = (UILabel)transform.FindChild("ItemInfiniteEnergyNumber").GetComponent("UILabel");
        rapidBombNumberLabel = (UILabel)transform.FindChild("ItemRapidFireBombNumber").GetComponent("UILabel");
        pinPointBombNumberLabel = (UILabel)transform.FindChild("ItemPinPointBombNumber").GetComponent("UILabel");

        jewelUpBG1 = (UISprite)transform.FindChild("ItemJewelUp/BG1").GetComponent("UISprite");
        jewelUpBG2 = (UISprite)transform.FindChild("ItemJewelUp/BG2").GetComponent("UISprite");
        jewelUpSprite = (UISprite)transform.FindChild("ItemJewelUp/JewelSprite").GetComponent("UISprite");
        jewelUpLabel = (UILabel)transform.FindChild("ItemJewelUp/JewelUpLabel").GetComponent("UILabel");
        jewelUpWidget = (UIWidget)transform.FindChild("ItemJewelUp/JewelUpLabel").GetComponent("UIWidget");
        jewelUpLockMark = (UISprite)transform.FindChild("ItemJewelUp/LockMark").GetComponent("UISprite");

        energyUpBG1 = (UISprite)transform.FindChild("ItemEnergyUp/BG1").GetComponent("UISprite");
        energyUpBG2 = (UISprite)transform.FindChild("ItemEnergyUp/BG2").GetComponent("UISprite");
        energyUpSprite = (UISprite)transform.FindChild("ItemEnergyUp/EnergySprite").GetComponent("UISprite");
        energyUpLabel = (UILabel)transform.FindChild("ItemEnergyUp/EnergyUpLabel").GetComponent("UILabel");
        energyUpWidget = (UIWidget)transform.FindChild("ItemEnergyUp/EnergyUpLabel").GetComponent("UIWidget");
        energyUpLockMark = (UISprite)transform.FindChild("ItemEnergyUp/LockMark").GetComponent("UISprite");

        infiniteEnergyBG1 = (UISprite)transform.FindChild("ItemInfiniteEnergy/BG1").GetComponent("UISprite");
        infiniteEnergyBG2 = (UISprite)transform.FindChild("ItemInfiniteEnergy/BG2").GetComponent("UISprite");
        infiniteEnergySprite = (UISprite)transform.FindChild("ItemInfiniteEnergy/EnergySprite").GetComponent("UISprite");
        infiniteMark = (UISprite)transform.FindChild("ItemInfiniteEnergy/InfiniteMark").GetComponent("UISprite");
        infiniteEnergyLockMark = (UISprite)transform.FindChild("ItemInfiniteEnergy/LockMark").GetComponent("UISprite");

        rapidFireBombBG1 = (UISprite)transform.FindChild("ItemRapidFireBomb/BG1").GetComponent("UISprite");
        rapidFireBombBG2 = (UISprite)transform.FindChild("ItemRapidFireBomb/BG2").GetComponent("UISprite");
        rapidFireBombSprite = (UISprite)transform.FindChild("ItemRapidFireBomb/BombSprite").GetComponent("UISprite");
        rapidFireSprite = (UISprite)transform.FindChild("ItemRapidFireBomb/RapidFireSprite").GetComponent("UISprite");
        rapidFireBombLockMark = (UISprite)transform.FindChild("ItemRapidFireBomb/LockMark").GetComponent("UISprite");

        pinPointBombBG1 = (UISprite)transform.FindChild("ItemPinPointBomb/BG1").GetComponent("UISprite");
        pinPointBombBG2 = (UISprite)transform.FindChild("ItemPinPointBomb/BG2").GetComponent("UISprite");
        pinPointBombSprite = (UISprite)transform.FindChild("ItemPinPointBomb/BombSprite").GetComponent("UISprite");
        pinPointTargetMark = (UISprite)transform.FindChild("ItemPinPointBomb/TargetMarkSprite").GetComponent("UISprite");
        pinPointBombLockMark = (UISprite)transform.FindChild("ItemPinPointBomb/LockMark").GetComponent("UISprite");

        // Decided once; it is not re-checked later.
        if (Application.loadedLevelName == "GamePlay") {
            itemUseOn = true;
        } else {
            itemUseOn = false;
        }
    }

    /// <summary>
    /// Start runs after Awake on all objects, so the cached widgets are ready for the first
    /// repaint.
    /// </summary>
    public virtual void Start()
    {
        SetItemButton();
    }

    /// <summary>
    /// Rebuilds the whole banner from StaticVar. The order matters: all lock marks are cleared
    /// first, then each active exclusive item locks the other exclusive items, and finally the mode
    /// checks lock all five. For example, with useItemRapidFireBomb true and no special mode, only
    /// the infinite energy and pin point marks are set.
    /// </summary>
    public virtual void SetItemButton()
    {
        // Concatenating with an empty string turns the int count into text, e.g. 3 becomes "3".
        jewelUpNumberLabel.text = string.Empty + StaticVar.itemJewelUp;
        energyUpNumberLabel.text = string.Empty + StaticVar.itemEnergyUp;
        infiniteEnergyNumberLabel.text = string.Empty + StaticVar.itemInfiniteEnergy;
        rapidBombNumberLabel.text = string.Empty + StaticVar.itemRapidFireBomb;
        pinPointBombNumberLabel.text = string.Empty + StaticVar.itemPinPointBomb;

        jewelUpLockMark.spriteName = string.Empty;
        energyUpLockMark.spriteName = string.Empty;
        infiniteEnergyLockMark.spriteName = string.Empty;
        rapidFireBombLockMark.spriteName = string.Empty;
        pinPointBombLockMark.spriteName = string.Empty;

        //1.ジュエルアップ
        if (StaticVar.useItemJewelUp) {
            // Active item: green BG1 and opaque BG2. The icon and label colors are not touched in
            // this branch, so they keep whatever an earlier repaint gave them.
            jewelUpBG1.color = new Color32(0, 255, 97, 255);
            jewelUpBG2.color = new Color32(0, 141, 53, 255);
        } else {
            // Not active and out of stock: grey BG1, BG2 with zero alpha, grey icon, dark red text
            // with a black outline. With stock left, the button is white with bright red text and
            // a white outline instead.
            if (StaticVar.itemJewelUp == 0) {
                jewelUpBG1.color = new Color32(80, 80, 80, 255);
                jewelUpBG2.color = new Color32(0, 141, 53, 0);
                jewelUpSprite.color = Color.grey;
                jewelUpWidget.color = new Color32(86, 13, 13, 255);
                jewelUpLabel.effectColor = Color.black;
            } else {
                jewelUpBG1.color = Color.white;
                jewelUpBG2.color = new Color32(0, 141, 53, 0);
                jewelUpSprite.color = Color.white;
                jewelUpWidget.color = new Color32(219, 21, 21, 255);
                jewelUpLabel.effectColor = Color.white;
            }
        }

        //2.エネルギーアップ
        if (StaticVar.useItemEnergyUp) {
            // Same three-state coloring as jewel up.
            energyUpBG1.color = new Color32(0, 255, 97, 255);
            energyUpBG2.color = new Color32(0, 141, 53, 255);
        } else {
            if (StaticVar.itemEnergyUp == 0) {
                energyUpBG1.color = new Color32(80, 80, 80, 255);
                energyUpBG2.color = new Color32(0, 141, 53, 0);
                energyUpSprite.color = Color.grey;
                energyUpWidget.color = new Color32(86, 13, 13, 255);
                energyUpLabel.effectColor = Color.black;
            } else {
                energyUpBG1.color = Color.white;
                energyUpBG2.color = new Color32(0, 141, 53, 0);
                energyUpSprite.color = Color.white;
                energyUpWidget.color = new Color32(219, 21, 21, 255);
                energyUpLabel.effectColor = Color.white;
            }
        }

        //3.インフィニットエネルギー
        if (StaticVar.useItemInfiniteEnergy) {
            // Infinite energy, rapid fire bomb and pin point bomb exclude each other: whichever is
            // active marks the other two as locked. Jewel up and energy up never lock anything
            // here.
            rapidFireBombLockMark.spriteName = "stageselect_lockmark";
            pinPointBombLockMark.spriteName = "stageselect_lockmark";
            infiniteEnergyBG1.color = new Color32(0, 255, 97, 255);
            infiniteEnergyBG2.color = new Color32(0, 141, 53, 255);
        } else {
            // The out-of-stock and in-stock branches tint the infinite mark instead of a label.
            // The in-stock red (219, 32, 32) differs slightly from the red used on the jewel and
            // energy labels.
            if (StaticVar.itemInfiniteEnergy == 0) {
                infiniteEnergyBG1.color = new Color32(80, 80, 80, 255);
                infiniteEnergyBG2.color = new Color32(0, 141, 53, 0);
                infiniteEnergySprite.color = Color.grey;
                infiniteMark.color = new Color32(86, 13, 13, 255);
            } else {
                infiniteEnergyBG1.color = Color.white;
                infiniteEnergyBG2.color = new Color32(0, 141, 53, 0);
                infiniteEnergySprite.color = Color.white;
                infiniteMark.color = new Color32(219, 32, 32, 255);
            }
        }

        //ラピッドファイアボム
        if (StaticVar.useItemRapidFireBomb) {
            // Rapid fire bomb active: lock infinite energy and pin point bomb.
            infiniteEnergyLockMark.spriteName = "stageselect_lockmark";
            pinPointBombLockMark.spriteName = "stageselect_lockmark";
            rapidFireBombBG1.color = new Color32(0, 255, 97, 255);
            rapidFireBombBG2.color = new Color32(0, 141, 53, 255);
        }
        else {
            if (StaticVar.itemRapidFireBomb == 0) {
                rapidFireBombBG1.color = new Color32(80, 80, 80, 255);
                rapidFireBombBG2.color = new Color32(0, 141, 53, 0);
                rapidFireBombSprite.color = Color.grey;
                rapidFireSprite.color = new Color32(86, 13, 13, 255);
            } else {
                rapidFireBombBG1.color = Color.white;
                rapidFireBombBG2.color = new Color32(0, 141, 53, 0);
                rapidFireBombSprite.color = Color.white;
                rapidFireSprite.color = new Color32(219, 32, 32, 255);
            }
        }

        //ピンポイントボム
        if (StaticVar.useItemPinPointBomb) {
            // Pin point bomb active: lock infinite energy and rapid fire bomb.
            infiniteEnergyLockMark.spriteName = "stageselect_lockmark";
            rapidFireBombLockMark.spriteName = "stageselect_lockmark";
            pinPointBombBG1.color = new Color32(0, 255, 97, 255);
            pinPointBombBG2.color = new Color32(0, 141, 53, 255);
        } else {
            if (StaticVar.itemPinPointBomb == 0) {
                pinPointBombBG1.color = new Color32(80, 80, 80, 255);
                pinPointBombBG2.color = new Color32(0, 141, 53, 0);
                pinPointBombSprite.color = Color.grey;
                pinPointTargetMark.color = new Color32(86, 13, 13, 255);
            } else {
                pinPointBombBG1.color = Color.white;
                pinPointBombBG2.color = new Color32(0, 141, 53, 0);
                pinPointBombSprite.color = Color.white;
                pinPointTargetMark.color = new Color32(219, 32, 32, 255);
            }
        }

        //アドベントロボ & 最後のボスステージ
        if (StaticVar.adventRoboOn == true || StaticVar.lastBossStageOn == true) {
            // In advent robo or last boss stages all five marks are locked. The tap handlers test
            // the same two flags, so taps are ignored there as well.
            jewelUpLockMark.spriteName = "stageselect_lockmark";
            energyUpLockMark.spriteName = "stageselect_lockmark";
            infiniteEnergyLockMark.spriteName = "stageselect_lockmark";
            rapidFireBombLockMark.spriteName = "stageselect_lockmark";
            pinPointBombLockMark.spriteName = "stageselect_lockmark";
        }

        if (StaticVar.missionOn) {
            // Mission play also locks all five marks.
            jewelUpLockMark.spriteName = "stageselect_lockmark";
            energyUpLockMark.spriteName = "stageselect_lockmark";
            infiniteEnergyLockMark.spriteName = "stageselect_lockmark";
            rapidFireBombLockMark.spriteName = "stageselect_lockmark";
            pinPointBombLockMark.spriteName = "stageselect_lockmark";
        }

        // Expert mode locks the marks only in the GamePlay scene, so other scenes show the buttons
        // unlocked. The tap handlers test expertOn in any scene, but outside GamePlay itemUseOn is
        // already false.
        if (StaticVar.expertOn && Application.loadedLevelName == "GamePlay") {
            jewelUpLockMark.spriteName = "stageselect_lockmark";
            energyUpLockMark.spriteName = "stageselect_lockmark";
            infiniteEnergyLockMark.spriteName = "stageselect_lockmark";
            rapidFireBombLockMark.spriteName = "stageselect_lockmark";
            pinPointBombLockMark.spriteName = "stageselect_lockmark";
        }
    }

    /// <summary>
    /// Public entry that repaints the banner from the current StaticVar state by delegating to
    /// SetItemButton.
    /// </summary>
    public virtual void UpdateDispItemBanner()
    {
        SetItemButton();
    }

    public virtual void OnItemJewelUp()
    {
        // A tap counts only while in GamePlay, with playStatus exactly "Play", outside the advent
        // robo, last boss and expert modes, and while jewel up is not yet active. Once used it
        // stays active, and further taps do nothing.
        if (itemUseOn == true && StaticVar.playStatus == "Play" && StaticVar.adventRoboOn == false && StaticVar.lastBossStageOn == false
            && StaticVar.expertOn == false && StaticVar.useItemJewelUp == false)
        {
            // With stock left, the button is highlighted and marked pending, and MessageController
            // receives DispMessageUseItem with 1, the number this method uses for jewel up (energy
            // up sends 2, infinite energy 3, rapid fire bomb 4). With zero stock, the no-item
            // board is requested instead.
            if (StaticVar.itemJewelUp > 0) {
                jewelUpSelectOn = true;
                jewelUpBG1.color = new Color32(0, 255, 97, 255);
                jewelUpBG2.color = new Color32(0, 141, 53, 255);
                GameObject.Find("MessageController").SendMessage("DispMessageUseItem", 1, SendMessageOptions.DontRequireReceiver);
            } else {
                DispNoItemConfiBoard();
            }
        }
    }

    public virtual void OnItemEnergyUp()
    {
        // Same guard as jewel up, checked against energy up's own use flag.
        if (itemUseOn == true && StaticVar.playStatus == "Play" && StaticVar.adventRoboOn == false && StaticVar.lastBossStageOn == false
            && StaticVar.expertOn == false && StaticVar.useItemEnergyUp == false) {
            if (StaticVar.itemEnergyUp > 0) {
                energyUpSelectOn = true;
                energyUpBG1.color = new Color32(0, 255, 97, 255);
                energyUpBG2.color = new Color32(0, 141, 53, 255);
                GameObject.Find("MessageController").SendMessage("DispMessageUseItem", 2, SendMessageOptions.DontRequireReceiver);
            } else {
                DispNoItemConfiBoard();
            }
        }
    }

    public virtual void OnItemInfiniteEnergy()
    {
        // Besides the common guard, none of the three exclusive items may be active. This matches
        // the lock marks SetItemButton sets.
        if (itemUseOn == true && StaticVar.playStatus == "Play" && StaticVar.adventRoboOn == false && StaticVar.lastBossStageOn == false
            && StaticVar.expertOn == false && StaticVar.useItemInfiniteEnergy == false && StaticVar.useItemRapidFireBomb == false
            && StaticVar.useItemPinPointBomb == false) {
            if (StaticVar.itemInfiniteEnergy > 0) {
                infiniteEnergySelectOn = true;
                infiniteEnergyBG1.color = new Color32(0, 255, 97, 255);
                infiniteEnergyBG2.color = new Color32(0, 141, 53, 255);
                GameObject.Find("MessageController").SendMessage("DispMessageUseItem", 3, SendMessageOptions.DontRequireReceiver);
            } else {
                DispNoItemConfiBoard();
            }
        }
    }

    public virtual void OnItemRapidFireBomb()
    {
        // Same exclusivity guard as infinite energy.
        if (itemUseOn == true && StaticVar.playStatus == "Play" && StaticVar.adventRoboOn == false && StaticVar.lastBossStageOn == false
            && StaticVar.expertOn == false && StaticVar.useItemInfiniteEnergy == false && StaticVar.useItemRapidFireBomb == false
            && StaticVar.useItemPinPointBomb == false) {
            if (StaticVar.itemRapidFireBomb > 0) {
                rapidFireBombSelectOn = true;
                rapidFireBombBG1.color = new Color32(0, 255, 97, 255);
                rapidFireBombBG2.color = new Color32(0, 141, 53, 255);
                GameObject.Find("MessageController").SendMessage("DispMessageUseItem", 4, SendMessageOptions.DontRequireReceiver);
            }
            else {
                DispNoItemConfiBoard();
            }
        }
    }

    public virtual void OnItemPinPointBomb()
    {
        // This button is a toggle and skips the exclusivity check for the release path. If the pin
        // point bomb is already active, a tap clears the pending flag, restores the normal colors
        // and calls PlayModeController.ReleasePinPointBomb, without any stock check.
        if (itemUseOn == true && StaticVar.playStatus == "Play" && StaticVar.adventRoboOn == false && StaticVar.lastBossStageOn == false
            && StaticVar.expertOn == false) {
            if(StaticVar.useItemPinPointBomb) {
                pinPointBombSelectOn = false;
                pinPointBombBG1.color = Color.white;
                pinPointBombBG2.color = new Color32(0, 141, 53, 0);
                // Requires a scene object named GameController carrying PlayModeController; the
                // lookup runs on every release.
                playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
                playController.ReleasePinPointBomb();
            } else if (StaticVar.useItemInfiniteEnergy == false && StaticVar.useItemRapidFireBomb == false && StaticVar.useItemPinPointBomb == false) {
                // Same stock check as the other items, but the message sent is DispMessageUsePPB
                // and carries no item number.
                if (StaticVar.itemPinPointBomb > 0) {
                    pinPointBombSelectOn = true;
                    pinPointBombBG1.color = new Color32(0, 255, 97, 255);
                    pinPointBombBG2.color = new Color32(0, 141, 53, 255);
                    GameObject.Find("MessageController").SendMessage("DispMessageUsePPB", SendMessageOptions.DontRequireReceiver);
                } else {
                    DispNoItemConfiBoard();
                }
            }
        }
    }

    /// <summary>
    /// Shared by all five handlers when stock is zero. A scene object named MessageController must
    /// exist for the call to go through; DontRequireReceiver only covers the case where no
    /// component handles the message.
    /// </summary>
    public virtual void DispNoItemConfiBoard()
    {
        GameObject.Find("MessageController").SendMessage("DispNoItemConfiBoard", SendMessageOptions.DontRequireReceiver);
    }

    public virtual void OnYesButton()
    {
        // Restores playStatus from oldPlayStatus before committing anything, so the "Play" test in
        // the tap handlers sees the restored status afterwards.
        StaticVar.playStatus = StaticVar.oldPlayStatus;
        if (jewelUpSelectOn) {
            jewelUpSelectOn = false;
            // Commit order for a stock item: clear the pending flag, set the use flag, set its
            // probability value, decrement stock, write it under "ItemJewelUp" and save at once so
            // the count survives a restart. Stock 3 becomes 2 in both StaticVar and PlayerPrefs.
            StaticVar.useItemJewelUp = true;
            StaticVar.jewelProbability = 50;
            StaticVar.itemJewelUp--;
            PlayerPrefs.SetInt("ItemJewelUp", StaticVar.itemJewelUp);
            PlayerPrefs.Save();
            // Only the count label is refreshed; the green highlight from the tap stays, matching
            // the active look SetItemButton gives a used item.
            jewelUpNumberLabel.text = string.Empty + StaticVar.itemJewelUp;
        }

        if (energyUpSelectOn) {
            energyUpSelectOn = false;
            // Same commit steps as jewel up, using the energy flag, value and "ItemEnergyUp" key.
            StaticVar.useItemEnergyUp = true;
            StaticVar.energyProbability = 40;
            StaticVar.itemEnergyUp--;
            PlayerPrefs.SetInt("ItemEnergyUp", StaticVar.itemEnergyUp);
            PlayerPrefs.Save();
            energyUpNumberLabel.text = string.Empty + StaticVar.itemEnergyUp;
        }

        if (infiniteEnergySelectOn) {
            infiniteEnergySelectOn = false;
            // Besides saving stock under "ItemInfiniteEnergy", this locks rapid fire and pin point
            // at once, matching SetItemButton, and asks MessageController to show the infinite
            // energy timer.
            StaticVar.useItemInfiniteEnergy = true;
            StaticVar.itemInfiniteEnergy--;
            PlayerPrefs.SetInt("ItemInfiniteEnergy", StaticVar.itemInfiniteEnergy);
            PlayerPrefs.Save();
            infiniteEnergyNumberLabel.text = string.Empty + StaticVar.itemInfiniteEnergy;
            rapidFireBombLockMark.spriteName = "stageselect_lockmark";
            pinPointBombLockMark.spriteName = "stageselect_lockmark";
            GameObject.Find("MessageController").SendMessage("DispInfiniteEnergyTimer", SendMessageOptions.DontRequireReceiver);
        }

        if (rapidFireBombSelectOn) {
            rapidFireBombSelectOn = false;
            // Saves stock under "ItemRapidFireBomb", locks the other two exclusive items, starts
            // the timer display and tells the scene object named "Catapalt" to switch on rapid
            // shots.
            StaticVar.useItemRapidFireBomb = true;
            StaticVar.itemRapidFireBomb--;
            PlayerPrefs.SetInt("ItemRapidFireBomb", StaticVar.itemRapidFireBomb);
            PlayerPrefs.Save();
            rapidBombNumberLabel.text = string.Empty + StaticVar.itemRapidFireBomb;
            infiniteEnergyLockMark.spriteName = "stageselect_lockmark";
            pinPointBombLockMark.spriteName = "stageselect_lockmark";
            GameObject.Find("MessageController").SendMessage("DispRapidFireBombTimer", SendMessageOptions.DontRequireReceiver);
            GameObject.Find("Catapalt").SendMessage("SetCatapaltRapidShotOn", SendMessageOptions.DontRequireReceiver);
        }

        if (pinPointBombSelectOn) {
            pinPointBombSelectOn = false;
            // Only the use flag, the two lock marks and the start messages are set here.
            // itemPinPointBomb is neither decremented nor saved in this method; UpdatePinPointBomb
            // only re-reads it into the label.
            StaticVar.useItemPinPointBomb = true;
            infiniteEnergyLockMark.spriteName = "stageselect_lockmark";
            rapidFireBombLockMark.spriteName = "stageselect_lockmark";
            GameObject.Find("MessageController").SendMessage("StartPinPointBomb", SendMessageOptions.DontRequireReceiver);
            GameObject.Find("Catapalt").SendMessage("SetCatapaltPinPointBomb", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Cancels the prompt: restores playStatus, drops every pending selection, then repaints. A
    /// highlighted but uncommitted button still has its use flag false, so SetItemButton returns it
    /// to its in-stock or out-of-stock colors.
    /// </summary>
    public virtual void OnNoButton()
    {
        StaticVar.playStatus = StaticVar.oldPlayStatus;
        jewelUpSelectOn = false;
        energyUpSelectOn = false;
        infiniteEnergySelectOn = false;
        rapidFireBombSelectOn = false;
        pinPointBombSelectOn = false;
        SetItemButton();
    }

    /// <summary>
    /// Refreshes only the pin point bomb count label from StaticVar; colors and lock marks are left
    /// unchanged.
    /// </summary>
    public virtual void UpdatePinPointBomb()
    {
        pinPointBombNumberLabel.text = string.Empty + StaticVar.itemPinPointBomb;
    }

    /// <summary>
    /// Empty; nothing in this class calls it.
    /// </summary>
    public virtual void Main()
    {
    }
}
