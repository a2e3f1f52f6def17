/*
 * Opens the shop from the stage-select coin button in the Play or Menu state, only when payments
 * are possible, the same way the top coin does.
 */
using UnityEngine;

public class TopInfoStageSelectCoin : MonoBehaviour
{
	public virtual void OnCoinButton()
	{
		if (StaticVar.playStatus == "Play" || StaticVar.playStatus == "Menu")
		{
			if (StaticVar.canMakePayments)
			{
				GameObject.Find("MenuButtonWidget").SendMessage("OnMenuButton", SendMessageOptions.DontRequireReceiver);
				StaticVar.shopDirectOn = true;
				StaticVar.playStatus = "Shop";
				GameObject.Find("MessageController").gameObject.SendMessage("DispShop", 2, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
