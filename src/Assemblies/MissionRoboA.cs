/*
 * Drives a robot in the mission scenes: it idles on start, stretches a nine-segment tongue out to
 * a target and back while dragging any caught bomb, and removes itself when hit. Both damage paths
 * set roboDestroyOn first, so each robot reports to MissionController and explodes only once. In
 * mission 4 a hit while the star is shown counts as a nice shot and any other hit as a fail.
 * GrowTongue does nothing unless growOn or reduceOn is set, and it advances its timer by
 * Time.deltaTime on each call.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MissionRoboA : MonoBehaviour {

	public GameObject tongueObjectPrefab;
	public GameObject missionStarPrefab;
	private MissionController missionController;
	private EffectController effectController;
	private bool roboDestroyOn;
	private bool initGrowOn;
	private bool growTongueOn;
	private bool growOn;
	private bool reduceOn;
	private bool bomb2EatOn;
	private bool bombCatchOn;
	private GameObject enterObject;
	private GameObject catchBombObject;
	private GameObject tongue1Object;
	private GameObject tongue2Object;
	private GameObject tongue3Object;
	private GameObject tongue4Object;
	private GameObject tongue5Object;
	private GameObject tongue6Object;
	private GameObject tongue7Object;
	private GameObject tongue8Object;
	private GameObject tongue9Object;
	private float timer;
	private Vector3 toPos;
	private Vector3 lastPos;
	private Vector3 tonguePos;
	private bool startOn;
		
	// ミッション4（マイルームの上にロボットを配置したシーン）のアバター
	private int roboNo;
	private GameObject missionStar;
	private Vector3 missionStarPos;
	private bool starOn;
	private float mission4timer;
	private int destroyStarTimer;
	private int dispTimer;
	private float countDownTimer;
	private Vector3 countDownPos;
	
	public virtual void Awake(){
		// 変数の取得
		missionController = (MissionController)GameObject.Find("MissionController").GetComponent(typeof(MissionController)) ;
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController)) ;
	}
	
	public virtual void Mission4Start(){
		// 待機モーション開始
		((Animation)this.gameObject.GetComponent(typeof(Animation))).CrossFade( "idle" ) ;
		
		// フラグリセット
		startOn = true;
		roboDestroyOn = false;					// ロボット破壊をしたかどうか
		growTongueOn = false;
		growOn = false;
		reduceOn = false;
		bomb2EatOn = false;
		bombCatchOn = false;
	}
		
	public virtual void SetMissionStar(int starTimer){
		// 星を表示する
		missionStarPos = transform.position;
		missionStarPos.y = 1;
		missionStarPos.z += 1;
		// Parenting the star to the robot makes it follow the robot and go away when the robot is
		// destroyed.
		missionStar = (GameObject)Instantiate( missionStarPrefab, missionStarPos, Quaternion.Euler(90, 0, 0) );
		missionStar.transform.parent =  transform;
		
		starOn = true;
		destroyStarTimer = starTimer;
		countDownPos = transform.position;
		countDownPos.z += 1;
		// These timers are reset on every call, so setting the star again restarts its countdown
		// from 10.
		countDownTimer = 10;
		mission4timer = 0;
	}

	public virtual void GrowTongue(){
		// 攻撃モーション
		if(growOn){
			// Vector3.Slerp clamps t to 0..1, so each later segment lags 0.1 behind and waits at
			// tonguePos until timer passes its offset; at timer 0.5 segments 1 to 5 have left and
			// 6 to 9 are still at the start.
			tongue1Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer );
			tongue2Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer - 0.1f );
			tongue3Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer - 0.2f );
			tongue4Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer - 0.3f );
			tongue5Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer - 0.4f );
			tongue6Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer - 0.5f );
			tongue7Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer - 0.6f );
			tongue8Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer - 0.7f );
			tongue9Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer - 0.8f );
			if(timer > 1.0f ){
				growOn = false;
				reduceOn = true;
			}else{
				// Growth adds 3 per second and takes about a third of a second, while the retract
				// below subtracts 1 per second and takes about three times as long.
				timer += Time.deltaTime * 3 ;
			}
		}
		if(reduceOn){
			if(catchBombObject != null){
				// The caught bomb uses the same t as segment 1, so it rides on the tip back to the
				// robot.
				catchBombObject.transform.position = Vector3.Slerp( tonguePos, toPos, timer );
			}
			tongue1Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer );
			tongue2Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer - 0.1f );
			tongue3Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer - 0.2f );
			tongue4Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer - 0.3f );
			tongue5Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer - 0.4f );
			tongue6Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer - 0.5f );
			tongue7Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer - 0.6f );
			tongue8Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer - 0.7f );
			tongue9Object.transform.position = Vector3.Slerp( tonguePos, toPos, timer - 0.8f );
			// All segments are back at tonguePos only once timer drops below 0; then the tongue
			// and any bomb are destroyed and the robot returns to idle.
			if(timer < 0 ){
				DeleteTongue();
				bombCatchOn = false;
				reduceOn = false;
				growTongueOn = false;
				((Animation)this.gameObject.GetComponent(typeof(Animation))).CrossFade( "idle" ) ;
			}else{
				timer -= Time.deltaTime;
			}
		}
	}
	
	public virtual void DestroyDamage(){
		// Later hits do nothing, so the mission result is reported once.
		if(!roboDestroyOn){
			DeleteTongue();
			roboDestroyOn = true;
			
			// Mission4のシーンの場合
			if(StaticVar.missionNo == 4){
				if(starOn){
					missionController.Mission4NiceShoot(4);
				}else{
					missionController.Mission4FailShoot();
				}
			}
			effectController.ExplosionRobo(transform.position);
			RoboDestroy();
		}
	}
	
	public virtual IEnumerator BlastDamage(){
		if(!roboDestroyOn){
			// Set before the 0.2 s wait so a second hit during the wait cannot start another
			// explosion; the body runs only when started as a coroutine.
			roboDestroyOn = true;
			yield return new WaitForSeconds(0.2f);
			// Mission4のシーンの場合
			if(StaticVar.missionNo == 4){
				if(starOn){
					missionController.Mission4NiceShoot(4);
				}else{
					missionController.Mission4FailShoot();
				}
			}
			effectController.ExplosionRobo(transform.position);
			effectController.ExplosionBomb(transform.position);
			RoboDestroy();
		}
	}
	
	public virtual void RoboDestroy(){
		Destroy(gameObject);			// 破壊
	}
	
	public virtual void DeleteTongue(){
		// エビ以外を食べた場合にも舌を消す
		if(catchBombObject != null){
			Destroy(catchBombObject);
			// エビだったら
			if(bomb2EatOn){
				bomb2EatOn = false;
				missionController.BombShotEnd();
			}
		}
		// The null checks let this run when no tongue exists, as DestroyDamage does on every hit.
		if(tongue1Object != null)Destroy(tongue1Object);
		if(tongue2Object != null)Destroy(tongue2Object);
		if(tongue3Object != null)Destroy(tongue3Object);
		if(tongue4Object != null)Destroy(tongue4Object);
		if(tongue5Object != null)Destroy(tongue5Object);
		if(tongue6Object != null)Destroy(tongue6Object);
		if(tongue7Object != null)Destroy(tongue7Object);
		if(tongue8Object != null)Destroy(tongue8Object);
		if(tongue9Object != null)Destroy(tongue9Object);
	}
	
	public virtual void Main(){}
}
