/*
 * A robot target that takes three hits, changing its look and behaviour on each one before it is
 * destroyed. RoboDamage lowers the durability and picks a stage: at 2 the core turns yellow, smoke
 * appears and a mark starts flipping sides; at 1 the core turns red, gas appears and a jump loop
 * starts; at 0 it explodes. Update runs the star countdown, the flipping mark and the jump loop
 * from shared flags, and the last two share one timer field. In mission 4 each hit is reported
 * through Mission4CheckProc, which scores more while a star from SetMissionStar is attached.
 */
using UnityEngine;

[System.Serializable]
public class MissionRobo4 : MonoBehaviour {
	public Texture redTexture;
	public Texture yellowTexture;
	public GameObject missionStarPrefab;
	public GameObject smokeEffectPrefab;
	public GameObject gasEffectPrefab;
	public GameObject angryMarkPrefab;
	/// <summary>
	/// Hit points left; each RoboDamage call takes one, and the value selects the stage shown.
	/// </summary>
	private int roboDurability = 3;
	private GameObject smokeEffect;
	private GameObject gasEffect;
	private GameObject angryMark;
	private MissionController missionController;
	private EffectController effectController;
	private bool roboDestroyOn = false;
	private GameObject coreObject;
	/// <summary>
	/// Shared by the mark-flipping and jump phases; they never run at once because the stage at
	/// durability 1 clears angryOn before setting angry2On.
	/// </summary>
	private float timer;
	private bool angryOn = false;
	private bool angryLeftOn;
	private bool angry2On = false;
	private bool angryJumpUpOn;
	private bool angryJumpDownOn;
	private Vector3 fromPos;
	private Vector3 toPos;
	private GameObject missionStar;
	private Vector3 missionStarPos;
	private bool starOn = false;
	private float missionTimer;
	private int destroyStarTimer;
	private int dispTimer;
	private float countDownTimer;
	private Vector3 countDownPos;
	
	public virtual void Awake()
	{
		missionController = (MissionController)GameObject.Find("MissionController").GetComponent(typeof(MissionController));
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		coreObject = transform.Find("Core").gameObject;
		((Animation)gameObject.GetComponent(typeof(Animation))).Play("idle");
		roboDurability = 3;
		roboDestroyOn = false;
		angryOn = false;
		angry2On = false;
		starOn = false;
		// Jump endpoints: the rest point is 2.5 above the spawn position and the peak adds 1.5 in
		// z, so a jump runs forward and back along z at that height.
		fromPos = transform.position;
		fromPos.y = fromPos.y + 2.5f;
		toPos = transform.position;
		toPos.y = toPos.y + 2.5f;
		toPos.z = toPos.z + 1.5f;
	}
	
