/*
 * Every frame, sets this object's Camera aspect to aspect.x / aspect.y, for example 9 / 16 =
 * 0.5625.
 */
using UnityEngine;
using System;

// カメラのアスペクト比を固定する（TitleController・StageController・PlayModeControllerが9:16を設定）
[Serializable]
public class AspectCamera : MonoBehaviour
{
	public Vector2 aspect = new Vector2(9, 16);		// 画面の横：縦

	public virtual void Update()
	{
		Camera cam = (Camera)GetComponent(typeof(Camera));
		if (cam != null) cam.aspect = aspect.x / aspect.y;
	}
}
