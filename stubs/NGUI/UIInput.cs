// A small working replacement for NGUI (the Unity UI library), which is not here: a text field.
// What is typed goes into its label (the UILabel on it or below it), and the scripts read the typed
// text from that label. While nothing is typed the label shows the default text, as in NGUI.

public class UIInput : UnityEngine.MonoBehaviour
{
	string mDefaultText = "";

	/// <summary>NGUI's input names its label in the editor; here it is the first UILabel on it or below it
	/// (on an art placeholder: its child "Label", as the game's input prefabs have).</summary>
	UILabel label
	{
		get
		{
			UILabel l = gameObject.GetComponentInChildren<UILabel>();
			if (l == null && gameObject.blankOnDemand) l = transform.Find("Label").GetComponent<UILabel>();
			return l;
		}
	}

	/// <summary>The text shown while nothing is typed: the label shows it unless it holds typed text.</summary>
	public string defaultText
	{
		get => mDefaultText;
		set
		{
			string old = mDefaultText;
			mDefaultText = value ?? "";
			UILabel l = label;
			if (l != null && (l.text.Length == 0 || l.text == old)) l.text = mDefaultText;
		}
	}
}