	public virtual void Update()
	{
		if (starOn)
		{
			missionTimer += UnityEngine.Time.deltaTime;
			countDownTimer += UnityEngine.Time.deltaTime;
			// SetMissionStar starts countDownTimer at 10, so the first frame shows a number at
			// once. With a 5 second star, the first display is 5 - round(0.02) = 5, then 4 about a
			// second later.
			if (countDownTimer > 1)
			{
				countDownTimer = 0;
				countDownPos = transform.position;
				countDownPos.z = countDownPos.z + 1;
				dispTimer = destroyStarTimer - Mathf.RoundToInt(missionTimer);
				effectController.CountDownEffect(countDownPos, dispTimer);
			}
			// Removes the star once the given seconds pass; after that, hits count as fails in
			// mission 4.
			if (missionTimer > destroyStarTimer)
			{
				starOn = false;
				Object.Destroy(missionStar);
			}
		}
		if (angryOn)
		{
			timer += UnityEngine.Time.deltaTime;
			// Once a second the mark is replaced on the other side, so it flips between
			// x-0.2/z+0.9 and x+0.2/z+1. It is parented to the robot so it follows the robot's
			// movement.
			if (timer > 1)
			{
				if (angryMark != null)
				{
					Object.Destroy(angryMark);
				}
				if (angryLeftOn)
				{
					timer = 0;
					angryLeftOn = false;
					angryMark = (GameObject)Object.Instantiate(angryMarkPrefab, transform.position, Quaternion.Euler(90, 0, 0));
					angryMark.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
					Vector3 pos = angryMark.transform.position;
					pos.x = angryMark.transform.position.x - 0.2f;
					angryMark.transform.position = pos;
					Vector3 pos2 = angryMark.transform.position;
					pos2.y = angryMark.transform.position.y + 0.75f;
					angryMark.transform.position = pos2;
					Vector3 pos3 = angryMark.transform.position;
					pos3.z = angryMark.transform.position.z + 0.9f;
					angryMark.transform.position = pos3;
					angryMark.transform.parent = transform;
				}
				else
				{
					timer = 0;
					angryLeftOn = true;
					angryMark = (GameObject)Object.Instantiate(angryMarkPrefab, transform.position, Quaternion.Euler(90, 0, 0));
					angryMark.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
					Vector3 pos4 = angryMark.transform.position;
					pos4.x = angryMark.transform.position.x + 0.2f;
					angryMark.transform.position = pos4;
					Vector3 pos5 = angryMark.transform.position;
					pos5.y = angryMark.transform.position.y + 0.75f;
					angryMark.transform.position = pos5;
					Vector3 pos6 = angryMark.transform.position;
					pos6.z = angryMark.transform.position.z + 1f;
					angryMark.transform.position = pos6;
					angryMark.transform.parent = transform;
				}
			}
		}
		// Everything below is the jump loop, which runs only after the second hit.
		if (!angry2On)
		{
			return;
		}
		timer += UnityEngine.Time.deltaTime;
		if (angryJumpUpOn)
		{
			// Vector3.Lerp clamps its factor to 0..1, so the rise takes one second while scaling
			// up to 1.2; the branch below snaps to the exact end values.
			transform.position = Vector3.Lerp(fromPos, toPos, timer);
			transform.localScale = Vector3.Lerp(new Vector3(1, 1, 1), new Vector3(1.2f, 1.2f, 1.2f), timer);
			if (timer > 1)
			{
				transform.position = toPos;
				transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
				timer = 0;
				angryJumpDownOn = true;
				angryJumpUpOn = false;
			}
		}
		else if (angryJumpDownOn)
		{
			transform.position = Vector3.Lerp(toPos, fromPos, timer);
			transform.localScale = Vector3.Lerp(new Vector3(1.2f, 1.2f, 1.2f), new Vector3(1, 1, 1), timer);
			if (timer > 1)
			{
				((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("angreyLand");
				// The landing puts the robot at y 0.75 rather than at fromPos height, so each
				// later rise starts by jumping from there up to the 2.5 offset.
				transform.position = fromPos;
				Vector3 pos7 = transform.position;
				pos7.y = 0.75f;
				transform.position = pos7;
				transform.localScale = new Vector3(1, 1, 1);
				timer = 0;
				angryJumpDownOn = false;
			}
		}
		else if (timer > 1)
		{
			timer = 0;
			((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("angreyJump");
			((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("jump");
			angryJumpUpOn = true;
		}
	}
	
	/// <summary>
	/// Attaches a star as a child at local y 1.4, z 1, so it moves with the robot and scales during
	/// jumps. starTimer is the number of seconds before Update removes it.
	/// </summary>
	public virtual void SetMissionStar(int starTimer)
	{
		missionStar = (GameObject)Object.Instantiate(missionStarPrefab, transform.position, Quaternion.Euler(90, 0, 0));
		missionStar.transform.parent = transform;
		Vector3 vector = missionStar.transform.localPosition;
		vector.y = 1.4f;
		missionStar.transform.localPosition = vector;
		vector = missionStar.transform.localPosition;
		vector.z = 1f;
		missionStar.transform.localPosition = vector;
		starOn = true;
		destroyStarTimer = starTimer;
		countDownTimer = 10f;
		missionTimer = 0f;
	}
	
	public virtual void DestroyDamage()
	{
		if (!roboDestroyOn)
		{
			RoboDamage();
		}
	}
	
	/// <summary>
	/// Coroutine that applies a hit 0.2 seconds later. The flag is checked before and after the
	/// wait because another hit may destroy the robot in between.
	/// </summary>
	public virtual System.Collections.IEnumerator BlastDamage()
	{
		if (!roboDestroyOn)
		{
			yield return new WaitForSeconds(0.2f);
			if (!roboDestroyOn)
				RoboDamage();
		}
	}
	
	public virtual void RoboDamage()
	{
		// No lower clamp is needed: the robot is destroyed at 0, and roboDestroyOn stops further
		// hits through the two damage entry points.
		roboDurability--;
		if (roboDurability <= 0)
		{
			roboDestroyOn = true;
			// The report is made before Destroy, while durability is already 0, so
			// Mission4CheckProc scores this as the final hit.
			if (StaticVar.missionNo == 4)
			{
				Mission4CheckProc();
			}
			effectController.ExplosionRobo(transform.position);
			Object.Destroy(gameObject);
		}
		else
		{
			if (roboDurability == 2)
			{
				if (StaticVar.missionNo == 4)
				{
					// Each of the three stages reports the hit in mission 4, so one robot can
					// score or fail up to three times.
					Mission4CheckProc();
				}
				((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("angrey", 0.1f);
				((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("idle", 0.5f);
				coreObject.GetComponent<Renderer>().material.SetTexture("_MainTex", yellowTexture);
				smokeEffect = (GameObject)Object.Instantiate(smokeEffectPrefab, transform.position, Quaternion.Euler(0, 180, 0));
				Vector3 pos = smokeEffect.transform.position;
				pos.z = smokeEffect.transform.position.z + 1f;
				smokeEffect.transform.position = pos;
				smokeEffect.transform.parent = transform;
				timer = 0;
				angryLeftOn = false;
				angryMark = (GameObject)Object.Instantiate(angryMarkPrefab, transform.position, Quaternion.Euler(90, 0, 0));
				angryMark.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				Vector3 pos2 = angryMark.transform.position;
				pos2.x = angryMark.transform.position.x - 0.2f;
				angryMark.transform.position = pos2;
				Vector3 pos3 = angryMark.transform.position;
				pos3.y = angryMark.transform.position.y + 0.75f;
				angryMark.transform.position = pos3;
				Vector3 pos4 = angryMark.transform.position;
				pos4.z = angryMark.transform.position.z + 0.9f;
				angryMark.transform.position = pos4;
				angryMark.transform.parent = transform;
				// The mark placed here is on the left with angryLeftOn false, so the first swap in
				// Update moves it to the right.
				angryOn = true;
			}
			else
			{
				if (StaticVar.missionNo == 4)
				{
					Mission4CheckProc();
				}
				// Stops the mark flipping, removes the smoke and the old mark, and then places a
				// single fixed mark before the jump loop starts.
				angryOn = false;
				if (smokeEffect != null)
				{
					Object.Destroy(smokeEffect);
				}
				if (angryMark != null)
				{
					Object.Destroy(angryMark);
				}
				coreObject.GetComponent<Renderer>().material.SetTexture("_MainTex", redTexture);
				gasEffect = (GameObject)Object.Instantiate(gasEffectPrefab, transform.position, Quaternion.Euler(0, 180, 0));
				gasEffect.transform.parent = transform;
				angryMark = (GameObject)Object.Instantiate(angryMarkPrefab, transform.position, Quaternion.Euler(90, 0, 0));
				Vector3 pos5 = angryMark.transform.position;
				pos5.x = angryMark.transform.position.x + 0.1f;
				angryMark.transform.position = pos5;
				Vector3 pos6 = angryMark.transform.position;
				pos6.y = angryMark.transform.position.y + 0.75f;
				angryMark.transform.position = pos6;
				Vector3 pos7 = angryMark.transform.position;
				pos7.z = angryMark.transform.position.z + 0.9f;
				angryMark.transform.position = pos7;
				angryMark.transform.parent = transform;
				((Animation)gameObject.GetComponent(typeof(Animation))).Play("angreyJump");
				((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("jump");
				timer = 0;
				// The jump starts rising at once, with no idle second before it.
				angryJumpUpOn = true;
				angry2On = true;
			}
		}
	}
	
	/// <summary>
	/// Reads durability after it has been lowered: with a star attached, a final hit scores 5 and
	/// an earlier one scores 9; with no star, any hit counts as a fail.
	/// </summary>
	public virtual void Mission4CheckProc()
	{
		if (starOn)
		{
			if (roboDurability <= 0)
			{
				missionController.Mission4NiceShoot(5);
			}
			else
			{
				missionController.Mission4NiceShoot(9);
			}
		}
		else
		{
			missionController.Mission4FailShoot();
		}
	}
	
	public virtual void Main()
	{
	}
}
