/*
 * A robot that can only be destroyed when StaticVar.bombType is 4; with any other type, both
 * damage methods do nothing. On a collision with a "Bomb2" object it tells that bomb
 * HitRoboTanuki. Its removal is reported to the RoboTanukiController clone with its position, and
 * no score or counts are handled here. Awake builds a narrowed shadow and a tinted "happa" object
 * attached to the root bone.
 */
using UnityEngine;

[System.Serializable]
public class Robo1Tanuki : MonoBehaviour {
	// ローカル変数
	public GameObject roboShadowPrefab;
	public GameObject happaPrefab;
	private GameObject roboShadow;
	private GameObject happa;
	private bool roboDestroyOn;
	private Transform rootBone;
	
	// 初期化
	public virtual void Awake() {
		roboShadow = (GameObject)Instantiate (roboShadowPrefab, this.transform.position, Quaternion.Euler (90, 0, 0));
		float y = 0.3f;
		Vector3 v = roboShadow.transform.position;
		v.y = y;
		roboShadow.transform.position = v;
		// The shadow sits 1.0 behind on z and has x scale 0.8, narrower than the plain robot's.
		float z = this.transform.position.z - 1.0f;
		Vector3 v1 = roboShadow.transform.position;
		v1.z = z;
		roboShadow.transform.position = v1;
		y = 0.8f;
		Vector3 v2 = roboShadow.transform.localScale;
		v2.x = y;
		roboShadow.transform.localScale = v2;
		roboShadow.transform.parent = this.transform;
		// The "Armature/Root" path must exist, or creating the happa object fails.
		rootBone = this.transform.Find("Armature/Root");
		happa = (GameObject)Instantiate (happaPrefab, rootBone.position, Quaternion.Euler (-90, 50, 0));
		((Renderer)happa.GetComponent (typeof(Renderer))).material.SetColor("_Color", new Color32(254, 152, 237, 255));
		// Height 2 and z 0.9 in front of the robot are world positions set before parenting.
		y = 2;
		Vector3 v3 = happa.transform.position;
		v3.y = y;
		happa.transform.position = v3;
		z = this.transform.position.z + 0.9f;
		Vector3 v4 = happa.transform.position;
		v4.z = z;
		happa.transform.position = v4;
		// Parenting to the root bone makes the happa object follow the animated skeleton.
		happa.transform.parent = rootBone;
	}
	
	// 初期値
	public virtual void Start () {
		((Animation)this.gameObject.GetComponent (typeof(Animation))).CrossFade ("idle");
		roboDestroyOn = false;
	}
	
	// 毎フレーム処理
	public virtual void Update () {
	}
	
	// 衝突
	public virtual void OnCollisionEnter(Collision collisionInfo) {
		if (collisionInfo.gameObject.tag == "Bomb2") {
			collisionInfo.gameObject.SendMessage("HitRoboTanuki", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	//■■ 爆弾処理 ■■//
	// 爆発又は連続攻撃によるダメージ(1回目)
	public virtual void DestroyDamage() {
		// Bomb types other than 4 leave the robot untouched, and the guard is not set.
		if (StaticVar.bombType == 4) {
			if (roboDestroyOn == false) {
				roboDestroyOn = true;
				RoboDestroy();
			}
		}
	}
	
	// ブラスト爆弾によるダメージ
	public virtual void BlastDamage() {
		if (StaticVar.bombType == 4) {
			if (roboDestroyOn == false) {
				roboDestroyOn = true;
				RoboDestroy();
			}
		}
	}
	
	// ロボを消滅させる
	public virtual void RoboDestroy() {
		// The controller is found by its clone name and receives this robot's position before the
		// robot is destroyed.
		GameObject.Find ("RoboTanukiController(Clone)").SendMessage("DestroyRobo", this.transform.position, SendMessageOptions.DontRequireReceiver);
		Destroy (this.gameObject);
	}
}
