/*
 * A robot target that, once started, patrols back and forth along z and is destroyed by its first
 * hit. Mission3Start or Mission4Start sets startOn, which lets FixedUpdate move the robot and
 * Update run the star countdown. TurnRobo reverses the direction at the z limits or when the robot
 * collides with a listed tag. DestroyDamage and BlastDamage report the hit for mission 3 or 4,
 * play the explosion and remove the object.
 */
using UnityEngine;

[System.Serializable]
public class MissionRobo8 : MonoBehaviour {
	public GameObject robo8SmokePrefab;
	public GameObject missionStarPrefab;
	/// <summary>
	/// Distance moved per physics step. It starts positive, and since it is subtracted, the first
	/// movement is toward lower z; TurnRobo flips its sign.
	/// </summary>
	private float moveZ = 0.02f;
	private bool directionUp = false;
	private bool roboDestroyOn = false;
	private MissionController missionController;
	private EffectController effectController;
	private GameObject smokeRObject;
	private GameObject smokeLObject;
	private Vector3 smokePos;
	private bool startOn = false;
	/// <summary>
	/// Shuffled position this robot holds in mission 3's required shooting order.
	/// </summary>
	private int roboNo;
	private GameObject missionStar;
	private Vector3 missionStarPos;
	private bool starOn = false;
	private float timer;
	private int destroyStarTimer;
	private int dispTimer;
	private float countDownTimer;
	private Vector3 countDownPos;
	
	public virtual void Awake()
	{
		missionController = (MissionController)GameObject.Find("MissionController").GetComponent(typeof(MissionController));
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		startOn = false;
		moveZ = 0.02f;
		directionUp = false;
		roboDestroyOn = false;
		// Two smoke effects are placed 0.3 to each side, lower and forward of the robot, and
		// parented so they follow the patrol.
		smokePos.x = transform.position.x - 0.3f;
		smokePos.y = transform.position.y - 0.5f;
		smokePos.z = transform.position.z + 0.5f;
		smokeRObject = (GameObject)Object.Instantiate(robo8SmokePrefab, smokePos, Quaternion.Euler(0, 0, 0));
		smokeRObject.transform.parent = transform;
		smokePos.x = transform.position.x + 0.3f;
		smokePos.y = transform.position.y - 0.5f;
		smokePos.z = transform.position.z + 0.5f;
		smokeLObject = (GameObject)Object.Instantiate(robo8SmokePrefab, smokePos, Quaternion.Euler(0, 0, 0));
		smokeLObject.transform.parent = transform;
	}
	
	public virtual void Update()
	{
		if (startOn && starOn)
		{
			// Counts only while the robot has been started, so a star set earlier does not expire
			// before the robot starts moving.
			timer += Time.deltaTime;
			countDownTimer += Time.deltaTime;
			if (countDownTimer > 1)
			{
				countDownTimer = 0;
				countDownPos = transform.position;
				countDownPos.z = countDownPos.z + 1;
				dispTimer = destroyStarTimer - Mathf.RoundToInt(timer);
				effectController.CountDownEffect(countDownPos, dispTimer);
			}
			if (timer > destroyStarTimer)
			{
				starOn = false;
				Object.Destroy(missionStar);
			}
		}
	}
	
	public virtual void FixedUpdate()
	{
		if (startOn)
		{
			Vector3 pos = transform.position;
			pos.z = transform.position.z - moveZ;
			transform.position = pos;
			// Patrol limits: the robot turns on leaving the range from -12 up to but not including
			// 0.
			if (transform.position.z < -12 || transform.position.z >= 0)
			{
				TurnRobo();
			}
		}
	}
	
