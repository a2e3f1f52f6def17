/*
 * Plays a scripted boss exit in four phases, all advanced from Update by one shared timer. Phase
 * one spins the object, grows it from 0.1 to 6 and eases it toward (36,0,-8), then drops a
 * broken-glass prefab 20 units above it. Phase two removes the Eye child and retextures the Body,
 * and phase three pauses. Phase four spins and shrinks the object toward (41,0,0), fires the star
 * effect and LastBossCyaMessage2, and destroys it.
 */
using UnityEngine;

[System.Serializable]
public class RoboLastBossEvent : MonoBehaviour
{
	public Texture battenTexture;
	public GameObject brokenGlassPrefab;

	private float timer;
	private bool finalMoveFirstOn;
	private bool finalMoveSecondOn;
	private bool finalMoveThirdOn;
	private bool finalMoveFourthOn;
	private EffectController effectController;
	private MessageController messageController;
	private GameObject eyeObject;
	private GameObject bodyObject;
	private Vector3 glassPos;
	public virtual void Awake ()
	{
		effectController = GameObject.Find ("EffectController").GetComponent (typeof(EffectController)) as EffectController;
		messageController = GameObject.Find ("MessageController").GetComponent (typeof(MessageController)) as MessageController;
		eyeObject = transform.Find ("Eye").gameObject;
		bodyObject = transform.Find ("Body").gameObject;
		timer = 0;
		finalMoveFirstOn = true;
		finalMoveSecondOn = false;
		finalMoveThirdOn = false;
		finalMoveFourthOn = false;
	}

	public virtual void Update ()
	{
		// The timer runs at half speed, so a phase ending at timer > 1 lasts about 2 seconds and
		// the 0.5 pause about 1 second.
		timer += Time.deltaTime * 0.5f;
		if (finalMoveFirstOn) {
			transform.Rotate (0, 0, 30 * (Time.deltaTime * 12));
			// Lerping from the current position by a rising timer covers that share of the
			// remaining gap each frame, so the move speeds up and reaches the target once timer
			// hits 1. 30 * 12 gives 360 degrees of spin per second.
			transform.position = Vector3.Lerp (transform.position, new Vector3 (36, 0, -8), timer);
			transform.localScale = Vector3.Lerp (new Vector3 (0.1f, 0.1f, 0.1f), new Vector3 (6, 6, 6), timer);
			if (timer > 1) {
				finalMoveFirstOn = false;
				timer = 0;
				finalMoveSecondOn = true;								
				glassPos = transform.position;
				glassPos.y = glassPos.y + 20;
				Instantiate (brokenGlassPrefab, glassPos, Quaternion.Euler (90, 0, 0));
			}
		}
		if (finalMoveSecondOn && timer > 1) {
			finalMoveSecondOn = false;
			Destroy (eyeObject);
			(bodyObject.GetComponent (typeof(Renderer)) as Renderer).material.SetTexture ("_MainTex", battenTexture);
			timer = 0;
			finalMoveThirdOn = true;
		}
		if (finalMoveThirdOn && timer > 0.5f) {
			finalMoveThirdOn = false;
			timer = 0;
			finalMoveFourthOn = true;
		}
		if (finalMoveFourthOn) {
			transform.Rotate (0, 0, 30 * (Time.deltaTime * 12));
			transform.position = Vector3.Lerp (transform.position, new Vector3 (41, 0, 0), timer);
			transform.localScale = Vector3.Lerp (new Vector3 (6, 6, 6), new Vector3 (0.1f, 0.1f, 0.1f), timer);
			if (timer > 1) {
				finalMoveSecondOn = false;
				effectController.LastBossStarEffect (transform.position);
				messageController.LastBossCyaMessage2 ();
				Destroy (gameObject);
			}
		}
	}
}
