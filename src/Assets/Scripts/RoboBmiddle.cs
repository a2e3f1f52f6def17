/*
 * A drill robot with the same hop, shadow and destroy logic as the bottom robot, plus block
 * attacks. NoBomb calls SearchBlockProc. It casts a ray downward above each neighbouring cell in
 * the order +z, +x, −z, −x and stops at the first cell whose hit is tagged Block1. AttackBlockProc
 * then sends DrillAttack to that block and plays an animation that matches the direction. Side
 * attacks tilt the robot, and turnOn uses the shared timer to restore the rest rotation one second
 * later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RoboBmiddle : MonoBehaviour
{
	public int scorePoint;
	public int scoreColor;

	public GameObject roboShadowPrefab;

	private GameObject roboShadow;
	private	EffectController effectController;
	private	bool roboDestroyOn;
	private	float getPosX, getPosZ;
		
	private Vector3 fromPos;
	private Vector3 toPos;
	private Vector3 shadowFromPos;
	private Vector3 shadowToPos;
	private float	timer;
	private	bool	startMoveOn, startUpOn, startDownOn;

	/// <summary>
	/// RayCastProc fills hit and AttackBlockProc reads it, so no other raycast may run between
	/// those two calls.
	/// </summary>
	private Vector3 rayPos;
	private Ray	ray;
	private RaycastHit hit;
	private	bool attackUpOn, attackDownOn, attackRightOn, attackLeftOn;
	/// <summary>
	/// Set by side attacks. While it is on, Update counts the timer up to one second before
	/// resetting the rotation.
	/// </summary>
	private	bool turnOn;

// DrillRobo------------------------------------------------------------------------------

	/* 以下、メッセージハンドラ */
	/* MonoBehaviour開始時に呼ばれる */

	public virtual void Awake () {
		// effect controller
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		roboShadow = (GameObject)Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90f, 0, 0));
		Vector3 shadowScale = roboShadow.transform.localScale;
		shadowScale.x = 0.35f;
		shadowScale.y = 0.2f;
		roboShadow.transform.localScale = shadowScale;
		
		turnOn = false;
	}

	/* 毎フレーム実行 */

	public virtual void Update () {
		if(startMoveOn)	{
			if(startUpOn)	{
				transform.position = Vector3.Slerp(fromPos, toPos, timer);
				transform.localScale = new Vector3(1 + timer, 1 + timer, 1 + timer);
				timer += Time.deltaTime;
				if(timer > 0.5f)	{
					startUpOn = false;
					startDownOn = true;
				}
			}
			if(startDownOn)	{
				transform.position = Vector3.Slerp(fromPos, toPos, timer);
				transform.localScale = new Vector3(transform.localScale.x - Time.deltaTime, transform.localScale.y - Time.deltaTime, transform.localScale.z - Time.deltaTime);
				timer += Time.deltaTime;
				if(timer > 1.0f)	{
					// This robot's rest scale is 1.1, not 1.
					transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
					transform.position = new Vector3(getPosX, 0.75f, getPosZ);
					startMoveOn = startDownOn = false;
				}
			}
			roboShadow.transform.position = Vector3.Lerp(shadowFromPos, shadowToPos, timer);
		}
		
		// The hop uses the same timer. A side attack resets it to 0 before this count starts.
		if(turnOn)	{
			timer += Time.deltaTime;
			if(timer > 1.0f)	{
				turnOn = false;
				// This is the rest rotation that side attacks temporarily replace.
				transform.rotation = Quaternion.Euler(270f, 180, 0);
			}
		}
	}

	/*MonoBehaviour共通用Method*/

	public virtual void MoveStartProc(int roboPos)	{

		gameObject.GetComponent<Animation>().CrossFade("idle");
		
		GetPos(roboPos);

		toPos = new Vector3(getPosX, 2.25f, getPosZ);
		fromPos = transform.position;

		shadowToPos = toPos;
		shadowToPos.y = 0.3f;
		// The shadow sits 0.4 units toward negative z at height 0.3, closer than the bottom
		// robot's 0.5 offset.
		shadowToPos.z = shadowToPos.z -0.4f;

		shadowFromPos = fromPos;
		shadowFromPos.y = 0.3f;
		shadowFromPos.z = shadowFromPos.z -0.4f;
		
		timer = 0;
		roboDestroyOn = false;
		startMoveOn = true;
		startUpOn = true;
		startDownOn = false;	
	}

	public virtual void SearchBlockProc ()	{

		bool rayHitIs;

		// Clearing all four flags ensures only the direction found in this search is acted on.
		attackUpOn = attackDownOn = attackRightOn = attackLeftOn = false;

			rayPos = transform.position;
			rayPos.z += 1.5f;
			// Each ray starts 10 units above the neighbouring cell and points straight down, so it
			// finds whatever is on top there.
			rayPos.y += 10;
			ray.origin = rayPos;
			ray.direction = Vector3.down;
			rayHitIs = RayCastProc();
			if(rayHitIs)	{
				attackUpOn = true;
				AttackBlockProc();
			}	else	{
	
				rayPos = transform.position;
				rayPos.x += 1.5f;
				rayPos.y += 10;
				ray.origin = rayPos;
				ray.direction = Vector3.down;
				rayHitIs = RayCastProc();
				if(rayHitIs)	{
					attackRightOn = true;
					AttackBlockProc();
				}	else	{
			
					rayPos = transform.position;
					rayPos.z -= 1.5f;
					rayPos.y += 10;
					ray.origin = rayPos;
					ray.direction = Vector3.down;
					rayHitIs = RayCastProc();
					if(rayHitIs)	{
						attackDownOn = true;
						AttackBlockProc();
					}	else	{

						rayPos = transform.position;
						rayPos.x -= 1.5f;
						rayPos.y += 10;
						ray.origin = rayPos;
						ray.direction = Vector3.down;
						rayHitIs = RayCastProc();
						if(rayHitIs)	{
							attackLeftOn = true;
							AttackBlockProc();
						}
					}
				}
			}
	}

	public virtual bool RayCastProc()	{
		var result = false;
		// Only the closest hit within 12 units is checked. If something not tagged Block1 is
		// closer, the cell counts as empty.
		if(Physics.Raycast(ray, out hit, 12)) if(hit.transform.gameObject.tag == "Block1") result = true;
		return result;
	}
	
	public virtual void AttackBlockProc ()	{

		// The message goes to the hit object whatever the direction; the flags below only choose
		// the animation and rotation.
		hit.transform.gameObject.SendMessage("DrillAttack", SendMessageOptions.DontRequireReceiver);

		if(attackUpOn)	{
			attackUpOn = false;
			gameObject.GetComponent<Animation>().CrossFade("attackUp");
			gameObject.GetComponent<Animation>().CrossFadeQueued("idle", 0.5f);
		}		

		if(attackRightOn)	{
			attackRightOn = false;
			// This tilts the robot toward +x. The left case mirrors it with negated angles.
			gameObject.transform.rotation = Quaternion.Euler(-30f, 90, 90);
			timer = 0;
			turnOn = true;
			gameObject.GetComponent<Animation>().CrossFade("attack");
			gameObject.GetComponent<Animation>().CrossFadeQueued("idle", 0.5f);
		}		

		if(attackDownOn)	{
			attackDownOn = false;
			gameObject.GetComponent<Animation>().CrossFade("attackDown");
			gameObject.GetComponent<Animation>().CrossFadeQueued("idle", 0.5f);
		}

		if(attackLeftOn)	{
			attackLeftOn = false;
			gameObject.transform.rotation = Quaternion.Euler(-30f, -90, -90);
			timer = 0;
			turnOn = true;
			gameObject.GetComponent<Animation>().CrossFade("attack");
			gameObject.GetComponent<Animation>().CrossFadeQueued("idle", 0.5f);
		}		
	}


	/*MonoBehaviour自身用Method*/

	public virtual void NoBomb()	{

		// With no bomb to act on, the robot looks for an adjacent block to drill.
		SearchBlockProc();

	}

	// robo position
	public virtual void GetPos(int posNo)	{
	
		int setPosNo;

		// This uses the same 9-wide grid with 1.5-unit spacing. For example, 10 gives x = 1.5 and
		// z = −1.5.
		if(posNo<9)	{
			getPosX = posNo * 1.5f;
			getPosZ = 0;
		}	else	{
			setPosNo = posNo / 9;
			getPosX = (posNo - setPosNo*9) * 1.5f;
			getPosZ = setPosNo * -1.5f;
		}
	}

