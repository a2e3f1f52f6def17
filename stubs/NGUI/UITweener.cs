// A small working replacement for NGUI (the Unity UI library), which is not here: what the tweens
// (TweenPosition, TweenScale, TweenAlpha) share. A tween moves its value from "from" to "to" over
// its duration, one step each frame, and then turns itself off, as NGUI's tweens of style Once do.
// As in NGUI (ignoreTimeScale), it runs on real time: a pause by Time.timeScale = 0 does not stop it.
using UnityEngine;
using UnityEngine.Hosting;

public abstract class UITweener : MonoBehaviour
{
	/// <summary>Seconds from "from" to "to".</summary>
	public float duration = 1f;

	// Not kept by Instantiate, as Unity copies only what NGUI serializes.
	float mFactor;
	float mDirection = 1f;

	internal override void ResetState()
	{
		base.ResetState();
		mFactor = 0f;
		mDirection = 1f;
	}

	/// <summary>Puts the value at this point (0 is "from", 1 is "to").</summary>
	internal abstract void Sample(float factor);

	float amountPerDelta => duration > 0f ? mDirection / duration : 1000f * mDirection;

	// NGUI's tweens take their first step in Start, so the value is set in the frame they begin.
	void Start() => Update();

	void Update()
	{
		float delta = Engine.frameTime;
		mFactor += amountPerDelta * delta;
		if (duration == 0f || mFactor > 1f || mFactor < 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor);
			if (duration == 0f || (mFactor == 1f && mDirection > 0f) || (mFactor == 0f && mDirection < 0f)) enabled = false;
		}
		else Sample(mFactor);
	}

	/// <summary>Plays on from where it is, forward or back (what UIPlayTween does).</summary>
	internal void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
		Update();
	}

	/// <summary>The start of every Begin: the tween on the object (added if it has none), from the
	/// beginning, over the duration, turned on.</summary>
	internal static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mDirection = 1f;
		comp.enabled = true;
		return comp;
	}

	/// <summary>The end of every Begin: a tween of no duration is at its end at once.</summary>
	internal void EndBegin()
	{
		if (duration > 0f) return;
		Sample(1f);
		enabled = false;
	}
}
