/*
 * Colors only the Body child black or white from StaticVar.roboInfo[12] on Awake, then keeps the
 * idle clip cycling on unscaled real time.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
[Serializable]
public class PBRoboBmiddle : MonoBehaviour
{
	private Animation anim;

	public virtual void Awake()
	{
		// An exact zero selects black and everything else white. The material is this renderer's
		// own instance.
		if (StaticVar.roboInfo[12] == 0)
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
		((Animation)gameObject.GetComponent(typeof(Animation))).Play("idle");
		anim = GetComponent<Animation>();
	}

	public virtual void Update()
	{
		foreach (AnimationState animationState in anim)
		{
			// Example: 8.0 s over a 3.0 s clip gives 2.0 s.
			animationState.time = Time.realtimeSinceStartup % animationState.length;
		}
	}

	public virtual void Main()
	{
	}
}
