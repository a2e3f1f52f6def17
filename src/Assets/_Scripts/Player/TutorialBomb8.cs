/*
 * Drives a tutorial bomb through a scripted sequence. Once SetBomb8UseOn enables it, a press and
 * release on its own collider sets a global flag and messages TutorialController. JumpBomb8 then
 * starts timed phases: a jump, a fall, a wait for the countdown animation, then damage in two
 * fixed spheres and self-destruction. A separate help mode bounces the bomb in place until
 * HelpEndBomb8.
 */
using UnityEngine;

[System.Serializable]
public class TutorialBomb8 : MonoBehaviour {
	/// <summary>
	/// Phase clock in seconds, reset at each jump, fall and help half-bounce; the bomb and help
	/// motions share it.
	/// </summary>
	private float timer;
	public GameObject bombFirePrefab;
	private Vector3 firePos;
	private GameObject bombFire;

	private bool touchBomb8On;
	private bool jumpOn;
	private bool fallOn;
	private bool countDownOn;
	private bool bomb8UseOn;
	/// <summary>
	/// Set by JumpBomb8; after that, clicks no longer re-trigger the throw.
	/// </summary>
	private bool bomb8FireOn;
	private Transform rootObject;

	private bool helpOn;
	private bool helpJumpUpOn;
	private Vector3 fromPos;
	private Vector3 toPos;

	private Ray ray;
	private RaycastHit hit;
	private Collider[] blastCollider;
	private int i;

	private EffectController effectController;
	
	public virtual void Awake () {
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		rootObject = transform.Find ("Armature/Root");
		firePos.x = transform.position.x;
		firePos.y = transform.position.y;
		firePos.z = transform.position.z + 1.2f;
		bombFire = (GameObject)Instantiate (bombFirePrefab, firePos, Quaternion.Euler (0, 0, 0));
		bombFire.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		// Parenting to the Armature/Root bone makes the flame follow the animated body; Awake
		// throws if that child is missing.
		bombFire.transform.parent = rootObject.transform;
		((Animation)this.gameObject.GetComponent("Animation")).CrossFade ("idle");
		helpOn = false;
		helpJumpUpOn = true;
		touchBomb8On = false;
		jumpOn = false;
		countDownOn = false;
		bomb8UseOn = false;
		bomb8FireOn = false;
	}

	public virtual void Update () {
		if (bomb8UseOn) {
			if (!bomb8FireOn) {
				if (Input.GetMouseButtonDown (0)) {
					ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					// Only a hit within 20 units on this bomb's own collider arms the release.
					if (Physics.Raycast (ray, out hit, 20)) {
						if (hit.collider == (Collider)this.gameObject.GetComponent (typeof(Collider)))
							touchBomb8On = true;
					}
				}

				// A release counts only if the press started on the bomb.
				if (Input.GetMouseButtonUp (0) && touchBomb8On) {
					touchBomb8On = false;
					StaticVar.bomb8On = true;
					GameObject.Find ("TutorialController").gameObject.SendMessage ("FireBomb8", SendMessageOptions.DontRequireReceiver);
				}
			}

			if (jumpOn) {
				// The start is the current position each frame, so motion eases in: at timer 0.5
				// it covers half the remaining distance; Lerp clamps timer above 1.
				transform.position = Vector3.Lerp (transform.position, new Vector3 (11.2f, 1.5f, 10), timer);
				timer += Time.deltaTime;
				if (timer > 1) {
					((Animation)this.gameObject.GetComponent ("Animation")).CrossFade ("fall");
					jumpOn = false;
					// The fall branch below runs in this same frame with timer 0 and sets its own
					// position and scale.
					transform.localScale = new Vector3 (10, 10, 10);
					fallOn = true;
					timer = 0;
				}
			}

			if (fallOn) {
				// Over about one second the bomb moves from z -35 to z -7 and shrinks from scale
				// 15 to 3.
				transform.position = Vector3.Lerp (new Vector3 (36, 5, -35), new Vector3 (36, 5, -7), timer);
				transform.localScale = Vector3.Lerp (new Vector3 (15, 15, 15), new Vector3 (3, 3, 3), timer);
				timer += Time.deltaTime;
				if (timer > 1) {
					fallOn = false;
					// The countdown waits on the animation, not on timer.
					countDownOn = true;
					((Animation)this.gameObject.GetComponent ("Animation")).CrossFade ("countdown");
				}
			}
			if (countDownOn) {
				if(!((Animation)this.gameObject.GetComponent ("Animation")).IsPlaying ("countdown")) {
					countDownOn = false;
					effectController.ExplosionBomb8();
					// Two blasts of radius 10, at x 6 and x 36; colliders without an
					// ExtraBombDamage receiver are skipped.
					blastCollider = Physics.OverlapSphere (new Vector3 (6, 5, -7), 10);
					for (i = 0; i < blastCollider.Length; i++) {
						blastCollider [i].SendMessage ("ExtraBombDamage", SendMessageOptions.DontRequireReceiver);
					}
					blastCollider = Physics.OverlapSphere (new Vector3 (36, 5, -7), 10);
					for (i = 0; i < blastCollider.Length; i++) {
						blastCollider [i].SendMessage ("ExtraBombDamage", SendMessageOptions.DontRequireReceiver);
					}
					// Clears the flag set on release before notifying the controller.
					StaticVar.bomb8On = false;
					GameObject.Find ("TutorialController").gameObject.SendMessage ("FireEndBomb8", SendMessageOptions.DontRequireReceiver);
					Destroy (this.gameObject);
				}
			}
		}
		 
		if (helpOn) {
			timer += Time.deltaTime;
			if (helpJumpUpOn) {
				// Timer 0 to 1 lifts 1.5 units along z while growing to 1.2; the else branch
				// reverses, looping until HelpEndBomb8.
				transform.position = Vector3.Lerp (fromPos, toPos, timer);
				transform.localScale = Vector3.Lerp (new Vector3 (1, 1, 1), new Vector3 (1.2f, 1.2f, 1.2f), timer);
				if (timer > 1) {
					transform.position = toPos;
					transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
					timer = 0;
					helpJumpUpOn = false;
				}
			} else {
				transform.position = Vector3.Lerp (toPos, fromPos, timer);
				transform.localScale = Vector3.Lerp (new Vector3 (1.2f, 1.2f, 1.2f), new Vector3 (1, 1, 1), timer);
				if (timer > 1) {
					transform.position = fromPos;
					transform.localScale = new Vector3 (1, 1, 1);
					timer = 0;
					helpJumpUpOn = true;
				}
			}
		}
		
	}
	
	public virtual void SetBomb8UseOn () {
		bomb8UseOn = true;
	}

	public virtual void JumpBomb8 () {
		bomb8FireOn = true;
		((Animation)this.gameObject.GetComponent ("Animation")).Play ("jump");
		jumpOn = true;
		timer = 0;
	}

	public virtual void HelpBomb8 () {
		// Rest position that the bounce returns to and HelpEndBomb8 restores.
		fromPos = transform.position;
		toPos = transform.position;
		toPos.z = toPos.z + 1.5f;
		timer = 0;
		helpJumpUpOn = true;
		helpOn = true;
		((Animation)this.gameObject.GetComponent ("Animation")).Play ("jump");
	}
	
	public virtual void HelpEndBomb8 () {
		// Snaps back wherever the bounce was, so ending mid-bounce leaves no offset.
		transform.position = fromPos;
		transform.localScale = new Vector3 (1, 1, 1);
		helpOn = false;
		((Animation)this.gameObject.GetComponent ("Animation")).CrossFade ("idle");
	}
}
