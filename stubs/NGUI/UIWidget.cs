// A small working replacement for NGUI (the Unity UI library), which is not here: the base of the
// drawn widgets. It keeps what the scripts set and read back: colour (alpha in colour.a), depth and
// size; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	Color mColor = Color.white;
	int mDepth;
	int mWidth = 100;
	int mHeight = 100;

	public Color color { get => mColor; set => mColor = value; }
	public int depth { get => mDepth; set => mDepth = value; }
	/// <summary>Width in pixels; as in NGUI, never below 2.</summary>
	public int width { get => mWidth; set => mWidth = value < 2 ? 2 : value; }
	/// <summary>Height in pixels; as in NGUI, never below 2.</summary>
	public int height { get => mHeight; set => mHeight = value < 2 ? 2 : value; }
}
