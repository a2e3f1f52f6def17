/*
 * Drives the player's launcher in a Unity scene. Each frame Update reads mouse press, drag and
 * release and turns them into aim, launch power and shots. A press raycast decides what the drag
 * does: on the launcher, a horizontal drag turns it and a downward drag sets power from 0 to 30 in
 * StaticVar.initialVelocity; on the slide bar, the drag moves it along x. On release with power
 * above zero a bomb is spawned, mostly from the PathologicalGames "Bomb" pool, and pushed along
 * the aim. The mode is chosen from StaticVar item flags and the playStatus string, and other
 * objects arm, disarm or lock the launcher through the public methods.
 */
using UnityEngine;
using System;
using PathologicalGames;

[Serializable]
public class Catapalt : MonoBehaviour {

	/// <summary>
	/// Shot prefabs picked by StaticVar.bombType 1 to 7 on release; any other value falls back to
	/// bomb1Prefab. Tutorial and rapid-fire shots always use bomb1Prefab.
	/// </summary>
	public GameObject bomb1Prefab;
	public GameObject bomb2Prefab;
	public GameObject bomb3Prefab;
	public GameObject bomb4Prefab;
	public GameObject bomb5Prefab;
    public GameObject bomb6Prefab;
    public GameObject bomb7Prefab;
	/// <summary>
	/// Spawned at the clicked world point by PinPointBombProc, not at the launcher.
	/// </summary>
	public GameObject pinPointBombPrefab;
	/// <summary>
	/// Used only for last-boss-attack shots, created with Instantiate instead of taken from the
	/// pool.
	/// </summary>
	public GameObject generalBombPrefab;
	/// <summary>
	/// Instantiated twice per launch, once at each fin bone.
	/// </summary>
	public GameObject smokeEffectPrefab;
	/// <summary>
	/// laserSightPrefab holds the LineRenderer aim line that is rebuilt whenever the aim changes;
	/// laserSightPartsPrefab is the model attached to the armature when the sight is equipped.
	/// </summary>
	public GameObject laserSightPrefab;
	public GameObject laserSightPartsPrefab;
	
	/// <summary>
	/// Yaw in degrees derived from horizontal drag by SetMovexProc, within roughly -52 to 52.
	/// </summary>
	private float moveX;
	/// <summary>
	/// Horizontal pixels dragged since the press. For turning, SetMovexProc clamps and scales it in
	/// place; for sliding, it is scaled by 0.03 into world units.
	/// </summary>
	private float screenMoveX;
	/// <summary>
	/// Launcher x at the moment the slide bar was pressed. Slide positions are offsets from it, and
	/// release compares against it to detect a tap.
	/// </summary>
	private float originX;
	/// <summary>
	/// Pixels dragged downward since the press, clamped to 0..30 and used as launch power.
	/// </summary>
	private float moveY;
	/// <summary>
	/// Last power value sent to the power meter. It is reset to 0 on every press, so the meter is
	/// messaged only when power changes.
	/// </summary>
	private float moveYbackUp;
	/// <summary>
	/// Screen position of the press; every drag is measured from it rather than from the previous
	/// frame.
	/// </summary>
	private Vector3 clickScreenPoint;
	/// <summary>
	/// Target of a pin-point bomb, fixed at height 6 and kept from press to release.
	/// </summary>
	private Vector3 worldPoint;
	private Vector3 dragScreenPoint;
	/// <summary>
	/// Previous drag position; a change clears laserSightOn so the aim line is rebuilt.
	/// </summary>
	private Vector3 dragScreenPointOld;
	private GameObject bomb;
	/// <summary>
	/// Transform of the last pooled bomb; OnBombSwitch forwards to it.
	/// </summary>
	private Transform bombTransform;
	private GameObject pinPointBomb;
	private Vector3 direction;
	private GameObject borderObject;
	/// <summary>
	/// Copy of StaticVar.playCount. When the global changes, Update snaps the launcher back to its
	/// rest pose.
	/// </summary>
	private int playCountBackUp;
	/// <summary>
	/// Loop index shared by the dice-notification loops.
	/// </summary>
	private int i;
	private bool hitOn;
	private bool clickCheckOk;
	
	private PlayModeController playController;
	private SoundEffectController soundEffectController;
    private MissionController missionController;
	private GameObject energyObject;
	private Ray ray;
	private RaycastHit hit;
	private RaycastHit laserSightHit;
	/// <summary>
	/// True while the current press began on the launcher's own collider; it gates aiming and
	/// firing.
	/// </summary>
	private bool touchCatapaltOn;
	/// <summary>
	/// True while the current press began on an object tagged SlideBar; it gates horizontal
	/// sliding.
	/// </summary>
	private bool touchSlideBarOn;
	private GameObject powerMeterObject;
	private int fireBombType;
	/// <summary>
	/// Set by a slide-bar tap to ease the launcher back to catapaltOriginPos in play modes.
	/// tCatapaltMoveOn does the same in the tutorial and also notifies the TutorialController when
	/// done.
	/// </summary>
	private bool catapaltMoveOn;
	private bool tCatapaltMoveOn;
	/// <summary>
	/// Rest position used by resets and return moves; Start fixes it at (6, 0.8, -17).
	/// </summary>
	private Vector3 catapaltOriginPos;
	/// <summary>
	/// Shared by the return-to-rest ease and the help sweep animation; each resets it to 0 when it
	/// starts.
	/// </summary>
	private float timer;
	
	private GameObject msgReady;
	private UISprite msgReadySprite;
	
	private Transform rightFin;
	private Transform leftFin;
	private Transform armatureRoot;
	private GameObject rightSmokeEffect;
	private GameObject leftSmokeEffect;
	private GameObject[] diceBlock;
	
	private GameObject laserSight;
	/// <summary>
	/// False means the aim line is stale. LaserSightProc and the help animation rebuild the line
	/// only while this is false, then set it true.
	/// </summary>
	private bool laserSightOn;
	private LineRenderer laserSightRenderer;
	private Vector3 laserSightEndPos;
	private float laserDistance;
	private GameObject laserSightParts;
	
	/// <summary>
	/// Seconds since the last rapid-fire shot.
	/// </summary>
	private float fireTimer;
	
	//Tutorial
	private bool setPowerOn;
	/// <summary>
	/// Tutorial locks set by TutorialController messages. lockTurnOn freezes yaw but still lets
	/// power be set, lockCatapalt ignores presses on the launcher, and lockSlideBar ignores presses
	/// on the slide bar.
	/// </summary>
	private bool lockTurnOn;
	private bool lockCatapalt;
	private bool lockSlideBar;
	/// <summary>
	/// One-shot flags so each tutorial step (turn, slide, power) is reported to the
	/// TutorialController once per arming; SetCatapaltShotOnByT clears them.
	/// </summary>
	private bool turnCatapaltOn;
	private bool moveCatapaltOn;
	/// <summary>
	/// Mission only: true when the mission armed the launcher with the bomb menu, which also makes
	/// each shot end the turn.
	/// </summary>
	private bool bombMenuUseOn;
	
	/// <summary>
	/// Help sweep state: helpLaserSightOn keeps the aim line drawn, and the three anime flags run
	/// the sweep phases in order.
	/// </summary>
	private bool helpLaserSightOn;
	private bool helpAnime1On;
	private bool helpAnime2On;
	private bool helpAnime3On;


