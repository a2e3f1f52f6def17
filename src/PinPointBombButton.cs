/*
 * Tints its BG1 sprite green at start when StaticVar.useItemPinPointBomb is set, and on press,
 * only while StaticVar.playStatus is "Play", asks the GameController's PlayModeController to
 * release a pin-point bomb.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PinPointBombButton : MonoBehaviour
{
	private PlayModeController playController;

	private UISprite pinPointBombBG1;

	public virtual void Awake()
	{
		pinPointBombBG1 = (UISprite)transform.FindChild("BG1").GetComponent("UISprite");
	}

	public virtual void Start()
	{
		if (StaticVar.useItemPinPointBomb)
		{
			((UIWidget)pinPointBombBG1).color = new Color32((byte)0, (byte)255, (byte)97, (byte)255);
		}
	}

	public virtual void OnPinPointBombButton()
	{
		if (StaticVar.playStatus == "Play")
		{
			playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
			playController.ReleasePinPointBomb();
		}
	}

	public virtual void Main()
	{
	}
}