	public virtual void Mission3Start(int shuffleRoboNo)
	{
		roboNo = shuffleRoboNo;
		((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("idle");
		startOn = true;
	}
	
	public virtual void Mission4Start()
	{
		((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("idle");
		startOn = true;
	}
	
	public virtual void SetMissionStar(int starTimer)
	{
		missionStarPos = transform.position;
		missionStarPos.y = 1;
		missionStarPos.z = missionStarPos.z + 1.1f;
		missionStar = (GameObject)Object.Instantiate(missionStarPrefab, missionStarPos, Quaternion.Euler(90, 0, 0));
		missionStar.transform.parent = transform;
		starOn = true;
		destroyStarTimer = starTimer;
		// Starting at 10 makes the first countdown number show on the next started frame.
		countDownTimer = 10f;
		timer = 0f;
	}
	
	public virtual void OnCollisionEnter(Collision collisionInfo)
	{
		// A collision with any of these tags reverses the patrol; other contacts leave the
		// direction unchanged.
		if (collisionInfo.gameObject.tag == "Block" || collisionInfo.gameObject.tag == "Block1" || collisionInfo.gameObject.tag == "Block3" || collisionInfo.gameObject.tag == "Block5" || collisionInfo.gameObject.tag == "Blocka" || collisionInfo.gameObject.tag == "DiceBlock" || collisionInfo.gameObject.tag == "Robo" || collisionInfo.gameObject.tag == "Robo2" || collisionInfo.gameObject.tag == "Robo3" || collisionInfo.gameObject.tag == "Robo4" || collisionInfo.gameObject.tag == "Robo8" || collisionInfo.gameObject.tag == "RoboC" || collisionInfo.gameObject.tag == "RoboD" || collisionInfo.gameObject.tag == "RoboG" || collisionInfo.gameObject.tag == "RoboH" || collisionInfo.gameObject.tag == "Border" || collisionInfo.gameObject.tag == "Wall")
		{
			TurnRobo();
		}
	}
	
	public virtual void TurnRobo()
	{
		if (directionUp)
		{
			directionUp = false;
			transform.rotation = Quaternion.Euler(270, 180, 0);
		}
		else
		{
			directionUp = true;
			transform.rotation = Quaternion.Euler(90, 180, 180);
		}
		// Flipping the sign reverses the movement in FixedUpdate, matching the new facing set
		// above.
		moveZ *= -1f;
	}
	
	public virtual void DestroyDamage()
	{
		if (!roboDestroyOn)
		{
			// The flag is set first so that a later hit of either kind does nothing.
			roboDestroyOn = true;
			if (StaticVar.missionNo == 3)
			{
				// Mission 3 counts a hit as correct only when this robot's number matches the
				// shared counter; advancing the counter makes the next number the target. For
				// example, with counter 2, robot 2 scores and the counter becomes 3, while any
				// other robot fails.
				if (StaticVar.missionRoboCount == roboNo)
				{
					missionController.Mission3NiceShoot();
					StaticVar.missionRoboCount++;
				}
				else
				{
					missionController.Mission3FailShoot();
				}
			}
			if (StaticVar.missionNo == 4)
			{
				if (starOn)
				{
					missionController.Mission4NiceShoot(2);
				}
				else
				{
					missionController.Mission4FailShoot();
				}
			}
			effectController.ExplosionRobo(transform.position);
			RoboDestroy();
		}
	}
	
	public virtual System.Collections.IEnumerator BlastDamage()
	{
		if (!roboDestroyOn)
		{
			// The flag is set before the 0.2 second wait, so a direct hit arriving during the wait
			// is ignored and the robot is reported only once.
			roboDestroyOn = true;
			yield return new WaitForSeconds(0.2f);
			if (StaticVar.missionNo == 3)
			{
				if (StaticVar.missionRoboCount == roboNo)
				{
					missionController.Mission3NiceShoot();
					StaticVar.missionRoboCount++;
				}
				else
				{
					missionController.Mission3FailShoot();
				}
			}
			if (StaticVar.missionNo == 4)
			{
				if (starOn)
				{
					missionController.Mission4NiceShoot(2);
				}
				else
				{
					missionController.Mission4FailShoot();
				}
			}
			effectController.ExplosionRobo(transform.position);
			// A blast adds the bomb explosion on top of the robot explosion used for a direct hit.
			effectController.ExplosionBomb(transform.position);
			RoboDestroy();
		}
	}
	
	public virtual void RoboDestroy()
	{
		Object.Destroy(gameObject);
	}
	
	public virtual void Main()
	{
	}
}