	/// <summary>
	/// Caches scene objects by name, tag and armature path. Each named object must exist when the
	/// launcher wakes, since the results are used later without checks.
	/// </summary>
	public virtual void Awake()
	{
		playController = GameObject.Find("GameController").GetComponent(typeof(PlayModeController)) as PlayModeController;
		soundEffectController = GameObject.Find("SoundEffectController").GetComponent(typeof(SoundEffectController)) as SoundEffectController;
        missionController = GameObject.Find("MissionController").GetComponent(typeof(MissionController)) as MissionController;
		borderObject = GameObject.FindWithTag("Border");
		energyObject = GameObject.Find("Energy");
		powerMeterObject = GameObject.Find("PowerMeter");
		rightFin = transform.Find("Armature/Root/RightFin");
		leftFin = transform.Find("Armature/Root/LeftFin");
		armatureRoot = transform.Find("Armature/Root");
		msgReady = GameObject.Find("MsgReady");
		msgReadySprite = msgReady.GetComponent("UISprite") as UISprite;
	}

	/// <summary>
	/// Arms the launcher for the first shot and clears input and help state. It runs after Awake,
	/// so the cached objects are available.
	/// </summary>
	public virtual void Start()
	{
		// Syncs with the current play count so Update does not reset the pose on the first frame.
		playCountBackUp = StaticVar.playCount;
		StaticVar.catapaltShotOn = true;
		StaticVar.initialVelocity = 0;
		
		touchCatapaltOn = false;
		catapaltMoveOn = false;
		tCatapaltMoveOn = false;
		laserSightOn = false;
	
		helpLaserSightOn = false;
		helpAnime1On = false;
		helpAnime2On = false;
		helpAnime3On = false;
		
		catapaltOriginPos = new Vector3(6f, 0.8f, -17f);
		msgReadySprite.enabled = true;
		
		// Expert mode never shows the sight model. Otherwise the model is attached only when
		// StaticVar.laserSight is 2, parented to the armature root so it turns with the launcher.
		if(StaticVar.expertOn)
		{
			if(laserSightParts != null)
			{
				Destroy(laserSightParts);
			}
		}
		else
		{
			if(StaticVar.laserSight == 2)
			{
				laserSightParts = Instantiate(laserSightPartsPrefab) as GameObject;
				laserSightParts.transform.parent = armatureRoot.transform;
				laserSightParts.transform.localPosition = new Vector3(-1.55f, 0f, -1.5f);
				laserSightParts.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
				laserSightParts.transform.localScale = new Vector3(0.4f, 1.6f, 0.3f);

			}
			else
			{
				if(laserSightParts != null)
				{
					Destroy(laserSightParts);
				}
			}
		}
		
		setPowerOn = false;
		lockTurnOn = false;
		lockCatapalt = false;
		lockSlideBar = false;
		turnCatapaltOn = false;
		moveCatapaltOn = false;
	}

	/// <summary>
	/// Per-frame dispatcher. Item modes take priority in the order pin-point, rapid-fire, then
	/// normal play. The tutorial, mission and help-sweep blocks below run on their own conditions
	/// in the same frame.
	/// </summary>
	public virtual void Update()
	{
		// A new round has started elsewhere, so restore the rest pose once and remember the new
		// count.
		if(StaticVar.playCount != playCountBackUp)
		{
			transform.position = catapaltOriginPos;
			transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			playCountBackUp = StaticVar.playCount;
		}
		
		if(StaticVar.useItemPinPointBomb)
		{
			PinPointBombProc();
		}
		else if(StaticVar.useItemRapidFireBomb)
		{
			RapidFireBombProc();
		}
		else
		{
			// Normal play acts only while the launcher is armed. Firing clears catapaltShotOn
			// until SetCatapaltShotOn is received.
			if(StaticVar.catapaltShotOn == true)
			{
			//マウスボタンを押したとき
				if(StaticVar.playStatus == "Play" && Input.GetMouseButtonDown(0))
				{
					// Casts a 20-unit ray from the camera through the cursor. The press records
					// clickScreenPoint even if nothing is hit, so drags still measure from it.
					ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
					if(Physics.Raycast(ray, out hit, 20f))
					{
						// Pressing the launcher itself moves status to Fire and hides the bomb
						// menu while aiming.
						if(hit.collider == transform.gameObject.GetComponent(typeof(Collider)))
						{
							StaticVar.playStatus = "Fire";
							touchCatapaltOn = true;
							touchSlideBarOn = false;
							GameObject.FindWithTag("BombMenu").SendMessage("NoDispBombMenu", SendMessageOptions.DontRequireReceiver);
						}
						else
						{
							touchCatapaltOn = false;
							// A press on the slide bar starts a slide from the current x.
							if(hit.transform.gameObject.tag == "SlideBar")
							{
								touchSlideBarOn = true;
								originX = transform.position.x;
							}
							else
							{
								touchSlideBarOn = false;
							}
						}
					}
					clickScreenPoint = Input.mousePosition;
					moveYbackUp = 0;
				}
				
				// Status may be Play or Fire here, so slide-bar drags, which leave status at Play,
				// are handled too.
				if(StaticVar.playStatus == "Play" || StaticVar.playStatus == "Fire")
				{
				//クリックしてなぞるとき
					if(Input.GetMouseButton(0))
					{
						if(touchCatapaltOn == true)
						{
							dragScreenPoint = Input.mousePosition;
							screenMoveX = dragScreenPoint.x - clickScreenPoint.x;
						
							// SetMovexProc clamps and scales the horizontal drag into a yaw, which
							// is applied as an absolute world rotation.
							SetMovexProc();
							transform.rotation = Quaternion.Euler(0f, moveX, 0f);
						
							// Power is the downward drag in pixels. Example: press at y=400 and
							// drag to y=380 gives 20; drag to y=350 gives 50, clamped to 30;
							// dragging upward gives a negative value, clamped to 0.
							moveY = clickScreenPoint.y - dragScreenPoint.y;
							if(moveY > 30)
							{
								moveY = 30;
								StaticVar.initialVelocity = 30;
							}
							else if(moveY < 0)
							{
								moveY = 0;
								StaticVar.initialVelocity = 0;
							}
							else
							{
								StaticVar.initialVelocity = (int)moveY;
							}

							// The power meter reads the value itself, so it is messaged only on a
							// change.
							if(moveY != moveYbackUp)
							{
								moveYbackUp = moveY;
								powerMeterObject.SendMessage("SetPower", SendMessageOptions.DontRequireReceiver);
							}
							
							
							
							// Any cursor movement invalidates the aim line, so LaserSightProc
							// redraws it.
							if(dragScreenPointOld != dragScreenPoint)
							{
								dragScreenPointOld = dragScreenPoint;
								laserSightOn = false;
							}
						}
						
						if(touchSlideBarOn == true)
						{
							dragScreenPoint = Input.mousePosition;
							// Slides at 0.03 world units per pixel from the press x. Example: with
							// originX 6, a drag of +100 px gives 9, clamped to 8.5; a drag of -100
							// px gives 3, clamped to 3.5.
							screenMoveX = dragScreenPoint.x - clickScreenPoint.x;
							screenMoveX *= 0.03f;
							
							float wx = originX + screenMoveX;
							Vector3 w = transform.position;
							
							w.x = wx;
							transform.position = w;
						
							if(transform.position.x > 8.5f)
							{
								float wx4 = 8.5f;
								Vector3 w3 = transform.position;
								w3.x = wx4;
								transform.position = w3;
						
							}
							else if(transform.position.x < 3.5f)
							{
								float wx6 = 3.5f;
								Vector3 w4 = transform.position;
								w4.x = wx6;
								transform.position = w4;
						
							}
						}
					}
				
					if(StaticVar.playStatus == "Play" || StaticVar.playStatus == "Fire")
					{
					//クリックを離したとき
						if(Input.GetMouseButtonUp(0))
						{
							if(touchCatapaltOn == true)
							{
								// A release with power zero cancels the shot. Any positive power
								// below 10 is raised to 10, so a launch always uses 10..30.
								if(StaticVar.initialVelocity > 0)
								{
									if(StaticVar.initialVelocity < 10)
									{
										StaticVar.initialVelocity = 10;
									}
						
									if(StaticVar.lastBossAttackOn)
									{
										StaticVar.bombType = 1;									//自動のときはクリックできないので、ここで設定する
										bomb = (GameObject)Instantiate(generalBombPrefab, transform.position, transform.rotation);
									}
									else
									{
										// bombType 5 also marks the one-time trial as used by
										// moving TrialBomb5 from 1 to 2 and saving it to
										// PlayerPrefs.
										switch(StaticVar.bombType)
										{
										case 1:
											bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb1Prefab, transform.position, transform.rotation);
											break;
											
										case 2:
											bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb2Prefab, transform.position, transform.rotation);
											break;
											
										case 3:
											bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb3Prefab, transform.position, transform.rotation);
											break;
											
										case 4:
											bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb4Prefab, transform.position, transform.rotation);
											break;
										
										case 5:
											bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb5Prefab, transform.position, transform.rotation);
											if(StaticVar.trialBomb5 == 1)
											{
												StaticVar.trialBomb5 = 2;
												PlayerPrefs.SetInt("TrialBomb5", StaticVar.trialBomb5);
												PlayerPrefs.Save();
											}
											break;
                                            case 6:
                                                bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb6Prefab, transform.position, transform.rotation);
                                                break;

                                            case 7:
                                                bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb7Prefab, transform.position, transform.rotation);
                                                break;
                                            default:
											bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb1Prefab, transform.position, transform.rotation);
											break;
										}
									}	
										
