/*
 * Animates a collected coin. Awake offsets it from its spawn point and starts it in the falling
 * half of a bounce. Update then chains phases through boolean flags that share one timer: a
 * quarter-second drop from 1.2 above on z down to the offset spot, a 1 s pause, and a roughly 1 s
 * flight to a fixed point while the coin spins. On arrival it increments StaticVar.coinCount, asks
 * the controller to refresh the display and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Coin : MonoBehaviour
{
	private float						timer = 0;
	private bool						moveOn = false;
	private UILabel						coinLabel = null;
	private GameObject					coinGui = null;
	private bool						boundUpOn = false;
	private bool						boundDownOn = false;
	private Vector3						boundUpToPos;
	private Vector3						boundDownToPos;
	private bool						delayOn = false;
	
	private PlayModeController			playController = null;
	private EffectController			effectController = null;
	public virtual void Awake()
	{
		playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
		effectController = (EffectController)GameObject.Find ("EffectController").GetComponent(typeof(EffectController));
		Vector3 pos = transform.position;
		pos.x = pos.x + 20;
		transform.position = pos;
		pos = transform.position;
		pos.y = pos.y + 1.5f;
		transform.position = pos;
		
		boundUpOn = false;
		// Because the coin starts in the down phase, the up phase is skipped; the first frame
		// places the coin at boundUpToPos and it falls from there.
		boundDownOn = true;
		delayOn = false;
		moveOn = false;

		boundUpToPos = transform.position;
		boundUpToPos.z = boundUpToPos.z + 1.2f;
		boundDownToPos = transform.position;
	}
	
	
	public virtual void Update()
	{
		if(boundUpOn){
			transform.position = Vector3.Slerp(transform.position,boundUpToPos, timer);
			// The factor of 4 makes each bounce phase last about a quarter second.
			timer += Time.deltaTime*4;
			if(timer >= 1){
				transform.position = boundUpToPos;
				boundUpOn = false;
				boundDownOn = true;
				timer = 0;
			}
			
		}
		
		if(boundDownOn){
			transform.position = Vector3.Slerp(boundUpToPos,boundDownToPos, timer);
			timer += Time.deltaTime*4;
			if(timer >= 1){
				transform.position = boundDownToPos;
				boundDownOn = false;
				delayOn = true;
				timer = 0;
			}
		}

		if(delayOn){
			timer += Time.deltaTime*1;
			if(timer >= 1){
				delayOn = false;
				moveOn = true;
				timer = 0;
			}
		}
		
		// Spins 20 degrees every frame, regardless of frame time.
		transform.Rotate(0,0,20);
		
		if(moveOn){
			// Interpolating from the current position with a rising t makes the coin close in
			// faster as t grows. The snap below removes whatever distance remains.
			transform.position = Vector3.Slerp(transform.position,new Vector3(29.9f,2.8f,1.38f), timer);
			transform.localScale = Vector3.Slerp(new Vector3(0.5f,0.5f,0.5f),new Vector3(0.4f,0.4f,0.4f), timer);
			timer += Time.deltaTime;
		
			if(timer > 1){
				moveOn = false;
				effectController.JewelEffect(new Vector3(9.9f,2.8f,1.38f));
				transform.position = new Vector3(29.9f,2.8f,1.38f);
				transform.localScale = new Vector3(0.3f,0.3f,0.3f);
				StaticVar.coinCount += 1;
				playController.SendMessage("UpdateDispCoin", SendMessageOptions.DontRequireReceiver);
				Destroy(gameObject);
			}
		}
	}
}
