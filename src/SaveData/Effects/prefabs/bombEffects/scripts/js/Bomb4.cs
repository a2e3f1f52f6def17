/*
 * Runs one pooled bomb from spawn to despawn. OnSpawned resets its state and adds a fire child.
 * Update runs a 4-second fuse that pauses while the bomb is stuck to a robot, and explodes the
 * bomb once OnBombSwitch has arrived. Collisions stick it to robots, remember a RoboD object, or
 * blow it up at once on blocks. Each explosion path ends in DespawnBomb, whose destroyOn guard
 * lets the pool despawn it once per spawn.
 */
using UnityEngine;
using PathologicalGames;

public class Bomb4 : MonoBehaviour
{
	public GameObject bombFirePrefab;
	private bool throughOn;
	private bool destroyOn;
	private GameObject borderObject;
	private GameObject roboDObject;
	private int i;
	private PlayModeController playController;
	private MissionController missionController;
	private EffectController effectController;
	private bool catchTongueOn;
	private bool eatOn;
	private Collider[] blastCollider;
	private Vector3 firePos;
	private GameObject bombFire;
	private bool joinOn;
	private bool bombSwitchOn;
	private Vector3 direction;
	private float timer;
	
	/// <summary>
	/// Runs on each spawn from the pool, so all per-flight state is reset here.
	/// </summary>
	public virtual void OnSpawned()
	{
		borderObject = GameObject.FindWithTag("Border");
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
		missionController = (MissionController)GameObject.Find("MissionController").GetComponent(typeof(MissionController));
		gameObject.layer = 18;
		throughOn = true;
		catchTongueOn = false;
		joinOn = false;
		eatOn = false;
		bombSwitchOn = false;
		destroyOn = false;
		timer = 0;
		//ばくだんにつける火の表示位置の計算
		firePos.x = transform.position.x;
		// For example, a bomb at y 2.0 gets its fire at y 2.6; parenting keeps the fire following
		// the bomb.
		firePos.y = transform.position.y + 0.6f;
		firePos.z = transform.position.z;
		bombFire = (GameObject)Instantiate(bombFirePrefab, firePos, Quaternion.Euler(0, 0, 0));
		bombFire.transform.parent = transform;
	}	

	public virtual void Update()
	{
		// On the first crossing of z -13.5 it notifies the border, moves from layer 18 to 11 and
		// shows the bomb switch; clearing throughOn keeps this to once.
		if (throughOn == true){
			if(transform.position.z <= -13.5f){
				borderObject.SendMessage("OnWall", SendMessageOptions.DontRequireReceiver);
				gameObject.layer = 11;
				playController.DispBombSwitch();
				throughOn = false;
			}
		}	

		// While the bomb is caught, neither the fuse nor the switch is handled, and only OnSpawned
		// clears catchTongueOn.
		if(catchTongueOn == false){
			// timer is not reset when the bomb unsticks, so a bomb stuck at 2.5 s and then
			// repelled goes off 1.5 s later.
			if(joinOn == false){
				timer += Time.deltaTime;
				if (timer > 4.0f){
					DestroyBomb();
				}
			}
			if(bombSwitchOn == true){
				if(eatOn){
					roboDObject.SendMessage("DestroyDamage", SendMessageOptions.DontRequireReceiver);
				}
				DestroyBomb();
			}
		}
	}

