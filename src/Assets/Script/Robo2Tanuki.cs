/*
 * Drives a walking robot that paces along x, with a shadow and a tinted happa object spawned
 * alongside it in Awake. While the mode and play status allow, FixedUpdate moves the robot and its
 * shadow by moveX each fixed step. TurnRobo flips its direction at the x limits or when it hits
 * one of the listed blocks, robots or walls. A one-in-a-thousand roll starts SlipAction, which
 * halts walking for 3.5 seconds. DestroyDamage and BlastDamage remove it once and report its
 * position to the RoboTanukiController clone.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Robo2Tanuki : MonoBehaviour
{
	public GameObject roboShadowPrefab;
	public GameObject happaPrefab;
	/// <summary>
	/// Not parented to the robot, so FixedUpdate moves it in step and RoboDestroy destroys it
	/// separately.
	/// </summary>
	private GameObject roboShadow;
	private GameObject happa;
	private float moveX;
	private bool directionRight;
	private bool sliping;
	private int randomSlip;
	private bool roboDestroyOn;
	private Transform rootBone;

	public virtual void Awake()
	{
		// The shadow lies flat at a fixed height of 0.3, 0.9 behind the robot in z, and is
		// narrowed to 0.7 in x.
		roboShadow = (GameObject)UnityEngine.Object.Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90f, 0f, 0f));
		Vector3 shadowPosition = roboShadow.transform.position;
		shadowPosition.y = 0.3f;
		roboShadow.transform.position = shadowPosition;
		shadowPosition = roboShadow.transform.position;
		shadowPosition.z = transform.position.z - 0.9f;
		roboShadow.transform.position = shadowPosition;
		Vector3 shadowScale = roboShadow.transform.localScale;
		shadowScale.x = 0.7f;
		roboShadow.transform.localScale = shadowScale;
		// The Armature/Root child must exist, since its position is read at once; happa is
		// parented to it after placement so it follows the animated skeleton.
		rootBone = transform.Find("Armature/Root");
		happa = (GameObject)UnityEngine.Object.Instantiate(happaPrefab, rootBone.position, Quaternion.Euler(-60f, -5f, 50f));
		((Renderer)happa.GetComponent(typeof(Renderer))).material.SetColor("_Color", new Color32(0, 102, 254, 255));
		Vector3 happaPosition = happa.transform.position;
		happaPosition.y = 1.8f;
		happa.transform.position = happaPosition;
		happaPosition = happa.transform.position;
		happaPosition.z = transform.position.z + 0.9f;
		happa.transform.position = happaPosition;
		happa.transform.parent = rootBone;
		// Starts facing right; TurnRobo switches between this rotation and the one at 230 degrees.
		transform.rotation = Quaternion.Euler(-40f, 90f, 90f);
	}

	public virtual void Start()
	{
		((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("Walk");
		// Positive moveX means rightward, matching directionRight; TurnRobo changes both together.
		moveX = 0.02f;
		directionRight = true;
		sliping = false;
		roboDestroyOn = false;
	}

	public virtual void FixedUpdate()
	{
		if (StaticVar.modeType == "Play")
		{
			if (StaticVar.playStatus == "Play" || StaticVar.playStatus == "Fire" || StaticVar.playStatus == "Bomb8")
			{
				if (!sliping)
				{
					// Range with int bounds gives 0 to 999, so a slip starts with a 1/1000 chance
					// per fixed step and replaces that step's movement.
					randomSlip = UnityEngine.Random.Range(0, 1000);
					if (randomSlip == 0)
					{
						StartCoroutine_Auto(SlipAction());
					}
					else
					{
						Vector3 position = transform.position;
						position.x = transform.position.x + moveX;
						transform.position = position;
						Vector3 shadowPosition = roboShadow.transform.position;
						shadowPosition.x = roboShadow.transform.position.x + moveX;
						roboShadow.transform.position = shadowPosition;
						// Example: walking right at 0.02 per step from 11.99 reaches 12.01 and
						// turns, and the next step brings it back to 11.99; the <= 0 test catches
						// the left edge.
						if (transform.position.x > 12 || transform.position.x <= 0)
						{
							TurnRobo();
						}
					}
				}
			}
		}
	}

	public virtual void OnCollisionEnter(Collision collisionInfo)
	{
		if (StaticVar.modeType == "Play")
		{
			// Any of these tags reverses direction; all other tags are ignored except Bomb2.
			if (collisionInfo.gameObject.tag == "Block" || collisionInfo.gameObject.tag == "Block1" || collisionInfo.gameObject.tag == "Block3" || collisionInfo.gameObject.tag == "Block5" || collisionInfo.gameObject.tag == "Blocka" || collisionInfo.gameObject.tag == "DiceBlock" || collisionInfo.gameObject.tag == "Robo" || collisionInfo.gameObject.tag == "Robo2" || collisionInfo.gameObject.tag == "Robo3" || collisionInfo.gameObject.tag == "Robo4" || collisionInfo.gameObject.tag == "Robo8" || collisionInfo.gameObject.tag == "RoboBTop" || collisionInfo.gameObject.tag == "RoboBBottom" || collisionInfo.gameObject.tag == "RoboC" || collisionInfo.gameObject.tag == "RoboD" || collisionInfo.gameObject.tag == "RoboG" || collisionInfo.gameObject.tag == "RoboH" || collisionInfo.gameObject.tag == "Wall")
			{
				TurnRobo();
			}
			else if (collisionInfo.gameObject.tag == "Bomb2")
			{
				// Bomb2 does not turn the robot; it only receives HitRoboTanuki, and the robot
				// keeps walking.
				collisionInfo.gameObject.SendMessage("HitRoboTanuki", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public virtual void TurnRobo()
	{
		if (directionRight)
		{
			transform.rotation = Quaternion.Euler(230f, 90f, 90f);
			directionRight = false;
		}
		else
		{
			transform.rotation = Quaternion.Euler(-40f, 90f, 90f);
			directionRight = true;
		}
		moveX *= -1;
	}

	public virtual IEnumerator SlipAction()
	{
		// While this is set, FixedUpdate neither moves the robot nor rolls for a new slip, so
		// slips never overlap.
		sliping = true;
		((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("Slip", 0.5f);
		((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("Struggle", 0.5f);
		((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("Stand", 0.5f);
		// The queued clips play Slip, Struggle and Stand in order; Walk is queued only after the
		// wait, and then movement resumes.
		yield return new WaitForSeconds(3.5f);
		((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("Walk", 0.5f);
		sliping = false;
	}

	public virtual void DestroyDamage()
	{
		// Only bomb type 1 can destroy this robot; roboDestroyOn keeps a second hit from repeating
		// the teardown.
		if (StaticVar.bombType == 1)
		{
			if (!roboDestroyOn)
			{
				roboDestroyOn = true;
				RoboDestroy();
			}
		}
	}

	/// <summary>
	/// Same guard and outcome as DestroyDamage.
	/// </summary>
	public virtual void BlastDamage()
	{
		if (StaticVar.bombType == 1)
		{
			if (!roboDestroyOn)
			{
				roboDestroyOn = true;
				RoboDestroy();
			}
		}
	}

	public virtual void RoboDestroy()
	{
		// An object named RoboTanukiController(Clone) must be in the scene, since Find returns
		// null otherwise and the SendMessage call would throw.
		GameObject.Find("RoboTanukiController(Clone)").SendMessage("DestroyRobo", transform.position, SendMessageOptions.DontRequireReceiver);
		UnityEngine.Object.Destroy(roboShadow);
		UnityEngine.Object.Destroy(gameObject);
	}
}
