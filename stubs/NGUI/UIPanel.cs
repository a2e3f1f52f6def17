// A small working replacement for NGUI (the Unity UI library), which is not here: the panel that
// holds widgets and clips a scrolled view. It keeps the offset of its clipping area.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	Vector2 mClipOffset;

	/// <summary>How far the clipped (scrolled) area is moved from where it was laid out.</summary>
	public Vector2 clipOffset { get => mClipOffset; set => mClipOffset = value; }
}
