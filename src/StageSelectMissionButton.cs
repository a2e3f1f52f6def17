/// <summary>
/// Keeps this object's collider enabled only while the status is "Play", so the button can be
/// clicked only then. Its two click handlers forward to StageController by message, and the message
/// is ignored if nothing handles it.
/// </summary>
[System.Serializable]
public class StageSelectMissionButton: UnityEngine.MonoBehaviour
{
	public virtual void Update()
	{
		if (StaticVar.playStatus == "Play")
		{
			// The collider is written only when it disagrees with the status, so the enabled flag
			// is not set again every frame.
			if (!((UnityEngine.Collider)this.gameObject.GetComponent(typeof(UnityEngine.Collider))).enabled)
			{
				((UnityEngine.Collider)this.gameObject.GetComponent(typeof(UnityEngine.Collider))).enabled = true;
			}
		}
		else if (((UnityEngine.Collider)this.gameObject.GetComponent(typeof(UnityEngine.Collider))).enabled)
		{
			((UnityEngine.Collider)this.gameObject.GetComponent(typeof(UnityEngine.Collider))).enabled = false;
		}
	}
	
	public virtual void OnMissionButton()
	{
		UnityEngine.GameObject.Find("StageController").SendMessage("OnMissionBombButton", UnityEngine.SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void OnLastBossButton()
	{
		UnityEngine.GameObject.Find("StageController").SendMessage("OnLastBossButton", UnityEngine.SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Main()
	{
	}
}
