/// <summary>
/// When the status is "Menu", switches it to "CatapaltMenu" and has MessageController run
/// DispCatapaltBoard, tolerating no receiver.
/// </summary>
[System.Serializable]
public class MenuCatapaltButton : UnityEngine.MonoBehaviour
{
	public virtual void OnMenuCatapaltButton()
	{
		if (StaticVar.playStatus == "Menu")
		{
			StaticVar.playStatus = "CatapaltMenu";
			UnityEngine.GameObject.Find("MessageController").SendMessage("DispCatapaltBoard", UnityEngine.SendMessageOptions.DontRequireReceiver);
		}
	}
}
