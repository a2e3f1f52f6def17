/*
 * Runs four timed or turn-based mission mini-games: it shows a briefing board, drives a
 * per-mission state machine from Update, spawns robots, blocks and UI prefabs, and ends with a
 * clear or fail board. Two fields hold the shared state. The StaticVar.playStatus string decides
 * whether Update runs at all, and missionStatus moves each mission from setup (1) through its
 * running phases (2 to 4) to idle (0). The call order is Start caching scene objects, MissionStart
 * building the briefing, and OnHajimeruButton setting missionStatus to 1 and playStatus to
 * "MPlay". Robots, the catapult and buttons report back through public methods such as
 * HitHideRobo, Mission3FailShoot, Mission4NiceShoot and the On...Button handlers, and first clears
 * are saved to PlayerPrefs.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using Boo.Lang.Runtime.DynamicDispatching;
using UnityScript.Lang;

using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MissionController : MonoBehaviour
{
	public GameObject missionBoardPrefab;

	public GameObject missionClearBoardPrefab;

	public GameObject missionFailBoardPrefab;

	public GameObject flyingMessagePrefab;

	public GameObject missionTimerPrefab;

	public GameObject tryAgainButtonPrefab;

	public GameObject returnGameButtonPrefab;

	public GameObject payClearButtonPrefab;

	public GameObject lowCoinBoardPrefab;

	public GameObject replenishmentButtonPrefab;

	public GameObject hatenaBlockPrefab;

	public GameObject robobTopPrefab;

	public GameObject robobMiddlePrefab;

	public GameObject robobBottomPrefab;

	public GameObject missionRobo1Prefab;

	public GameObject missionRobo2Prefab;

	public GameObject missionRobo3Prefab;

	public GameObject missionRobo4Prefab;

	public GameObject missionRobo8Prefab;

	public GameObject missionRobo9Prefab;

	public GameObject missionRoboAPrefab;

	public GameObject mission3MessagePrefab;

	public GameObject mission3MessageENGPrefab;

	public GameObject mission3BubblePrefab;

	/// <summary>
	/// The briefing board created by MissionInitSetProc and destroyed by OnHajimeruButton.
	/// </summary>
	private GameObject missionBoard;

	private UILabel missionContent1Label;

	private UILabel missionContent2Label;

	private UILabel missionContent3Label;

	private UILabel missionContent4Label;

	private UILabel missionContent5Label;

	private UILabel missionContent1LabelENG;

	private UILabel missionContentLabelENG;

	private UILabel hajimeruButtonLabel;

	private UILabel hajimeruButtonLabelENG;

	private GameObject missionClearBoard;

	private GameObject missionFailBoard;

	private GameObject returnGameButton;

	private GameObject payClearButton;

	private GameObject countDownBoard;

	private GameObject lowCoinBoard;

	private GameObject replenishmentButton;

	/// <summary>
	/// Holds only the most recently shown flying message; earlier ones are not tracked here once a
	/// new one is created.
	/// </summary>
	private GameObject flyingMessage;

	private UILabel flyingMessageLabel;

	private UIWidget flyingMessageWidget;

	private TweenPosition flyingMessageTweenPosition;

	private GameObject missionTimerObject;

	/// <summary>
	/// Scratch array reused by every tag search that destroys objects; its contents are only valid
	/// inside the loop that filled it.
	/// </summary>
	private GameObject[] delObject;

	/// <summary>
	/// Mission 2 blocks; hatenaBlock1 is the block the robot is hidden in, and it is always spawned
	/// at the position the robot slides down to.
	/// </summary>
	private GameObject hatenaBlock1;

	private GameObject hatenaBlock2;

	private GameObject hatenaBlock3;

	private GameObject hatenaBlock4;

	private GameObject hatenaBlock5;

	/// <summary>
	/// The blocks being swapped in the current mission 2 shuffle step: 1 and 2 form one pair, and 3
	/// and 4 form a second pair from turn 2 on.
	/// </summary>
	private GameObject shuffleObject1;

	private GameObject shuffleObject2;

	private GameObject shuffleObject3;

	private GameObject shuffleObject4;

	/// <summary>
	/// Start and end positions of each swapping block, captured before the rotation so the blocks
	/// can be snapped exactly onto each other's old spot afterwards.
	/// </summary>
	private Vector3 fromPos1;

	private Vector3 fromPos2;

	private Vector3 fromPos3;

	private Vector3 fromPos4;

	private Vector3 toPos1;

	private Vector3 toPos2;

	private Vector3 toPos3;

	private Vector3 toPos4;

	/// <summary>
	/// Phase timer shared by missions 2, 3 and 4; each phase resets it before use, so its meaning
	/// depends on the current missionStatus.
	/// </summary>
	private float timer;

	/// <summary>
	/// Mission 2 uses these as block numbers 1 to 5 that map to hatenaBlock1 to 5. Mission 3 uses
	/// them as the order numbers assigned to robots 1 to 5.
	/// </summary>
	private int shuffleObjectNo1;

	private int shuffleObjectNo2;

	private int shuffleObjectNo3;

	private int shuffleObjectNo4;

	private int shuffleObjectNo5;

	private int nextShuffleObjectNo;

	/// <summary>
	/// Loop flag for the draw-until-distinct random selections; a loop keeps drawing while it is
	/// true.
	/// </summary>
	private bool shuffleOn;

	/// <summary>
	/// Midpoints between the two pairs of swapping blocks; each block rotates half a turn around
	/// its pair's midpoint, which exchanges their places.
	/// </summary>
	private Vector3 halfwayPos;

	private Vector3 halfwayPos2;

	/// <summary>
	/// Number of swap steps done in the current mission 2 turn, compared with shuffleCountMax (5, 6
	/// or 8 by turn).
	/// </summary>
	private int shuffleCount;

	private int shuffleCountMax;

	/// <summary>
	/// Round counter for missions 2 and 3, from 1 to 3; each round adds one block or robot.
	/// </summary>
	private int missionTurn;

	/// <summary>
	/// Multiplier for mission 2 swap speed: a swap takes 1 / shuffleSpeed seconds, so 1, 2 and 3
	/// give 1 s, 0.5 s and about 0.33 s.
	/// </summary>
	private int shuffleSpeed;

	private GameObject missionRobo1;

	private GameObject missionRobo2;

	private GameObject missionRobo3;

	private GameObject missionRobo4;

	private GameObject missionRobo5;

	private GameObject mission3Message;

	private GameObject mission3Bubble1;

	private GameObject mission3Bubble2;

	private GameObject mission3Bubble3;

	private GameObject mission3Bubble4;

	private GameObject mission3Bubble5;

	private UILabel mission3Bubble1Label;

	private UILabel mission3Bubble2Label;

	private UILabel mission3Bubble3Label;

	private UILabel mission3Bubble4Label;

	private UILabel mission3Bubble5Label;

	/// <summary>
	/// Grid cell numbers turned into world positions by GetPos for the robots of missions 3 and 4.
	/// </summary>
	private int roboPosNo1;

	private int roboPosNo2;

	private int roboPosNo3;

	private int roboPosNo4;

	private int roboPosNo5;

	/// <summary>
	/// Guards the mission 3 and 4 fail handlers so a second miss report does not start a second
	/// fail sequence.
	/// </summary>
	private bool failOn;

	private int roboPosPattern;

	private GameObject missionRobo6;

	private int roboPosNo6;

	private int posNo2;

	private int posNo3;

	private int posNo4;

	/// <summary>
	/// Mission 4 live table: index n is 1 while robot n+1 still needs a starred hit and 0 once
	/// Mission4NiceShoot clears it.
	/// </summary>
	private int[] roboTbl;

	/// <summary>
	/// Index of the robot currently given the star in mission 4, and the value it is compared
	/// against on the next draw.
	/// </summary>
	private int starRoboNo;

	private int starRoboNoOld;

	/// <summary>
	/// Seconds until the next mission 4 star; it is also sent to the robot as the star's duration.
	/// </summary>
	private int randomTimer;

	private string countDownTimer;

	private GameObject bombSwitchButton;

	private GameObject bombMenu;

	/// <summary>
	/// Outputs of GetPos; callers read them right after the call, so another GetPos call in between
	/// would overwrite them.
	/// </summary>
	private float getPosX;

	private float getPosZ;

	private UILabel coinLabel;

	private UILabel missionTimerLabel;

	private UIWidget missionTimerWidget;

	private UILabel timerLabel;

	/// <summary>
	/// Mission number copied from StaticVar.missionNo when MissionStart runs; all dispatch in this
	/// class reads this copy.
	/// </summary>
	private int missionNo;

	/// <summary>
	/// Mission 1 grid of 72 cells (9 columns by 8 rows). stageSpaceData marks occupied cells with
	/// 1, and spaceData is refilled each spawn with the numbers of the free cells.
	/// </summary>
	private int[] spaceData;

	private int[] stageSpaceData;

	private int emptyCount;

	private int randomSpace;

	/// <summary>
	/// Seconds elapsed in mission 1's 20 second countdown.
	/// </summary>
	private float missionTimer;

	/// <summary>
	/// Seconds since the last mission 1 spawn, compared with popSpeed.
	/// </summary>
	private float popTimer;

	private int emptyPosNo;

	/// <summary>
	/// Phase of the running mission: 1 runs one-time setup on the next Update, higher values are
	/// the active phases, and 0 leaves the Proc methods idle.
	/// </summary>
	private int missionStatus;

	/// <summary>
	/// True after a clear and false after a fail; OnReturnGameButton reports the result from it.
	/// </summary>
	private bool missionClearOn;

	private int missionTimerValue;

	private float popSpeed;

	private UISprite getBombImage;

	private Light lightObject;

	private GameObject panel;

	private GameObject missionNoGui;

	private PlayModeController playController;

	private EffectController effectController;

	private SoundEffectController soundEffectController;

	private StageMakeController stageMakeController;

	private MessageController messageController;

	private BGMController bgmController;

	/// <summary>
	/// Loop index kept as a field and shared by every loop in the class, so no loop here may call
	/// another method that also loops on it.
	/// </summary>
	private int i;

	private string key;

	private int roboCount;

	private int bombCount;

	private int bomb1Count;

	private int bomb4Count;

	private int bomb6Count;

	/// <summary>
	/// True while a type 2 bomb shot is active; bomb tag counts alone do not end a mission 3 or 4
	/// shot while it is set.
	/// </summary>
	private bool bomb2ShotOn;

	/// <summary>
	/// Set for one frame once all shots have settled, so the mission 3 or 4 progress check runs
	/// exactly once per shot.
	/// </summary>
	private bool clearCheckOn;

	private int dummyCount;

	/// <summary>
	/// Set by SetShotOn when the player fires in mission 3 or 4; the Proc then waits for all bombs
	/// to disappear before judging.
	/// </summary>
	private bool shotOn;

	private bool sendMessageCatapaltOn;

	private GameObject[] roboObject;

	private GameObject catapaltObject;

	/// <summary>
	/// Sizes match the loops below: six mission 4 robots and a 72-cell mission 1 grid.
	/// </summary>
	public MissionController()
	{
		roboTbl = new int[6];
		spaceData = new int[72];
		stageSpaceData = new int[72];
	}

	/// <summary>
	/// Looks up the scene's controllers and UI by name once; later methods use these cached
	/// references without checking them again.
	/// </summary>
	public virtual void Start()
	{
		sendMessageCatapaltOn = false;
		playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		soundEffectController = (SoundEffectController)GameObject.Find("SoundEffectController").GetComponent(typeof(SoundEffectController));
		bgmController = (BGMController)GameObject.Find("BGMController").GetComponent(typeof(BGMController));
		lightObject = (Light)GameObject.Find("Directional light").GetComponent("Light");
		catapaltObject = GameObject.Find("Catapalt");
		bombMenu = GameObject.Find("BombMenu");
		panel = GameObject.Find("Panel");
		missionNoGui = GameObject.Find("MissionNo");
		coinLabel = (UILabel)GameObject.Find("UI Root/Camera/Panel/TopInfo/CoinCount").GetComponent("UILabel");
	}

	/// <summary>
	/// Entry point for a mission: it records the mission, resets the phase to idle and sets
	/// "MStart", which keeps Update from running any Proc until the start button is pressed.
	/// </summary>
	public virtual void MissionStart()
	{
		StaticVar.modeType = "Mission";
		missionNo = StaticVar.missionNo;
		missionStatus = 0;
		lightObject.color = Color.white;
		StaticVar.playStatus = "MStart";
		MissionInitSetProc();
	}

	/// <summary>
	/// Builds the briefing board and fills its text for missionNo. For English, the Japanese labels
	/// are blanked and the ...ENG labels are filled, and the same pattern recurs on every board
	/// below.
	/// </summary>
	public virtual void MissionInitSetProc()
	{
		missionBoard = Instantiate(missionBoardPrefab);
		missionBoard.transform.parent = panel.transform;
		missionBoard.transform.localScale = new Vector3(1, 1, 1);
		missionBoard.transform.localPosition = new Vector3(0, 0, 0);
		missionContent1Label = (UILabel)missionBoard.transform.Find("MissionContent1").GetComponent("UILabel");
		missionContent2Label = (UILabel)missionBoard.transform.Find("MissionContent2").GetComponent("UILabel");
		missionContent3Label = (UILabel)missionBoard.transform.Find("MissionContent3").GetComponent("UILabel");
		missionContent4Label = (UILabel)missionBoard.transform.Find("MissionContent4").GetComponent("UILabel");
		missionContent5Label = (UILabel)missionBoard.transform.Find("MissionContent5").GetComponent("UILabel");
		missionContent1LabelENG = (UILabel)missionBoard.transform.Find("MissionContent1ENG").GetComponent("UILabel");
		missionContentLabelENG = (UILabel)missionBoard.transform.Find("MissionContentENG").GetComponent("UILabel");
		// The English title and the button label are handled in two separate checks on the same
		// condition; both only run when language is "ENG".
		if (StaticVar.language == "ENG")
		{
			missionContent1Label.text = string.Empty;
			missionContent1LabelENG.text = "Start Mission";
		}
		if (StaticVar.language == "ENG")
		{
			hajimeruButtonLabel = (UILabel)missionBoard.transform.Find("HajimeruButton/HajimeruLabel").GetComponent("UILabel");
			hajimeruButtonLabelENG = (UILabel)missionBoard.transform.Find("HajimeruButton/HajimeruLabelENG").GetComponent("UILabel");
			hajimeruButtonLabel.text = string.Empty;
			hajimeruButtonLabelENG.text = "START";
		}
		if (missionNo == 1)
		{
			if (StaticVar.language == "JPN")
			{
				missionContent2Label.text = "ここではボムを連射できるぞ";
				missionContent3Label.text = "つぎつぎに現れるロボを制限時間内に";
				missionContent4Label.text = "全て破壊しろ!!!";
				// Each mission checks the same unlockBombData slot that MissionClearProc unlocks
				// for it (mission 1 slot 3, 2 slot 1, 3 slot 5, 4 slot 2), so the "new bomb" line
				// only appears while that bomb is still locked.
				if (StaticVar.unlockBombData[3] == "0")
				{
					missionContent5Label.text = "成功すると新たなボムが手に入るぞ";
				}
				else
				{
					missionContent5Label.text = string.Empty;
				}
			}
			else if (StaticVar.unlockBombData[3] == "0")
			{
				missionContentLabelENG.text = "In this stage, you can rapid-fire bombs!\nDefeat the waves of robots that appear before the time runs out!\nIf you complete the mission, you will receive a new bomb.";
			}
			else
			{
				missionContentLabelENG.text = "In this stage, you can rapid-fire bombs!\nDefeat the waves of robots that appear before the time runs out!";
			}
		}
		else if (missionNo == 2)
		{
			if (StaticVar.language == "JPN")
			{
				missionContent2Label.text = "ブロックに隠れたロボを見つけだせ!!!";
				if (StaticVar.unlockBombData[1] == "0")
				{
					missionContent3Label.text = "成功すると新たなボムが手に入るぞ";
				}
				else
				{
					missionContent3Label.text = string.Empty;
				}
				missionContent4Label.text = string.Empty;
				missionContent5Label.text = string.Empty;
			}
			else if (StaticVar.unlockBombData[1] == "0")
			{
				missionContentLabelENG.text = "\nFind the robot hiding in the blocks!\nIf you complete the mission, you will receive a new bomb.";
			}
			else
			{
				missionContentLabelENG.text = "\nFind the robot hiding in the blocks!";
			}
			// Mission 2 starts its first turn at the slowest swap speed; Mission2NextTurn raises
			// it for later turns.
			shuffleSpeed = 1;
		}
		else if (missionNo == 3)
		{
			if (StaticVar.language == "JPN")
			{
				missionContent2Label.text = "番号の順番にロボを倒せ!!!";
				if (StaticVar.unlockBombData[5] == "0")
				{
					missionContent3Label.text = "成功すると新たなボムが手に入るぞ";
				}
				else
				{
					missionContent3Label.text = string.Empty;
				}
				missionContent4Label.text = string.Empty;
				missionContent5Label.text = string.Empty;
			}
			else if (StaticVar.unlockBombData[5] == "0")
			{
				missionContentLabelENG.text = "\nDefeat the robots in numerical order!\nIf you complete the mission, you will receive a new bomb.";
			}
			else
			{
				missionContentLabelENG.text = "\nDefeat the robots in numerical order!";
			}
		}
		else if (missionNo == 4)
		{
			if (StaticVar.language == "JPN")
			{
				missionContent2Label.text = "★マークがついているときに";
				missionContent3Label.text = "ロボを撃て!!!";
				if (StaticVar.unlockBombData[2] == "0")
				{
					missionContent4Label.text = "成功すると新たなボムが手に入るぞ";
				}
				else
				{
					missionContent4Label.text = string.Empty;
				}
				missionContent5Label.text = string.Empty;
			}
			else if (StaticVar.unlockBombData[2] == "0")
			{
				missionContentLabelENG.text = "\nFire at the robots when the STAR MARK appears!\nIf you complete the mission, you will receive a new bomb.";
			}
			else
			{
				missionContentLabelENG.text = "\nFire at the robots when the STAR MARK appears!";
			}
		}
		// Firing stays off until a mission's setup phase turns the catapult back on.
		shotOn = false;
		catapaltObject.SendMessage("SetCatapaltShotOffFromM", null, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Per-frame dispatcher to the active mission's Proc method.
	/// </summary>
	public virtual void Update()
	{
		// Runs only in "MPlay", "MFail", "MOutOfCoin" or "MShop". Keeping "MFail" and the coin and
		// shop states here lets OnTryAgainProc restart a mission by setting missionStatus alone,
		// without changing playStatus back to "MPlay".
		if (!(StaticVar.playStatus == "MPlay" || StaticVar.playStatus == "MFail" || StaticVar.playStatus == "MOutOfCoin"))
		{
			if (StaticVar.playStatus != "MShop")
			{
				return;
			}
		}
		// The coin count is redrawn every frame the gate lets through, so purchases made in the
		// shop show up without an explicit refresh.
		coinLabel.text = string.Empty + StaticCoin.TotalCoin();
		if (missionNo == 1)
		{
			Mission1Proc();
		}
		else if (missionNo == 2)
		{
			Mission2Proc();
		}
		else if (missionNo == 3)
		{
			Mission3Proc();
		}
		else if (missionNo == 4)
		{
			Mission4Proc();
		}
	}

	/// <summary>
	/// Called when a shot is fired; only missions 3 and 4 judge results per shot, so other missions
	/// ignore it.
	/// </summary>
	public virtual void SetShotOn()
	{
		if (StaticVar.missionNo == 3 || StaticVar.missionNo == 4)
		{
			shotOn = true;
			// Bomb type 2 is tracked by this flag instead of by tag count, and BombShotEnd clears
			// it when that shot finishes.
			if (StaticVar.bombType == 2)
			{
				bomb2ShotOn = true;
			}
			else
			{
				bomb2ShotOn = false;
			}
		}
	}

	public virtual void BombShotEnd()
	{
		bomb2ShotOn = false;
	}

	/// <summary>
	/// Mission 1: destroy every robot that appears within 20 seconds while bombs can be fired
	/// rapidly. Phases run 1 (setup), 2 (countdown and spawning), 3 (wait for bombs to land) and 4
	/// (judge).
	/// </summary>
	public virtual void Mission1Proc()
	{
		if (missionStatus == 1)
		{
			missionStatus = 2;
			missionTimer = 0;
			// Starting above the first popSpeed of 1 s makes the first robot spawn on the first
			// countdown frame.
			popTimer = 1.5f;
			// Empties the grid so every cell is free again at the start of each attempt. During a
			// run no shown code frees a cell, so each cell receives at most one robot per attempt.
			for (i = 0; i < 72; i++)
			{
				spaceData[i] = 0;
				stageSpaceData[i] = 0;
			}
			// Enables the mission 1 firing mode; TIME UP sends the normal off message to stop it.
			catapaltObject.SendMessage("SetCatapaltShotOnFromM1", null, SendMessageOptions.DontRequireReceiver);
			missionTimerObject = (GameObject)Instantiate(missionTimerPrefab);
			missionTimerObject.transform.parent = panel.transform;
			missionTimerObject.transform.localScale = new Vector3(1, 1, 1);
			missionTimerObject.transform.localPosition = new Vector3(0, 170, 0);
			missionTimerLabel = (UILabel)missionTimerObject.GetComponent("UILabel");
			missionTimerWidget = (UIWidget)missionTimerObject.GetComponent("UIWidget");
		}
		if (missionStatus == 2)
		{
			missionTimer += Time.deltaTime;
			// At 20 s the countdown ends: the label is removed, firing stops, and phase 3 waits
			// for bombs still in the air.
			if (missionTimer >= 20f)
			{
				missionStatus = 3;
				Destroy(missionTimerObject);
				DispFlyingMessage("TIME UP!!", 1, 2);
				catapaltObject.SendMessage("SetCatapaltShotOffFromM", null, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				// Whole seconds remaining, counted down from 20. At missionTimer 0.3 the ceiling
				// is 1, so 20 shows; at 12.4 it is 13, so 8 shows; at 19.2 it is 20, so 1 shows.
				missionTimerValue = Mathf.CeilToInt(missionTimer);
				missionTimerValue = 21 - missionTimerValue;
				if (missionTimerValue <= 0)
				{
					missionTimerLabel.text = string.Empty;
				}
				else
				{
					if (missionTimerValue <= 3)
					{
						missionTimerWidget.color = Color.red;
					}
					else
					{
						missionTimerWidget.color = Color.white;
					}
					missionTimerLabel.text = string.Empty + missionTimerValue;
				}
				// Spawn interval by seconds left: 20 to 15 gives 1 s, 14 to 8 gives 0.8 s, and 7
				// to 1 gives 0.5 s.
				if (missionTimerValue >= 15)
				{
					popSpeed = 1f;
				}
				else if (missionTimerValue >= 8)
				{
					popSpeed = 0.8f;
				}
				else
				{
					popSpeed = 0.5f;
				}
				popTimer += Time.deltaTime;
				// No robot spawns once 3 or fewer seconds remain, so the player has the red final
				// seconds to clear the field.
				if (!(popTimer <= popSpeed) && missionTimerValue > 3)
				{
					popTimer = 0;
					emptyCount = 0;
					// Packs the numbers of free cells into the front of spaceData, keeping
					// emptyCount of them, so one random index picks uniformly among free cells.
					// For example, with only cells 0 and 5 occupied, spaceData begins
					// 1,2,3,4,6,... and emptyCount is 70.
					for (i = 0; i < 72; i++)
					{
						if (stageSpaceData[i] != 1)
						{
							spaceData[emptyCount] = i;
							emptyCount++;
						}
						else
						{
							spaceData[i] = 1;
						}
					}
					// Random.Range with int bounds excludes the upper bound, so this picks an
					// index from 0 to emptyCount-1.
					randomSpace = UnityEngine.Random.Range(0, emptyCount);
					emptyPosNo = spaceData[randomSpace];
					stageSpaceData[emptyPosNo] = 1;
					GetPos(emptyPosNo);
					// The robot is created 15 units further along z than its target cell, and
					// Mission1Start is sent to it right after creation.
					missionRobo1 = (GameObject)Instantiate(missionRobo1Prefab, new Vector3(getPosX, 0.75f, getPosZ + 15), Quaternion.Euler(270f, 180f, 0f));
					missionRobo1.SendMessage("Mission1Start", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		if (missionStatus == 3)
		{
			// Phase 3 waits until no object tagged "Bomb1" remains, so a bomb fired just before
			// time ran out can still destroy a robot before the result is judged.
			bombCount = GameObject.FindGameObjectsWithTag("Bomb1").Length;
			if (bombCount == 0)
			{
				missionStatus = 4;
			}
		}
		if (missionStatus == 4)
		{
			// The phase is reset to 0 before the coroutine starts, so the judgement and its
			// coroutine run only once.
			missionStatus = 0;
			roboCount = GameObject.FindGameObjectsWithTag("Robo").Length;
			// Clear means no object tagged "Robo" is left; any survivor fails the mission.
			if (roboCount == 0)
			{
				StartCoroutine(MissionClearProc(true));
			}
			else
			{
				StartCoroutine(MissionFailedProc());
			}
		}
	}

	/// <summary>
	/// Turns a cell number into a world position on a 9-column grid with 1.5 unit spacing, where
	/// rows advance toward negative z. For example, 38 is row 4, column 2, giving x 3 and z -6, and
	/// 73 is row 8, column 1, giving x 1.5 and z -12. Values of 72 and above land on rows past the
	/// eighth row of the mission 1 grid.
	/// </summary>
	public virtual void GetPos(int posNo)
	{
		// Cells 0 to 8 are row 0; the general formula below gives the same result for them.
		if (posNo < 9)
		{
			getPosX = posNo * 1.5f;
			getPosZ = 0;
			return;
		}
		int num = posNo / 9;
		getPosX = (posNo - num * 9) * 1.5f;
		getPosZ = num * -1.5f;
	}

	/// <summary>
	/// Mission 2: the robot hides under one block, the blocks are swapped in pairs, and the player
	/// then shoots the block they think holds it. Phases run 1 (setup), 2 (robot slides into its
	/// block), 3 (choose the next swap) and 4 (animate the swap).
	/// </summary>
	public virtual void Mission2Proc()
	{
		if (missionStatus == 1)
		{
			// Removes every object tagged "Block" so the previous turn's blocks are gone before
			// new ones are created.
			delObject = GameObject.FindGameObjectsWithTag("Block");
			for (i = 0; i < delObject.Length; i++)
			{
				Destroy(delObject[i]);
			}
			missionStatus = 2;
			timer = 0;
			catapaltObject.SendMessage("SetCatapaltShotOffFromM", null, SendMessageOptions.DontRequireReceiver);
			// Each turn adds blocks spaced 3 units apart at z -6 and more swaps: 3 blocks and 5
			// swaps, then 4 and 6, then 5 and 8. hatenaBlock1 is placed directly below the robot's
			// starting point.
			if (missionTurn == 1)
			{
				missionRobo1 = (GameObject)Instantiate(robobTopPrefab, new Vector3(6f, 0.75f, -1.5f), Quaternion.Euler(270f, 180f, 0f));
				hatenaBlock1 = (GameObject)Instantiate(hatenaBlockPrefab, new Vector3(6f, 0.75f, -6f), Quaternion.Euler(180f, 180f, 0f));
				hatenaBlock2 = (GameObject)Instantiate(hatenaBlockPrefab, new Vector3(3f, 0.75f, -6f), Quaternion.Euler(180f, 180f, 0f));
				hatenaBlock3 = (GameObject)Instantiate(hatenaBlockPrefab, new Vector3(9f, 0.75f, -6f), Quaternion.Euler(180f, 180f, 0f));
				shuffleCountMax = 5;
			}
			else if (missionTurn == 2)
			{
				missionRobo1 = (GameObject)Instantiate(robobMiddlePrefab, new Vector3(4.5f, 0.75f, -1.5f), Quaternion.Euler(270f, 180f, 0f));
				hatenaBlock1 = (GameObject)Instantiate(hatenaBlockPrefab, new Vector3(4.5f, 0.75f, -6f), Quaternion.Euler(180f, 180f, 0f));
				hatenaBlock2 = (GameObject)Instantiate(hatenaBlockPrefab, new Vector3(1.5f, 0.75f, -6f), Quaternion.Euler(180f, 180f, 0f));
				hatenaBlock3 = (GameObject)Instantiate(hatenaBlockPrefab, new Vector3(7.5f, 0.75f, -6f), Quaternion.Euler(180f, 180f, 0f));
				hatenaBlock4 = (GameObject)Instantiate(hatenaBlockPrefab, new Vector3(10.5f, 0.75f, -6f), Quaternion.Euler(180f, 180f, 0f));
				shuffleCountMax = 6;
			}
			else if (missionTurn == 3)
			{
				missionRobo1 = (GameObject)Instantiate(robobBottomPrefab, new Vector3(6f, 0.75f, -1.5f), Quaternion.Euler(270f, 180f, 0f));
				hatenaBlock1 = (GameObject)Instantiate(hatenaBlockPrefab, new Vector3(6f, 0.75f, -6f), Quaternion.Euler(180f, 180f, 0f));
				hatenaBlock2 = (GameObject)Instantiate(hatenaBlockPrefab, new Vector3(3f, 0.75f, -6f), Quaternion.Euler(180f, 180f, 0f));
				hatenaBlock3 = (GameObject)Instantiate(hatenaBlockPrefab, new Vector3(9f, 0.75f, -6f), Quaternion.Euler(180f, 180f, 0f));
				hatenaBlock4 = (GameObject)Instantiate(hatenaBlockPrefab, new Vector3(0f, 0.75f, -6f), Quaternion.Euler(180f, 180f, 0f));
				hatenaBlock5 = (GameObject)Instantiate(hatenaBlockPrefab, new Vector3(12f, 0.75f, -6f), Quaternion.Euler(180f, 180f, 0f));
				shuffleCountMax = 8;
			}
		}
		if (missionStatus == 2)
		{
			if (missionTurn == 1 || missionTurn == 3)
			{
				// Lerp clamps its fraction, and timer grows by half of deltaTime, so the slide
				// from z -1.5 to -6 takes 2 seconds.
				missionRobo1.transform.position = Vector3.Lerp(new Vector3(6f, 0.75f, -1.5f), new Vector3(6f, 0.75f, -6f), timer);
			}
			else
			{
				missionRobo1.transform.position = Vector3.Lerp(new Vector3(4.5f, 0.75f, -1.5f), new Vector3(4.5f, 0.75f, -6f), timer);
			}
			timer += Time.deltaTime * 0.5f;
			if (!(timer <= 1))
			{
				// Once the slide ends, the robot object is replaced by the block's own hidden
				// state through HideRobo. Tracking starts with block number 1, because
				// hatenaBlock1 holds the robot.
				Destroy(missionRobo1);
				hatenaBlock1.SendMessage("HideRobo", missionTurn, SendMessageOptions.DontRequireReceiver);
				shuffleObjectNo1 = 1;
				shuffleCount = 0;
				missionStatus = 3;
			}
		}
		if (missionStatus == 3)
		{
			// shuffleObjectNo1 names a block object, not a position, so the mapping follows the
			// block as it moves.
			if (shuffleObjectNo1 == 1)
			{
				shuffleObject1 = hatenaBlock1;
			}
			else if (shuffleObjectNo1 == 2)
			{
				shuffleObject1 = hatenaBlock2;
			}
			else if (shuffleObjectNo1 == 3)
			{
				shuffleObject1 = hatenaBlock3;
			}
			else if (shuffleObjectNo1 == 4)
			{
				shuffleObject1 = hatenaBlock4;
			}
			else if (shuffleObjectNo1 == 5)
			{
				shuffleObject1 = hatenaBlock5;
			}
			shuffleOn = true;
			// Draws until the partner differs from the first block. The draw range is 1 to the
			// block count for the turn, because the upper bound of Random.Range is exclusive.
			while (shuffleOn)
			{
				if (missionTurn == 3)
				{
					shuffleObjectNo2 = UnityEngine.Random.Range(1, 6);
				}
				else if (missionTurn == 2)
				{
					shuffleObjectNo2 = UnityEngine.Random.Range(1, 5);
				}
				else
				{
					shuffleObjectNo2 = UnityEngine.Random.Range(1, 4);
				}
				if (shuffleObjectNo1 != shuffleObjectNo2)
				{
					shuffleOn = false;
				}
			}
			if (shuffleObjectNo2 == 1)
			{
				shuffleObject2 = hatenaBlock1;
			}
			else if (shuffleObjectNo2 == 2)
			{
				shuffleObject2 = hatenaBlock2;
			}
			else if (shuffleObjectNo2 == 3)
			{
				shuffleObject2 = hatenaBlock3;
			}
			else if (shuffleObjectNo2 == 4)
			{
				shuffleObject2 = hatenaBlock4;
			}
			else if (shuffleObjectNo2 == 5)
			{
				shuffleObject2 = hatenaBlock5;
			}
			// From turn 2 on, a second pair distinct from the first also swaps in the same step,
			// so all four chosen blocks move at once.
			if (missionTurn >= 2)
			{
				shuffleOn = true;
				while (shuffleOn)
				{
					if (missionTurn == 3)
					{
						shuffleObjectNo3 = UnityEngine.Random.Range(1, 6);
					}
					else
					{
						shuffleObjectNo3 = UnityEngine.Random.Range(1, 5);
					}
					if (shuffleObjectNo1 != shuffleObjectNo3 && shuffleObjectNo2 != shuffleObjectNo3)
					{
						shuffleOn = false;
					}
				}
				if (shuffleObjectNo3 == 1)
				{
					shuffleObject3 = hatenaBlock1;
				}
				else if (shuffleObjectNo3 == 2)
				{
					shuffleObject3 = hatenaBlock2;
				}
				else if (shuffleObjectNo3 == 3)
				{
					shuffleObject3 = hatenaBlock3;
				}
				else if (shuffleObjectNo3 == 4)
				{
					shuffleObject3 = hatenaBlock4;
				}
				else if (shuffleObjectNo3 == 5)
				{
					shuffleObject3 = hatenaBlock5;
				}
				shuffleOn = true;
				while (shuffleOn)
				{
					if (missionTurn == 3)
					{
						shuffleObjectNo4 = UnityEngine.Random.Range(1, 6);
					}
					else
					{
						shuffleObjectNo4 = UnityEngine.Random.Range(1, 5);
					}
					if (shuffleObjectNo1 != shuffleObjectNo4 && shuffleObjectNo2 != shuffleObjectNo4 && shuffleObjectNo3 != shuffleObjectNo4)
					{
						shuffleOn = false;
					}
				}
				if (shuffleObjectNo4 == 1)
				{
					shuffleObject4 = hatenaBlock1;
				}
				else if (shuffleObjectNo4 == 2)
				{
					shuffleObject4 = hatenaBlock2;
				}
				else if (shuffleObjectNo4 == 3)
				{
					shuffleObject4 = hatenaBlock3;
				}
				else if (shuffleObjectNo4 == 4)
				{
					shuffleObject4 = hatenaBlock4;
				}
				else if (shuffleObjectNo4 == 5)
				{
					shuffleObject4 = hatenaBlock5;
				}
			}
			// Each block's target is its partner's current position, read before any movement
			// starts.
			fromPos1 = shuffleObject1.transform.position;
			toPos1 = shuffleObject2.transform.position;
			fromPos2 = shuffleObject2.transform.position;
			toPos2 = shuffleObject1.transform.position;
			halfwayPos = Vector3.Lerp(fromPos1, fromPos2, 0.5f);
			if (missionTurn >= 2)
			{
				fromPos3 = shuffleObject3.transform.position;
				toPos3 = shuffleObject4.transform.position;
				fromPos4 = shuffleObject4.transform.position;
				toPos4 = shuffleObject3.transform.position;
				halfwayPos2 = Vector3.Lerp(fromPos3, fromPos4, 0.5f);
			}
			timer = 0;
			shuffleCount++;
			missionStatus = 4;
		}
		if (missionStatus == 4)
		{
			// Rotating 180 * deltaTime * shuffleSpeed degrees per frame around the pair's midpoint
			// makes a half-turn in 1 / shuffleSpeed seconds. Resetting the rotation afterwards
			// keeps the blocks moving along an arc without turning them.
			shuffleObject1.transform.RotateAround(halfwayPos, transform.up, 180 * (Time.deltaTime * shuffleSpeed));
			shuffleObject1.transform.rotation = Quaternion.Euler(180f, 180f, 0f);
			shuffleObject2.transform.RotateAround(halfwayPos, transform.up, 180 * (Time.deltaTime * shuffleSpeed));
			shuffleObject2.transform.rotation = Quaternion.Euler(180f, 180f, 0f);
			if (missionTurn >= 2)
			{
				shuffleObject3.transform.RotateAround(halfwayPos2, transform.up, 180 * (Time.deltaTime * shuffleSpeed));
				shuffleObject3.transform.rotation = Quaternion.Euler(180f, 180f, 0f);
				shuffleObject4.transform.RotateAround(halfwayPos2, transform.up, 180 * (Time.deltaTime * shuffleSpeed));
				shuffleObject4.transform.rotation = Quaternion.Euler(180f, 180f, 0f);
			}
			// timer counts swap progress in units of one whole swap, so reaching 1 means half a
			// turn is done.
			timer += Time.deltaTime * shuffleSpeed;
			if (timer <= 1)
			{
				return;
			}
			// The final frame overshoots slightly, so positions are snapped to the exact targets
			// to keep the blocks aligned on the grid across many swaps.
			shuffleObject1.transform.position = toPos1;
			shuffleObject2.transform.position = toPos2;
			if (missionTurn >= 2)
			{
				shuffleObject3.transform.position = toPos3;
				shuffleObject4.transform.position = toPos4;
			}
			// After the last swap of the turn, firing is enabled and the mission idles at phase 0
			// until HitHideRobo or FailShoot reports the shot.
			if (shuffleCount >= shuffleCountMax)
			{
				DispFlyingMessage("SHOOT!!", 2, 1);
				catapaltObject.SendMessage("SetCatapaltShotOnFromM1", null, SendMessageOptions.DontRequireReceiver);
				missionStatus = 0;
				return;
			}
			// Picks the first block of the next swap from the sum of all block numbers (1+2+3+4+5
			// = 15, 1+...+4 = 10, 1+2+3 = 6) minus those just used. In turns 1 and 3 that is the
			// block left out of this swap; for example, in turn 1 swapping blocks 1 and 3 gives
			// 6-1-3 = 2. In turn 2 all four blocks were used, so it is the fourth chosen block;
			// for example, 10-1-3-2 = 4.
			if (missionTurn == 3)
			{
				nextShuffleObjectNo = 15;
				nextShuffleObjectNo -= shuffleObjectNo1;
				nextShuffleObjectNo -= shuffleObjectNo2;
				nextShuffleObjectNo -= shuffleObjectNo3;
				nextShuffleObjectNo -= shuffleObjectNo4;
				shuffleObjectNo1 = nextShuffleObjectNo;
			}
			else if (missionTurn == 2)
			{
				nextShuffleObjectNo = 10;
				nextShuffleObjectNo -= shuffleObjectNo1;
				nextShuffleObjectNo -= shuffleObjectNo2;
				nextShuffleObjectNo -= shuffleObjectNo3;
				shuffleObjectNo1 = nextShuffleObjectNo;
			}
			else
			{
				nextShuffleObjectNo = 6;
				nextShuffleObjectNo -= shuffleObjectNo1;
				nextShuffleObjectNo -= shuffleObjectNo2;
				shuffleObjectNo1 = nextShuffleObjectNo;
			}
			missionStatus = 3;
		}
	}

	/// <summary>
	/// Mission 3: robots show order numbers for 5 seconds, then reappear in a new layout without
	/// numbers, and the player must hit them in order. Phases run 1 (preview), 2 (preview timer and
	/// relayout) and 3 (per-shot checks); missionTurn adds one robot per round, up to 5.
	/// </summary>
	public virtual void Mission3Proc()
	{
		if (missionStatus == 1)
		{
			missionStatus = 2;
			timer = 0;
			failOn = false;
			// Forces bomb type 1 with energy 1 and clears the bomb menu, so every mission 3 shot
			// uses the same bomb.
			StaticVar.bombType = 1;
			StaticVar.bombEnergy = 1;
			bombMenu.SendMessage("ClearBombMenu", null, SendMessageOptions.DontRequireReceiver);
			if (StaticVar.language == "JPN")
			{
				mission3Message = (GameObject)Instantiate(mission3MessagePrefab);
			}
			else
			{
				mission3Message = (GameObject)Instantiate(mission3MessageENGPrefab);
			}
			mission3Message.transform.parent = panel.transform;
			mission3Message.transform.localScale = new Vector3(1, 1, 1);
			mission3Message.transform.localPosition = new Vector3(0, 140, 0);
			// Preview robots stand in a row at z -7.5, with one bubble per robot positioned above
			// it on the UI panel.
			if (missionTurn == 1)
			{
				missionRobo1 = (GameObject)Instantiate(missionRobo1Prefab, new Vector3(3f, 0.75f, -7.5f), Quaternion.Euler(270f, 180f, 0f));
				missionRobo2 = (GameObject)Instantiate(missionRobo2Prefab, new Vector3(6f, 0.75f, -7.5f), Quaternion.Euler(270f, 180f, 0f));
				missionRobo3 = (GameObject)Instantiate(missionRobo8Prefab, new Vector3(9f, 0.75f, -7.5f), Quaternion.Euler(270f, 180f, 0f));
				// Builds a random order for the robots by drawing distinct numbers, with the last
				// one derived from the sum. For example, in turn 1 drawing 2 then 3 gives robot 3
				// the number 6-2-3 = 1.
				shuffleObjectNo1 = UnityEngine.Random.Range(1, 4);
				shuffleOn = true;
				while (shuffleOn)
				{
					shuffleObjectNo2 = UnityEngine.Random.Range(1, 4);
					if (shuffleObjectNo1 != shuffleObjectNo2)
					{
						shuffleOn = false;
					}
				}
				shuffleObjectNo3 = 6;
				shuffleObjectNo3 -= shuffleObjectNo1;
				shuffleObjectNo3 -= shuffleObjectNo2;
				mission3Bubble1 = (GameObject)Instantiate(mission3BubblePrefab);
				mission3Bubble1.transform.parent = panel.transform;
				mission3Bubble1.transform.localScale = new Vector3(1, 1, 1);
				mission3Bubble1.transform.localPosition = new Vector3(-88, 60, 0);
				mission3Bubble1Label = (UILabel)mission3Bubble1.transform.Find("Mission3BubbleLabel").GetComponent("UILabel");
				mission3Bubble1Label.text = string.Empty + shuffleObjectNo1;
				mission3Bubble2 = (GameObject)Instantiate(mission3BubblePrefab);
				mission3Bubble2.transform.parent = panel.transform;
				mission3Bubble2.transform.localScale = new Vector3(1, 1, 1);
				mission3Bubble2.transform.localPosition = new Vector3(0, 60, 0);
				mission3Bubble2Label = (UILabel)mission3Bubble2.transform.Find("Mission3BubbleLabel").GetComponent("UILabel");
				mission3Bubble2Label.text = string.Empty + shuffleObjectNo2;
				mission3Bubble3 = (GameObject)Instantiate(mission3BubblePrefab);
				mission3Bubble3.transform.parent = panel.transform;
				mission3Bubble3.transform.localScale = new Vector3(1, 1, 1);
				mission3Bubble3.transform.localPosition = new Vector3(88, 60, 0);
				mission3Bubble3Label = (UILabel)mission3Bubble3.transform.Find("Mission3BubbleLabel").GetComponent("UILabel");
				mission3Bubble3Label.text = string.Empty + shuffleObjectNo3;
			}
			else if (missionTurn == 2)
			{
				missionRobo1 = (GameObject)Instantiate(missionRobo1Prefab, new Vector3(1.5f, 0.75f, -7.5f), Quaternion.Euler(270f, 180f, 0f));
				missionRobo2 = (GameObject)Instantiate(missionRobo2Prefab, new Vector3(4.5f, 0.75f, -7.5f), Quaternion.Euler(270f, 180f, 0f));
				missionRobo3 = (GameObject)Instantiate(missionRobo8Prefab, new Vector3(7.5f, 0.75f, -7.5f), Quaternion.Euler(270f, 180f, 0f));
				missionRobo4 = (GameObject)Instantiate(missionRobo3Prefab, new Vector3(10.5f, 0.75f, -7.5f), Quaternion.Euler(270f, 180f, 0f));
				shuffleObjectNo1 = UnityEngine.Random.Range(1, 5);
				shuffleOn = true;
				while (shuffleOn)
				{
					shuffleObjectNo2 = UnityEngine.Random.Range(1, 5);
					if (shuffleObjectNo1 != shuffleObjectNo2)
					{
						shuffleOn = false;
					}
				}
				shuffleOn = true;
				while (shuffleOn)
				{
					shuffleObjectNo3 = UnityEngine.Random.Range(1, 5);
					if (shuffleObjectNo1 != shuffleObjectNo3 && shuffleObjectNo2 != shuffleObjectNo3)
					{
						shuffleOn = false;
					}
				}
				// Same idea for four robots: for example, 3, 1 and 4 leave 10-3-1-4 = 2.
				shuffleObjectNo4 = 10;
				shuffleObjectNo4 -= shuffleObjectNo1;
				shuffleObjectNo4 -= shuffleObjectNo2;
				shuffleObjectNo4 -= shuffleObjectNo3;
				mission3Bubble1 = (GameObject)Instantiate(mission3BubblePrefab);
				mission3Bubble1.transform.parent = panel.transform;
				mission3Bubble1.transform.localScale = new Vector3(1, 1, 1);
				mission3Bubble1.transform.localPosition = new Vector3(-129, 60, 0);
				mission3Bubble1Label = (UILabel)mission3Bubble1.transform.Find("Mission3BubbleLabel").GetComponent("UILabel");
				mission3Bubble1Label.text = string.Empty + shuffleObjectNo1;
				mission3Bubble2 = (GameObject)Instantiate(mission3BubblePrefab);
				mission3Bubble2.transform.parent = panel.transform;
				mission3Bubble2.transform.localScale = new Vector3(1, 1, 1);
				mission3Bubble2.transform.localPosition = new Vector3(-43, 60, 0);
				mission3Bubble2Label = (UILabel)mission3Bubble2.transform.Find("Mission3BubbleLabel").GetComponent("UILabel");
				mission3Bubble2Label.text = string.Empty + shuffleObjectNo2;
				mission3Bubble3 = (GameObject)Instantiate(mission3BubblePrefab);
				mission3Bubble3.transform.parent = panel.transform;
				mission3Bubble3.transform.localScale = new Vector3(1, 1, 1);
				mission3Bubble3.transform.localPosition = new Vector3(43, 60, 0);
				mission3Bubble3Label = (UILabel)mission3Bubble3.transform.Find("Mission3BubbleLabel").GetComponent("UILabel");
				mission3Bubble3Label.text = string.Empty + shuffleObjectNo3;
				mission3Bubble4 = (GameObject)Instantiate(mission3BubblePrefab);
				mission3Bubble4.transform.parent = panel.transform;
				mission3Bubble4.transform.localScale = new Vector3(1, 1, 1);
				mission3Bubble4.transform.localPosition = new Vector3(130, 60, 0);
				mission3Bubble4Label = (UILabel)mission3Bubble4.transform.Find("Mission3BubbleLabel").GetComponent("UILabel");
				mission3Bubble4Label.text = string.Empty + shuffleObjectNo4;
			}
			else if (missionTurn == 3)
			{
				missionRobo1 = (GameObject)Instantiate(missionRobo1Prefab, new Vector3(0f, 0.75f, -7.5f), Quaternion.Euler(270f, 180f, 0f));
				missionRobo2 = (GameObject)Instantiate(missionRobo2Prefab, new Vector3(3f, 0.75f, -7.5f), Quaternion.Euler(270f, 180f, 0f));
				missionRobo3 = (GameObject)Instantiate(missionRobo8Prefab, new Vector3(6f, 0.75f, -7.5f), Quaternion.Euler(270f, 180f, 0f));
				missionRobo4 = (GameObject)Instantiate(missionRobo3Prefab, new Vector3(9f, 0.75f, -7.5f), Quaternion.Euler(270f, 180f, 0f));
				missionRobo5 = (GameObject)Instantiate(missionRobo9Prefab, new Vector3(12f, 0.75f, -7.5f), Quaternion.Euler(270f, 180f, 0f));
				shuffleObjectNo1 = UnityEngine.Random.Range(1, 6);
				shuffleOn = true;
				while (shuffleOn)
				{
					shuffleObjectNo2 = UnityEngine.Random.Range(1, 6);
					if (shuffleObjectNo1 != shuffleObjectNo2)
					{
						shuffleOn = false;
					}
				}
				shuffleOn = true;
				while (shuffleOn)
				{
					shuffleObjectNo3 = UnityEngine.Random.Range(1, 6);
					if (shuffleObjectNo1 != shuffleObjectNo3 && shuffleObjectNo2 != shuffleObjectNo3)
					{
						shuffleOn = false;
					}
				}
				shuffleOn = true;
				while (shuffleOn)
				{
					shuffleObjectNo4 = UnityEngine.Random.Range(1, 6);
					if (shuffleObjectNo1 != shuffleObjectNo4 && shuffleObjectNo2 != shuffleObjectNo4 && shuffleObjectNo3 != shuffleObjectNo4)
					{
						shuffleOn = false;
					}
				}
				// Same idea for five robots: the four distinct draws are subtracted from 1+2+3+4+5
				// = 15.
				shuffleObjectNo5 = 15;
				shuffleObjectNo5 -= shuffleObjectNo1;
				shuffleObjectNo5 -= shuffleObjectNo2;
				shuffleObjectNo5 -= shuffleObjectNo3;
				shuffleObjectNo5 -= shuffleObjectNo4;
				mission3Bubble1 = (GameObject)Instantiate(mission3BubblePrefab);
				mission3Bubble1.transform.parent = panel.transform;
				mission3Bubble1.transform.localScale = new Vector3(1, 1, 1);
				mission3Bubble1.transform.localPosition = new Vector3(-176, 60, 0);
				mission3Bubble1Label = (UILabel)mission3Bubble1.transform.Find("Mission3BubbleLabel").GetComponent("UILabel");
				mission3Bubble1Label.text = string.Empty + shuffleObjectNo1;
				mission3Bubble2 = (GameObject)Instantiate(mission3BubblePrefab);
				mission3Bubble2.transform.parent = panel.transform;
				mission3Bubble2.transform.localScale = new Vector3(1, 1, 1);
				mission3Bubble2.transform.localPosition = new Vector3(-88, 60, 0);
				mission3Bubble2Label = (UILabel)mission3Bubble2.transform.Find("Mission3BubbleLabel").GetComponent("UILabel");
				mission3Bubble2Label.text = string.Empty + shuffleObjectNo2;
				mission3Bubble3 = (GameObject)Instantiate(mission3BubblePrefab);
				mission3Bubble3.transform.parent = panel.transform;
				mission3Bubble3.transform.localScale = new Vector3(1, 1, 1);
				mission3Bubble3.transform.localPosition = new Vector3(0, 60, 0);
				mission3Bubble3Label = (UILabel)mission3Bubble3.transform.Find("Mission3BubbleLabel").GetComponent("UILabel");
				mission3Bubble3Label.text = string.Empty + shuffleObjectNo3;
				mission3Bubble4 = (GameObject)Instantiate(mission3BubblePrefab);
				mission3Bubble4.transform.parent = panel.transform;
				mission3Bubble4.transform.localScale = new Vector3(1, 1, 1);
				mission3Bubble4.transform.localPosition = new Vector3(88, 60, 0);
				mission3Bubble4Label = (UILabel)mission3Bubble4.transform.Find("Mission3BubbleLabel").GetComponent("UILabel");
				mission3Bubble4Label.text = string.Empty + shuffleObjectNo4;
				mission3Bubble5 = (GameObject)Instantiate(mission3BubblePrefab);
				mission3Bubble5.transform.parent = panel.transform;
				mission3Bubble5.transform.localScale = new Vector3(1, 1, 1);
				mission3Bubble5.transform.localPosition = new Vector3(176, 60, 0);
				mission3Bubble5Label = (UILabel)mission3Bubble5.transform.Find("Mission3BubbleLabel").GetComponent("UILabel");
				mission3Bubble5Label.text = string.Empty + shuffleObjectNo5;
			}
		}
		if (missionStatus == 2)
		{
			timer += Time.deltaTime;
			// After 5 seconds of preview, the preview robots and bubbles are removed and the
			// robots are created again at new cells.
			if (!(timer <= 5))
			{
				missionStatus = 3;
				// Starts the hit progress at 1. The round check below expects it to reach the
				// robot count plus one (4, 5, then 6), and other code advances it.
				StaticVar.missionRoboCount = 1;
				shotOn = false;
				clearCheckOn = false;
				Destroy(mission3Message);
				// Preview robots are asked to remove themselves through RoboDestroy, while bubbles
				// and the message are destroyed directly.
				missionRobo1.SendMessage("RoboDestroy", SendMessageOptions.DontRequireReceiver);
				missionRobo2.SendMessage("RoboDestroy", SendMessageOptions.DontRequireReceiver);
				missionRobo3.SendMessage("RoboDestroy", SendMessageOptions.DontRequireReceiver);
				Destroy(mission3Bubble1);
				Destroy(mission3Bubble2);
				Destroy(mission3Bubble3);
				if (missionTurn > 1)
				{
					missionRobo4.SendMessage("RoboDestroy", SendMessageOptions.DontRequireReceiver);
					Destroy(mission3Bubble4);
				}
				if (missionTurn > 2)
				{
					missionRobo5.SendMessage("RoboDestroy", SendMessageOptions.DontRequireReceiver);
					Destroy(mission3Bubble5);
				}
				DispFlyingMessage("START", 1, 2);
				if (missionTurn == 1)
				{
					// Range(1, 4) yields only 1 to 3, so the final else repeats layout 1 and is a
					// fallback.
					roboPosPattern = UnityEngine.Random.Range(1, 4);
					if (roboPosPattern == 1)
					{
						roboPosNo1 = 38;
						roboPosNo2 = 69;
						roboPosNo3 = 22;
					}
					else if (roboPosPattern == 2)
					{
						roboPosNo1 = 73;
						roboPosNo2 = 20;
						roboPosNo3 = 43;
					}
					else if (roboPosPattern == 3)
					{
						roboPosNo1 = 60;
						roboPosNo2 = 70;
						roboPosNo3 = 38;
					}
					else
					{
						roboPosNo1 = 38;
						roboPosNo2 = 69;
						roboPosNo3 = 22;
					}
				}
				else if (missionTurn == 2)
				{
					roboPosPattern = UnityEngine.Random.Range(1, 4);
					if (roboPosPattern == 1)
					{
						roboPosNo1 = 28;
						roboPosNo2 = 69;
						roboPosNo3 = 31;
						roboPosNo4 = 53;
					}
					else if (roboPosPattern == 2)
					{
						roboPosNo1 = 54;
						roboPosNo2 = 11;
						roboPosNo3 = 31;
						roboPosNo4 = 69;
					}
					else if (roboPosPattern == 3)
					{
						roboPosNo1 = 13;
						roboPosNo2 = 70;
						roboPosNo3 = 29;
						roboPosNo4 = 19;
					}
					else
					{
						roboPosNo1 = 28;
						roboPosNo2 = 69;
						roboPosNo3 = 31;
						roboPosNo4 = 53;
					}
				}
				else
				{
					roboPosPattern = UnityEngine.Random.Range(1, 4);
					if (roboPosPattern == 1)
					{
						roboPosNo1 = 55;
						roboPosNo2 = 40;
						roboPosNo3 = 25;
						roboPosNo4 = 53;
						roboPosNo5 = 11;
					}
					else if (roboPosPattern == 2)
					{
						roboPosNo1 = 53;
						roboPosNo2 = 68;
						roboPosNo3 = 47;
						roboPosNo4 = 22;
						roboPosNo5 = 17;
					}
					else if (roboPosPattern == 3)
					{
						roboPosNo1 = 57;
						roboPosNo2 = 10;
						roboPosNo3 = 42;
						roboPosNo4 = 45;
						roboPosNo5 = 70;
					}
					else
					{
						roboPosNo1 = 55;
						roboPosNo2 = 40;
						roboPosNo3 = 25;
						roboPosNo4 = 53;
						roboPosNo5 = 11;
					}
				}
				// Each robot is recreated from the same prefab as in the preview and is given the
				// same order number through Mission3Start, so the player must remember which robot
				// type had which number.
				GetPos(roboPosNo1);
				missionRobo1 = (GameObject)Instantiate(missionRobo1Prefab, new Vector3(getPosX, 0.75f, getPosZ), Quaternion.Euler(270f, 180f, 0f));
				missionRobo1.SendMessage("Mission3Start", shuffleObjectNo1, SendMessageOptions.DontRequireReceiver);
				GetPos(roboPosNo2);
				// The second robot prefab is always spawned with its own orientation, here as in
				// mission 4.
				missionRobo2 = (GameObject)Instantiate(missionRobo2Prefab, new Vector3(getPosX, 0.75f, getPosZ), Quaternion.Euler(-40f, 90f, 90f));
				missionRobo2.SendMessage("Mission3Start", shuffleObjectNo2, SendMessageOptions.DontRequireReceiver);
				GetPos(roboPosNo3);
				missionRobo3 = (GameObject)Instantiate(missionRobo8Prefab, new Vector3(getPosX, 0.75f, getPosZ), Quaternion.Euler(270f, 180f, 0f));
				missionRobo3.SendMessage("Mission3Start", shuffleObjectNo3, SendMessageOptions.DontRequireReceiver);
				if (missionTurn > 1)
				{
					GetPos(roboPosNo4);
					missionRobo4 = (GameObject)Instantiate(missionRobo3Prefab, new Vector3(getPosX, 0.75f, getPosZ), Quaternion.Euler(270f, 180f, 0f));
					missionRobo4.SendMessage("Mission3Start", shuffleObjectNo4, SendMessageOptions.DontRequireReceiver);
				}
				if (missionTurn > 2)
				{
					GetPos(roboPosNo5);
					missionRobo5 = (GameObject)Instantiate(missionRobo9Prefab, new Vector3(getPosX, 0.75f, getPosZ), Quaternion.Euler(270f, 180f, 0f));
					missionRobo5.SendMessage("Mission3Start", shuffleObjectNo5, SendMessageOptions.DontRequireReceiver);
				}
				catapaltObject.SendMessage("SetCatapaltShotOnFromM", null, SendMessageOptions.DontRequireReceiver);
			}
		}
		// Everything below runs only during phase 3; a fail report sets the phase to 0, which
		// stops these checks.
		if (missionStatus != 3)
		{
			return;
		}
		// A shot is settled only when no bomb of any tracked tag, no "Dummy" object and no active
		// type 2 shot remains. Waiting for all of them keeps the round from being judged while a
		// hit could still happen.
		if (shotOn)
		{
			dummyCount = GameObject.FindGameObjectsWithTag("Dummy").Length;
			bombCount = GameObject.FindGameObjectsWithTag("Bomb").Length;
			bomb1Count = GameObject.FindGameObjectsWithTag("Bomb1").Length;
			bomb4Count = GameObject.FindGameObjectsWithTag("Bomb4").Length;
			bomb6Count = GameObject.FindGameObjectsWithTag("Bomb6").Length;
			if (bombCount == 0 && bomb1Count == 0 && bomb4Count == 0 && bomb6Count == 0 && !bomb2ShotOn && dummyCount == 0)
			{
				shotOn = false;
				clearCheckOn = true;
			}
		}
		// After each settled shot, the round either advances (phase 1 rebuilds with one more
		// robot) or firing is re-enabled for the next shot. Round 3 reaching 6 means all five
		// robots were hit, which clears the mission.
		if (clearCheckOn)
		{
			clearCheckOn = false;
			if (missionTurn == 1)
			{
				if (StaticVar.missionRoboCount >= 4)
				{
					missionStatus = 1;
					missionTurn = 2;
				}
				else
				{
					catapaltObject.SendMessage("SetCatapaltShotOnFromM", null, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (missionTurn == 2)
			{
				if (StaticVar.missionRoboCount >= 5)
				{
					missionStatus = 1;
					missionTurn = 3;
				}
				else
				{
					catapaltObject.SendMessage("SetCatapaltShotOnFromM", null, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (missionTurn == 3)
			{
				if (StaticVar.missionRoboCount >= 6)
				{
					missionStatus = 0;
					StartCoroutine(MissionClearProc(true));
				}
				else
				{
					catapaltObject.SendMessage("SetCatapaltShotOnFromM", null, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	/// <summary>
	/// Mission 4: six robots take turns carrying a star for a random time, and each must be hit
	/// while starred. Phases run 1 (setup) and 2 (star rotation and per-shot checks).
	/// </summary>
	public virtual void Mission4Proc()
	{
		if (missionStatus == 1)
		{
			// The first star appears after 2 seconds, because timer starts at 3 and has to pass 5.
			randomTimer = 5;
			missionStatus = 2;
			shotOn = false;
			failOn = false;
			timer = 3;
			StaticVar.bombType = 1;
			StaticVar.bombEnergy = 1;
			bombMenu.SendMessage("ClearBombMenu", null, SendMessageOptions.DontRequireReceiver);
			DispFlyingMessage("START", 1, 2);
			// Range(1, 4) yields 1 to 3, so the final else repeats layout 1 as a fallback.
			roboPosPattern = UnityEngine.Random.Range(1, 4);
			if (roboPosPattern == 1)
			{
				roboPosNo1 = 64;
				roboPosNo2 = 72;
				roboPosNo3 = 62;
				roboPosNo4 = 52;
				roboPosNo5 = 19;
				roboPosNo6 = 15;
			}
			else if (roboPosPattern == 2)
			{
				roboPosNo1 = 29;
				roboPosNo2 = 13;
				roboPosNo3 = 43;
				roboPosNo4 = 62;
				roboPosNo5 = 54;
				roboPosNo6 = 58;
			}
			else if (roboPosPattern == 3)
			{
				roboPosNo1 = 45;
				roboPosNo2 = 77;
				roboPosNo3 = 20;
				roboPosNo4 = 40;
				roboPosNo5 = 53;
				roboPosNo6 = 15;
			}
			else
			{
				roboPosNo1 = 64;
				roboPosNo2 = 72;
				roboPosNo3 = 62;
				roboPosNo4 = 52;
				roboPosNo5 = 19;
				roboPosNo6 = 15;
			}
			GetPos(roboPosNo1);
			missionRobo1 = (GameObject)Instantiate(missionRobo1Prefab, new Vector3(getPosX, 0.75f, getPosZ), Quaternion.Euler(270f, 180f, 0f));
			missionRobo1.SendMessage("Mission4Start", SendMessageOptions.DontRequireReceiver);
			GetPos(roboPosNo2);
			missionRobo2 = (GameObject)Instantiate(missionRobo2Prefab, new Vector3(getPosX, 0.75f, getPosZ), Quaternion.Euler(-40f, 90f, 90f));
			missionRobo2.SendMessage("Mission4Start", SendMessageOptions.DontRequireReceiver);
			GetPos(roboPosNo3);
			missionRobo3 = (GameObject)Instantiate(missionRobo8Prefab, new Vector3(getPosX, 0.75f, getPosZ), Quaternion.Euler(270f, 180f, 0f));
			missionRobo3.SendMessage("Mission4Start", SendMessageOptions.DontRequireReceiver);
			GetPos(roboPosNo4);
			missionRobo4 = (GameObject)Instantiate(missionRobo3Prefab, new Vector3(getPosX, 0.75f, getPosZ), Quaternion.Euler(270f, 180f, 0f));
			missionRobo4.SendMessage("Mission4Start", SendMessageOptions.DontRequireReceiver);
			GetPos(roboPosNo5);
			missionRobo5 = (GameObject)Instantiate(missionRoboAPrefab, new Vector3(getPosX, 0.75f, getPosZ), Quaternion.Euler(270f, 180f, 0f));
			missionRobo5.SendMessage("Mission4Start", SendMessageOptions.DontRequireReceiver);
			GetPos(roboPosNo6);
			// The sixth robot is offset half a cell in x and z from its cell and, unlike the other
			// five, gets no Mission4Start message.
			missionRobo6 = (GameObject)Instantiate(missionRobo4Prefab, new Vector3(getPosX + 0.75f, 0.75f, getPosZ - 0.75f), Quaternion.Euler(270f, 180f, 0f));
			catapaltObject.SendMessage("SetCatapaltShotOnFromM", null, SendMessageOptions.DontRequireReceiver);
			// Marks all six robots as still needing a starred hit.
			for (i = 0; i < 6; i++)
			{
				roboTbl[i] = 1;
			}
		}
		if (missionStatus == 2)
		{
			timer += Time.deltaTime;
			// A new star is chosen only while at least one robot remains in roboTbl.
			if (!(timer <= randomTimer) && Array.IndexOf(roboTbl, 1) >= 0)
			{
				timer = 0;
				// The next interval and star duration is 3 to 7 whole seconds.
				randomTimer = UnityEngine.Random.Range(3, 8);
				roboCount = 0;
				// Counts live entries only in slots 0 to 4; the draw below uses that count to
				// decide whether to avoid a repeat.
				for (i = 0; i < 5; i++)
				{
					if (roboTbl[i] == 1)
					{
						roboCount++;
					}
				}
				shuffleOn = true;
				// Draws a random live robot. When the count is above one, a draw equal to the
				// value drawn just before it is also rejected; on the first pass that value is the
				// previous star.
				while (shuffleOn)
				{
					starRoboNoOld = starRoboNo;
					starRoboNo = UnityEngine.Random.Range(0, 6);
					if (roboTbl[starRoboNo] == 1)
					{
						if (roboCount > 1)
						{
							if (starRoboNo != starRoboNoOld)
							{
								shuffleOn = false;
							}
						}
						else
						{
							shuffleOn = false;
						}
					}
				}
				// Only the chosen robot is told to show its star, and randomTimer is passed as how
				// long it lasts.
				if (starRoboNo == 0)
				{
					missionRobo1.SendMessage("SetMissionStar", randomTimer, SendMessageOptions.DontRequireReceiver);
				}
				else if (starRoboNo == 1)
				{
					missionRobo2.SendMessage("SetMissionStar", randomTimer, SendMessageOptions.DontRequireReceiver);
				}
				else if (starRoboNo == 2)
				{
					missionRobo3.SendMessage("SetMissionStar", randomTimer, SendMessageOptions.DontRequireReceiver);
				}
				else if (starRoboNo == 3)
				{
					missionRobo4.SendMessage("SetMissionStar", randomTimer, SendMessageOptions.DontRequireReceiver);
				}
				else if (starRoboNo == 4)
				{
					missionRobo5.SendMessage("SetMissionStar", randomTimer, SendMessageOptions.DontRequireReceiver);
				}
				else if (starRoboNo == 5)
				{
					missionRobo6.SendMessage("SetMissionStar", randomTimer, SendMessageOptions.DontRequireReceiver);
				}
			}
			// Same settling rule as mission 3: every tracked bomb tag, "Dummy" and the type 2 flag
			// must be clear before the shot is judged.
			if (shotOn)
			{
				dummyCount = GameObject.FindGameObjectsWithTag("Dummy").Length;
				bombCount = GameObject.FindGameObjectsWithTag("Bomb").Length;
				bomb1Count = GameObject.FindGameObjectsWithTag("Bomb1").Length;
				bomb4Count = GameObject.FindGameObjectsWithTag("Bomb4").Length;
				bomb6Count = GameObject.FindGameObjectsWithTag("Bomb6").Length;
				if (bombCount == 0 && bomb1Count == 0 && bomb4Count == 0 && bomb6Count == 0 && !bomb2ShotOn && dummyCount == 0)
				{
					shotOn = false;
					clearCheckOn = true;
				}
			}
			if (clearCheckOn)
			{
				clearCheckOn = false;
				// The mission clears once Mission4NiceShoot has zeroed all six entries; otherwise
				// the catapult is re-armed for the next shot.
				if (roboTbl[0] == 0 && roboTbl[1] == 0 && roboTbl[2] == 0 && roboTbl[3] == 0 && roboTbl[4] == 0 && roboTbl[5] == 0)
				{
					missionStatus = 0;
					StartCoroutine(MissionClearProc(true));
				}
				else
				{
					catapaltObject.SendMessage("SetCatapaltShotOnFromM", null, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	/// <summary>
	/// Start button on the briefing board. Acting only in "MStart" stops repeated presses from
	/// restarting a mission that is already running.
	/// </summary>
	public virtual void OnHajimeruButton()
	{
		if (StaticVar.playStatus == "MStart")
		{
			Destroy(missionBoard);
			bgmController.PlayStart();
			if (missionNo == 1)
			{
				missionStatus = 1;
			}
			else if (missionNo == 2)
			{
				// Missions 2 and 3 count rounds, so they begin at round 1; missions 1 and 4 have
				// no rounds.
				missionStatus = 1;
				missionTurn = 1;
			}
			else if (missionNo == 3)
			{
				missionStatus = 1;
				missionTurn = 1;
			}
			else if (missionNo == 4)
			{
				missionStatus = 1;
			}
			// Setting "MPlay" here lets Update reach the Proc, which sees phase 1 and runs its
			// setup on the next frame.
			StaticVar.playStatus = "MPlay";
		}
	}

	/// <summary>
	/// Shows the clear board, records a first clear and unlocks the mission's bomb. waitOn adds a 2
	/// second pause for normal clears; the pay-to-clear path skips it.
	/// </summary>
	public virtual IEnumerator MissionClearProc(bool waitOn)
	{
		string missionData;
		UILabel missionContent1;
		UILabel missionContent2;
		UILabel missionContent3;
		UILabel missionContent4;
		UILabel missionContent1ENG;
		UILabel missionContentENG;
		if (waitOn)
		{
			yield return new WaitForSeconds(2f);
		}
		// "MClear" is outside Update's gate, so every mission Proc stops while the clear board is
		// shown.
		StaticVar.playStatus = "MClear";
		missionClearOn = true;
		effectController.ConfettiBurstEffect();
		soundEffectController.PlaySoundEffect(30);
		missionClearBoard = (GameObject)Instantiate(missionClearBoardPrefab);
		missionClearBoard.transform.parent = panel.transform;
		missionClearBoard.transform.localScale = new Vector3(1, 1, 1);
		missionClearBoard.transform.localPosition = new Vector3(0, 0, 0);
		missionContent1 = (UILabel)missionClearBoard.transform.Find("MissionContent1").GetComponent("UILabel");
		missionContent2 = (UILabel)missionClearBoard.transform.Find("MissionContent2").GetComponent("UILabel");
		missionContent3 = (UILabel)missionClearBoard.transform.Find("MissionContent3").GetComponent("UILabel");
		missionContent4 = (UILabel)missionClearBoard.transform.Find("MissionContent4").GetComponent("UILabel");
		missionContent1ENG = (UILabel)missionClearBoard.transform.Find("MissionContent1ENG").GetComponent("UILabel");
		missionContentENG = (UILabel)missionClearBoard.transform.Find("MissionContentENG").GetComponent("UILabel");
		if (StaticVar.language == "ENG")
		{
			missionContent1.text = string.Empty;
			missionContent1ENG.text = "Mission Complete!";
		}
		// A status of 1 becomes 2 on the first clear, and the four mission entries are saved as
		// one string of digits. For example, entries 2, 1, 1, 1 for missions 1 to 4 save "2111". A
		// status that is already 2 skips the save and shows the repeat-clear text.
		if (StaticVar.missionStatusTbl[missionNo] == 1)
		{
			StaticVar.missionStatusTbl[missionNo] = 2;
			missionData = string.Empty + StaticVar.missionStatusTbl[1];
			missionData = missionData + StaticVar.missionStatusTbl[2];
			missionData = missionData + StaticVar.missionStatusTbl[3];
			missionData = missionData + StaticVar.missionStatusTbl[4];
			PlayerPrefs.SetString("Mission", missionData);
			PlayerPrefs.Save();
			if (StaticVar.language == "JPN")
			{
				missionContent3.text = "新しいボムをキミに与えよう";
				missionContent4.text = "今後も活躍に期待しているぞ!";
			}
			else
			{
				missionContent2.text = string.Empty;
				missionContent3.text = string.Empty;
				missionContent4.text = string.Empty;
				missionContentENG.text = "Congratulations!\nTake this new bomb!\nI'm looking forward to seeing what you can do!";
			}
		}
		else if (StaticVar.language == "JPN")
		{
			missionContent3.text = "今後も活躍に期待しているぞ!";
			missionContent4.text = string.Empty;
		}
		else
		{
			missionContent2.text = string.Empty;
			missionContent3.text = string.Empty;
			missionContent4.text = string.Empty;
			missionContentENG.text = "Congratulations!\nI'm looking forward to seeing what you can do!";
		}
		// Each mission unlocks a fixed slot only if it is still "0", so clearing again does not
		// save or show the bomb message again.
		if (missionNo == 1)
		{
			if (StaticVar.unlockBombData[3] == "0")
			{
				StaticVar.unlockBombData[3] = "1";
				SaveBombData();
				DispGetBombMessage();
			}
		}
		else if (missionNo == 2)
		{
			if (StaticVar.unlockBombData[1] == "0")
			{
				StaticVar.unlockBombData[1] = "1";
				SaveBombData();
				// Mission 2's first clear also sets two adventRoboCount entries and asks
				// ApplicationController to save them.
				StaticVar.adventRoboCount[1] = 30;
				StaticVar.adventRoboCount[2] = 100;
				GameObject.Find("ApplicationController").gameObject.SendMessage("AdventRoboDataSaveProc", SendMessageOptions.DontRequireReceiver);
				DispGetBombMessage();
			}
		}
		else if (missionNo == 3)
		{
			if (StaticVar.unlockBombData[5] == "0")
			{
				StaticVar.unlockBombData[5] = "1";
				SaveBombData();
				DispGetBombMessage();
			}
		}
		else if (missionNo == 4)
		{
			if (StaticVar.unlockBombData[2] == "0")
			{
				StaticVar.unlockBombData[2] = "1";
				SaveBombData();
				DispGetBombMessage();
			}
		}
	}

	/// <summary>
	/// Saves the seven unlock flags as one concatenated string, for example
	/// "1","1","0","1","0","0","0" becomes "1101000", then asks AchievController to recheck the
	/// bomb achievements.
	/// </summary>
	public virtual void SaveBombData()
	{
		string bombData = StaticVar.unlockBombData[0];
		bombData = bombData + StaticVar.unlockBombData[1];
		bombData = bombData + StaticVar.unlockBombData[2];
		bombData = bombData + StaticVar.unlockBombData[3];
		bombData = bombData + StaticVar.unlockBombData[4];
		bombData = bombData + StaticVar.unlockBombData[5];
		bombData = bombData + StaticVar.unlockBombData[6];
		PlayerPrefs.SetString("Bomb", bombData);
		PlayerPrefs.Save();
		GameObject.Find("AchievController").SendMessage("AchievCheckBombCollect", SendMessageOptions.DontRequireReceiver);
		GameObject.Find("AchievController").SendMessage("BombCompAchievCheck", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// The message number is the unlocked slot plus one: mission 1 slot 3 shows 4, 2 slot 1 shows
	/// 2, 3 slot 5 shows 6, and 4 slot 2 shows 3.
	/// </summary>
	public virtual void DispGetBombMessage()
	{
		if (missionNo == 1)
		{
			messageController.DispGetBombMessage(4);
		}
		else if (missionNo == 2)
		{
			messageController.DispGetBombMessage(2);
		}
		else if (missionNo == 3)
		{
			messageController.DispGetBombMessage(6);
		}
		else if (missionNo == 4)
		{
			messageController.DispGetBombMessage(3);
		}
	}

	/// <summary>
	/// Shows the fail board after 2 seconds. "MFail" is set before the wait, and because Update
	/// still runs in "MFail", the phase values set by the caller must already stop the mission.
	/// </summary>
	public virtual IEnumerator MissionFailedProc()
	{
		UILabel content1 = default(UILabel);
		UILabel content2 = default(UILabel);
		UILabel content3 = default(UILabel);
		UILabel content1ENG = default(UILabel);
		UILabel content2ENG = default(UILabel);
		UILabel tryAgainButtonLabel = default(UILabel);
		UILabel tryAgainButtonLabelENG = default(UILabel);
		UILabel returnGameButtonLabel = default(UILabel);
		UILabel returnGameButtonLabelENG = default(UILabel);
		UILabel payClearButtonLabel = default(UILabel);
		UILabel payClearButtonLabelENG = default(UILabel);
		GameObject tryAgainButton = default(GameObject);
		StaticVar.playStatus = "MFail";
		yield return new WaitForSeconds(2f);
		// Clearing this flag makes OnReturnGameButton report a fail result (2).
		missionClearOn = false;
		soundEffectController.PlaySoundEffect(32);
		missionFailBoard = (GameObject)Instantiate(missionFailBoardPrefab);
		missionFailBoard.transform.parent = panel.transform;
		missionFailBoard.transform.localScale = new Vector3(1, 1, 1);
		missionFailBoard.transform.localPosition = new Vector3(0, 0, 0);
		returnGameButton = (GameObject)Instantiate(returnGameButtonPrefab);
		returnGameButton.transform.parent = missionFailBoard.transform;
		returnGameButton.transform.localScale = new Vector3(1, 1, 1);
		returnGameButton.transform.localPosition = new Vector3(0, -30, 0);
		if (StaticVar.language == "ENG")
		{
			returnGameButtonLabel = (UILabel)returnGameButton.transform.FindChild("Label").GetComponent("UILabel");
			returnGameButtonLabelENG = (UILabel)returnGameButton.transform.FindChild("LabelENG").GetComponent("UILabel");
			returnGameButtonLabel.text = string.Empty;
			returnGameButtonLabelENG.text = "Return to game";
		}
		content1 = (UILabel)missionFailBoard.transform.Find("MissionContent1").GetComponent("UILabel");
		content2 = (UILabel)missionFailBoard.transform.Find("MissionContent2").GetComponent("UILabel");
		content3 = (UILabel)missionFailBoard.transform.Find("MissionContent3").GetComponent("UILabel");
		content1ENG = (UILabel)missionFailBoard.transform.Find("MissionContent1ENG").GetComponent("UILabel");
		content2ENG = (UILabel)missionFailBoard.transform.Find("MissionContent2ENG").GetComponent("UILabel");
		if (StaticVar.language == "ENG")
		{
			content1.text = string.Empty;
			content2.text = string.Empty;
			content3.text = string.Empty;
			content1ENG.text = "Mission Failed";
			content2ENG.text = "But there's still a chance if you don't give up!";
		}
		// A mission already cleared (status 2) offers only Try again. Otherwise a paid clear
		// button is added below it, and Try again moves higher to make room.
		if (StaticVar.missionStatusTbl[missionNo] == 2)
		{
			tryAgainButton = (GameObject)Instantiate(tryAgainButtonPrefab);
			tryAgainButton.transform.parent = missionFailBoard.transform;
			tryAgainButton.transform.localScale = new Vector3(1, 1, 1);
			tryAgainButton.transform.localPosition = new Vector3(0, 12, 0);
			if (StaticVar.language == "ENG")
			{
				tryAgainButtonLabel = (UILabel)tryAgainButton.transform.FindChild("Label").GetComponent("UILabel");
				tryAgainButtonLabelENG = (UILabel)tryAgainButton.transform.FindChild("LabelENG").GetComponent("UILabel");
				tryAgainButtonLabel.text = string.Empty;
				tryAgainButtonLabelENG.text = "Try again";
			}
		}
		else
		{
			tryAgainButton = (GameObject)Instantiate(tryAgainButtonPrefab);
			tryAgainButton.transform.parent = missionFailBoard.transform;
			tryAgainButton.transform.localScale = new Vector3(1, 1, 1);
			tryAgainButton.transform.localPosition = new Vector3(0, 54, 0);
			if (StaticVar.language == "ENG")
			{
				tryAgainButtonLabel = (UILabel)tryAgainButton.transform.FindChild("Label").GetComponent("UILabel");
				tryAgainButtonLabelENG = (UILabel)tryAgainButton.transform.FindChild("LabelENG").GetComponent("UILabel");
				tryAgainButtonLabel.text = string.Empty;
				tryAgainButtonLabelENG.text = "Try again";
			}
			payClearButton = (GameObject)Instantiate(payClearButtonPrefab);
			payClearButton.transform.parent = missionFailBoard.transform;
			payClearButton.transform.localScale = new Vector3(1, 1, 1);
			payClearButton.transform.localPosition = new Vector3(0, 12, 0);
			if (StaticVar.language == "ENG")
			{
				payClearButtonLabel = (UILabel)payClearButton.transform.FindChild("PayCoinLabel").GetComponent("UILabel");
				payClearButtonLabelENG = (UILabel)payClearButton.transform.FindChild("PayCoinLabelENG").GetComponent("UILabel");
				payClearButtonLabel.text = string.Empty;
				payClearButtonLabelENG.text = "Cleared using 20 coins";
			}
		}
	}

	/// <summary>
	/// Shown when a paid clear cannot be afforded. Buy coins is added only when
	/// StaticVar.canMakePayments is true, otherwise only the close button remains.
	/// </summary>
	public virtual void DispLowCoinBoard()
	{
		UILabel content1 = default(UILabel);
		UILabel content1ENG = default(UILabel);
		UILabel returnButtonLabel = default(UILabel);
		UILabel returnButtonLabelENG = default(UILabel);
		UILabel replenishmentButtonLabel = default(UILabel);
		UILabel replenishmentButtonLabelENG = default(UILabel);
		StaticVar.playStatus = "MOutOfCoin";
		lowCoinBoard = (GameObject)Instantiate(lowCoinBoardPrefab);
		lowCoinBoard.transform.parent = panel.transform;
		lowCoinBoard.transform.localScale = new Vector3(1, 1, 1);
		lowCoinBoard.transform.localPosition = new Vector3(0, 0, 0);
		if (StaticVar.language == "ENG")
		{
			content1 = (UILabel)lowCoinBoard.transform.FindChild("Content1").GetComponent("UILabel");
			content1ENG = (UILabel)lowCoinBoard.transform.FindChild("Content1ENG").GetComponent("UILabel");
			content1.text = string.Empty;
			content1ENG.text = "Coin is not enough.";
			returnButtonLabel = (UILabel)lowCoinBoard.transform.FindChild("ReturnButton/ReturnLabel").GetComponent("UILabel");
			returnButtonLabelENG = (UILabel)lowCoinBoard.transform.FindChild("ReturnButton/ReturnLabelENG").GetComponent("UILabel");
			returnButtonLabel.text = string.Empty;
			returnButtonLabelENG.text = "CLOSE";
		}
		if (StaticVar.canMakePayments)
		{
			replenishmentButton = (GameObject)Instantiate(replenishmentButtonPrefab);
			replenishmentButton.transform.parent = lowCoinBoard.transform;
			replenishmentButton.transform.localScale = new Vector3(1, 1, 1);
			replenishmentButton.transform.localPosition = new Vector3(0, 14, 0);
			if (StaticVar.language == "ENG")
			{
				replenishmentButtonLabel = (UILabel)replenishmentButton.transform.FindChild("Label").GetComponent("UILabel");
				replenishmentButtonLabelENG = (UILabel)replenishmentButton.transform.FindChild("LabelENG").GetComponent("UILabel");
				replenishmentButtonLabel.text = string.Empty;
				replenishmentButtonLabelENG.text = "Buy coins";
			}
		}
	}

	/// <summary>
	/// Tries to pay 20 coins. On success it removes the boards and clears the mission at once with
	/// no delay; on failure it opens the low-coin board.
	/// </summary>
	public virtual void OnPayClearButton()
	{
		if (StaticCoin.SubtractCoinBool(20))
		{
			coinLabel.text = string.Empty + StaticCoin.TotalCoin();
			if (missionFailBoard != null)
			{
				Destroy(missionFailBoard);
			}
			if (countDownBoard != null)
			{
				Destroy(countDownBoard);
			}
			StartCoroutine(MissionClearProc(false));
		}
		else
		{
			DispLowCoinBoard();
		}
	}

	public virtual void OnTryAgainButton()
	{
		OnTryAgainProc();
	}

	/// <summary>
	/// Restarts the current mission from its setup phase. playStatus is left unchanged, because
	/// "MFail" already passes Update's gate.
	/// </summary>
	public virtual void OnTryAgainProc()
	{
		// ApplicationController is told to drop its stored fail time before the board is removed.
		GameObject.Find("ApplicationController").gameObject.SendMessage("DeleteMissionFailTime", SendMessageOptions.DontRequireReceiver);
		if (missionFailBoard != null)
		{
			Destroy(missionFailBoard);
		}
		if (countDownBoard != null)
		{
			Destroy(countDownBoard);
		}
		TryAgainInitProc();
		missionStatus = 1;
		bgmController.PlayStart();
	}

	/// <summary>
	/// Per-mission cleanup before phase 1 runs again. Mission 2 only resets its round and speed,
	/// because its phase 1 removes old blocks by tag itself.
	/// </summary>
	public virtual void TryAgainInitProc()
	{
		if (missionNo == 1)
		{
			delObject = GameObject.FindGameObjectsWithTag("Robo");
			for (i = 0; i < delObject.Length; i++)
			{
				Destroy(delObject[i]);
			}
		}
		else if (missionNo == 2)
		{
			missionTurn = 1;
			shuffleSpeed = 1;
			catapaltObject.SendMessage("SetCatapaltShotOffFromM", null, SendMessageOptions.DontRequireReceiver);
		}
		else if (missionNo == 3)
		{
			missionTurn = 1;
			DeleteDispRobo();
		}
		else if (missionNo == 4)
		{
			DeleteDispRobo();
		}
	}

	/// <summary>
	/// Closes the low-coin board and returns to the fail state, whose board remains behind it.
	/// </summary>
	public virtual void OnReturnButton()
	{
		StaticVar.playStatus = "MFail";
		Destroy(lowCoinBoard);
	}

	/// <summary>
	/// "MShop" is inside Update's gate, so the coin label keeps refreshing while the shop opened
	/// here is visible.
	/// </summary>
	public virtual void OnReplenishmentButton()
	{
		Destroy(lowCoinBoard);
		StaticVar.playStatus = "MShop";
		messageController.DispShop(2);
	}

	/// <summary>
	/// Removes spawned robots and their shadows by tag, but asks each "Bomb2" object to despawn
	/// itself instead of destroying it.
	/// </summary>
	public virtual void DeleteDispRobo()
	{
		delObject = GameObject.FindGameObjectsWithTag("Robo");
		for (i = 0; i < delObject.Length; i++)
		{
			Destroy(delObject[i]);
		}
		delObject = GameObject.FindGameObjectsWithTag("Robo2");
		for (i = 0; i < delObject.Length; i++)
		{
			Destroy(delObject[i]);
		}
		delObject = GameObject.FindGameObjectsWithTag("Robo3");
		for (i = 0; i < delObject.Length; i++)
		{
			Destroy(delObject[i]);
		}
		delObject = GameObject.FindGameObjectsWithTag("Robo4");
		for (i = 0; i < delObject.Length; i++)
		{
			Destroy(delObject[i]);
		}
		delObject = GameObject.FindGameObjectsWithTag("Robo8");
		for (i = 0; i < delObject.Length; i++)
		{
			Destroy(delObject[i]);
		}
		delObject = GameObject.FindGameObjectsWithTag("Shadow");
		for (i = 0; i < delObject.Length; i++)
		{
			Destroy(delObject[i]);
		}
		delObject = GameObject.FindGameObjectsWithTag("Bomb2");
		for (i = 0; i < delObject.Length; i++)
		{
			delObject[i].SendMessage("DespawnBomb", null, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Leaves the mission from either the clear or the fail board. The result passed to
	/// MissionEndProc comes from missionClearOn: 1 after a clear and 2 after a fail.
	/// </summary>
	public virtual void OnReturnGameButton()
	{
		bgmController.StopBGM();
		bgmController.ChangeBgmGamePlay();
		messageController.DeleteGetBombMessage();
		Destroy(missionClearBoard);
		if (missionClearOn)
		{
			playController.MissionEndProc(1);
		}
		else
		{
			playController.MissionEndProc(2);
		}
	}

	/// <summary>
	/// Mission 2 hit on the hidden robot: firing stops and the round advances, and the third
	/// successful round clears the mission.
	/// </summary>
	public virtual void HitHideRobo()
	{
		catapaltObject.SendMessage("SetCatapaltShotOffFromM", null, SendMessageOptions.DontRequireReceiver);
		soundEffectController.PlaySoundEffect(19);
		missionTurn++;
		if (missionTurn > 3)
		{
			StartCoroutine(MissionClearProc(true));
		}
		else
		{
			StartCoroutine(Mission2NextTurn());
		}
	}

	/// <summary>
	/// After 2.5 seconds, restarts mission 2 at phase 1 with a faster swap speed: 2 for round 2 and
	/// 3 for round 3.
	/// </summary>
	public virtual IEnumerator Mission2NextTurn()
	{
		float value = 2f;
		float value2 = 3f;
		yield return new WaitForSeconds(2.5f);
		missionStatus = 1;
		if (missionTurn == 2)
		{
			shuffleSpeed = (int)value;
		}
		else
		{
			shuffleSpeed = (int)value2;
		}
	}

	/// <summary>
	/// Mission 2 miss. There is no failOn guard, and firing is turned off first, which stops
	/// further shots.
	/// </summary>
	public virtual void FailShoot()
	{
		catapaltObject.SendMessage("SetCatapaltShotOffFromM", null, SendMessageOptions.DontRequireReceiver);
		DispFlyingMessage("MISS SHOOT", 2, 1);
		soundEffectController.PlaySoundEffect(16);
		StartCoroutine(MissionFailedProc());
	}

	public virtual void Mission3NiceShoot()
	{
		DispFlyingMessage("GOOD!", 3, 2);
		soundEffectController.PlaySoundEffect(19);
	}

	/// <summary>
	/// Mission 3 miss. The failOn guard keeps one fail sequence even if several miss reports
	/// arrive, and phase 0 stops the per-shot checks.
	/// </summary>
	public virtual void Mission3FailShoot()
	{
		if (!failOn)
		{
			failOn = true;
			missionStatus = 0;
			catapaltObject.SendMessage("SetCatapaltShotOffFromM", null, SendMessageOptions.DontRequireReceiver);
			DispFlyingMessage("MISS SHOOT", 3, 1);
			soundEffectController.PlaySoundEffect(16);
			StartCoroutine(MissionFailedProc());
		}
	}

	/// <summary>
	/// Clears the hit robot's entry in roboTbl; numbers outside 0 to 5 are ignored, but the GOOD
	/// feedback still plays.
	/// </summary>
	public virtual void Mission4NiceShoot(int roboNo)
	{
		if (roboNo >= 0 && roboNo <= 5)
		{
			roboTbl[roboNo] = 0;
		}
		DispFlyingMessage("GOOD!", 1, 2);
		soundEffectController.PlaySoundEffect(19);
	}

	/// <summary>
	/// Mission 4 miss, guarded like the mission 3 version so only one fail sequence starts.
	/// </summary>
	public virtual void Mission4FailShoot()
	{
		if (!failOn)
		{
			failOn = true;
			missionStatus = 0;
			catapaltObject.SendMessage("SetCatapaltShotOffFromM", null, SendMessageOptions.DontRequireReceiver);
			DispFlyingMessage("MISS SHOOT", 1, 1);
			soundEffectController.PlaySoundEffect(16);
			StartCoroutine(MissionFailedProc());
		}
	}

	/// <summary>
	/// Creates a short UI message that tweens along a path chosen by posPattern: 1 rises from the
	/// center, 2 rises up to the center, and 3 rises in the lower area. colorPattern 1 is red and 2
	/// is white. Any other value keeps the prefab's own tween or color.
	/// </summary>
	public virtual void DispFlyingMessage(string messageText, int posPattern, int colorPattern)
	{
		flyingMessage = (GameObject)Instantiate(flyingMessagePrefab);
		flyingMessage.transform.parent = panel.transform;
		flyingMessage.transform.localScale = new Vector3(1, 1, 1);
		flyingMessage.transform.localPosition = new Vector3(0, 0, 0);
		flyingMessageLabel = (UILabel)flyingMessage.GetComponent("UILabel");
		flyingMessageWidget = (UIWidget)flyingMessage.GetComponent("UIWidget");
		flyingMessageTweenPosition = (TweenPosition)flyingMessage.GetComponent("TweenPosition");
		if (posPattern == 1)
		{
			flyingMessageTweenPosition.from = new Vector3(0, 0, 0);
			flyingMessageTweenPosition.to = new Vector3(0, 100, 0);
		}
		else if (posPattern == 2)
		{
			flyingMessageTweenPosition.from = new Vector3(0, -100, 0);
			flyingMessageTweenPosition.to = new Vector3(0, 0, 0);
		}
		else if (posPattern == 3)
		{
			flyingMessageTweenPosition.from = new Vector3(0, -180, 0);
			flyingMessageTweenPosition.to = new Vector3(0, -80, 0);
		}
		if (colorPattern == 1)
		{
			flyingMessageWidget.color = Color.red;
		}
		else if (colorPattern == 2)
		{
			flyingMessageWidget.color = Color.white;
		}
		flyingMessageLabel.text = messageText;
	}

	public virtual void Main()
	{
	}
}
