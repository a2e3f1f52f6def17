/*
 * Uses StaticVar.roboInfo[11] to paint five child parts black or white as the object wakes, then
 * keeps its idle animation cycling against unscaled real time. Awake runs before Start, so the
 * colors are set before the clip begins.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
[Serializable]
public class PBRoboBtop : MonoBehaviour
{
	/// <summary>
	/// Filled by Start and enumerated by Update each frame.
	/// </summary>
	private Animation anim;

	public virtual void Awake()
	{
		// A value of zero gives black and any other value gives white. Each SetColor acts on a
		// per-renderer material instance, not on the shared asset.
		if (StaticVar.roboInfo[11] == 0)
		{
			((Renderer)transform.Find("Arm").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Body").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Ear").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Eye").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Leg").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
		}
		else
		{
			((Renderer)transform.Find("Arm").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Body").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Ear").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Eye").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Leg").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
		}
	}

	public virtual void Start()
	{
		((Animation)gameObject.GetComponent(typeof(Animation))).Play("idle");
		anim = GetComponent<Animation>();
	}

	public virtual void Update()
	{
		// The time assignment replaces whatever Play advanced, so the clip's position depends only
		// on the real-time clock.
		foreach (AnimationState animationState in anim)
		{
			// Example: at 12.0 s with a 2.5 s clip the state is set to 2.0 s.
			animationState.time = Time.realtimeSinceStartup % animationState.length;
		}
	}

	public virtual void Main()
	{
	}
}
