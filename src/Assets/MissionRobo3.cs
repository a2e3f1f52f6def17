/*
 * Drives a stationary mission robot that reacts to bombs that collide with it. A Bomb, Bomb1,
 * Bomb2 or Bomb6 that arrives with z below repelArea.z is knocked back with an x velocity of -10.
 * One arriving at or beyond that z destroys the robot and scores the hit as in the damage methods.
 * A Bomb4 is instead gripped on the left finger for 2 s, then thrown with the same velocity until
 * it passes repelArea.x, when it receives RepelBomb. repelArea is only set by Mission3Start or
 * Mission4Start, so both must run before any bomb contact.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MissionRobo3 : MonoBehaviour 
{
	public GameObject missionStarPrefab;

	private MissionController missionController;
	private EffectController effectController;
	private bool roboDestroyOn;
	private bool unyaunyaOn;
	private Vector3 repelArea;
	private float timer;
	private GameObject bomb4Object;
	private Transform fingerL;
	private Vector3 joinPos;
	private int roboNo;
	private GameObject missionStar;
	private Vector3 missionStarPos;
	private bool starOn;
	private int destroyStarTimer;
	private int dispTimer;
	private float countDownTimer;
	private Vector3 countDownPos;

	public void Awake () {
		missionController = GameObject.Find("MissionController").GetComponent<MissionController>();
		effectController = GameObject.Find("EffectController").GetComponent<EffectController>();
		// transform.Find returns null if this hierarchy path is missing, and the next line would
		// then throw.
		fingerL = transform.Find("Armature/Root/ArmL/HandL/FingerL");
		// joinPos is taken once from the finger's world position, offset by -0.2 in x and -0.6 in
		// z, with y fixed at 0.8.
		joinPos = fingerL.position;
		joinPos.x = joinPos.x - 0.2f;
		joinPos.y = 0.8f;
		joinPos.z = joinPos.z - 0.6f;
	}

	public void Update () {
		if (unyaunyaOn) {
			timer += Time.deltaTime;
			// Once the 2 s hold has passed, the release steps run on every frame, reapplying the
			// -10 x velocity, until the bomb crosses repelArea.x.
			if (timer > 2) {
				if (bomb4Object != null) {
					bomb4Object.transform.parent = null;
					Vector3 bombPos = bomb4Object.transform.position;
					// The bomb is put back to joinPos height before it is thrown, so it flies
					// level rather than from the finger's animated height.
					bombPos.y = joinPos.y;
					bomb4Object.transform.position = bombPos;
					gameObject.GetComponent<Animation>().CrossFade("repel");
					gameObject.GetComponent<Animation>().CrossFadeQueued("idle", 0.5f);
					// The Rigidbody is made non-kinematic so the velocity takes effect.
					bomb4Object.gameObject.GetComponent<Rigidbody>().isKinematic = false;
					bomb4Object.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(-10, 0, 0);
					// repelArea.x is 1.5 units left of the robot. Once the bomb is past it,
					// RepelBomb is sent and the hold state ends.
					if (bomb4Object.transform.position.x < repelArea.x) {
						bomb4Object.SendMessage("RepelBomb", SendMessageOptions.DontRequireReceiver);
						unyaunyaOn = false;
					}
				} else {
					// If the held bomb was destroyed during the hold, this just clears the state
					// so a new Bomb4 can be caught.
					unyaunyaOn = false;				
				}
			}
		}
		if (starOn) {
			timer += Time.deltaTime;
			countDownTimer += Time.deltaTime;
			if (countDownTimer > 1) {
				countDownTimer = 0;
				dispTimer = destroyStarTimer - Mathf.RoundToInt(timer);
				effectController.CountDownEffect(countDownPos, dispTimer);
			}
			if (timer > destroyStarTimer) {
				starOn = false;
				Destroy(missionStar);
			}
		}
	}

	public void Mission3Start(int shuffleRoboNo) {
		roboNo = shuffleRoboNo;
		gameObject.GetComponent<Animation>().CrossFade("idle");		
		roboDestroyOn = false;
		unyaunyaOn = false;
		// Example: a robot at (5, 0, 10) gets repelArea (3.5, 0, 10.92). A bomb touching it at z
		// 10.5 is repelled, while one at z 11 destroys the robot.
		repelArea = transform.position;
		repelArea.z = repelArea.z + 0.92f;
		repelArea.x = repelArea.x - 1.5f;
	}

	public void Mission4Start () {
		gameObject.GetComponent<Animation>().CrossFade("idle");		
		roboDestroyOn = false;
		unyaunyaOn = false;
		repelArea = transform.position;
		repelArea.z = repelArea.z + 0.92f;
		repelArea.x = repelArea.x - 1.5f;
	}

	public void SetMissionStar(int starTimer) {
		missionStarPos = transform.position;
		missionStarPos.y = 1;
		missionStarPos.z = missionStarPos.z + 1;
		missionStar = (GameObject)Instantiate(missionStarPrefab,
										missionStarPos,
                                    	Quaternion.Euler(90,0,0));
        missionStar.transform.parent = this.transform;
		starOn = true;
		destroyStarTimer = starTimer;
		countDownPos = transform.position;
		countDownPos.z = countDownPos.z + 1;
		countDownTimer = 10;
		timer = 0;
	}

	public void OnCollisionEnter (Collision collisionInfo) {
		if (collisionInfo.gameObject.tag == "Bomb"
				|| collisionInfo.gameObject.tag == "Bomb1"
				|| collisionInfo.gameObject.tag == "Bomb2"
				|| collisionInfo.gameObject.tag == "Bomb6"
				) {
			// The position check uses the bomb's z when contact happens, which decides between
			// repelling the bomb and taking the hit.
			if (collisionInfo.gameObject.transform.position.z < repelArea.z) {
				gameObject.GetComponent<Animation>().CrossFade("repel");
				gameObject.GetComponent<Animation>().CrossFadeQueued("idle", 0.5f);
				Vector3 bombPos = collisionInfo.gameObject.transform.position;
				// Moves the bomb 0.3 back in z before it is launched along -x.
				bombPos.z = bombPos.z - 0.3f;
				collisionInfo.gameObject.transform.position = bombPos;
				collisionInfo.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(-10, 0, 0);
			} else {
				// The bomb is told to destroy itself, then the hit is scored the same way as in
				// DestroyDamage, and the robot is destroyed directly.
				collisionInfo.gameObject.SendMessage("DestroyBomb", SendMessageOptions.DontRequireReceiver);
				if (StaticVar.missionNo == 3) {
					if (StaticVar.missionRoboCount == roboNo) {
							missionController.Mission3NiceShoot();
							StaticVar.missionRoboCount ++;
					} else {
							missionController.Mission3FailShoot();
					}
				}
				if (StaticVar.missionNo == 4) {
					if (starOn) {
						// Mission 4 scores this robot with 3, while the other robot classes pass 0
						// and 1.
						missionController.Mission4NiceShoot(3);
					} else {
						missionController.Mission4FailShoot();
					}
				}
				effectController.ExplosionRobo(transform.position);
				Destroy(gameObject);
			}
		}
		if (collisionInfo.gameObject.tag == "Bomb4") {
			// Only one Bomb4 is held at a time. Further Bomb4 contacts are ignored until the hold
			// ends in Update.
			if (!unyaunyaOn) {
				unyaunyaOn = true;
				timer = 0;
				bomb4Object = collisionInfo.gameObject;
				// The bomb is snapped to joinPos and parented to the finger so it moves with the
				// hand animation. Resetting timer starts the 2 s hold.
				bomb4Object.transform.position = joinPos;
				bomb4Object.transform.parent = fingerL;
				gameObject.GetComponent<Animation>().CrossFade("unya");
			}
		}
	}

	public void DestroyDamage () {
		// The latch allows only the first damage call to score. Mission 3 needs the matching
		// roboNo, and mission 4 needs the star to still be shown.
		if (roboDestroyOn == false) {
			roboDestroyOn = true;
			if (StaticVar.missionNo == 3) {
				if (StaticVar.missionRoboCount == roboNo) {
						missionController.Mission3NiceShoot();
						StaticVar.missionRoboCount ++;
				} else {
						missionController.Mission3FailShoot();
				}
			}
			if (StaticVar.missionNo == 4) {
				if (starOn) {
					missionController.Mission4NiceShoot(3);
				} else {
					missionController.Mission4FailShoot();
				}
			}
			effectController.ExplosionRobo(transform.position);
			RoboDestroy();
		}
	}

	/// <summary>
	/// Run as a coroutine. The latch is set before the 0.2 s delay so that overlapping damage is
	/// ignored. Both explosion effects are shown at the robot's position before it is destroyed.
	/// </summary>
	public IEnumerator BlastDamage () {
		if (roboDestroyOn == false) {
			roboDestroyOn = true;
			yield return new WaitForSeconds(0.2f);
			if (StaticVar.missionNo == 3) {
				if (StaticVar.missionRoboCount == roboNo) {
						missionController.Mission3NiceShoot();
						StaticVar.missionRoboCount ++;
				} else {
						missionController.Mission3FailShoot();
				}
			}
			if (StaticVar.missionNo == 4) {
				if (starOn) {
					missionController.Mission4NiceShoot(3);
				} else {
					missionController.Mission4FailShoot();
				}
			}
			effectController.ExplosionBomb(transform.position);
			effectController.ExplosionRobo(transform.position);
			RoboDestroy();
		}
	}

	public void RoboDestroy () {
		Destroy(gameObject);
	}
}
