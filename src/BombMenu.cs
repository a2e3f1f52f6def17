/*
 * Runs a carousel-style bomb picker. It lays out the unlocked bomb buttons in a row of slots,
 * rotates the row one slot at a time until the tapped bomb sits in the centre, and after five idle
 * seconds collapses the other buttons into the centre one. The shared StaticVar.bombPosTbl is the
 * single source of layout: slots 1 to 7 map to x = -168 to 168 in steps of 56, slot 4 is the
 * centre, and slots 0 and 8 only hold a bomb while a shift wraps it round. Update drives the open,
 * step, close-timer and close phases through boolean flags that the public entry points set. The
 * same script also spawns the extra-bomb object and shows its coin prompt.
 */
using UnityEngine;
using System;

[Serializable]
public class BombMenu : MonoBehaviour {
	private MessageController messageController;
	
	/// <summary>
	/// Prefabs set in the Inspector; each bombN button prefab is instantiated only by its matching
	/// DispBombNMenuButton method.
	/// </summary>
	public GameObject bomb1MenuButtonPrefab;
	public GameObject bomb2MenuButtonPrefab;
	public GameObject bomb3MenuButtonPrefab;
	public GameObject bomb4MenuButtonPrefab;
	public GameObject bomb5MenuButtonPrefab;
	public GameObject bomb6MenuButtonPrefab;
	public GameObject bomb7MenuButtonPrefab;
	public GameObject generalBombMenuButtonPrefab;
	public GameObject selectGuidePrefab;
	public GameObject energyEnoughPrefab;
	public GameObject lowEnergyMessagePrefab;
	public GameObject bomb8Prefab;
	public GameObject messageExtraBombPrefab;

	/// <summary>
	/// Live button instances, one per bomb id from 1 to 7. Every animation pass skips an entry that
	/// is null or destroyed, because Unity reports a destroyed object as equal to null.
	/// </summary>
	private GameObject bomb1MenuButton;
	private GameObject bomb2MenuButton;
	private GameObject bomb3MenuButton;
	private GameObject bomb4MenuButton;
	private GameObject bomb5MenuButton;
	private GameObject bomb6MenuButton;
	private GameObject bomb7MenuButton;
	private GameObject generalBombMenuButton;
	private UISprite bomb3MenuButtonSprite;
	private UISprite bomb7MenuButtonSprite;

	private GameObject selectGuide;
	private GameObject energyEnough;
	private GameObject lowEnergyMessage;
	private GameObject panel;
	private GameObject bomb8;
	private GameObject catapaltObject;
	private GameObject menuButton;
	private GameObject messageExtraBomb;

	/// <summary>
	/// Start positions captured in the setPosOn phase at the beginning of each one-slot step, so
	/// each step interpolates from a fixed origin rather than from the moving position.
	/// </summary>
	private Vector3 bomb1FromPos;
	private Vector3 bomb2FromPos;
	private Vector3 bomb3FromPos;
	private Vector3 bomb4FromPos;
	private Vector3 bomb5FromPos;
	private Vector3 bomb6FromPos;
	private Vector3 bomb7FromPos;

	/// <summary>
	/// Targets taken from GetBombMenuButtonPos; MovementCompensation snaps the buttons onto these
	/// when a phase ends, so overshoot or undershoot never builds up across steps.
	/// </summary>
	private Vector3 bomb1ToPos;
	private Vector3 bomb2ToPos;
	private Vector3 bomb3ToPos;
	private Vector3 bomb4ToPos;
	private Vector3 bomb5ToPos;
	private Vector3 bomb6ToPos;
	private Vector3 bomb7ToPos;
	
	/// <summary>
	/// Per-button choice for the current step: Slerp gives an arc and is used for the button that
	/// wraps from one end of the row to the other, and Lerp gives a straight slide.
	/// </summary>
	private bool bomb1SlerpOn;
	private bool bomb2SlerpOn;
	private bool bomb3SlerpOn;
	private bool bomb4SlerpOn;
	private bool bomb5SlerpOn;
	private bool bomb6SlerpOn;
	private bool bomb7SlerpOn;
	
	private Vector3 initPos;
	private GameObject[] delObject;
	/// <summary>
	/// Loop counter shared by several methods through the field; GetBombMenuButtonPos and
	/// SetMoveBombButtonPos shadow it with a local.
	/// </summary>
	private int i;
	/// <summary>
	/// Progress value for the open, move and close phases, where a value past 1.0 ends the phase;
	/// each phase resets it to 0 before it starts.
	/// </summary>
	private float timer;

	private int bombNo;
	/// <summary>
	/// Unlocked bomb ids in preference order, holding up to seven entries, with the count in
	/// bombTotal; index 0 always holds bomb 1 in both table builders.
	/// </summary>
	private int[] bombTbl;
	/// <summary>
	/// Number of one-slot steps finished in the current rotation, reset by OnBombButton.
	/// </summary>
	private int moveCount;
	private int bombTotal;
	private int bombTblPosTotal;
	private bool moveOn;
	private bool moveRightOn;
	private bool setPosOn;
	/// <summary>
	/// Total one-slot steps the tapped bomb needs to reach slot 4, which is its slot distance from
	/// the centre.
	/// </summary>
	private int moveTime;
	/// <summary>
	/// Step speed set to 3 × moveTime, so a full rotation takes about a third of a second whatever
	/// its length: three steps at speed 9 take about 0.11 s each.
	/// </summary>
	private int speedValue;
	private bool checkEnergyOk;
	private bool openMoveOn;
	private bool bomb8DispOn;
	private bool bombDispOn;
	/// <summary>
	/// True from OpenBombMenu until the close phase destroys the side buttons; it blocks a second
	/// open while one is in progress.
	/// </summary>
	private bool openBombMenuOn;
	private int bombPosIdx;
	/// <summary>
	/// Set while UpdateBombTbl rebuilds the menu, so OnBombButton and OpenBombMenu ignore input
	/// during the rebuild.
	/// </summary>
	private bool updateBombTblOn;
	
	/// <summary>
	/// Counts idle time after a rotation or open finishes; OnBombButton zeroes closeTimer, so every
	/// tap restarts the five-second wait.
	/// </summary>
	private bool closeTimerOn;
	private float closeTimer;
	private bool closeOn;
	
	/// <summary>
	/// While true, the next mouse press or touch removes the low-energy messages that DispBombMenu
	/// created.
	/// </summary>
	private bool touchWaitOn;
	/// <summary>
	/// Help mode keeps StaticVar.catapaltShotOn from being switched back on when the open or move
	/// phases finish.
	/// </summary>
	private bool helpBombMenuOn;

	private UILabel lowEnergyMessageLabel1;
	private UILabel lowEnergyMessageLabel2;
	private UILabel lowEnergyMessageLabelENG;

	/// <summary>
	/// Allocates the seven-entry bomb table; every entry starts at 0, meaning no bomb.
	/// </summary>
	public BombMenu() {
		bombTbl = new int[7];
	}
    
