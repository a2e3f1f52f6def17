/*
 * Drives one stationary mission robot: Mission1Start drops it 15 units along z over one second,
 * Mission3Start gives it its place in the required shooting order, and SetMissionStar attaches a
 * star that counts down and then disappears. DestroyDamage and BlastDamage score the hit through
 * MissionController, using the shared StaticVar mission state, then show explosions and destroy
 * the robot. The roboDestroyOn latch makes sure a robot scores at most once, whichever damage path
 * reaches it first. The timer field drives both the drop and the star countdown, and Mission1Start
 * and SetMissionStar each reset it to 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MissionRobo1 : MonoBehaviour 
{
	public GameObject missionStarPrefab;

	private EffectController effectController;
	private bool roboDestroyOn;
	private Vector3 fromPos;
	private Vector3 toPos;
	private bool fallOn;
	private float timer;
	private MissionController missionController;
	private int roboNo;
	private GameObject missionStar;
	private Vector3 missionStarPos;
	private bool starOn;
	private int destroyStarTimer;
	private int dispTimer;
	private float countDownTimer;
	private Vector3 countDownPos;

	public void Awake () {
		effectController = GameObject.Find("EffectController").GetComponent<EffectController>();
		missionController = GameObject.Find("MissionController").GetComponent<MissionController>();
		roboDestroyOn = false;
		fallOn = false;
		starOn = false;
	}

	public void Update () {
		if (fallOn) {
			// The timer counts seconds, so the Lerp covers the whole drop in one second; at timer
			// 0.5 the robot is 7.5 units along its path.
			transform.position = Vector3.Lerp(fromPos, toPos, timer);
			timer += Time.deltaTime;
			if (timer > 1) {
				fallOn = false;
				// Snaps to the exact target, because the last Lerp used a timer value at or just
				// below 1.
				transform.position = toPos;
			}
		}	
		if (starOn) {
			timer += Time.deltaTime;
			countDownTimer += Time.deltaTime;
			// SetMissionStar starts countDownTimer at 10, so the first number shows on the first
			// frame. With starTimer 5, the display reads 5 and then about once a second 4, 3 and
			// so on.
			if (countDownTimer > 1) {
				countDownTimer = 0;
				dispTimer = destroyStarTimer - Mathf.RoundToInt(timer);
				effectController.CountDownEffect(countDownPos, dispTimer);
			}
			// After the star is gone starOn is false, so any later hit in mission 4 counts as
			// Mission4FailShoot.
			if (timer > destroyStarTimer) {
				starOn = false;
				Destroy(missionStar);
			}
		}
	}
	
	public void DestroyDamage () {
		// The latch is set first, so repeated or overlapping damage calls score and explode only
		// once.
		if (roboDestroyOn == false) {
			roboDestroyOn = true;
			if (StaticVar.missionNo == 3) {
				// In mission 3, robots must be destroyed in order. The shared missionRoboCount
				// holds the roboNo that is expected next, and only a correct hit advances it.
				if (StaticVar.missionRoboCount == roboNo) {
						missionController.Mission3NiceShoot();
						StaticVar.missionRoboCount ++;
				} else {
						missionController.Mission3FailShoot();
				}
			}
			if (StaticVar.missionNo == 4) {
				// In mission 4 a hit counts as nice only while the star is still shown. This class
				// passes 0, MissionRobo2 passes 1 and MissionRobo3 passes 3.
				if (starOn) {
					missionController.Mission4NiceShoot(0);
				} else {
					missionController.Mission4FailShoot();
				}
			}
			effectController.ExplosionRobo(transform.position);
			RoboDestroy();
		}
	}
	
	/// <summary>
	/// This must be started as a coroutine. The latch is set before the 0.2 s wait, so a
	/// DestroyDamage call during the wait does nothing. The star may expire during the wait, which
	/// changes the mission 4 result.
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
					missionController.Mission4NiceShoot(0);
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
	
	public void Mission1Start () {
		gameObject.GetComponent<Animation>().CrossFade("idle");
		timer = 0;
		fallOn = true;	
		fromPos = transform.position;
		toPos = transform.position;
		// The target is the current position moved 15 units back along z.
		toPos.z -= 15;
	}

	public void Mission3Start(int shuffleRoboNo) {
		roboNo = shuffleRoboNo;
		gameObject.GetComponent<Animation>().CrossFade("idle");		
	}
	
	public void Mission4Start() {
		gameObject.GetComponent<Animation>().CrossFade("idle");		
	}

	public void SetMissionStar(int starTimer) {
		missionStarPos = transform.position;
		// The star sits at height 1, one unit further along z, turned 90° on X. It is parented to
		// the robot, so it follows the robot and is destroyed with it.
		missionStarPos.y = 1;
		missionStarPos.z = missionStarPos.z + 1;
		missionStar = (GameObject)Instantiate(missionStarPrefab,
										missionStarPos,
                                    	Quaternion.Euler(90,0,0));
        missionStar.transform.parent = this.transform;
		starOn = true;
		countDownPos = transform.position;
		countDownPos.z = countDownPos.z + 1;
		destroyStarTimer = starTimer;
		// The high starting value forces an immediate first countdown display. Resetting timer
		// restarts the elapsed time that is compared against starTimer.
		countDownTimer = 10;
		timer = 0;
	}
}
