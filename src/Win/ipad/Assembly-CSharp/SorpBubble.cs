/*
 * Drives a floating bubble that flies to one of three fixed slots, then bobs in place and can hold
 * one bomb. SetToPosNo starts a flight of about 3.3 seconds to the slot. When the flight ends,
 * Update switches to a back-and-forth bob and leaves the shadow behind. OnCollisionEnter absorbs
 * the first bomb that hits the bubble and pops it on the next bomb hit, telling the Robo-tagged
 * object which slot emptied unless EndBlowSorp was called. While empty, the bubble also pops if a
 * Block-tagged collider comes within 0.8 units, or when DeleteBubble is called.
 */
using UnityEngine;

public class SorpBubble : MonoBehaviour {
	public GameObject bubbleShadowPrefab;
	private GameObject bubbleShadow;
	private bool bubbleMoveOn;
	private bool absorbBubbleOn;
	private bool fuwafuwaOn;
	private bool downOn;
	/// <summary>
	/// When false, popping a full bubble no longer notifies the Robo-tagged object; EndBlowSorp
	/// clears it.
	/// </summary>
	private bool destroySendOn;
	/// <summary>
	/// Slot index given to SetToPosNo and passed back to the Robo-tagged object when a full bubble
	/// pops.
	/// </summary>
	private int posNo;
	private Vector3 fromPos;
	private Vector3 toPos;
	private Vector3 fuwafuwaFromPos;
	private Vector3 fuwafuwaToPos;
	/// <summary>
	/// Shared by the flight and the bob phases; each phase resets it to 0 when it starts.
	/// </summary>
	private float timer;

	private Collider[] rangeCollider;
	private int i;

	private EffectController effectController;

	public virtual void Awake() {
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
  	// The shadow lies flat (rotated 90 degrees on x), sits just above the ground at y 0.1, 1.3
  	// units behind the bubble in z, and is narrowed to 0.6 on x.
  	bubbleShadow = (GameObject)Instantiate(bubbleShadowPrefab, transform.position, Quaternion.Euler(90,0,0));
  	Vector3 shadowVector = bubbleShadow.transform.position;
    float shadowValue = 0.1f;

    shadowVector.y = shadowValue;

    bubbleShadow.transform.position = shadowVector;
  	shadowValue = transform.position.z - 1.3f;
  	shadowVector = bubbleShadow.transform.position;
    
    shadowVector.z = shadowValue;

    bubbleShadow.transform.position = shadowVector;
  	shadowValue = 0.6f;
  	shadowVector = bubbleShadow.transform.localScale;
    
    shadowVector.x = shadowValue;

    bubbleShadow.transform.localScale = shadowVector;
  	// Parented so the shadow follows the bubble during its flight; Update unparents it on arrival.
  	bubbleShadow.transform.parent = transform;
  	bubbleMoveOn = false;
  	absorbBubbleOn = false;
  	fuwafuwaOn = false;
  	// The bob starts by moving toward lower z once it begins.
  	downOn = true;
  	destroySendOn = true;
  	timer = 0;
	}

