/*
 * Controls a standing robot that either deflects bombs or is destroyed by them. OnCollisionEnter
 * bats away Bomb, Bomb1, Bomb2 and Bomb6 when they arrive with z below repelArea.z; otherwise
 * every one of those tags but Bomb2 destroys it. A Bomb4 is instead grabbed at the left finger and
 * held by Update for 2 seconds. It is then flung back and sent RepelBomb once it passes repelArea.
 * The damage methods share roboDestroyOn, so repeat calls to them do nothing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Robo3 : MonoBehaviour
{
	public int scorePoint;
	public int scoreColor;
	public GameObject roboShadowPrefab;
	private GameObject roboShadow;
	private EffectController effectController;
	private bool roboDestroyOn;
	/// <summary>
	/// True while a Bomb4 is held; it blocks grabbing another one and drives the hold-and-throw
	/// sequence in Update.
	/// </summary>
	private bool unyaunyaOn;
	/// <summary>
	/// Point offset from the spawn position. Its z separates bombs that get batted away from bombs
	/// that destroy the robot, and its x or z marks where a thrown Bomb4 counts as repelled.
	/// </summary>
	private Vector3 repelArea;
	private float timer;
	private GameObject bomb4Object;
	private Transform fingerL;
	private Vector3 joinPos;

	public virtual void Awake()
	{
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		roboShadow = (GameObject)UnityEngine.Object.Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90f, 0f, 0f));
		Vector3 shadowPosition = roboShadow.transform.position;
		shadowPosition.y = 0.3f;
		roboShadow.transform.position = shadowPosition;
		shadowPosition = roboShadow.transform.position;
		shadowPosition.z = transform.position.z - 0.7f;
		roboShadow.transform.position = shadowPosition;
		// Parented to the robot, so it moves and is destroyed with it.
		roboShadow.transform.parent = transform;
		fingerL = transform.Find("Armature/Root/ArmL/HandL/FingerL");
		// The grab point is captured once here: the finger position shifted 0.2 left and 0.6 back
		// in z, with y fixed at 0.8.
		joinPos = fingerL.position;
		joinPos.x = joinPos.x - 0.2f;
		joinPos.y = 0.8f;
		joinPos.z = joinPos.z - 0.6f;
	}

	public virtual void Start()
	{
		((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("idle");
		roboDestroyOn = false;
		unyaunyaOn = false;
		repelArea = transform.position;
		// Example: a robot at x 3, z 5 gives repelArea x 1.5, z 5.92.
		repelArea.z = repelArea.z + 0.92f;
		repelArea.x = repelArea.x - 1.5f;
	}

	public virtual void Update()
	{
		if (unyaunyaOn)
		{
			timer += Time.deltaTime;
			// Before 2 seconds the bomb just rides on the finger; after that, this branch runs
			// every frame until the bomb passes repelArea or becomes inactive.
			if (timer > 2f)
			{
				if (bomb4Object.activeSelf)
				{
					bomb4Object.transform.parent = null;
					Vector3 bombPosition = bomb4Object.transform.position;
					bombPosition.y = joinPos.y;
					bomb4Object.transform.position = bombPosition;
					((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("repel");
					((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("idle", 0.5f);
					((Rigidbody)bomb4Object.GetComponent(typeof(Rigidbody))).isKinematic = false;
					// A robot at exactly x 0 throws along -z, each frame pinning the bomb to x 0
					// and moving it 1.5 further in -z; a robot anywhere else throws along -x.
					if (transform.position.x == 0)
					{
						bombPosition = bomb4Object.transform.position;
						bombPosition.x = 0f;
						bomb4Object.transform.position = bombPosition;
						bombPosition = bomb4Object.transform.position;
						bombPosition.z = bomb4Object.transform.position.z - 1.5f;
						bomb4Object.transform.position = bombPosition;
						((Rigidbody)bomb4Object.gameObject.GetComponent(typeof(Rigidbody))).velocity = new Vector3(0f, 0f, -10f);
						// RepelBomb is sent once, and the hold ends as soon as the bomb crosses
						// the line.
						if (bomb4Object.transform.position.z < repelArea.z)
						{
							bomb4Object.SendMessage("RepelBomb", SendMessageOptions.DontRequireReceiver);
							unyaunyaOn = false;
						}
					}
					else
					{
						((Rigidbody)bomb4Object.gameObject.GetComponent(typeof(Rigidbody))).velocity = new Vector3(-10f, 0f, 0f);
						if (bomb4Object.transform.position.x < repelArea.x)
						{
							bomb4Object.SendMessage("RepelBomb", SendMessageOptions.DontRequireReceiver);
							unyaunyaOn = false;
						}
					}
				}
				else
				{
					// The held bomb was deactivated elsewhere, so the hold ends and the robot
					// returns to idle.
					unyaunyaOn = false;
					((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("idle", 0.5f);
				}
			}
			else if (!bomb4Object.activeSelf)
			{
				unyaunyaOn = false;
				((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("idle", 0.5f);
			}
		}
	}

	public virtual void OnCollisionEnter(Collision collisionInfo)
	{
		if (collisionInfo.gameObject.tag == "Bomb" || collisionInfo.gameObject.tag == "Bomb1" || collisionInfo.gameObject.tag == "Bomb2" || collisionInfo.gameObject.tag == "Bomb6")
		{
			// Bombs with z below repelArea.z are pushed 0.2 in z and sent off at -12 in x, and the
			// robot survives.
			if (collisionInfo.gameObject.transform.position.z < repelArea.z)
			{
				((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("repel");
				((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("idle", 0.5f);
				Vector3 bombPosition = collisionInfo.gameObject.transform.position;
				bombPosition.z = collisionInfo.gameObject.transform.position.z + 0.2f;
				collisionInfo.gameObject.transform.position = bombPosition;
				((Rigidbody)collisionInfo.gameObject.GetComponent(typeof(Rigidbody))).velocity = new Vector3(-12f, 0f, 0f);
			}
			else if (collisionInfo.gameObject.tag != "Bomb2")
			{
				// Bomb2 arriving from behind is ignored. Other tags destroy both the bomb and the
				// robot, and raise the chain count unless useItemRapidFireBomb or
				// useItemPinPointBomb is set.
				collisionInfo.gameObject.SendMessage("DestroyBomb", SendMessageOptions.DontRequireReceiver);
				if (!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb)
				{
					StaticVar.chainCount++;
				}
				RoboDestroyCount();
				effectController.ExplosionRobo(transform.position);
				effectController.ScoreEffect(scorePoint, scoreColor, transform.position, 1);
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		else if (collisionInfo.gameObject.tag == "Bomb4")
		{
			if (!unyaunyaOn)
			{
				bomb4Object = collisionInfo.gameObject;
				// The bomb snaps to the grab point and is parented to the finger so it follows the
				// unya animation; the timer restarts for the 2 second hold.
				bomb4Object.transform.position = joinPos;
				bomb4Object.transform.parent = fingerL;
				((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("unya");
				unyaunyaOn = true;
				timer = 0;
			}
		}
	}

	public virtual void RoboDestroyCount()
	{
		StaticVar.achievRoboDestroyCount++;
		if (!StaticVar.expertOn)
		{
			// adventRoboCount[1] is lowered only when expertOn is false.
			StaticVar.adventRoboCount[1] = StaticVar.adventRoboCount[1] - 1;
		}
	}

	public virtual void DestroyDamage()
	{
		if (!roboDestroyOn)
		{
			roboDestroyOn = true;
			RoboDestroyCount();
			RoboDestroy();
		}
	}

	public virtual IEnumerator BlastDamage()
	{
		// roboDestroyOn is set before the 0.2 second wait, so a second call during the wait does
		// nothing.
		if (!roboDestroyOn)
		{
			roboDestroyOn = true;
			RoboDestroyCount();
			yield return new WaitForSeconds(0.2f);
			effectController.ExplosionBomb(transform.position);
			RoboDestroy();
		}
	}

	public virtual IEnumerator ExtraBombDamage()
	{
		if (!roboDestroyOn)
		{
			roboDestroyOn = true;
			RoboDestroyCount();
			yield return new WaitForSeconds(0.2f);
			// Unlike BlastDamage, no chain count, explosion or score effect follows the wait.
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void RoboDestroy()
	{
		if (!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb)
		{
			StaticVar.chainCount++;
		}
		effectController.ExplosionRobo(transform.position);
		effectController.ScoreEffect(scorePoint, scoreColor, transform.position, 1);
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void OnDelete()
	{
		// Removes the robot without counting, scoring or effects.
		UnityEngine.Object.Destroy(gameObject);
	}
}
