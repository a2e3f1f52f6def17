/*
 * A robot that repeatedly rises from a ground point to a sky point and lands again. Update drives
 * a timer through four phase flags: a 1 second rise, a 4 second hover, a 1 second descent and a 4
 * second wait on the ground. Outside the three play statuses it snaps back to the ground and
 * restarts the cycle, and StickBomb4 does the same and stops Update from moving it afterward. A
 * green leaf particle follows its root bone. A Bomb2 hit notifies the bomb, passes the robot's
 * position to a controller object, and removes the robot and its shadow.
 */
using UnityEngine;

///<summary>
///ロボ 9たぬき
///</summary>
[System.Serializable]

public class Robo9Tanuki : MonoBehaviour{

	///<summary>
	///ロボの影のプレハブ
	///</summary>
	public GameObject roboShadowPrefab;

	///<summary>
	///はっぱのプレハブ
	///</summary>
	public GameObject happaPrefab;

	///<summary>
	///むてきロボたぬきのプレハブ
	///</summary>
	public GameObject roboTanukiStrongPrefab;

	///<summary>
	///地上の位置情報
	///</summary>
	private Vector3 groundPos = new Vector3();
	///<summary>
	///空中の位置情報
	///</summary>
	private Vector3 skyPos = new Vector3();

	///<summary>
	///ロボに付属する影オブジェクト
	///</summary>
	private GameObject roboShadow;

	///<summary>
	///はっぱのオブジェクト
	///</summary>
	private GameObject happa;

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
	///破壊済フラグ
	///</summary>
	private bool roboDestroyOn;
	///<summary>
	///はっぱを付属させるルートボーン
	///</summary>
	private Transform rootBone;

