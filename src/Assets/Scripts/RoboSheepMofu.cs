/*
 * Orbits this object around a point after StartRotate or StartReverseRotate, easing angular speed
 * one degree per physics step toward a cap set by SpeedUp or RapidSpeedUp. Damage calls notify the
 * Robo-tagged object once before destroying it.
 */
using UnityEngine;

[System.Serializable]
public class RoboSheepMofu : MonoBehaviour
{
	private bool destroyOn;
	private Vector3 centerPoint;

	private int angle;
	private int angleMax;

	private bool rollOn;
	private bool rotateOn;

	private EffectController effectController;

	public void Awake()
	{
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
	}

	public void Start()
	{
		destroyOn = false;
		rollOn = false;
		rotateOn = false;
	}

	public void Update()
	{

	}

	public void DestroyDamage()
	{
		// Destroy waits until the frame ends, so this flag stops a second hit in the same frame
		// from notifying Robo twice.
		if(destroyOn == false)
		{
			destroyOn = true;
			GameObject.FindWithTag("Robo").SendMessage("DestroyMofuMofu", SendMessageOptions.DontRequireReceiver);
			Destroy(this.gameObject);
		}
	}

	public void BlastDamage()
	{
		if(destroyOn == false)
		{
			destroyOn = true;
			GameObject.FindWithTag("Robo").SendMessage("DestroyMofuMofu", SendMessageOptions.DontRequireReceiver);
			Destroy(this.gameObject);
		}
	}

	public void StartRotate(Vector3 point)
	{
		rotateOn = true;
		centerPoint = point;
		angle = 30;
		rollOn = true;
	}

	public void StartReverseRotate(Vector3 point)
	{
		centerPoint = point;
		angle = -60;
		rollOn = true;
	}
	
	public void FixedUpdate()
	{
		if(rollOn)
		{
			if(rotateOn)
			{
				// After StartRotate then SpeedUp, angle climbs from 30 to a cap of 45, giving 45
				// degrees per second about the world up axis.
				if(angle < angleMax) angle++;
			}
			else
			{
				if(angle > angleMax) angle--;
			}

			this.transform.RotateAround
			(centerPoint, Vector3.up, angle*Time.deltaTime);
		}
	}

	public void SpeedUp()
	{
		if(rotateOn) angleMax = angle + 15;
		else angleMax = angle - 15;
	}
	
	public void RapidSpeedUp()
	{
		if(rotateOn) angleMax = angle + 45;
		else angleMax = angle - 45;
	} 

	public void DestroySheep()
	{
		// Unlike the damage paths, Robo gets no notification here.
		effectController.ExplosionBomb(transform.position);
		Destroy(this.gameObject);
	}
}
