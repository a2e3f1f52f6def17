/*
 * A robot that is shielded until StartCount is called, and then counts down over turns shown by a
 * numbered bubble. Each NoBomb call while counting takes one off the counter and redraws the
 * bubble. At zero it fires one missile per point of global energy; otherwise the play controller
 * is told to go on. Update removes the bubble whenever the play status is neither Play nor Fire,
 * and redraws it on return. Damage before counting starts only plays a barrier effect.
 */
using UnityEngine;
using System.Collections;

public class RoboH : MonoBehaviour {
	public int scorePoint;
	public int scoreColor;
	public GameObject roboShadowPrefab;
	public GameObject bubble1Prefab;
	public GameObject bubble2Prefab;
	public GameObject bubble3Prefab;
	public GameObject bubble4Prefab;
	public GameObject bubble5Prefab;
	public GameObject ninjinMissilePrefab;
	/// <summary>
	/// Turns left before firing; it starts at 6 and ResetCount puts it back to 5.
	/// </summary>
	private int countDown;
	private GameObject roboShadow;
	private GameObject bubble;
	private PlayModeController playController;
	private EffectController effectController;
	private SoundEffectController soundEffectController;
	private bool roboDestroyOn;
	private bool countStartOn;
	private bool dispBubbleOn;
	private Vector3 bubblePos;
	private int ninjinMissileValue;
	private int i;
	private int randomx;

