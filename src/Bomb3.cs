/*
 * A pooled splitting bomb. After spawn it carries a fire effect, and when it passes z -13.5 it
 * notifies the border and shows the bomb switch. Once the switch is pressed, Update spawns three
 * mini bombs from the Bomb pool, or five when unlockBombData[2] is "2", fanned sideways from the
 * current velocity, and then despawns this bomb. Without the switch it explodes after 4 seconds,
 * or at once on hitting a listed block, robo or Bomb2 tag. Tongue, bubble and eat messages make it
 * kinematic and pause its timer.
 */
using System;
using UnityEngine;
using PathologicalGames;  

[Serializable]
public class Bomb3 : MonoBehaviour {
	public GameObject bombFirePrefab;
	public GameObject miniBomPrefab;
	public GameObject bombCuttedUPrefab;
	public GameObject bombCuttedDPrefab;
	private Transform miniBombTransform;
	/// <summary>
	/// Velocity read when the switch fires. Each mini bomb's sideways offset is added to it in
	/// turn, so the offsets accumulate.
	/// </summary>
	private Vector3 bombVelocity;
	private Vector3 bombEulerAngles;
	private bool throughOn;
	private GameObject borderObject;
	/// <summary>
	/// Seconds since spawn while not held. RoboDEatOff does not reset it, so a released bomb keeps
	/// its remaining time.
	/// </summary>
	private float timer;
	private bool catchTongueOn;
	private bool bombSwitchOn;
	private bool destroyOn;
	private Vector3 firePos;
	private GameObject bombFire;
	private Vector3 direction;
	private GameObject bombCuttedU;
	private GameObject bombCuttedD;

	//キャッシュ用
	private PlayModeController playController;
	private EffectController effectController;

	/// <summary>
	/// Resets flags on every pool spawn, including bombSwitchOn, so a reused instance does not
	/// split at once.
	/// </summary>
	public void OnSpawned () {
		borderObject = GameObject.FindWithTag("Border");
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
		gameObject.layer = 18;
		throughOn = true;
		catchTongueOn = false;
		bombSwitchOn = false;
		destroyOn = false;
		timer = 0;
		firePos.x = this.transform.position.x;
		firePos.y = this.transform.position.y + 0.6f;
		firePos.z = this.transform.position.z;
		bombFire = (GameObject)Instantiate(bombFirePrefab,firePos,Quaternion.Euler(0,0,0));
		bombFire.transform.parent = this.transform;
	}
	public void Update () {
		//通り抜け範囲から出たとき
		if (throughOn == true) {
			if(this.transform.position.z > -13.5f) {
				borderObject.SendMessage("OnWall");
				this.gameObject.layer = 11;
				playController.DispBombSwitch();
				throughOn = false;
			}
		}
		// A held bomb neither counts down nor splits.
		if(catchTongueOn == false) {
			timer += Time.deltaTime;
			if(timer > 4) DestroyBomb();
			if(bombSwitchOn == true) {	
				bombEulerAngles = this.transform.eulerAngles;				
				bombVelocity = GetComponent<Rigidbody>().velocity;
				//爆弾が同じタイミングで爆発して一斉に進むと
				//そのままぶつかって止まってしまうので少し力を加えてずらす

				//本体
				this.transform.rotation = Quaternion.Euler(bombEulerAngles);
				miniBombTransform = PoolManager.Pools["Bomb"].Spawn(miniBomPrefab, transform.position, transform.rotation);
				(miniBombTransform.gameObject.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody).AddTorque(Vector3.right * 100);
				(miniBombTransform.gameObject.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody).velocity = bombVelocity * 1.5f;
				//右へ
				this.transform.rotation = Quaternion.Euler(bombEulerAngles);
				miniBombTransform = PoolManager.Pools["Bomb"].Spawn(miniBomPrefab,transform.position, transform.rotation);
				(miniBombTransform.gameObject.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody).AddTorque(Vector3.right * 100);
				// Because bombVelocity keeps each added offset, the x offsets before the 1.5 scale
				// run 0, +4, -4, +8, -8. With v=(0,0,10), the mini bombs get (0,0,15), (6,0,15),
				// (-6,0,15), (12,0,15) and (-12,0,15).
				bombVelocity += new Vector3(4f, 0f, 0f);
				(miniBombTransform.gameObject.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody).velocity = bombVelocity * 1.5f;
				//左へ
				this.transform.rotation = Quaternion.Euler(bombEulerAngles);
				miniBombTransform = PoolManager.Pools["Bomb"].Spawn(miniBomPrefab, transform.position, transform.rotation);
				(miniBombTransform.gameObject.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody).AddTorque(Vector3.right * 100);
				// Adding -8 after +4 leaves a net -4, mirroring the right-hand bomb.
				bombVelocity += new Vector3(-8f, 0f, 0f);
				(miniBombTransform.gameObject.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody).velocity = bombVelocity * 1.5f;

				// The extra pair comes only when this unlock entry equals "2". Adding +12 and then
				// -16 continues the running sum to +8 and -8.
				if(StaticVar.unlockBombData[2] == "2") {
				this.transform.rotation = Quaternion.Euler(bombEulerAngles);
				miniBombTransform = PoolManager.Pools["Bomb"].Spawn(miniBomPrefab, transform.position, transform.rotation);
				(miniBombTransform.gameObject.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody).AddTorque(Vector3.right * 100);
				bombVelocity += new Vector3(12f, 0f, 0f);
				(miniBombTransform.gameObject.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody).velocity = bombVelocity * 1.5f;

				this.transform.rotation = Quaternion.Euler(bombEulerAngles);
				miniBombTransform = PoolManager.Pools["Bomb"].Spawn(miniBomPrefab, transform.position, transform.rotation);
				(miniBombTransform.gameObject.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody).AddTorque(Vector3.right * 10);
				bombVelocity += new Vector3(-16f, 0f, 0f);
				(miniBombTransform.gameObject.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody).velocity = bombVelocity * 1.5f;
				}
				// Despawning deactivates this bomb right after the split, so no later Update frame
				// splits it again.
				DespawnBomb();
			}
		}
	}

