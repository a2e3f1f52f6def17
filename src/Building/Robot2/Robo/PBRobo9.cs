/*
 * Sets four lowercase-named child renderers to black or white according to StaticVar.roboInfo[2],
 * starts the idle clip, and each frame pins every animation state's time to the real-time clock.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
[Serializable]
public class PBRobo9 : MonoBehaviour
{
	/// <summary>
	/// Null until Start assigns it; Update enumerates its states.
	/// </summary>
	private Animation anim;

	public virtual void Awake()
	{
		// The names here are lowercase and Find matches them exactly, so the child objects must
		// use the same case.
		if (StaticVar.roboInfo[2] == 0)
		{
			((Renderer)transform.Find("beak").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("body").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("head").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("wing").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
		}
		else
		{
			((Renderer)transform.Find("beak").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("body").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("head").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("wing").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
		}
	}

	public virtual void Start()
	{
		((Animation)gameObject.GetComponent(typeof(Animation))).Play("idle");
		anim = GetComponent<Animation>();
	}

	public virtual void Update()
	{
		// Every state is overwritten, not only idle, so any other clip on this component follows
		// the same real-time loop.
		foreach (AnimationState animationState in anim)
		{
			// Example: 5.0 s of real time with a 1.5 s clip gives 0.5 s, the third pass through
			// the clip.
			animationState.time = Time.realtimeSinceStartup % animationState.length;
		}
	}

	public virtual void Main()
	{
	}
}
