/*
 * Runs one pooled big bomb. OnSpawned resets it and attaches a fire, and Update counts a 3-second
 * fuse unless the bomb is held. Contact with any listed block, robot or Bomb2 tag explodes it at
 * once. The explosion sends DestroyDamage to everything within 4 units except objects tagged
 * RoboD. CutBomb is another ending that splits the bomb into two flying halves, and all endings go
 * through DespawnBomb, guarded by destroyOn.
 */
using UnityEngine;
using PathologicalGames;

public class Bomb5 : MonoBehaviour
{
	public GameObject bombFirePrefab;
	public GameObject bombCuttedUPrefab;
	public GameObject bombCuttedDPrefab;
	private bool throughOn;
	private bool destroyOn;
	private GameObject borderObject;
	private int i;
	private float timer;
	private EffectController effectController;
	private bool catchTongueOn;
	private Collider[] blastCollider;
	private Vector3 firePos;
	private GameObject bombFire;
	private Vector3 direction;
	private GameObject bombCuttedU;
	private GameObject bombCuttedD;
	
	public virtual void OnSpawned()
	{
		borderObject = GameObject.FindWithTag("Border");
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		gameObject.layer = 18;
		throughOn = true;
		catchTongueOn = false;
		destroyOn = false;
		timer = 0;
		//ばくだんにつける火の表示位置の計算
		firePos.x = transform.position.x;
		// For example, a bomb at y 2.0 gets its fire at y 2.7.
		firePos.y = transform.position.y + 0.7f;
		firePos.z = transform.position.z;
		bombFire = (GameObject)Instantiate(bombFirePrefab, firePos, Quaternion.Euler(0, 0, 0));
		bombFire.transform.parent = transform;
	}	

	public virtual void Update()
	{
		if (throughOn == true){
			// Crossing z -13.5 only notifies the border and swaps layer 18 for 11; no bomb switch
			// is shown here.
			if(transform.position.z <= -13.5f){
				borderObject.SendMessage("OnWall", SendMessageOptions.DontRequireReceiver);
				gameObject.layer = 11;
				throughOn = false;
			}
		}	
		
		// catchTongueOn pauses the fuse without resetting timer, and RoboDEatOff clears it again,
		// so a bomb released at 1.0 s explodes 2.0 s later.
		if(catchTongueOn == false){
			timer += Time.deltaTime;
			if (timer > 3.0f){
				DestroyBomb();
			}
		}
	}

	public virtual void OnCollisionEnter( Collision collisionInfo )
	{
		// Any listed tag explodes the bomb at once; there is no sticking state as in Bomb4.
		if ((((((((((((((collisionInfo.gameObject.tag == "Block") 
			|| (collisionInfo.gameObject.tag == "Block1")) 
			|| (collisionInfo.gameObject.tag == "Block3")) 
			|| (collisionInfo.gameObject.tag == "Block5")) 
			|| (collisionInfo.gameObject.tag == "Block9")) 
			|| (collisionInfo.gameObject.tag == "DiceBlock")) 
			|| (collisionInfo.gameObject.tag == "Bomb2")) 
			|| (collisionInfo.gameObject.tag == "Robo")) 
			|| (collisionInfo.gameObject.tag == "Robo2")) 
			|| (collisionInfo.gameObject.tag == "Robo4")) 
			|| (collisionInfo.gameObject.tag == "Robo8")) 
			|| (collisionInfo.gameObject.tag == "RoboC")) 
			|| (collisionInfo.gameObject.tag == "RoboH")))
		{
			DestroyBomb();
		}
	}

	public virtual void DestroyBomb()
	{
		effectController.ExplosionBigBomb(transform.position);
		// The 4-unit radius is over three times Bomb4's 1.2-unit sphere.
		blastCollider = Physics.OverlapSphere(transform.position, 4);
		i = 0;
		while(i < blastCollider.Length){
			if(blastCollider[i].gameObject.tag != "RoboD"){
				blastCollider[i].SendMessage("DestroyDamage", SendMessageOptions.DontRequireReceiver);
			}
			i += 1;
		}
		DespawnBomb();
	}

	public virtual void RoboDEatOn()
	{
		if (destroyOn == false){
			((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).isKinematic = true;
		}
		catchTongueOn = true;
	}

	public virtual void RoboDEatOff()
	{
		((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).isKinematic = false;
		//回転を元に戻す
		transform.rotation = Quaternion.identity;
		((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.right * 100);
		// The rotation was just reset, so the release velocity is world +z at 15 × 0.5 = 7.5 units
		// per second.
		direction = transform.forward;
		((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).velocity = direction * 15 * 0.5f;
		catchTongueOn = false;
	}

	public virtual void CatchTongue()
	{
		if (destroyOn == false){
			((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).isKinematic = true;
		}
		catchTongueOn = true;
	}

	public virtual void AbsorbBubble()
	{
		if (destroyOn == false){
			((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).isKinematic = true;
		}
		catchTongueOn = true;
		Destroy(bombFire);
	}

	/// <summary>
	/// Ends the bomb with the big effect but without any damage sphere.
	/// </summary>
	public virtual void DestroyBubble()
	{
		effectController.ExplosionBigBomb(transform.position);
		DespawnBomb();
	}

	/// <summary>
	/// Spawns two halves 0.5 to either side of the bomb on x. They spin opposite ways about z and
	/// are pushed apart with forces of 250 and -250 on x. The bomb is then despawned with no
	/// explosion or damage, and the halves are plain instances rather than pooled ones.
	/// </summary>
	public virtual void CutBomb()
	{
		Vector3 pos = new Vector3();
		pos = transform.position;
		pos.x = pos.x + 0.5f;
		bombCuttedU = (GameObject)Instantiate(bombCuttedUPrefab, pos, Quaternion.Euler(0, 0, 0));
		((Rigidbody) bombCuttedU.gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.back * 100);
		((Rigidbody) bombCuttedU.gameObject.GetComponent(typeof(Rigidbody))).AddForce(new Vector3(250, 0, 0));
		
		pos = transform.position;
		pos.x = pos.x - 0.5f;
		bombCuttedD = (GameObject)Instantiate(bombCuttedDPrefab, pos, Quaternion.Euler(0, 0, 0));
		((Rigidbody) bombCuttedD.gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.forward * 100);
		((Rigidbody) bombCuttedD.gameObject.GetComponent(typeof(Rigidbody))).AddForce(new Vector3(-250, 0, 0));
		DespawnBomb();
	}

	/// <summary>
	/// destroyOn keeps the pool despawn to once per spawn; unlike Bomb4, the scale is left as it
	/// is.
	/// </summary>
	public virtual void DespawnBomb()
	{
		if((destroyOn == false)){
			destroyOn = true;
			((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).isKinematic = false;

			Destroy(bombFire);
			PoolManager.Pools["Bomb"].Despawn(transform);
		}
	}	
}
