/*
 * Drives a walking mission robot that is inert until Mission3Start or Mission4Start sets startOn.
 * In FixedUpdate it moves 0.02 units in x per physics step between x 0 and 12, and it reverses
 * through TurnRobo at those bounds or when it collides with any of the listed block, robot or wall
 * tags. On each step it also has a 1 in 1000 chance to run SlipAction, which stops its movement
 * for 3.5 s. The star countdown and the damage scoring work as in MissionRobo1, except that a nice
 * hit in mission 4 passes 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MissionRobo2 : MonoBehaviour 
{
	public GameObject missionStarPrefab;

	private float moveX;
	private bool directionRight;
	private bool sliping;
	private int randomSlip;
	private MissionController missionController;
	private EffectController effectController;
	private bool roboDestroyOn;
	/// <summary>
	/// startOn gates both Update and FixedUpdate, so neither walking nor the star countdown runs
	/// before a start method is called.
	/// </summary>
	private bool startOn;
	private int roboNo;
	private GameObject missionStar;
	private Vector3 missionStarPos;
	private bool starOn;
	private float timer;
	private int destroyStarTimer;
	private int dispTimer;
	private float countDownTimer;
	private Vector3 countDownPos;

	public void Awake () {
		missionController = GameObject.Find("MissionController").GetComponent<MissionController>();
		effectController = GameObject.Find("EffectController").GetComponent<EffectController>();
		startOn = false;
	}

	public void Update () {
		// The countdown position is recomputed on every tick, because the robot keeps walking
		// while the star is shown.
		if (startOn && starOn) {
			timer += Time.deltaTime;
			countDownTimer += Time.deltaTime;
			if (countDownTimer > 1) {
				countDownTimer = 0;
				countDownPos = transform.position;
				countDownPos.z = countDownPos.z + 1;
				dispTimer = destroyStarTimer - Mathf.RoundToInt(timer);
				effectController.CountDownEffect(countDownPos, dispTimer);
			}
			if (timer > destroyStarTimer) {
				starOn = false;
				Destroy(missionStar);
			}
		}
	}

	public void FixedUpdate () {
		if (startOn) {
			if (!sliping) {
				// Random.Range with int arguments excludes the upper bound, giving values 0 to
				// 999, so a slip has a 1 in 1000 chance on each physics step. At a 0.02 s fixed
				// step that is about one slip every 20 s.
				randomSlip = Random.Range(0, 1000);
				if (randomSlip == 0) {
					StartCoroutine(SlipAction());
				} else {
					Vector3 pos = transform.position;
					pos.x += moveX;
					transform.position = pos;
					// After a turn moveX has flipped sign, so the next step moves the robot back
					// inside the 0–12 range.
					if (transform.position.x > 12 || transform.position.x <= 0) {
						TurnRobo();
					}
				}
			}
		}
	}

	public void Mission3Start(int shuffleRoboNo) {
		roboNo = shuffleRoboNo;
		gameObject.GetComponent<Animation>().CrossFade("Walk");		
		// A positive moveX means walking toward larger x, which matches directionRight being true.
		moveX = 0.02f;
		directionRight = true;
		sliping = false;
		roboDestroyOn = false;
		startOn = true;
	}

	public void Mission4Start () {
		gameObject.GetComponent<Animation>().CrossFade("Walk");
		moveX = 0.02f;
		directionRight = true;
		sliping = false;
		roboDestroyOn = false;
		startOn = true;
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
		countDownTimer = 10;
		timer = 0;
	}

	public void OnCollisionEnter (Collision collisionInfo) {
		// Any contact with one of these tags reverses direction. Collisions with other tags, such
		// as bombs, do not turn the robot.
		if (collisionInfo.gameObject.tag == "Block" 
				|| collisionInfo.gameObject.tag == "Block1"
				|| collisionInfo.gameObject.tag == "Block3"
				|| collisionInfo.gameObject.tag == "Block5"
				|| collisionInfo.gameObject.tag == "Blocka"
				|| collisionInfo.gameObject.tag == "DiceBlock"
				|| collisionInfo.gameObject.tag == "Robo"
				|| collisionInfo.gameObject.tag == "Robo2"
				|| collisionInfo.gameObject.tag == "Robo3"
				|| collisionInfo.gameObject.tag == "Robo4"
				|| collisionInfo.gameObject.tag == "Robo8"
				|| collisionInfo.gameObject.tag == "RoboC"
				|| collisionInfo.gameObject.tag == "RoboD"
				|| collisionInfo.gameObject.tag == "RoboG"
				|| collisionInfo.gameObject.tag == "RoboH"
				|| collisionInfo.gameObject.tag == "Wall"
				) {
			TurnRobo();
		}
	}

	public void TurnRobo () {
		if (directionRight) {
			// The 230 and -40 X rotations are the two facing directions. The star is given the
			// same world rotation so it keeps matching the robot.
			transform.rotation = Quaternion.Euler(230,90,90);
			// Only touches the star while starOn is true; after the countdown destroys the star,
			// starOn is false, so the destroyed object is never used.
			if (starOn) {
				missionStar.transform.rotation = Quaternion.Euler(230,90,90);
			}
			directionRight = false;
		} else {
			transform.rotation = Quaternion.Euler(-40,90,90);
			if (starOn) {
				missionStar.transform.rotation = Quaternion.Euler(-40,90,90);
			}	
			directionRight = true;
		}
		// Flipping the sign keeps the speed at 0.02 and reverses the direction.
		moveX = moveX * -1;	
	}

	public IEnumerator SlipAction () {
		// While sliping is true, FixedUpdate neither moves the robot nor rolls for another slip.
		// The Slip, Struggle and Stand clips are queued to play in sequence.
		sliping = true;
		gameObject.GetComponent<Animation>().CrossFade("Slip", 0.5f);
		gameObject.GetComponent<Animation>().CrossFadeQueued("Struggle", 0.5f);
		gameObject.GetComponent<Animation>().CrossFadeQueued("Stand", 0.5f);
		// Walk is queued only after the 3.5 s wait, and then movement resumes.
		yield return new WaitForSeconds(3.5f);
		gameObject.GetComponent<Animation>().CrossFadeQueued("Walk", 0.5f);
		sliping = false;
	}

	public void DestroyDamage () {
		if (roboDestroyOn == false) {
			roboDestroyOn = true;
			if (StaticVar.missionNo == 3) {
				// Same ordered-shooting check as the other robots: only the robot whose roboNo
				// equals missionRoboCount advances the count.
				if (StaticVar.missionRoboCount == roboNo) {
						missionController.Mission3NiceShoot();
						StaticVar.missionRoboCount ++;
				} else {
						missionController.Mission3FailShoot();
				}
			}
			if (StaticVar.missionNo == 4) {
				if (starOn) {
					// Passes 1 here, while MissionRobo1 passes 0 and MissionRobo3 passes 3.
					missionController.Mission4NiceShoot(1);
				} else {
					missionController.Mission4FailShoot();
				}
			}
			effectController.ExplosionRobo(transform.position);
			RoboDestroy();
		}
	}
	
	/// <summary>
	/// Run as a coroutine. The latch is set before the 0.2 s delay, so a direct hit during the wait
	/// is ignored, and the robot keeps walking until it is destroyed.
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
					missionController.Mission4NiceShoot(1);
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