// ----common ----

	public virtual void DestroyDamage()	{
		if(!roboDestroyOn)	{
			roboDestroyOn = true;
			RoboDestroyCount();
			RoboDestroy();
		}
	}
	
	public virtual void RoboDestroyCount()	{
		StaticVar.achievRoboDestroyCount +=1;
		// The counter at index 1 goes down only when expert mode is off.
		if(!StaticVar.expertOn)	StaticVar.adventRoboCount[1] -=1;
	}

	public virtual IEnumerator BlastDamage()	{
		if(!roboDestroyOn)	{
			roboDestroyOn = true;
			RoboDestroyCount();
			// The counter updates at once, and the explosion and removal follow 0.2 s later.
			yield return new WaitForSeconds(0.2f);
			effectController.ExplosionBomb(this.transform.position);
			RoboDestroy();
		}
	}

	public virtual IEnumerator ExtraBombDamage()	{
		if(!roboDestroyOn)	{
			roboDestroyOn = true;
			RoboDestroyCount();
			yield return new WaitForSeconds(0.2f);
			Destroy(roboShadow);
			Destroy(gameObject);
		}
	}

	public virtual void RoboDestroy()	{

		// The chain count goes up only when neither the rapid-fire nor the pin-point bomb item is
		// active.
		if(!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb)	StaticVar.chainCount +=1;

		// destroy effect
		this.effectController.ExplosionRobo(this.transform.position);

		// score effect
		this.effectController.ScoreEffect(scorePoint, scoreColor, this.transform.position, 1);
	
		//destroy game object
		Destroy(roboShadow);
		Destroy(gameObject);
	}
	
//---------------------------------------------------------------------
	
	// ---- original ----

	public virtual void Main () {}	//do not remove this
	
}