									soundEffectController.PlaySoundEffect(2);	//発射音
									
									((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("fire", 0.5f);
									
									leftSmokeEffect = (GameObject)Instantiate(smokeEffectPrefab, leftFin.transform.position, Quaternion.Euler(0, 0, 0));
									rightSmokeEffect = (GameObject)Instantiate(smokeEffectPrefab, rightFin.transform.position, Quaternion.Euler(0, 0, 0));
									
									// Disarms until another object calls SetCatapaltShotOn, and
									// counts the shot for shotCount and the achievement counter.
									StaticVar.catapaltShotOn = false;
									msgReadySprite.enabled = false;
									StaticVar.shotCount++;
									touchCatapaltOn = false;
									StaticVar.achievBombFireCount++;
									
									if(StaticVar.expertOn)
									{
										
									}
									else
									{
										// Outside expert mode, each shot decrements slot 2 of
										// adventRoboCount.
										StaticVar.adventRoboCount[2] = StaticVar.adventRoboCount[2] - 1;
									}
									
									playController.SetShotOn();
									
									// Every DiceBlock in the scene is told a shot was fired. The
									// search runs on each shot, so newly spawned dice are
									// included.
									diceBlock = GameObject.FindGameObjectsWithTag("DiceBlock");
									for(i=0; i<diceBlock.Length; i++)
									{									//サイコロが発射を記録
										diceBlock[i].SendMessage("CatapaltShotOn", SendMessageOptions.DontRequireReceiver);
									}
									
									// Energy is charged per shot unless in the last-boss attack or
									// with the infinite-energy item; the energy display is then
									// refreshed and its animation stopped.
									if(!StaticVar.lastBossAttackOn)
									{
										if(StaticVar.useItemInfiniteEnergy)
										{
										}
										else
										{
											StaticVar.energy -= StaticVar.bombEnergy;
											energyObject.SendMessage("SetEnergy", SendMessageOptions.DontRequireReceiver);
											energyObject.SendMessage("StopEnergyAnimation", SendMessageOptions.DontRequireReceiver);
										}
									}
									
									borderObject.SendMessage("OffWall", SendMessageOptions.DontRequireReceiver);

									// Launch applies a fixed torque around x, then sets velocity
									// along the launcher's forward axis. Full power 30 gives speed
									// 36; bombs 2 and 3 use factor 0.4 instead, so power 30 gives
									// 12.
									if(StaticVar.lastBossAttackOn)
									{
										((Rigidbody)bomb.gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.right * 100f);
										direction = transform.forward;
										((Rigidbody)bomb.gameObject.GetComponent(typeof(Rigidbody))).velocity = direction * StaticVar.initialVelocity * 1.2f;
									}
									else
									{
										if(StaticVar.bombType == 2 || StaticVar.bombType == 3)
										{
											//Bによるさらなる分裂
											((Rigidbody)bombTransform.gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.right * 100f);
											direction = transform.forward;
											((Rigidbody)bombTransform.gameObject.GetComponent(typeof(Rigidbody))).velocity = direction * StaticVar.initialVelocity * 0.4f;
										}
										else
										{
											((Rigidbody)bombTransform.gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.right * 100f);
											direction = transform.forward;
											((Rigidbody)bombTransform.gameObject.GetComponent(typeof(Rigidbody))).velocity = direction * StaticVar.initialVelocity * 1.2f;
										}
									}
									
									StaticVar.chainCount = 0;	//爆弾発射ごとのチェイン加算カウントはここでリセット
									
									// Power is cleared after launch, so the next aim starts from
									// zero and LaserSightProc drops the line.
									StaticVar.initialVelocity = 0;
									
									if(laserSight != null)
									{
										Destroy(laserSight);
									}
								}
								else
								{
									// A zero-power release returns status to Play and shows the
									// bomb menu again, leaving the launcher armed.
									StaticVar.playStatus = "Play";
									touchCatapaltOn = false;
									GameObject.FindWithTag("BombMenu").SendMessage("DispBombMenu", SendMessageOptions.DontRequireReceiver);
								}
							}
						
