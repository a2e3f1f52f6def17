/*
 * Tints the Body child black when entry 21 of StaticVar.roboInfo is zero and white otherwise, then
 * plays the panic clip, and each Update sets every clip's time to real seconds since startup
 * modulo the clip length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PBRoboTanuki : MonoBehaviour
{
	private Animation anim;

	public virtual void Awake()
	{
		if (StaticVar.roboInfo[21] == 0)
		{
			((Renderer)transform.Find("Body").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
		}
		else
		{
			((Renderer)transform.Find("Body").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
		}
	}

	public virtual void Start()
	{
		((Animation)gameObject.GetComponent(typeof(Animation))).Play("panic");
		anim = GetComponent<Animation>();
	}

	public virtual void Update()
	{
		foreach (AnimationState animationState in anim)
		{
			animationState.time = Time.realtimeSinceStartup % animationState.length;
		}
	}

	public virtual void Main()
	{
	}
}
