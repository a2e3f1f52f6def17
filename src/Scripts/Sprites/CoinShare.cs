/*
 * Loops two sparkle children on independent timers. Each sparkle grows for a quarter second while
 * spinning, is hidden by scaling it to zero, waits and then restarts. The first grows from 0.3 to
 * 0.8 and waits 1.5 s; the second grows from 0.2 to 0.4 and waits 1 s.
 */
using UnityEngine;

[System.Serializable]
public class CoinShare : MonoBehaviour
{
	private GameObject					kiranSprite = null;
	private GameObject					kiranSprite2 = null;
	private float						timer = 0;
	private bool						kiranOn = false;
	private bool						waitOn = false;
	private float						timer2 = 0;
	private bool						kiranOn2 = false;
	private bool						waitOn2 = false;
	
	public virtual void Awake()
	{
		kiranSprite = transform.FindChild("kiran").gameObject;
		kiranSprite2 = transform.FindChild("kiran2").gameObject;
		
		timer = 0;
		kiranOn = true;
		waitOn = false;
		timer2 = 0;
		kiranOn2 = true;
		waitOn2 = false;
	}
	
	
	public virtual void Update()
	{
	
		if(kiranOn){
			timer += Time.deltaTime*4;
			kiranSprite.transform.localScale = Vector3.Lerp(new Vector3(0.3f, 0.3f, 0.3f), new Vector3(0.8f, 0.8f, 0.8f), timer);
			// 30 times 12 gives 360 degrees of rotation per second.
			kiranSprite.transform.Rotate(0,0,30*(Time.deltaTime*12));
			
			if(timer > 1){
				// Scale zero hides the sparkle during the wait without deactivating it.
				kiranSprite.transform.localScale = new Vector3(0,0,0);
				kiranOn = false;
				timer = 0;
				waitOn = true;
			}
		}
		
		if(waitOn){
			timer += Time.deltaTime;
			if(timer > 1.5f){
				
				waitOn = false;
				timer = 0;
				kiranOn = true;
				
			}
		}
		
		
		if(kiranOn2){
			timer2 += Time.deltaTime*4;
			kiranSprite2.transform.localScale = Vector3.Lerp(new Vector3(0.2f, 0.2f, 0.2f), new Vector3(0.4f, 0.4f, 0.4f), timer2);
			kiranSprite2.transform.Rotate(0,0,30*(Time.deltaTime*12));
			
			if(timer2 > 1){
				kiranSprite2.transform.localScale = new Vector3(0,0,0);
				kiranOn2 = false;
				timer2 = 0;
				waitOn2 = true;
			}
		}
		
		if(waitOn2){
			timer2 += Time.deltaTime;
			if(timer2 > 1){
				
				waitOn2 = false;
				timer2 = 0;
				kiranOn2 = true;
				
			}
		}
	}
}
