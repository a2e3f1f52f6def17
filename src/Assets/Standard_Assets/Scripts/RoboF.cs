/*
 * Moves a robot that flies up from its spot, bobs in the air and drops back down, leaving a broken
 * egg block and a shadow on the ground. Update is a state machine driven by timer and the flags
 * roboFlyOn, landOn, landWaitOn and hoveringDownOn. It advances only while playStatus is Play,
 * Fire or Bomb8, and otherwise parks the robot on the ground. The damage methods share
 * roboDestroyOn, so a robot is counted and destroyed once. StickBomb4 pins it to the ground.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class RoboF : MonoBehaviour {
	public int       	scorePoint;
	public int       	scoreColor;

	public GameObject	eggBlockBrokenPrefab;
	public GameObject	roboShadowPrefab;

	private Vector3    	groundPos;
	private Vector3    	skyPos;
	private Vector3    	hoveringPos;
	private float      	timer;
	private float      	moveY;
	private float      	moveZ;

	private bool       	roboFlyOn;
	private EffectController effectController;
	private bool       	roboDestroyOn;

	private int        	randomLand;
	private bool       	landOn;
	private bool       	landWaitOn;
	private bool       	hoveringDownOn;

	private bool       	stopMoveOn;

	private bool       	topOn;

	private bool       	stickOn;

	private GameObject	eggBlockBroken;
	private GameObject	roboShadow;
	private Vector3		eggBlockBrokenPos;

	public virtual void Awake () {
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		eggBlockBrokenPos = transform.position;
		eggBlockBrokenPos.z -= 0.05f;
		// The egg block is a separate object, not a child, so it stays put while the robot flies;
		// the destroy paths remove it explicitly.
		eggBlockBroken = (GameObject)Instantiate(eggBlockBrokenPrefab, eggBlockBrokenPos, Quaternion.Euler(0, 0, 180));
		roboShadow = (GameObject)Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90, 0, 0));
		float tempY = 0.3f;
		Vector3 roboShadowPos = roboShadow.transform.position;
		roboShadowPos.y = tempY;
		roboShadow.transform.position = roboShadowPos;
		
		float tempZ = transform.position.z - 0.65f;
		roboShadowPos = roboShadow.transform.position;
		roboShadowPos.z = tempZ;
		roboShadow.transform.position = roboShadowPos;

		// Parenting the shadow to the egg block keeps it at ground height and lets it be removed
		// along with the egg block.
		roboShadow.transform.parent = eggBlockBroken.transform;
		
		((Animation)gameObject.GetComponent(typeof(Animation))).Play("idle");
		timer = 0;
		moveY = 0.2f;
		moveZ = 0.1f;
		roboFlyOn = true;
		landOn = false;
		landWaitOn = false;
		stopMoveOn = false;
		stickOn = false;
		
		groundPos = transform.position;
		skyPos = transform.position;
		// Example: a robot at (0, 0, -2) gets skyPos (0, 3, -0.5) and hoveringPos (0, 2.8, -0.7).
		skyPos.y += 3;
		skyPos.z += 1.5f;
		hoveringPos = transform.position;
		hoveringPos.y += 2.8f;
		hoveringPos.z += 1.3f;
		
		roboDestroyOn = false;
		// Robots with z >= 0 have all three path points moved 30 units along x, so while airborne
		// they sit 30 units away. Each return to the ground subtracts the 30 again.
		if (transform.position.z >= 0) {
			topOn = true;
			groundPos.x += 30;
			skyPos.x += 30;
			hoveringPos.x += 30;
		} else {
			topOn = false;
		}

	}

	public virtual void Update () {
		if(stickOn) return;
		
		if(StaticVar.playStatus == "Play" || StaticVar.playStatus == "Fire" || StaticVar.playStatus == "Bomb8") {
			if (stopMoveOn) stopMoveOn = false;
			timer += Time.deltaTime;
			if(roboFlyOn == true) {
				// Take-off lasts 1 s of active play, after which the robot starts bobbing down
				// from skyPos.
				transform.position = Vector3.Lerp(groundPos, skyPos, timer);
				if(timer >= 1) {
					roboFlyOn = false;
					transform.position = skyPos;
					timer = 0;
					landOn = false;
					hoveringDownOn = true;
				}
			}
			else if(landOn == true) {
				if(landWaitOn == false) {
					// Landing runs at triple speed and snaps to groundPos at 0.3 s, when the lerp
					// value is 0.9.
					transform.position = Vector3.Lerp(skyPos, groundPos, timer*3);
					if(timer >= 0.3f) {
						transform.position = groundPos;
						if (topOn) {
							float tempX = transform.position.x - 30;
							Vector3 myPos = transform.position;
							myPos.x = tempX;
							transform.position = myPos;
						}
						timer = 0;
						landWaitOn = true;
					}
				}
				else {
					if(timer >= 1) {
						landOn = false;
						timer = 0;
						roboFlyOn = true;
					}
				}
			}
			else {
				// The integer Range excludes 500, so 6 of its 500 values (0 to 5) start a landing:
				// about a 1.2% chance per frame while hovering.
				randomLand = UnityEngine.Random.Range(0, 500);
				if(randomLand <= 5) {
					landOn = true;
					timer = 0;
					landWaitOn = false;
				}
				else {
					if(hoveringDownOn == true) {
						transform.position = Vector3.Lerp(skyPos, hoveringPos, timer);
						// Bobbing flips direction every 0.7 s, so each leg covers 70% of the gap
						// between skyPos and hoveringPos.
						if(timer >= 0.7f) {
							timer = 0;
							hoveringDownOn = false;
						}
					}
					else {
						transform.position = Vector3.Lerp(hoveringPos, skyPos, timer);
						if(timer >= 0.7f) {
							timer = 0;
							hoveringDownOn = true;
						}
					}
				}
			}
		}
		else {
			// Outside the active statuses the robot is reset to the ground once and set to take
			// off fresh when play resumes. stopMoveOn keeps this from repeating every frame.
			if(stopMoveOn == false) {
				stopMoveOn = true;
				transform.position = groundPos;
				if (topOn) {
					float tempX = transform.position.x - 30;
					Vector3 myPos = transform.position;
					myPos.x = tempX;
					transform.position = myPos;
				}
				timer = 0;
				roboFlyOn = true;
				landOn = false;
				landWaitOn = false;
			}
		}
	}
	
	public virtual void DestroyDamage () {
		if(roboDestroyOn == false) {
			roboDestroyOn = true;
			RoboDestroyCount();
			RoboDestroy();
		}
	}
	
	public virtual void RoboDestroyCount () {
		StaticVar.achievRoboDestroyCount ++;
		if(StaticVar.expertOn == false) StaticVar.adventRoboCount[1] --;
	}
	
	public virtual IEnumerator BlastDamage () {
		if(roboDestroyOn == false) {
			roboDestroyOn = true;
			RoboDestroyCount();
			yield return new WaitForSeconds(0.2f);
			effectController.ExplosionBomb(transform.position);
			RoboDestroy();
		}
	}
	
	/// <summary>
	/// Counts the kill, then removes the robot and its egg block after 0.2 s with no explosion or
	/// score effect.
	/// </summary>
	public virtual IEnumerator ExtraBombDamage () {
		if(roboDestroyOn == false) {
			roboDestroyOn = true;
			RoboDestroyCount();
			yield return new WaitForSeconds(0.2f);
			Destroy(eggBlockBroken);
			Destroy(gameObject);
		}
	}
	
	public virtual void RoboDestroy () {
		if (!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb) StaticVar.chainCount ++;
		effectController.ExplosionRobo(transform.position);
		effectController.ScoreEffect(scorePoint, scoreColor, transform.position, 1);
		Destroy(eggBlockBroken);
		Destroy(gameObject);
	}

	/// <summary>
	/// Sets stickOn, which makes Update return at once. Nothing in this class clears it, so the
	/// robot stays grounded until destroyed.
	/// </summary>
	public virtual void StickBomb4 () {
		stickOn = true;
		transform.position = groundPos;
		if (topOn) {
			float tempX = transform.position.x - 30;
			Vector3 myPos = transform.position;
			myPos.x = tempX;
			transform.position = myPos;
		}
		timer = 0;
		roboFlyOn = true;
		landOn = false;
		landWaitOn = false;
	}

	public virtual void Main () {
	}
}
