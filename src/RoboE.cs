/*
 * Runs a robot that, after each shot, tries to hide in a nearby block. When StaticVar.shotCount
 * changes, it searches within 4.5 units for Block1 objects whose BlockAvailableCheck returns 2 and
 * glides to the nearest one over about a third of a second. It then waits until an item bomb flag
 * is set or NoBomb is called, raycasts down onto that block, sends it OnDelete and replaces both
 * the block and itself with roboEBlockPrefab. The damage methods share roboDestroyOn, so the robot
 * is counted and destroyed once.
 */
using UnityEngine;
using System.Collections;

public class RoboE : MonoBehaviour
{
	// 加算スコアポイントの設定
	public int scorePoint;
	// 出力カラーIDの設定
	public int scoreColor;
	// ロボットの影のPrefab
	public GameObject roboShadowPrefab;
	// ロボットが隠れる判定にするブロックのPrefab
	public GameObject roboEBlockPrefab;
	// ロボットの影の変数
	private GameObject roboShadow;
	// エフェクトコントローラスクリプトの格納用変数
	private EffectController effectController;
	// ロボットを爆発した判定
	private bool roboDestroyOn = false;
	/// <summary>
	/// Holds the last shot count seen; a difference from StaticVar.shotCount marks a new shot.
	/// </summary>
	private int shotCountBackUp;
	private float blockDistance;
	private float shortestDistance;
	float getPosX;
	float getPosZ;
	private RaycastHit hit;
	private Vector3 castPos;
	private Vector3 roboEpos;

	private Vector3 blockPos;
	private Vector3 shortestBlockPos;
	private bool hideOn = false;
	private bool moveOn = false;
	private bool moveEndOn = false;
	private bool noBombOn = false;
	private float timer = 0;
	private int i = 0;
	private int block1Count = 0;
	private int[] block1Data = new int[81];
	private Collider[] hideCollider;
	private Block1 block1;
	int reservAnser;
	