	public virtual void DeleteBombSwitch()
	{
		GameObject bombSwitch = null;
		bombSwitch = GameObject.FindWithTag("BombSwitch");
		if(bombSwitch != null){
			bombSwitch.SendMessage("DestroyBombSwitch", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Robot tags stick the bomb once per joinOn cycle. Block tags explode it on the spot and
	/// damage only the block that was hit, without DestroyBomb's blast sphere.
	/// </summary>
	public virtual void OnCollisionEnter( Collision collisionInfo )
	{
		if ((((((((((collisionInfo.gameObject.tag == "Robo") 
			|| (collisionInfo.gameObject.tag == "Robo2")) 
			|| (collisionInfo.gameObject.tag == "Robo3")) 
			|| (collisionInfo.gameObject.tag == "Robo4")) 
			|| (collisionInfo.gameObject.tag == "Robo8")) 
			|| (collisionInfo.gameObject.tag == "RoboBBottom")) 
			|| (collisionInfo.gameObject.tag == "RoboC")) 
			|| (collisionInfo.gameObject.tag == "RoboG")) 
			|| (collisionInfo.gameObject.tag == "RoboH")))
		{
			if (joinOn == false)
			{
				joinOn = true;
				// Robo2 and Robo8 carry the bomb as a child; other robots are told to attach it
				// themselves through StickBomb4.
				if ((collisionInfo.gameObject.tag == "Robo2") || (collisionInfo.gameObject.tag == "Robo8")){
					transform.parent = collisionInfo.gameObject.transform;
				}else{
					collisionInfo.gameObject.SendMessage("StickBomb4", SendMessageOptions.DontRequireReceiver);
				}

				if (destroyOn == false){
					((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).isKinematic = true;
				}
				effectController.HeartEffect(transform.position);
			}
		}
		else if (collisionInfo.gameObject.tag == "RoboD")
		{
			roboDObject = collisionInfo.gameObject;
		}
		else if ((((((collisionInfo.gameObject.tag == "Block") 
			|| (collisionInfo.gameObject.tag == "Block1")) 
			|| (collisionInfo.gameObject.tag == "Block3")) 
			|| (collisionInfo.gameObject.tag == "Block5")) 
			|| (collisionInfo.gameObject.tag == "Block9")) 
			|| (collisionInfo.gameObject.tag == "DiceBlock"))
		{
			BombShotEndProc();
			DeleteBombSwitch();
			effectController.ExplosionBomb(transform.position);
			collisionInfo.gameObject.SendMessage("DestroyDamage", SendMessageOptions.DontRequireReceiver);
			DespawnBomb();
		}
	}


	public virtual void BombShotEndProc()
	{
		if (StaticVar.modeType == "Mission") {
			missionController.BombShotEnd();
		} else {
			playController.BombShotEnd();
		}
	}

	/// <summary>
	/// Ends the shot with the controller for the current mode and removes the switch. It then sends
	/// BlastDamage with the bomb's z to each collider within 1.2 units before despawning.
	/// </summary>
	public virtual void DestroyBomb()
	{
		BombShotEndProc();
		DeleteBombSwitch();
		//子オブジェクトなら親オブジェクトから外す
		transform.parent = null;

		effectController.ExplosionBomb(transform.position);
		
		blastCollider = Physics.OverlapSphere(transform.position, 1.2f);
		i = 0;
		while(i < blastCollider.Length){
			blastCollider[i].SendMessage("BlastDamage", transform.position.z, SendMessageOptions.DontRequireReceiver);
			i += 1;
		}
		DespawnBomb();
	}
	
	/// <summary>
	/// Several paths can reach this, and destroyOn keeps the pool despawn to once. Restoring
	/// physics and scale readies the object for its next OnSpawned, which builds a new fire.
	/// </summary>
	public virtual void DespawnBomb()
	{
		if((destroyOn == false)){
			destroyOn = true;
			((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).isKinematic = false;
			
			transform.localScale = new Vector3(1, 1, 1);
			Destroy(bombFire);
			PoolManager.Pools["Bomb"].Despawn(transform);
		}
	}	

	public virtual void RepelBomb()
	{
		joinOn = false;
	}

	public virtual void RoboDEatOn()
	{
		if (destroyOn == false){
			((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).isKinematic = true;
		}
		eatOn = true;
	}

	public virtual void RoboDEatOff()
	{
		((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).isKinematic = false;
		//回転を元に戻す
		transform.rotation = Quaternion.identity;
		((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.right * 100);
		// With the rotation just reset this is world +z, so the bomb leaves at 15 × 0.5 = 7.5
		// units per second.
		direction = transform.forward;
		((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).velocity = direction * 15 * 0.5f;
		eatOn = false;
	}

	public virtual void AdsorbBomb()
	{
		if (joinOn == false)
		{
			joinOn = true;
			if (destroyOn == false){
				((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).isKinematic = true;
			}
			effectController.HeartEffect(transform.position);
		}
	}

	/// <summary>
	/// Setting catchTongueOn stops Update from counting the fuse or reacting to the switch.
	/// </summary>
	public virtual void CatchTongue()
	{
		DeleteBombSwitch();
		if (destroyOn == false){
			((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).isKinematic = true;
		}
		catchTongueOn = true;
	}

	public virtual void OnBombSwitch()
	{
		bombSwitchOn = true;
	}

	public virtual void AbsorbBubble()
	{
		DeleteBombSwitch();
		if (destroyOn == false){
			((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).isKinematic = true;
		}
		catchTongueOn = true;
		Destroy(bombFire);
	}

	/// <summary>
	/// Unlike DestroyBomb, this sends no BlastDamage and skips BombShotEndProc.
	/// </summary>
	public virtual void DestroyBubble()
	{
		DeleteBombSwitch();
		effectController.ExplosionBomb(transform.position);
		DespawnBomb();
	}
}
