/*
 * Gives one robot its shadow and two side effects at spawn, plays its looping animation, and turns
 * the first hit into a single report to the spawned controller object. Damage can arrive as a
 * collision with a "Bomb2"-tagged object or as the DestroyDamage and BlastDamage messages. All
 * three share the roboDestroyOn latch, so DestroyRobo is sent at most once per instance, however
 * many hits land.
 */
using UnityEngine;

public class RoboTanuki : MonoBehaviour
{
	public GameObject roboShadowPrefab;
	public GameObject lastRoboAseRightEffectPrefab;
	public GameObject lastRoboAseLeftEffectPrefab;

	GameObject roboShadow;
	GameObject lastRoboAseRightEffect;
	GameObject lastRoboAseLeftEffect;
	bool roboDestroyOn;
	
	Transform rootBone;
	
    void Awake ()
	{
		// World position and scale are set before parenting, and assigning transform.parent keeps
		// the world pose, so the shadow stays at y 0.3 and one unit behind the robot on z.
		roboShadow = (GameObject)Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90,0,0));
		Vector3 shadowPos = roboShadow.transform.position;
		shadowPos.y = 0.3f;
		roboShadow.transform.position = shadowPos;
		shadowPos = roboShadow.transform.position;
		shadowPos.z = transform.position.z-1;
		roboShadow.transform.position = shadowPos;
		Vector3 shadowScale = roboShadow.transform.localScale;
		shadowScale.x = 0.8f;
		roboShadow.transform.localScale = shadowScale;
		roboShadow.transform.parent = transform;

		// Both effects start at the robot's position and move 2.2 units in opposite x directions,
		// this one toward -x, then both are pinned at height 4.
		lastRoboAseRightEffect = (GameObject)Instantiate(lastRoboAseRightEffectPrefab, transform.position, Quaternion.Euler(0,-180,-180));
		Vector3 rightPos = lastRoboAseRightEffect.transform.position;
		rightPos.x -= 2.2f;
		rightPos.y = 4;
		rightPos.z += 0.5f;
		lastRoboAseRightEffect.transform.position = rightPos;
		lastRoboAseRightEffect.transform.parent = transform;

		lastRoboAseLeftEffect = (GameObject)Instantiate(lastRoboAseLeftEffectPrefab, transform.position, Quaternion.Euler(0,-180,-180));
		Vector3 leftPos = lastRoboAseLeftEffect.transform.position;
		leftPos.x += 2.2f;
		leftPos.y = 4;
		leftPos.z += 0.5f;
		lastRoboAseLeftEffect.transform.position = leftPos;
		lastRoboAseLeftEffect.transform.parent = transform;

	}

	void Start ()
	{
		gameObject.GetComponent<Animation>().CrossFade("panic");
		roboDestroyOn = false;
	}
    
	void Update ()
	{
	}

    void OnCollisionEnter(Collision collisionInfo)
	{
		if(collisionInfo.gameObject.tag == "Bomb2") {
			collisionInfo.gameObject.SendMessage("HitRoboTanuki", SendMessageOptions.DontRequireReceiver);
			if(!roboDestroyOn) {
				roboDestroyOn = true;
				RoboDestroy();
			}
		}
	}

	void DestroyDamage()
	{
		if(!roboDestroyOn) {
			roboDestroyOn = true;
			RoboDestroy();
		}
	}

	void BlastDamage()
	{
		if(!roboDestroyOn) {
			roboDestroyOn = true;
			RoboDestroy();
		}
	}

	void RoboDestroy()
	{
		// The target is looked up by the name Unity gives an instantiated copy, so the controller
		// has to be a clone of a prefab named RoboTanukiController; the position sent tells it
		// where to play effects and spawn the next stage.
		GameObject.Find("RoboTanukiController(Clone)").SendMessage("DestroyRobo", transform.position, SendMessageOptions.DontRequireReceiver);
	}

}
