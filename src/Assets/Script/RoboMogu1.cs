/*
 * Runs one robot and its ring through a timed show cycle that SetPosNo starts: a 2 to 5 second
 * wait, two seconds with the head at its slot, five seconds with the body and ring at the slot,
 * and a brief head flash, then EndDispRobo to the RoboMoguController clone. Every stage shares one
 * timer and hands over by clearing its flag, zeroing the timer and raising the next flag. While
 * the body is up, bomb collisions on the low-z side raise the ring as a shield. From the other
 * side most bomb tags report DestroyRobo with roboNo, and RoboDestroy does the teardown.
 */
using UnityEngine;

[System.Serializable]
public class RoboMogu1 : MonoBehaviour
{
	public GameObject roboMoguHeadPrefab;
	public GameObject angelRingPrefab;

	private GameObject roboMoguHead;
	private GameObject angelRing;
	private int roboNo;
	private Vector3 headPos;
	private Vector3 roboPos;
	private Vector3 angelPos;
	private Vector3 angelHeadPos;
	private Vector3 neutralPos;
	private Vector3 shieldArea;
	private Vector3 shieldPos;
	private bool waitOn;
	private bool headOn;
	private bool allOn;
	private bool hideOn;
	private bool shieldOn;
	private bool shieldWaitOn;
	private bool roboDestroyOn;
	private bool stickOn;
	private int waitTime;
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
		shieldOn = false;
		shieldWaitOn = false;
		roboDestroyOn = false;
		stickOn = false;
	}

	public virtual void Start ()
	{
		(gameObject.GetComponent (typeof(Animation)) as Animation).CrossFade ("idle");
		roboMoguHead = Instantiate (roboMoguHeadPrefab, neutralPos, Quaternion.Euler (0, 0, 180)) as GameObject;
		angelRing = Instantiate (angelRingPrefab, neutralPos, Quaternion.Euler (-15, 0, 0)) as GameObject;
	}

	public virtual void Update ()
	{
		if (waitOn) {
			timer += Time.deltaTime;
			if (timer > waitTime) {
				waitOn = false;
				roboMoguHead.transform.position = headPos;
				angelRing.transform.localPosition = angelHeadPos;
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
				angelRing.transform.localPosition = angelPos;
				timer = 0;
				allOn = true;
			}
		}
		// A stuck Bomb4 (stickOn) freezes this countdown and holds the body up until the shield
		// sequence clears stickOn or the robot is destroyed.
		if (allOn && !stickOn) {
			timer += Time.deltaTime;
			if (timer > 5) {
				allOn = false;
				roboMoguHead.transform.position = headPos;
				angelRing.transform.localPosition = angelHeadPos;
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
				angelRing.transform.localPosition = neutralPos;
				// No stage flag stays set after this report, so the robot is idle until SetPosNo
				// starts a new cycle.
				GameObject.Find ("RoboMoguController(Clone)").SendMessage ("EndDispRobo", roboNo, SendMessageOptions.DontRequireReceiver);
			}
		}
		if (shieldOn) {
			// At four times speed the ring moves from its rest spot to 2.5 above the slot, grows
			// from 0.5 to 0.8 and tilts from -15 to 90 degrees in a quarter second. shieldWaitOn
			// then holds it for one second.
			timer += Time.deltaTime * 4;
			angelRing.transform.localPosition = Vector3.Lerp (angelPos, shieldPos, timer);
			angelRing.transform.localScale = Vector3.Lerp (new Vector3 (0.5f, 0.5f, 0.1f), new Vector3 (0.8f, 0.8f, 0.1f), timer);
			angelRing.transform.rotation = Quaternion.Lerp (Quaternion.Euler (-15, 0, 0), Quaternion.Euler (90, 0, 0), timer);
			if (timer > 1) {
				shieldOn = false;
				timer = 0;
				shieldWaitOn = true;
			}
		}
		if (shieldWaitOn) {
			timer += Time.deltaTime;
			if (timer > 1) {
				shieldWaitOn = false;
				angelRing.transform.localPosition = angelPos;
				angelRing.transform.localScale = new Vector3 (0.5f, 0.5f, 0.1f);
				angelRing.transform.rotation = Quaternion.Euler (-15, 0, 0);
				(gameObject.GetComponent (typeof(Animation)) as Animation).CrossFadeQueued ("idle", 0.5f);
				stickOn = false;
				// Returning to allOn with timer 0 restarts the full 5-second body window.
				timer = 0;
				allOn = true;
			}
		}
	}
	//mono
	//body
	public virtual void OnCollisionEnter (Collision collisionInfo)
	{
		if (allOn) {
			if (collisionInfo.gameObject.tag == "Bomb" || collisionInfo.gameObject.tag == "Bomb1" || collisionInfo.gameObject.tag == "Bomb2" || collisionInfo.gameObject.tag == "Bomb4" || collisionInfo.gameObject.tag == "Bomb6") {
				// Slot 0 example: roboPos.z is -2.5, so shieldArea.z is -1.58. A bomb at z -2.0 is
				// shielded, while one at z -1.0 goes to the else branch.
				if (collisionInfo.gameObject.transform.position.z < shieldArea.z) { 
					allOn = false;
					(gameObject.GetComponent (typeof(Animation)) as Animation).CrossFade ("shield");
					shieldPos = roboPos;
					shieldPos.y = shieldPos.y + 2.5f;
					effectController.AngelRingBarrier (shieldPos);
					timer = 0;
					shieldOn = true;
					if (collisionInfo.gameObject.tag == "Bomb4") {
						collisionInfo.gameObject.SendMessage ("DestroyBomb", SendMessageOptions.DontRequireReceiver);
					}
				} else {
					// From that side Bomb2 and Bomb4 do nothing. The other tags destroy the robot,
					// and roboDestroyOn keeps it to one DestroyRobo report.
					if (collisionInfo.gameObject.tag == "Bomb2" || collisionInfo.gameObject.tag == "Bomb4") {
						return;
					}
					if (!roboDestroyOn) {
						roboDestroyOn = true;
						SendRoboDestroy ();
					}
				}
			}
		}
	}
	//body
	//receiver
	public virtual void BlastDamage ()
	{
		// A blast destroys the robot only while a Bomb4 is stuck on it.
		if (stickOn) { 
			if (!roboDestroyOn) {
				roboDestroyOn = true;
				SendRoboDestroy ();
			}
		}
	}
	
	public virtual void StickBomb4 ()
	{
		stickOn = true;
	}
	//receiver
	public virtual void SetRoboNo (int setRoboNo)
	{
		roboNo = setRoboNo;
	}

	public virtual void SetPosNo (int setPosNo)
	{
		// The nine slots form a 3 by 3 grid: posNo % 3 picks x 1.5, 6 or 10.5, and posNo / 3 picks
		// z -2.5, -6.5 or -10.5, with the head 0.3 further toward negative z. For example, 5 gives
		// a body at (10.5, 1, -6.5). Values outside 0 to 8 leave both positions unchanged.
		int posNo = setPosNo;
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
		// The ring rests 1.0 toward positive z from the body and 0.6 from the head, and the shield
		// line sits 0.92 from the body.
		angelPos = roboPos;
		angelPos.z = angelPos.z + 1.0f;
		angelHeadPos = headPos;
		angelHeadPos.z = angelHeadPos.z + 0.6f;
		shieldArea = roboPos;
		shieldArea.z = shieldArea.z + 0.92f;
		// Integer Random.Range excludes the upper bound, so the wait is 2 to 5 seconds.
		waitTime = Random.Range (2, 6);
		timer = 0;
		waitOn = true;
	}

	public virtual void SendRoboDestroy ()
	{
		GameObject.Find ("RoboMoguController(Clone)").SendMessage ("DestroyRobo", roboNo, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void RoboDestroy ()
	{
		effectController.ExplosionRobo (transform.position);
		Destroy (roboMoguHead);
		Destroy (angelRing);
		Destroy (gameObject);
	}
}
