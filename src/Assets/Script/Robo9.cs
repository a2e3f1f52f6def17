using UnityEngine;
using System.Collections;

[System.Serializable]
///<summary>
///ロボ 9
///</summary>

public class Robo9 : MonoBehaviour {
///<summary>
///ロボ破壊時に表示するスコア
///</summary>
public int scorePoint;
///<summary>
///ロボ破壊時に表示するスコアの色
///</summary>
public int scoreColor;
///<summary>
///ロボの影のプレハブ
///</summary>
public GameObject roboShadowPrefab;
///<summary>
///地上の位置情報
///</summary>
private Vector3 groundPos = new Vector3();
///<summary>
///空中の位置情報
///</summary>
private Vector3 skyPos = new Vector3();
///<summary>
///ロボに付詳する影のオブジェクト
///</summary>
private GameObject roboShadow;
///<summary>
///モバイル上昇、下降させるタイマー
///</summary>
private float timer;
///<summary>
///ロボの上昇フラグ
///</summary>
private bool roboFlyOn;
///<summary>
///ロボの上昇後滞在フラグ
///</summary>
private bool roboFlyWaitOn;
///<summary>
///ロボの下降フラグ
///</summary>
private bool roboDownOn;
///<summary>
///ロボの下降後滞在フラグ
///</summary>
private bool roboDownWaitOn;
///<summary>
///ロボの停滞フラグ  
///</summary>
private bool stopMoveOn;
///<summary>
///ロボの場所判定(上ステージ)
///</summary>
private bool topOn;
///<summary>
///偽装モードのフラグ
///</summary>
private bool stickOn;
///<summary>
///爆発などのエフェクトを管理するスクリプト
///</summary>
private EffectController effectController;

///<summary>
///破壊済フラグ
///</summary>
private bool roboDestroyOn;
///<summary>
///生成直後の処理を行う
///</summary>
public void Awake () {
	//爆発などのエフェクトを管理するスクリプトを取得
	effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));

	//影のオブジェクトを生成
	roboShadow = (GameObject)Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90, 0, 0));
	//影のオブジェクトの高さ調整
	Vector3 shadowPos = roboShadow.transform.position;
	shadowPos.y = 0.3f;
	roboShadow.transform.position = shadowPos;
	//影のオブジェクトの奥行き調整
	shadowPos = roboShadow.transform.position;
	shadowPos.z = transform.position.z - 0.7f;
	roboShadow.transform.position = shadowPos;

	//待機アニメーション再生
	gameObject.GetComponent<Animation>().Play("idle");
	//変数リセット
	timer = 0;
	roboFlyOn = true;
	roboFlyWaitOn = false;
	roboDownOn = false;
	roboDownWaitOn = false;
	stopMoveOn = false;
	stickOn = false;
	//地上の移動位置
	groundPos = transform.position;
	//空中の移動位置
	skyPos = transform.position;
	skyPos.y = skyPos.y + 3;
	skyPos.z = skyPos.z + 1;

	roboDestroyOn = false;


	//ロボの場所判定(上ステージ)
	if(transform.position.z == 0){
		topOn = true;
		//地上の移動位置
		groundPos.x = groundPos.x + 30;
		//空中の移動位置
		skyPos.x = skyPos.x +30;
	}else{
		topOn = false;
	}
}
///<summary>
///処理中の更新
///</summary>
public void Update () {

	//偽装モードではない
	if(!stickOn){
		//ゲームプレイ中、または爆弾使用中、黒4本発動中
		if(StaticVar.playStatus == "Play" || StaticVar.playStatus == "Fire" || StaticVar.playStatus == "Bomb8"){
			//停滞状態を解除
			if(stopMoveOn) stopMoveOn = false;

			timer += Time.deltaTime;


			if(roboFlyOn){//空に移動
				transform.position = Vector3.Lerp(groundPos,skyPos,timer);
				roboShadow.transform.localScale = Vector3.Lerp(new Vector3(0.4f,0.4f,0.4f),new Vector3(0.3f,0.3f,0.3f),timer);
				if(timer > 1){
					roboFlyOn = false;
					transform.position = skyPos;
					timer = 0;
					roboFlyWaitOn = true;
				}
			}
			//空中滞在
			if(roboFlyWaitOn){
				if(timer > 4){
					roboFlyWaitOn = false;
					timer = 0;
					roboDownOn = true;
				}
			}


			if(roboDownOn){//地上に移動
				transform.position = Vector3.Lerp(skyPos,groundPos,timer);
				roboShadow.transform.localScale = Vector3.Lerp(new Vector3(0.3f,0.3f,0.3f),new Vector3(0.4f,0.4f,0.4f),timer);
				if(timer > 1){
					roboDownOn = false;
					transform.position = groundPos;

					//送られて来たロボの場合は位置調整を行う
					if(topOn){
						Vector3 roboPos = transform.position;
						roboPos.x = roboPos.x - 30;
						transform.position = roboPos;
					}
					timer = 0;
					roboDownWaitOn = true;
				}
			}
			//地上滞在
			if(roboDownWaitOn){
				if(timer > 4){
					roboDownWaitOn = false;
					timer = 0;
					roboFlyOn = true;
				}
			}


		}else{
			//停滞状態の確認
			if(!stopMoveOn){//停滞状態へ移行
				stopMoveOn = true;
				transform.position = groundPos;
				//送られて来たロボの場合は位置調整を行う
				if(topOn){
					Vector3 roboPos = transform.position;
					roboPos.x = roboPos.x - 30;
					transform.position = roboPos;
				}
				roboShadow.transform.localScale = new Vector3(0.4f,0.4f,0.4f);
				timer = 0;
				roboFlyOn = true;
				roboFlyWaitOn = false;
				roboDownOn = false;
				roboDownWaitOn = false;
			}

		}
	}
}
///<summary>
///弾丸の衝突判定 [爆発]
///</summary>
public void DestroyDamage(){
	if(roboDestroyOn == false){
		roboDestroyOn = true;
		//ロボットを破壊した情報を送信
		RoboDestroyCount();
		RoboDestroy();
	}
}
///<summary>
///ロボを倒したカウントの処理
///</summary>
public void RoboDestroyCount(){
	StaticVar.achievRoboDestroyCount ++;
	if(!StaticVar.expertOn) StaticVar.adventRoboCount[1] = StaticVar.adventRoboCount[1] -1;//ビギナーモード
}
///<summary>
///爆破矢の衝突判定 [爆発]
///</summary>
public System.Collections.IEnumerator BlastDamage(){
	if(roboDestroyOn == false){
		roboDestroyOn = true;
		//ロボットを破壊した情報を送信
		RoboDestroyCount();
		//爆破矢での爆発タイミングに合わせるため
		yield return new WaitForSeconds(0.2f);
		effectController.ExplosionBomb (transform.position);
		RoboDestroy();
	}
}
///<summary>
///爆発弾 黒４本の衝突判定 [爆発]
///</summary>
public System.Collections.IEnumerator ExtraBombDamage(){
	if(roboDestroyOn == false){
		roboDestroyOn = true;
		//ロボットを破壊した情報を送信
		RoboDestroyCount();
		//爆破矢での爆発タイミングに合わせるため
		yield return new WaitForSeconds(0.2f);
		Destroy(roboShadow);
		Destroy(gameObject);
}
}
///<summary>
///ロボ破壊時の処理
///</summary>
public void RoboDestroy(){
	//ロボ破壊時にエフェクトを表示
	if(StaticVar.useItemRapidFireBomb == false && StaticVar.useItemPinPointBomb == false){//高性能砲台使用中は連鎖ボーナスが無い
		StaticVar.chainCount ++;
	}
	effectController.ExplosionRobo(transform.position);
	//スコアを表示
	effectController.ScoreEffect(scorePoint,scoreColor,transform.position,1);
	//影のオブジェクトを削除
	Destroy(roboShadow);
	//ロボオブジェクトを削除
	Destroy(gameObject);
}

///<summary>
///偽装モード
///</summary>
public void StickBomb4(){
	//偽装モードフラグを立てる
	stickOn = true;

	//地上の移動位置
	transform.position = groundPos;
	if(topOn){
		Vector3 roboPos = transform.position;
		roboPos.x = roboPos.x - 30;
		transform.position = roboPos;
	}
	roboShadow.transform.localScale = new Vector3(0.4f,0.4f,0.4f);
	timer = 0;
	roboFlyOn = true;
	roboFlyWaitOn = false;
	roboDownOn = false;
	roboDownWaitOn = false;
}

///<summary>
///削除処理
///</summary>
public void OnDelete () {
	//影のオブジェクトを削除
	Destroy(roboShadow);
	//ロボオブジェクトを削除
	Destroy(gameObject);
}
}
