/// <summary>
/// Handles the top-bar buttons on the stage screen. Energy and charge presses are forwarded to
/// StageController only while the status is "Play" or "Menu". The two plus buttons open the shop
/// through MessageController, with argument 1 or 2.
/// </summary>
[System.Serializable]
public class StageSelectSceneButton: UnityEngine.MonoBehaviour
{
	private UnityEngine.GameObject stageController;
	
	private MessageController messageController;
	
	private BGMController bgmController;
	
	public virtual void Awake()
	{
		stageController = UnityEngine.GameObject.Find("StageController");
		messageController = ((MessageController)(UnityEngine.GameObject.Find("MessageController").GetComponent(typeof(MessageController))));
		bgmController = ((BGMController)(UnityEngine.GameObject.Find("BGMController").GetComponent(typeof(BGMController))));
	}
	
	public virtual void OnAngelEnergyPlus()
	{
		if (StaticVar.playStatus == "Play" || StaticVar.playStatus == "Menu")
		{
			stageController.SendMessage("OnAngelEnergyPlus", UnityEngine.SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void OnAngelBoxPlus()
	{
		// If the shop is already open, it is rebuilt with argument 1 and the status stays "Shop".
		if (StaticVar.playStatus == "Shop")
		{
			messageController.DeleteShop();
			messageController.DispShop(1);
		}
		else if (StaticVar.playStatus == "Play" || StaticVar.playStatus == "Menu")
		{
			// The current status is stored in oldPlayStatus before switching to "Shop".
			StaticVar.oldPlayStatus = StaticVar.playStatus;
			StaticVar.playStatus = "Shop";
			messageController.DispShop(1);
		}
	}
	
	public virtual void OnCoinPlus()
	{
		// Unlike OnAngelBoxPlus, this branch puts oldPlayStatus back before rebuilding the shop
		// with argument 2, so the status leaves "Shop" here.
		if (StaticVar.playStatus == "Shop")
		{
			StaticVar.playStatus = StaticVar.oldPlayStatus;
			messageController.DeleteShop();
			messageController.DispShop(2);
		}
		else if (StaticVar.playStatus == "Play" || StaticVar.playStatus == "Menu")
		{
			StaticVar.oldPlayStatus = StaticVar.playStatus;
			StaticVar.playStatus = "Shop";
			messageController.DispShop(2);
		}
	}
	
	public virtual void OnChargeButton()
	{
		if (StaticVar.playStatus == "Play" || StaticVar.playStatus == "Menu")
		{
			stageController.SendMessage("OnChargeButton", UnityEngine.SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void Main()
	{
	}
}
