/*
 * Only while playStatus is "Play", asks StageController to show the world screen through
 * DispWorld.
 */
using UnityEngine;

[System.Serializable]
public class ReturnWorldButton : MonoBehaviour {
	// Trigger処理
	public virtual void OnReturnWorldButton() {
		if (StaticVar.playStatus == "Play") {
			GameObject.Find ("StageController").SendMessage("DispWorld", SendMessageOptions.DontRequireReceiver);
		}
	}
}
