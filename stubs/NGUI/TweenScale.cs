// A small working replacement for NGUI (the Unity UI library), which is not here: scales its object
// (local scale) from "from" to "to" over the duration (see UITweener).
using UnityEngine;

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	internal override void Sample(float factor) => transform.localScale = from * (1f - factor) + to * factor;

	/// <summary>Scales the object from its scale now to the scale over the duration.</summary>
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = comp.transform.localScale;
		comp.to = scale;
		comp.EndBegin();
		return comp;
	}
}
