/*
 * The coroutines move alpha linearly between 0 and 1 over fadeTime seconds; they only store the
 * value.
 */
using UnityEngine;
using System;
using System.Collections;

// メインカメラの暗転（FadeOut）と明転（FadeIn）
// FadeInが終わるとGameControllerのFadeInEndProcを呼び出す
[Serializable]
public class CameraFade : MonoBehaviour
{
	public float fadeTime = 0.5f;		// 暗転・明転の時間
	public float alpha = 0f;			// 暗幕の濃さ（1=真っ暗）

	public virtual IEnumerator FadeOut()
	{
		for (float t = 0; t < fadeTime; t += Time.deltaTime)
		{
			alpha = t / fadeTime;
			yield return null;
		}
		// Set exactly here because the last loop step stops short of fadeTime.
		alpha = 1f;
	}

	public virtual IEnumerator FadeIn()
	{
		for (float t = 0; t < fadeTime; t += Time.deltaTime)
		{
			alpha = 1f - t / fadeTime;
			yield return null;
		}
		alpha = 0f;
		// Needs an object named GameController; DontRequireReceiver lets that object lack
		// FadeInEndProc.
		GameObject.Find("GameController").SendMessage("FadeInEndProc", SendMessageOptions.DontRequireReceiver);
	}
}
