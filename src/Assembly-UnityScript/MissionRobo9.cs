using UnityEngine;

[System.Serializable]
public class MissionRobo9 : MonoBehaviour {
	private MissionController missionController;
	private EffectController effectController;
	/// <summary>
	/// Guard flag so a robot is scored and destroyed at most once, even when direct and blast
	/// damage both reach it.
	/// </summary>
	private bool roboDestroyOn = false;
	/// <summary>
	/// This robot's place in the mission 3 shooting order.
	/// </summary>
	private int roboNo;
	
	public virtual void Awake()
	{
		// Needs scene objects with these exact names; if one is missing, this line throws.
		missionController = (MissionController)GameObject.Find("MissionController").GetComponent(typeof(MissionController));
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Mission3Start(int shuffleRoboNo)
	{
		roboNo = shuffleRoboNo;
		((Animation)gameObject.GetComponent(typeof(Animation))).Play("idle");
		roboDestroyOn = false;
	}
	
	public virtual void DestroyDamage()
	{
		if (!roboDestroyOn)
		{
			roboDestroyOn = true;
			if (StaticVar.missionNo == 3)
			{
				// Only the robot matching the shared counter scores; for example, counter 2
				// hitting robot 2 moves the counter to 3.
				if (StaticVar.missionRoboCount == roboNo)
				{
					missionController.Mission3NiceShoot();
					StaticVar.missionRoboCount++;
				}
				else
				{
					missionController.Mission3FailShoot();
				}
			}
			effectController.ExplosionRobo(transform.position);
			RoboDestroy();
		}
	}
	
	public virtual System.Collections.IEnumerator BlastDamage()
	{
		if (!roboDestroyOn)
		{
			roboDestroyOn = true;
			// The flag is already set, so hits during this delay are ignored.
			yield return new WaitForSeconds(0.2f);
			if (StaticVar.missionNo == 3)
			{
				if (StaticVar.missionRoboCount == roboNo)
				{
					missionController.Mission3NiceShoot();
					StaticVar.missionRoboCount++;
				}
				else
				{
					missionController.Mission3FailShoot();
				}
			}
			effectController.ExplosionBomb(transform.position);
			effectController.ExplosionRobo(transform.position);
			RoboDestroy();
		}
	}
	
	public virtual void RoboDestroy()
	{
		Object.Destroy(gameObject);
	}
	
	public virtual void Main()
	{
	}
}
