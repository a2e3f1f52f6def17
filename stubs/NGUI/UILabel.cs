// A small working replacement for NGUI (the Unity UI library), which is not here: a text widget.
// It keeps its text (as given, colour codes such as "[FF0000]" included) and the colour of its
// outline or shadow; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	string mText = "";
	Color mEffectColor = Color.black;

	/// <summary>The text shown; null is kept as "", as NGUI does.</summary>
	public string text { get => mText; set => mText = value ?? ""; }
	public Color effectColor { get => mEffectColor; set => mEffectColor = value; }
}
