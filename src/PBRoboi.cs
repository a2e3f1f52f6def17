/*
 * Colours five named child parts black or white from entry 6 of StaticVar.roboInfo in Awake, then
 * in Start plays the idle clip and caches the Animation that Update drives. Each frame every clip
 * state's time is set to real seconds since startup modulo its length, so the loop follows the
 * wall clock rather than game time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PBRoboi : MonoBehaviour
{
	private Animation anim;

	public virtual void Awake()
	{
		// Zero picks black and any other value white; the same five parts are set in both
		// branches.
		if (StaticVar.roboInfo[6] == 0)
		{
			((Renderer)transform.Find("Body").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Eye").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Eyebrow").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Mouth").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Mustache").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
		}
		else
		{
			((Renderer)transform.Find("Body").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Eye").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Eyebrow").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Mouth").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Mustache").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
		}
	}

	public virtual void Start()
	{
		((Animation)gameObject.GetComponent(typeof(Animation))).Play("idle");
		anim = GetComponent<Animation>();
	}

	public virtual void Update()
	{
		// Iterates every state on the component, not only idle, so each clip present gets the same
		// wrapped time.
		foreach (AnimationState animationState in anim)
		{
			animationState.time = Time.realtimeSinceStartup % animationState.length;
		}
	}

	public virtual void Main()
	{
	}
}
