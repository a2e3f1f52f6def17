/*
 * A stationary robot that idles and can be destroyed by bombs. Every damage entry point goes
 * through the roboDestroyOn guard, so each robot counts toward the achievement and adventure
 * totals once. The explosion and blast paths also add a chain count and a score effect through
 * EffectController. The extra-bomb path removes the robot with no effect or score.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Robo : MonoBehaviour {
	// 参考情報
	private EffectController effectController;
	// ローカル変数
	public int scorePoint;
	public int scoreColor;
	public GameObject roboShadowPrefab;
	private GameObject roboShadow;
	private bool roboDestroyOn;

	// 初期化
	public virtual void Awake() {
		// 参照取得
		effectController = (EffectController)GameObject.Find ("EffectController").GetComponent (typeof(EffectController));

		// The shadow lies flat (90° about x) at height 0.3, 0.7 behind the robot on z. It is
		// parented to the robot, so it moves and is destroyed with it.
		roboShadow = (GameObject)Instantiate (roboShadowPrefab, this.transform.position, Quaternion.Euler (90, 0, 0));
		float y = 0.3f;
		Vector3 v = roboShadow.transform.position;
		v.y = y;
		roboShadow.transform.position = v;
		float z = this.transform.position.z - 0.7f;
		Vector3 v1 = roboShadow.transform.position;
		v1.z = z;
		roboShadow.transform.position = v1;
		roboShadow.transform.parent = this.transform;
	}
	
	// 初期値
	public virtual void Start () {
		((Animation)this.gameObject.GetComponent (typeof(Animation))).CrossFade ("idle");
		roboDestroyOn = false;
	}
	
	// 毎フレーム処理
	public virtual void Update () {
	}

	//■■ 爆弾処理 ■■//
	// 爆発又は連続攻撃によるダメージ(1回目)
	public virtual void DestroyDamage() {
		// The guard makes repeated damage messages count and score only once.
		if (roboDestroyOn == false) {
			roboDestroyOn = true;
			RoboDestroyCount();
			RoboDestroy ();
		}
	}
	
	// ロボを破壊した数のカウント
	public virtual void RoboDestroyCount() {
		// adventRoboCount[1] is decremented only outside expert mode; the achievement count always
		// rises.
		StaticVar.achievRoboDestroyCount++;
		if (StaticVar.expertOn == false) {
			StaticVar.adventRoboCount[1] = StaticVar.adventRoboCount[1] - 1;
		}
	}
	
	// ブラスト爆弾によるダメージ
	public virtual IEnumerator BlastDamage() {
		if (roboDestroyOn == false) {
			roboDestroyOn = true;
			// かわいそうなので間隔を開けて爆発
			RoboDestroyCount();
			// The count and guard are set before the 0.2 s wait, so hits during the wait are
			// already ignored.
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
			// Unlike RoboDestroy, this adds no chain, explosion or score.
			Destroy (this.gameObject);
		}
	}
	
	// ロボを消滅させる
	public virtual void RoboDestroy() {
		// The chain count is skipped while a rapid-fire or pin-point bomb item is in use.
		if (StaticVar.useItemRapidFireBomb == false && StaticVar.useItemPinPointBomb == false) {
			StaticVar.chainCount++;
		}
		effectController.ExplosionRobo(this.transform.position);
		effectController.ScoreEffect(scorePoint, scoreColor, this.transform.position, 1);
		Destroy (this.gameObject);
	}

	//■■ その他処理 ■■//
	// ステージ敗退時にプレハブを破壊
	public virtual void OnDelete() {
		Destroy (this.gameObject);
	}
}
