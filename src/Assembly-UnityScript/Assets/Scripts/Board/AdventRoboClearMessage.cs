/// <summary>
/// Adventロボート最終面クリア Message Class
/// </summary>
using UnityEngine;
[System.Serializable]
public class AdventRoboClearMessage : MonoBehaviour
{
	private GameObject[] coinObject;
	private MessageController messageController;

	public void Awake () {
		// Resolves the MessageController by its scene object name once, so that OnCloseButton can
		// call it later.
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));
	}

	public void OnMovieButton()
	{
		this.coinObject = GameObject.FindGameObjectsWithTag("Coin");

		// The movie request is sent only when no object tagged "Coin" is in the scene; otherwise
		// the tap does nothing.
		if ((( System.Array ) this.coinObject).Length == 0 ) {
			GameObject.Find("ApplicationController").gameObject.SendMessage("ShowMovieProc",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void OnCloseButton()
	{
		// The close button acts only while playStatus is "AdventClear"; in any other status the
		// board stays open.
		if (StaticVar.playStatus == "AdventClear" ) {
			this.messageController.ClearAdventRoboProc();
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public void PaidCoinProc()
	{
		// Removes the board without notifying MessageController.
		UnityEngine.Object.Destroy(this.gameObject);
	}
	public void Main(){
	}

}
