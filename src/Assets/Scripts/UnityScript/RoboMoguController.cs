/*
 * Runs a whack-a-mole stage in three phases driven by Update and shared flags. First nine holes
 * grow in a 3x3 grid, then three robots spawn below the field and each is sent to its own random
 * free hole. Robots report back through EndDispRobo, which queues them to be moved to a new hole
 * one per frame, and through DestroyRobo. When all three are destroyed, a slow-motion pause runs
 * before the last robot is cleared and this controller destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class RoboMoguController : MonoBehaviour
{
	public GameObject moguHoleMaruPrefab;
	public GameObject roboMogu1Prefab;
	public GameObject roboMogu2Prefab;
	public GameObject roboMogu3Prefab;

	/// <summary>
	/// Hole index 0 to 8 is the grid slot, the same number sent to robots with SetPosNo and stored
	/// in posTbl and roboPosTbl.
	/// </summary>
	private GameObject[] moguHoleMaru = new GameObject[9];
	private GameObject[] roboMogu = new GameObject[3];
	/// <summary>
	/// Marks which holes are taken, 1 taken and 0 free.
	/// </summary>
	private int[] posTbl = new int[9];
	private int[] roboPosTbl = new int[3];
	private int[] destroyRoboTbl = new int[3];
	/// <summary>
	/// FIFO queue of robot numbers waiting to move, where 9 marks an empty slot because valid robot
	/// numbers are only 0 to 2.
	/// </summary>
	private int[] orderTbl = new int[3];
	private int randomPosNo;
	/// <summary>
	/// Reused by the grow, wait and slow-motion phases, each of which resets it to 0 when it hands
	/// over to the next.
	/// </summary>
	private float timer;

	private bool scaleUpOn;
	private bool waitOn;
	private bool randomSetOn;
	private bool setPosOn;
	private bool slowOn;

	private int roboNo;
	private int lastRoboNo;
	private int posNo;
	private int i;

	private PlayModeController playController;
	private EffectController effectController;
	private MessageController messageController;

	public virtual void Awake()
	{
		//外部オブジェクトの取得
		playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));
		//モグラ穴配置
		moguHoleMaru[0] = (GameObject)Instantiate(moguHoleMaruPrefab,new Vector3(1.5f,0.5f,-2.5f),Quaternion.Euler(90,0,0));
		moguHoleMaru[1] = (GameObject)Instantiate(moguHoleMaruPrefab,new Vector3(6,0.5f,-2.5f),Quaternion.Euler(90,0,0));
		moguHoleMaru[2] = (GameObject)Instantiate(moguHoleMaruPrefab,new Vector3(10.5f,0.5f,-2.5f),Quaternion.Euler(90,0,0));
		moguHoleMaru[3] = (GameObject)Instantiate(moguHoleMaruPrefab,new Vector3(1.5f,0.5f,-6.5f),Quaternion.Euler(90,0,0));
		moguHoleMaru[4] = (GameObject)Instantiate(moguHoleMaruPrefab,new Vector3(6,0.5f,-6.5f),Quaternion.Euler(90,0,0));
		moguHoleMaru[5] = (GameObject)Instantiate(moguHoleMaruPrefab,new Vector3(10.5f,0.5f,-6.5f),Quaternion.Euler(90,0,0));
		moguHoleMaru[6] = (GameObject)Instantiate(moguHoleMaruPrefab,new Vector3(1.5f,0.5f,-10.5f),Quaternion.Euler(90,0,0));
		moguHoleMaru[7] = (GameObject)Instantiate(moguHoleMaruPrefab,new Vector3(6,0.5f,-10.5f),Quaternion.Euler(90,0,0));
		moguHoleMaru[8] = (GameObject)Instantiate(moguHoleMaruPrefab,new Vector3(10.5f,0.5f,-10.5f),Quaternion.Euler(90,0,0));
		moguHoleMaru[0].transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		moguHoleMaru[1].transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		moguHoleMaru[2].transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		moguHoleMaru[3].transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		moguHoleMaru[4].transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		moguHoleMaru[5].transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		moguHoleMaru[6].transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		moguHoleMaru[7].transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		moguHoleMaru[8].transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		//初期化
		for(i = 0; i < orderTbl.Length; i++) orderTbl[i] = 9;
		for(i = 0; i < destroyRoboTbl.Length; i++) destroyRoboTbl[i] = 0;
		timer = 0;
		scaleUpOn = true;
		waitOn = false;
		setPosOn = false;
		slowOn = false;
	}

	public virtual void Update()
	{
		//モグラ穴表示
		if(scaleUpOn){
			timer += Time.deltaTime * 1;
			// Lerp clamps its factor to 1, so the scale stops at (1.5, 2, 1). At timer 0.5 the
			// scale is (0.8, 1.05, 0.55).
			moguHoleMaru[0].transform.localScale = Vector3.Lerp(new Vector3(0.1f,0.1f,0.1f),new Vector3(1.5f,2,1),timer);
			moguHoleMaru[1].transform.localScale = Vector3.Lerp(new Vector3(0.1f,0.1f,0.1f),new Vector3(1.5f,2,1),timer);
			moguHoleMaru[2].transform.localScale = Vector3.Lerp(new Vector3(0.1f,0.1f,0.1f),new Vector3(1.5f,2,1),timer);
			moguHoleMaru[3].transform.localScale = Vector3.Lerp(new Vector3(0.1f,0.1f,0.1f),new Vector3(1.5f,2,1),timer);
			moguHoleMaru[4].transform.localScale = Vector3.Lerp(new Vector3(0.1f,0.1f,0.1f),new Vector3(1.5f,2,1),timer);
			moguHoleMaru[5].transform.localScale = Vector3.Lerp(new Vector3(0.1f,0.1f,0.1f),new Vector3(1.5f,2,1),timer);
			moguHoleMaru[6].transform.localScale = Vector3.Lerp(new Vector3(0.1f,0.1f,0.1f),new Vector3(1.5f,2,1),timer);
			moguHoleMaru[7].transform.localScale = Vector3.Lerp(new Vector3(0.1f,0.1f,0.1f),new Vector3(1.5f,2,1),timer);
			moguHoleMaru[8].transform.localScale = Vector3.Lerp(new Vector3(0.1f,0.1f,0.1f),new Vector3(1.5f,2,1),timer);
			// The robots are spawned here, and the timer restarts so the 0.5 second wait is
			// measured from this point.
			if(timer > 1.0){
				scaleUpOn = false;
				DispRoboMoguProc();
				timer = 0;
				waitOn = true;
			}
		}
		//処理待ち
		if(waitOn){
			timer += Time.deltaTime;
			if(timer > 0.5){
				waitOn = false;
				timer = 0;
				// posTbl is cleared after the ready call, so every hole is free before the three
				// robots are placed.
				playController.AdventRoboReadyOK();
				//モグ穴配置情報の初期化
				for(i = 0; i < posTbl.Length; i++) posTbl[i] = 0;
				//モグアドベンチャーロボ位置指定
				for(i = 0; i < roboMogu.Length; i++){
					randomSetOn = true;
					// Retries until a free hole turns up. With at most three of the nine holes
					// taken, a free one always exists.
					while(randomSetOn){
						randomPosNo = UnityEngine.Random.Range(0,9);
						if(posTbl[randomPosNo] == 0){
							posTbl[randomPosNo] = 1;	//モグ穴配置情報に状態反映
							roboPosTbl[i] = randomPosNo;	//ロボ位置情報に状態反映
							roboMogu[i].transform.SendMessage("SetPosNo",randomPosNo,SendMessageOptions.DontRequireReceiver);	
							randomSetOn = false;
						}
					}
				}
			}
		}
		//モグ穴配置変更
		if(setPosOn){
			// Moves only the robot at the head of the queue each frame, and turns setPosOn off
			// once the queue is empty.
			if(orderTbl[0] != 9){
				roboNo = orderTbl[0];
				posNo = roboPosTbl[roboNo];   //現在位置
				// The old hole is freed first, so the robot may be sent back to the same hole.
				posTbl[posNo] = 0;			//モグ穴配置情報に状態反映
				randomSetOn = true;
				while(randomSetOn){
					randomPosNo = UnityEngine.Random.Range(0,9);
					if(posTbl[randomPosNo] == 0){
						posTbl[randomPosNo] = 1;	//モグ穴配置情報に状態反映
						roboPosTbl[roboNo] = randomPosNo;	//ロボ位置情報に状態反映
						roboMogu[roboNo].transform.SendMessage("SetPosNo",randomPosNo,SendMessageOptions.DontRequireReceiver);	
						randomSetOn = false;
					}
				}
				// Shifts the queue left and refills the last slot with 9. For example, [2,0,9]
				// becomes [0,9,9].
				for(i = 0; i < orderTbl.Length; i++){
					if(i == 2) orderTbl[i] = 9;
					else orderTbl[i] = orderTbl[i+1];
				}
			}
			else setPosOn = false;
		}
		//スローモーション
		if(slowOn){
			// Time.deltaTime is scaled by the 0.3 time scale, so 1.0 takes about 3.3 real seconds.
			timer += Time.deltaTime;
			if(timer > 1.0f){
				Time.timeScale = 1.0f;
				playController.ClearAdventRobo(roboMogu[lastRoboNo].transform.position);
				roboMogu[lastRoboNo].transform.SendMessage("RoboDestroy",SendMessageOptions.DontRequireReceiver);
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Robots spawn at y = -5 and stay there until they receive SetPosNo. Each one learns its index
	/// through SetRoboNo, and that index is what it passes back to EndDispRobo and DestroyRobo.
	/// </summary>
	public virtual void DispRoboMoguProc()
	{
		//モグアドベンチャーロボ表示
		roboMogu[0] = (GameObject)Instantiate(roboMogu1Prefab,new Vector3(0,-5,0),Quaternion.Euler(270,180,0));
		roboMogu[1] = (GameObject)Instantiate(roboMogu2Prefab,new Vector3(0,-5,0),Quaternion.Euler(270,180,0));
		roboMogu[2] = (GameObject)Instantiate(roboMogu3Prefab,new Vector3(0,-5,0),Quaternion.Euler(270,180,0));
		for(i = 0; i < roboMogu.Length; i++){
			roboMogu[i].transform.SendMessage("SetRoboNo",i,SendMessageOptions.DontRequireReceiver);	//自分のモグアドベンチャーロボの番号通知
		}
	}

	/// <summary>
	/// Appends to the first free slot. If all three slots are taken, the number is not stored, but
	/// setPosOn is still set.
	/// </summary>
	public virtual void EndDispRobo(int endRoboNo)
	{
		for(i = 0; i < orderTbl.Length; i++){
			if(orderTbl[i] == 9){
				orderTbl[i] = endRoboNo;
				break;
			}
		}
		setPosOn = true;
	}

	public virtual void DestroyRobo(int destroyRoboNo)
	{

		// The hole is freed so that robots which are still moving can use it.
		posNo = roboPosTbl[destroyRoboNo];
		posTbl[posNo] = 0;			//モグ穴配置情報に状態反映
		destroyRoboTbl[destroyRoboNo] = 1;
		// Only the robot that completes the set is kept alive for the slow-motion phase. Every
		// earlier robot is destroyed at once.
		if(destroyRoboTbl[0] == 1 && destroyRoboTbl[1] == 1 && destroyRoboTbl[2] == 1){
			lastRoboNo = destroyRoboNo;
			StaticVar.playStatus = "AdventRobo";	//障害要素による置き換わった場合必要!!!!!
			Time.timeScale = 0.3f;
			timer = 0;
			slowOn = true;
		}
		else roboMogu[destroyRoboNo].transform.SendMessage("RoboDestroy",SendMessageOptions.DontRequireReceiver);
	}
}
