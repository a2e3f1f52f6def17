// A small working replacement for NGUI (the Unity UI library), which is not here: fades a widget
// (the alpha of its colour) from "from" to "to" over the duration (see UITweener). As in NGUI the
// widget is the one on the object, else the first one below it.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIWidget widget
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w == null) w = GetComponentInChildren<UIWidget>();
			return w;
		}
	}

	float alpha
	{
		get { UIWidget w = widget; return w == null ? 1f : w.color.a; }
		set { UIWidget w = widget; if (w == null) return; Color c = w.color; c.a = value; w.color = c; }
	}

	internal override void Sample(float factor) => alpha = from * (1f - factor) + to * factor;

	/// <summary>Fades the widget from its alpha now to the alpha over the duration.</summary>
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.alpha;
		comp.to = alpha;
		comp.EndBegin();
		return comp;
	}
}
