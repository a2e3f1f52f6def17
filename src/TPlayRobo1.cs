using UnityEngine;													// namespace UnityEngine定義をインポート
using System.Collections;

																 	// クラス定義
public class TPlayRobo1 : MonoBehaviour
{
	public GameObject roboShadowPrefab;

	// 変数宣言
	
	private EffectController effectController;						// EffectController
	private bool roboDestroyOn;										// ロボ破壊フラグ
	GameObject roboShadow;											// RoboShadow
	
	// 外部からの呼び出し処理
	          															// 概　要：起動処理
	          															// 関　数：Awake
	public void Awake (){												// 初期化処理
		// パラメータ取得
		effectController=(EffectController)GameObject.Find ("EffectController").GetComponent (typeof(EffectController));
		// Needs roboShadowPrefab assigned and an "EffectController" object in the scene, otherwise
		// Awake throws. The X rotation of 90 lays the shadow flat.
		roboShadow=(GameObject)Instantiate (roboShadowPrefab,transform.position,
										Quaternion.Euler (90, 0, 0));									// 描画ブロックのセット
		// The shadow always sits at world Y 0.3, whatever the height of the robot.
		float y = 0.3f;																					// ロボの影Y設定
		roboShadow.transform.position = new Vector3(roboShadow.transform.position.x,
												y,roboShadow.transform.position.z);						// ロボの影の場所にロボと同じY座標をセット
		// Shifts the shadow 0.7 behind the robot on Z. Example: a robot at z 5 gives a shadow at
		// 4.3.
		float z = transform.position.z - 0.7f;
		roboShadow.transform.position=new Vector3(roboShadow.transform.position.x,
							roboShadow.transform.position.y,
							z);																			// Z値補正
		// Parented after positioning, so the world position set above is kept. The shadow then
		// follows the robot and is destroyed with it.
		roboShadow.transform.parent=transform;															// 親子にして、玉と一緒に動くようにする
	}																	// 処理終了
	          															// 概　要：起動処理
   	          															// 関　数：Start
	public void Start (){												// 初期化処理
		((Animation)(this.gameObject.GetComponent (typeof(Animation)))).CrossFade ("idle");			// ロボアニメーションの再生
		// Reset in Start, which runs after Awake and before any damage call.
		roboDestroyOn = false;																			// ロボ破壊フラグオフ
	}																	// 処理終了
	          															// 概　要：ダメージ受取処理
   	          															// 関　数：DestroyDamage
	public void DestroyDamage(){										// ダメージ受取
		// ロボ本体破壊処理
		if(roboDestroyOn==false){																		// ロボ遺体が無い場合
			// Set before any work, so repeated DestroyDamage, BlastDamage or ExtraBombDamage calls
			// destroy the robot only once.
			roboDestroyOn=true;																			// ロボ遺体フラグオン
			RoboDestroy();																				// RoboDestroyメソッドに分岐
		}
	}																	// 処理終了
	/// <summary>
	/// A coroutine, so it must be started with StartCoroutine. The flag is set before the 0.2
	/// second wait, so hits during the wait are ignored.
	/// </summary>
	public IEnumerator BlastDamage(){									// ロボ破壊処理
		// ロボ本体破壊処理
		if(roboDestroyOn==false){																		// ロボ死体が無い場合
			roboDestroyOn=true;																			// ロボ死体フラグオン
			yield return new WaitForSeconds(0.2f);														// 0.2秒後に発動
			effectController.ExplosionBomb(transform.position);											// 爆発処理に分岐
			RoboDestroy();																				// ロボ破壊処理に分岐
		}
	}																	// メソッド宣言終了
	          															// 概　要：ダメージ受取処理
   	          															// 関　数：ExtraBombDamage	
	public IEnumerator ExtraBombDamage(){								// ダメージ受取
		// ロボ本体破壊処理
		if(roboDestroyOn==false){																		// ロボ死体が無い場合
			roboDestroyOn=true;																			// ロボ死体フラグオン
			// Removes the robot without the explosion effect and without the TutorialController
			// message.
			yield return new WaitForSeconds(0.2f);														// 0.2秒後に発動
			Destroy(this.gameObject);																	// ゲームオブジェクトを破棄
		}
	}																	// メソッド宣言終了

	public void RoboDestroy (){											// ロボ破壊処理

		// Throws if no "TutorialController" object exists, because Find returns null.
		// DontRequireReceiver only covers a missing method.
		GameObject.Find("TutorialController").gameObject.SendMessage("RoboDestroy",SendMessageOptions.DontRequireReceiver);	// Message Sand チュートリアルロボ破壊

		// Plays the robot explosion at the position before destruction. On the blast path this
		// follows ExplosionBomb, so both effects play.
		effectController.ExplosionRobo(transform.position);				// エフェクトコントローラのメソッドを呼ぶ
		Destroy (this.gameObject);										// ゲームオブジェクトを破棄
	}																	// 処理終了
																 	// メイン処理
   	// 概　要：メイン処理
   	// 関　数：なし
	public void Main (){												// 演算動作
		
	}																	// メソッド定義終了
}																	// クラス定義部終了
