/// <summary>
/// Presents StaticVar.recOn as a toggle button: Awake paints the stored state, and OnRec flips it
/// while the menu is showing. Both paint each state the same way: off is a transparent background
/// with the "menu_icon_rec_x" icon at the origin, and on is a green background with "menu_icon_rec"
/// shifted two units right. Each toggle is written to PlayerPrefs under "RecOn".
/// </summary>
[System.Serializable]
public class MenuRecButton : UnityEngine.MonoBehaviour
{
	private UISprite recButtonBGBG;
	private UISprite recMark;
	private UnityEngine.GameObject recMarkObject;
	public virtual void Awake()
	{
		recButtonBGBG = (UISprite)this.transform.FindChild("BGBG").gameObject.GetComponent("UISprite");
		recMark = (UISprite)this.transform.FindChild("Sprite").gameObject.GetComponent("UISprite");
		recMarkObject = this.transform.FindChild("Sprite").gameObject;
		// Only zero means off; any other stored value paints the on state.
		if (StaticVar.recOn == 0)
		{
			recButtonBGBG.color = new UnityEngine.Color32((byte)255, (byte)255, (byte)255, (byte)0);
			recMark.spriteName = "menu_icon_rec_x";
			recMarkObject.transform.localPosition = new UnityEngine.Vector3((float)0, (float)0, (float)0);
		}
		else
		{
			recButtonBGBG.color = new UnityEngine.Color32((byte)30, (byte)184, (byte)101, (byte)255);
			recMark.spriteName = "menu_icon_rec";
			recMarkObject.transform.localPosition = new UnityEngine.Vector3((float)2, (float)0, (float)0);
		}
	}
	public virtual void OnRec()
	{
		// Taps in any other status change nothing.
		if (StaticVar.playStatus == "Menu")
		{
			if (StaticVar.recOn == 0)
			{
				StaticVar.recOn = 1;
				recButtonBGBG.color = new UnityEngine.Color32((byte)30, (byte)184, (byte)101, (byte)255);
				recMark.spriteName = "menu_icon_rec";
				recMarkObject.transform.localPosition = new UnityEngine.Vector3((float)2, (float)0, (float)0);
			}
			else
			{
				StaticVar.recOn = 0;
				recButtonBGBG.color = new UnityEngine.Color32((byte)255, (byte)255, (byte)255, (byte)0);
				recMark.spriteName = "menu_icon_rec_x";
				recMarkObject.transform.localPosition = new UnityEngine.Vector3((float)0, (float)0, (float)0);
			}
			// Save is called at once so the toggle survives quitting.
			UnityEngine.PlayerPrefs.SetInt("RecOn", StaticVar.recOn);
			UnityEngine.PlayerPrefs.Save();
		}
	}
}
