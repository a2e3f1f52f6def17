/*
 * Runs a robot that swallows certain bombs that hit it and later spits them back out. A hit
 * records the bomb and turns the collider off, and Update then pulls every recorded bomb into the
 * robot over about half a second. If EatBomb2 has not been called within a further second, the
 * SendInvalidMessage coroutine releases the bombs one by one, turns the collider back on and
 * starts three seconds of invincibility, during which bombs are knocked sideways. EatBomb2
 * enlarges the robot so that later hits destroy it. The damage entry points share the
 * roboDestroyOn flag, so counting and destruction run once.
 */
using UnityEngine;
using System.Collections;

public class RoboD : MonoBehaviour
{
	// 加算スコアポイントの設定
	public int scorePoint;
	// 出力カラーIDの設定
	public int scoreColor;
	// ロボットの影のPrefab
	public GameObject roboShadowPrefab;
	// 食べ始めた際、ロボットの周囲に現れるぐるぐるエフェクトのPrefab
	public GameObject guruguruEffectPrefab;
	// ダミーロボットに設定される赤テクスチャ
	public Texture redTexture;
	/// <summary>
	/// Created at the world origin when an enlarged robot is destroyed, and removed one second
	/// later.
	/// </summary>
	public GameObject dummyObjectPrefab;
	private GameObject roboShadow;
	// エフェクトコントローラスクリプトの格納用変数
	private EffectController effectController;
	// ロボットが取り込んでいる爆弾の配列
	private GameObject[] eatBombObject = new GameObject[10];
	// ロボットの取込中にぐるぐるエフェクトを生成する変数
	private GameObject guruguruEffectL;
	private GameObject guruguruEffectR;
	/// <summary>
	/// Set by whichever destruction path runs first, so no later hit or damage call counts or
	/// destroys the robot a second time.
	/// </summary>
	private bool roboDestroyOn = false;
	private bool eatOn = false;
	private bool insideOn = false;
	private bool invincibleOn = false;
	private float invincibleTimer = 0;
	/// <summary>
	/// Set by EatBomb2; it selects the destroy-on-hit branch in OnCollisionEnter and the tripled
	/// score in RoboDestroy.
	/// </summary>
	private bool eatBomb2On = false;
	private float eatTimer = 0;
	private float invalidTimer;
	private Vector3[] eatPos = new Vector3[10];
	private Vector3 outArea;
	private int invinRandom;
	private int eatCnt = 0;
	private int i = 0;
	private Vector3 fromPos;
	private Vector3 toPos;
	private int addScorePoint;
	private Vector3 tideseaPos;
	private string eatBombTag;
	private GameObject bodyObject;
	private GameObject tailObject;
	private GameObject dummyObject;

    public IEnumerator SendInvalidMessage()
    {
	    // Swallowed bombs sit in slots 1 to eatCnt, and slot 0 is never filled.
	    for ( i = 1; i <= eatCnt; i++ ){
	    	if (eatBombObject[i] != null){
			eatBombObject[i].transform.position = new Vector3(eatBombObject[i].transform.position.x, 1, eatBombObject[i].transform.position.z);
			eatBombObject[i].gameObject.SendMessage("RoboDEatOff", SendMessageOptions.DontRequireReceiver);
				// Releases one bomb every half second, so three swallowed bombs take 1.5 seconds
				// in all.
				yield return new WaitForSeconds(0.5f);
			}
		}
		// Runs only after every bomb has been released: the robot can be hit again but deflects
		// bombs for the next three seconds.
		eatCnt = 0;
		GetComponent<Collider>().enabled = true;
		invincibleTimer = 0;
		invincibleOn = true;
	}
	