							if(touchSlideBarOn == true)
							{
								// Slide-bar tap: if the release x equals the press x (no net
								// slide) and the launcher is away from its rest x, start easing it
								// back.
								if(originX == transform.position.x)
								{
									if(catapaltOriginPos.x != transform.position.x)
									{
										catapaltMoveOn = true;
										timer = 0;
									}
								}
							}
						}
						else
						{
							// On every frame without a release, refresh the aim line unless in
							// expert mode.
							if(!StaticVar.expertOn)
							{
								LaserSightProc();
							}
						}
					
						if(catapaltMoveOn == true)
						{
							// Eases toward the rest position. The timer grows by twice the frame
							// time, so the move takes about half a second; Lerp clamps t, so once
							// timer passes 1 the launcher sits exactly at rest.
							timer += Time.deltaTime * 2f;
							transform.position = Vector3.Lerp(transform.position, catapaltOriginPos, timer);
							if(timer > 1)
							{
								catapaltMoveOn = false;
							}
						}
					}
				}
			}
		}
	
		// Tutorial and mission input run in their own methods, keyed by the status string.
		if(StaticVar.playStatus == "TPlay" || StaticVar.playStatus == "TFire")
		{
			TutorialProc();
		}
		
		if(StaticVar.playStatus == "MPlay")
		{
			MissionProc();
		}
		
		// While the help demonstration is active, the aim line is rebuilt on every frame it is
		// stale, regardless of power and mode.
		if(helpLaserSightOn == true)
		{
			if(laserSightOn == false)
			{
				if(laserSight != null)
				{
					Destroy(laserSight);
				}
				
				laserSight = (GameObject)Instantiate(laserSightPrefab, transform.position, Quaternion.identity);
				laserSightRenderer = (LineRenderer)laserSight.GetComponent(typeof(LineRenderer));
               
				// The aim line's length comes from a 30-unit forward raycast from the launcher.
				if(Physics.Raycast(transform.position, transform.forward, out laserSightHit, 30f))
                {
					laserDistance = Vector3.Distance(transform.position, laserSightHit.transform.position);
				}
				else
				{
					laserDistance = 0;
				}
                
				laserSightRenderer.SetPosition (0, transform.position);              
				laserSightEndPos = transform.position + transform.forward * laserSightHit.distance;
               	laserSightRenderer.SetPosition (1, laserSightEndPos);
				
				laserSightOn = true;
			}
			
			// Phase 1 turns from 0 to -52 degrees over one second. Each frame clears laserSightOn
			// so the line follows the turn.
			if(helpAnime1On == true)
			{
				timer += Time.deltaTime;
				
				Quaternion ws2 = Quaternion.Lerp(Quaternion.Euler(0f, 0f, 0f), Quaternion.Euler(0f, -52f, 0f), timer);
				transform.localRotation = ws2;
				
				laserSightOn = false;
				
				if(timer > 1f)
				{
					helpAnime1On = false;
					timer = 0f;
					helpAnime2On = true;
				}
			}
			
			if(helpAnime2On == true)
			{
				// Phase 2 sweeps from -52 to 52 degrees at half speed, taking two seconds.
				timer += Time.deltaTime * 0.5f;
				
				Quaternion ws4 = Quaternion.Lerp(Quaternion.Euler(0f, -52f, 0f), Quaternion.Euler(0f, 52f, 0f), timer);
				transform.localRotation = ws4;
				
				laserSightOn = false;
				
				if(timer > 1f)
				{
					helpAnime2On = false;
					timer = 0f;
					helpAnime3On = true;
				}
			}
			
			// Phase 3 returns to 0 over one second. It then ends the help, removes the line and
			// asks MessageController to show the help message.
			if(helpAnime3On == true)
			{
				timer += Time.deltaTime;
				
				Quaternion ws6 = Quaternion.Lerp(Quaternion.Euler(0f, 52f, 0f), Quaternion.Euler(0f, 0f, 0f), timer);
				transform.localRotation = ws6;
				
				laserSightOn = false;
				
				if(timer > 1f)
				{
					helpAnime3On = false;
					helpLaserSightOn = false;
					transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
					
					if(laserSight != null)
					{
						Destroy(laserSight);
					}
					
					GameObject.Find("MessageController").SendMessage("DispHelpLaserSightMessage", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	
	/// <summary>
	/// Pin-point item: a press selects a target point on the field, and the release drops one bomb
	/// there and spends one item. The launcher does not move in this mode.
	/// </summary>
	public virtual void PinPointBombProc()
	{
		//ピンポイント爆弾処理
		
		if(StaticVar.playStatus == "Play" && Input.GetMouseButtonDown(0))
		{
			clickScreenPoint = Input.mousePosition;
			
			// The click is mapped to world space and lifted to height 6. The press counts only
			// inside the field rectangle x -0.5..12.5, z -14..0.5 and with at least one item left.
			worldPoint = Camera.main.ScreenToWorldPoint(clickScreenPoint);
			worldPoint.y = 6.0f;
			if(worldPoint.x >= -0.5f && worldPoint.x <= 12.5f && worldPoint.z >= -14f && worldPoint.z <= 0.5f)
			{
				if(StaticVar.itemPinPointBomb > 0)
				{
					StaticVar.playStatus = "Fire";
				}
			}
		}
	
		// Release after a valid press returns status to Play, so each press-release pair fires
		// once.
		if(StaticVar.playStatus == "Fire" && Input.GetMouseButtonUp(0))
		{
			StaticVar.playStatus = "Play";
			
			StaticVar.itemPinPointBomb--;
			GameObject.Find("MessageController").SendMessage("UpdatePinPointBombNumber", SendMessageOptions.DontRequireReceiver);
			
			// The bomb is dropped with 90 degrees of pitch around x.
			pinPointBomb = (GameObject)Instantiate(pinPointBombPrefab, worldPoint, Quaternion.Euler(90f, 0f, 0f));
			soundEffectController.PlaySoundEffect(2);	//発射音
			
			StaticVar.shotCount++;
			playController.SetShotOn();
			
			diceBlock = GameObject.FindGameObjectsWithTag("DiceBlock");
			for(i=0; i<diceBlock.Length; i++)
			{									//サイコロが発射を記録
				diceBlock[i].SendMessage("CatapaltShotOn", SendMessageOptions.DontRequireReceiver);
			}
			
			// When the last item is used, item mode ends, the zero count is saved and the
			// controllers switch back.
			if(StaticVar.itemPinPointBomb <= 0)
			{
				StaticVar.useItemPinPointBomb = false;
				PlayerPrefs.SetInt("ItemPinPointBomb", StaticVar.itemPinPointBomb);
				PlayerPrefs.Save();
				
				GameObject.Find("MessageController").SendMessage("EndPinPointBomb", SendMessageOptions.DontRequireReceiver);
				playController.EmptyPinPointBombProc();
			}
		}
	}
	
	/// <summary>
	/// Rapid-fire item: while status is Fire (after a press on the launcher), a full-power bomb1
	/// shot leaves every 0.3 s along the current aim. Dragging turns and slides the launcher as in
	/// normal play, and any release returns to Play. No energy is charged and catapaltShotOn is not
	/// checked here.
	/// </summary>
	public virtual void RapidFireBombProc()
	{
		//速射砲処理
				
		if(StaticVar.playStatus == "Fire")
		{
			fireTimer += Time.deltaTime;
			// Fires at most one shot per frame. The timer resets to 0, so time past 0.3 s is
			// dropped.
			if(fireTimer > 0.3f)
			{
				fireTimer = 0;
				// Power is fixed at 30, so each shot leaves at speed 36.
				StaticVar.initialVelocity = 30;
				
				bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb1Prefab, transform.position, transform.rotation);
					
				soundEffectController.PlaySoundEffect(2);	//発射音
				
				((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("fire", 0.5f);
				
				leftSmokeEffect = (GameObject)Instantiate(smokeEffectPrefab, leftFin.transform.position, Quaternion.Euler(0, 0, 0));
				rightSmokeEffect = (GameObject)Instantiate(smokeEffectPrefab, rightFin.transform.position, Quaternion.Euler(0, 0, 0));
				
				StaticVar.shotCount++;
				
				playController.SetShotOn();
				
				diceBlock = GameObject.FindGameObjectsWithTag("DiceBlock");
				for(i=0; i<diceBlock.Length; i++)
				{									//サイコロが発射を記録
					diceBlock[i].SendMessage("CatapaltShotOn", SendMessageOptions.DontRequireReceiver);
				}
				
				borderObject.SendMessage("OffWall", SendMessageOptions.DontRequireReceiver);

				((Rigidbody)bombTransform.gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.right * 100f);
				
				direction = transform.forward;
				((Rigidbody)bombTransform.gameObject.GetComponent(typeof(Rigidbody))).velocity = direction * StaticVar.initialVelocity * 1.2f;
			}
		}
		
		
		if(StaticVar.playStatus == "Play" && Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit, 20f))
			{
				if(hit.collider == transform.gameObject.GetComponent(typeof(Collider)))
				{
					StaticVar.playStatus = "Fire";
					touchCatapaltOn = true;
					touchSlideBarOn = false;
				}
				else
				{
					touchCatapaltOn = false;
					if(hit.transform.gameObject.tag == "SlideBar")
					{
						touchSlideBarOn = true;
						originX = transform.position.x;
					}
					else
					{
						touchSlideBarOn = false;
					}
				}
			}
			clickScreenPoint = Input.mousePosition;
			moveYbackUp = 0;
		}
				
		if(StaticVar.playStatus == "Play" || StaticVar.playStatus == "Fire")
		{
			//クリックしてなぞるとき
			if(Input.GetMouseButton(0))
			{
				if(touchCatapaltOn == true)
				{
					dragScreenPoint = Input.mousePosition;
					screenMoveX = dragScreenPoint.x - clickScreenPoint.x;
					
					SetMovexProc();
					transform.rotation = Quaternion.Euler(0f, moveX, 0f);
					
					moveY = clickScreenPoint.y - dragScreenPoint.y;
				}
						
				if(touchSlideBarOn == true)
				{
					dragScreenPoint = Input.mousePosition;
					screenMoveX = dragScreenPoint.x - clickScreenPoint.x;
					screenMoveX *= 0.03f;
					
					float wx = originX + screenMoveX;
					Vector3 w = transform.position;
					
					w.x = wx;
					transform.position = w;
					
					if(transform.position.x > 8.5f)
					{
						float wx4 = 8.5f;
						Vector3 w3 = transform.position;
						w3.x = wx4;
						transform.position = w3;
						
					}
					else if(transform.position.x < 3.5f)
					{
						float wx6 = 3.5f;
						Vector3 w4 = transform.position;
						w4.x = wx6;
						transform.position = w4;
						
					}
				}
			}
		
			if(StaticVar.playStatus == "Play" || StaticVar.playStatus == "Fire")
			{
				//クリックを離したとき
				if(Input.GetMouseButtonUp(0))
				{
					// Any release stops the stream of shots.
					StaticVar.playStatus = "Play";
					
					if(touchSlideBarOn == true)
					{
						if(originX == transform.position.x)
						{
							if(catapaltOriginPos.x != transform.position.x)
							{
								catapaltMoveOn = true;
								timer = 0;
							}
						}
					}
				}
					
				if(catapaltMoveOn == true)
				{
					timer += Time.deltaTime * 2f;
					transform.position = Vector3.Lerp(transform.position, catapaltOriginPos, timer);
					if(timer > 1)
					{
						catapaltMoveOn = false;
					}
				}
				
			}
		}
	}
	
	/// <summary>
	/// Turns screenMoveX into the yaw moveX according to StaticVar.catapaltSpeed. Each speed clamps
	/// the drag to a pixel limit and scales it so the limit gives about 52 degrees: speed 1 is 180
	/// × 0.288 = 51.84, speed 2 is 160 × 0.325 = 52, speed 4 is 120 × 0.433 = 51.96, and speed 5 is
	/// 100 × 0.52 = 52. Any other value, including 3, gives 140 × 0.37 = 51.8. Higher speeds reach
	/// the limit with less drag, and screenMoveX is overwritten with the clamped value.
	/// </summary>
	public virtual void SetMovexProc()
	{
		int w = StaticVar.catapaltSpeed;
		switch(w)
		{
		case 1:
			
			if(screenMoveX > 180)
			{
				screenMoveX = 180;
			}
			else if(screenMoveX < -180)
			{
				screenMoveX = -180;
			}
	
			moveX = screenMoveX * 0.288f;		
			break;
	
		case 2:
			if(screenMoveX > 160)
			{
				screenMoveX = 160;
			}
			else if(screenMoveX < -160)
			{
				screenMoveX = -160;
			}
	
			moveX = screenMoveX * 0.325f;		
			break;
	
		case 4:
			if(screenMoveX > 120)
			{
				screenMoveX = 120;
			}
			else if(screenMoveX < -120)
			{
				screenMoveX = -120;
			}
	
			moveX = screenMoveX * 0.433f;		
			break;

		case 5:
			if(screenMoveX > 100)
			{
				screenMoveX = 100;
			}
			else if(screenMoveX < -100)
			{
				screenMoveX = -100;
			}
	
			moveX = screenMoveX * 0.52f;		
			break;

		default:
			if(screenMoveX > 140)
			{
				screenMoveX = 140;
			}
			else if(screenMoveX < -140)
			{
				screenMoveX = -140;
			}
	
			moveX = screenMoveX * 0.37f;		
			break;
		}
		
		if(StaticVar.turnCatapalt == 1)	//カタパルト操作向き変更
		{
			moveX *= -1;
		}
	}
	
	/// <summary>
	/// Received by message and passed on to the last pooled bomb. bombTransform must have been set
	/// by an earlier pooled shot.
	/// </summary>
	public virtual void OnBombSwitch()
	{
		if(bombTransform.gameObject != null)
		{
			bombTransform.gameObject.SendMessage("OnBombSwitch", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	//Play
	public virtual void SetCatapaltShotOn()
	{
		// Re-arms normal play. Status stays FadeIn if a fade is running; otherwise it goes to
		// Play.
		StaticVar.catapaltShotOn = true;
		
		if(StaticVar.playStatus != "FadeIn")
		{
			StaticVar.playStatus = "Play";
		}
		
		msgReadySprite.enabled = true;
		
		if(StaticVar.useItemInfiniteEnergy)
		{
		}
		else
		{
			energyObject.SendMessage("StartEnergyAnimation", SendMessageOptions.DontRequireReceiver);
		}
		
		// The bomb menu is shown only if the button is not held, so it does not appear during a
		// drag in progress.
		if(!Input.GetMouseButton(0))
		{
			GameObject.FindWithTag("BombMenu").SendMessage("DispBombMenu", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Re-arms for rapid fire: status goes to Play, the pin-point style bomb menu is shown, and the
	/// chain count is cleared because rapid shots skip the per-shot reset.
	/// </summary>
	public virtual void SetCatapaltRapidShotOn()
	{
		StaticVar.playStatus = "Play";
		msgReadySprite.enabled = true;
		GameObject.FindWithTag("BombMenu").SendMessage("PinPointBombMenu", SendMessageOptions.DontRequireReceiver);
		
		StaticVar.chainCount = 0;
	}

	/// <summary>
	/// Drops the launcher touch so further drags no longer turn it.
	/// </summary>
	public virtual void SetCatapaltRapidShotOff()
	{
		touchCatapaltOn = false;
	}

	/// <summary>
	/// Disarms the launcher and hides the ready sprite and the bomb menu.
	/// </summary>
	public virtual void SetCatapaltShotOff()
	{
		StaticVar.catapaltShotOn = false;
		
		msgReadySprite.enabled = false;

		GameObject.FindWithTag("BombMenu").SendMessage("NoDispBombMenu", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Has the same effect as SetCatapaltShotOff.
	/// </summary>
	public virtual void SetCatapaltShotOffByMenu()
	{
		StaticVar.catapaltShotOn = false;
		
		msgReadySprite.enabled = false;
		
		GameObject.FindWithTag("BombMenu").SendMessage("NoDispBombMenu", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Returns the launcher to its rest pose at once. Syncing playCountBackUp keeps Update from
	/// repeating the reset for the current count.
	/// </summary>
	public virtual void ResetCatapalt()
	{
		transform.position = catapaltOriginPos;
		transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		playCountBackUp = StaticVar.playCount;
		
	}
	
	/// <summary>
	/// Enters pin-point mode by disarming normal firing and switching the bomb menu. Status Play is
	/// what PinPointBombProc waits for on a press.
	/// </summary>
	public virtual void SetCatapaltPinPointBomb()
	{
		StaticVar.playStatus = "Play";
		StaticVar.catapaltShotOn = false;
		
		msgReadySprite.enabled = false;
		
		GameObject.FindWithTag("BombMenu").SendMessage("PinPointBombMenu", SendMessageOptions.DontRequireReceiver);
	}
	
	//Laser
	public virtual void EquipLaserSight()
	{
		// Attaches the sight model unless in expert mode or already attached. Its rotation is set
		// in world space from the launcher's current yaw, unlike Start, which uses a fixed world
		// rotation.
		if(!StaticVar.expertOn)
		{
			if(laserSightParts == null)
			{
				laserSightParts = Instantiate(laserSightPartsPrefab) as GameObject;
				laserSightParts.transform.parent = armatureRoot.transform;
				laserSightParts.transform.localPosition = new Vector3(-1.55f, 0f, -1.5f);
				laserSightParts.transform.rotation = transform.rotation * Quaternion.Euler(-90f, 0f, 0f);
				laserSightParts.transform.localScale = new Vector3(0.4f, 1.6f, 0.3f);
			}
		}
	}
	
	public virtual void RemoveLaserSight()
	{
		// Destroys the sight model if present.
		if(laserSightParts != null)
		{
			Destroy(laserSightParts);
		}
	}
	
	public virtual void HelpLaserSight()
	{
		// Starts the help sweep: attaches a sight model and runs phase 1 from timer 0, after which
		// Update chains phases 2 and 3.
		laserSightParts = Instantiate(laserSightPartsPrefab) as GameObject;
		laserSightParts.transform.parent = armatureRoot.transform;
		laserSightParts.transform.localPosition = new Vector3(-1.55f, 0f, -1.5f);

		laserSightParts.transform.rotation = transform.rotation * Quaternion.Euler(-90f, 0f, 0f);
		laserSightParts.transform.localScale = new Vector3(0.4f, 1.6f, 0.3f);
	
		//Laserサイトのアニメーション開始
		helpAnime2On = false;
		helpAnime3On = false;
		helpLaserSightOn = true;
		timer = 0;
		helpAnime1On = true;
	}
	
	public virtual void EndHelpLaserSight()
	{
		// Aborts the help sweep at any phase, returns yaw to 0 and removes both the aim line and
		// the sight model.
		laserSightOn = false;
		
		helpAnime2On = false;
		helpAnime3On = false;
		
		helpLaserSightOn = false;
		helpAnime1On = false;
	
		transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		
		if(laserSight != null)
		{
			Destroy(laserSight);
		}
		
		if(laserSightParts != null)
		{
			Destroy(laserSightParts);
		}
	}
	
	public virtual void EquipTrialLaserSight()
	{
		// Works like EndHelpLaserSight but keeps the sight model attached.
		laserSightOn = false;
		
		helpAnime2On = false;
		helpAnime3On = false;
		
		helpLaserSightOn = false;
		helpAnime1On = false;
	
		transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		
		if(laserSight != null)
		{
			Destroy(laserSight);
		}
	}
	
	//Tutorial------------------------------------------------------------------------
	public virtual void TutorialProc()
	{
		//チュートリアル処理
		bool onceCheck = true;
		
		// Tutorial copy of the normal input flow, using statuses TPlay and TFire. It applies the
		// locks from TutorialController and reports to it at each step, always fires bomb1 and
		// never uses the bomb menu.
		if(StaticVar.catapaltShotOn == true)
		{
			//マウスボタンを押したとき
			if(StaticVar.playStatus == "TPlay" && Input.GetMouseButtonDown(0))
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
				if(Physics.Raycast(ray, out hit, 20f))
				{
					if(hit.collider == transform.gameObject.GetComponent(typeof(Collider)))
					{
						// A locked launcher ignores the press, but touchSlideBarOn is still
						// cleared.
						if(!lockCatapalt)
						{
							GameObject.Find("TutorialController").gameObject.SendMessage("TouchCatapalt", SendMessageOptions.DontRequireReceiver);
							StaticVar.playStatus = "TFire";
							touchCatapaltOn = true;
						}
						
						touchSlideBarOn = false;
					}
					else
					{
						touchCatapaltOn = false;
						if(!lockSlideBar)
						{
							if(hit.transform.gameObject.tag == "SlideBar")
							{
								GameObject.Find("TutorialController").gameObject.SendMessage("TouchSlideBar", SendMessageOptions.DontRequireReceiver);
								touchSlideBarOn = true;
								originX = transform.position.x;
							}
							else
							{
								touchSlideBarOn = false;
							}
						}
					}
				}
				clickScreenPoint = Input.mousePosition;
				moveYbackUp = 0;
			}
			
			if(StaticVar.playStatus == "TPlay" || StaticVar.playStatus == "TFire")
			{
				//クリックしてなぞるとき
				if(Input.GetMouseButton(0))
				{
					if(touchCatapaltOn == true)
					{
						dragScreenPoint = Input.mousePosition;

						// With turning locked, the drag still sets power but the yaw stays where
						// it was.
						if(!lockTurnOn)
						{
							screenMoveX = dragScreenPoint.x - clickScreenPoint.x;
							
							if(!turnCatapaltOn)
							{
								// More than 16 px sideways counts as the turn step, which is
								// reported once.
								if(screenMoveX > 16 || screenMoveX < -16)
								{
									turnCatapaltOn = true;
									GameObject.Find("TutorialController").gameObject.SendMessage("TurnCatapalt", SendMessageOptions.DontRequireReceiver);
									
								}
							}
						
							SetMovexProc();
							transform.rotation = Quaternion.Euler(0f, moveX, 0f);
						}
						
						moveY = clickScreenPoint.y - dragScreenPoint.y;
						if(moveY > 30)
						{
							moveY = 30;
							StaticVar.initialVelocity = 30;
						}
						else if(moveY < 0)
						{
							moveY = 0;
							StaticVar.initialVelocity = 0;
						}
						else
						{
							StaticVar.initialVelocity = (int)moveY;
						}

						if(moveY != moveYbackUp)
						{
							moveYbackUp = moveY;
							powerMeterObject.SendMessage("SetPower", SendMessageOptions.DontRequireReceiver);
							
							// Reports power going above zero and, separately, returning to zero.
							// setPowerOn toggles, so each crossing is reported once. onceCheck is
							// always true, so the second test amounts to setPowerOn being true.
							if(setPowerOn == false)
							{
								if(StaticVar.initialVelocity > 0)
								{
									setPowerOn = true;
									GameObject.Find("TutorialController").gameObject.SendMessage("SetPowerCatapalt", SendMessageOptions.DontRequireReceiver);
								}
							}
							
							if(setPowerOn == onceCheck)
							{
								if(StaticVar.initialVelocity == 0)
								{
									setPowerOn = false;
									GameObject.Find("TutorialController").gameObject.SendMessage("ZeroPowerCatapalt", SendMessageOptions.DontRequireReceiver);
								}
							}
						}
						
						if(dragScreenPointOld != dragScreenPoint)
						{
							dragScreenPointOld = dragScreenPoint;
							laserSightOn = false;
						}
					}
						
					if(touchSlideBarOn == true)
					{
						dragScreenPoint = Input.mousePosition;
						screenMoveX = dragScreenPoint.x - clickScreenPoint.x;
						
						if(!moveCatapaltOn)
						{
							// More than 20 px sideways on the slide bar counts as the move step.
							if(screenMoveX > 20 || screenMoveX < -20)
							{
								moveCatapaltOn = true;
								GameObject.Find("TutorialController").gameObject.SendMessage("MoveCatapalt", SendMessageOptions.DontRequireReceiver);
							}
						
						}
						
						screenMoveX *= 0.03f;
						
						float wx = originX + screenMoveX;
						Vector3 w = transform.position;
						
						w.x = wx;
						transform.position = w;
						
						if(transform.position.x > 8.5f)
						{
							float wx4 = 8.5f;
							Vector3 w3 = transform.position;
							w3.x = wx4;
							transform.position = w3;
						}
						else if(transform.position.x < 3.5f)
						{
							float wx6 = 3.5f;
							Vector3 w4 = transform.position;
							w4.x = wx6;
							transform.position = w4;
						}
					}
				}
			
				if(StaticVar.playStatus == "TPlay" || StaticVar.playStatus == "TFire")
				{
					//クリックを離したとき
					if(Input.GetMouseButtonUp(0))
					{
						if(touchCatapaltOn == true)
						{
							// Same minimum-power rule as normal play. Energy is charged unless in
							// the last-boss attack or with infinite energy; the dice, play
							// controller and chain count are not updated here.
							if(StaticVar.initialVelocity > 0)
							{
								if(StaticVar.initialVelocity < 10)
								{
									StaticVar.initialVelocity = 10;
								}
								
								GameObject.Find("TutorialController").gameObject.SendMessage("FireBomb", SendMessageOptions.DontRequireReceiver);
								
								bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb1Prefab, transform.position, transform.rotation);	//チュートリアルではBomb1の通常弾のみ使用可
								
								soundEffectController.PlaySoundEffect(2);	//発射音
								
								((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("fire", 0.5f);
								
								leftSmokeEffect = (GameObject)Instantiate(smokeEffectPrefab, leftFin.transform.position, Quaternion.Euler(0, 0, 0));
								rightSmokeEffect = (GameObject)Instantiate(smokeEffectPrefab, rightFin.transform.position, Quaternion.Euler(0, 0, 0));
								
								StaticVar.catapaltShotOn = false;
								msgReadySprite.enabled = false;
								StaticVar.shotCount++;
								touchCatapaltOn = false;
								
								if(StaticVar.lastBossAttackOn)
								{
								}
								else
								{
									if(StaticVar.useItemInfiniteEnergy)
									{
									}
									else
									{
										StaticVar.energy -= StaticVar.bombEnergy;
										energyObject.SendMessage("SetEnergy", SendMessageOptions.DontRequireReceiver);
										energyObject.SendMessage("StopEnergyAnimation", SendMessageOptions.DontRequireReceiver);
									}
								}

								borderObject.SendMessage("OffWall", SendMessageOptions.DontRequireReceiver);

								((Rigidbody)bombTransform.gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.right * 100f);
								direction = transform.forward;
								((Rigidbody)bombTransform.gameObject.GetComponent(typeof(Rigidbody))).velocity = direction * StaticVar.initialVelocity * 1.2f;
								
								StaticVar.initialVelocity = 0;
							
								if(laserSight != null)
								{
									Destroy(laserSight);
								}
							}
							else
							{
								StaticVar.playStatus = "TPlay";
								touchCatapaltOn = false;
								GameObject.Find("TutorialController").gameObject.SendMessage("ReleaseCatapalt", SendMessageOptions.DontRequireReceiver);
							}
						}
						
						if(touchSlideBarOn == true)
						{
							if(originX == transform.position.x)
							{
								if(catapaltOriginPos.x != transform.position.x)
								{
									tCatapaltMoveOn = true;
									timer = 0;
								}
							}
						}
					}
					else
					{
						// This call has no expert check, so it runs in expert mode too.
						LaserSightProc();
					}
					
					// Tutorial return ease; when it finishes, the TutorialController is sent
					// MoveResetCatapalt.
					if(tCatapaltMoveOn == true)
					{
						timer += Time.deltaTime * 2f;
						transform.position = Vector3.Lerp(transform.position, catapaltOriginPos, timer);
						if(timer > 1)
						{
							tCatapaltMoveOn = false;
							GameObject.Find("TutorialController").gameObject.SendMessage("MoveResetCatapalt", SendMessageOptions.DontRequireReceiver);
							
							
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Re-arms for the next tutorial shot and clears the once-per-arming step flags.
	/// </summary>
	public virtual void SetCatapaltShotOnByT()
	{
		StaticVar.catapaltShotOn = true;
		StaticVar.playStatus = "TPlay";
		setPowerOn = false;
		turnCatapaltOn = false;
		moveCatapaltOn = false;
		
		if(StaticVar.useItemInfiniteEnergy)
		{
		}
		else
		{
			energyObject.SendMessage("StartEnergyAnimation", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void TutorialTurnLock()
	{
		lockTurnOn = true;
	}
	
	public virtual void TutorialTurnUnlock()
	{
		lockTurnOn = false;
	}
	
	public virtual void TutorialCatapaltLock()
	{
		lockCatapalt = true;
	}
	
	public virtual void TutorialCatapaltUnlock()
	{
		lockCatapalt = false;
	}
	
	public virtual void TutorialSlidebarLock()
	{
		lockSlideBar = true;
	}
	
	public virtual void TutorialSlidebarUnlock()
	{
		// Unlocking the slide bar also re-arms the launcher in TPlay.
		StaticVar.catapaltShotOn = true;
		StaticVar.playStatus = "TPlay";
		lockSlideBar = false;
	
	}
	
	public virtual void TutorialResetCatapalt()
	{
		// Works like ResetCatapalt but leaves playCountBackUp unchanged.
		transform.position = catapaltOriginPos;
		transform.rotation = Quaternion.Euler(0f, 0f, 0f);
	}
		
	//Mission
	public virtual void MissionProc()
	{
		//ミッションモード処理
		
		if(StaticVar.catapaltShotOn == true)
		{
			//マウスボタンを押したとき
			if(StaticVar.playStatus == "MPlay" && Input.GetMouseButtonDown(0))
			{
				// Mission input uses status MPlay throughout. Unlike normal play, a press does not
				// change status and there is no slide bar.
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
				if(Physics.Raycast(ray, out hit, 20f))
				{
					if(hit.collider == transform.gameObject.GetComponent(typeof(Collider)))
					{
						touchCatapaltOn = true;
						// The bomb menu is involved only when the mission armed the launcher
						// through SetCatapaltShotOnFromM.
						if(bombMenuUseOn)
						{
							GameObject.FindWithTag("BombMenu").SendMessage("NoDispBombMenu", SendMessageOptions.DontRequireReceiver);
						}
					}
					else
					{
						touchCatapaltOn = false;
					}
				}
				clickScreenPoint = Input.mousePosition;
				moveYbackUp = 0;
			}
		
		
			//クリックしてなぞるとき
			if(StaticVar.playStatus == "MPlay" && Input.GetMouseButton(0))
			{
				if(touchCatapaltOn == true)
				{
					dragScreenPoint = Input.mousePosition;
					screenMoveX = dragScreenPoint.x - clickScreenPoint.x;
				
					SetMovexProc();
					transform.rotation = Quaternion.Euler(0f, moveX, 0f);
				
					moveY = clickScreenPoint.y - dragScreenPoint.y;
					if(moveY > 30)
					{
						moveY = 30;
						StaticVar.initialVelocity = 30;
					}
					else if(moveY < 0)
					{
						moveY = 0;
						StaticVar.initialVelocity = 0;
					}
					else
					{
						StaticVar.initialVelocity = (int)moveY;
					}

					if(moveY != moveYbackUp)
					{
						moveYbackUp = moveY;
						powerMeterObject.SendMessage("SetPower", SendMessageOptions.DontRequireReceiver);
					}
					
					if(dragScreenPointOld != dragScreenPoint)
					{
						dragScreenPointOld = dragScreenPoint;
						laserSightOn = false;
					}
				}
			}
		
			if(StaticVar.playStatus == "MPlay")
			{
				//クリックを離したとき
				if(Input.GetMouseButtonUp(0))
				{
					if(touchCatapaltOn == true)
					{
						// No minimum power is applied here, so a release at power 1 launches at
						// speed 1.2 (or 0.4 for bombs 2 and 3), unless LaserSightProc raised the
						// power earlier.
						if(StaticVar.initialVelocity > 0)
						{
							switch(StaticVar.bombType)
							{
							case 1:
								bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb1Prefab, transform.position, transform.rotation);
								break;
								
							case 2:
								bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb2Prefab, transform.position, transform.rotation);
								break;
								
							case 3:
								bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb3Prefab, transform.position, transform.rotation);
								break;
								
							case 4:
								bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb4Prefab, transform.position, transform.rotation);
								break;
							
							case 5:
								bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb5Prefab, transform.position, transform.rotation);
								break;
                                case 6:
                                    bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb6Prefab, transform.position, transform.rotation);
                                    break;

                                case 7:
                                    bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb7Prefab, transform.position, transform.rotation);
                                    break;
                                default:
								bombTransform = PoolManager.Pools["Bomb"].Spawn(bomb1Prefab, transform.position, transform.rotation);
								break;
							}
						
							soundEffectController.PlaySoundEffect(2);	//発射音
							
							((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("fire", 0.5f);
							
							leftSmokeEffect = (GameObject)Instantiate(smokeEffectPrefab, leftFin.transform.position, Quaternion.Euler(0, 0, 0));
							rightSmokeEffect = (GameObject)Instantiate(smokeEffectPrefab, rightFin.transform.position, Quaternion.Euler(0, 0, 0));
							
							touchCatapaltOn = false;
							
							// With the bomb menu, a shot disarms the launcher and hands the turn
							// to missionController; without it, the launcher stays armed for
							// repeated shots.
							if(bombMenuUseOn)
							{
								StaticVar.catapaltShotOn = false;
								msgReadySprite.enabled = false;
								
								missionController.SetShotOn();
							}
							
							borderObject.SendMessage("OffWall", SendMessageOptions.DontRequireReceiver);
							
							if(StaticVar.bombType == 2 || StaticVar.bombType == 3)
							{
								//Bによるさらなる分裂
								((Rigidbody)bombTransform.gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.right * 100f);
								direction = transform.forward;
								((Rigidbody)bombTransform.gameObject.GetComponent(typeof(Rigidbody))).velocity = direction * StaticVar.initialVelocity * 0.4f;
								
							}
							else
							{
								((Rigidbody)bombTransform.gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.right * 100f);
								direction = transform.forward;
								((Rigidbody)bombTransform.gameObject.GetComponent(typeof(Rigidbody))).velocity = direction * StaticVar.initialVelocity * 1.2f;
							}
							
							StaticVar.initialVelocity = 0;
							
							if(laserSight != null)
							{
								Destroy(laserSight);
							}
						}
						else
						{
							StaticVar.playStatus = "MPlay";
							touchCatapaltOn = false;
							if(bombMenuUseOn)
							{
								GameObject.FindWithTag("BombMenu").SendMessage("DispBombMenu", SendMessageOptions.DontRequireReceiver);
							}
						}
					}
				}
				else
				{
					// Refreshes the aim line on every frame without a release; there is no expert
					// check here.
					LaserSightProc();
				}
			}
		}
	}
	
	/// <summary>
	/// Arms a mission turn without the bomb menu.
	/// </summary>
	public virtual void SetCatapaltShotOnFromM1()
	{
		StaticVar.playStatus = "MPlay";
		bombMenuUseOn = false;
		StaticVar.catapaltShotOn = true;
		msgReadySprite.enabled = true;
	}
	/// <summary>
	/// Arms a mission turn with the bomb menu, which is shown right away.
	/// </summary>
	public virtual void SetCatapaltShotOnFromM()
	{
		StaticVar.playStatus = "MPlay";
		bombMenuUseOn = true;
		StaticVar.catapaltShotOn = true;
		msgReadySprite.enabled = true;
		GameObject.FindWithTag("BombMenu").SendMessage("DispBombMenu", SendMessageOptions.DontRequireReceiver);	
	}
	
	/// <summary>
	/// Ends a mission turn: disarms the launcher, clears power, updates the meter and faces
	/// forward.
	/// </summary>
	public virtual void SetCatapaltShotOffFromM()
	{
		StaticVar.catapaltShotOn = false;
		
		msgReadySprite.enabled = false;
		
		GameObject.FindWithTag("BombMenu").SendMessage("NoDispBombMenu", SendMessageOptions.DontRequireReceiver);
		
		StaticVar.initialVelocity = 0;
		powerMeterObject.SendMessage("SetPower", SendMessageOptions.DontRequireReceiver);
		transform.rotation = Quaternion.Euler(0f, 0f, 0f);
	}
	
	//Laser Proc
	public virtual void LaserSightProc()
	{
		// Rebuilds the aim line only when the sight level is 2 and the line is stale. With
		// positive power, it raises power to at least 10, replaces any old line with one running
		// from the launcher along its forward axis up to the 30-unit raycast hit, and marks the
		// line fresh. With zero power, it only removes the line; laserSightOn stays false, so the
		// check repeats each frame.
		if(StaticVar.laserSight == 2)
		{
			if(laserSightOn == false)
			{
				if(StaticVar.initialVelocity > 0)
				{
					if(StaticVar.initialVelocity < 10)
					{
						StaticVar.initialVelocity = 10;
					}

					if(laserSight != null)
					{
						Destroy(laserSight);
					}
					
					laserSight = (GameObject)Instantiate(laserSightPrefab, transform.position, Quaternion.identity);
					laserSightRenderer = (LineRenderer)laserSight.GetComponent(typeof(LineRenderer));
               
					if(Physics.Raycast(transform.position, transform.forward, out laserSightHit, 30f))
                	{
						laserDistance = Vector3.Distance(transform.position, laserSightHit.transform.position);
					}
					else
					{
						laserDistance = 0;
					}
                
					laserSightRenderer.SetPosition (0, transform.position);              
					laserSightEndPos = transform.position + transform.forward * laserSightHit.distance;
               		laserSightRenderer.SetPosition (1, laserSightEndPos);
					
					laserSightOn = true;
				}
				else
				{
					if(laserSight != null)
					{
						Destroy(laserSight);
					}
				}
			}
		}
	}
}
