/*
 * A robot that walks back and forth along z, moving by moveZ each physics step while the game is
 * playing. It reverses on touching any tagged block, border, wall or robot, or on leaving its z
 * range. Awake creates an unparented shadow that FixedUpdate moves by hand, and Start adds two
 * smoke objects as children. The three damage entry points share the roboDestroyOn flag, so only
 * the first one to fire updates the StaticVar counters and removes the robot and its shadow.
 */
using UnityEngine;

[System.Serializable]
///<summary>
///ロボ 8
///</summary>

public class Robo8 : MonoBehaviour {
///<summary>
///ロボ破壊時に表示するスコア
///</summary>
public int scorePoint;
///<summary>
///ロボ破壊時に表示するスコアの色
///</summary>
public int scoreColor;
///<summary>
///ロボからでる煙のプレハブ
///</summary>
public GameObject robo8SmokePrefab;
///<summary>
///ロボからでる影のプレハブ
///</summary>
public GameObject roboShadowPrefab;
///<summary>
///ロボに付属する影オブジェクト
///</summary>
private GameObject roboShadow;
///<summary>
///移動量
///</summary>
private float moveZ;
///<summary>
///2Dロボの画像の向きのフラグ
///</summary>
private bool directionUp;
///<summary>
///破壊された判定
///</summary>
private bool roboDestroyOn;
///<summary>
///爆発などのエフェクトを管理するスクリプト
///</summary>
private EffectController effectController;
///<summary>
///ロボの右側に付属する煙オブジェクト
///</summary>
private GameObject smokeRObject;
///<summary>
///ロボの左側に付属する煙オブジェクト
///</summary>
private GameObject smokeLObject;
///<summary>
///煙の位置情報
///</summary>
private Vector3 smokePos = new Vector3();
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
	// The shadow has no parent, so it stays at a fixed height of 0.3 whatever the robot's height
	// is, and FixedUpdate must move it along with the robot.
	shadowPos.y = 0.3f;
	roboShadow.transform.position = shadowPos;
	//影のオブジェクトの奥行き調整
	shadowPos = roboShadow.transform.position;
	// This puts the shadow 0.7 behind the robot on z. FixedUpdate shifts both by the same moveZ,
	// so the offset holds while walking.
	shadowPos.z = transform.position.z - 0.7f;
	roboShadow.transform.position = shadowPos;
}
///<summary>
///処理が呼び出される前、状態を初期化する
///</summary>
public void Start () {
	//ステータスを最初に戻す
	gameObject.GetComponent<Animation>().CrossFade("idle");
	// FixedUpdate subtracts moveZ from z, so a positive start value makes the robot walk toward
	// negative z first. TurnRobo flips the sign.
	moveZ = 0.02f;
	directionUp = false;
	roboDestroyOn = false;

	//ロボ破壊時の煙のオブジェクトを生成
	smokePos.x = transform.position.x - 0.3f;
	// smokePos is reused for both smoke objects. Each sits 0.5 below and 0.5 ahead on z, one 0.3
	// to the left in x and the other 0.3 to the right.
	smokePos.y = transform.position.y - 0.5f;
	smokePos.z = transform.position.z + 0.5f;
	smokeRObject = (GameObject)Instantiate(robo8SmokePrefab, smokePos, Quaternion.Euler(0, 0, 0));
	//生成した煙のオブジェクトに親オプジェクトを設定
	smokeRObject.transform.parent = transform;

	smokePos.x = transform.position.x + 0.3f;
	smokePos.y = transform.position.y - 0.5f;
	smokePos.z = transform.position.z + 0.5f; 
	// Once parented, both smoke objects follow the robot's movement and rotation and go away when
	// it is destroyed.
	smokeLObject = (GameObject)Instantiate(robo8SmokePrefab, smokePos, Quaternion.Euler(0, 0, 0));
	//生成した煙のオブジェクトに親オプジェクトを設定
	smokeLObject.transform.parent = transform;
}
///<summary>
///移動処理
///</summary>
public void FixedUpdate () {
	// The robot moves only in Play mode and only under these three statuses. Any other status
	// leaves it standing where it is.
	if(StaticVar.modeType == "Play"){
		//通常ステータス
		if(StaticVar.playStatus == "Play" || StaticVar.playStatus == "Fire" || StaticVar.playStatus == "Bomb8"){
			Vector3 roboPos = transform.position;
			roboPos.z = roboPos.z - moveZ;
			transform.position = roboPos;
			Vector3 shadowPos = roboShadow.transform.position;
			shadowPos.z = shadowPos.z - moveZ;
			roboShadow.transform.position = shadowPos;
			// With moveZ 0.02 the robot loses 0.02 of z per step. Below -12 the empty branch falls
			// through to TurnRobo; between -12 and 0 it returns early; at 0 or above it also
			// reaches TurnRobo. This keeps it patrolling between about -12 and 0.
			if(transform.position.z < -12){
			}else if(transform.position.z < 0){
				return;
			}
			//方向旋回
			TurnRobo();
		}
	}
}
///<summary>
///衝突判定
///</summary>
public void OnCollisionEnter(Collision collisionInfo) {
	if(StaticVar.modeType == "Play"){
		//ステージのオブジェクトに衝突で方向旋回
		if(
		collisionInfo.gameObject.tag == "Block" || collisionInfo.gameObject.tag == "Block1" ||
		collisionInfo.gameObject.tag == "Block3" || collisionInfo.gameObject.tag == "Block5" ||
		collisionInfo.gameObject.tag == "Blocka" || collisionInfo.gameObject.tag == "DiceBlock" ||
		collisionInfo.gameObject.tag == "Robo" || collisionInfo.gameObject.tag == "Robo2" || 
		collisionInfo.gameObject.tag == "Robo3" || collisionInfo.gameObject.tag == "Robo4" ||
		collisionInfo.gameObject.tag == "Robo8" || collisionInfo.gameObject.tag == "RoboBTop" ||
		collisionInfo.gameObject.tag == "RoboBBottom" || collisionInfo.gameObject.tag == "RoboC" ||
		collisionInfo.gameObject.tag == "RoboD" || collisionInfo.gameObject.tag == "RoboG" ||
		collisionInfo.gameObject.tag == "RoboH" || collisionInfo.gameObject.tag == "Border" || 
		collisionInfo.gameObject.tag == "Wall"
		){
			// Blocks, borders, walls and every listed robot tag all turn it around in the same
			// way.
			TurnRobo();
		}
	}
}
///<summary>
///方向旋回
///</summary>
public void TurnRobo(){
	if(directionUp == true){
		directionUp = false;
		transform.rotation = Quaternion.Euler(270, 180, 0);
	}else{
		directionUp = true;
		transform.rotation = Quaternion.Euler(90, 180, 180);
	}
	// Negating moveZ reverses the walk. directionUp and the two Euler rotations only set which way
	// the model faces.
	moveZ = moveZ * -1;
}
///<summary>
///爆発弾の衝突判定 [爆発]
///</summary>
public void DestroyDamage(){
	if(roboDestroyOn == false){
		// The flag is set before any work, so later hits are ignored and the kill is counted only
		// once.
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
	// Outside expert mode, each kill also lowers the shared adventRoboCount[1].
	if(!StaticVar.expertOn) StaticVar.adventRoboCount[1] = StaticVar.adventRoboCount[1] -1;//ビギナーモード
}

///<summary>
///爆破矢の衝突判定 [爆発]
///</summary>
public System.Collections.IEnumerator BlastDamage(){
	if(roboDestroyOn == false){
		// The flag is set before the yield, so hits during the 0.2 second wait do nothing.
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
		// This path skips RoboDestroy, so there is no chain increment, explosion or score effect.
		// Only the kill count runs and the two objects are removed.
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
		// The chain count goes up only when neither bomb item flag is set.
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
///削除処理
///</summary>
public void OnDelete () {
	//影のオブジェクトを削除
	Destroy(roboShadow);
	//ロボオブジェクトを削除
	Destroy(gameObject);
}
}
