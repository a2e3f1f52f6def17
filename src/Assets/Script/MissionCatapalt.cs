/*
 * Drives a drag-to-aim launcher. A press that hits this object's collider starts a drag: the
 * horizontal offset sets the yaw, and the downward pull sets StaticVar.initialVelocity. Releasing
 * spawns a pooled bomb and throws it along the facing direction. Nothing runs unless
 * StaticVar.catapaltShotOn is true and StaticVar.playStatus is "Play". The SetCatapaltShot
 * methods, called from outside, arm or disarm the launcher and set bombMenuUseOn, which decides
 * whether a shot disarms it again. When StaticVar.laserSight is 2, an aim line is redrawn whenever
 * the drag point moves.
 */
using UnityEngine;
using PathologicalGames;

[System.Serializable]
public class MissionCatapalt : MonoBehaviour {

	public GameObject bomb1Prefab;
	public GameObject bomb2Prefab;
	public GameObject bomb3Prefab;
	public GameObject bomb4Prefab;
	public GameObject bomb5Prefab;
	public GameObject bomb6Prefab;
	public GameObject bomb7Prefab;
	
	public GameObject smokeEffectPrefab;
	
	public GameObject laserSightPrefab;
	public GameObject laserSightPartsPrefab;
	
	private float moveX;
	private float screenMoveX;
	private float originX;
	private float moveY;
	/// <summary>
	/// Last pull sent to the power meter, reset to 0 on each press.
	/// </summary>
	private float moveYbackUp;
	private Vector3 clickScreenPoint;
	private Vector3 dragScreenPoint;
	/// <summary>
	/// Previous drag position, compared each frame to detect pointer movement.
	/// </summary>
	private Vector3 dragScreenPointOld;
	
	private Transform bombTransform;
	
	private Vector3 direction;
	private GameObject borderObject;
	
	private int playCountBackUp;
	private int i;
	private bool hitOn = false;
	
	private bool clickCheckOk;
	
	private MissionController missionController;
	private SoundEffectController soundEffectController;
	private GameObject energyObject;
	
	private Ray ray;
	private RaycastHit hit;
	private RaycastHit laserSightHit;
	
	/// <summary>
	/// True only after a press that hit this object's own collider; drag and fire both require it.
	/// </summary>
	private bool touchCatapaltOn;
	private bool touchSlideBarOn;
	
	private GameObject powerMeterObject;
	
	/// <summary>
	/// Set true by SetCatapaltShotOn and false by SetCatapaltShotOnFromM1; when true, each shot
	/// disarms the launcher and notifies missionController.
	/// </summary>
	private bool bombMenuUseOn;
	private int fireBombType;
	
	private bool catapaltMoveOn;
	private Vector3 catapaltOriginPos;
	
	private float timer;
	
	private GameObject msgReady;
	private UISprite msgReadySprite;
	
	private Transform rightFin;
	private Transform leftFin;
	private GameObject rightSmokeEffect;
	private GameObject leftSmokeEffect;
	
	private Transform armatureRoot;
	
	private GameObject laserSight;
	/// <summary>
	/// Marks the drawn aim line as current. A moving drag clears it so the next non-release frame
	/// redraws.
	/// </summary>
	private bool laserSightOn;
	private LineRenderer laserSightRenderer;
	private Vector3 laserSightEndPos;
	private float laserDistance;
	private GameObject laserSightParts;

	// Use this for initialization
	public virtual void Awake () {
		// These objects are looked up by name or tag and later used without null checks, so each
		// must exist in the scene.
		missionController = (MissionController)GameObject.Find("GameController").GetComponent(typeof(MissionController));
		soundEffectController = (SoundEffectController)GameObject.Find("SoundEffectController").GetComponent(typeof(SoundEffectController));
		borderObject = GameObject.FindWithTag("Border");
		powerMeterObject = GameObject.Find("PowerMeter");
		
		rightFin = transform.Find("Armature/Root/RightFin");
		leftFin = transform.Find("Armature/Root/LeftFin");
		
		armatureRoot = transform.Find("Armature/Root");
		
		msgReady = GameObject.Find("MsgReady");
		msgReadySprite = (UISprite)msgReady.GetComponent("UISprite");
	}
	
