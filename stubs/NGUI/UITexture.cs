// A small working replacement for NGUI (the Unity UI library), which is not here: a widget that
// shows a whole texture. It keeps the texture; nothing is drawn.
using UnityEngine;

public class UITexture : UIWidget
{
	Texture mTexture;

	public Texture mainTexture { get => mTexture; set => mTexture = value; }
}
