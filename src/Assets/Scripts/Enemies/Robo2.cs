/*
 * A walking robot. In Play mode, during the "Play", "Fire" and "Bomb8" statuses, it moves along x
 * on each physics step and moves its shadow by the same amount. It turns around at the x limits or
 * when it hits blocks, walls or other robots. On each step there is a 1-in-1000 chance to start a
 * 3.5 s slip animation that halts walking. Its damage handling matches the stationary robot,
 * except that the shadow is not a child and is destroyed explicitly.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Robo2 : MonoBehaviour {
	// 参考情報
	private EffectController effectController;
	// ローカル変数
	public int scorePoint;
	public int scoreColor;
	public GameObject roboShadowPrefab;
	private GameObject roboShadow;
	/// <summary>
	/// The sign of moveX gives the direction. At 0.02 per step and a 0.02 s fixed step, the speed
	/// is 1 unit per second.
	/// </summary>
	private float moveX;
	private bool directionRight;
	private bool sliping;
	private int randomSlip;
	private bool roboDestroyOn;
	
	// 初期化
	public virtual void Awake() {
		// 参照取得
		effectController = (EffectController)GameObject.Find ("EffectController").GetComponent (typeof(EffectController));
		
		roboShadow = (GameObject)Instantiate (roboShadowPrefab, this.transform.position, Quaternion.Euler (90, 0, 0));
		float y = 0.3f;
		Vector3 v = roboShadow.transform.position;
		v.y = y;
		roboShadow.transform.position = v;
		float z = this.transform.position.z - 0.7f;
		Vector3 v1 = roboShadow.transform.position;
		v1.z = z;
		// The shadow is not parented, so FixedUpdate has to move it and every removal path has to
		// destroy it.
		roboShadow.transform.position = v1;
	}
	
	// 初期値
	public virtual void Start () {
		((Animation)this.gameObject.GetComponent (typeof(Animation))).CrossFade ("Walk");
		moveX = 0.02f;
		directionRight = true;
		sliping = false;
		roboDestroyOn = false;
	}
	
	// 毎フレーム処理(物理エンジン)
	public virtual void FixedUpdate () {
		if (StaticVar.modeType == "Play") {
			if (StaticVar.playStatus == "Play" ||
				StaticVar.playStatus == "Fire" ||
				StaticVar.playStatus == "Bomb8") {
				if (sliping == false) {
					// The integer Range excludes 1000, so values run from 0 to 999. Only 0 starts
					// a slip, and that step does not move the robot.
					randomSlip = Random.Range (0, 1000);
					if (randomSlip == 0) {
						StartCoroutine (SlipAction ());
					} else {
						// 移動
						float x = this.transform.position.x + moveX;
						Vector3 v = this.transform.position;
						v.x = x;
						this.transform.position = v;
						float x1 = roboShadow.transform.position.x + moveX;
						Vector3 v1 = roboShadow.transform.position;
						v1.x = x1;
						roboShadow.transform.position = v1;
						// Walking continues while 0 < x ≤ 12. For example, reaching x 12.01
						// triggers TurnRobo, moveX becomes -0.02, and the next step brings x back
						// to 11.99.
						if (this.transform.position.x <= 12 && this.transform.position.x > 0) {
							;
						} else {
							// 方向転換
							TurnRobo();
						}
					}
				}
			}
		}
	}
	
	// 衝突
	public virtual void OnCollisionEnter(Collision collisionInfo) {
		if (StaticVar.modeType == "Play") {
			// Hitting terrain, dice, walls or any of the listed robot tags reverses direction;
			// other tags are ignored.
			if (collisionInfo.gameObject.tag == "Block" ||
				collisionInfo.gameObject.tag == "Block1" ||
				collisionInfo.gameObject.tag == "Block3" ||
				collisionInfo.gameObject.tag == "Block5" ||
				collisionInfo.gameObject.tag == "Blocka" ||
				collisionInfo.gameObject.tag == "DiceBlock" ||
				collisionInfo.gameObject.tag == "Robo" ||
				collisionInfo.gameObject.tag == "Robo2" ||
				collisionInfo.gameObject.tag == "Robo3" ||
				collisionInfo.gameObject.tag == "Robo4" ||
				collisionInfo.gameObject.tag == "Robo8" ||
				collisionInfo.gameObject.tag == "RoboBTop" ||
				collisionInfo.gameObject.tag == "RoboBBottom" ||
				collisionInfo.gameObject.tag == "RoboC" ||
				collisionInfo.gameObject.tag == "RoboD" ||
				collisionInfo.gameObject.tag == "RoboG" ||
				collisionInfo.gameObject.tag == "RoboH" ||
				collisionInfo.gameObject.tag == "Wall") {
				// 方向転換
				TurnRobo ();
			}
		}
	}
	
	// 方向転換
	public virtual void TurnRobo() {
		// The facing rotation and the sign of moveX flip together. They stay matched because Start
		// sets directionRight to true and moveX to +0.02.
		if (directionRight == true) {
			this.transform.rotation = Quaternion.Euler (230, 90, 90);
			directionRight = false;
		} else {
			this.transform.rotation = Quaternion.Euler (-40, 90, 90);
			directionRight = true;
		}
		moveX *= -1;
	}
	
	// 滑る
	public virtual IEnumerator SlipAction() {
		// While sliping is true, FixedUpdate neither moves the robot nor rolls for another slip.
		sliping = true;
		((Animation)this.gameObject.GetComponent (typeof(Animation))).CrossFade ("Slip", 0.5f);
		((Animation)this.gameObject.GetComponent (typeof(Animation))).CrossFadeQueued ("Struggle", 0.5f);
		((Animation)this.gameObject.GetComponent (typeof(Animation))).CrossFadeQueued ("Stand", 0.5f);
		// Slip, struggle and stand play in turn; after 3.5 s, walking is queued again and movement
		// resumes.
		yield return new WaitForSeconds (3.5f);
		((Animation)this.gameObject.GetComponent (typeof(Animation))).CrossFadeQueued ("Walk", 0.5f);
		sliping = false;
	}
	
	//■■ 爆弾処理 ■■//
	// 爆発又は連続攻撃によるダメージ(1回目)
	public virtual void DestroyDamage() {
		if (roboDestroyOn == false) {
			roboDestroyOn = true;
			RoboDestroyCount();
			RoboDestroy ();
		}
	}
	
	// ロボを破壊した数のカウント
	public virtual void RoboDestroyCount() {
		StaticVar.achievRoboDestroyCount++;
		if (StaticVar.expertOn == false) {
			// As with the stationary robot, the adventure count drops only outside expert mode.
			StaticVar.adventRoboCount[1] = StaticVar.adventRoboCount[1] - 1;
		}
	}
	
	// ブラスト爆弾によるダメージ
	public virtual IEnumerator BlastDamage() {
		if (roboDestroyOn == false) {
			roboDestroyOn = true;
			// かわいそうなので間隔を開けて爆発
			RoboDestroyCount();
			// The guard and count come before the 0.2 s delay, so hits during the wait are
			// ignored.
			yield return new WaitForSeconds(0.2f);
			effectController.ExplosionBomb(this.transform.position);
			RoboDestroy ();
		}
	}
	
	// エキストラ爆弾によるダメージ
	public virtual IEnumerator ExtraBombDamage() {
		if (roboDestroyOn == false) {
			roboDestroyOn = true;
			// かわいそうなので間隔を開けて消滅
			RoboDestroyCount();
			yield return new WaitForSeconds(0.2f);
			// Because the shadow is separate, it has to be destroyed along with the robot.
			Destroy (roboShadow);
			Destroy (this.gameObject);
		}
	}
	
	// ロボを消滅させる
	public virtual void RoboDestroy() {
		// No chain is counted while a rapid-fire or pin-point bomb item is active.
		if (StaticVar.useItemRapidFireBomb == false && StaticVar.useItemPinPointBomb == false) {
			StaticVar.chainCount++;
		}
		effectController.ExplosionRobo(this.transform.position);
		effectController.ScoreEffect(scorePoint, scoreColor, this.transform.position, 1);
		Destroy (roboShadow);
		Destroy (this.gameObject);
	}
	
	//■■ その他処理 ■■//
	// ステージ敗退時にプレハブを破壊
	public virtual void OnDelete() {
		// Removes both the robot and its separate shadow when the stage is lost.
		Destroy (roboShadow);
		Destroy (this.gameObject);
	}
}
