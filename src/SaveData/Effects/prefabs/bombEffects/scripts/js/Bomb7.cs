/*
 * Runs one pooled bomb that leaves copies behind as it flies. Every shadow interval it spawns a
 * shadow prefab 1.5 above itself, and every 0.2 s it shows an afterimage. After 3 s it explodes,
 * sending BlastDamage through a 2.5-unit sphere. AbsorbBubble freezes all of this, and
 * DespawnBomb's destroyOn guard keeps the pool despawn to once.
 */
using UnityEngine;
using PathologicalGames;

public class Bomb7 : MonoBehaviour
{
	public GameObject bombFirePrefab;
	public GameObject bomb7ShadowPrefab;
	private bool throughOn;
	private bool catchTongueOn;
	private bool destroyOn;
	private GameObject borderObject;
	private float timer;
	private float shadowTimer;
	private float afterimageTimer;
	private Vector3 firePos;
	private GameObject bombFire;
	private Vector3 direction;
	private Vector3 bomb7ShadowPos;
	private Collider[] blastCollider;
	private int i;
	private float bomb7ShadowInterval;
	private EffectController effectController;
	
	public virtual void OnSpawned()
	{
		borderObject = GameObject.FindWithTag("Border");
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		
		catchTongueOn = false;
		destroyOn = false;
		throughOn = true;
		timer = 0;
		shadowTimer = 0;
		afterimageTimer = 0;
		//ばくだんにつける火の表示位置の計算
		firePos.x = transform.position.x;
		firePos.y = transform.position.y + 0.6f;
		firePos.z = transform.position.z;
		bombFire = (GameObject)Instantiate(bombFirePrefab, firePos, Quaternion.Euler(0, 0, 0));
		bombFire.transform.parent = transform;
		if(StaticVar.unlockBombData[6] == "2"){
			bomb7ShadowInterval = 0.5f;
		}else{
			bomb7ShadowInterval = 0.8f;
		}
	}	

	public virtual void Update()
	{
		// Only notifies the border; this bomb never changes its layer.
		if (throughOn == true){
			if(transform.position.z <= -13.5f){
				borderObject.SendMessage("OnWall", SendMessageOptions.DontRequireReceiver);
				throughOn = false;
			}
		}	

		// Once AbsorbBubble sets catchTongueOn, nothing clears it until the next OnSpawned.
		if(catchTongueOn == false){
			timer += Time.deltaTime;
			shadowTimer += Time.deltaTime;
			afterimageTimer += Time.deltaTime;
			// Resetting to zero drops the frame's overshoot, so shadows come roughly once per
			// interval: about five before the 3-second fuse at 0.5 s, and about three at 0.8 s.
			if(shadowTimer > bomb7ShadowInterval){
				shadowTimer = 0;
				bomb7ShadowPos = transform.position;
				bomb7ShadowPos.y = bomb7ShadowPos.y + 1.5f;
				Instantiate(bomb7ShadowPrefab, bomb7ShadowPos, Quaternion.Euler(0, 0, 0));      
				effectController.NinjaBunshinEffect(transform.position);
			}
			if(afterimageTimer > 0.2f){
				effectController.NinjaAfterImageEffect(transform.position);
				afterimageTimer = 0;
			}

			if (timer > 3.0f){
				DestroyBomb();
			}
		}
	}


	public virtual void DestroyBomb()
	{

		effectController.ExplosionBomb(transform.position);

		blastCollider = Physics.OverlapSphere(transform.position, 2.5f);
		i = 0;
		while(i < blastCollider.Length){
			blastCollider[i].SendMessage("BlastDamage", transform.position.z, SendMessageOptions.DontRequireReceiver);
			i += 1;
		}
		DespawnBomb();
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
	/// Ends the bomb with its effect but without BlastDamage.
	/// </summary>
	public virtual void DestroyBubble()
	{
		effectController.ExplosionBomb(transform.position);
		DespawnBomb();
	}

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