	/// <summary>
	/// Finds the scene objects by name and clears every phase flag, so no animation runs until an
	/// entry point starts one.
	/// </summary>
	public virtual void Awake() {
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));
		panel = GameObject.Find("Panel");
		catapaltObject = GameObject.Find("Catapalt");
		menuButton = GameObject.Find("MenuButtonWidget");
	
		bomb8DispOn = false;
		
		openMoveOn = false;
		setPosOn = false;
		moveOn = false;
		bombDispOn = false;
		
		closeTimerOn = false;
		closeOn = false;
		
		touchWaitOn = false;
		helpBombMenuOn = false;
	}

	// Use this for initialization
	public virtual void Start() {
		// Builds the table for this mode, then writes the default layout into the shared slots.
		if (StaticVar.expertOn) SetExpertBombTbl();
		else SetBombTblProc();
		
		// Default layout puts bombTbl[0] in the centre slot 4, then alternates to the right and
		// left: slots 5, 3, 6, 2, 7, 1. With three bombs, for example, slots 3, 4 and 5 hold
		// bombTbl[2], [0] and [1]. Entries of 0 leave their slot empty, and the overflow slots 0
		// and 8 are cleared.
		StaticVar.bombPosTbl[4] = bombTbl[0];
		StaticVar.bombPosTbl[5] = bombTbl[1];
		StaticVar.bombPosTbl[3] = bombTbl[2];
		StaticVar.bombPosTbl[6] = bombTbl[3];
		StaticVar.bombPosTbl[2] = bombTbl[4];
		StaticVar.bombPosTbl[7] = bombTbl[5];
		StaticVar.bombPosTbl[1] = bombTbl[6];
		StaticVar.bombPosTbl[0] = 0;
		StaticVar.bombPosTbl[8] = 0;

		// In expert mode the menu opens at once instead of waiting for a call.
		if (StaticVar.expertOn) OpenBombMenu();
	}
	
	/// <summary>
	/// Rebuilds the table from the stage number, resets the layout to the default and opens the
	/// menu. Unlike OpenBombMenu, this keeps no previous rotation.
	/// </summary>
	public virtual void OpenExpertBombProc() {
		SetExpertBombTbl();
		
		StaticVar.bombPosTbl[4] = bombTbl[0];
		StaticVar.bombPosTbl[5] = bombTbl[1];
		StaticVar.bombPosTbl[3] = bombTbl[2];
		StaticVar.bombPosTbl[6] = bombTbl[3];
		StaticVar.bombPosTbl[2] = bombTbl[4];
		StaticVar.bombPosTbl[7] = bombTbl[5];
		StaticVar.bombPosTbl[1] = bombTbl[6];
		StaticVar.bombPosTbl[0] = 0;
		StaticVar.bombPosTbl[8] = 0;
		
		OpenBombMenu();
	}
	
	/// <summary>
	/// Fills bombTbl without gaps, in id order, from the unlock data; any value other than "0"
	/// counts as unlocked. This method writes only the first bombTotal entries, so callers clear
	/// the table first.
	/// </summary>
	public virtual void SetBombTblProc() {
		if (StaticVar.expertOn) {
			SetExpertBombTbl();
		}
		else {
			i = 0;
		
			// Bomb 1 is always present, so bombTotal is never below 1.
			bombTbl[i] = 1;
			
			if (StaticVar.unlockBombData[1] != "0") {
				i++;
				bombTbl[i] = 2;
			}
			if (StaticVar.unlockBombData[2] != "0") {
				i++;
				bombTbl[i] = 3;
			}
			if (StaticVar.unlockBombData[3] != "0") {
				i++;
				bombTbl[i] = 4;
			}
			if (StaticVar.unlockBombData[4] != "0") {
				i++;
				bombTbl[i] = 5;
			}
			if (StaticVar.unlockBombData[5] != "0") {
				i++;
				bombTbl[i] = 6;
			}
			if (StaticVar.unlockBombData[6] != "0") {
				i++;
				bombTbl[i] = 7;
			}
	
			// i is the last filled index; for example, with bombs 2 and 5 unlocked it ends at 2,
			// giving bombTotal 3.
			bombTotal = i + 1;
		}
	}

	// Update is called once per frame
	public virtual void Update() {
		// Open phase: each button starts at the centre (0,-200) and eases toward its slot. Lerp
		// from the current position with a growing t covers a larger share of the remaining
		// distance each frame.
		if (openMoveOn) {
			if (bomb1MenuButton != null) {
				bomb1ToPos = GetBombMenuButtonPos(1);
				bomb1MenuButton.transform.localPosition = Vector3.Lerp(bomb1MenuButton.transform.localPosition, bomb1ToPos, timer);
			}
			if (bomb2MenuButton != null) {
				bomb2ToPos = GetBombMenuButtonPos(2);
				bomb2MenuButton.transform.localPosition = Vector3.Lerp(bomb2MenuButton.transform.localPosition, bomb2ToPos, timer);
			}
			if (bomb3MenuButton != null) {
				bomb3ToPos = GetBombMenuButtonPos(3);
				bomb3MenuButton.transform.localPosition = Vector3.Lerp(bomb3MenuButton.transform.localPosition, bomb3ToPos, timer);
			}
			if (bomb4MenuButton != null) {
				bomb4ToPos = GetBombMenuButtonPos(4);
				bomb4MenuButton.transform.localPosition = Vector3.Lerp(bomb4MenuButton.transform.localPosition, bomb4ToPos, timer);
			}
			if (bomb5MenuButton != null) {
				bomb5ToPos = GetBombMenuButtonPos(5);
				bomb5MenuButton.transform.localPosition = Vector3.Lerp(bomb5MenuButton.transform.localPosition, bomb5ToPos, timer);
			}
			if (bomb6MenuButton != null) {
				bomb6ToPos = GetBombMenuButtonPos(6);
				bomb6MenuButton.transform.localPosition = Vector3.Lerp(bomb6MenuButton.transform.localPosition, bomb6ToPos, timer);
			}
			if (bomb7MenuButton != null) {
				bomb7ToPos = GetBombMenuButtonPos(7);
				bomb7MenuButton.transform.localPosition = Vector3.Lerp(bomb7MenuButton.transform.localPosition, bomb7ToPos, timer);
			}
			// The rate of 3 per second ends the open after about 0.33 s.
			timer += Time.deltaTime * 3;
			if (timer > 1.0f) {
				if (!helpBombMenuOn) StaticVar.catapaltShotOn = true;
				openMoveOn = false;
				// Snap exactly onto the targets, then begin the idle countdown that leads to the
				// close.
				MovementCompensation();
				closeTimer = 0.0f;
				closeTimerOn = true;
			}
		}
		// Runs for one frame per step: records where each button is, asks for its new slot after
		// SetMoveBombButtonPos has shifted the table, and chooses arc or straight motion, then
		// hands off to moveOn.
		if (setPosOn) {
			if (bomb1MenuButton != null) {
				bomb1FromPos = bomb1MenuButton.transform.localPosition;
				bomb1ToPos = GetBombMenuButtonPos(1);
				bomb1SlerpOn = GetBombSlerpOn(bomb1FromPos, bomb1ToPos);
			}
			if (bomb2MenuButton != null) {
				bomb2FromPos = bomb2MenuButton.transform.localPosition;
				bomb2ToPos = GetBombMenuButtonPos(2);
				bomb2SlerpOn = GetBombSlerpOn(bomb2FromPos, bomb2ToPos);
			}
			if (bomb3MenuButton != null) {
				bomb3FromPos = bomb3MenuButton.transform.localPosition;
				bomb3ToPos = GetBombMenuButtonPos(3);
				bomb3SlerpOn = GetBombSlerpOn(bomb3FromPos, bomb3ToPos);
			}
			if (bomb4MenuButton != null) {
				bomb4FromPos = bomb4MenuButton.transform.localPosition;
				bomb4ToPos = GetBombMenuButtonPos(4);
				bomb4SlerpOn = GetBombSlerpOn(bomb4FromPos, bomb4ToPos);
			}
			if (bomb5MenuButton != null) {
				bomb5FromPos = bomb5MenuButton.transform.localPosition;
				bomb5ToPos = GetBombMenuButtonPos(5);
				bomb5SlerpOn = GetBombSlerpOn(bomb5FromPos, bomb5ToPos);
			}
			if (bomb6MenuButton != null) {
				bomb6FromPos = bomb6MenuButton.transform.localPosition;
				bomb6ToPos = GetBombMenuButtonPos(6);
				bomb6SlerpOn = GetBombSlerpOn(bomb6FromPos, bomb6ToPos);
			}
			if (bomb7MenuButton != null) {
				bomb7FromPos = bomb7MenuButton.transform.localPosition;
				bomb7ToPos = GetBombMenuButtonPos(7);
				bomb7SlerpOn = GetBombSlerpOn(bomb7FromPos, bomb7ToPos);
			}
			setPosOn = false;
			moveOn = true;
			timer = 0.0f;
		}
		// Move phase: interpolates from the recorded start to the target with t = timer, so the
		// motion is linear in time, unlike the open phase.
		if (moveOn) {
			if (bomb1MenuButton != null) {
				if (bomb1SlerpOn) bomb1MenuButton.transform.localPosition = Vector3.Slerp(bomb1FromPos, bomb1ToPos, timer);
				else bomb1MenuButton.transform.localPosition = Vector3.Lerp(bomb1FromPos, bomb1ToPos, timer);
			}
			if (bomb2MenuButton != null) {
				if (bomb2SlerpOn) bomb2MenuButton.transform.localPosition = Vector3.Slerp(bomb2FromPos, bomb2ToPos, timer);
				else bomb2MenuButton.transform.localPosition = Vector3.Lerp(bomb2FromPos, bomb2ToPos, timer);
			}
			if (bomb3MenuButton != null) {
				if (bomb3SlerpOn) bomb3MenuButton.transform.localPosition = Vector3.Slerp(bomb3FromPos, bomb3ToPos, timer);
				else bomb3MenuButton.transform.localPosition = Vector3.Lerp(bomb3FromPos, bomb3ToPos, timer);
			}
			if (bomb4MenuButton != null) {
				if (bomb4SlerpOn) bomb4MenuButton.transform.localPosition = Vector3.Slerp(bomb4FromPos, bomb4ToPos, timer);
				else bomb4MenuButton.transform.localPosition = Vector3.Lerp(bomb4FromPos, bomb4ToPos, timer);
			}
			if (bomb5MenuButton != null) {
				if (bomb5SlerpOn) bomb5MenuButton.transform.localPosition = Vector3.Slerp(bomb5FromPos, bomb5ToPos, timer);
				else bomb5MenuButton.transform.localPosition = Vector3.Lerp(bomb5FromPos, bomb5ToPos, timer);
			}
			if (bomb6MenuButton != null) {
				if (bomb6SlerpOn) bomb6MenuButton.transform.localPosition = Vector3.Slerp(bomb6FromPos, bomb6ToPos, timer);
				else bomb6MenuButton.transform.localPosition = Vector3.Lerp(bomb6FromPos, bomb6ToPos, timer);
			}
			if (bomb7MenuButton != null) {
				if (bomb7SlerpOn) bomb7MenuButton.transform.localPosition = Vector3.Slerp(bomb7FromPos, bomb7ToPos, timer);
				else bomb7MenuButton.transform.localPosition = Vector3.Lerp(bomb7FromPos, bomb7ToPos, timer);
			}
			timer += Time.deltaTime * speedValue;
			if (timer > 1.0f) {
				MovementCompensation();
				moveOn = false;
				// After each step, the next shift is applied and setPosOn runs again until
				// moveTime steps are done; the last step starts the idle countdown.
				moveCount++;
				if (moveCount < moveTime)
				{
					SetMoveBombButtonPos();
					setPosOn = true;
				}
				else {
					if (!helpBombMenuOn) StaticVar.catapaltShotOn = true;
					closeTimer = 0.0f;
					closeTimerOn = true;
				}
			}
		}
		// Five seconds without a tap starts the close. SetBombDepth runs first so the centre
		// button is drawn above the others as they slide under it.
		if (closeTimerOn) {
			closeTimer += Time.deltaTime;
			if (closeTimer > 5.0f) {
				SetBombDepth();
				closeTimerOn = false;
				timer = 0.0f;
				closeOn = true;
			}
		}
		// Close phase: every button except the one in slot 4 slides to the centre over about 0.33
		// s, then it is destroyed. The centre button stays as the single visible choice.
		if (closeOn) {
			if (StaticVar.bombPosTbl[4] != 1) {
				if (bomb1MenuButton != null) bomb1MenuButton.transform.localPosition = Vector3.Lerp(bomb1MenuButton.transform.localPosition, new Vector3(0, -200, 0), timer);
			}
			if (StaticVar.bombPosTbl[4] != 2) {
				if (bomb2MenuButton != null) bomb2MenuButton.transform.localPosition = Vector3.Lerp(bomb2MenuButton.transform.localPosition, new Vector3(0, -200, 0), timer);
			}
			if (StaticVar.bombPosTbl[4] != 3) {
				if (bomb3MenuButton != null) bomb3MenuButton.transform.localPosition = Vector3.Lerp(bomb3MenuButton.transform.localPosition, new Vector3(0, -200, 0), timer);
			}
			if (StaticVar.bombPosTbl[4] != 4) {
				if (bomb4MenuButton != null) bomb4MenuButton.transform.localPosition = Vector3.Lerp(bomb4MenuButton.transform.localPosition, new Vector3(0, -200, 0), timer);
			}
			if (StaticVar.bombPosTbl[4] != 5) {
				if (bomb5MenuButton != null) bomb5MenuButton.transform.localPosition = Vector3.Lerp(bomb5MenuButton.transform.localPosition, new Vector3(0, -200, 0), timer);
			}
			if (StaticVar.bombPosTbl[4] != 6) {
				if (bomb6MenuButton != null) bomb6MenuButton.transform.localPosition = Vector3.Lerp(bomb6MenuButton.transform.localPosition, new Vector3(0, -200, 0), timer);
			}
			if (StaticVar.bombPosTbl[4] != 7) {
				if (bomb7MenuButton != null) bomb7MenuButton.transform.localPosition = Vector3.Lerp(bomb7MenuButton.transform.localPosition, new Vector3(0, -200, 0), timer);
			}
			timer += Time.deltaTime * 3;
			if (timer > 1.0f) {
				if (StaticVar.bombPosTbl[4] != 1) {
					if (bomb1MenuButton != null) Destroy(bomb1MenuButton);
				}
				if (StaticVar.bombPosTbl[4] != 2) {
					if (bomb2MenuButton != null) Destroy(bomb2MenuButton);
				}
				if (StaticVar.bombPosTbl[4] != 3) {
					if (bomb3MenuButton != null) Destroy(bomb3MenuButton);
				}
				if (StaticVar.bombPosTbl[4] != 4) {
					if (bomb4MenuButton != null) Destroy(bomb4MenuButton);
				}
				if (StaticVar.bombPosTbl[4] != 5) {
					if (bomb5MenuButton != null) Destroy(bomb5MenuButton);
				}
				if (StaticVar.bombPosTbl[4] != 6) {
					if (bomb6MenuButton != null) Destroy(bomb6MenuButton);
				}
				if (StaticVar.bombPosTbl[4] != 7) {
					if (bomb7MenuButton != null) Destroy(bomb7MenuButton);
				}
				openBombMenuOn = false;
				closeOn = false;
			}
		}
		// In the GamePlay scene, the extra-bomb object is spawned once while play is normal and no
		// special mode or item is active; bomb8DispOn keeps it from being spawned again each
		// frame.
		if (Application.loadedLevelName == "GamePlay") {
			if (!StaticVar.adventRoboOn && !StaticVar.lastBossStageOn && !StaticVar.expertOn && StaticVar.playStatus == "Play"
				 && !StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb) {
				if (!bomb8DispOn) {
					bomb8DispOn = true;
					bomb8 = (GameObject)Instantiate(bomb8Prefab, new Vector3(11.2f, 1.5f, -17.0f), Quaternion.Euler(270.0f, 180.0f, 0.0f));
					bomb8.SendMessage("SetBomb8UseOn", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		
		// Any click or tap dismisses the low-energy notice.
		if (touchWaitOn) {
			if (Input.GetMouseButtonDown(0)) {
				touchWaitOn = false;
				Destroy(energyEnough);
				Destroy(lowEnergyMessage);
			}
		}
	}

	/// <summary>
	/// Returns the local position of the slot that holds bomb posNo; the last matching slot wins. A
	/// bomb that is absent, or that sits in slot 0 or 8, leaves the index at 0 and yields
	/// Vector3.zero.
	/// </summary>
	public virtual Vector3 GetBombMenuButtonPos(int posNo) {
		Vector3 toPos = new Vector3();
		int bombPosIdx = 0;
		int i = 0;

		for (i = 0; i < 9; i++) {
			if (StaticVar.bombPosTbl[i] == posNo) bombPosIdx = i;
		}

		switch (bombPosIdx) {
			case 1:
				toPos = new Vector3(-168, -200, 0);
				break;
			case 2:
				toPos = new Vector3(-112, -200, 0);
				break;
			case 3:
				toPos = new Vector3(-56, -200, 0);
				break;
			case 4:
				toPos = new Vector3(0, -200, 0);
				break;
			case 5:
				toPos = new Vector3(56, -200, 0);
				break;
			case 6:
				toPos = new Vector3(112, -200, 0);
				break;
			case 7:
				toPos = new Vector3(168, -200, 0);
				break;
		}

		return toPos;
	}

	/// <summary>
	/// Places every live button exactly on its stored target, so the next phase starts from the
	/// final slot positions rather than from where the last frame's interpolation stopped.
	/// </summary>
	public virtual void MovementCompensation() {
		if (bomb1MenuButton != null) bomb1MenuButton.transform.localPosition = bomb1ToPos;
		if (bomb2MenuButton != null) bomb2MenuButton.transform.localPosition = bomb2ToPos;
		if (bomb3MenuButton != null) bomb3MenuButton.transform.localPosition = bomb3ToPos;
		if (bomb4MenuButton != null) bomb4MenuButton.transform.localPosition = bomb4ToPos;
		if (bomb5MenuButton != null) bomb5MenuButton.transform.localPosition = bomb5ToPos;
		if (bomb6MenuButton != null) bomb6MenuButton.transform.localPosition = bomb6ToPos;
		if (bomb7MenuButton != null) bomb7MenuButton.transform.localPosition = bomb7ToPos;
	}

	/// <summary>
	/// Picks the arc for a button moving against the rotation, which is the wrapped one. On a
	/// rightward step, the button going from x 168 to -168 slerps through (0,-261,0), below the
	/// row, because both vectors have length about 261, instead of sliding through the other
	/// buttons.
	/// </summary>
	public virtual bool GetBombSlerpOn(Vector3 fromPos, Vector3 toPos) {
		bool bombSlerpOn = false;

		bombSlerpOn = false;
		if (moveRightOn) {
			if (fromPos.x > toPos.x) bombSlerpOn = true;
		}
		else {
			if (fromPos.x < toPos.x) bombSlerpOn = true;
		}
		
		return bombSlerpOn;
	}

	/// <summary>
	/// Raises the centre bomb's sprites to depths 3 and 4 and puts the others at 1 and 2. Under
	/// NGUI a higher depth draws on top, so the kept button stays visible as the rest collapse onto
	/// it.
	/// </summary>
	public virtual void SetBombDepth() {
		UISprite bombButtonSprite = null;
		UISprite bombBGSprite = null;
		
		if (bomb1MenuButton != null) {
			bombButtonSprite = (UISprite)bomb1MenuButton.transform.Find("Background").GetComponent("UISprite");
			bombBGSprite = (UISprite)bomb1MenuButton.transform.Find("EnergyBG").GetComponent("UISprite");
			if (StaticVar.bombPosTbl[4] == 1) {
				bombButtonSprite.depth = 3;
				bombBGSprite.depth = 4;
			}
			else {
				bombButtonSprite.depth = 1;
				bombBGSprite.depth = 2;
			}
		}
		if (bomb2MenuButton != null) {
			bombButtonSprite = (UISprite)bomb2MenuButton.transform.Find("Background").GetComponent("UISprite");
			bombBGSprite = (UISprite)bomb2MenuButton.transform.Find("EnergyBG").GetComponent("UISprite");
			if (StaticVar.bombPosTbl[4] == 2) {
				bombButtonSprite.depth = 3;
				bombBGSprite.depth = 4;
			}
			else {
				bombButtonSprite.depth = 1;
				bombBGSprite.depth = 2;
			}
		}
		if (bomb3MenuButton != null) {
			bombButtonSprite = (UISprite)bomb3MenuButton.transform.Find("Background").GetComponent("UISprite");
			bombBGSprite = (UISprite)bomb3MenuButton.transform.Find("EnergyBG").GetComponent("UISprite");
			if (StaticVar.bombPosTbl[4] == 3) {
				bombButtonSprite.depth = 3;
				bombBGSprite.depth = 4;
			}
			else {
				bombButtonSprite.depth = 1;
				bombBGSprite.depth = 2;
			}
		}
		if (bomb4MenuButton != null) {
			bombButtonSprite = (UISprite)bomb4MenuButton.transform.Find("Background").GetComponent("UISprite");
			bombBGSprite = (UISprite)bomb4MenuButton.transform.Find("EnergyBG").GetComponent("UISprite");
			if (StaticVar.bombPosTbl[4] == 4) {
				bombButtonSprite.depth = 3;
				bombBGSprite.depth = 4;
			}
			else {
				bombButtonSprite.depth = 1;
				bombBGSprite.depth = 2;
			}
		}
		if (bomb5MenuButton != null) {
			bombButtonSprite = (UISprite)bomb5MenuButton.transform.Find("Background").GetComponent("UISprite");
			bombBGSprite = (UISprite)bomb5MenuButton.transform.Find("EnergyBG").GetComponent("UISprite");
			if (StaticVar.bombPosTbl[4] == 5) {
				bombButtonSprite.depth = 3;
				bombBGSprite.depth = 4;
			}
			else {
				bombButtonSprite.depth = 1;
				bombBGSprite.depth = 2;
			}
		}
		if (bomb6MenuButton != null) {
			bombButtonSprite = (UISprite)bomb6MenuButton.transform.Find("Background").GetComponent("UISprite");
			bombBGSprite = (UISprite)bomb6MenuButton.transform.Find("EnergyBG").GetComponent("UISprite");
			if (StaticVar.bombPosTbl[4] == 6) {
				bombButtonSprite.depth = 3;
				bombBGSprite.depth = 4;
			}
			else {
				bombButtonSprite.depth = 1;
				bombBGSprite.depth = 2;
			}
		}
		if (bomb7MenuButton != null) {
			bombButtonSprite = (UISprite)bomb7MenuButton.transform.Find("Background").GetComponent("UISprite");
			bombBGSprite = (UISprite)bomb7MenuButton.transform.Find("EnergyBG").GetComponent("UISprite");
			if (StaticVar.bombPosTbl[4] == 7) {
				bombButtonSprite.depth = 3;
				bombBGSprite.depth = 4;
			}
			else {
				bombButtonSprite.depth = 1;
				bombBGSprite.depth = 2;
			}
		}
	}

	/// <summary>
	/// Handles a tap on bomb bombNo. It sets the bomb type and its energy cost, then works out how
	/// many one-slot shifts bring the bomb to slot 4 and in which direction. Taps are ignored while
	/// the table is rebuilding or the menu is closing, but they still restart the idle timer.
	/// </summary>
	public virtual void OnBombButton(int bombNo) {
		closeTimer = 0.0f;
		
		if (!updateBombTblOn && !closeOn) {
			StaticVar.catapaltShotOn = false;
			
			StaticVar.bombType = bombNo;
			// Energy cost per bomb type; only types 3, 5 and 7 cost more than 1, and DispBombMenu
			// checks these same thresholds.
			switch (StaticVar.bombType) {
				case 1:
					StaticVar.bombEnergy = 1;
					break;
				case 2:
					StaticVar.bombEnergy = 1;
					break;
				case 3:
					StaticVar.bombEnergy = 2;
					break;
				case 4:
					StaticVar.bombEnergy = 1;
					break;
				case 5:
					StaticVar.bombEnergy = 5;
					break;
				case 6:
					StaticVar.bombEnergy = 1;
					break;
				case 7:
					StaticVar.bombEnergy = 5;
					break;
			}
	
			for (i = 0; i < 9; i++) {
				if (StaticVar.bombPosTbl[i] == bombNo) bombPosIdx = i;
			}
	
			// A bomb left of centre (slot below 4) needs the row to shift right. For example, slot
			// 1 gives three right shifts, and slot 6 gives two left shifts.
			if (bombPosIdx < 4) moveRightOn = true;
			else moveRightOn = false;
			
			if (bombPosIdx < 4) moveTime = 4 - bombPosIdx;
			else moveTime = bombPosIdx - 4;
			
			speedValue = 3 * moveTime;
	
			// A tap on the bomb already in the centre needs no rotation and goes straight to the
			// idle countdown.
			if (moveTime > 0) {
				SetMoveBombButtonPos();
				setPosOn = true;
			}
			else {
				if (!helpBombMenuOn) StaticVar.catapaltShotOn = true;
				closeTimerOn = true;
			}
			moveCount = 0;
		}
	}
	
	/// <summary>
	/// Shifts the shared slot table by one place. When a bomb falls off the end into slot 0 or 8,
	/// it moves to the empty slot next to the far end of the row, so the row wraps. For example,
	/// six bombs in slots 2 to 7 shifted right occupy 3 to 8, and the slot-8 bomb moves to slot 2.
	/// </summary>
	public virtual void SetMoveBombButtonPos() {
		int i = 0;
		
		if (moveRightOn) {
			StaticVar.bombPosTbl[8] = StaticVar.bombPosTbl[7];
			StaticVar.bombPosTbl[7] = StaticVar.bombPosTbl[6];
			StaticVar.bombPosTbl[6] = StaticVar.bombPosTbl[5];
			StaticVar.bombPosTbl[5] = StaticVar.bombPosTbl[4];
			StaticVar.bombPosTbl[4] = StaticVar.bombPosTbl[3];
			StaticVar.bombPosTbl[3] = StaticVar.bombPosTbl[2];
			StaticVar.bombPosTbl[2] = StaticVar.bombPosTbl[1];
			StaticVar.bombPosTbl[1] = StaticVar.bombPosTbl[0];
			StaticVar.bombPosTbl[0] = 0;
			// The search over slots 0 to 3 keeps the highest empty index. Slot 0 is always empty
			// after the shift, so a slot is always found.
			if (StaticVar.bombPosTbl[8] != 0) {
				for (i = 0; i < 4; i++) {
					if (StaticVar.bombPosTbl[i] == 0) bombPosIdx = i;
				}
				StaticVar.bombPosTbl[bombPosIdx] = StaticVar.bombPosTbl[8];
				StaticVar.bombPosTbl[8] = 0;
			}
		}
		else {
			StaticVar.bombPosTbl[0] = StaticVar.bombPosTbl[1];
			StaticVar.bombPosTbl[1] = StaticVar.bombPosTbl[2];
			StaticVar.bombPosTbl[2] = StaticVar.bombPosTbl[3];
			StaticVar.bombPosTbl[3] = StaticVar.bombPosTbl[4];
			StaticVar.bombPosTbl[4] = StaticVar.bombPosTbl[5];
			StaticVar.bombPosTbl[5] = StaticVar.bombPosTbl[6];
			StaticVar.bombPosTbl[6] = StaticVar.bombPosTbl[7];
			StaticVar.bombPosTbl[7] = StaticVar.bombPosTbl[8];
			StaticVar.bombPosTbl[8] = 0;
			// The search runs downward from 8 to 5 and keeps the lowest empty index, placing the
			// bomb just right of the row's rightmost bomb. Slot 8 is always empty here.
			if (StaticVar.bombPosTbl[0] != 0) {
				for (i = 8; i > 4; i--) {
					if (StaticVar.bombPosTbl[i] == 0) bombPosIdx = i;
				}
				StaticVar.bombPosTbl[bombPosIdx] = StaticVar.bombPosTbl[0];
				StaticVar.bombPosTbl[0] = 0;
			}
		}
	}
	
	/// <summary>
	/// Expands the menu: it refreshes the unlocked list, keeps the previous rotation when it still
	/// fits, creates buttons at the centre and starts the open phase.
	/// </summary>
	public virtual void OpenBombMenu() {
		if (!updateBombTblOn && !openBombMenuOn) {
			StaticVar.catapaltShotOn = false;
			
			openBombMenuOn = true;
			setPosOn = false;
			moveOn = false;
	
			for (i = 0; i < 7; i++) bombTbl[i] = 0;
	
			SetBombTblProc();
			
			// All slots at 0 means no layout has been set yet, so the default layout is written.
			if (StaticVar.bombPosTbl[0] == 0
				 && StaticVar.bombPosTbl[1] == 0
				 && StaticVar.bombPosTbl[2] == 0
				 && StaticVar.bombPosTbl[3] == 0
				 && StaticVar.bombPosTbl[4] == 0
				 && StaticVar.bombPosTbl[5] == 0
				 && StaticVar.bombPosTbl[6] == 0
				 && StaticVar.bombPosTbl[7] == 0
				 && StaticVar.bombPosTbl[8] == 0)
			{
				StaticVar.bombPosTbl[4] = bombTbl[0];
				StaticVar.bombPosTbl[5] = bombTbl[1];
				StaticVar.bombPosTbl[3] = bombTbl[2];
				StaticVar.bombPosTbl[6] = bombTbl[3];
				StaticVar.bombPosTbl[2] = bombTbl[4];
				StaticVar.bombPosTbl[7] = bombTbl[5];
				StaticVar.bombPosTbl[1] = bombTbl[6];
				StaticVar.bombPosTbl[0] = 0;
				StaticVar.bombPosTbl[8] = 0;
			}
			else {
				bombTblPosTotal = 0;
				for (i = 0; i < 9; i++) {
					if (StaticVar.bombPosTbl[i] != 0) bombTblPosTotal = bombTblPosTotal + 1;
				}

				// A different number of occupied slots means the unlocked set has changed, so the
				// kept rotation is discarded.
				if (bombTblPosTotal != bombTotal) {
					StaticVar.bombPosTbl[4] = bombTbl[0];
					StaticVar.bombPosTbl[5] = bombTbl[1];
					StaticVar.bombPosTbl[3] = bombTbl[2];
					StaticVar.bombPosTbl[6] = bombTbl[3];
					StaticVar.bombPosTbl[2] = bombTbl[4];
					StaticVar.bombPosTbl[7] = bombTbl[5];
					StaticVar.bombPosTbl[1] = bombTbl[6];
					StaticVar.bombPosTbl[0] = 0;
					StaticVar.bombPosTbl[8] = 0;
				}
			}
	
			// Creates a button for each unlocked bomb except the current StaticVar.bombType. Each
			// DispBomb method also skips a button that already exists.
			for (i = 0; i < bombTotal; i++) {
				switch (bombTbl[i])
				{
					case 1:
						if (StaticVar.bombType != 1) {
							DispBomb1MenuButton();
						}
						break;
					case 2:
						if (StaticVar.bombType != 2) DispBomb2MenuButton();
						break;
					case 3:
						if (StaticVar.bombType != 3) DispBomb3MenuButton();
						break;
					case 4:
						if (StaticVar.bombType != 4) DispBomb4MenuButton();
						break;
					case 5:
						if (StaticVar.bombType != 5) DispBomb5MenuButton();
						break;
					case 6:
						if (StaticVar.bombType != 6) DispBomb6MenuButton();
						break;
					case 7:
						if (StaticVar.bombType != 7) DispBomb7MenuButton();
						break;
				}
			}

			timer = 0.0f;
			openMoveOn = true;
		}
	}
	
	/// <summary>
	/// Shows the collapsed menu. It stops all motion, shows only the centre bomb (or the general
	/// button during the last-boss attack), manages the extra-bomb object, and falls back to bomb 1
	/// if the centre bomb costs more energy than is available.
	/// </summary>
	public virtual void DispBombMenu() {
		setPosOn = false;
		moveOn = false;
		openBombMenuOn = false;
		
		closeTimerOn = false;
		closeOn = false;
		
		if (selectGuide == null) {
			selectGuide = (GameObject) Instantiate(selectGuidePrefab);
			selectGuide.transform.parent = transform;
			selectGuide.transform.localScale = new Vector3(1, 1, 1);
			selectGuide.transform.localPosition = new Vector3(0, -200, 0);
		}

		if (StaticVar.lastBossAttackOn) {
			if (generalBombMenuButton == null) {
				generalBombMenuButton = (GameObject) Instantiate(generalBombMenuButtonPrefab);
				generalBombMenuButton.transform.parent = transform;
				generalBombMenuButton.transform.localScale = new Vector3(1, 1, 1);
				generalBombMenuButton.transform.localPosition = new Vector3(0, -200, 0);
			}
	
		}
		else {
			switch (StaticVar.bombPosTbl[4]) {
				case 1:
					DispBomb1MenuButton();
					break;
				case 2:
					DispBomb2MenuButton();
					break;
				case 3:
					DispBomb3MenuButton();
					break;
				case 4:
					DispBomb4MenuButton();
					break;
				case 5:
					DispBomb5MenuButton();
					break;
				case 6:
					DispBomb6MenuButton();
					break;
				case 7:
					DispBomb7MenuButton();
					break;
			}
		}
		
		// The extra-bomb handling and the energy check are skipped during the last-boss attack and
		// in Mission mode.
		if (!StaticVar.lastBossAttackOn && StaticVar.modeType != "Mission") {
			if (!StaticVar.adventRoboOn && !StaticVar.lastBossStageOn && !StaticVar.expertOn
				 && !StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb) {
				if (!bomb8DispOn) {
					bomb8DispOn = true;
					bomb8 = (GameObject)Instantiate(bomb8Prefab, new Vector3(11.2f, 1.5f, -17.0f), Quaternion.Euler(270.0f, 180.0f, 0.0f));
					bomb8.SendMessage("SetBomb8UseOn", SendMessageOptions.DontRequireReceiver);
				}
				else {
					bomb8.SendMessage("SetBomb8UseOn", SendMessageOptions.DontRequireReceiver);
				}
			}

			// For example, with energy 3 and bomb 5 in the centre, 3 < 5 fails the check. The menu
			// then shows bomb 1 and resets the layout, which puts bombTbl[0] (always bomb 1) back
			// in slot 4, so the table matches the new bombType.
			checkEnergyOk = true;
			switch(StaticVar.bombPosTbl[4]) {
				case 3:
					if (StaticVar.energy < 2) checkEnergyOk = false;
					break;
				case 5:
					if (StaticVar.energy < 5) checkEnergyOk = false;
					break;
				case 7:
					if (StaticVar.energy < 5) checkEnergyOk = false;
					break;
			}
			if (!checkEnergyOk) {
				energyEnough = (GameObject) Instantiate(energyEnoughPrefab);
				energyEnough.transform.parent = panel.transform;
				energyEnough.transform.localScale = new Vector3(1, 1, 1);
				energyEnough.transform.localPosition = new Vector3(10, -132, 0);
				
				lowEnergyMessage = (GameObject) Instantiate(lowEnergyMessagePrefab);
				lowEnergyMessage.transform.parent = panel.transform;
				lowEnergyMessage.transform.localScale = new Vector3(1, 1, 1);
				lowEnergyMessage.transform.localPosition = new Vector3(0, 0, 0);
				
				if (StaticVar.language == "ENG") {
					lowEnergyMessageLabel1 = (UILabel)lowEnergyMessage.transform.FindChild("Label1").gameObject.GetComponent("UILabel");
					lowEnergyMessageLabel2 = (UILabel)lowEnergyMessage.transform.FindChild("Label2").gameObject.GetComponent("UILabel");
					lowEnergyMessageLabelENG = (UILabel)lowEnergyMessage.transform.FindChild("LabelENG").gameObject.GetComponent("UILabel");
					
					lowEnergyMessageLabel1.text = string.Empty;
					lowEnergyMessageLabel2.text = string.Empty;
					lowEnergyMessageLabelENG.text = "Energy is not enough\nChanged the Bomb";
					
				}
				
				touchWaitOn = true;
				DeleteBombButton();
				DispBomb1MenuButton();
				StaticVar.bombType = 1;
				StaticVar.bombEnergy = 1;
				StaticVar.bombPosTbl[4] = bombTbl[0];
				StaticVar.bombPosTbl[5] = bombTbl[1];
				StaticVar.bombPosTbl[3] = bombTbl[2];
				StaticVar.bombPosTbl[6] = bombTbl[3];
				StaticVar.bombPosTbl[2] = bombTbl[4];
				StaticVar.bombPosTbl[7] = bombTbl[5];
				StaticVar.bombPosTbl[1] = bombTbl[6];
				StaticVar.bombPosTbl[0] = 0;
				StaticVar.bombPosTbl[8] = 0;
			}
		}

		// Firing is re-enabled on every path, including the low-energy fallback.
		StaticVar.catapaltShotOn = true;
	}

	/// <summary>
	/// Resets to the default layout and removes all buttons and the extra-bomb object; clearing
	/// bomb8DispOn lets a later call spawn it again.
	/// </summary>
	public virtual void ClearBombMenu() {
		StaticVar.bombPosTbl[4] = bombTbl[0];
		StaticVar.bombPosTbl[5] = bombTbl[1];
		StaticVar.bombPosTbl[3] = bombTbl[2];
		StaticVar.bombPosTbl[6] = bombTbl[3];
		StaticVar.bombPosTbl[2] = bombTbl[4];
		StaticVar.bombPosTbl[7] = bombTbl[5];
		StaticVar.bombPosTbl[1] = bombTbl[6];
		StaticVar.bombPosTbl[0] = 0;
		StaticVar.bombPosTbl[8] = 0;
		DeleteBombButton();
		bomb8DispOn = false;
		if (bomb8 != null) Destroy(bomb8);
	}

	/// <summary>
	/// Hides the menu by destroying every object tagged BombMenuButton and disables the extra bomb
	/// while keeping it alive. It also stops any pending or running close.
	/// </summary>
	public virtual void NoDispBombMenu() {
		closeTimerOn = false;
		closeOn = false;
		
		delObject = GameObject.FindGameObjectsWithTag("BombMenuButton");
		for (i = 0; i < delObject.Length; i++) {
			Destroy(delObject[i]);
		}

		if (bomb8 != null) bomb8.SendMessage("SetBomb8UseOff", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Same as NoDispBombMenu, except the extra-bomb object is destroyed and may be spawned again
	/// later.
	/// </summary>
	public virtual void PinPointBombMenu() {
		closeTimerOn = false;
		closeOn = false;
		
		delObject = GameObject.FindGameObjectsWithTag("BombMenuButton");

		for (i = 0; i < delObject.Length; i++) {
			Destroy(delObject[i]);
		}
		
		bomb8DispOn = false;
		if (bomb8 != null) Destroy(bomb8);
	}
	
	/// <summary>
	/// Enters help mode, shows the guide and bomb 1, and then opens the menu. openBombMenuOn is
	/// cleared first so that the guard in OpenBombMenu lets the open proceed.
	/// </summary>
	public virtual void HelpStartBombMenu() {
		helpBombMenuOn = true;
		setPosOn = false;
		moveOn = false;
		openBombMenuOn = false;
		
		closeTimerOn = false;
		closeOn = false;
		
		selectGuide = (GameObject) Instantiate(selectGuidePrefab);
		selectGuide.transform.parent = transform;
		selectGuide.transform.localScale = new Vector3(1, 1, 1);
		selectGuide.transform.localPosition = new Vector3(0, -200, 0);
		
		DispBomb1MenuButton();
		OpenBombMenu();
	}
	
	/// <summary>
	/// Leaves help mode; later rotations and opens switch firing back on again.
	/// </summary>
	public virtual void HelpEndBombMenu() {
		helpBombMenuOn = false;
	}
	
	/// <summary>
	/// Rebuilds the menu after the unlocked set changes while keeping the same bomb in the centre.
	/// It resets the layout, then applies the needed shifts at once without animation. For example,
	/// with bombs 1 to 5 and bomb 2 in the centre, bomb 2 lands in slot 5, and one left shift
	/// returns it to slot 4.
	/// </summary>
	public virtual void UpdateBombTbl() {
		int bombNo = 0;
		
		openMoveOn = false;
		setPosOn = false;
		moveOn = false;
		closeTimerOn = false;
		closeOn = false;
		updateBombTblOn = true;

		StaticVar.catapaltShotOn = false;
		for (i = 0; i < 7; i++) bombTbl[i] = 0;

		SetBombTblProc();
		
		// Remember the centre bomb before the default layout overwrites slot 4.
		bombNo = StaticVar.bombPosTbl[4];
	
		StaticVar.bombPosTbl[4] = bombTbl[0];
		StaticVar.bombPosTbl[5] = bombTbl[1];
		StaticVar.bombPosTbl[3] = bombTbl[2];
		StaticVar.bombPosTbl[6] = bombTbl[3];
		StaticVar.bombPosTbl[2] = bombTbl[4];
		StaticVar.bombPosTbl[7] = bombTbl[5];
		StaticVar.bombPosTbl[1] = bombTbl[6];
		StaticVar.bombPosTbl[0] = 0;
		StaticVar.bombPosTbl[8] = 0;

		for (i = 0; i < 9; i++) {
			if (StaticVar.bombPosTbl[i] == bombNo) bombPosIdx = i;
		}    

		if (bombPosIdx < 4) moveRightOn = true;
		else moveRightOn = false;
		
		if (bombPosIdx < 4) moveTime = 4 - bombPosIdx;
		else moveTime = bombPosIdx - 4;

		for (i = 0; i < moveTime; i++) {
			SetMoveBombButtonPos();
		}
		
		NoDispBombMenu();
		// Destroy takes effect at the end of the frame, so the fields are set to null here.
		// DispBombMenu runs in the same frame and creates a button only when its field is null.
		if (bomb1MenuButton != null) { Destroy(bomb1MenuButton); bomb1MenuButton = null; }
		if (bomb2MenuButton != null) { Destroy(bomb2MenuButton); bomb2MenuButton = null; }
		if (bomb3MenuButton != null) { Destroy(bomb3MenuButton); bomb3MenuButton = null; }
		if (bomb4MenuButton != null) { Destroy(bomb4MenuButton); bomb4MenuButton = null; }
		if (bomb5MenuButton != null) { Destroy(bomb5MenuButton); bomb5MenuButton = null; }
		if (bomb6MenuButton != null) { Destroy(bomb6MenuButton); bomb6MenuButton = null; }
		if (bomb7MenuButton != null) { Destroy(bomb7MenuButton); bomb7MenuButton = null; }
		DispBombMenu();
		
		// Re-enables taps and opening once the rebuild is done.
		updateBombTblOn = false;
	}
	
	/// <summary>
	/// Creates the button once at the centre (0,-200), parented to this menu. It stays until
	/// destroyed, and calling again while it exists does nothing.
	/// </summary>
	public virtual void DispBomb1MenuButton() {
		if (bomb1MenuButton == null) {
			bomb1MenuButton = (GameObject) Instantiate(bomb1MenuButtonPrefab);
			bomb1MenuButton.transform.parent = transform;
			bomb1MenuButton.transform.localScale = new Vector3(1, 1, 1);
			bomb1MenuButton.transform.localPosition = new Vector3(0, -200, 0);
			bomb1MenuButton.SendMessage("SetColor", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void DispBomb2MenuButton() {
		if (bomb2MenuButton == null) {
			bomb2MenuButton = (GameObject) Instantiate(bomb2MenuButtonPrefab);
			bomb2MenuButton.transform.parent = transform;
			bomb2MenuButton.transform.localScale = new Vector3(1, 1, 1);
			bomb2MenuButton.transform.localPosition = new Vector3(0, -200, 0);
			bomb2MenuButton.SendMessage("SetColor", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void DispBomb3MenuButton() {
		if (bomb3MenuButton == null) {
			bomb3MenuButton = (GameObject) Instantiate(bomb3MenuButtonPrefab);
			bomb3MenuButton.transform.parent = transform;
			bomb3MenuButton.transform.localScale = new Vector3(1, 1, 1);
			bomb3MenuButton.transform.localPosition = new Vector3(0, -200, 0);
			bomb3MenuButton.SendMessage("SetColor", SendMessageOptions.DontRequireReceiver);
			
			// An unlock value of "2" selects the power-up icon; any other unlocked value keeps the
			// normal icon.
			bomb3MenuButtonSprite = (UISprite)bomb3MenuButton.transform.FindChild("Background").gameObject.GetComponent("UISprite");
			if (StaticVar.unlockBombData[2] == "2") {
				bomb3MenuButtonSprite.spriteName = "bomb3_powerup_icon";
			}
			else {
				bomb3MenuButtonSprite.spriteName = "bomb3_icon_v2";
			}
		}
	}
	
	public virtual void DispBomb4MenuButton() {
		if (bomb4MenuButton == null) {
			bomb4MenuButton = (GameObject) Instantiate(bomb4MenuButtonPrefab);
			bomb4MenuButton.transform.parent = transform;
			bomb4MenuButton.transform.localScale = new Vector3(1, 1, 1);
			bomb4MenuButton.transform.localPosition = new Vector3(0, -200, 0);
			bomb4MenuButton.SendMessage("SetColor", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void DispBomb5MenuButton() {
		if (bomb5MenuButton == null) {
			bomb5MenuButton = (GameObject) Instantiate(bomb5MenuButtonPrefab);
			bomb5MenuButton.transform.parent = transform;
			bomb5MenuButton.transform.localScale = new Vector3(1, 1, 1);
			bomb5MenuButton.transform.localPosition = new Vector3(0, -200, 0);
			bomb5MenuButton.SendMessage("SetColor", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void DispBomb6MenuButton() {
		if (bomb6MenuButton == null) {
			bomb6MenuButton = (GameObject) Instantiate(bomb6MenuButtonPrefab);
			bomb6MenuButton.transform.parent = transform;
			bomb6MenuButton.transform.localScale = new Vector3(1, 1, 1);
			bomb6MenuButton.transform.localPosition = new Vector3(0, -200, 0);
			bomb6MenuButton.SendMessage("SetColor", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void DispBomb7MenuButton() {
		if (bomb7MenuButton == null) {
			bomb7MenuButton = (GameObject) Instantiate(bomb7MenuButtonPrefab);
			bomb7MenuButton.transform.parent = transform;
			bomb7MenuButton.transform.localScale = new Vector3(1, 1, 1);
			bomb7MenuButton.transform.localPosition = new Vector3(0, -200, 0);
			bomb7MenuButton.SendMessage("SetColor", SendMessageOptions.DontRequireReceiver);

			bomb7MenuButtonSprite = (UISprite)bomb7MenuButton.transform.FindChild("Background").gameObject.GetComponent("UISprite");
			if (StaticVar.unlockBombData[6] == "2") {
				bomb7MenuButtonSprite.spriteName = "bomb7_powerup_icon";
			}
			else {
				bomb7MenuButtonSprite.spriteName = "bomb7_icon_v2";
			}
		}
	}
	
	/// <summary>
	/// Destroys every live button, including the general one. The fields keep their references, and
	/// Unity reports them as null once destruction completes.
	/// </summary>
	public virtual void DeleteBombButton() {
		if (bomb1MenuButton != null) Destroy(bomb1MenuButton);
		if (bomb2MenuButton != null) Destroy(bomb2MenuButton);
		if (bomb3MenuButton != null) Destroy(bomb3MenuButton);
		if (bomb4MenuButton != null) Destroy(bomb4MenuButton);
		if (bomb5MenuButton != null) Destroy(bomb5MenuButton);
		if (bomb6MenuButton != null) Destroy(bomb6MenuButton);
		if (bomb7MenuButton != null) Destroy(bomb7MenuButton);
		if (generalBombMenuButton != null) Destroy(generalBombMenuButton);
	}

	/// <summary>
	/// Pauses normal play for the extra bomb by setting playStatus to "Bomb8" and stopping the
	/// catapult. It then shows a prompt priced at 50 coins, using the Japanese label for "JPN" and
	/// the two English labels for any other language.
	/// </summary>
	public virtual void ExtraBombStandby() {
		UISprite coinSprite;
		UILabel freeLabel;
		UILabel labelENG1;
		UILabel labelENG2;
		UILabel extraCostLabel;

		StaticVar.playStatus = "Bomb8";
		catapaltObject.SendMessage("SetCatapaltShotOff", SendMessageOptions.DontRequireReceiver);

		messageExtraBomb = (GameObject) Instantiate(messageExtraBombPrefab);
		messageExtraBomb.transform.parent = panel.transform;
		messageExtraBomb.transform.localScale = new Vector3(1, 1, 1);
		messageExtraBomb.transform.localPosition = new Vector3(0, -145, 0);

		coinSprite = (UISprite)messageExtraBomb.transform.FindChild("CoinImage").gameObject.GetComponent("UISprite");
		freeLabel = (UILabel)messageExtraBomb.transform.FindChild("Label").gameObject.GetComponent("UILabel");
		labelENG1 = (UILabel)messageExtraBomb.transform.FindChild("LabelENG1").gameObject.GetComponent("UILabel");
		labelENG2 = (UILabel)messageExtraBomb.transform.FindChild("LabelENG2").gameObject.GetComponent("UILabel");
		extraCostLabel = (UILabel)messageExtraBomb.transform.FindChild("FreeLabel").gameObject.GetComponent("UILabel");
		coinSprite.spriteName = "coin";
		if (StaticVar.language == "JPN") {
			freeLabel.text = "を50枚つかいますか？";
			extraCostLabel.text = string.Empty;
		}
		else {
			freeLabel.text = string.Empty;
			extraCostLabel.text = string.Empty;
			labelENG1.text = "x50";
			labelENG2.text = "Pay coins?";
		}
	}
	
	/// <summary>
	/// Closes the prompt and tells the extra bomb to fire; playStatus stays "Bomb8" here.
	/// </summary>
	public virtual void OnYesButton() {
		Destroy(messageExtraBomb);
		bomb8.SendMessage("FireExtraBomb", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Closes the prompt, cancels the extra bomb, and restores normal play and catapult firing.
	/// </summary>
	public virtual void OnNoButton() {
		Destroy(messageExtraBomb);
		bomb8.SendMessage("DontFireExtraBomb", SendMessageOptions.DontRequireReceiver);
		StaticVar.playStatus = "Play";
		catapaltObject.SendMessage("SetCatapaltShotOn", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Removes the extra-bomb object and allows a later spawn.
	/// </summary>
	public virtual void DeleteBomb8() {
		bomb8DispOn = false;
		if (bomb8 != null) Destroy(bomb8);
	}

	/// <summary>
	/// Sets the fixed bomb set for each expert stage number, with bomb 1 always first. Only the
	/// listed entries are written, so the rest of bombTbl must already be 0.
	/// </summary>
	public virtual void SetExpertBombTbl() {
		switch(StaticVar.stageNo) {
			case 103:
				bombTbl[0] = 1;
				bombTbl[1] = 6;
				bombTotal = 2;
				break;
			case 102:
			case 109:
			case 116:
			case 123:
				bombTbl[0] = 1;
				bombTbl[1] = 4;
				bombTotal = 2;
				break;
			case 105:
			case 108:
			case 110:
			case 112:
			case 114:
			case 118:
			case 121:
			case 125:
				bombTbl[0] = 1;
				bombTbl[1] = 2;
				bombTotal = 2;
				break;
			case 107:
				bombTbl[0] = 1;
				bombTbl[1] = 2;
				bombTbl[2] = 4;
				bombTotal = 3;
				break;
			// Any stage not listed gets bomb 1 only.
			default:
				bombTbl[0] = 1;
				bombTotal = 1;
				break;
		}
	}
}
