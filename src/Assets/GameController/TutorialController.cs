/*
 * Runs a scripted tutorial as a numbered step machine, with Japanese or English text chosen by
 * StaticVar.language. phaseNo picks what NextStepProc shows or spawns, and a step moves on in one
 * of three ways: a screen tap (DispCheckButton arms touchWaitOn and Update consumes the tap), a
 * callback from another game object such as SetPowerCatapalt or RoboDestroy, or the end of a timed
 * move or wait in FixedUpdate. Everything is gated on StaticVar.playStatus being one of the
 * tutorial states TPlay, TFire, TEnergy or TConfi. When energy runs out, a second small machine
 * (OutOfEnergyProc, driven by energyPhaseNo) takes over and hands control back after a recharge.
 * All timed activities share one timer field, and EndTutorialProc either tears down every spawned
 * object and starts first play or loads the stage select scene.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Unity drives Awake, Start, Update and FixedUpdate. The other public parameterless methods are
/// hooks that the rest of the game calls to report player actions. Most of them compare phaseNo
/// with the one step they expect and do nothing otherwise, so a call that arrives at the wrong time
/// is dropped rather than queued.
/// </summary>
[Serializable]
public class TutorialController : MonoBehaviour
{
	/// <summary>
	/// DispTutorialMessage instantiates this as the speech panel. Most steps destroy the previous
	/// panel before making a new one, and FireBomb also destroys it when a bomb is launched.
	/// </summary>
	public GameObject tutorialPlayMessagePrefab;

	/// <summary>
	/// Character sprite created in StartTutorial and kept until EndTutorialProc. Steps 220 and 240
	/// swap its spriteName to change the expression.
	/// </summary>
	public GameObject tutorialGeneralBombPrefab;

	/// <summary>
	/// Caption for the first robot at step 20. It is parented to the message panel, so it vanishes
	/// along with that panel when step 30 destroys it.
	/// </summary>
	public GameObject roboMessagePrefab;

	/// <summary>
	/// Name caption for bomb8 at step 240. Like roboMessagePrefab, it is parented to the message
	/// panel and lives only as long as that panel.
	/// </summary>
	public GameObject bakubomMessagePrefab;

	/// <summary>
	/// Drag hint used at steps 30, 90 and 150. FixedUpdate slides it back and forth while
	/// phase3AnimeOn or phase15AnimeOn is set.
	/// </summary>
	public GameObject handMarkPrefab;

	/// <summary>
	/// Label placed beside the energy gauge at step 60 and removed at step 70.
	/// </summary>
	public GameObject energyLabelPrefab;

	/// <summary>
	/// Arrow shown with the energy label at step 60. It is rotated 270 degrees about z to point at
	/// the gauge.
	/// </summary>
	public GameObject energyArrowMarkPrefab;

	/// <summary>
	/// Static tap hint used instead of the drag hint at steps 190 and 260. It is stored in the same
	/// handMark field but nothing animates it.
	/// </summary>
	public GameObject tapHandMarkPrefab;

	/// <summary>
	/// Shout bubble shown at step 270 and removed one second later at step 280.
	/// </summary>
	public GameObject bomb8ShoutPrefab;

	/// <summary>
	/// Button labelled to start the game at once. Pressing it leads into OnReturnButton, and step
	/// 260 removes it before the final bomb is used.
	/// </summary>
	public GameObject returnButtonPrefab;

	/// <summary>
	/// Confirmation box opened by OnReturnButton and closed by OnReturnNo or EndTutorialProc.
	/// </summary>
	public GameObject returnConfiPrefab;

	/// <summary>
	/// One prefab serves both caption boards: the catapult caption at step 30 and the slide bar
	/// caption at step 150.
	/// </summary>
	public GameObject descriptionBoardPrefab;

	/// <summary>
	/// Robot prefab. Every instance goes into a robo1 slot with the same Euler(270, 180, 0)
	/// rotation.
	/// </summary>
	public GameObject robo1Prefab;

	/// <summary>
	/// Block used only by the step 120 layout built in Robo3DispProc.
	/// </summary>
	public GameObject blockPrefab;

	/// <summary>
	/// Block used only by the enclosure built at step 210 in Robo4DispProc.
	/// </summary>
	public GameObject block1Prefab;

	/// <summary>
	/// Bomb slid onto the field at step 230 and then driven through SendMessage calls at steps 240
	/// to 280.
	/// </summary>
	public GameObject bomb8Prefab;

	/// <summary>
	/// Marker created by DispCheckButton each time the tutorial waits for a tap, and destroyed when
	/// Update accepts that tap.
	/// </summary>
	public GameObject tapObjectPrefab;

	/// <summary>
	/// Current speech panel instance. Steps do not reuse it; they call DispTutorialMessage to build
	/// a fresh one and fill its labels.
	/// </summary>
	private GameObject tutorialPlayMessage;

	private GameObject tutorialGeneralBomb;

	private GameObject roboMessage;

	private GameObject bakubomMessage;

	/// <summary>
	/// Holds whichever hand hint is current, drag or tap variant. Every step that creates one
	/// overwrites this reference.
	/// </summary>
	private GameObject handMark;

	private GameObject energyObj;

	private GameObject energyArrowMark;

	/// <summary>
	/// Caption board over the catapult, shown from step 30 until step 40 clears it.
	/// </summary>
	private GameObject descriptionCatapalt;

	/// <summary>
	/// Caption board over the slide bar, shown from step 150 until step 160 clears it.
	/// </summary>
	private GameObject descriptionSlideBar;

	private GameObject bomb8Shout;

	private GameObject returnButton;

	private GameObject returnConfi;

	/// <summary>
	/// Robot instances by slot. Steps 10, 70 and 120 write slots 0 and 1, and step 210 fills all
	/// 25.
	/// </summary>
	private GameObject[] robo1;

	/// <summary>
	/// Block instances by slot. Step 120 fills slots 0 to 33 and step 210 refills slots 0 to 31;
	/// step 180 and EndTutorialProc destroy every slot.
	/// </summary>
	private GameObject[] block;

	private GameObject bomb8;

	/// <summary>
	/// The tap marker. Update destroys it when it accepts a tap, and EndTutorialProc removes it if
	/// one is still there.
	/// </summary>
	private GameObject tapObject;

	private UILabel returnButtonLabel;

	private UILabel returnButtonLabelENG;

	private UISprite tutorialGBSprite;

	private UILabel tutorialPlayMessageLabel;

	private UILabel tutorialPlayMessageLabelENG;

	/// <summary>
	/// Background of the speech panel. Steps 105, 108, 170 and 175 tint it semi-transparent so the
	/// field behind stays visible while aiming.
	/// </summary>
	private UISprite tutorialPlayMessageBG;

	private UILabel descriptionCatapaltLabel;

	private UILabel descriptionCatapaltLabelENG;

	private UILabel descriptionSlideBarLabel;

	private UILabel descriptionSlideBarLabelENG;

	private UILabel roboMessageLabel;

	private UILabel roboMessageLabelENG;

	private UILabel energyLabel;

	private UILabel energyLabelENG;

	private UILabel bakubomMessageLabel1;

	private UILabel bakubomMessageLabel2;

	private UILabel bakubomMessageLabelENG;

	private UILabel returnConfiLabel;

	private UILabel returnConfiLabelENG;

	/// <summary>
	/// Loop index kept as a field. The step 180 block loop and the star-data and cleanup loops in
	/// EndTutorialProc all share it.
	/// </summary>
	private int i;

	/// <summary>
	/// The single clock for everything timed in FixedUpdate. Moves add 0.05 per physics step, while
	/// hand animations, waits and the recharge delay add frame time. Because the clock is shared,
	/// starting one activity restarts any other that is running.
	/// </summary>
	private float timer;

	/// <summary>
	/// Current tutorial step. Regular steps are multiples of 10 from 10 to 310, and taps add 10.
	/// The extra shooting steps 105, 108 and 175 are reached only by explicit assignment, and there
	/// is no step 140.
	/// </summary>
	private int phaseNo;

	/// <summary>
	/// Start and end points for the moving robo1[0] at steps 10, 70 and 120, and for bomb8 at step
	/// 230.
	/// </summary>
	private Vector3 fromPos;

	private Vector3 toPos;

	/// <summary>
	/// Start and end points for robo1[1] at steps 70 and 120.
	/// </summary>
	private Vector3 fromPos2;

	private Vector3 toPos2;

	/// <summary>
	/// Number of objects tagged "Dummy", polled while a shot is in flight. Together with
	/// bomb1Count, it decides when a shot has finished.
	/// </summary>
	private int dummyCount;

	private int bomb1Count;

	/// <summary>
	/// Incremented by every RoboDestroy call. It is reset at step 170 and on the first entry to
	/// step 90, and the shooting steps compare it against 2.
	/// </summary>
	private int roboDestroyCount;

	/// <summary>
	/// Flags for the scripted moves. Each one is set by the step that spawns the objects and
	/// cleared by FixedUpdate when the move ends.
	/// </summary>
	private bool roboMoveOn;

	private bool roboMoveOn2;

	private bool roboMoveOn3;

	private bool roboMoveOn4;

	private bool bomb8MoveOn;

	/// <summary>
	/// Raised by DispCheckButton. While it is set, a tap in the allowed screen band advances the
	/// step; Update clears it when it takes that tap.
	/// </summary>
	private bool touchWaitOn;

	/// <summary>
	/// Loop flags for the three hand animations. Each one reuses timer as the interpolation value
	/// for the hint's position.
	/// </summary>
	private bool phase3AnimeOn;

	private bool phase15AnimeOn;

	private bool phase19AnimeOn;

	/// <summary>
	/// Delays a call to NextStepProc by waitTime seconds. The caller must set phaseNo before arming
	/// the wait, because the step that runs is whatever phaseNo holds when the wait ends.
	/// </summary>
	private bool waitOn;

	private float waitTime;

	/// <summary>
	/// Set by FireBomb. Update clears it once no Bomb1 or Dummy objects remain, then raises
	/// standbyOn.
	/// </summary>
	private bool shotOn;

	/// <summary>
	/// One-shot flag consumed on the next Update pass. That pass either re-arms the catapult or
	/// starts the out-of-energy dialogue.
	/// </summary>
	private bool standbyOn;

	/// <summary>
	/// Counts launches through FireBomb. shotCountBK is a snapshot taken when step 70's robots
	/// arrive and when step 170 moves to 175. Steps 90 and 175 compare the two to tell a retry
	/// after a miss from a first entry.
	/// </summary>
	private int shotCount;

	private int shotCountBK;

	/// <summary>
	/// Sub-step of the out-of-energy dialogue. It takes the values 10, 20 and 30, and taps advance
	/// it by 10.
	/// </summary>
	private int energyPhaseNo;

	/// <summary>
	/// Runs a one-second delay after an energy recharge before play resumes.
	/// </summary>
	private bool energyChargeOn;

	private Vector3 energyPos;

	/// <summary>
	/// True when the out-of-energy dialogue starts from a tap at step 110 or 180, and false when it
	/// starts from Update after a shot. It only picks which wording step 10 of that dialogue shows.
	/// </summary>
	private bool resumOn;

	/// <summary>
	/// playStatus saved by OnReturnButton so that OnReturnNo can restore it after the confirmation
	/// box closes.
	/// </summary>
	private string playStatusBK;

	/// <summary>
	/// Taps below touchHeight or above touchHeightTop, in screen pixels, do not count as tutorial
	/// taps. These bands keep bottom and top controls usable without advancing the tutorial.
	/// </summary>
	private float touchHeight;

	private float touchHeightTop;

	/// <summary>
	/// UI root. Every on-screen prefab is parented to it and then placed with localPosition.
	/// </summary>
	private GameObject panel;

	/// <summary>
	/// Receives catapult commands through SendMessage. DontRequireReceiver means a missing handler
	/// is skipped silently instead of raising an error.
	/// </summary>
	private GameObject catapaltObject;

	private GameObject energyObject;

	private GameObject msgReady;

	/// <summary>
	/// Sprite enabled whenever a shot becomes available again.
	/// </summary>
	private UISprite msgReadySprite;

	/// <summary>
	/// Supplies FirstPlayStartProc, which EndTutorialProc calls when there is no saved star data.
	/// </summary>
	private PlayModeController playController;

	private EffectController effectController;

	/// <summary>
	/// Array sizes match the largest layouts: 25 robots in Robo4DispProc and 34 blocks in
	/// Robo3DispProc.
	/// </summary>
	public TutorialController()
	{
		robo1 = new GameObject[25];
		block = new GameObject[34];
	}

	/// <summary>
	/// Looks up scene objects by exact name. The last three lookups are dereferenced here, so if
	/// MsgReady, GameController or EffectController is missing from the scene, Awake throws.
	/// </summary>
	public virtual void Awake()
	{
		panel = GameObject.Find("Panel");
		catapaltObject = GameObject.Find("Catapalt");
		energyObject = GameObject.Find("Energy");
		msgReady = GameObject.Find("MsgReady");
		msgReadySprite = (UISprite)msgReady.GetComponent("UISprite");
		playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
	}

	/// <summary>
	/// Resets the tutorial's resources and flags. Play starts with three energy, which is what lets
	/// the first exercises run before the out-of-energy dialogue can appear.
	/// </summary>
	public virtual void Start()
	{
		StaticVar.bombType = 1;
		StaticVar.bombEnergy = 1;
		StaticVar.energy = 3;
		// Sent after the StaticVar values above are set, so the Energy object is initialised after
		// the new values are in place.
		energyObject.SendMessage("InitEnergy", SendMessageOptions.DontRequireReceiver);
		roboMoveOn = false;
		roboMoveOn2 = false;
		roboMoveOn3 = false;
		roboMoveOn4 = false;
		bomb8MoveOn = false;
		energyChargeOn = false;
		touchWaitOn = false;
		waitOn = false;
		shotOn = false;
		standbyOn = false;
		phaseNo = 0;
		shotCount = 0;
		resumOn = false;
		phase3AnimeOn = false;
		phase15AnimeOn = false;
		phase19AnimeOn = false;
		// Screen.height is an int, so this divides as integers. With a height of 1136, touchHeight
		// is 142 and touchHeightTop is 994, so only taps with y from 142 to 994 count.
		touchHeight = Screen.height / 8;
		touchHeightTop = Screen.height - touchHeight;
	}

	/// <summary>
	/// Does two jobs each frame: it watches a launched shot until it resolves, and it turns a tap
	/// into the next step. Both are inactive outside the four tutorial playStatus values.
	/// </summary>
	public virtual void Update()
	{
		if (StaticVar.playStatus == "TPlay" || StaticVar.playStatus == "TFire" || StaticVar.playStatus == "TEnergy" || StaticVar.playStatus == "TConfi")
		{
			if (StaticVar.playStatus == "TPlay" || StaticVar.playStatus == "TFire")
			{
				// A shot counts as resolved only when no Bomb1 or Dummy objects remain, so any
				// leftover of either tag keeps the tutorial waiting.
				if (shotOn)
				{
					dummyCount = GameObject.FindGameObjectsWithTag("Dummy").Length;
					bomb1Count = GameObject.FindGameObjectsWithTag("Bomb1").Length;
					if (bomb1Count == 0 && dummyCount == 0)
					{
						shotOn = false;
						standbyOn = true;
					}
				}

				// Runs once per resolved shot. With energy left it re-arms a shooting step; with
				// none it opens the out-of-energy dialogue.
				if (standbyOn)
				{
					standbyOn = false;
					if (StaticVar.energy > 0)
					{
						// Re-arming happens only in the shooting steps, and only while fewer than
						// two robots of the current exercise are down.
						if (phaseNo == 100 || phaseNo == 105 || phaseNo == 108 || phaseNo == 170 || phaseNo == 175)
						{
							if (roboDestroyCount < 2)
							{
								catapaltObject.SendMessage("SetCatapaltShotOnByT", SendMessageOptions.DontRequireReceiver);
								msgReadySprite.enabled = true;
								// A miss at step 100 falls back to step 90. Because shotCount now
								// differs from shotCountBK, step 90 shows the short retry text and
								// keeps roboDestroyCount. For example, with a snapshot of 1 and a
								// missed shot making the count 2, the retry text appears.
								if (phaseNo == 100)
								{
									phaseNo = 90;
									NextStepProc();
								}
								// Steps 105, 108 and 175 rerun themselves to rebuild the panel
								// that FireBomb destroyed. Step 170 is re-armed without a new
								// message.
								if (phaseNo == 105)
								{
									NextStepProc();
								}
								if (phaseNo == 108)
								{
									NextStepProc();
								}
								if (phaseNo == 175)
								{
									NextStepProc();
								}
							}
						}
					}
					else
					{
						// Steps 110 and 180 are skipped here because those steps check for empty
						// energy when their tap is handled.
						if (!(phaseNo == 110 || phaseNo == 180))
						{
							StaticVar.playStatus = "TEnergy";
							energyPhaseNo = 10;
							resumOn = false;
							OutOfEnergyProc();
						}
					}
				}
			}

			// A tap is a left button release inside the band set up in Start. While the return
			// confirmation box is open, taps are ignored.
			if (touchWaitOn && StaticVar.playStatus != "TConfi" && Input.GetMouseButtonUp(0) && !(Input.mousePosition.y < touchHeight) && !(Input.mousePosition.y > touchHeightTop))
			{
				touchWaitOn = false;
				UnityEngine.Object.Destroy(tapObject);
				if (StaticVar.playStatus == "TPlay" || StaticVar.playStatus == "TFire")
				{
					// Steps 110 and 180 end exercises. With no energy left, the tap opens the
					// dialogue with the resumOn wording instead of moving to the next exercise.
					if (phaseNo == 110 || phaseNo == 180)
					{
						if (StaticVar.energy == 0)
						{
							StaticVar.playStatus = "TEnergy";
							energyPhaseNo = 10;
							resumOn = true;
							OutOfEnergyProc();
						}
						else
						{
							phaseNo += 10;
							NextStepProc();
						}
					}
					else if (phaseNo == 130)
					{
						phaseNo = 150;
						NextStepProc();
					}
					else
					{
						phaseNo += 10;
						NextStepProc();
					}
				}
				else if (StaticVar.playStatus == "TEnergy")
				{
					energyPhaseNo += 10;
					OutOfEnergyProc();
				}
			}
		}
	}

	/// <summary>
	/// Advances every timed activity. Each flag that is set drives its objects from the shared
	/// timer, and on completion the block snaps them exactly to their targets, sets the follow-up
	/// phaseNo and calls NextStepProc.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (StaticVar.playStatus == "TPlay" || StaticVar.playStatus == "TFire" || StaticVar.playStatus == "TEnergy" || StaticVar.playStatus == "TConfi")
		{
			if (roboMoveOn)
			{
				// At 0.05 per physics step, Vector3.Lerp clamps at t = 1, so the robot arrives
				// after about 20 steps and stays put until timer reaches 2, about 40 steps, before
				// step 20 runs.
				timer += 0.05f;
				robo1[0].transform.position = Vector3.Lerp(fromPos, toPos, timer);
				if (!(timer < 2f))
				{
					roboMoveOn = false;
					robo1[0].transform.position = toPos;
					phaseNo = 20;
					NextStepProc();
				}
			}
			if (roboMoveOn2)
			{
				timer += 0.05f;
				robo1[0].transform.position = Vector3.Lerp(fromPos, toPos, timer);
				robo1[1].transform.position = Vector3.Lerp(fromPos2, toPos2, timer);
				if (!(timer < 2f))
				{
					roboMoveOn2 = false;
					robo1[0].transform.position = toPos;
					robo1[1].transform.position = toPos2;
					// Snapshot of shotCount taken as the two robots arrive. It is what lets step
					// 90 recognise its first entry.
					shotCountBK = shotCount;
					phaseNo = 90;
					NextStepProc();
				}
			}
			if (roboMoveOn3)
			{
				timer += 0.05f;
				Robo3MoveProc();
				if (!(timer < 2f))
				{
					roboMoveOn3 = false;
					Robo3MoveEndProc();
					phaseNo = 130;
					NextStepProc();
				}
			}
			if (roboMoveOn4)
			{
				timer += 0.05f;
				Robo4MoveProc();
				// This move waits until timer reaches 3, about 60 physics steps, though the
				// objects stop moving at timer 1.
				if (!(timer < 3f))
				{
					roboMoveOn4 = false;
					Robo4MoveEndProc();
					phaseNo = 220;
					NextStepProc();
				}
			}
			if (bomb8MoveOn)
			{
				timer += 0.05f;
				bomb8.transform.position = Vector3.Lerp(fromPos, toPos, timer);
				if (!(timer < 2f))
				{
					bomb8MoveOn = false;
					bomb8.transform.position = toPos;
					phaseNo = 240;
					NextStepProc();
				}
			}
			if (phase3AnimeOn)
			{
				// Hint loop for steps 30 and 90. timer grows by 0.8 per second, so the hand slides
				// from y -290 to -330 in 1.25 s, holds there until timer passes 1.5 (about 1.875 s
				// in all), then snaps back and restarts.
				handMark.transform.localPosition = Vector3.Lerp(new Vector3(24f, -290f, 0f), new Vector3(24f, -330f, 0f), timer);
				timer += Time.deltaTime * 0.8f;
				if (!(timer <= 1.5f))
				{
					handMark.transform.localPosition = new Vector3(24f, -300f, 0f);
					timer = 0;
				}
			}
			if (phase15AnimeOn)
			{
				// The step 150 hint uses the same timing, but slides horizontally from x 54 to 0.
				handMark.transform.localPosition = Vector3.Lerp(new Vector3(54f, -360f, 0f), new Vector3(0f, -360f, 0f), timer);
				timer += Time.deltaTime * 0.8f;
				if (!(timer <= 1.5f))
				{
					handMark.transform.localPosition = new Vector3(54f, -360f, 0f);
					timer = 0;
				}
			}
			if (phase19AnimeOn)
			{
				// With a limit of 1, this loop restarts exactly as the slide ends, every 1.25 s.
				handMark.transform.localPosition = Vector3.Lerp(new Vector3(40f, -325f, 0f), new Vector3(24f, -360f, 0f), timer);
				timer += Time.deltaTime * 0.8f;
				if (!(timer <= 1f))
				{
					handMark.transform.localPosition = new Vector3(40f, -325f, 0f);
					timer = 0;
				}
			}
			if (waitOn)
			{
				// When the wait ends, NextStepProc runs whichever step the caller stored in
				// phaseNo before arming the wait.
				timer += Time.deltaTime;
				if (!(timer < waitTime))
				{
					waitOn = false;
					NextStepProc();
				}
			}
			if (energyChargeOn)
			{
				// One second after EnergyCharge is sent, play resumes as TPlay and the catapult is
				// armed again.
				timer += Time.deltaTime;
				if (!(timer < 1f))
				{
					energyChargeOn = false;
					StaticVar.playStatus = "TPlay";
					catapaltObject.SendMessage("SetCatapaltShotOnByT", SendMessageOptions.DontRequireReceiver);
					// Shooting steps rerun themselves. The remaining steps first remap where
					// needed: 100 goes back to 90 with the ready sprite, and 110 and 180 move to
					// the next exercise. Any other step is rerun as it stands.
					if (phaseNo == 105 || phaseNo == 108 || phaseNo == 170 || phaseNo == 175)
					{
						NextStepProc();
					}
					else
					{
						if (phaseNo == 100)
						{
							phaseNo = 90;
							msgReadySprite.enabled = true;
						}
						else if (phaseNo == 110)
						{
							phaseNo = 120;
						}
						else if (phaseNo == 180)
						{
							phaseNo = 190;
						}
						NextStepProc();
					}
				}
			}
		}
	}

	/// <summary>
	/// Entry point of the tutorial. It builds the skip button and the character sprite, shows the
	/// greeting, and waits for a tap that moves phaseNo from 0 to 10.
	/// </summary>
	public virtual void StartTutorial()
	{
		returnButton = UnityEngine.Object.Instantiate(returnButtonPrefab) as GameObject;
		returnButton.transform.parent = panel.transform;
		returnButton.transform.localScale = new Vector3(1, 1, 1);
		returnButton.transform.localPosition = new Vector3(0, -410, 0);
		returnButtonLabel = (UILabel) returnButton.transform.FindChild("Label").GetComponent("UILabel");
		returnButtonLabelENG = (UILabel) returnButton.transform.FindChild("LabelENG").GetComponent("UILabel");
		// Both language labels are cleared and only one is filled, so the other stays blank. The
		// same pattern recurs for every label below.
		returnButtonLabel.text = String.Empty;
		returnButtonLabelENG.text = String.Empty;
		if (StaticVar.language == "JPN")
		{
			returnButtonLabel.text = "今すぐゲームを始める";
		}
		else
		{
			returnButtonLabelENG.text = "Start the game";
		}

		// The catapult stays disabled until step 30 enables it for the first exercise.
		catapaltObject.SendMessage("SetCatapaltShotOff", SendMessageOptions.DontRequireReceiver);
		tutorialGeneralBomb = UnityEngine.Object.Instantiate(tutorialGeneralBombPrefab) as GameObject;
		tutorialGeneralBomb.transform.parent = panel.transform;
		tutorialGeneralBomb.transform.localScale = new Vector3(1, 1, 1);
		tutorialGeneralBomb.transform.localPosition = new Vector3(140, -136, 0);
		tutorialGBSprite = (UISprite) tutorialGeneralBomb.transform.GetComponent("UISprite");
		DispTutorialMessage();
		tutorialPlayMessageLabel.text = String.Empty;
		tutorialPlayMessageLabelENG.text = String.Empty;
		if (StaticVar.language == "JPN")
		{
			tutorialPlayMessageLabel.text = "よくきてくれた！\nここで「遊び方」をおぼえて\nいってくれ";
		}
		else
		{
			tutorialPlayMessageLabelENG.text = "\nHey, thanks for coming!\nI'm going to teach you how to play.";
		}

		DispCheckButton();
	}

	/// <summary>
	/// Creates a new speech panel at the panel origin and caches its two labels and background. It
	/// neither checks nor destroys an existing panel, so the caller decides whether the previous
	/// one goes first.
	/// </summary>
	public virtual void DispTutorialMessage()
	{
		tutorialPlayMessage = UnityEngine.Object.Instantiate(tutorialPlayMessagePrefab) as GameObject;
		tutorialPlayMessage.transform.parent = panel.transform;
		tutorialPlayMessage.transform.localScale = new Vector3(1, 1, 1);
		tutorialPlayMessage.transform.localPosition = new Vector3(0, 0, 0);
		tutorialPlayMessageLabel = (UILabel) tutorialPlayMessage.transform.FindChild("Message").GetComponent("UILabel");
		tutorialPlayMessageLabelENG = (UILabel) tutorialPlayMessage.transform.FindChild("MessageENG").GetComponent("UILabel");
		tutorialPlayMessageBG = (UISprite) tutorialPlayMessage.transform.FindChild("BG").GetComponent("UISprite");
	}

	/// <summary>
	/// Arms tap waiting and shows the tap marker. Update then takes the next valid tap, destroys
	/// the marker and advances the step.
	/// </summary>
	public virtual void DispCheckButton()
	{
		touchWaitOn = true;
		tapObject = UnityEngine.Object.Instantiate(tapObjectPrefab) as GameObject;
		tapObject.transform.parent = panel.transform;
		tapObject.transform.localScale = new Vector3(1, 1, 1);
		tapObject.transform.localPosition = new Vector3(102, -98, 0);
	}

	/// <summary>
	/// Performs the entry work for the step in phaseNo. A step may end by arming a tap wait,
	/// starting a timed move or wait, or doing nothing until a callback from the catapult, a robot
	/// or bomb8 changes phaseNo and calls back in.
	/// </summary>
	public virtual void NextStepProc()
	{
		switch (phaseNo)
		{
			// First robot. It moves along z from 5 to -3 at x 6, and FixedUpdate calls step 20
			// when it arrives.
			case 10:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				Vector3 vector = new Vector3(6, 0.75f, 5);
				fromPos = vector;
				toPos = new Vector3(6, 0.75f, -3);
				robo1[0] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, fromPos, Quaternion.Euler(270, 180, 0));
				timer = 0;
				roboMoveOn = true;
				break;
			case 20:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				DispTutorialMessage();
				roboMessage = UnityEngine.Object.Instantiate(roboMessagePrefab) as GameObject;
				// Parenting the caption to the panel means destroying the panel at step 30 also
				// removes the caption.
				Transform transform = roboMessage.transform;
				transform.parent = tutorialPlayMessage.transform;
				roboMessage.transform.localScale = new Vector3(1, 1, 1);
				roboMessageLabel = (UILabel) roboMessage.transform.FindChild("Label").GetComponent("UILabel");
				roboMessageLabelENG = (UILabel) roboMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
				roboMessageLabel.text = String.Empty;
				roboMessageLabelENG.text = String.Empty;
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					roboMessage.transform.localPosition = new Vector3(-54, 10, 0);
					roboMessageLabel.text = "これがロボだ!!";
					tutorialPlayMessageLabel.text = "\n\nボムを発射して倒すんだ！";
				}
				else
				{
					roboMessage.transform.localPosition = new Vector3(10, 10, 0);
					roboMessageLabelENG.text = "This robot is our enemie.";
					tutorialPlayMessageLabelENG.text = "\n\nUse bombs to take them out.";
				}

				DispCheckButton();
				break;
			// Step 30 arms no tap. It advances only when TouchCatapalt reports the catapult being
			// touched, and ReleaseCatapalt returns here from step 40.
			case 30:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "\nカタパルトを引っぱって\n発射パワーを選んでくれ！";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nPull on the catapult to adjust your power.";
				}
			
				// Enables a shot but locks turning and the slide bar, so that only the pull is
				// taught here.
				catapaltObject.SendMessage("SetCatapaltShotOnByT", SendMessageOptions.DontRequireReceiver);
				catapaltObject.SendMessage("TutorialTurnLock", SendMessageOptions.DontRequireReceiver);
				catapaltObject.SendMessage("TutorialSlidebarLock", SendMessageOptions.DontRequireReceiver);
				descriptionCatapalt = UnityEngine.Object.Instantiate(descriptionBoardPrefab) as GameObject;
				descriptionCatapalt.transform.parent = panel.transform;
				descriptionCatapalt.transform.localScale = new Vector3(1, 1, 1);
				descriptionCatapalt.transform.localPosition = new Vector3(66, -280, 0);
				descriptionCatapaltLabel = (UILabel) descriptionCatapalt.transform.FindChild("DescriptionLabel").gameObject.GetComponent("UILabel");
				descriptionCatapaltLabelENG = (UILabel) descriptionCatapalt.transform.FindChild("DescriptionLabelENG").gameObject.GetComponent("UILabel");
				descriptionCatapaltLabel.text = String.Empty;
				descriptionCatapaltLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					descriptionCatapaltLabel.text = "カタパルト";
				}
				else
				{
					descriptionCatapaltLabelENG.text = "Catapult";
				}

				handMark = UnityEngine.Object.Instantiate(handMarkPrefab) as GameObject;
				handMark.transform.parent = panel.transform;
				handMark.transform.localScale = new Vector3(1, 1, 1);
				handMark.transform.localPosition = new Vector3(24, -290, 0);
				timer = 0;
				phase3AnimeOn = true;
				break;
			// Clears the hints while the player holds the catapult. SetPowerCatapalt moves on to
			// 50, and ReleaseCatapalt goes back to 30.
			case 40:
				phase3AnimeOn = false;
				UnityEngine.Object.Destroy(handMark);
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				UnityEngine.Object.Destroy(descriptionCatapalt);
				break;
			// Prompts the player to release. ZeroPowerCatapalt returns to 40, and RoboDestroy
			// moves to 60 after a one-second wait.
			case 50:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "\n指を離してボムを発射だ！";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nLet go, and watch the bomb fly!";
				}
			
				msgReadySprite.enabled = true;
				break;
			// Reached after the first robot is destroyed and a one-second wait. It points out the
			// energy gauge and waits for a tap.
			case 60:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "その調子だ！\n気づいたと思うがボムの\n発射にはエネルギーを使う";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nNice work!\nAs you might have noticed, shooting bombs takes energy.";
				}

				energyObj = UnityEngine.Object.Instantiate(energyLabelPrefab) as GameObject;
				energyObj.transform.parent = panel.transform;
				energyObj.transform.localScale = new Vector3(1, 1, 1);
				energyObj.transform.localPosition = new Vector3(-136, -274, 0);
				energyLabel = (UILabel) energyObj.transform.FindChild("Label").gameObject.GetComponent("UILabel");
				energyLabelENG = (UILabel) energyObj.transform.FindChild("LabelENG").gameObject.GetComponent("UILabel");
				energyLabel.text = String.Empty;
				energyLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					energyLabel.text = "エネルギー";
				}
				else
				{
					energyLabelENG.text = "Energy";
				}
			
				energyArrowMark = UnityEngine.Object.Instantiate(energyArrowMarkPrefab) as GameObject;
				energyArrowMark.transform.parent = panel.transform;
				energyArrowMark.transform.localScale = new Vector3(1, 1, 1);
				energyArrowMark.transform.localPosition = new Vector3(-160, -307, 0);
				energyArrowMark.transform.localRotation = Quaternion.Euler(0, 0, 270);
				DispCheckButton();
				break;
			// Two robots at x 1.5 and 10.5 move from z 5 to -3, and FixedUpdate takes the snapshot
			// and calls step 90 when they arrive.
			case 70:
				UnityEngine.Object.Destroy(energyObj);
				UnityEngine.Object.Destroy(energyArrowMark);
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				fromPos = new Vector3(1.5f, 0.75f, 5);
				toPos = new Vector3(1.5f, 0.75f, -3);
				fromPos2 = new Vector3(10.5f, 0.75f, 5);
				toPos2 = new Vector3(10.5f, 0.75f, -3);
				robo1[0] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, fromPos, Quaternion.Euler(270, 180, 0));
				robo1[1] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, fromPos2, Quaternion.Euler(270, 180, 0));
				timer = 0;
				roboMoveOn2 = true;
				break;
			// Entered from the end of step 70's move with shotCount equal to the snapshot, or
			// again after a miss at step 100 with the two counts different. The branch picks
			// between the first-entry text and the retry text.
			case 90:
				DispTutorialMessage();
				if (shotCount != shotCountBK)
				{
					tutorialPlayMessageLabel.text = String.Empty;
					tutorialPlayMessageLabelENG.text = String.Empty;
					if (StaticVar.language == "JPN")
					{
						tutorialPlayMessageLabel.text = "\n発射パワーを選んでくれ";
					}
					else
					{
						tutorialPlayMessageLabelENG.text = "\nPull on the catapult to adjust your power.";
					}
				}
				else
				{
					tutorialPlayMessageLabel.text = String.Empty;
					tutorialPlayMessageLabelENG.text = String.Empty;
					if (StaticVar.language == "JPN")
					{
						tutorialPlayMessageLabel.text = "\n次のロボが来たぞ！\n発射パワーを選んでくれ";
					}
					else
					{
						tutorialPlayMessageLabelENG.text = "\nLook out!  Here's another one!\nPull on the catapult to adjust your power.";
					}
				}

				catapaltObject.SendMessage("SetCatapaltShotOnByT", SendMessageOptions.DontRequireReceiver);
				catapaltObject.SendMessage("TutorialTurnLock", SendMessageOptions.DontRequireReceiver);
				catapaltObject.SendMessage("TutorialSlidebarLock", SendMessageOptions.DontRequireReceiver);
				msgReadySprite.enabled = true;
				handMark = UnityEngine.Object.Instantiate(handMarkPrefab) as GameObject;
				handMark.transform.parent = panel.transform;
				handMark.transform.localScale = new Vector3(1, 1, 1);
				handMark.transform.localPosition = new Vector3(24, -290, 0);
				// Only the first entry resets the destroy count, so a miss keeps the counts from
				// earlier shots.
				if (shotCount == shotCountBK)
				{
					roboDestroyCount = 0;
				}
				timer = 0;
				phase3AnimeOn = true;
				break;
			// Reached from SetPowerCatapalt at step 90. It unlocks turning; TurnCatapalt moves on
			// to 105, and firing without turning falls back to 90 after the shot resolves.
			case 100:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "そのままカタパルトを\n左右に傾けると\n発射角度を変えられるぞ！";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "If you move the catapult left and right like this you can change the angle of the shot.";
				}

				catapaltObject.SendMessage("TutorialTurnUnlock", SendMessageOptions.DontRequireReceiver);
				msgReadySprite.enabled = true;
				break;
			case 105:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "\nよく狙って倒してくれ";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nAim well, and defeat the robots!";
				}

				// Alpha 170 of 255, about 67 percent, so the field shows through the panel while
				// aiming.
				tutorialPlayMessageBG.color = new Color32(238, 238, 238, 170);
				msgReadySprite.enabled = true;
				break;
			// Set by RoboDestroy after the first of two robots falls. NextStepProc shows this step
			// once the shot has resolved.
			case 108:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "\nよし！あと１体だ！";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nGreat!  One more!";
				}

				tutorialPlayMessageBG.color = new Color32(238, 238, 238, 170);
				msgReadySprite.enabled = true;
				break;
			// Reached after the second robot falls and a one-second wait. The tap is checked
			// against energy before step 120 is allowed to start.
			case 110:
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "\n初めてにしては\n上出来だ！";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nNot bad for your first try.";
				}

				DispCheckButton();
				catapaltObject.SendMessage("TutorialResetCatapalt", SendMessageOptions.DontRequireReceiver);
				break;
			// Builds the blocked layout. FixedUpdate moves the robots and blocks, snaps them into
			// place and calls step 130.
			case 120:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				fromPos = new Vector3(1.5f, 0.75f, 5);
				toPos = new Vector3(1.5f, 0.75f, -3);
				fromPos2 = new Vector3(10.5f, 0.75f, 5);
				toPos2 = new Vector3(10.5f, 0.75f, -3);
				Robo3DispProc();
				timer = 0;
				roboMoveOn3 = true;
				break;
			// Its tap jumps to step 150, not 140.
			case 130:
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "\nよし次だ！\nこのままではブロックが邪魔だ";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nOk, round two.\nThat block is blocking the shot.";
				}

				DispCheckButton();
				break;
			// Unlocks only the slide bar. TouchSlideBar then moves on to 160.
			case 150:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "\nスライドバーを使って\nカタパルトを左右に動かすんだ";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nSlide left and right to move the catapult!";
				}
			
				descriptionSlideBar = UnityEngine.Object.Instantiate(descriptionBoardPrefab) as GameObject;
				descriptionSlideBar.transform.parent = panel.transform;
				descriptionSlideBar.transform.localScale = new Vector3(1, 1, 1);
				descriptionSlideBar.transform.localPosition = new Vector3(61, -333, 0);
				descriptionSlideBarLabel = (UILabel) descriptionSlideBar.transform.FindChild("DescriptionLabel").gameObject.GetComponent("UILabel");
				descriptionSlideBarLabelENG = (UILabel) descriptionSlideBar.transform.FindChild("DescriptionLabelENG").gameObject.GetComponent("UILabel");
				descriptionSlideBarLabel.text = String.Empty;
				descriptionSlideBarLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					descriptionSlideBarLabel.text = "スライドバー";
				}
				else
				{
					descriptionSlideBarLabelENG.text = "Slide bar";
				}

				// Locks the catapult and unlocks the slide bar, so that only sliding is taught in
				// this step.
				catapaltObject.SendMessage("TutorialCatapaltLock", SendMessageOptions.DontRequireReceiver);
				catapaltObject.SendMessage("TutorialSlidebarUnlock", SendMessageOptions.DontRequireReceiver);
				handMark = UnityEngine.Object.Instantiate(handMarkPrefab) as GameObject;
				handMark.transform.parent = panel.transform;
				handMark.transform.localScale = new Vector3(1, 1, 1);
				handMark.transform.localPosition = new Vector3(54, -360, 0);
				timer = 0;
				phase15AnimeOn = true;
				break;
			// Clears the slide bar hints. MoveCatapalt moves on to 170.
			case 160:
				phase15AnimeOn = false;
				UnityEngine.Object.Destroy(handMark);
				UnityEngine.Object.Destroy(descriptionSlideBar);
				break;
			// Unlocks both controls for aimed shots, and starts a fresh count of destroyed robots.
			case 170:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "よし！いいぞ！\nさあ、発射パワーと\n角度を調整して狙ってくれ！";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nNice!\nAdjust the power and angle and aim.";
				}

				tutorialPlayMessageBG.color = new Color32(238, 238, 238, 170);
				catapaltObject.SendMessage("TutorialCatapaltUnlock", SendMessageOptions.DontRequireReceiver);
				catapaltObject.SendMessage("SetCatapaltShotOnByT", SendMessageOptions.DontRequireReceiver);
				msgReadySprite.enabled = true;
				roboDestroyCount = 0;
				break;
			// Entered after the first robot of this exercise falls, when shotCount equals the
			// snapshot, and again after each later miss, when it differs. The branch picks the
			// text for each case.
			case 175:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				msgReadySprite.enabled = true;
				DispTutorialMessage();
				if (shotCount != shotCountBK)
				{
					tutorialPlayMessageLabel.text = String.Empty;
					tutorialPlayMessageLabelENG.text = String.Empty;
					if (StaticVar.language == "JPN")
					{
						tutorialPlayMessageLabel.text = "\nあせるな！\n落ち着いて狙うんだ";
					}
					else
					{
						tutorialPlayMessageLabelENG.text = "\nDon't Hurry!\nYou want to aim the target calm down.";
					}
				}
				else
				{
					tutorialPlayMessageLabel.text = String.Empty;
					tutorialPlayMessageLabelENG.text = String.Empty;
					if (StaticVar.language == "JPN")
					{
						tutorialPlayMessageLabel.text = "\n次は反対側のロボだ！";
					}
					else
					{
						tutorialPlayMessageLabelENG.text = "\nNow take out the robot on the other side.";
					}
				}

				tutorialPlayMessageBG.color = new Color32(238, 238, 238, 170);
				break;
			// Reached after the second robot falls and a one-second wait. It removes every block
			// in all 34 slots before praising the player.
			case 180:
				for (i = 0; i < block.Length; i++)
				{
					UnityEngine.Object.Destroy(block[i]);
				}

				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "\nすばらしい！！\n期待以上だ！";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nAwesome!\nYou're better than I expected.";
				}

				DispCheckButton();
				break;
			// Locks the catapult and shows the static tap hint. MoveResetCatapalt moves on to 200.
			case 190:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "\nスライドバーの中央を\nタップしてくれ";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nTap the center of the slide bar.";
				}

				catapaltObject.SendMessage("SetCatapaltShotOnByT", SendMessageOptions.DontRequireReceiver);
				catapaltObject.SendMessage("TutorialCatapaltLock", SendMessageOptions.DontRequireReceiver);
				// The static tap hint, not the animated drag hint, so no animation flag is set.
				handMark = UnityEngine.Object.Instantiate(tapHandMarkPrefab) as GameObject;
				handMark.transform.parent = panel.transform;
				handMark.transform.localScale = new Vector3(1, 1, 1);
				handMark.transform.localPosition = new Vector3(14, -350, 0);
				break;
			case 200:
				UnityEngine.Object.Destroy(handMark);
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "そうだ\nそれでカタパルトが\n元の位置に戻るぞ";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nThat's right.\nThat puts the catapult back at its original position.";
				}

				DispCheckButton();
				break;
			// Resets and disarms the catapult, then brings in 25 robots and the enclosure. The
			// move runs until timer reaches 3.
			case 210:
				catapaltObject.SendMessage("TutorialResetCatapalt", SendMessageOptions.DontRequireReceiver);
				catapaltObject.SendMessage("SetCatapaltShotOff", SendMessageOptions.DontRequireReceiver);
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				Robo4DispProc();
				timer = 0;
				roboMoveOn4 = true;
				break;
			// The character sprite switches to its surprised face as the robot group arrives.
			case 220:
				tutorialGBSprite.spriteName = "bombgeneral_surprised";
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "\nう、うおおおあああああ！？";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nWhoooooaaaa!";
				}

				DispCheckButton();
				break;
			// bomb8 slides along x from 16.2 to 11.2 at z -17, and FixedUpdate calls step 240 when
			// it arrives.
			case 230:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				fromPos = new Vector3(16.2f, 1.5f, -17);
				toPos = new Vector3(11.2f, 1.5f, -17);
				bomb8 = (GameObject) UnityEngine.Object.Instantiate(bomb8Prefab, fromPos, Quaternion.Euler(270, 180, 0));
				timer = 0;
				bomb8MoveOn = true;
				break;
			// bomb8 receives HelpBomb8 here, and step 250 later sends HelpEndBomb8.
			case 240:
				tutorialGBSprite.spriteName = "bombgeneral_good";
				bomb8.SendMessage("HelpBomb8", SendMessageOptions.DontRequireReceiver);
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "おお！よくぞ来てくれた！！\n紹介しよう、最強のボム";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "Hey, thanks for coming.\nAllow me to introduce you to the best bomb we've got,";
				}

				bakubomMessage = UnityEngine.Object.Instantiate(bakubomMessagePrefab) as GameObject;
				bakubomMessage.transform.parent = tutorialPlayMessage.transform;
				bakubomMessage.transform.localScale = new Vector3(1, 1, 1);
				bakubomMessageLabel1 = (UILabel) bakubomMessage.transform.FindChild("Label1").gameObject.GetComponent("UILabel");
				bakubomMessageLabel2 = (UILabel) bakubomMessage.transform.FindChild("Label2").gameObject.GetComponent("UILabel");
				bakubomMessageLabelENG = (UILabel) bakubomMessage.transform.FindChild("LabelENG").gameObject.GetComponent("UILabel");
				bakubomMessageLabel1.text = String.Empty;
				bakubomMessageLabel2.text = String.Empty;
				bakubomMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					bakubomMessage.transform.localPosition = new Vector3(-77, -37, 0);
					bakubomMessageLabel1.text = "爆ボムさん";
					bakubomMessageLabel2.text = "だ！！";
				}
				else
				{
					bakubomMessage.transform.localPosition = new Vector3(-54, -54, 0);
					bakubomMessageLabelENG.text = "BAKUBOMU SAN!!";
				}

				DispCheckButton();
				break;
			// Tells bomb8 the introduction is over, then explains the coin cost.
			case 250:
				bomb8.SendMessage("HelpEndBomb8", SendMessageOptions.DontRequireReceiver);
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "\n爆ボムさんにお願いするには\nコインが50枚必要だ";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nTo get help from BAKUBOMU SAN, you gotta pay 50 coins.";
				}

				DispCheckButton();
				break;
			// No tap is armed. Only FireBomb8 moves on to 270, and the skip button is removed so
			// the tutorial cannot be left at this point.
			case 260:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "\n今回は特別だ！\n爆ボムさんお願いします！！";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nThis time's on me.\nTake 'em out BAKUBOMU SAN!";
				}

				handMark = UnityEngine.Object.Instantiate(tapHandMarkPrefab) as GameObject;
				handMark.transform.parent = panel.transform;
				handMark.transform.localScale = new Vector3(1, 1, 1);
				handMark.transform.localPosition = new Vector3(165, -308, 0);
				bomb8.SendMessage("SetBomb8UseOn", SendMessageOptions.DontRequireReceiver);
				UnityEngine.Object.Destroy(returnButton);
				break;
			// phaseNo is set to 280 before the wait, so the one-second wait runs step 280.
			case 270:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				UnityEngine.Object.Destroy(handMark);
				bomb8Shout = UnityEngine.Object.Instantiate(bomb8ShoutPrefab) as GameObject;
				bomb8Shout.transform.parent = panel.transform;
				bomb8Shout.transform.localScale = new Vector3(1, 1, 1);
				bomb8Shout.transform.localPosition = new Vector3(75, -238, 0);
				phaseNo = 280;
				timer = 0;
				waitTime = 1f;
				waitOn = true;
				break;
			// Removes the shout and makes bomb8 jump. FireEndBomb8 then moves on to 290.
			case 280:
				UnityEngine.Object.Destroy(bomb8Shout);
				bomb8.SendMessage("JumpBomb8", SendMessageOptions.DontRequireReceiver);
				break;
			// Waits two seconds, then runs step 300.
			case 290:
				phaseNo = 300;
				timer = 0;
				waitTime = 2f;
				waitOn = true;
				break;
			case 300:
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "\nこれでチュートリアルは終了だ\n今後の活躍に期待しているぞ！";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nThat's it for the tutorial.\nI'm looking forward to seeing what you can do!";
				}

				DispCheckButton();
				break;
			// The tap after the closing message ends the tutorial.
			case 310:
				EndTutorialProc();
				break;
		}
	}

	/// <summary>
	/// Out-of-energy dialogue: a warning, then a free-recharge message, each waiting for a tap,
	/// then the recharge itself. The one-second delay in FixedUpdate hands control back to the main
	/// steps.
	/// </summary>
	public virtual void OutOfEnergyProc()
	{
		switch (energyPhaseNo)
		{
			case 10:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				DispTutorialMessage();
				// resumOn only chooses between the two wordings of the warning.
				if (resumOn)
				{
					tutorialPlayMessageLabel.text = String.Empty;
					tutorialPlayMessageLabelENG.text = String.Empty;
					if (StaticVar.language == "JPN")
					{
						tutorialPlayMessageLabel.text = "\nおっと、エネルギー切れだ！！";
					}
					else
					{
						tutorialPlayMessageLabelENG.text = "\nOops!\nYou're out of energy.";
					}
				}
				else
				{
					tutorialPlayMessageLabel.text = String.Empty;
					tutorialPlayMessageLabelENG.text = String.Empty;
					if (StaticVar.language == "JPN")
					{
						tutorialPlayMessageLabel.text = "\nエネルギー切れだ！！！";
					}
					else
					{
						tutorialPlayMessageLabelENG.text = "\nYou're out of energy.";
					}
				}

				DispCheckButton();
				break;
			case 20:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				DispTutorialMessage();
				tutorialPlayMessageLabel.text = String.Empty;
				tutorialPlayMessageLabelENG.text = String.Empty;
				if (StaticVar.language == "JPN")
				{
					tutorialPlayMessageLabel.text = "\n今回はサービスだ！\nエネルギーを補充しよう";
				}
				else
				{
					tutorialPlayMessageLabelENG.text = "\nThis one's a freebie, let's get you charged up.";
				}

				DispCheckButton();
				break;
			// Sends EnergyCharge and starts the one-second delay. playStatus stays TEnergy until
			// that delay ends.
			case 30:
				UnityEngine.Object.Destroy(tutorialPlayMessage);
				energyObject.SendMessage("EnergyCharge", SendMessageOptions.DontRequireReceiver);
				timer = 0;
				energyChargeOn = true;
				break;
		}
	}

	/// <summary>
	/// Advances the tutorial from a button. It follows the same branching as the tap handling in
	/// Update, but it does not clear touchWaitOn, does not destroy tapObject and does not jump from
	/// 130 to 150.
	/// </summary>
	public virtual void OnCheckButton()
	{
		if (StaticVar.playStatus == "TPlay" || StaticVar.playStatus == "TFire")
		{
			if (phaseNo == 110 || phaseNo == 180)
			{
				if (StaticVar.energy == 0)
				{
					StaticVar.playStatus = "TEnergy";
					energyPhaseNo = 10;
					resumOn = true;
					OutOfEnergyProc();
				}
				else
				{
					phaseNo += 10;
					NextStepProc();
				}
			}
			else
			{
				phaseNo += 10;
				NextStepProc();
			}
		}
		else
		{
			if (StaticVar.playStatus == "TEnergy")
			{
				energyPhaseNo += 10;
				OutOfEnergyProc();
			}
		}
	}

	/// <summary>
	/// Catapult touched. At step 30 this moves on to 40; at step 90 it only stops and removes the
	/// drag hint.
	/// </summary>
	public virtual void TouchCatapalt()
	{
		switch (phaseNo)
		{
			case 30:
				phaseNo = 40;
				NextStepProc();
				break;
			case 90:
				phase3AnimeOn = false;
				UnityEngine.Object.Destroy(handMark);
				break;
		}
	}

	/// <summary>
	/// Power chosen. At step 40 this moves on to 50; at step 90 it moves on to 100.
	/// </summary>
	public virtual void SetPowerCatapalt()
	{
		switch (phaseNo)
		{
			case 40:
				phaseNo = 50;
				NextStepProc();
				break;
			case 90:
				phaseNo = 100;
				NextStepProc();
				break;
		}
	}

	/// <summary>
	/// Power dropped back to zero at step 50, so the tutorial returns to the hold step 40.
	/// </summary>
	public virtual void ZeroPowerCatapalt()
	{
		if (phaseNo == 50)
		{
			phaseNo = 40;
			NextStepProc();
		}
	}

	/// <summary>
	/// The only way out of step 150.
	/// </summary>
	public virtual void TouchSlideBar()
	{
		if (phaseNo == 150)
		{
			phaseNo = 160;
			NextStepProc();
		}
	}

	/// <summary>
	/// The only way out of step 190.
	/// </summary>
	public virtual void MoveResetCatapalt()
	{
		if (phaseNo == 190)
		{
			phaseNo = 200;
			NextStepProc();
		}
	}

	/// <summary>
	/// The first turn at step 100 moves on to the aiming step 105.
	/// </summary>
	public virtual void TurnCatapalt()
	{
		if (phaseNo == 100)
		{
			phaseNo = 105;
			NextStepProc();
		}
	}

	/// <summary>
	/// The first catapult move after step 160 moves on to the aiming step 170.
	/// </summary>
	public virtual void MoveCatapalt()
	{
		if (phaseNo == 160)
		{
			phaseNo = 170;
			NextStepProc();
		}
	}

	/// <summary>
	/// Released while still at step 40, so the tutorial returns to step 30 and its hints.
	/// </summary>
	public virtual void ReleaseCatapalt()
	{
		if (phaseNo == 40)
		{
			phaseNo = 30;
			NextStepProc();
		}
	}

	/// <summary>
	/// Counts the launch and starts watching for the shot to resolve. It runs in every step, and it
	/// removes the panel so the field is clear while the shot is in flight.
	/// </summary>
	public virtual void FireBomb()
	{
		shotCount += 1;
		shotOn = true;
		if (tutorialPlayMessage != null)
		{
			UnityEngine.Object.Destroy(tutorialPlayMessage);
		}
	}

	/// <summary>
	/// Every call increments roboDestroyCount before the switch. Only the listed steps change
	/// phase, and steps 105, 108 and 175 then wait for the current shot to resolve or for a timed
	/// wait.
	/// </summary>
	public virtual void RoboDestroy()
	{
		roboDestroyCount += 1;
		switch (phaseNo)
		{
			case 50:
				phaseNo = 60;
				catapaltObject.SendMessage("SetCatapaltShotOff", SendMessageOptions.DontRequireReceiver);
				timer = 0;
				waitTime = 1f;
				waitOn = true;
				break;
			case 105:
				// The count includes the destroy that triggered this call. A value of 1 means one
				// robot is still standing, which gives step 108; 2 means both are down, which
				// gives step 110 after a one-second wait.
				if (roboDestroyCount < 2)
				{
					phaseNo = 108;
				}
				else
				{
					phaseNo = 110;
					timer = 0;
					waitTime = 1f;
					waitOn = true;
				}
				break;
			case 108:
				phaseNo = 110;
				timer = 0;
				waitTime = 1f;
				waitOn = true;
				break;
			case 170:
				phaseNo = 175;
				// Takes the snapshot as this exercise's first robot falls. Step 175 then shows its
				// first-entry text, and a later miss shows the retry text.
				shotCountBK = shotCount;
				break;
			case 175:
				phaseNo = 180;
				timer = 0;
				waitTime = 1f;
				waitOn = true;
				break;
		}
	}

	/// <summary>
	/// bomb8 was used at step 260, so the tutorial moves on to the shout at step 270.
	/// </summary>
	public virtual void FireBomb8()
	{
		if (phaseNo == 260)
		{
			phaseNo = 270;
			NextStepProc();
		}
	}

	/// <summary>
	/// bomb8 finished its action while at step 280, so the tutorial moves on to step 290 and its
	/// two-second wait.
	/// </summary>
	public virtual void FireEndBomb8()
	{
		if (phaseNo == 280)
		{
			phaseNo = 290;
			NextStepProc();
		}
	}

	/// <summary>
	/// Opens the skip confirmation. Setting TConfi blocks tap handling while keeping Update and
	/// FixedUpdate running, and the previous status is saved for OnReturnNo.
	/// </summary>
	public virtual void OnReturnButton()
	{
		playStatusBK = StaticVar.playStatus;
		StaticVar.playStatus = "TConfi";
		returnConfi = UnityEngine.Object.Instantiate(returnConfiPrefab) as GameObject;
		returnConfi.transform.parent = panel.transform;
		returnConfi.transform.localScale = new Vector3(1, 1, 1);
		returnConfi.transform.localPosition = new Vector3(0, -360, 0);
		returnConfiLabel = (UILabel) returnConfi.transform.FindChild("Label").gameObject.GetComponent("UILabel");
		returnConfiLabelENG = (UILabel) returnConfi.transform.FindChild("LabelENG").gameObject.GetComponent("UILabel");
		returnConfiLabel.text = String.Empty;
		returnConfiLabelENG.text = String.Empty;
		if (StaticVar.language == "JPN")
		{
			returnConfiLabel.text = "チュートリアルを止めて\nゲームを始めますか？";
		}
		else
		{
			returnConfiLabelENG.text = "Do you start the game and stop the tutorial?";
		}
	}

	public virtual void OnReturnYes()
	{
		EndTutorialProc();
	}

	/// <summary>
	/// Scans StaticVar.starData from index 1, so slot 0 is ignored. For example, {5, 0, 0} still
	/// counts as having no stars. With no stars, the tutorial cleans up and starts first play in
	/// this scene; otherwise it loads the StageSelect scene.
	/// </summary>
	public virtual void EndTutorialProc()
	{
		bool noStarOn = true;
		i = 1;
		for (;i < StaticVar.starData.Length; i++)
		{
			if (StaticVar.starData[i] != 0)
			{
				noStarOn = false;
				break;
			}
		}
		
		if (noStarOn)
		{
			// Each reference is checked before Destroy. Unity's overloaded equality also reports
			// already-destroyed objects as null, so objects removed earlier are skipped.
			if (tutorialPlayMessage != null)
			{
				UnityEngine.Object.Destroy(tutorialPlayMessage);
			}

			if (tutorialGeneralBomb != null)
			{
				UnityEngine.Object.Destroy(tutorialGeneralBomb);
			}

			if (handMark != null)
			{
				UnityEngine.Object.Destroy(handMark);
			}

			if (energyObj != null)
			{
				UnityEngine.Object.Destroy(energyObj);
			}

			if (energyArrowMark != null)
			{
				UnityEngine.Object.Destroy(energyArrowMark);
			}

			if (bomb8Shout != null)
			{
				UnityEngine.Object.Destroy(bomb8Shout);
			}

			if (returnButton != null)
			{
				UnityEngine.Object.Destroy(returnButton);
			}

			if (returnConfi != null)
			{
				UnityEngine.Object.Destroy(returnConfi);
			}

			if (descriptionCatapalt != null)
			{
				UnityEngine.Object.Destroy(descriptionCatapalt);
			}

			if (descriptionSlideBar != null)
			{
				UnityEngine.Object.Destroy(descriptionSlideBar);
			}

			for (i = 0; i < robo1.Length; i++)
			{
				if (robo1[i] != null)
				{
					UnityEngine.Object.Destroy(robo1[i]);
				}
			}

			for (i = 0; i < block.Length; i++)
			{
				if (block[i] != null)
				{
					UnityEngine.Object.Destroy(block[i]);
				}
			}

			if (bomb8 != null)
			{
				UnityEngine.Object.Destroy(bomb8);
			}

			if (tapObject != null)
			{
				UnityEngine.Object.Destroy(tapObject);
			}

			// Hands control to the play controller once every tutorial object has been queued for
			// destruction.
			playController.FirstPlayStartProc();
		}
		else
		{
			// callType is set before the scene load.
			StaticVar.callType = "Title";
			Application.LoadLevel("StageSelect");
		}
	}

	/// <summary>
	/// Restores the status saved by OnReturnButton, tells the skip button to cancel, and closes the
	/// box.
	/// </summary>
	public virtual void OnReturnNo()
	{
		StaticVar.playStatus = playStatusBK;
		returnButton.SendMessage("CancelReturn", SendMessageOptions.DontRequireReceiver);
		UnityEngine.Object.Destroy(returnConfi);
	}

	/// <summary>
	/// Spawns both robots at fromPos and fromPos2 and all 34 blocks at z 5. The blocks go in
	/// columns at x 0 (8 blocks), 4.5 (8), 6 (2), 7.5 (8) and 12 (8), and these slot groupings must
	/// match Robo3MoveProc and Robo3MoveEndProc.
	/// </summary>
	public virtual void Robo3DispProc()
	{
		robo1[0] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, fromPos, Quaternion.Euler(270, 180, 0));
		robo1[1] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, fromPos2, Quaternion.Euler(270, 180, 0));
		block[0] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[1] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[2] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[3] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[4] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[5] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[6] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[7] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[8] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(4.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[9] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(4.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[10] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(4.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[11] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(4.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[12] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(4.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[13] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(4.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[14] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(4.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[15] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(4.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[16] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(6, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[17] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(6, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[18] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(7.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[19] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(7.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[20] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(7.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[21] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(7.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[22] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(7.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[23] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(7.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[24] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(7.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[25] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(7.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[26] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[27] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[28] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[29] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[30] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[31] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[32] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[33] = (GameObject) UnityEngine.Object.Instantiate(blockPrefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
	}

	/// <summary>
	/// Called with timer rising by 0.05 per step. Each block slides from z 5 to its own row, spaced
	/// 1.5 apart from -1.5 to -12, so each robot ends in a lane between two block columns: x 1.5
	/// between 0 and 4.5, and x 10.5 between 7.5 and 12.
	/// </summary>
	public virtual void Robo3MoveProc()
	{
		robo1[0].transform.position = Vector3.Lerp(fromPos, toPos, timer);
		robo1[1].transform.position = Vector3.Lerp(fromPos2, toPos2, timer);
		block[0].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, -1.5f), timer);
		block[1].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, -3), timer);
		block[2].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, -4.5f), timer);
		block[3].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, -6), timer);
		block[4].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, -7.5f), timer);
		block[5].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, -9), timer);
		block[6].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, -10.5f), timer);
		block[7].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, -12), timer);
		block[8].transform.position = Vector3.Lerp(new Vector3(4.5f, 0.75f, 5), new Vector3(4.5f, 0.75f, -1.5f), timer);
		block[9].transform.position = Vector3.Lerp(new Vector3(4.5f, 0.75f, 5), new Vector3(4.5f, 0.75f, -3), timer);
		block[10].transform.position = Vector3.Lerp(new Vector3(4.5f, 0.75f, 5), new Vector3(4.5f, 0.75f, -4.5f), timer);
		block[11].transform.position = Vector3.Lerp(new Vector3(4.5f, 0.75f, 5), new Vector3(4.5f, 0.75f, -6), timer);
		block[12].transform.position = Vector3.Lerp(new Vector3(4.5f, 0.75f, 5), new Vector3(4.5f, 0.75f, -7.5f), timer);
		block[13].transform.position = Vector3.Lerp(new Vector3(4.5f, 0.75f, 5), new Vector3(4.5f, 0.75f, -9), timer);
		block[14].transform.position = Vector3.Lerp(new Vector3(4.5f, 0.75f, 5), new Vector3(4.5f, 0.75f, -10.5f), timer);
		block[15].transform.position = Vector3.Lerp(new Vector3(4.5f, 0.75f, 5), new Vector3(4.5f, 0.75f, -12), timer);
		// The x 6 column has only two blocks, at z -1.5 and -12, one at each end.
		block[16].transform.position = Vector3.Lerp(new Vector3(6, 0.75f, 5), new Vector3(6, 0.75f, -1.5f), timer);
		block[17].transform.position = Vector3.Lerp(new Vector3(6, 0.75f, 5), new Vector3(6, 0.75f, -12), timer);
		block[18].transform.position = Vector3.Lerp(new Vector3(7.5f, 0.75f, 5), new Vector3(7.5f, 0.75f, -1.5f), timer);
		block[19].transform.position = Vector3.Lerp(new Vector3(7.5f, 0.75f, 5), new Vector3(7.5f, 0.75f, -3), timer);
		block[20].transform.position = Vector3.Lerp(new Vector3(7.5f, 0.75f, 5), new Vector3(7.5f, 0.75f, -4.5f), timer);
		block[21].transform.position = Vector3.Lerp(new Vector3(7.5f, 0.75f, 5), new Vector3(7.5f, 0.75f, -6), timer);
		block[22].transform.position = Vector3.Lerp(new Vector3(7.5f, 0.75f, 5), new Vector3(7.5f, 0.75f, -7.5f), timer);
		block[23].transform.position = Vector3.Lerp(new Vector3(7.5f, 0.75f, 5), new Vector3(7.5f, 0.75f, -9), timer);
		block[24].transform.position = Vector3.Lerp(new Vector3(7.5f, 0.75f, 5), new Vector3(7.5f, 0.75f, -10.5f), timer);
		block[25].transform.position = Vector3.Lerp(new Vector3(7.5f, 0.75f, 5), new Vector3(7.5f, 0.75f, -12), timer);
		block[26].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, -1.5f), timer);
		block[27].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, -3), timer);
		block[28].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, -4.5f), timer);
		block[29].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, -6), timer);
		block[30].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, -7.5f), timer);
		block[31].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, -9), timer);
		block[32].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, -10.5f), timer);
		block[33].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, -12), timer);
	}

	/// <summary>
	/// Snaps every object to the end of its move, so a robot or block that the clamped Lerp left
	/// short still lands exactly on target.
	/// </summary>
	public virtual void Robo3MoveEndProc()
	{
		robo1[0].transform.position = toPos;
		robo1[1].transform.position = toPos2;
		block[0].transform.position = new Vector3(0, 0.75f, -1.5f);
		block[1].transform.position = new Vector3(0, 0.75f, -3);
		block[2].transform.position = new Vector3(0, 0.75f, -4.5f);
		block[3].transform.position = new Vector3(0, 0.75f, -6);
		block[4].transform.position = new Vector3(0, 0.75f, -7.5f);
		block[5].transform.position = new Vector3(0, 0.75f, -9);
		block[6].transform.position = new Vector3(0, 0.75f, -10.5f);
		block[7].transform.position = new Vector3(0, 0.75f, -12);
		block[8].transform.position = new Vector3(4.5f, 0.75f, -1.5f);
		block[9].transform.position = new Vector3(4.5f, 0.75f, -3);
		block[10].transform.position = new Vector3(4.5f, 0.75f, -4.5f);
		block[11].transform.position = new Vector3(4.5f, 0.75f, -6);
		block[12].transform.position = new Vector3(4.5f, 0.75f, -7.5f);
		block[13].transform.position = new Vector3(4.5f, 0.75f, -9);
		block[14].transform.position = new Vector3(4.5f, 0.75f, -10.5f);
		block[15].transform.position = new Vector3(4.5f, 0.75f, -12);
		block[16].transform.position = new Vector3(6, 0.75f, -1.5f);
		block[17].transform.position = new Vector3(6, 0.75f, -12);
		block[18].transform.position = new Vector3(7.5f, 0.75f, -1.5f);
		block[19].transform.position = new Vector3(7.5f, 0.75f, -3);
		block[20].transform.position = new Vector3(7.5f, 0.75f, -4.5f);
		block[21].transform.position = new Vector3(7.5f, 0.75f, -6);
		block[22].transform.position = new Vector3(7.5f, 0.75f, -7.5f);
		block[23].transform.position = new Vector3(7.5f, 0.75f, -9);
		block[24].transform.position = new Vector3(7.5f, 0.75f, -10.5f);
		block[25].transform.position = new Vector3(7.5f, 0.75f, -12);
		block[26].transform.position = new Vector3(12, 0.75f, -1.5f);
		block[27].transform.position = new Vector3(12, 0.75f, -3);
		block[28].transform.position = new Vector3(12, 0.75f, -4.5f);
		block[29].transform.position = new Vector3(12, 0.75f, -6);
		block[30].transform.position = new Vector3(12, 0.75f, -7.5f);
		block[31].transform.position = new Vector3(12, 0.75f, -9);
		block[32].transform.position = new Vector3(12, 0.75f, -10.5f);
		block[33].transform.position = new Vector3(12, 0.75f, -12);
	}

	/// <summary>
	/// Spawns 25 robots in five columns of five at x 3, 4.5, 6, 7.5 and 9, plus 32 blocks. The
	/// blocks form two full columns of 9 at x 0 and 12 and seven pairs in between, and the slot
	/// numbers must match Robo4MoveProc and Robo4MoveEndProc.
	/// </summary>
	public virtual void Robo4DispProc()
	{
		robo1[0] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(3, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[1] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(3, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[2] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(3, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[3] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(3, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[4] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(3, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[5] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(4.5f, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[6] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(4.5f, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[7] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(4.5f, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[8] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(4.5f, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[9] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(4.5f, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[10] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(6, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[11] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(6, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[12] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(6, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[13] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(6, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[14] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(6, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[15] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(7.5f, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[16] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(7.5f, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[17] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(7.5f, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[18] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(7.5f, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[19] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(7.5f, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[20] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(9, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[21] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(9, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[22] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(9, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[23] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(9, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		robo1[24] = (GameObject) UnityEngine.Object.Instantiate(robo1Prefab, new Vector3(9, 0.75f, 5), Quaternion.Euler(270, 180, 0));
		block[0] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[1] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[2] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[3] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[4] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[5] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[6] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[7] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[8] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(0, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[9] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(1.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[10] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(1.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[11] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(3, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[12] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(3, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[13] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(4.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[14] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(4.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[15] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(6, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[16] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(6, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[17] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(7.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[18] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(7.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[19] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(9, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[20] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(9, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[21] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(10.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[22] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(10.5f, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[23] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[24] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[25] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[26] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[27] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[28] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[29] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[30] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
		block[31] = (GameObject) UnityEngine.Object.Instantiate(block1Prefab, new Vector3(12, 0.75f, 5), Quaternion.Euler(0, 0, 0));
	}

	/// <summary>
	/// Robots move to rows z -3 to -9, spaced 1.5 apart. The blocks form a closed rectangle from x
	/// 0 to 12 and z 0 to -12 around them: the two side columns, plus one block at z 0 and one at z
	/// -12 for each inner x.
	/// </summary>
	public virtual void Robo4MoveProc()
	{
		robo1[0].transform.position = Vector3.Lerp(new Vector3(3, 0.75f, 5), new Vector3(3, 0.75f, -3), timer);
		robo1[1].transform.position = Vector3.Lerp(new Vector3(3, 0.75f, 5), new Vector3(3, 0.75f, -4.5f), timer);
		robo1[2].transform.position = Vector3.Lerp(new Vector3(3, 0.75f, 5), new Vector3(3, 0.75f, -6), timer);
		robo1[3].transform.position = Vector3.Lerp(new Vector3(3, 0.75f, 5), new Vector3(3, 0.75f, -7.5f), timer);
		robo1[4].transform.position = Vector3.Lerp(new Vector3(3, 0.75f, 5), new Vector3(3, 0.75f, -9), timer);
		robo1[5].transform.position = Vector3.Lerp(new Vector3(4.5f, 0.75f, 5), new Vector3(4.5f, 0.75f, -3), timer);
		robo1[6].transform.position = Vector3.Lerp(new Vector3(4.5f, 0.75f, 5), new Vector3(4.5f, 0.75f, -4.5f), timer);
		robo1[7].transform.position = Vector3.Lerp(new Vector3(4.5f, 0.75f, 5), new Vector3(4.5f, 0.75f, -6), timer);
		robo1[8].transform.position = Vector3.Lerp(new Vector3(4.5f, 0.75f, 5), new Vector3(4.5f, 0.75f, -7.5f), timer);
		robo1[9].transform.position = Vector3.Lerp(new Vector3(4.5f, 0.75f, 5), new Vector3(4.5f, 0.75f, -9), timer);
		robo1[10].transform.position = Vector3.Lerp(new Vector3(6, 0.75f, 5), new Vector3(6, 0.75f, -3), timer);
		robo1[11].transform.position = Vector3.Lerp(new Vector3(6, 0.75f, 5), new Vector3(6, 0.75f, -4.5f), timer);
		robo1[12].transform.position = Vector3.Lerp(new Vector3(6, 0.75f, 5), new Vector3(6, 0.75f, -6), timer);
		robo1[13].transform.position = Vector3.Lerp(new Vector3(6, 0.75f, 5), new Vector3(6, 0.75f, -7.5f), timer);
		robo1[14].transform.position = Vector3.Lerp(new Vector3(6, 0.75f, 5), new Vector3(6, 0.75f, -9), timer);
		robo1[15].transform.position = Vector3.Lerp(new Vector3(7.5f, 0.75f, 5), new Vector3(7.5f, 0.75f, -3), timer);
		robo1[16].transform.position = Vector3.Lerp(new Vector3(7.5f, 0.75f, 5), new Vector3(7.5f, 0.75f, -4.5f), timer);
		robo1[17].transform.position = Vector3.Lerp(new Vector3(7.5f, 0.75f, 5), new Vector3(7.5f, 0.75f, -6), timer);
		robo1[18].transform.position = Vector3.Lerp(new Vector3(7.5f, 0.75f, 5), new Vector3(7.5f, 0.75f, -7.5f), timer);
		robo1[19].transform.position = Vector3.Lerp(new Vector3(7.5f, 0.75f, 5), new Vector3(7.5f, 0.75f, -9), timer);
		robo1[20].transform.position = Vector3.Lerp(new Vector3(9, 0.75f, 5), new Vector3(9, 0.75f, -3), timer);
		robo1[21].transform.position = Vector3.Lerp(new Vector3(9, 0.75f, 5), new Vector3(9, 0.75f, -4.5f), timer);
		robo1[22].transform.position = Vector3.Lerp(new Vector3(9, 0.75f, 5), new Vector3(9, 0.75f, -6), timer);
		robo1[23].transform.position = Vector3.Lerp(new Vector3(9, 0.75f, 5), new Vector3(9, 0.75f, -7.5f), timer);
		robo1[24].transform.position = Vector3.Lerp(new Vector3(9, 0.75f, 5), new Vector3(9, 0.75f, -9), timer);
		block[0].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, 0), timer);
		block[1].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, -1.5f), timer);
		block[2].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, -3), timer);
		block[3].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, -4.5f), timer);
		block[4].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, -6), timer);
		block[5].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, -7.5f), timer);
		block[6].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, -9), timer);
		block[7].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, -10.5f), timer);
		block[8].transform.position = Vector3.Lerp(new Vector3(0, 0.75f, 5), new Vector3(0, 0.75f, -12), timer);
		block[9].transform.position = Vector3.Lerp(new Vector3(1.5f, 0.75f, 5), new Vector3(1.5f, 0.75f, 0), timer);
		block[10].transform.position = Vector3.Lerp(new Vector3(1.5f, 0.75f, 5), new Vector3(1.5f, 0.75f, -12), timer);
		block[11].transform.position = Vector3.Lerp(new Vector3(3, 0.75f, 5), new Vector3(3, 0.75f, 0), timer);
		block[12].transform.position = Vector3.Lerp(new Vector3(3, 0.75f, 5), new Vector3(3, 0.75f, -12), timer);
		block[13].transform.position = Vector3.Lerp(new Vector3(4.5f, 0.75f, 5), new Vector3(4.5f, 0.75f, 0), timer);
		block[14].transform.position = Vector3.Lerp(new Vector3(4.5f, 0.75f, 5), new Vector3(4.5f, 0.75f, -12), timer);
		block[15].transform.position = Vector3.Lerp(new Vector3(6, 0.75f, 5), new Vector3(6, 0.75f, 0), timer);
		block[16].transform.position = Vector3.Lerp(new Vector3(6, 0.75f, 5), new Vector3(6, 0.75f, -12), timer);
		block[17].transform.position = Vector3.Lerp(new Vector3(7.5f, 0.75f, 5), new Vector3(7.5f, 0.75f, 0), timer);
		block[18].transform.position = Vector3.Lerp(new Vector3(7.5f, 0.75f, 5), new Vector3(7.5f, 0.75f, -12), timer);
		block[19].transform.position = Vector3.Lerp(new Vector3(9, 0.75f, 5), new Vector3(9, 0.75f, 0), timer);
		block[20].transform.position = Vector3.Lerp(new Vector3(9, 0.75f, 5), new Vector3(9, 0.75f, -12), timer);
		block[21].transform.position = Vector3.Lerp(new Vector3(10.5f, 0.75f, 5), new Vector3(10.5f, 0.75f, 0), timer);
		block[22].transform.position = Vector3.Lerp(new Vector3(10.5f, 0.75f, 5), new Vector3(10.5f, 0.75f, -12), timer);
		block[23].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, 0), timer);
		block[24].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, -1.5f), timer);
		block[25].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, -3), timer);
		block[26].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, -4.5f), timer);
		block[27].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, -6), timer);
		block[28].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, -7.5f), timer);
		block[29].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, -9), timer);
		block[30].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, -10.5f), timer);
		block[31].transform.position = Vector3.Lerp(new Vector3(12, 0.75f, 5), new Vector3(12, 0.75f, -12), timer);
	}

	/// <summary>
	/// Final placement of the step 210 group. It is called once FixedUpdate's timer reaches 3.
	/// </summary>
	public virtual void Robo4MoveEndProc()
	{
		robo1[0].transform.position = new Vector3(3, 0.75f, -3);
		robo1[1].transform.position = new Vector3(3, 0.75f, -4.5f);
		robo1[2].transform.position = new Vector3(3, 0.75f, -6);
		robo1[3].transform.position = new Vector3(3, 0.75f, -7.5f);
		robo1[4].transform.position = new Vector3(3, 0.75f, -9);
		robo1[5].transform.position = new Vector3(4.5f, 0.75f, -3);
		robo1[6].transform.position = new Vector3(4.5f, 0.75f, -4.5f);
		robo1[7].transform.position = new Vector3(4.5f, 0.75f, -6);
		robo1[8].transform.position = new Vector3(4.5f, 0.75f, -7.5f);
		robo1[9].transform.position = new Vector3(4.5f, 0.75f, -9);
		robo1[10].transform.position = new Vector3(6, 0.75f, -3);
		robo1[11].transform.position = new Vector3(6, 0.75f, -4.5f);
		robo1[12].transform.position = new Vector3(6, 0.75f, -6);
		robo1[13].transform.position = new Vector3(6, 0.75f, -7.5f);
		robo1[14].transform.position = new Vector3(6, 0.75f, -9);
		robo1[15].transform.position = new Vector3(7.5f, 0.75f, -3);
		robo1[16].transform.position = new Vector3(7.5f, 0.75f, -4.5f);
		robo1[17].transform.position = new Vector3(7.5f, 0.75f, -6);
		robo1[18].transform.position = new Vector3(7.5f, 0.75f, -7.5f);
		robo1[19].transform.position = new Vector3(7.5f, 0.75f, -9);
		robo1[20].transform.position = new Vector3(9, 0.75f, -3);
		robo1[21].transform.position = new Vector3(9, 0.75f, -4.5f);
		robo1[22].transform.position = new Vector3(9, 0.75f, -6);
		robo1[23].transform.position = new Vector3(9, 0.75f, -7.5f);
		robo1[24].transform.position = new Vector3(9, 0.75f, -9);
		block[0].transform.position = new Vector3(0, 0.75f, 0);
		block[1].transform.position = new Vector3(0, 0.75f, -1.5f);
		block[2].transform.position = new Vector3(0, 0.75f, -3);
		block[3].transform.position = new Vector3(0, 0.75f, -4.5f);
		block[4].transform.position = new Vector3(0, 0.75f, -6);
		block[5].transform.position = new Vector3(0, 0.75f, -7.5f);
		block[6].transform.position = new Vector3(0, 0.75f, -9);
		block[7].transform.position = new Vector3(0, 0.75f, -10.5f);
		block[8].transform.position = new Vector3(0, 0.75f, -12);
		block[9].transform.position = new Vector3(1.5f, 0.75f, 0);
		block[10].transform.position = new Vector3(1.5f, 0.75f, -12);
		block[11].transform.position = new Vector3(3, 0.75f, 0);
		block[12].transform.position = new Vector3(3, 0.75f, -12);
		block[13].transform.position = new Vector3(4.5f, 0.75f, 0);
		block[14].transform.position = new Vector3(4.5f, 0.75f, -12);
		block[15].transform.position = new Vector3(6, 0.75f, 0);
		block[16].transform.position = new Vector3(6, 0.75f, -12);
		block[17].transform.position = new Vector3(7.5f, 0.75f, 0);
		block[18].transform.position = new Vector3(7.5f, 0.75f, -12);
		block[19].transform.position = new Vector3(9, 0.75f, 0);
		block[20].transform.position = new Vector3(9, 0.75f, -12);
		block[21].transform.position = new Vector3(10.5f, 0.75f, 0);
		block[22].transform.position = new Vector3(10.5f, 0.75f, -12);
		block[23].transform.position = new Vector3(12, 0.75f, 0);
		block[24].transform.position = new Vector3(12, 0.75f, -1.5f);
		block[25].transform.position = new Vector3(12, 0.75f, -3);
		block[26].transform.position = new Vector3(12, 0.75f, -4.5f);
		block[27].transform.position = new Vector3(12, 0.75f, -6);
		block[28].transform.position = new Vector3(12, 0.75f, -7.5f);
		block[29].transform.position = new Vector3(12, 0.75f, -9);
		block[30].transform.position = new Vector3(12, 0.75f, -10.5f);
		block[31].transform.position = new Vector3(12, 0.75f, -12);
	}
}
