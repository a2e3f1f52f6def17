/*
 * Drives a robot that switches every 5 s of active play between a closed, shielded state and an
 * open one. Each switch plays sound effect 20 and an open or close animation. While modeBlockOn is
 * true, bomb collisions, DestroyDamage and BlastDamage have no effect; only ExtraBombDamage
 * ignores the state. roboDestroyOn ensures the kill is counted and the object destroyed once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class RoboG : MonoBehaviour {
	public int       				scorePoint;
	public int       				scoreColor;

	private EffectController  		effectController;
	private SoundEffectController	soundEffectController;
	private bool      				roboDestroyOn;
	private float					timer;
	private bool					modeBlockOn;

	private float					destroyLinez;

	public virtual void Awake () {
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		soundEffectController = (SoundEffectController)GameObject.Find("SoundEffectController").GetComponent(typeof(SoundEffectController));
	}
	
	public virtual void Start () {
		roboDestroyOn = false;
		modeBlockOn = true;
	}
	
	public virtual void Update () {
		if(StaticVar.playStatus == "Play" || StaticVar.playStatus == "Fire" || StaticVar.playStatus == "Bomb8") {
			timer += Time.deltaTime;
			// timer keeps its value while play is paused, so the 5 s period counts only active
			// play.
			if(timer > 5) {
				timer = 0;
				if(modeBlockOn == true) {
					soundEffectController.PlaySoundEffect(20);
					((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("open");
					((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("idle");
					modeBlockOn = false;
				}
				else {
					soundEffectController.PlaySoundEffect(20);
					((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("close");
					modeBlockOn = true;
				}
			}
		}
	}
	
	public virtual void OnCollisionEnter (Collision collisionInfo) {
		if(modeBlockOn == false) {
			// An open robot hit by a Bomb, Bomb1 or Bomb6 object also tells that bomb to destroy
			// itself; a bomb without a DestroyBomb receiver is skipped without error.
			if(collisionInfo.gameObject.tag == "Bomb" || collisionInfo.gameObject.tag == "Bomb1" || collisionInfo.gameObject.tag == "Bomb6") {
				if(roboDestroyOn == false) {
					roboDestroyOn = true;
					collisionInfo.gameObject.SendMessage("DestroyBomb", SendMessageOptions.DontRequireReceiver);	
					RoboDestroyCount();
					RoboDestroy();
				}
			}
		}
	}
	
	public virtual void RoboDestroyCount () {
		StaticVar.achievRoboDestroyCount ++;
		if(StaticVar.expertOn == false) StaticVar.adventRoboCount[1] --;
	}
	
	public virtual void DestroyDamage () {
		if((modeBlockOn == false) && (roboDestroyOn == false)) {
			roboDestroyOn = true;
			RoboDestroyCount();
			RoboDestroy();
		}
	}
	
	public virtual IEnumerator BlastDamage (float hypocenter) {
		if(modeBlockOn == false) {
			// The robot is hit only when hypocenter lies more than 1 below its z. At z 4 the line
			// is 3, so a hypocenter of 2.5 destroys it and 3 does not.
			destroyLinez = transform.position.z - 1;
			if((destroyLinez > hypocenter) && (roboDestroyOn == false)) {
				roboDestroyOn = true;
				RoboDestroyCount();
				yield return new WaitForSeconds(0.2f);
				effectController.ExplosionBomb(transform.position);
				RoboDestroy();
			}
		}
	}
	
	/// <summary>
	/// Unlike the other damage paths, this one ignores modeBlockOn and skips the explosion and
	/// score effect.
	/// </summary>
	public virtual IEnumerator ExtraBombDamage () {
		if(roboDestroyOn == false) {
			roboDestroyOn = true;
			RoboDestroyCount();
			yield return new WaitForSeconds(0.2f);
			Destroy(gameObject);
		}
	}
	
	public virtual void RoboDestroy () {
		if (!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb) StaticVar.chainCount ++;
		effectController.ExplosionRobo(transform.position);
		effectController.ScoreEffect(scorePoint, scoreColor, transform.position, 1);
		Destroy(gameObject);
	}

	public virtual void OnDelete () {
		Destroy(gameObject);
	}

	public virtual void Main () {
	}
}