	public void Awake() {
		playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		soundEffectController = (SoundEffectController)GameObject.Find("SoundEffectController").GetComponent(typeof(SoundEffectController));
		
		roboShadow = (GameObject)Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90, 0, 0));
		float posYy = 0.3f;
		Vector3 wkPoss0 = roboShadow.transform.position;
    	wkPoss0.y = posYy;
      	roboShadow.transform.position = wkPoss0;
      
		float posZy = (transform.position.z - 0.7f);
		Vector3 wkPoss1 = roboShadow.transform.position;
		wkPoss1.z = posZy;
		roboShadow.transform.position = wkPoss1;

		roboShadow.transform.parent = transform;
		
		// The bubble position is computed once from the starting position: 30 along x, 2 up and
		// 1.2 along z.
		bubblePos = transform.position;
		bubblePos.x = bubblePos.x + 30;
		bubblePos.y = bubblePos.y + 2.0f;
		bubblePos.z = bubblePos.z + 1.2f;
		
	}

	public void Start() {
		((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("idle");
		countDown = 6;
		roboDestroyOn = false;
		countStartOn = false;
	}
	
	public void Update () {
		if(StaticVar.playStatus == "Play" || StaticVar.playStatus == "Fire") {
			// StartCount sets dispBubbleOn itself, so the first bubble comes from NoBomb; this
			// branch only redraws a bubble that was removed outside play.
			if(countStartOn && !dispBubbleOn) {
				dispBubbleOn = true;
				DispBubbleProc();
			}
		} else {
			if(bubble != null) {
				dispBubbleOn = false;
				Destroy(bubble);
			}
		}
	}
	
	public void DestroyDamage() {
		// Before StartCount, a hit cannot destroy the robot.
		if(countStartOn) {
			if(!roboDestroyOn) {
				roboDestroyOn = true;
				RoboDestroyCount();
				RoboDestroy();
			}
		} else effectController.RobohBarrier(transform.position);
	}
	
	public void RoboDestroyCount() {
		StaticVar.achievRoboDestroyCount++;
		if(!StaticVar.expertOn) StaticVar.adventRoboCount[1] = StaticVar.adventRoboCount[1] - 1;
	}
	
	public IEnumerator BlastDamage() {
		if(countStartOn) {
			if(!roboDestroyOn) {
				roboDestroyOn = true;
				RoboDestroyCount();
				yield return new WaitForSeconds(0.2f);
				effectController.ExplosionBomb(transform.position);
				RoboDestroy();
			}
		} else effectController.RobohBarrier(transform.position);
	}
	
	/// <summary>
	/// Unlike the other two paths, this one ignores the shield and removes the robot with no
	/// explosion, score or chain count.
	/// </summary>
	public IEnumerator ExtraBombDamage() {
		if(!roboDestroyOn) {
			roboDestroyOn = true;
			RoboDestroyCount();
			yield return new WaitForSeconds(0.2f);
			Destroy(gameObject);
		}
	}
	
	public void RoboDestroy() {
		if(!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb) StaticVar.chainCount++;
		effectController.ExplosionRobo(transform.position);
		effectController.ScoreEffect(scorePoint, scoreColor, transform.position, 1);
		Destroy(gameObject);
	}
	
	public void StartCount() {
		if(!countStartOn) {
			countStartOn = true;
			dispBubbleOn = true;
		}
	}
	
	public void NoBomb() {
		if(countStartOn) {
			// Starting from 6, five calls show bubbles 5, 4, 3, 2 and 1, and the sixth reaches 0
			// and fires.
			countDown = countDown - 1;
			if(countDown <= 0) {
				Destroy(bubble);
				ninjinMissileValue = StaticVar.energy;
				// With energy 0, no missiles fire and play simply continues. The missile coroutine
				// never calls SetRoboHstandby.
				if(ninjinMissileValue > 0) StartCoroutine(NinjinMissileProc());
				else playController.SetRoboHstandby();
			} else {
				DispBubbleProc();
				playController.SetRoboHstandby();
			}
		} else playController.SetRoboHstandby();
	}
	
	public void DispBubbleProc() {
		// Counts 2 to 5 pick their own bubble, and any other count (1 in the normal flow) uses
		// bubble one. Count 5 only instantiates, without destroying an old bubble.
		if(countDown == 2) {
			((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("countdown2");
			Destroy(bubble);
			bubble = (GameObject)Instantiate(bubble2Prefab, bubblePos, Quaternion.Euler(90, 0, 0));
			bubble.transform.parent = transform;
		} else if(countDown == 3) {
			Destroy(bubble);
			bubble = (GameObject)Instantiate(bubble3Prefab, bubblePos, Quaternion.Euler(90, 0, 0));
			bubble.transform.parent = transform;
		} else if(countDown == 4) {
			Destroy(bubble);
			bubble = (GameObject)Instantiate(bubble4Prefab, bubblePos, Quaternion.Euler(90, 0, 0));
			bubble.transform.parent = transform;
		} else if(countDown == 5) {
			((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("countdown3");
			bubble = (GameObject)Instantiate(bubble5Prefab, bubblePos, Quaternion.Euler(90, 0, 0));
			bubble.transform.parent = transform;
		} else {
			((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("countdown1");
			Destroy(bubble);
			bubble = (GameObject)Instantiate(bubble1Prefab, bubblePos, Quaternion.Euler(90, 0, 0));
			bubble.transform.parent = transform;
		}
	}
	
	public IEnumerator NinjinMissileProc() {
		GameObject ninjinMissile = null;
		Vector3 fromPos;
		((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("fire");
		fromPos = transform.position;
		fromPos.z = (fromPos.z - 0.5f);
		
		i=0;
		// The first loop launches one rising missile per energy point from the robot, 0.3 seconds
		// apart.
		while(i < ninjinMissileValue) {
			ninjinMissile = (GameObject)Instantiate(ninjinMissilePrefab, transform.position, Quaternion.Euler(0, 180, 0));
			ninjinMissile.SendMessage("RiseNinjinMissile", SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds(0.3f);
			i++;
		}
		yield return new WaitForSeconds(1.0f);
		i=0;
		// After a one second pause, the same number of missiles spawn at a random integer x from 2
		// to 12, since the upper bound of Random.Range on ints is exclusive. Each missile is
		// passed its index.
		while(i < ninjinMissileValue) {
			randomx = Random.Range(2, 13);
			ninjinMissile = (GameObject)Instantiate(ninjinMissilePrefab, new Vector3(randomx, 1.5f, 5), Quaternion.Euler(0, 0, 0));
			ninjinMissile.SendMessage("SetEnergyPos", i, SendMessageOptions.DontRequireReceiver);
			i++;
		}
	}
	
	public void ResetCount () {
		if(countStartOn) {
			((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("idle");
			// Resetting to 5 means the next NoBomb shows bubble 4, and the fifth call after the
			// reset fires. Clearing roboDestroyOn lets the robot be destroyed again.
			countDown = 5;
			roboDestroyOn = false;
		}
	}
	
	public void OnDelete() {
		Destroy(gameObject);
	}
}
