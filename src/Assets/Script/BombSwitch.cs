/*
 * Blinks a child sprite between two images and, on OnBombSwitch, relays that message to the object
 * named Catapalt and then removes itself; DestroyBombSwitch removes it without relaying.
 */
using UnityEngine;

public class BombSwitch : MonoBehaviour {

	private GameObject findObject;
	private UISprite spriteUISprite;
	
	private float timer = 0;
	private GameObject catapaltObject;
	
	void Awake() {
		catapaltObject = GameObject.Find("Catapalt");
		spriteUISprite = (UISprite)transform.Find("Sprite").GetComponent("UISprite");
	}

	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// Each cycle is 0.6 s, with 0.3 s on and 0.3 s off; the frame that reaches 0.6 only resets
		// the timer, so push_off stays shown for that frame.
		if (timer < 0.3f) {
			spriteUISprite.spriteName = "push_on";
		} else if (timer >= 0.3f && timer < 0.6f) {
			spriteUISprite.spriteName = "push_off";
		} else {
			timer = 0;
		}
	}
	
	void OnBombSwitch() {
		catapaltObject.SendMessage("OnBombSwitch", SendMessageOptions.DontRequireReceiver);
		Destroy(this.gameObject);
	}
	
	void DestroyBombSwitch() {
		Destroy(this.gameObject);
	}
}
