// A small working replacement for NGUI (the Unity UI library), which is not here: a widget that
// shows one sprite of an atlas, by name. It keeps the name; nothing is drawn.

public class UISprite : UIWidget
{
	string mSpriteName = "";

	public string spriteName { get => mSpriteName; set => mSpriteName = value ?? ""; }
}