	public virtual void Start () {
		StaticVar.catapaltShotOn = true;
		touchCatapaltOn = false;
		
		catapaltMoveOn = false;
		catapaltOriginPos = new Vector3(6f, 0.8f, -15.5f);
		laserSightOn = false;
		
		// A value of 2 is the same one that enables the aim line in Update. The sight model is
		// parented to the armature root so it turns with the launcher.
		if(StaticVar.laserSight == 2){
			laserSightParts = (GameObject)Instantiate(laserSightPartsPrefab);
			laserSightParts.transform.parent = armatureRoot.transform;
			laserSightParts.transform.localPosition = new Vector3(-1.55f, 0, -1.5f);
			laserSightParts.transform.rotation = Quaternion.Euler(-90, 0, 0);
			laserSightParts.transform.localScale = new Vector3(0.4f, 1.6f, 0.3f);
		}
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(StaticVar.catapaltShotOn == true){
			
			if(StaticVar.playStatus == "Play" && Input.GetMouseButtonDown(0)){
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				// The ray reaches 20 units; a hit on any other collider cancels touching.
				if(Physics.Raycast(ray, out hit, 20)){
					if(hit.collider == gameObject.GetComponent(typeof(Collider))){
						touchCatapaltOn = true;
						if(bombMenuUseOn == true){
							GameObject.FindWithTag("BombMenu").SendMessage("NoDispBombMenu", SendMessageOptions.DontRequireReceiver);
						}
					}else{
						touchCatapaltOn = false;
					}
				}
				
				// The press point is the baseline for all drag offsets, recorded whether or not
				// the launcher was hit.
				clickScreenPoint = Input.mousePosition;
				moveYbackUp = 0;
			}
			
			if(StaticVar.playStatus == "Play" && Input.GetMouseButton(0) && touchCatapaltOn){
				dragScreenPoint = Input.mousePosition;
				
				screenMoveX = dragScreenPoint.x - clickScreenPoint.x;
				// The speed setting picks a clamp and scale that all cap the yaw near ±52°
				// (180*288/1000=51.84, 100*520/1000=52). Higher settings reach it with less drag:
				// at setting 1, 90px right gives 90*288/1000=25.92°.
				switch(StaticVar.catapaltSpeed){
					case 1:
						if(screenMoveX > 180){
							screenMoveX = 180;
						}else if(screenMoveX < -180){
							screenMoveX = -180;
						}
						moveX = screenMoveX * 288 / 1000;
						break;
					case 2:
						if(screenMoveX > 160){
							screenMoveX = 160;
						}else if(screenMoveX < -160){
							screenMoveX = -160;
						}
						moveX = screenMoveX * 325 / 1000;
						break;
					case 4:
						if(screenMoveX > 120){
							screenMoveX = 120;
						}else if(screenMoveX < -120){
							screenMoveX = -120;
						}
						moveX = screenMoveX * 433 / 1000;
						break;
					case 5:
						if(screenMoveX > 100){
							screenMoveX = 100;
						}else if(screenMoveX < -100){
							screenMoveX = -100;
						}
						moveX = screenMoveX * 520 / 1000;
						break;
					default:
						if(screenMoveX > 140){
							screenMoveX = 140;
						}else if(screenMoveX < -140){
							screenMoveX = -140;
						}
						moveX = screenMoveX * 370 / 1000;
						break;
				}
				
				// The rotation is absolute, so the yaw is always measured from world forward
				// rather than accumulating.
				transform.rotation = Quaternion.Euler(0, moveX, 0);
				
				
				
				// Screen y grows upward, so dragging down gives a positive pull, clamped to 0..30.
				// A 45px pull gives 30; dragging upward gives 0.
				moveY = clickScreenPoint.y - dragScreenPoint.y;
				if(moveY > 30){
					moveY = 30;
					StaticVar.initialVelocity = 30;
				}else if(moveY < 0){
					moveY = 0;
					StaticVar.initialVelocity = 0;
				}else{
					StaticVar.initialVelocity = moveY;
				}
				
				// The power meter is messaged only when the clamped pull changes.
				if(moveY != moveYbackUp){
					moveYbackUp = moveY;
					powerMeterObject.SendMessage("SetPower", SendMessageOptions.DontRequireReceiver);
				}
				
				if(dragScreenPointOld != dragScreenPoint){
					dragScreenPointOld = dragScreenPoint;
					laserSightOn = false;
				}
				
			}
			
			
			if(StaticVar.playStatus == "Play"){
				if(Input.GetMouseButtonUp(0)){
				
					if(touchCatapaltOn == true){
						if(StaticVar.initialVelocity > 0){
							// bombType 1 to 7 picks the prefab; any other value falls back to
							// bomb1Prefab.
							switch(StaticVar.bombType){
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
							
							soundEffectController.PlaySoundEffect(2);
							((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("fire", 0.5f);
							
							// Smoke is instantiated, not pooled, once at each fin.
							leftSmokeEffect = (GameObject)Instantiate(smokeEffectPrefab, leftFin.transform.position, Quaternion.Euler(0, 0, 0));
							rightSmokeEffect = (GameObject)Instantiate(smokeEffectPrefab, rightFin.transform.position, Quaternion.Euler(0, 0, 0));
							
							touchCatapaltOn = false;
							
							// With the bomb menu in use, a shot disarms the launcher until
							// SetCatapaltShotOn runs again. Otherwise it stays armed for further
							// shots.
							if(bombMenuUseOn == true){
								StaticVar.catapaltShotOn = false;
								msgReadySprite.enabled = false;
								missionController.SetShotOn();
							}
							
							borderObject.SendMessage("OffWall", SendMessageOptions.DontRequireReceiver);
							
							// Types 2 and 3 fly at 0.4 times the pull, the others at 1.2 times. A
							// full pull of 30 gives 12 versus 36 along transform.forward.
							if(StaticVar.bombType == 2 || StaticVar.bombType == 3){
								((Rigidbody)bombTransform.gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.right * 100);
								
								direction = transform.forward;
								((Rigidbody)bombTransform.gameObject.GetComponent(typeof(Rigidbody))).velocity = direction * (StaticVar.initialVelocity * 0.4f);
							}else{
								((Rigidbody)bombTransform.gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.right * 100);
								
								direction = transform.forward;
								((Rigidbody)bombTransform.gameObject.GetComponent(typeof(Rigidbody))).velocity = direction * (StaticVar.initialVelocity * 1.2f);
							}
							
							
							
						
							// The pull is cleared so the next shot needs a new drag, and the aim
							// line is removed with the shot.
							StaticVar.initialVelocity = 0;
							
							if(laserSight != null){
								Destroy(laserSight);
							}
						}else{
							// Releasing with no pull cancels the shot and brings the bomb menu
							// back.
							StaticVar.playStatus = "Play";
							touchCatapaltOn = false;
							
							if(bombMenuUseOn == true){
								GameObject.FindWithTag("BombMenu").SendMessage("DispBombMenu", SendMessageOptions.DontRequireReceiver);
							}
						}
						
					}
					
					
					
				}else{
					// This runs on every frame that is not a release, including frames during a
					// drag.
					if(StaticVar.laserSight == 2){
						if(laserSightOn == false){
							if(StaticVar.initialVelocity > 0){
							
								// The floor is written to the shared pull itself, so a release
								// right after a redraw can use 10 instead of the raw drag.
								if(StaticVar.initialVelocity < 10){
									StaticVar.initialVelocity = 10;
								}
								
								// The old line is destroyed first, so at most one aim line exists.
								if(laserSight != null){
									Destroy(laserSight);
								}
								laserSight = (GameObject)Instantiate(laserSightPrefab, transform.position, Quaternion.identity);
								laserSightRenderer = (LineRenderer)laserSight.GetComponent(typeof(LineRenderer));
								
								if(Physics.Raycast(transform.position, transform.forward, out laserSightHit,30) == true){
									laserDistance = Vector3.Distance(transform.position, laserSightHit.transform.position);
								}else{
									laserDistance = 0;
								}
								laserSightRenderer.SetPosition (0, transform.position);
								// The end point lies laserSightHit.distance along the facing
								// direction from the launcher.
								laserSightEndPos = transform.position + transform.forward * laserSightHit.distance;
								laserSightRenderer.SetPosition(1, laserSightEndPos);
								laserSightOn = true;
							}else{
								
								// With no pull, any existing line is removed.
								if(laserSight != null){
									Destroy(laserSight);
								}
							}
						}
					}
				}
			}
			
		}
	}
	
	public virtual void OnBombSwitch () {
		// bombTransform holds the most recently spawned bomb, so only that bomb receives the
		// switch.
		if(bombTransform != null){
			bombTransform.gameObject.SendMessage("OnBombSwitch", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Arms the launcher without the bomb menu, so later shots leave it armed.
	/// </summary>
	public virtual void SetCatapaltShotOnFromM1 () {
		StaticVar.playStatus = "Play";
		bombMenuUseOn = false;
		
		StaticVar.catapaltShotOn = true;
		msgReadySprite.enabled = true;
	}
	
	/// <summary>
	/// Arms the launcher for menu-driven play and shows the bomb menu.
	/// </summary>
	public virtual void SetCatapaltShotOn () {
		StaticVar.playStatus = "Play";
		bombMenuUseOn = true;
		
		StaticVar.catapaltShotOn = true;
		msgReadySprite.enabled = true;
		
		GameObject.FindWithTag("BombMenu").SendMessage("DispBombMenu", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Disarms the launcher, hides the menu, zeroes the pull, refreshes the meter and turns the aim
	/// back to world forward.
	/// </summary>
	public virtual void SetCatapaltShotOff () {
		StaticVar.catapaltShotOn = false;
		msgReadySprite.enabled = false;
		
		GameObject.FindWithTag("BombMenu").SendMessage("NoDispBombMenu", SendMessageOptions.DontRequireReceiver);
		
		StaticVar.initialVelocity = 0;
		powerMeterObject.SendMessage("SetPower", SendMessageOptions.DontRequireReceiver);
		transform.rotation = Quaternion.Euler(0, 0, 0);
	}
	
	public virtual void Main () {
	}
}
