/*
 * A robot that hops to a grid cell, cuts bombs that touch it, and can be destroyed in several
 * ways. MoveStartProc gets the target cell from GetPos, stores the start and end points and sets
 * the flags that Update reads. Update then runs a one-second hop with a shadow object sliding
 * underneath. DestroyDamage, BlastDamage and ExtraBombDamage all check and set roboDestroyOn, so a
 * robot is counted and removed only once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RoboBbottom : MonoBehaviour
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

//common element-------------------------------------------------------------------------

	/* 以下、メッセージハンドラ */
	/* MonoBehaviour開始時に呼ばれる */

	public virtual void Awake () {
		// effect controller
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		// The shadow is a separate scene object, not a child, so each destroy path destroys it
		// along with the robot.
		roboShadow = (GameObject)Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90f, 0, 0));
		Vector3 shadowScale = roboShadow.transform.localScale;
		shadowScale.x = 0.6f;
		shadowScale.y = 0.25f;
		roboShadow.transform.localScale = shadowScale;
	}

	/* 毎フレーム実行 */

	public virtual void Update () {
		if(startMoveOn)	{
			if(startUpOn)	{
				// Slerp keeps the same timer across both phases, so the path runs from t 0 to 1.
				// Scale grows from 1 to about 1.5 by timer 0.5.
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
					// Setting the final scale and position exactly removes the drift left by the
					// per-frame shrinking.
					transform.localScale = new Vector3(1, 1, 1);
					transform.position = new Vector3(getPosX, 0.75f, getPosZ);
					startMoveOn = startDownOn = false;
				}
			}
			// Lerp clamps the timer at 1, so the shadow stops at its target even if the timer
			// overshoots.
			roboShadow.transform.position = Vector3.Lerp(shadowFromPos, shadowToPos, timer);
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
		shadowToPos.z = shadowToPos.z -0.5f;

		shadowFromPos = fromPos;
		shadowFromPos.y = 0.3f;
		shadowFromPos.z = shadowFromPos.z -0.5f;
		
		timer = 0;
		// Clearing the flag here lets the damage handlers accept this robot again after it moves.
		roboDestroyOn = false;
		startMoveOn = true;
		startUpOn = true;
		startDownOn = false;	
	}

	public virtual void OnCollisionEnter(Collision collisionInfo)	{
		if(collisionInfo.gameObject.tag == "Bomb" || collisionInfo.gameObject.tag == "Bomb1" || collisionInfo.gameObject.tag == "Bomb2" || collisionInfo.gameObject.tag == "Bomb6")	{
			gameObject.GetComponent<Animation>().CrossFade("cut");
			gameObject.GetComponent<Animation>().CrossFadeQueued("idle", 0.5f);
			collisionInfo.gameObject.SendMessage("CutBomb",SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void DestroyDamage()	{
		// The guard stops a second hit from counting or destroying the robot twice.
		if(!roboDestroyOn)	{
			roboDestroyOn = true;
			RoboDestroyCount();
			RoboDestroy();
		}
	}
	
	public virtual void RoboDestroyCount()	{
		StaticVar.achievRoboDestroyCount +=1;
		if(!StaticVar.expertOn)	StaticVar.adventRoboCount[1] -=1;
	}

	public virtual IEnumerator BlastDamage()	{
		if(!roboDestroyOn)	{
			roboDestroyOn = true;
			RoboDestroyCount();
			// The robot is counted at once but destroyed 0.2 s later. Hits during the wait are
			// ignored because the flag is already set.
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
			// This path skips the explosion, the score effect and the chain count.
			Destroy(roboShadow);
			Destroy(gameObject);
		}
	}
	
	public virtual void RoboDestroy()	{

		if(!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb)	StaticVar.chainCount +=1;

		// destroy effect
		this.effectController.ExplosionRobo(this.transform.position);
	
		// score effect
		this.effectController.ScoreEffect(scorePoint, scoreColor, this.transform.position, 1);
	
		//destroy game object
		Destroy(roboShadow);
		Destroy(gameObject);
	}

//MonoBehaviour自身用Method

	public virtual void NoBomb()	{
	}
	
	// robo position
	public virtual void GetPos(int posNo)	{
	
		int setPosNo;

		// Cells are 9 per row, 1.5 units apart, with rows running toward negative z. For example,
		// 20 gives row 2, so x = (20 − 18) × 1.5 = 3 and z = −3.
		if(posNo<9)	{
			getPosX = posNo * 1.5f;
			getPosZ = 0;
		}	else	{
			setPosNo = posNo / 9;
			getPosX = (posNo - setPosNo*9) * 1.5f;
			getPosZ = setPosNo * -1.5f;
		}
	}

//--------------------------------------------------------------
	
	// ---- original ----

	public virtual void Main () {}	//do not remove this

}
