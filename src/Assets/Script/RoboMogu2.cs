/*
 * Runs a robot with no ring through the same show cycle as RoboMogu1: a wait, the head at its
 * slot, a five-second body window, a head flash and then EndDispRobo, all driven by one shared
 * timer and stage flags. A bomb entering its trigger while the body is up makes it hop up and
 * forward and land back on its spot. Every bomb within 1.5 units of the landing is sent a destroy
 * message, and each one also sends a DestroyRobo report for this robot. RoboDestroy then does the
 * teardown.
 */
using UnityEngine;

[System.Serializable]
public class RoboMogu2 : MonoBehaviour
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
	private bool jumpOn;
	private bool fallOn;
	private bool roboDestroyOn;
	private bool stickOn;
	private int waitTime;
	private Vector3 fromPos;
	private Vector3 toPos;
	private int i;
	private Collider[] blastCollider;
	private float timer;
	private EffectController effectController;
	//mono
	public virtual void Awake ()
	{
		effectController = GameObject.Find ("EffectController").GetComponent (typeof(EffectController)) as EffectController;
		neutralPos = new Vector3 (0, -5, 0);
		waitOn = false;
		headOn = false;
		allOn = false;
		hideOn = false;
		jumpOn = false;
		fallOn = false;
		roboDestroyOn = false;
		stickOn = false;
	}
	
	public virtual void Start ()
	{
		(gameObject.GetComponent (typeof(Animation)) as Animation).CrossFade ("idle");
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
				transform.localPosition = roboPos;
				// fromPos and toPos are world positions taken as the body appears, and the hop
				// peaks 2.5 up and 2 toward positive z.
				fromPos = transform.position;
				toPos = transform.position;
				toPos.y = toPos.y + 2.5f;
				toPos.z = toPos.z + 2f;
				timer = 0;
				allOn = true;
			}
		}
		// A stuck Bomb4 freezes this countdown, and nothing in this class clears stickOn, so the
		// body then stays up.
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
				// Afterwards no stage flag is set until SetPosNo starts a new cycle.
				GameObject.Find ("RoboMoguController(Clone)").SendMessage ("EndDispRobo", roboNo, SendMessageOptions.DontRequireReceiver);
			}
		}
		if (jumpOn) {
			// At double speed the rise and the fall each take half a second, scaling from 1 to 1.5
			// and back.
			timer += Time.deltaTime * 2;
			transform.position = Vector3.Lerp (fromPos, toPos, timer);
			transform.localScale = Vector3.Lerp (new Vector3 (1, 1, 1), new Vector3 (1.5f, 1.5f, 1.5f), timer);
			if (timer > 1) {
				jumpOn = false;
				transform.position = toPos;
				transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
				(gameObject.GetComponent (typeof(Animation)) as Animation).CrossFade ("jumpdown");
				timer = 0;
				fallOn = true;
			}
		}
		if (fallOn) {
			timer += Time.deltaTime * 2;
			transform.position = Vector3.Lerp (toPos, fromPos, timer);
			transform.localScale = Vector3.Lerp (new Vector3 (1.5f, 1.5f, 1.5f), new Vector3 (1, 1, 1), timer);
			if (timer > 1) {
				// OnTriggerEnter turned the collider off so the hop cannot retrigger mid-air, and
				// it comes back on only at landing.
				fallOn = false;
				(GetComponent (typeof(Collider)) as Collider).enabled = true;
				transform.position = fromPos;
				transform.localScale = new Vector3 (1, 1, 1);
				// Each matching bomb within 1.5 units gets its destroy message (DestroyBombMogu2
				// for Bomb2) and sends its own DestroyRobo report.
				blastCollider = Physics.OverlapSphere (transform.position, 1.5f);
				for (i = 0; i < blastCollider.Length; i++) { 
					if (blastCollider [i].gameObject.tag == "Bomb1" || blastCollider [i].gameObject.tag == "Bomb" || blastCollider [i].gameObject.tag == "Bomb4" || blastCollider [i].gameObject.tag == "Bomb6") {
						blastCollider [i].SendMessage ("DestroyBomb", SendMessageOptions.DontRequireReceiver);
						SendRoboDestroy ();
					} else if (blastCollider [i].gameObject.tag == "Bomb2") {
						blastCollider [i].SendMessage ("DestroyBombMogu2", SendMessageOptions.DontRequireReceiver);
						SendRoboDestroy ();	
					}
				}
				(gameObject.GetComponent (typeof(Animation)) as Animation).Play ("idle");
				timer = 0;
				// With no bomb at the landing spot the robot resumes the body window with a fresh
				// 5-second count.
				allOn = true;
			}
		}
	}
	//mono
	//body
	public virtual void OnTriggerEnter (Collider colliderInfo)
	{
		GameObject myGameObject = null;
		myGameObject = colliderInfo.gameObject;
		// allOn stays false for the whole hop, so a second bomb cannot restart it.
		if (allOn) {
			if (myGameObject.tag == "Bomb" || myGameObject.tag == "Bomb1" || myGameObject.tag == "Bomb2" || myGameObject.tag == "Bomb4" || myGameObject.tag == "Bomb6") {
				allOn = false;
				(GetComponent (typeof(Collider)) as Collider).enabled = false;
				(gameObject.GetComponent (typeof(Animation)) as Animation).CrossFade ("jumpup");
				timer = 0;
				jumpOn = true;
			}
		}
	}
	//body
	//receiver
	public virtual void SetRoboNo (int setRoboNo)
	{
		roboNo = setRoboNo;
	}
	
	public virtual void SetPosNo (int setPosNo)
	{
		int posNo = setPosNo;
		// This is the same 3 by 3 grid as RoboMogu1: posNo % 3 picks x and posNo / 3 picks z, and
		// out-of-range values keep the old positions.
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
		// Integer Random.Range excludes 6, giving a 2 to 5 second wait.
		waitTime = Random.Range (2, 6);
		timer = 0;
		waitOn = true;
	}
	
	public virtual void StickBomb4 ()
	{
		stickOn = true;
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