	///<summary>
	///生成直後の処理を行う
	///</summary>
	public void Awake () {
		//影のオブジェクトを生成
		roboShadow = (GameObject)Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90, 0, 0));
		//影のオブジェクトの高さ調整
		Vector3 shadowPos = roboShadow.transform.position;
		// The shadow is not parented. It stays at a height of 0.3, 1 behind on z, with its x scale
		// widened to 0.7.
		shadowPos.y = 0.3f;
		roboShadow.transform.position = shadowPos;
		//影のオブジェクトの奥行き調整
		shadowPos = roboShadow.transform.position;
		shadowPos.z = transform.position.z - 1;
		roboShadow.transform.position = shadowPos;
		//影のオブジェクトの大きさ調整(横幅だけ)
		Vector3 shadowScale = roboShadow.transform.localScale;
		shadowScale.x = 0.7f;
		roboShadow.transform.localScale = shadowScale;

		//はっぱパーティクル生成
		rootBone = transform.Find("Armature/root");
		// The leaf particle starts at the root bone's position, then has its height set to 2 and
		// is placed 0.9 ahead on z.
		happa = (GameObject)Instantiate(happaPrefab, rootBone.position, Quaternion.Euler(-90, 50, 0));
		((Renderer) happa.GetComponent( typeof( Renderer ) )).material.SetColor( "_Color", new Color32( 17, 152, 51, 255 ) );
		//高さ調整
		Vector3 happaPos = happa.transform.position;
		happaPos.y = 2;
		happa.transform.position = happaPos;
		//奥行き調整
		happaPos = happa.transform.position;
		happaPos.z = transform.position.z + 0.9f;
		happa.transform.position = happaPos;

		// Parenting happens after the positioning, so the leaves keep that world position and then
		// move with the armature's animation.
		happa.transform.parent = rootBone;


		//モーション再生
		gameObject.GetComponent<Animation>().Play("idle");
		//変数リセット
		timer = 0;
		// Only one of the four phase flags is true at a time, and the cycle always begins with the
		// rise.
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
		// The sky point is 3 above the ground point and 1 further along z.
		skyPos.y = skyPos.y + 3;
		skyPos.z = skyPos.z + 1;
		//破壊済フラグの初期化
		roboDestroyOn = false;


		//ロボの場所判定(上ステージ)
		if(transform.position.z == 0){
			// A robot spawned at exactly z 0 flies 20 to the right. If spawned at x 5, it rises
			// and falls at x 25, and landing puts it back at x 5.
			topOn = true;
			//地上の移動位置
			groundPos.x = groundPos.x + 20;
			//空中の移動位置
			skyPos.x = skyPos.x +20;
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
			//ゲームプレイ中、爆弾使用中、黒4本発動中
			if(StaticVar.playStatus == "Play" || StaticVar.playStatus == "Fire" || StaticVar.playStatus == "Bomb8"){

				//停滞状態を解除
				if(stopMoveOn){
					stopMoveOn = false;
				}

				// The timer adds real seconds each frame, and every phase change resets it to 0.
				timer += Time.deltaTime;


				if(roboFlyOn){//空に移動
					// Vector3.Lerp clamps the timer to 0..1, so the last frame can overshoot.
					// Setting skyPos below makes the end position exact.
					transform.position = Vector3.Lerp(groundPos,skyPos,timer);
					// The shadow shrinks as the robot rises. At a timer of 0.5 its scale is (0.6,
					// 0.35, 0.35).
					roboShadow.transform.localScale = Vector3.Lerp(new Vector3(0.7f,0.4f,0.4f),new Vector3(0.5f,0.3f,0.3f),timer);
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
					roboShadow.transform.localScale = Vector3.Lerp(new Vector3(0.5f,0.3f,0.3f),new Vector3(0.7f,0.4f,0.4f),timer);
					if(timer > 1){
						roboDownOn = false;
						// Landing undoes the 20-unit shift for a robot spawned at z 0, so it
						// returns to its spawn x.
						transform.position = groundPos;

						//送られて来たロボの場合は位置調整を行う
						if(topOn){
							Vector3 roboPos = transform.position;
							roboPos.x = roboPos.x - 20;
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
					// stopMoveOn makes this reset run once per pause. The robot is put on the
					// ground with a full-size shadow, ready to rise when play resumes.
					stopMoveOn = true;
					transform.position = groundPos;
					//送られて来たロボの場合は位置調整を行う
					if(topOn){
						Vector3 roboPos = transform.position;
						roboPos.x = roboPos.x - 20;
						transform.position = roboPos;
					}
					roboShadow.transform.localScale = new Vector3(0.7f,0.4f,0.4f);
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
	///衝突判定
	///</summary>
	public void OnCollisionEnter(Collision collisionInfo) {
		if(collisionInfo.gameObject.tag == "Bomb2"){
			// The bomb is told about every Bomb2 hit, even on a robot that is already destroyed.
			// DontRequireReceiver avoids an error if nothing handles it.
			collisionInfo.gameObject.SendMessage("HitRoboTanuki", SendMessageOptions.DontRequireReceiver);
			//爆発弾が当たった時のみ
			if(roboDestroyOn == false){
				// The flag makes only the first hit pass the robot's position to the controller
				// found by its "(Clone)" instance name.
				roboDestroyOn = true;
				//ロボ破壊時の処理をRoboTanukiController内のメソッドに任せる
				GameObject.Find("RoboTanukiController(Clone)").SendMessage("DestroyRobo",transform.position,SendMessageOptions.DontRequireReceiver);
				//影のオブジェクトを削除
				Destroy(roboShadow);
				//オブジェクトを削除
				Destroy(gameObject);
			}
		}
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
			roboPos.x = roboPos.x - 20;
			transform.position = roboPos;
		}
		// This is the same ground reset used when play pauses. Because stickOn is now true, Update
		// leaves the robot there.
		roboShadow.transform.localScale = new Vector3(0.7f,0.4f,0.4f);
		timer = 0;
		roboFlyOn = true;
		roboFlyWaitOn = false;
		roboDownOn = false;
		roboDownWaitOn = false;
	}
}
