/*
 * Flies a bonus object from where it spawned to the meter slot matching StaticVar.energy, with the
 * target fixed once in Start. On arrival it tells the object named Energy to run SetEnergy, plays
 * a bonus effect just left of the slot and destroys itself.
 */
using UnityEngine;

public class EnergyBonus : MonoBehaviour {
	float timer;

	Vector3 fromPos;
	Vector3 toPos;
	Vector3 effectPos;

	float moveDistance;

	GameObject energyObject;

	EffectController effectController;

	public void Awake () {
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		energyObject = GameObject.Find("Energy");
	}

	public void Start () {
		timer = 0;
		fromPos = transform.position;

		GetToPos();
	}

	public void Update () {
		timer += Time.deltaTime;
		// moveDistance reaches 1 after 1.25 s, where Slerp clamps it. Slerp treats positions as
		// vectors from the world origin, so the object swings along an arc rather than a straight
		// line.
		moveDistance = timer*0.8f;
		transform.position = Vector3.Slerp(fromPos, toPos, moveDistance);

		if(moveDistance >= 1) {
			energyObject.SendMessage("SetEnergy", SendMessageOptions.DontRequireReceiver);
			effectPos = toPos;
			effectPos.x -= 0.2f;
			effectController.EnergyBonusEffect(effectPos);
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Slot x steps by 0.4, from 0 at energy 1 to 3.2 at energy 9. Energy 10 and any other value, 0
	/// included, map to 3.6.
	/// </summary>
	public void GetToPos () {
		int bonus = StaticVar.energy;
		if(bonus == 1) {
			toPos = new Vector3(0, 1.5f, -19.2f);
		}else if(bonus == 2) {
			toPos = new Vector3(0.4f, 1.5f, -19.2f);
		}else if(bonus == 3) {
			toPos = new Vector3(0.8f, 1.5f, -19.2f);
		}else if(bonus == 4) {
			toPos = new Vector3(1.2f, 1.5f, -19.2f);
		}else if(bonus == 5) {
			toPos = new Vector3(1.6f, 1.5f, -19.2f);
		}else if(bonus == 6) {
			toPos = new Vector3(2.0f, 1.5f, -19.2f);
		}else if(bonus == 7) {
			toPos = new Vector3(2.4f, 1.5f, -19.2f);
		}else if(bonus == 8) {
			toPos = new Vector3(2.8f, 1.5f, -19.2f);
		}else if(bonus == 9) {
			toPos = new Vector3(3.2f, 1.5f, -19.2f);
		}else {
			toPos = new Vector3(3.6f, 1.5f, -19.2f);
		}
	}
}
