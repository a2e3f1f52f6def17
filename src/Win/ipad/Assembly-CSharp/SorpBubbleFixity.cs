/*
 * Keeps a stationary bubble bobbing 0.2 units in z, one second each way, from the moment it wakes,
 * and lets it hold one bomb. Awake places a flat shadow under it and fixes the bob endpoints;
 * Update then runs the bob every frame. The first bomb that hits an empty bubble is absorbed, and
 * both the bomb and the bubble are retagged. The next bomb hit pops the bubble, and a Bomb6 hit
 * pops it at once. DeleteBubble pops only an empty bubble and plays the break effect.
 */
using UnityEngine;

public class SorpBubbleFixity : MonoBehaviour {
	public GameObject bubbleShadowPrefab;
	private GameObject bubbleShadow;

	private bool absorbBubbleOn;
	private Vector3 fromPos;
	private Vector3 toPos;
	private float timer;
	private bool downOn;

	private EffectController effectController;

	public virtual void Awake() {
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
  	// The shadow is never parented here, so it stays fixed while the bubble bobs.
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
		// The bob endpoints are fixed at wake-up, so moving the object later is undone by the next
		// Update, which sets the position from these values.
		fromPos = transform.position;
		toPos = fromPos;
		toPos.z = toPos.z - 0.2f;
		timer = 0;
		downOn = true;
  	absorbBubbleOn = false;
	}

	public virtual void Update() {
		timer += Time.deltaTime;
		if(downOn) {
			transform.position = Vector3.Slerp(fromPos, toPos, timer);
		} else {
			transform.position = Vector3.Slerp(toPos, fromPos, timer);
		}

		if(timer > 1) {
			timer = 0;
			if(downOn) {
				transform.position = toPos;
				downOn = false;
			} else {
				transform.position = fromPos;
				downOn = true;
			}
		}
	}

	public virtual void OnCollisionEnter(Collision collisionInfo) {
  	if(collisionInfo.gameObject.tag == "Bomb6") {
  		Destroy(bubbleShadow);
  		Destroy(gameObject);
  	} else if(collisionInfo.gameObject.tag == "Bomb" || collisionInfo.gameObject.tag == "Bomb1" || collisionInfo.gameObject.tag == "Bomb2" || collisionInfo.gameObject.tag == "Bomb4" || collisionInfo.gameObject.tag == "Bomb6") {
  			if(absorbBubbleOn) {
  				collisionInfo.gameObject.SendMessage("DestroyBubble", SendMessageOptions.DontRequireReceiver);
  				Destroy(bubbleShadow);
  				Destroy(gameObject);
  			} else {
  				collisionInfo.gameObject.SendMessage("AbsorbBubble", SendMessageOptions.DontRequireReceiver);
  				collisionInfo.gameObject.tag = "Bubble";
  				// Unlike the moving bubble, this one also retags itself once it holds a bomb.
  				gameObject.tag = "Bubble";
  				collisionInfo.gameObject.transform.parent = transform;
  				collisionInfo.gameObject.transform.position = transform.position;
  				absorbBubbleOn = true;
  			}
  		}
	}

	public virtual void DeleteBubble() {
		if(! absorbBubbleOn) {
			effectController.BreakSorpBubble(transform.position);
			Destroy(bubbleShadow);
			Destroy(gameObject);
		}
	}
}
