/*
 * A pooled bomb shot. Each spawn resets its flags and attaches a fire effect, and Update watches
 * for the bomb to pass z -13.5, then for the bomb switch or a 4-second timeout to end the shot.
 * Ending a shot starts BombShotEndProc, which reports to the mission or play controller depending
 * on mode, and calls DeleteBombSwitch. Damage messages trigger a blast that sends BlastDamage to
 * every collider within 2.5 units. The bombDestroyOn and destroyOn flags keep blasts and despawns
 * to one per spawn.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using PathologicalGames;  

[Serializable]
public class Bomb2 : MonoBehaviour {
	public GameObject bombFirePrefab;
	public GameObject bombCuttedUPrefab;
	public GameObject bombCuttedDPrefab;
	/// <summary>
	/// True from spawn until the bomb first passes z -13.5, so the border message, layer change and
	/// switch display happen once per spawn.
	/// </summary>
	private bool throughOn;
	private GameObject borderObject;
	private bool destroyOn;
	private int i;
	/// <summary>
	/// Counts flight time toward the 4-second stop while active. After a collision with another
	/// Bomb2 or Bomb4 it is reset to count 3 seconds of movement.
	/// </summary>
	private float timer;
	private bool catchTongueOn;
	private Collider[] blastCollider;
	private Vector3 firePos;
	private GameObject bombFire;
	private GameObject roboDObject;
	/// <summary>
	/// Cleared when the shot ends, so the switch and timeout checks in Update cannot start
	/// BombShotEndProc again in later frames.
	/// </summary>
	private bool activeOn;
	private bool moveOn;
	private bool eatOn;
	private bool bombDestroyOn;
	/// <summary>
	/// While true, Update puts the rigidbody to sleep every frame, so contacts cannot keep it
	/// awake.
	/// </summary>
	private bool sleepOn;
	private bool bombSwitchOn;
	private Vector3 direction;
	private GameObject bombCuttedU;
	private GameObject bombCuttedD;

	//キャッシュ用
	private PlayModeController playController;
	private EffectController effectController;
	private MissionController missionController;

	/// <summary>
	/// Runs on each pool spawn. Every flag is reset because a pooled instance keeps its field
	/// values from its last use. The fire sits 0.6 units above the bomb and is parented to it so it
	/// follows.
	/// </summary>
	public void OnSpawned() {
		borderObject = GameObject.FindWithTag("Border");
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
		missionController = (MissionController)GameObject.Find("MissionController").GetComponent(typeof(MissionController));

		activeOn = true;
		throughOn = true;
		catchTongueOn = false;
		bombDestroyOn = false;
		moveOn = false;
		eatOn = false;
		sleepOn = false;
		bombSwitchOn = false;
		destroyOn = false;
		timer = 0;
		firePos.x = this.transform.position.x;
		firePos.y = this.transform.position.y + 0.6f;
		firePos.z = this.transform.position.z;
		bombFire = (GameObject)Instantiate(bombFirePrefab,firePos,Quaternion.Euler(0,0,0));
		bombFire.transform.parent = this.transform;
		gameObject.layer = 18;
	}

	public void Update() {
		if (sleepOn) GetComponent<Rigidbody>().Sleep();
		//通り抜け範囲から出たとき
		if (throughOn == true) {
			// For example, a bomb moving from z -14 to -13.4 triggers this on the frame it crosses
			// -13.5; clearing throughOn stops the check.
			if(this.transform.position.z > -13.5f) {
				borderObject.SendMessage("OnWall");
				this.gameObject.layer = 11;
				playController.DispBombSwitch();
				throughOn = false;
			}
		}
		if (catchTongueOn == false && activeOn) {
			//爆弾スイッチが反応したとき
			if (bombSwitchOn) {
				// The coroutine runs on the play controller because DespawnBomb, two lines later,
				// deactivates this object, which would halt a coroutine started here before its
				// wait ends.
				if (eatOn) {
					roboDObject.SendMessage("EatBomb2");
					activeOn = false;
					playController.StartCoroutine(BombShotEndProc());
					DeleteBombSwitch();
					DespawnBomb();
				}
				else {
					GetComponent<Rigidbody>().Sleep();
					sleepOn = true;
					StopBomb();
				}
			}
			timer += Time.deltaTime;
			if(timer > 4) {
				GetComponent<Rigidbody>().Sleep();
				sleepOn = true;
				StopBomb();
			}
		}
		// This lets the bomb move for 3 seconds after being struck by another bomb, then sleepOn
		// freezes it again.
		if (moveOn) {
			timer += Time.deltaTime;
			if(timer > 3) {
				moveOn = false;				
				sleepOn = true;
			}
		}
	}

	public void DeleteBombSwitch() {
		GameObject bombSwitchObject = null;
		bombSwitchObject = GameObject.FindWithTag("BombSwitch");
		if(bombSwitchObject != null) bombSwitchObject.SendMessage("DestroyBombSwitch");
	}

	/// <summary>
	/// destroyOn limits this to one pass per spawn. isKinematic is cleared because CatchTongue or
	/// AbsorbBubble may have set it, and the pose is zeroed before the transform returns to the
	/// Bomb pool.
	/// </summary>
	public void DespawnBomb() {
		if(!destroyOn) {
			destroyOn = true;
			GetComponent<Rigidbody>().isKinematic = false;
			Destroy(bombFire);
			this.transform.position = new Vector3(0,0,0);
			this.transform.rotation = Quaternion.Euler(0,0,0);
			PoolManager.Pools["Bomb"].Despawn(transform);
		}
	}
	
	public void OnCollisionEnter(Collision collisionInfo) {
		// The RoboD object is kept as the target of EatBomb2 when the switch fires while eatOn is
		// set.
		if(collisionInfo.gameObject.tag == "Bomb2" || collisionInfo.gameObject.tag == "Bomb4") {
			sleepOn = false;
			timer = 0;
			moveOn = true;
		}
		else if(collisionInfo.gameObject.tag == "RoboD") {
			roboDObject = collisionInfo.gameObject;
		}
	}

	public void OnBombSwitch() {
		bombSwitchOn = true;
	}

	public void StopBomb() {
		activeOn = false;
		StartCoroutine(BombShotEndProc());
		DeleteBombSwitch();
	}

	public IEnumerator BombShotEndProc() {
		//リーチ状態になってなおかつ再生回数が尽きたら例外
		if(StaticVar.energy == 0 && StaticVar.adventRoboOn == true && StaticVar.adventRoboNo == 1) {
			yield return new WaitForSeconds(3f);
		}
		//ミッションモードかの判別
		if(StaticVar.modeType == "Mission") missionController.BombShotEnd();
		else playController.BombShotEnd();
	}

	public void DestroyBomb() {
		effectController.ExplosionBomb(this.transform.position);
		// Each collider within radius 2.5 gets BlastDamage with this bomb's z. A Bomb2 in range
		// answers with its own BlastDamage and explodes 0.2 seconds later, so packed bombs chain.
		blastCollider = Physics.OverlapSphere(this.transform.position , 2.5f);
		for( i = 0; i < blastCollider.Length; i++)
		{
			blastCollider[i].SendMessage("BlastDamage", this.transform.position.z);
		}
		DespawnBomb();
	}

	/// <summary>
	/// Reports the shot end to the play controller at once, with no mode check or wait, then blasts
	/// like DestroyBomb without setting bombDestroyOn.
	/// </summary>
	public void DestroyBombMogu2() {
		playController.BombShotEnd();
		DeleteBombSwitch();
		effectController.ExplosionBomb(this.transform.position);
		blastCollider = Physics.OverlapSphere(this.transform.position , 2.5f);
		for( i = 0; i < blastCollider.Length; i++)
		{
			blastCollider[i].SendMessage("BlastDamage", this.transform.position.z);
		}
		DespawnBomb();
	}

	public void DestroyDamage() {
		if (! bombDestroyOn) {
			bombDestroyOn = true;
			DestroyBomb();
		}
	}
	
	/// <summary>
	/// Shares the bombDestroyOn guard with DestroyDamage, so a bomb caught in several blasts
	/// explodes only once.
	/// </summary>
	public IEnumerator BlastDamage() {
		if (! bombDestroyOn) {
			bombDestroyOn = true;
			yield return new WaitForSeconds(0.2f);
			DestroyBomb();
		}	
	}

	/// <summary>
	/// Plays the explosion effect and ends the shot, but sends no BlastDamage to nearby objects.
	/// </summary>
	public void HitRoboTanuki() {
		if (bombDestroyOn == false) {
			bombDestroyOn = true;
			StartCoroutine(BombShotEndProc());
			DeleteBombSwitch();
			effectController.ExplosionBomb(this.transform.position);
			DespawnBomb();
		}
	}

	public IEnumerator ExtraBombDamage() {
		if (! bombDestroyOn) {
			bombDestroyOn = true;
			yield return new WaitForSeconds(0.2f);
			DespawnBomb();
		}
	}

	/// <summary>
	/// Freezes the bomb and marks it eaten, so a later switch press takes the EatBomb2 path in
	/// Update.
	/// </summary>
	public void RoboDEatOn() {
		sleepOn = true;
		eatOn = true;
	}

	public void RoboDEatOff() {
		sleepOn = false;
		GetComponent<Rigidbody>().WakeUp();
		this.transform.rotation = Quaternion.identity;
		// With identity rotation, forward is world +z, so the bomb is relaunched at 15 × 0.5 = 7.5
		// units per second along +z, spinning about x.
		GetComponent<Rigidbody>().AddTorque(Vector3.right * 100);
		direction = this.transform.forward;
		GetComponent<Rigidbody>().velocity = direction * 15 * 0.5f;
		eatOn = false;
	}

	/// <summary>
	/// The switch is removed only while the shot is active. Kinematic is skipped after despawn so
	/// DespawnBomb's reset stands; catchTongueOn halts Update's checks.
	/// </summary>
	public void CatchTongue() {
		if(activeOn) DeleteBombSwitch();
		if(destroyOn == false)	GetComponent<Rigidbody>().isKinematic = true;
		catchTongueOn = true;
	}

	public void AbsorbBubble() {
		if(activeOn) DeleteBombSwitch();
		StartCoroutine(BombShotEndProc());
		if(destroyOn == false)	GetComponent<Rigidbody>().isKinematic = true;
		catchTongueOn = true;
		Destroy(bombFire);
	}

	public void DestroyBubble() {
		if(activeOn) DeleteBombSwitch();
		StartCoroutine(BombShotEndProc());
		effectController.ExplosionBomb(this.transform.position);
		DespawnBomb();
	}

	/// <summary>
	/// Two halves are instantiated 0.5 units either side in x and pushed apart with forces of ±250
	/// and opposite torques.
	/// </summary>
	public void CutBomb() {
		Vector3 bombCuttedPosition;
		bombCuttedPosition = new Vector3();
		bombCuttedPosition = this.transform.position;
		bombCuttedPosition.x += 0.5f;
		bombCuttedU = (GameObject)Instantiate(bombCuttedUPrefab,bombCuttedPosition,Quaternion.Euler(0,0,0));
		(bombCuttedU.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody).AddTorque(Vector3.back * 100);
		(bombCuttedU.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody).AddForce(new Vector3(250,0,0));

		bombCuttedPosition = this.transform.position;
		bombCuttedPosition.x -= 0.5f;
		bombCuttedD = (GameObject)Instantiate(bombCuttedDPrefab,bombCuttedPosition,Quaternion.Euler(0,0,0));
		(bombCuttedD.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody).AddTorque(Vector3.forward * 100);
		(bombCuttedD.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody).AddForce(new Vector3(-250,0,0));

		StartCoroutine(BombShotEndProc());
		DeleteBombSwitch();
		DespawnBomb();
	}
}
