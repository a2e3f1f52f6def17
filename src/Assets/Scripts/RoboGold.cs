/*
 * A destructible gold robot: on wake it spawns a shadow and a gold effect as its children. It has
 * three damage entry points (direct, blast and extra bomb), and each one destroys it at most once,
 * guarded by a shared flag. Each kill bumps the global destroy counters and shows a coin message
 * before the object is removed. Direct and blast kills go through RoboDestroy, which may also
 * advance the chain count.
 */
using UnityEngine;
using System.Collections;

public class RoboGold : MonoBehaviour {
	public GameObject roboShadowPrefab;
	public GameObject goldEffectPrefab;
	private GameObject roboShadow;
	private GameObject goldEffect;
	private EffectController effectController;
	private MessageController messageController;
	private bool roboDestroyOn;
	
	public void Awake() {
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));

		// The shadow lies flat at y 0.3 and sits 0.7 behind the robot on z, so a robot at z 5
		// gives a shadow at z 4.3. Parenting it makes it move and be destroyed with the robot.
		roboShadow = (GameObject)Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90, 0, 0));
		float posYy = 0.3f;
		Vector3 wkPoss0 = roboShadow.transform.position;
    	wkPoss0.y = posYy;
      	roboShadow.transform.position = wkPoss0;
      
		float posZy = (transform.position.z - 0.7f);
		Vector3 wkPoss1 = roboShadow.transform.position;
		wkPoss1.z = posZy;
		roboShadow.transform.position = wkPoss1;

		roboShadow.transform.parent = transform;
		
		// The gold effect floats 0.8 above the robot's own height and is parented for the same
		// reason as the shadow.
		goldEffect = (GameObject)Instantiate(goldEffectPrefab, transform.position, Quaternion.Euler(90, 0, 0));
		float posY0 = (goldEffect.transform.position.y + 0.8f);
		Vector3 wkPos0 = goldEffect.transform.position;
		wkPos0.y = posY0;
      	goldEffect.transform.position = wkPos0;
		goldEffect.transform.parent = transform;
	}

	public void Start() {
		((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("idle");
		roboDestroyOn = false;
	}
	
	public void Update () {
	}
	
	public void DestroyDamage() {
		// The flag is set before anything else, so hits arriving again, including during the 0.2
		// second blast delay, are counted once only.
		if(!roboDestroyOn) {
			roboDestroyOn = true;
			RoboDestroyCount();
			RoboDestroy();
		}
	}
	
	public void RoboDestroyCount() {
		StaticVar.achievRoboDestroyCount++;
		// Outside expert mode, each kill takes one from the second slot of the adventure robot
		// counter.
		if(!StaticVar.expertOn) StaticVar.adventRoboCount[1] = StaticVar.adventRoboCount[1] - 1;
	}
	
	public IEnumerator BlastDamage() {
		if(!roboDestroyOn) {
			roboDestroyOn = true;
			RoboDestroyCount();
			yield return new WaitForSeconds(0.2f);
			effectController.ExplosionBomb(transform.position);
			RoboDestroy();
		}
	}
	
	public IEnumerator ExtraBombDamage() {
		if(!roboDestroyOn) {
			roboDestroyOn = true;
			RoboDestroyCount();
			yield return new WaitForSeconds(0.2f);
			messageController.UpdateMoveDispCoinProc(transform.position, 3, 0);
			Destroy(gameObject);
		}
	}
	
	public void RoboDestroy() {
		// The chain count grows only when neither the rapid fire item nor the pin point item is in
		// use.
		if(!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb) StaticVar.chainCount++;
		messageController.UpdateMoveDispCoinProc(transform.position, 3, 0);
		Destroy(gameObject);
	}
	
	public void OnDelete() {
		Destroy(gameObject);
	}
}
