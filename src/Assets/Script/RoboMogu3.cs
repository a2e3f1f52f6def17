/*
 * Runs a robot with no defence through the show cycle SetPosNo starts: a 2 to 5 second wait, two
 * seconds with the head at its slot, and a five-second body window opened with a laugh. A brief
 * head flash follows, then EndDispRobo to the RoboMoguController clone. Stages share one timer and
 * hand over through flags in Update. DestroyDamage or BlastDamage reports DestroyRobo, and
 * RoboDestroy removes the head and body.
 */
using UnityEngine;

[System.Serializable]
public class RoboMogu3 : MonoBehaviour
{
	public GameObject roboMoguHeadPrefab;

	private GameObject roboMoguHead;
	private int roboNo;
	private Vector3 headPos;
	private Vector3 roboPos;
	private Vector3 neutralPos;
	private bool waitOn;
	private bool headOn;
	private bool allOn;
	private bool hideOn;
	private bool roboDestroyOn;
	private bool stickOn;
	private int waitTime;
	private float timer;
	private EffectController effectController;
	//mono
	public virtual void Awake ()
	{
		(gameObject.GetComponent (typeof(Animation)) as Animation).CrossFade ("idle");
		effectController = GameObject.Find ("EffectController").GetComponent (typeof(EffectController)) as EffectController;
		neutralPos = new Vector3 (0, -5, 0);
		waitOn = false;
		headOn = false;
		allOn = false;
		hideOn = false;
		roboDestroyOn = false;
		stickOn = false;
	}
	
	public virtual void Start ()
	{
		roboMoguHead = Instantiate (roboMoguHeadPrefab, neutralPos, Quaternion.Euler (0, 0, 180)) as GameObject;
	}
	
	public virtual void Update ()
	{
		if (waitOn) {
			timer += Time.deltaTime;
			if (timer > waitTime) {
				waitOn = false;
				roboMoguHead.transform.position = headPos;
				timer = 0;
				headOn = true;
			}
		}
		if (headOn) {
			timer += Time.deltaTime;
			if (timer > 2) {
				headOn = false;
				roboMoguHead.transform.position = neutralPos;
				// Placing the body also plays laugh with idle queued behind it, each blended over
				// 0.5 seconds.
				transform.localPosition = roboPos;
				(gameObject.GetComponent (typeof(Animation)) as Animation).CrossFade ("laugh", 0.5f);
				(gameObject.GetComponent (typeof(Animation)) as Animation).CrossFadeQueued ("idle", 0.5f);
				timer = 0;
				allOn = true;
			}
		}
		
		// A stuck Bomb4 freezes this countdown, and this class never clears stickOn.
		if (allOn && !stickOn) {
			timer += Time.deltaTime;
			if (timer > 5) {
				allOn = false;
				roboMoguHead.transform.position = headPos;
				transform.localPosition = neutralPos;
				timer = 0;
				hideOn = true;
			}
		}
		
		if (hideOn) {
			timer += Time.deltaTime;
			if (timer > 0.05f) {
				hideOn = false;
				roboMoguHead.transform.position = neutralPos;
				// No stage flag stays set, so the robot waits for the next SetPosNo.
				GameObject.Find ("RoboMoguController(Clone)").SendMessage ("EndDispRobo", roboNo, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	public virtual void SetRoboNo (int setRoboNo)
	{
		roboNo = setRoboNo;
	}
	
	public virtual void SetPosNo (int setPosNo)
	{
		int posNo = setPosNo;
		// posNo % 3 picks x 1.5, 6 or 10.5, and posNo / 3 picks z -2.5, -6.5 or -10.5, so 7 gives
		// a body at (6, 1, -10.5). Other values keep the old positions.
		switch (posNo) {
		case 0:
			headPos = new Vector3 (1.5f, 1, -2.8f);
			roboPos = new Vector3 (1.5f, 1, -2.5f);
			break;
		case 1:
			headPos = new Vector3 (6, 1, -2.8f);
			roboPos = new Vector3 (6, 1, -2.5f);
			break;
		case 2:
			headPos = new Vector3 (10.5f, 1, -2.8f);
			roboPos = new Vector3 (10.5f, 1, -2.5f);
			break;
		case 3:
			headPos = new Vector3 (1.5f, 1, -6.8f);
			roboPos = new Vector3 (1.5f, 1, -6.5f);
			break;
		case 4:
			headPos = new Vector3 (6, 1, -6.8f);
			roboPos = new Vector3 (6, 1, -6.5f);
			break;
		case 5:
			headPos = new Vector3 (10.5f, 1, -6.8f);
			roboPos = new Vector3 (10.5f, 1, -6.5f);
			break;
		case 6:
			headPos = new Vector3 (1.5f, 1, -10.8f);
			roboPos = new Vector3 (1.5f, 1, -10.5f);
			break;
		case 7:
			headPos = new Vector3 (6, 1, -10.8f);
			roboPos = new Vector3 (6, 1, -10.5f);
			break;
		case 8:
			headPos = new Vector3 (10.5f, 1, -10.8f);
			roboPos = new Vector3 (10.5f, 1, -10.5f);
			break;
		}
		// Integer Random.Range excludes 6, giving 2 to 5 seconds.
		waitTime = Random.Range (2, 6);
		timer = 0;
		waitOn = true;
	}
	
	public virtual void StickBomb4 ()
	{
		stickOn = true;
	}
	//receiver
	//receiver
	public virtual void DestroyDamage ()
	{
		// Neither damage receiver checks the stage, so a hit even while only the head is placed
		// destroys the robot. roboDestroyOn limits this to one report.
		if (!roboDestroyOn) {
			roboDestroyOn = true;
			SendRoboDestroy ();
		}
	}

	public virtual void BlastDamage ()
	{
		if (!roboDestroyOn) {
			roboDestroyOn = true;
			SendRoboDestroy ();
		}
	}
	
	//receiver
	//sender
	public virtual void SendRoboDestroy ()
	{
		GameObject.Find ("RoboMoguController(Clone)").SendMessage ("DestroyRobo", roboNo, SendMessageOptions.DontRequireReceiver);
	}
	//sender
	
	public virtual void RoboDestroy ()
	{
		effectController.ExplosionRobo (transform.position);
		Destroy (roboMoguHead);
		Destroy (gameObject);
	}
}
