/*
 * Runs a block that holds a robot. Awake builds a sprite child above the object, and Start and
 * Update replay a sprite flicker on it every three seconds. The damage entry points break the
 * block through RoboDestroy, which spawns roboEPrefab in its place. roboDestroyOn lets only the
 * first damage call act, so later hits on the same block do nothing. Objects named GameController
 * and EffectController must be in the scene when Awake runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class RoboEBlock : MonoBehaviour {
	public int                	scorePoint;
	public int                	scoreColor;
	public GameObject			roboEPrefab;
	public GameObject			block1Prefab;
	public Sprite				block1SpritePrefab;
	public Sprite				block1roboESpritePrefab;
	private GameObject        	block1;
	private Vector3           	blockPos;
	private SpriteRenderer		blockSpriteRenderer;
	private PlayModeController controller;
	private EffectController  	effectController;
	private bool              	roboDestroyOn;
	private int               	shotCountBackUp;
	private float             	timer;

	public virtual void Awake () {
		controller = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		blockPos = transform.position;
		// The sprite child sits 0.75 above the block's origin and is turned 90 degrees on x.
		// Because it is parented, destroying this object also removes it.
		blockPos.y += 0.75f;
		block1 = (GameObject)Instantiate(block1Prefab, blockPos, Quaternion.Euler(90, 0, 0));
		block1.transform.parent = transform;
		blockSpriteRenderer = (SpriteRenderer) block1.GetComponent(typeof(SpriteRenderer));
		blockSpriteRenderer.sprite = block1SpritePrefab;
	}
	
	public virtual void Start () {
		roboDestroyOn = false;
		timer = 0;
		shotCountBackUp = StaticVar.shotCount;
		// Starts the first flicker at once; Update starts the later ones.
		StartCoroutine(PatiPatiProc());
	}
	
	public virtual void Update () {
		timer += Time.deltaTime;
		// Each flicker waits 5 × 0.3 = 1.5 s, so a 3 s period gives 1.5 s of flicker followed by
		// about 1.5 s on the plain sprite.
		if (timer > 3) {
			timer = 0;
			StartCoroutine(PatiPatiProc());
		}
	}
	
	/// <summary>
	/// Alternates the two sprites three times and finishes on block1SpritePrefab, so the block
	/// shows its plain look between runs.
	/// </summary>
	public virtual IEnumerator PatiPatiProc () {
		blockSpriteRenderer.sprite = block1roboESpritePrefab;
		yield return new WaitForSeconds(0.3f);
		blockSpriteRenderer.sprite = block1SpritePrefab;
		yield return new WaitForSeconds(0.3f);
		blockSpriteRenderer.sprite = block1roboESpritePrefab;
		yield return new WaitForSeconds(0.3f);
		blockSpriteRenderer.sprite = block1SpritePrefab;
		yield return new WaitForSeconds(0.3f);
		blockSpriteRenderer.sprite = block1roboESpritePrefab;
		yield return new WaitForSeconds(0.3f);
		blockSpriteRenderer.sprite = block1SpritePrefab;
	}

	public virtual void DestroyDamage () {
		if(roboDestroyOn == false) {
			roboDestroyOn = true;
			RoboDestroy();
		}
	}

	public virtual IEnumerator BlastDamage () {
		if(roboDestroyOn == false) {
			roboDestroyOn = true;
			yield return new WaitForSeconds(0.2f);
			effectController.ExplosionBomb(transform.position);
			RoboDestroy();
		}
	}

	/// <summary>
	/// Removes the block after 0.2 s without the break effect, bonus dice or spawned robot, but
	/// still counts a robot kill.
	/// </summary>
	public virtual IEnumerator ExtraBombDamage () {
		if(roboDestroyOn == false) {
			roboDestroyOn = true;
			RoboDestroyCount();
			yield return new WaitForSeconds(0.2f);
			Destroy(gameObject);
		}
	}

	public virtual void RoboDestroyCount () {
		StaticVar.achievRoboDestroyCount ++;
		if(StaticVar.expertOn == false) StaticVar.adventRoboCount[1] --;
	}

	public virtual void RoboDestroy () {
		// The chain count grows only for kills not made while the rapid-fire or pin-point bomb
		// items are in use.
		if (!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb) StaticVar.chainCount ++;
		effectController.BrokenBlock1(transform.position);
		controller.BonusDice(transform.position);
		Instantiate(roboEPrefab, transform.position, Quaternion.Euler(270, 180, 0));
		Destroy(gameObject);
	}

	public virtual void OnDelete () {
		Destroy(gameObject);
	}

	public virtual void Main () {
	}
}
