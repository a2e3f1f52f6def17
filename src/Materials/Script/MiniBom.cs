/*
 * Runs a pooled bomb with a two-second fuse. OnSpawned resets its state and attaches a fuse effect
 * just below it. Update then counts down and explodes it, unless a catch message (RoboDEatOn,
 * CatchTongue, AbsorbBubble) has frozen the rigidbody and paused the timer; RoboDEatOff throws it
 * forward and restarts the count. Hitting one of the listed block, robot or bomb tags sends
 * DestroyDamage to that object and explodes the bomb. Exploding and cutting both end in
 * DespawnBomb, whose destroyOn flag lets the bomb go back to the "Bomb" pool only once per spawn.
 */
using System;
[System.Serializable]
public class MiniBom : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject bombFirePrefab;
	public UnityEngine.GameObject bombCuttedUPrefab;
	public UnityEngine.GameObject bombCuttedDPrefab;
	private int i;
	private float timer;
	private EffectController effectController;
	private bool catchTongueOn;
	private bool destroyOn;
	private UnityEngine.Vector3 firePos;
	private UnityEngine.GameObject bombFire;
	private UnityEngine.Vector3 direction;
	private UnityEngine.GameObject bombCuttedU;
	private UnityEngine.GameObject bombCuttedD;
	public virtual void OnSpawned()
	{
		// All state is reset here because a pooled instance is reused rather than created anew.
		effectController = ((EffectController)UnityEngine.GameObject.Find("EffectController").GetComponent(typeof(EffectController)));
		catchTongueOn = false;
		destroyOn = false;
		timer = 0f;
		firePos.x = transform.position.x;
		// The fuse effect sits 0.5 units below the bomb's center and is parented so it moves with
		// it.
		firePos.y = transform.position.y - 0.5f;
		firePos.z = transform.position.z;
		bombFire = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(bombFirePrefab, firePos, UnityEngine.Quaternion.Euler(0f, 0f, 0f)));
		bombFire.transform.parent = transform;
	}
	public virtual void Update()
	{
		// The timer is not reset when the bomb is released, so a bomb caught at 1.5 s explodes 0.5
		// s after RoboDEatOff.
		if (!catchTongueOn)
		{
			timer += UnityEngine.Time.deltaTime;
			if (timer > 2f)
			{
				DestroyBomb();
			}
		}
	}
	public virtual void OnCollisionEnter(UnityEngine.Collision collisionInfo)
	{
		// Only these tags count as a hit; any other contact is left to physics.
		if (collisionInfo.gameObject.tag == "Block" || collisionInfo.gameObject.tag == "Block1" || collisionInfo.gameObject.tag == "Block3" || collisionInfo.gameObject.tag == "Block5" || collisionInfo.gameObject.tag == "Block9" || collisionInfo.gameObject.tag == "DiceBlock" || collisionInfo.gameObject.tag == "Bomb2" || collisionInfo.gameObject.tag == "Robo" || collisionInfo.gameObject.tag == "Robo2" || collisionInfo.gameObject.tag == "Robo4" || collisionInfo.gameObject.tag == "Robo8" || collisionInfo.gameObject.tag == "RoboC" || collisionInfo.gameObject.tag == "RoboH")
		{
			collisionInfo.gameObject.SendMessage("DestroyDamage", UnityEngine.SendMessageOptions.DontRequireReceiver);
			DestroyBomb();
		}
	}
	public virtual void DestroyBomb()
	{
		effectController.ExplosionBomb(transform.position);
		DespawnBomb();
	}
	public virtual void RoboDEatOn()
	{
		// After DespawnBomb has run, the body stays non-kinematic; this guard keeps a late catch
		// from changing that.
		if (!destroyOn)
		{
			((UnityEngine.Rigidbody)((UnityEngine.Component)gameObject.GetComponent(typeof(UnityEngine.Rigidbody)))).isKinematic = true;
		}
		catchTongueOn = true;
	}
	public virtual void RoboDEatOff()
	{
		((UnityEngine.Rigidbody)((UnityEngine.Component)gameObject.GetComponent(typeof(UnityEngine.Rigidbody)))).isKinematic = false;
		// With an identity rotation, forward is world +Z, so the throw velocity is (0, 0, 7.5).
		transform.rotation = UnityEngine.Quaternion.identity;
		((UnityEngine.Rigidbody)((UnityEngine.Component)gameObject.GetComponent(typeof(UnityEngine.Rigidbody)))).AddTorque(UnityEngine.Vector3.right * 100f);
		UnityEngine.Vector3 a = transform.forward;
		direction = a;
		((UnityEngine.Rigidbody)((UnityEngine.Component)gameObject.GetComponent(typeof(UnityEngine.Rigidbody)))).velocity = direction * 15f * 0.5f;
		catchTongueOn = false;
	}
	public virtual void CatchTongue()
	{
		if (!destroyOn)
		{
			((UnityEngine.Rigidbody)((UnityEngine.Component)gameObject.GetComponent(typeof(UnityEngine.Rigidbody)))).isKinematic = true;
		}
		catchTongueOn = true;
	}
	public virtual void AbsorbBubble()
	{
		if (!destroyOn)
		{
			((UnityEngine.Rigidbody)((UnityEngine.Component)gameObject.GetComponent(typeof(UnityEngine.Rigidbody)))).isKinematic = true;
		}
		catchTongueOn = true;
		// Only the fuse effect goes away; the bomb stays held until DestroyBubble explodes it.
		UnityEngine.Object.Destroy(bombFire);
	}
	public virtual void DestroyBubble()
	{
		DestroyBomb();
	}
	public virtual void CutBomb()
	{
		// The two halves start 0.5 units either side of center on x, are pushed apart by 250 units
		// of force each way and spin in opposite directions about z.
		UnityEngine.Vector3 a = default(UnityEngine.Vector3);
		a = transform.position;
		a.x += 0.5f;
		bombCuttedU = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(bombCuttedUPrefab, a, UnityEngine.Quaternion.Euler(0f, 0f, 0f)));
		((UnityEngine.Rigidbody)((UnityEngine.Component)bombCuttedU.gameObject.GetComponent(typeof(UnityEngine.Rigidbody)))).AddTorque(UnityEngine.Vector3.back * 100f);
		((UnityEngine.Rigidbody)((UnityEngine.Component)bombCuttedU.gameObject.GetComponent(typeof(UnityEngine.Rigidbody)))).AddForce(new UnityEngine.Vector3(250f, 0f, 0f));
		a = transform.position;
		a.x -= 0.5f;
		bombCuttedD = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(bombCuttedDPrefab, a, UnityEngine.Quaternion.Euler(0f, 0f, 0f)));
		((UnityEngine.Rigidbody)((UnityEngine.Component)bombCuttedD.gameObject.GetComponent(typeof(UnityEngine.Rigidbody)))).AddTorque(UnityEngine.Vector3.forward * 100f);
		((UnityEngine.Rigidbody)((UnityEngine.Component)bombCuttedD.gameObject.GetComponent(typeof(UnityEngine.Rigidbody)))).AddForce(new UnityEngine.Vector3(-250f, 0f, 0f));
		DespawnBomb();
	}
	public virtual void DespawnBomb()
	{
		// destroyOn makes a second call a no-op, so an explosion and a cut in the same frame
		// despawn the bomb only once.
		if (!destroyOn)
		{
			destroyOn = true;
			((UnityEngine.Rigidbody)((UnityEngine.Component)gameObject.GetComponent(typeof(UnityEngine.Rigidbody)))).isKinematic = false;
			UnityEngine.Object.Destroy(bombFire);
			// The bomb goes back to the pool rather than being destroyed; OnSpawned sets it up
			// again on its next use.
			PathologicalGames.PoolManager.Pools["Bomb"].Despawn(transform);
		}
	}
	public virtual void Main()
	{
	}
}