	void Awake ()
	{
		//エフェクトコントローラスクリプトの取得
		effectController = (EffectController)GameObject.Find ("EffectController").GetComponent (typeof(EffectController));
		//ロボットの影を生成
		roboShadow = (GameObject)Object.Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90, 0, 0));
		//影の位置を設定
		roboShadow.transform.position = new Vector3(roboShadow.transform.position.x, 0.3f, transform.position.z - 0.5f);
		//ロボットの子オブジェクトに設定
		roboShadow.transform.parent = transform;
	}

	void Start () {
		gameObject.GetComponent<Animation>().Play("idle");
		shotCountBackUp = StaticVar.shotCount;
		roboDestroyOn = false;
		hideOn = false;
		moveOn = false;
		moveEndOn = false;
		noBombOn = false;
	}
	
	void Update () {
		// A new shot cancels a pending NoBomb, but starts a new search only while the robot is
		// neither moving nor waiting on a block.
		if (shotCountBackUp != StaticVar.shotCount){
			shotCountBackUp = StaticVar.shotCount;
			noBombOn = false;
			if (!moveOn && !moveEndOn)
				hideOn = true;
		}
		if (hideOn){
			hideOn = false;
			hideCollider = Physics.OverlapSphere (this.transform.position, 4.5f);
			block1Count = 0;
			// Starts at 100, above any distance inside the 4.5 unit search radius, so the first
			// qualifying block always becomes the nearest.
			shortestDistance = 100;
			for (i = 0; i < hideCollider.Length; i++){
				if (hideCollider[i].transform.gameObject.tag == "Block1"){
					block1 = (Block1)hideCollider[i].transform.gameObject.GetComponent(typeof(Block1));
					reservAnser = block1.BlockAvailableCheck();
					if (reservAnser == 2){
						block1Count++;
						blockDistance = Vector3.Distance(this.transform.position, hideCollider[i].transform.position);
						if (shortestDistance > blockDistance){
							shortestDistance = blockDistance;
							shortestBlockPos = hideCollider[i].transform.position;
						}
					}
				}
			}
			// With no qualifying block, the robot stays where it is until the next shot.
			if (block1Count > 0){
				moveOn = true;
				timer = 0;
			}
		}
		if (moveOn){
			// Interpolates from the current position each frame, and timer grows three times as
			// fast as real time, so the glide lasts about a third of a second.
			transform.position = Vector3.Slerp(this.transform.position, shortestBlockPos, timer);
			timer += Time.deltaTime*3;
			if (timer > 1){
				moveOn = false;
				moveEndOn = true;
			}
		}
		if (moveEndOn){
			// An item bomb flag takes priority over NoBomb; in both cases moveEndOn is cleared
			// first, so a missed raycast leaves the robot sitting on the block.
			if (StaticVar.useItemRapidFireBomb == true || StaticVar.useItemPinPointBomb == true){
				moveEndOn = false;
				castPos = shortestBlockPos;
				castPos.y = 3;
				// The ray starts at height 3 and reaches down to height 0.5.
				if (Physics.Raycast (castPos, Vector3.down, out hit, 2.5f)){
					if (hit.transform.gameObject.tag == "Block1"){
						hit.collider.SendMessage("OnDelete", SendMessageOptions.DontRequireReceiver );
						Object.Instantiate(roboEBlockPrefab, shortestBlockPos, Quaternion.Euler(-90, -90, 0));
						Destroy(this.gameObject);
					}
				}
			}else if (noBombOn == true){
				moveEndOn = false;
				noBombOn = false;
				castPos = shortestBlockPos;
				castPos.y = 3;
				if (Physics.Raycast (castPos, Vector3.down, out hit, 2.5f)){
					if (hit.transform.gameObject.tag == "Block1"){
						hit.collider.SendMessage("OnDelete", SendMessageOptions.DontRequireReceiver );
						Object.Instantiate(roboEBlockPrefab, shortestBlockPos, Quaternion.Euler(-90, -90, 0));
						Destroy(this.gameObject);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Turns a grid index into offsets on a nine-column grid with 1.5 unit spacing; for example, 20
	/// gives row 2 and column 2, so x = 3 and z = -3.
	/// </summary>
	public void GetPos(int posNo){
		if (posNo < 9){
			getPosX = posNo*1.5f;
			getPosZ = 0;
		}else{
			int getNomal = posNo/9;
			getPosX = (posNo-(getNomal*9))*1.5f;
			getPosZ = (getNomal*-1.5f);
		}
	}

	public void DestroyDamage()
	{
		if (!roboDestroyOn){
			roboDestroyOn = true;
			RoboDestroyCount();
			RoboDestroy();
		}
	}

	public void RoboDestroyCount()
	{
		//ロボットを破壊した数を1足す
		StaticVar.achievRoboDestroyCount++;
		//エキスパートモードでない場合
		if (!StaticVar.expertOn){
			//ロボットのカウンター数を1減らす
			StaticVar.adventRoboCount[1] -= 1;
		}
	}

	/// <summary>
	/// Unlike the other destroy paths, this one adds a 0.2 second delay and an extra explosion
	/// before RoboDestroy.
	/// </summary>
	public IEnumerator BlastDamage()
	{
		if (!roboDestroyOn){
			roboDestroyOn = true;
			RoboDestroyCount();
			yield return new WaitForSeconds(0.2f);
			effectController.ExplosionBomb(transform.position);
			RoboDestroy();
		}
	}
	
	/// <summary>
	/// Removes the robot after 0.2 seconds without any effect or score.
	/// </summary>
	public IEnumerator ExtraBombDamage()
	{
		if (!roboDestroyOn){
			roboDestroyOn = true;
			RoboDestroyCount();
			yield return new WaitForSeconds(0.2f);
			Destroy(this.gameObject);
		}
	}

	public void RoboDestroy()
	{
		// The chain count grows only when neither item bomb flag is set.
		if (!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb)
			StaticVar.chainCount++;
		//ロボットを爆発した際のエフェクトを生成
		effectController.ExplosionRobo (transform.position);
		//ロボットを爆発した際のスコアエフェクト生成
		effectController.ScoreEffect (scorePoint, scoreColor, transform.position, 1); 
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Lets a robot that is waiting on a block take the block's place on the next Update.
	/// </summary>
	public void NoBomb()
	{
		noBombOn = true;
	}
}
