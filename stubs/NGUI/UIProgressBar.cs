// A small working replacement for NGUI (the Unity UI library), which is not here: a bar that shows
// how far something has got. It keeps its value; nothing is drawn.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	float mValue = 1f;

	/// <summary>From 0 (empty) to 1 (full); as in NGUI, a value outside is clamped.</summary>
	public float value { get => mValue; set => mValue = Mathf.Clamp01(value); }
}
