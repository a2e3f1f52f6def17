/*
 * Forwards each title-screen button press to the TitleController object as a SendMessage call with
 * the same method name, so the controller does the actual work. No state is kept here.
 * DontRequireReceiver lets a missing handler be skipped silently, but GameObject.Find still needs
 * an object with that name in the scene.
 */
using UnityEngine;

public class TitleButton : MonoBehaviour {

	public void OnStartButton() {
		GameObject.Find("TitleController").gameObject.SendMessage("OnStartButton",SendMessageOptions.DontRequireReceiver);	// Message Sand スタートボタンに移動
	}
	public void OnNewGameButton() {
		GameObject.Find("TitleController").gameObject.SendMessage("OnNewGameButton",SendMessageOptions.DontRequireReceiver);	// Message Sand 新規スタートボタンに移動
	}
	public void OnInheritingButton() {
		GameObject.Find("TitleController").gameObject.SendMessage("OnInheritingButton",SendMessageOptions.DontRequireReceiver);	// Message Sand データ引継ぎボタンに移動
	}
	public void OnDebugButton() {
		GameObject.Find("TitleController").gameObject.SendMessage("OnDebugButton",SendMessageOptions.DontRequireReceiver);	// Message Sand デバッグスタートボタンに移動
	}
	public void OnDebug2Button() {
		GameObject.Find("TitleController").gameObject.SendMessage("OnDebug2Button",SendMessageOptions.DontRequireReceiver);	// Message Sand RESETボタンに移動
	}
	public void OnResetButton() {
		GameObject.Find("TitleController").gameObject.SendMessage("OnResetButton",SendMessageOptions.DontRequireReceiver);	// Message Send RESETボタンに移動
	}
}
