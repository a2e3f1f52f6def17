/*
 * Runs a coin-eating robot for as long as StaticVar.playStatus is "Play" or "Fire". Each tap on
 * the robot takes one coin from the player, spending buy coins first, and a speech bubble over the
 * robot shows how many coins it holds. The held coins go back to the player on the eleventh tap,
 * or on any tap made when the player has no coins left. If four shot-count changes pass before the
 * first tap and the robot holds nothing, it slides off screen and destroys itself. The three
 * damage entry points share the roboDestroyOn guard, and all of them end in RoboDestroy, which
 * pays out ten per eaten coin less the buy coins eaten.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class RoboiGold : MonoBehaviour {
	public GameObject roboShadowPrefab;
	public GameObject goldEffectPrefab;
	public GameObject eatCoinPrefab;
	public GameObject eatCoinBubblePrefab;
	public GameObject eatCoinBubble2Prefab;
	public GameObject eatCoinBubble3Prefab;
	public GameObject eatBubbleCoinPrefab;
	public GameObject eatCoinBubbleLabelPrefab;
	private Camera mCam;
	private Camera mUICam;
	/// <summary>
	/// Root of the bubble. eatCoinBubble2 and eatCoinBubble3 are parented under it, so destroying
	/// this object removes the whole bubble.
	/// </summary>
	private GameObject eatCoinBubble;
	private GameObject eatCoinBubble2;
	private GameObject eatCoinBubble3;
	private GameObject eatBubbleCoin;
	private GameObject eatCoinBubbleLabel;	
	private GameObject roboShadow;
	private GameObject goldEffect;
	private PlayModeController playController;
	private EffectController effectController;
	private SoundEffectController soundEffectController;
	private MessageController messageController;	
	/// <summary>
	/// Set by the first damage call so that the kill is counted only once, even if several damage
	/// calls arrive.
	/// </summary>
	private bool roboDestroyOn;
	/// <summary>
	/// Set when a press lands on this robot's collider and consumed on the next release, which may
	/// happen anywhere.
	/// </summary>
	private bool touchRoboiOn;
	/// <summary>
	/// Stays true until the first mouse press anywhere, hit or not. That press starts the bubble
	/// cycle.
	/// </summary>
	private bool firstPhaseOn;
	private int touchRoboiCount;
	/// <summary>
	/// Coins taken from StaticVar.coinCount. eatBuyCoinCount tracks the coins taken from
	/// StaticVar.buyCoinCount.
	/// </summary>
	private int eatCoinCount;
	private int eatBuyCoinCount;
	private int eatTotalCoinCount;
	private int getCoinCount;
	/// <summary>
	/// Shared by two uses: the runaway lerp, where it runs 0 to 1 at double speed, and the
	/// one-second bubble steps.
	/// </summary>
	private float timer;
	private Ray ray = new Ray();
	private RaycastHit hit = new RaycastHit();
	private GameObject panel;
	private Vector3 bubblePos;
	private UILabel eatCoinBubbleLabelUILabel;
	/// <summary>
	/// Bubble stage 0 to 3: hidden, base, base plus small bubble, then full bubble with label.
	/// </summary>
	private int bubbleNo;
	private Vector3 fromPos;
	private Vector3 toPos;
	/// <summary>
	/// Set on the first tap and never cleared afterwards, so the runaway count stops for good once
	/// the player has tapped.
	/// </summary>
	private bool betOn;
	private bool runawayOn;
	private int shotCountOld;	
	private int runawayCount;
	/// <summary>
	/// Screen slot 1 to 6, derived from position in SetRoboiPosNoProc. It is used only to choose
	/// which side the bubble appears on.
	/// </summary>
	private int roboiPosNo;
	
	// コンストラクタ
	public RoboiGold (){
		
	}

	// このクラスが生成されたときに実行される
	public virtual void Awake (){
		mCam = Camera.main;
		// These lookups rely on the scene objects existing under these exact names. GetComponent
		// on a missing object throws.
		mUICam = GameObject.Find ("UI Root/Camera").GetComponent (typeof(Camera)) as Camera;
		panel = GameObject.Find ("Panel");

		playController = GameObject.Find ("GameController").GetComponent (typeof(PlayModeController)) as PlayModeController;
		effectController = GameObject.Find ("EffectController").GetComponent (typeof(EffectController)) as EffectController;
		soundEffectController = GameObject.Find ("SoundEffectController").GetComponent (typeof(SoundEffectController)) as SoundEffectController;
		messageController = GameObject.Find ("MessageController").GetComponent (typeof(MessageController)) as MessageController;
		
		// The shadow is rotated 90 degrees on x to lie flat, then placed at height 0.3 and 0.7
		// toward negative z from the robot.
		roboShadow = (GameObject)Instantiate (roboShadowPrefab, transform.position, Quaternion.Euler(90, 0, 0));
		float y = 0.3f;
		Vector3 pos = roboShadow.transform.position;
		pos.y = y;
		roboShadow.transform.position = pos;
		float z = transform.position.z - 0.7f;
		pos = roboShadow.transform.position;
		pos.z = z;
		roboShadow.transform.position = pos;		
		// 親を設定して子に配置
		roboShadow.transform.parent = transform;



		// The gold effect is raised 0.8 above the robot and parented to it, so it moves and is
		// destroyed along with the robot.
		goldEffect = (GameObject)Instantiate (goldEffectPrefab, transform.position, Quaternion.Euler (90, 0, 0));
		y = goldEffect.transform.position.y + 0.8f;
		pos = goldEffect.transform.position;
		pos.y = y;
		goldEffect.transform.position = pos;		
		// 親を設定して子に配置
		goldEffect.transform.parent = transform;
	}
	
	// まだ画像などがあるかわからないので、すぐには処理しない
	public virtual void Start (){
		((Animation)gameObject.GetComponent (typeof(Animation))).CrossFade ("idle");

		firstPhaseOn = true;
		roboDestroyOn = false;
		touchRoboiOn = false;
		timer = 0;
		
		betOn = false;
		runawayOn = false;
		// Takes a snapshot of the current count so that only shots fired after spawning count
		// toward running away.
		shotCountOld = StaticVar.shotCount;
		SetRoboiPosNoProc ();
	}
	
	public virtual void Update (){
		if ((StaticVar.playStatus == "Play") || (StaticVar.playStatus == "Fire")) {
			// Compared once per frame, so several shots fired within one frame add only one to
			// runawayCount.
			if ((betOn == false) && (runawayOn == false) && (StaticVar.shotCount != shotCountOld)) {
				shotCountOld = StaticVar.shotCount;
				runawayCount++;
				if (runawayCount > 3) {
					// The fourth counted change (runawayCount 4) triggers the check. The robot
					// leaves only while it holds no coins; otherwise the count restarts.
					if ((eatCoinCount == 0) && (eatBuyCoinCount == 0)) {
						soundEffectController.PlaySoundEffect (6);
						DeleteBubbleProc ();		
						// The path keeps z, lifts the robot to y 3 and ends at x -3.
						fromPos = transform.position;
						fromPos.y = 3;
						toPos = transform.position;
						toPos.x = -3;
						toPos.y = 3;
						timer = 0;
						runawayOn = true;
					} else {
						runawayCount = 0;
					}
				}
			}
			
			if (runawayOn) {
				// Doubling deltaTime makes the slide last about half a second. The object is
				// destroyed on the first frame that timer passes 1.
				timer += Time.deltaTime * 2;
				transform.position = Vector3.Lerp (fromPos, toPos, timer);		
				if (timer <= 1) {
					
				} else {
					Destroy (gameObject);
				}
			} else {	
				// ピンポイントで爆発させているときは実行されないようにする
				if (StaticVar.useItemPinPointBomb == false) {
					if (Input.GetMouseButtonDown (0)) {
						ray = Camera.main.ScreenPointToRay (Input.mousePosition);
						// Uses a 20-unit ray from the main camera. Only a hit on this object's own
						// collider arms the tap.
						if (Physics.Raycast (ray, out hit, 20)) {
							if (hit.collider == (Collider)(this.gameObject.GetComponent (typeof(Collider)))) {
								touchRoboiOn = true;
							}
						}
					
						if (firstPhaseOn) {
							firstPhaseOn = false;
							DispEatCoinBubble ();
							DispEatCoinBubble2 ();
							DispEatCoinBubble3 ();
							bubbleNo = 3;
							timer = 0;
						}
					}
				
					// Counts a tap only when the press began on the robot.
					if (Input.GetMouseButtonUp (0) && touchRoboiOn) {
						StartCoroutine(soundEffectController.GetCoinSoundEffect (1));
						betOn = true;
						touchRoboiOn = false;
						touchRoboiCount++;
						// The eleventh tap returns everything instead of eating. For example, ten
						// taps eat up to ten coins, and the eleventh puts them all back and resets
						// the counters.
						if (touchRoboiCount > 10) {
							StaticVar.coinCount = StaticVar.coinCount + eatCoinCount;
							StaticVar.buyCoinCount = StaticVar.buyCoinCount + eatBuyCoinCount;
							playController.SendMessage ("UpdateDispCoin", SendMessageOptions.DontRequireReceiver);
							touchRoboiCount = 0;
							eatCoinCount = 0;
							eatBuyCoinCount = 0;
							((Animation)gameObject.GetComponent (typeof(Animation))).CrossFade ("reset");
							((Animation)gameObject.GetComponent (typeof(Animation))).CrossFadeQueued ("idle");
						} else {
							// When the player has no coins, the tap returns the held coins instead
							// of eating.
							if (StaticCoin.TotalCoin () == 0) {
								if (touchRoboiCount > 0) {
									StaticVar.coinCount = StaticVar.coinCount + eatCoinCount;
									StaticVar.buyCoinCount = StaticVar.buyCoinCount + eatBuyCoinCount;
									playController.SendMessage ("UpdateDispCoin", SendMessageOptions.DontRequireReceiver);
									touchRoboiCount = 0;
									eatCoinCount = 0;
									eatBuyCoinCount = 0;
									((Animation)gameObject.GetComponent (typeof(Animation))).CrossFade ("reset");
									((Animation)gameObject.GetComponent (typeof(Animation))).CrossFadeQueued ("idle");
								}
							} else {
								// Buy coins are eaten first, and ordinary coins only once the buy
								// coins are gone.
								if (StaticVar.buyCoinCount > 0) {
									StaticVar.buyCoinCount--;
									eatBuyCoinCount++;
								} else {
									StaticVar.coinCount--;
									eatCoinCount++;
								}
								playController.SendMessage ("UpdateDispCoin", SendMessageOptions.DontRequireReceiver);
								((Animation)gameObject.GetComponent (typeof(Animation))).CrossFade ("eat");
								((Animation)gameObject.GetComponent (typeof(Animation))).CrossFadeQueued ("idle");
								Instantiate (eatCoinPrefab, transform.position, Quaternion.Euler (0, 180, 0));
							}
						} 
						// Rebuilds the full bubble with the new count. The old root is destroyed
						// first because DispEatCoinBubble overwrites the reference.
						timer = 0;
						if (eatCoinBubble != null) {
							Destroy (eatCoinBubble);
						}
						DispEatCoinBubble ();
						DispEatCoinBubble2 ();
						DispEatCoinBubble3 ();
						bubbleNo = 3;
					}
				}

				// Each second advances the bubble cycle 3→0 (remove), 0→1, 1→2, 2→3, so a full
				// loop takes four seconds.
				timer += Time.deltaTime;
				if ((firstPhaseOn == false) && (timer > 1)) {
					timer = 0;
					if (bubbleNo == 3) {
						bubbleNo = 0;
						if (eatCoinBubble != null) {
							Destroy (eatCoinBubble);
						}
					} else if(bubbleNo == 0) {
						bubbleNo = 1;
						DispEatCoinBubble ();
					} else if(bubbleNo == 1) {
						bubbleNo = 2;
						DispEatCoinBubble2 ();
					} else {
						bubbleNo = 3;
						DispEatCoinBubble3 ();
					}
				}
			}
		} else {
			// Outside play, the bubble is removed. With bubbleNo at 0, the cycle restarts from the
			// base bubble once play resumes.
			timer = 0;
			bubbleNo = 0;
			DeleteBubbleProc ();
		}
	}
	
	/// <summary>
	/// The bubble is parented to the UI panel, not to the robot, so it must be destroyed
	/// explicitly.
	/// </summary>
	public virtual void DeleteBubbleProc (){
		if (eatCoinBubble != null) {
			Destroy (eatCoinBubble);
		}
	}
	
	public virtual void SetRoboiPosNoProc (){
		// Positions with z below -1.5 get slots 1 to 3; others get 4 to 6. x exactly 6 picks the
		// middle slot, greater picks the first, and less picks the third. For example, (4, y, 0)
		// gives 6.
		if (!(transform.position.z < -1.5f)) {
			if (transform.position.x == 6) {
				roboiPosNo = 5;
			} else if (transform.position.x >= 6) {
				roboiPosNo = 4;
			} else {
				roboiPosNo = 6;
			}
		} else {
			if (transform.position.x == 6) {
				roboiPosNo = 2;
			} else if (transform.position.x >= 6) {
				roboiPosNo = 1;
			} else {
				roboiPosNo = 3;
			}
		}
	}
	
	public virtual void DispEatCoinBubble (){
		eatCoinBubble = (GameObject)Instantiate (eatCoinBubblePrefab);
		eatCoinBubble.transform.parent = panel.transform;
		eatCoinBubble.transform.localScale = new Vector3 (1,1,1);
		// Maps the robot's world position through the main camera's viewport into UI-camera world
		// space, so the bubble sits over the robot on screen.
		bubblePos = mCam.WorldToViewportPoint (transform.position);
		bubblePos = mUICam.ViewportToWorldPoint (bubblePos);
		bubblePos.z = 0;
		// Slots 3 and 6 put the bubble to the right of the robot; the others put it to the left.
		if ((roboiPosNo == 3) || (roboiPosNo == 6)) {
			bubblePos.x = bubblePos.x + 0.07f;
			bubblePos.y = bubblePos.y + 0.02f;
		} else {
			bubblePos.x = bubblePos.x - 0.07f;
			bubblePos.y = bubblePos.y + 0.02f;
		}
		eatCoinBubble.transform.position = bubblePos;
	}
	
	public virtual void DispEatCoinBubble2 (){
		eatCoinBubble2 = (GameObject)Instantiate (eatCoinBubble2Prefab);
		// Needs eatCoinBubble to exist already, so it must be called after DispEatCoinBubble.
		eatCoinBubble2.transform.parent = eatCoinBubble.transform;
		eatCoinBubble2.transform.localScale = new Vector3 (1,1,1);
		if ((roboiPosNo == 3) || (roboiPosNo == 6)) {
			eatCoinBubble2.transform.localPosition = new Vector3 (6, 7, 0);
		} else {
			eatCoinBubble2.transform.localPosition = new Vector3 (-6, 7, 0);
		}
	}

	public virtual void DispEatCoinBubble3 (){
		eatCoinBubble3 = (GameObject)Instantiate (eatCoinBubble3Prefab);
		eatCoinBubble3.transform.parent = eatCoinBubble.transform;
		eatCoinBubble3.transform.localScale = new Vector3 (1,1,1);
		if ((roboiPosNo == 3) || (roboiPosNo == 6)) {
			eatCoinBubble3.transform.localPosition = new Vector3 (23, 36, 0);
		} else {
			eatCoinBubble3.transform.localPosition = new Vector3 (-23, 36, 0);
		}

		eatBubbleCoin = (GameObject)Instantiate (eatBubbleCoinPrefab);
		eatBubbleCoin.transform.parent = eatCoinBubble3.transform;
		eatBubbleCoin.transform.localScale = new Vector3 (1,1,1);
		eatBubbleCoin.transform.localPosition = new Vector3 (-16, 0, 0);
		
		eatCoinBubbleLabel = (GameObject)Instantiate (eatCoinBubbleLabelPrefab);
		eatCoinBubbleLabel.transform.parent = eatCoinBubble3.transform;
		eatCoinBubbleLabel.transform.localScale = new Vector3 (1,1,1);
		eatCoinBubbleLabel.transform.localPosition = new Vector3 (14, -1, 0);
		eatCoinBubbleLabelUILabel = (UILabel)eatCoinBubbleLabel.GetComponent ("UILabel");
		// Ten or more coins shows " Max", 1 to 9 shows "x n", and none shows "x 0". For example, 3
		// ordinary coins plus 2 buy coins gives "x 5".
		eatTotalCoinCount = eatCoinCount + eatBuyCoinCount;
		if (eatTotalCoinCount > 0) {
			if (eatTotalCoinCount >= 10) {
				eatCoinBubbleLabelUILabel.text = string.Empty + " Max";
			} else {
				eatCoinBubbleLabelUILabel.text = string.Empty + "x " + eatTotalCoinCount;
			}
		} else {
			eatCoinBubbleLabelUILabel.text = string.Empty + "x 0";
		}
	}
	
	public virtual void DestroyDamage (){
		if (roboDestroyOn == false) {
			roboDestroyOn = true;
		
			RoboDestroyCount ();
			
			// 倍率アップアイテムを使用していない場合に倍率上昇（爆弾Lv5と関連）
			if (StaticVar.useItemRapidFireBomb == false) {
				// 欲望銃／ピンポンの爆発を適用しないようにする
				if (StaticVar.useItemPinPointBomb == false) {
					// The chain count rises only when neither the rapid-fire nor the pinpoint item
					// is in use.
					StaticVar.chainCount = StaticVar.chainCount + 1;	
				}
			}
			
			RoboDestroy ();
		}
	}

	public virtual void RoboDestroyCount (){
		StaticVar.achievRoboDestroyCount = StaticVar.achievRoboDestroyCount + 1;
		
		// 熟達モードでないとき冒険のミッションをカウントする
		if (StaticVar.expertOn == false) {
			// Outside expert mode, decrements slot 1 of the adventure robot counter.
			StaticVar.adventRoboCount[1] = StaticVar.adventRoboCount[1] - 1;
		}
	}

	public virtual IEnumerator BlastDamage (){
		if (roboDestroyOn == false) {
			// The flag is set before the 0.2-second wait, so damage arriving during the delay is
			// ignored. This coroutine must be run through StartCoroutine.
			roboDestroyOn = true;
			RoboDestroyCount ();

			// 倍率アップアイテムを使用していない場合に倍率上昇（爆弾Lv5と関連）
			if (StaticVar.useItemRapidFireBomb == false) {
				// 欲望銃／ピンポンの爆発を適用しないようにする
				if (StaticVar.useItemPinPointBomb == false) {
					StaticVar.chainCount = StaticVar.chainCount + 1;	
				}
			}

			yield return new WaitForSeconds (0.2f);
			effectController.ExplosionBomb (transform.position);
			RoboDestroy ();
		}
	}

	/// <summary>
	/// Same path as BlastDamage, but with no chain increase and no bomb explosion.
	/// </summary>
	public virtual IEnumerator ExtraBombDamage (){
		if (roboDestroyOn == false) {
			roboDestroyOn = true;
			RoboDestroyCount ();
			yield return new WaitForSeconds (0.2f);
			RoboDestroy ();
		}
	}

	public virtual void RoboDestroy (){

		if ((eatCoinCount > 0) || (eatBuyCoinCount > 0)) {
			// Every eaten coin, of either kind, is added to the saved "AchievDaruma" total.
			StaticVar.achievDarumaCount = StaticVar.achievDarumaCount + eatCoinCount;
			StaticVar.achievDarumaCount = StaticVar.achievDarumaCount + eatBuyCoinCount;
			PlayerPrefs.SetInt ("AchievDaruma", StaticVar.achievDarumaCount);
			PlayerPrefs.Save (); 
			GameObject.Find ("AchievController").SendMessage("AchievCheckDaruma", SendMessageOptions.DontRequireReceiver);
		
			// Pays ten per eaten coin minus the buy coins. For example, 3 ordinary plus 2 buy
			// gives 5×10−2 = 48.
			getCoinCount = (eatCoinCount + eatBuyCoinCount) * 10;
			getCoinCount = getCoinCount - eatBuyCoinCount;
			messageController.UpdateMoveDispCoinProc(transform.position, getCoinCount, eatBuyCoinCount);
			soundEffectController.PlaySoundEffect(33);
		}
		effectController.ExplosionRobo(transform.position);
		// The bubble lives under the panel, so it would outlive the robot unless it is removed
		// here.
		DeleteBubbleProc();
		Destroy (gameObject);		
	}
}