	void Awake () {
		//エフェクトコントローラスクリプトの取得
		effectController = (EffectController)GameObject.Find ("EffectController").GetComponent (typeof(EffectController));
		bodyObject = transform.Find("Body").gameObject; 
		tailObject = transform.Find("Tail").gameObject;
		
		//ロボットの影を生成
		roboShadow = (GameObject)Object.Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90, 0, 0));
		//影の位置を設定
		roboShadow.transform.position = new Vector3(roboShadow.transform.position.x, 0.3f, transform.position.z - 0.4f);
		// Forces the shadow's x scale to 1 and keeps the prefab's y and z scale.
		roboShadow.transform.localScale = new Vector3(1, roboShadow.transform.localScale.y, roboShadow.transform.localScale.z);
		//ロボットの子オブジェクトに設定
		roboShadow.transform.parent = transform;
		
		eatOn = false;
		insideOn = false;
		invincibleOn = false;
		eatBomb2On = false;
		roboDestroyOn = false;
		eatCnt = 0;
		// The target the swallowed bombs are pulled to is worked out once, from the spawn
		// position: 2 units lower and 0.8 units further along z.
		toPos = transform.position;
		toPos.y -= 2;
		toPos.z += 0.8f;
		tideseaPos = transform.position;
		tideseaPos.z += 0.7f;
	}
	
	void Start () {
		gameObject.GetComponent<Animation>().Play("idle");
	}
	
	void Update () {
		//爆弾を取り込んだ際の処理
		if (eatOn){
			// A swallow flagged with no recorded bombs simply ends.
			if (eatCnt == 0){
				eatOn = false;
			}else{
				gameObject.GetComponent<Animation>().CrossFade("eat");
				// The factor of 2 makes the pull last about half a second; at 60 fps eatTimer
				// grows by about 0.033 per frame and passes 1 after roughly 30 frames.
				eatTimer += Time.deltaTime*2;
			    for ( i = 1; i <= eatCnt; i++ ){
			    	if (eatBombObject[i] != null){
						fromPos = eatPos[i];
						// Each bomb starts 4 units above the point where it hit the robot.
						fromPos.y += 4;
						eatBombObject[i].transform.position = Vector3.Slerp(fromPos, toPos, eatTimer);
					}
				}

				if (eatTimer > 1){
					gameObject.GetComponent<Animation>().CrossFade("idle");
					eatOn = false;
					insideOn = true;
					invalidTimer = 0;
				}
			}
		}
		//ロボットが爆弾を捉えた範囲内にいる際の処理
		if (insideOn){
			// If EatBomb2 was called while bombs were inside, the robot becomes collidable again
			// and keeps the bombs instead of spitting them out.
			if (eatBomb2On){
				GetComponent<Collider>().enabled = true;
				insideOn = false;
			}else{
				invalidTimer += Time.deltaTime;
				// After one second inside, the water effect plays and the bombs are released.
				if (invalidTimer > 1){
					insideOn = false;
					effectController.TideseaWaterEffect(tideseaPos);
					StartCoroutine(SendInvalidMessage());
				}
			}
		}
		if (invincibleOn){
			invincibleTimer += Time.deltaTime;
			if (invincibleTimer > 3) invincibleOn = false;
		}
	}
	

	void OnCollisionEnter (Collision collisionInfo)
	{
		// While the rapid-fire item flag is set, collisions are ignored entirely.
		if (!StaticVar.useItemRapidFireBomb){
			if (invincibleOn){
				// Random.Range with integer bounds excludes the maximum, so the result is 0 or 1
				// and each sideways direction is equally likely.
				invinRandom = Random.Range(0, 2);
				if (invinRandom == 0){
					collisionInfo.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(-10, 0, 0);
					
				}else{
					collisionInfo.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(10, 0, 0);
				}
			}else{
				// An enlarged robot is destroyed by Bomb, Bomb1 or Bomb6, sends AdsorbBomb to
				// Bomb4, and ignores other tags, including Bomb2.
				if (eatBomb2On){
					if (collisionInfo.gameObject.tag == "Bomb" || collisionInfo.gameObject.tag == "Bomb1" || collisionInfo.gameObject.tag == "Bomb6"){
						if (!roboDestroyOn){
							roboDestroyOn = true;
							collisionInfo.gameObject.SendMessage("DestroyBomb", SendMessageOptions.DontRequireReceiver);
							RoboDestroyCount();
							StartCoroutine(RoboDestroy());
						}
					}
					if (collisionInfo.gameObject.tag == "Bomb4")
						collisionInfo.gameObject.SendMessage("AdsorbBomb", SendMessageOptions.DontRequireReceiver);
				}else{
					if (collisionInfo.gameObject.tag == "Bomb" || collisionInfo.gameObject.tag == "Bomb1" || collisionInfo.gameObject.tag == "Bomb2"|| collisionInfo.gameObject.tag == "Bomb4"|| collisionInfo.gameObject.tag == "Bomb6"){
						// The counter is incremented before the bomb is stored, so the first bomb
						// lands in slot 1.
						eatCnt++;
						eatTimer = 0;
						eatBombObject[eatCnt] = collisionInfo.gameObject;
						eatBombObject[eatCnt].gameObject.SendMessage("RoboDEatOn", SendMessageOptions.DontRequireReceiver);
						eatPos[eatCnt] = eatBombObject[eatCnt].transform.position;
						// Turning the collider off stops further hits until SendInvalidMessage or
						// the enlarged branch of Update turns it back on.
						GetComponent<Collider>().enabled = false;
						eatBombTag = collisionInfo.gameObject.tag;
						eatOn = true;
					}
				}
				
			}
		}
	}
	

	
	/// <summary>
	/// Always adds to the destroyed-robot achievement count, but lowers entry 1 of the robot
	/// counter only outside expert mode.
	/// </summary>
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

	public void EatBomb2()
	{
		eatBomb2On = true;
		// Each call multiplies the scale by 1.4, so a scale of 1 becomes 1.4.
		transform.localScale = new Vector3(transform.localScale.x*1.4f, transform.localScale.y*1.4f, transform.localScale.z*1.4f);
		
		//ロボットの取り込み中エフェクトを生成
		guruguruEffectL = (GameObject)Object.Instantiate(guruguruEffectPrefab, transform.position, Quaternion.Euler(-90, 0, 0));
		// The two effects sit 1.5 units to the left and right, 2 units up and 0.6 units along z,
		// and are parented so they follow the robot.
		guruguruEffectL.transform.position = new Vector3(transform.position.x-1.5f, transform.position.y+2, transform.position.z+0.6f);
		guruguruEffectL.transform.parent = transform;
		guruguruEffectR = (GameObject)Object.Instantiate(guruguruEffectPrefab, transform.position, Quaternion.Euler(-90, 0, 0));
		guruguruEffectR.transform.position = new Vector3(transform.position.x+1.5f, transform.position.y+2, transform.position.z+0.6f);
		guruguruEffectR.transform.parent = transform;
		
	}
	
	public void DestroyDamage()
	{
		if (!roboDestroyOn){
			roboDestroyOn = true;
			RoboDestroyCount();
			StartCoroutine(RoboDestroy());
		}
	}
	
	/// <summary>
	/// Does nothing unless the robot has been enlarged; otherwise it waits 0.2 seconds and then
	/// plays an extra explosion before RoboDestroy.
	/// </summary>
	public IEnumerator BlastDamage()
	{
		if (eatBomb2On && !roboDestroyOn){
			roboDestroyOn = true;
			RoboDestroyCount();
			yield return new WaitForSeconds(0.2f);
			effectController.ExplosionBomb(transform.position);
			StartCoroutine(RoboDestroy());
		}
		
	}
	
	/// <summary>
	/// Removes the robot after 0.2 seconds without any explosion or score effect.
	/// </summary>
	public IEnumerator ExtraBombDamage()
	{
		if (!roboDestroyOn){
			roboDestroyOn = true;
			RoboDestroyCount();
			yield return new WaitForSeconds(0.2f);
			if (eatBomb2On)
				addScorePoint = scorePoint*3;
			else
				addScorePoint = scorePoint;
			Destroy(this.gameObject);
		}
	}
	
	public IEnumerator RoboDestroy()
	{
		// The chain count grows only when neither item bomb flag is set.
		if (!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb)
			StaticVar.chainCount++;
		if (eatBomb2On){
			// An enlarged robot scores triple, so a scorePoint of 100 shows as 300, with color id
			// 4, red textures and a 0.8 second pause before it explodes.
			addScorePoint = scorePoint*3;
			scoreColor = 4;
			bodyObject.GetComponent<Renderer>().material.SetTexture("_MainTex", redTexture);
			tailObject.GetComponent<Renderer>().material.SetTexture("_MainTex", redTexture);
			dummyObject = (GameObject)Object.Instantiate(dummyObjectPrefab, new Vector3(0, 0, 0), Quaternion.identity);
			Destroy(dummyObject, 1);
			yield return new WaitForSeconds(0.8f);
		}else
			addScorePoint = scorePoint;
		
		//ロボットを爆発した際のエフェクトを生成
		effectController.ExplosionRobo (transform.position);
		//ロボットを爆発した際のスコアエフェクト生成
		effectController.ScoreEffect (addScorePoint, scoreColor, transform.position, 1); 
		Destroy(this.gameObject);
	}

	public void OnDelete()
	{
		Destroy (this.gameObject);
	}
	
}