	public virtual void Update() {
		// Only an empty bubble can be broken by blocks; once it holds a bomb, the overlap check is
		// skipped.
		if(! absorbBubbleOn) {
			rangeCollider = Physics.OverlapSphere(transform.position, 0.8f);
			if(rangeCollider.Length > 0) {
				for(i = 0; i < rangeCollider.Length; ++i) {
						if(rangeCollider[i].gameObject.tag == "Block") {
							effectController.BreakSorpBubble(transform.position);
							Destroy(bubbleShadow);
							Destroy(gameObject);
						}
					}
				}
		}

  	if(bubbleMoveOn) {
			// Scaled by 0.3, so timer passes 1 after about 3.3 seconds; Slerp clamps t, and the
			// snap below lands exactly on toPos.
			timer += Time.deltaTime * 0.3f;
			transform.position = Vector3.Slerp(fromPos, toPos, timer);
			if(timer > 1) {
				transform.position = toPos;
				// Detached so the shadow stays put while the bubble bobs.
				bubbleShadow.transform.parent = null;

				bubbleMoveOn = false;
				fuwafuwaFromPos = transform.position;
				fuwafuwaToPos = fuwafuwaFromPos;
				// The bob target is 0.2 units lower in z than the arrival point.
				fuwafuwaToPos.z = fuwafuwaToPos.z - 0.2f;
				timer = 0;
				fuwafuwaOn = true;
			}
		}

		if(fuwafuwaOn) {
			// Each half of the bob takes one second, so a full down-and-up cycle takes about two.
			timer += Time.deltaTime;
			if(downOn) {
				transform.position = Vector3.Slerp(fuwafuwaFromPos, fuwafuwaToPos, timer);
			} else {
				transform.position = Vector3.Slerp(fuwafuwaToPos, fuwafuwaFromPos, timer);
			}
	
			if(timer > 1) {
				timer = 0;
				if(downOn) {
					transform.position = fuwafuwaToPos;
					downOn = false;
				} else {
					transform.position = fuwafuwaFromPos;
					downOn = true;
				}
			}
		}
	}

	public virtual void OnCollisionEnter(Collision collisionInfo) {
		// Bomb6 pops the bubble outright, with no break effect and no Robo notice, whether or not
		// it holds a bomb.
		if(collisionInfo.gameObject.tag == "Bomb6") {
			Destroy(bubbleShadow);
			Destroy(gameObject);
		} else if(collisionInfo.gameObject.tag == "Bomb" || collisionInfo.gameObject.tag == "Bomb1" || collisionInfo.gameObject.tag == "Bomb2" || collisionInfo.gameObject.tag == "Bomb4" || collisionInfo.gameObject.tag == "Bomb6") {
				// A second bomb hit on a full bubble pops it; the held bomb is a child and is
				// destroyed along with the bubble.
				if(absorbBubbleOn) {
					collisionInfo.gameObject.SendMessage("DestroyBubble", SendMessageOptions.DontRequireReceiver);
					if(destroySendOn) {
						GameObject.FindGameObjectWithTag("Robo").SendMessage("DestroyBubble", posNo, SendMessageOptions.DontRequireReceiver);
					}
					Destroy(bubbleShadow);
					Destroy(gameObject);
				} else {
					collisionInfo.gameObject.SendMessage("AbsorbBubble", SendMessageOptions.DontRequireReceiver);
					// Retagged so the held bomb no longer matches the bomb tags checked here; it
					// is parented and snapped to the bubble's center so it rides along.
					collisionInfo.gameObject.tag = "Bubble";
					collisionInfo.gameObject.transform.parent = transform;
					collisionInfo.gameObject.transform.position = transform.position;
					absorbBubbleOn = true;
				}
			}
	}

	public virtual void SetToPosNo(int toPosNo) {
		posNo = toPosNo;
		// 0, 1 and 2 pick fixed slots; any other value leaves toPos as it was (zero if never set),
		// yet the flight still starts.
		switch(posNo) {
			case 0:
				toPos = new Vector3(6, 1.2f, -8.5f);
				break;
			case 1:
				toPos = new Vector3(4.5f, 1.2f, -10.5f);
				break;
			case 2:
				toPos = new Vector3(7.5f, 1.2f, -10.5f);
				break;
		}

		fromPos = transform.position;
		timer = 0;
		bubbleMoveOn = true;
	}

	/// <summary>
	/// Does nothing once a bomb is held, so this call only clears empty bubbles.
	/// </summary>
	public virtual void DeleteBubble() {
		if(! absorbBubbleOn) {
			effectController.BreakSorpBubble(transform.position);
			Destroy(bubbleShadow);
			Destroy(gameObject);
		}
	}

  public virtual void EndBlowSorp() {
  	destroySendOn = false;
  }
}
