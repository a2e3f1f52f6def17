/*
 * Animates the top coin display and opens the shop from its button. StartScaleUpAnime arms a
 * grow-then-shrink scale pulse, and Update drives that pulse each frame.
 */
using UnityEngine;

public class TopInfoCoin : MonoBehaviour
{
	private bool animeOn;
	private bool scaleUpOn;
	private bool scaleDownOn;
	private float timer = 0;

	public virtual void Awake()
	{
	}
	
	public virtual void Update()
	{	
		if (animeOn)//トップのコインにポイントが追加された時
		{
			// The timer rises 2.6 per second, so each phase takes about 1/2.6 ≈ 0.38 s before the
			// timer reaches 1.
			timer += Time.deltaTime * 2.6f;
			if (scaleUpOn)
			{
				transform.localScale = Vector3.Lerp(new Vector3(1, 1, 1), new Vector3(1.5f, 1.5f, 1.5f), timer);
				if (timer >= 1){
					scaleUpOn = false;
					timer = 0;
					// The shrink phase starts in this same frame with the timer at 0, so the scale
					// holds at 1.5, where growth ended.
					scaleDownOn = true;
				}
			}
			
			if (scaleDownOn)
			{
				transform.localScale = Vector3.Lerp(new Vector3(1.5f, 1.5f, 1.5f), new Vector3(1, 1, 1), timer);
				if (timer >= 1){
					scaleDownOn = false;
					transform.localScale = new Vector3(1, 1, 1);
					animeOn = true;
				}
			}
		}
	}

	public virtual void StartScaleUpAnime()
	{
		// Resetting all the flags and the timer restarts the pulse from scale 1, even if a pulse
		// is already running.
		timer = 0;
		scaleUpOn = true;
		scaleDownOn = false;
		animeOn = true;
	}

	public virtual void OnCoinButton()
	{
		if (StaticVar.playStatus == "Play" || StaticVar.playStatus == "Menu")
		{
			if (StaticVar.canMakePayments)
			{
				// The menu widget is notified first, then the status becomes Shop, and the shop is
				// shown with argument 2.
				GameObject.Find("MenuButtonWidget").SendMessage("OnMenuButton", SendMessageOptions.DontRequireReceiver);
				StaticVar.shopDirectOn = true;
				StaticVar.playStatus = "Shop";
				GameObject.Find("MessageController").gameObject.SendMessage("DispShop", 2, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
