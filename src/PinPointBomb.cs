/*
 * Drives a dropped bomb from spawn to explosion: Start places a target marker at its x and z and
 * attaches a raised fire effect, Update shrinks it, and hitting an object with one of the listed
 * tags damages that object and ends the bomb. Awake caches the scene's EffectController, which
 * DestroyBomb needs for the explosion.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PinPointBomb : MonoBehaviour
{
	public GameObject bombFirePrefab;

	public GameObject targetMarkSpritePrefab;

	private float timer;

	private GameObject bombFire;

	private GameObject targetMarkSprite;

	private Vector3 targetMarkPos;

	private EffectController effectController;

	public virtual void Awake()
	{
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
	}

	public virtual void Start()
	{
		targetMarkPos = transform.position;
		// Fixed height of 6; the 90-degree x rotation lays the marker flat, and it is not
		// parented, so it stays in place while the bomb moves.
		targetMarkPos.y = 6f;
		targetMarkSprite = (GameObject)Instantiate(targetMarkSpritePrefab, targetMarkPos, Quaternion.Euler(90f, 0f, 0f));
		bombFire = (GameObject)Instantiate(bombFirePrefab, transform.position, Quaternion.Euler(0f, 0f, 0f));
		bombFire.transform.parent = transform;
		// Raises the fire by 0.6 local units; as a child, this offset is scaled by the bomb's
		// changing localScale.
		float num = bombFire.transform.localPosition.y + 0.6f;
		Vector3 localPosition = bombFire.transform.localPosition;
		localPosition.y = num;
		bombFire.transform.localPosition = localPosition;
		timer = 0;
	}

	public virtual void Update()
	{
		timer += Time.deltaTime;
		// Lerp clamps its factor, so scale goes from 3 to 1 over the first second and then holds;
		// at timer 0.5 it is 2.
		transform.localScale = Vector3.Lerp(new Vector3(3f, 3f, 3f), new Vector3(1f, 1f, 1f), timer);
	}

	public virtual void OnCollisionEnter(Collision collisionInfo)
	{
		// Tags not in this list are ignored and the bomb stays alive.
		if (collisionInfo.gameObject.tag == "Block" || collisionInfo.gameObject.tag == "Block1" || collisionInfo.gameObject.tag == "Block3" || collisionInfo.gameObject.tag == "Block5" || collisionInfo.gameObject.tag == "Block9" || collisionInfo.gameObject.tag == "Blocka" || collisionInfo.gameObject.tag == "DiceBlock" || collisionInfo.gameObject.tag == "Bomb2" || collisionInfo.gameObject.tag == "Robo" || collisionInfo.gameObject.tag == "Robo2" || collisionInfo.gameObject.tag == "Robo3" || collisionInfo.gameObject.tag == "Robo4" || collisionInfo.gameObject.tag == "Robo8" || collisionInfo.gameObject.tag == "RoboBTop" || collisionInfo.gameObject.tag == "RoboBBottom" || collisionInfo.gameObject.tag == "RoboC" || collisionInfo.gameObject.tag == "RoboD" || collisionInfo.gameObject.tag == "RoboG" || collisionInfo.gameObject.tag == "RoboH" || collisionInfo.gameObject.tag == "Floor")
		{
			// DontRequireReceiver lets objects without a DestroyDamage handler pass without error;
			// the message is sent before the bomb is removed.
			collisionInfo.gameObject.SendMessage("DestroyDamage", SendMessageOptions.DontRequireReceiver);
			DestroyBomb();
		}
	}

	public virtual void DestroyBomb()
	{
		effectController.ExplosionBomb(transform.position);
		// The marker is not a child of the bomb, so it needs its own Destroy; the fire child goes
		// with the bomb.
		UnityEngine.Object.Destroy(targetMarkSprite);
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
