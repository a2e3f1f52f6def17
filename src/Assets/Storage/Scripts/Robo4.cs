/*
 * Drives an enemy robot in a Unity scene that takes three hits before it is destroyed. Awake
 * creates a separate shadow object, works out the jump endpoints and starts the idle animation.
 * Hits arrive through DestroyDamage, BlastDamage or ExtraBombDamage. RoboDamage moves the robot
 * from idle to a flashing angry mark, then to repeated jumps, then to destruction with score and
 * counters. Update runs the mark and jump timers only while StaticVar.playStatus is "Play", "Fire"
 * or "Bomb8"; in any other status it snaps a jumping robot to the ground. The shadow has no
 * parent, so each method that destroys the robot also destroys it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Robo4 : MonoBehaviour {
	public Texture redTexture;
	public Texture yellowTexture;
	public int scorePoint;
	public int scoreColor;
	public GameObject roboShadowPrefab;
	public GameObject smokeEffectPrefab;
	public GameObject gasEffectPrefab;
	public GameObject angryMarkPrefab;
	
	private GameObject roboShadow;
	private GameObject smokeEffect;
	private GameObject gasEffect;
	private GameObject angryMark;
	/// <summary>
	/// Hits left, set to 3 in Awake: the first hit leaves 2 and starts the angry mark, the second
	/// leaves 1 and starts jumping, the third reaches 0 and destroys the robot.
	/// </summary>
	private int roboDurability;
	private EffectController effectController;
	/// <summary>
	/// Set once the robot is committed to destruction; callers check it so a robot is counted and
	/// scored only once.
	/// </summary>
	private bool roboDestroyOn;
	private GameObject coreObject;
	/// <summary>
	/// Shared by the mark-flashing and jump phases, and reset at every phase change.
	/// </summary>
	private float timer;
	private bool angryOn;
	private bool angryLeftOn;
	private bool angry2On;
	private bool angryJumpUpOn;
	private bool angryJumpDownOn;
	private bool stopMoveOn;
	private bool stickOn;
	private bool topOn;
	/// <summary>
	/// Jump start and peak: both are 2.5 above the spawn height, and the peak is a further 1.5
	/// along z.
	/// </summary>
	private Vector3 fromPos;
	private Vector3 toPos;
	private Vector3 extraBombScorePos;

	public virtual void Awake() {
		effectController = GameObject.Find("EffectController").GetComponent<EffectController>();
		coreObject = transform.Find("Core").gameObject;
		roboShadow = UnityEngine.Object.Instantiate(roboShadowPrefab, transform.position,
			Quaternion.Euler(90, 0, 0)) as GameObject;
		var shadowPos = roboShadow.transform.position;
		shadowPos.y = 0.3f;
		roboShadow.transform.position = shadowPos;
		shadowPos = roboShadow.transform.position;
		shadowPos.z = transform.position.z - 0.9f;
		roboShadow.transform.position = shadowPos;
		var shadowScale = roboShadow.transform.localScale;
		shadowScale.x = 1;
		roboShadow.transform.localScale = shadowScale;
		extraBombScorePos = transform.position;
		GetComponent<Animation>().Play("idle");
		roboDurability = 3;
		roboDestroyOn = false;
		angryOn = false;
		angry2On = false;
		stopMoveOn = false;
		stickOn = false;
		fromPos = transform.position;
		fromPos.y = fromPos.y + 2.5f;
		toPos = transform.position;
		toPos.y = toPos.y + 2.5f;
		toPos.z = toPos.z + 1.5f;
		// Exact float match on the spawn z marks a top-row robot. Example: a spawn x of 0 gives
		// jump endpoints at x 30, and each landing subtracts the 30 again.
		if (transform.position.z == -0.75f) {
			topOn = true;
			fromPos.x = fromPos.x + 30;
			toPos.x = toPos.x + 30;
		} else {
			topOn = false;
		}
	}

	public virtual void Update() {
		// After StickBomb4 has frozen the robot, Update does nothing for the rest of its life.
		if (stickOn)
			return;
		if (StaticVar.playStatus == "Play" || StaticVar.playStatus == "Fire"
		    || StaticVar.playStatus == "Bomb8") {
			if (stopMoveOn)
				stopMoveOn = false;
			// Once a second the mark is destroyed and re-created, alternating between a left
			// offset (x -0.2, z +0.9) and a right offset (x +0.2, z +1).
			if (angryOn) {
				timer += Time.deltaTime;
				if (timer > 1f) {
					if (angryMark != null) {
						UnityEngine.Object.Destroy(angryMark);
					}
					if (angryLeftOn) {
						timer = 0.0f;
						angryLeftOn = false;
						angryMark = UnityEngine.Object.Instantiate(angryMarkPrefab,
							transform.position, Quaternion.Euler(90, 0, 0)) as GameObject;
						angryMark.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
						var markPos = angryMark.transform.position;
						markPos.x -= 0.2f;
						markPos.y += 0.75f;
						markPos.z += 0.9f;
						angryMark.transform.position = markPos;
						angryMark.transform.parent = transform;
					} else {
						timer = 0.0f;
						angryLeftOn = true;
						angryMark = UnityEngine.Object.Instantiate(angryMarkPrefab,
							transform.position, Quaternion.Euler(90, 0, 0)) as GameObject;
						angryMark.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
						var markPos = angryMark.transform.position;
						markPos.x += 0.2f;
						markPos.y += 0.75f;
						markPos.z += 1;
						angryMark.transform.position = markPos;
						angryMark.transform.parent = transform;
					}
				}
			}
			// Jump cycle: 1 s rising from fromPos to toPos while scaling 1 to 1.2 and shrinking
			// the shadow, 1 s falling back, then a 1.5 s pause before the next rise. Vector3.Lerp
			// clamps t at 1, and the code then snaps each pose exactly.
			if (angry2On) {
				timer += Time.deltaTime;
				if (angryJumpUpOn) {
					transform.position = Vector3.Lerp(fromPos, toPos, timer);
					transform.localScale = Vector3.Lerp(new Vector3(1, 1, 1), new Vector3(1.2f, 1.2f, 1.2f), timer);
					roboShadow.transform.localScale = Vector3.Lerp(new Vector3(1, 0.4f, 0.4f),
						new Vector3(0.8f, 0.2f, 0.2f), timer);
					if (timer > 1f) {
						transform.position = toPos;
						transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
						roboShadow.transform.localScale = new Vector3(0.8f, 0.2f, 0.2f);
						timer = 0.0f;
						angryJumpDownOn = true;
						angryJumpUpOn = false;
					}
				} else if (angryJumpDownOn) {
					transform.position = Vector3.Lerp(toPos, fromPos, timer);
					transform.localScale = Vector3.Lerp(new Vector3(1.2f, 1.2f, 1.2f), new Vector3(1, 1, 1), timer);
					roboShadow.transform.localScale = Vector3.Lerp(new Vector3(0.8f, 0.2f, 0.2f),
						new Vector3(1, 0.4f, 0.4f), timer);
					if (timer > 1f) {
						// Landing keeps the spawn z but uses a fixed height of 0.75, not fromPos's
						// raised y.
						GetComponent<Animation>().CrossFade("angreyLand");
						transform.position = fromPos;
						var landPos = transform.position;
						if (topOn) {
							landPos.x -= 30;
						}
						landPos.y = 0.75f;
						transform.position = landPos;
						transform.localScale = new Vector3(1, 1, 1);
						roboShadow.transform.localScale = new Vector3(1, 0.4f, 0.4f);
						timer = 0.0f;
						angryJumpDownOn = false;
					}
				} else if (timer > 1.5f) {
					timer = 0.0f;
					GetComponent<Animation>().CrossFade("angreyJump");
					GetComponent<Animation>().CrossFadeQueued("jump");
					angryJumpUpOn = true;
				}
			}
		} else {
			// stopMoveOn lets this snap to the ground happen once per pause and is cleared when
			// play resumes. Setting angryJumpUpOn makes the robot start a new rise on the first
			// frame of play.
			if (angry2On && !stopMoveOn) {
				stopMoveOn = true;
				GetComponent<Animation>().CrossFade("angreyLand");
				transform.position = fromPos;
				var landPos = transform.position;
				if (topOn) {
					landPos.x -= 30;
				}
				landPos.y = 0.75f;
				transform.position = landPos;
				transform.localScale = new Vector3(1, 1, 1);
				roboShadow.transform.localScale = new Vector3(1, 0.4f, 0.4f);
				timer = 0.0f;
				angryJumpUpOn = true;
				angryJumpDownOn = false;
			}
		}
	}

	public virtual void DestroyDamage() {
		if (!roboDestroyOn) {
			RoboDamage();
		}
	}

	/// <summary>
	/// Checks the flag again after the 0.2 s wait, because the robot may have been destroyed in the
	/// meantime.
	/// </summary>
	public virtual IEnumerator BlastDamage() {
		if (!roboDestroyOn) {
			yield return new WaitForSeconds(0.2f);
			if (!roboDestroyOn)
				RoboDamage();
		}
	}

	/// <summary>
	/// Has no guard of its own; DestroyDamage and BlastDamage check roboDestroyOn before calling
	/// it.
	/// </summary>
	public virtual void RoboDamage() {
		roboDurability--;
		if (roboDurability <= 0) {
			roboDestroyOn = true;
			// Chain count rises only when neither item bomb is in use.
			if (!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb) {
				StaticVar.chainCount++;
			}
			RoboDestroyCount();
			effectController.ExplosionRobo(transform.position);
			effectController.ScoreEffect(scorePoint, scoreColor, transform.position, 1);
			UnityEngine.Object.Destroy(gameObject);
			UnityEngine.Object.Destroy(roboShadow);
		} else if (roboDurability == 2) {
			GetComponent<Animation>().CrossFade("angrey", 0.1f);
			GetComponent<Animation>().CrossFadeQueued("idle", 0.5f);
			coreObject.GetComponent<Renderer>().material.SetTexture("_MainTex",
				yellowTexture);
			smokeEffect = UnityEngine.Object.Instantiate(smokeEffectPrefab, transform.position,
				Quaternion.Euler(0, 180, 0)) as GameObject;
			var smokePos = smokeEffect.transform.position;
			smokePos.z += 1;
			smokeEffect.transform.position = smokePos;
			smokeEffect.transform.parent = transform;
			timer = 0.0f;
			angryLeftOn = false;
			angryMark = UnityEngine.Object.Instantiate(angryMarkPrefab, transform.position,
				Quaternion.Euler(90, 0, 0)) as GameObject;
			angryMark.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			var markPos = angryMark.transform.position;
			markPos.x -= 0.2f;
			markPos.y += 0.75f;
			markPos.z += 0.9f;
			angryMark.transform.position = markPos;
			angryMark.transform.parent = transform;
			angryOn = true;
		} else {
			angryOn = false;
			if (smokeEffect != null) {
				UnityEngine.Object.Destroy(smokeEffect);
			}
			if (angryMark != null) {
				UnityEngine.Object.Destroy(angryMark);
			}
			coreObject.GetComponent<Renderer>().material.SetTexture("_MainTex",
				redTexture);
			gasEffect = UnityEngine.Object.Instantiate(gasEffectPrefab, transform.position,
				Quaternion.Euler(0, 180, 0)) as GameObject;
			gasEffect.transform.parent = transform;
			angryMark = UnityEngine.Object.Instantiate(angryMarkPrefab, transform.position,
				Quaternion.Euler(90, 0, 0)) as GameObject;
			var markPos = angryMark.transform.position;
			markPos.x += 0.1f;
			markPos.y += 0.75f;
			markPos.z += 0.9f;
			angryMark.transform.position = markPos;
			angryMark.transform.parent = transform;
			GetComponent<Animation>().Play("angreyJump");
			GetComponent<Animation>().CrossFade("jump");
			timer = 0.0f;
			angryJumpUpOn = true;
			angry2On = true;
		}
	}

	/// <summary>
	/// Adds to the achievement count and, outside expert mode, lowers entry 1 of adventRoboCount.
	/// </summary>
	public virtual void RoboDestroyCount() {
		StaticVar.achievRoboDestroyCount++;
		if (!StaticVar.expertOn) {
			StaticVar.adventRoboCount[1] = StaticVar.adventRoboCount[1] - 1;
		}
	}

	/// <summary>
	/// Destroys the robot whatever its durability and counts the kill, with no explosion, score or
	/// chain count; removal waits 0.2 s.
	/// </summary>
	public virtual IEnumerator ExtraBombDamage() {
		if (!roboDestroyOn) {
			roboDestroyOn = true;
			RoboDestroyCount();
			yield return new WaitForSeconds(0.2f);
			UnityEngine.Object.Destroy(gameObject);
			UnityEngine.Object.Destroy(roboShadow);
		}
	}

	/// <summary>
	/// Acts only during the jumping state, leaving the robot on the ground for good. Damage still
	/// works afterwards.
	/// </summary>
	public virtual void StickBomb4() {
		if (angry2On) {
			stickOn = true;
			GetComponent<Animation>().CrossFade("idle");
			transform.position = fromPos;
			var landPos = transform.position;
			if (topOn) {
				landPos.x -= 30;
			}
			landPos.y = 0.75f;
			transform.position = landPos;
			transform.localScale = new Vector3(1, 1, 1);
			roboShadow.transform.localScale = new Vector3(1, 0.4f, 0.4f);
			timer = 0.0f;
			angryJumpUpOn = true;
			angryJumpDownOn = false;
		}
	}

	/// <summary>
	/// Removes the robot and its shadow without counting or scoring.
	/// </summary>
	public virtual void OnDelete() {
		UnityEngine.Object.Destroy(gameObject);
		UnityEngine.Object.Destroy(roboShadow);
	}
}