	public void OnCollisionEnter(Collision collisionInfo) {
		//ブロック、ロボ全種類、個別ボム２に当たったら爆破
		if(collisionInfo.gameObject.tag == "Block"
		   || collisionInfo.gameObject.tag == "Block1"
		   || collisionInfo.gameObject.tag == "Block3"
		   || collisionInfo.gameObject.tag == "Block5"
		   || collisionInfo.gameObject.tag == "Block9"
		   || collisionInfo.gameObject.tag == "DiceBlock"
		   || collisionInfo.gameObject.tag == "Bomb2"
		   || collisionInfo.gameObject.tag == "Robo"
		   || collisionInfo.gameObject.tag == "Robo2"
		   || collisionInfo.gameObject.tag == "Robo4"
		   || collisionInfo.gameObject.tag == "Robo8"
		   || collisionInfo.gameObject.tag == "RoboC"
		   || collisionInfo.gameObject.tag == "RoboH")
		{
			// The struck object gets DestroyDamage first, so a Bomb2 hit here blasts through its
			// own guarded handler. Tags not listed leave this bomb intact.
			collisionInfo.gameObject.SendMessage("DestroyDamage");
			DestroyBomb();
		}
	}
	
	/// <summary>
	/// Plays the explosion effect but sends no blast damage. The switch is removed here because
	/// this can end the bomb before the switch is pressed.
	/// </summary>
	public void DestroyBomb() {
		effectController.ExplosionBomb(this.transform.position);
		DeleteBombSwitch();
		DespawnBomb();
	}

	public void DeleteBombSwitch() {
		GameObject bombSwitchObject = null;
		bombSwitchObject = GameObject.FindWithTag("BombSwitch");
		if(bombSwitchObject != null) bombSwitchObject.SendMessage("DestroyBombSwitch");
	}

	/// <summary>
	/// Holds the bomb kinematic and pauses Update's countdown and split until RoboDEatOff. This is
	/// skipped after despawn so DespawnBomb's reset stands.
	/// </summary>
	public void RoboDEatOn() {
		if(destroyOn == false)	GetComponent<Rigidbody>().isKinematic = true;
		catchTongueOn = true;
	}

	/// <summary>
	/// Identity rotation makes forward world +z, so the bomb is relaunched at 15 × 0.5 = 7.5 units
	/// per second along +z. Clearing catchTongueOn resumes the countdown.
	/// </summary>
	public void RoboDEatOff() {
		GetComponent<Rigidbody>().isKinematic = false;
		this.transform.rotation = Quaternion.identity;
		GetComponent<Rigidbody>().AddTorque(Vector3.right * 100);
		direction = this.transform.forward;
		GetComponent<Rigidbody>().velocity = direction * 15 * 0.5f;
		catchTongueOn = false;
	}

	public void CatchTongue() {
		DeleteBombSwitch();

		if(destroyOn == false)	GetComponent<Rigidbody>().isKinematic = true;
		catchTongueOn = true;
	}

	public void OnBombSwitch() {
		bombSwitchOn = true;
	}

	/// <summary>
	/// Holds the bomb like CatchTongue and also removes its fire, but leaves it spawned.
	/// </summary>
	public void AbsorbBubble() {
		DeleteBombSwitch();

		if(destroyOn == false)	GetComponent<Rigidbody>().isKinematic = true;
		catchTongueOn = true;
		Destroy(bombFire);
	}

	public void DestroyBubble() {
		DestroyBomb();
	}

	/// <summary>
	/// Two halves are instantiated 0.5 units either side in x, pushed apart with forces of ±250 and
	/// opposite torques. Then the switch is removed and the bomb despawned.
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
		

		DeleteBombSwitch();
		DespawnBomb();
	}

	/// <summary>
	/// destroyOn keeps this to one pass per spawn, and isKinematic is cleared so a reused instance
	/// does not come back held.
	/// </summary>
	public void DespawnBomb() {
		if(!destroyOn) {
			destroyOn = true;	
			GetComponent<Rigidbody>().isKinematic = false;
			Destroy(bombFire);
			PoolManager.Pools["Bomb"].Despawn(transform);
		}
	}
}
