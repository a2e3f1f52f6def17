// A small working replacement for NGUI (the Unity UI library), which is not here: plays tweens when
// its object is clicked. Set up as NGUI's default: on the message OnClick, while it is enabled, the
// tweens on its own object play forward from where they are.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	// Unity's SendMessage reaches a disabled behaviour too: NGUI checks enabled itself.
	void OnClick()
	{
		if (!enabled) return;
		foreach (Component c in GetComponents(typeof(UITweener))) ((UITweener)c).Play(true);
	}
}
