// A small working replacement for NGUI (the Unity UI library), which is not here: moves its object
// (local position) from "from" to "to" over the duration (see UITweener).
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	internal override void Sample(float factor) => transform.localPosition = from * (1f - factor) + to * factor;

	/// <summary>Moves the object from where it is to the position over the duration.</summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = comp.transform.localPosition;
		comp.to = pos;
		comp.EndBegin();
		return comp;
	}
}
