/*
 * Tints three child models black or white once at load, depending on entry 20 of
 * StaticVar.roboInfo, then loops their animations on real time. Awake finds the children RoboMogu1
 * to RoboMogu3 and recolours their parts, Start plays each one's idle clip and caches its
 * Animation, and every Update sets each clip's time from the real-time clock. Update handles the
 * first model itself and the other two through Main. The cached fields are only filled in Start,
 * so Update relies on Unity calling Start before the first Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PBRoboMogu : MonoBehaviour
{
	/// <summary>
	/// Child objects found by name in Awake; if a child is missing, Find returns null and the
	/// chained .gameObject access throws.
	/// </summary>
	private GameObject mogu1;
	private GameObject mogu2;

	private GameObject mogu3;

	private Animation anim1;

	private Animation anim2;

	private Animation anim3;

	public virtual void Awake()
	{
		mogu1 = transform.Find("RoboMogu1").gameObject;
		mogu2 = transform.Find("RoboMogu2").gameObject;
		mogu3 = transform.Find("RoboMogu3").gameObject;
		// A zero entry gives black on every tinted part and any other value gives white; only
		// RoboMogu1 has an angelRing part tinted. Reading .material gives each renderer its own
		// material instance, so the tint stays on these parts.
		if (StaticVar.roboInfo[20] == 0)
		{
			((Renderer)transform.Find("RoboMogu1/Body").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("RoboMogu1/Hand").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("RoboMogu1/Leg").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("RoboMogu1/angelRing").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("RoboMogu2/Body").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("RoboMogu2/Hand").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("RoboMogu2/Leg").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("RoboMogu3/Body").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("RoboMogu3/Hand").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("RoboMogu3/Leg").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
		}
		else
		{
			((Renderer)transform.Find("RoboMogu1/Body").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("RoboMogu1/Hand").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("RoboMogu1/Leg").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("RoboMogu1/angelRing").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("RoboMogu2/Body").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("RoboMogu2/Hand").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("RoboMogu2/Leg").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("RoboMogu3/Body").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("RoboMogu3/Hand").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("RoboMogu3/Leg").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
		}
	}

	public virtual void Start()
	{
		((Animation)mogu1.gameObject.GetComponent(typeof(Animation))).Play("idle");
		((Animation)mogu2.gameObject.GetComponent(typeof(Animation))).Play("idle");
		((Animation)mogu3.gameObject.GetComponent(typeof(Animation))).Play("idle");
		// Cached after Play so Update and Main reach the same Animation components without looking
		// them up every frame.
		anim1 = mogu1.gameObject.GetComponent<Animation>();
		anim2 = mogu2.gameObject.GetComponent<Animation>();
		anim3 = mogu3.gameObject.GetComponent<Animation>();
	}

	public virtual void Update()
	{
		foreach (AnimationState animationState in anim1)
		{
			// Wrapping real time into one clip length keeps the pose cycling with the wall clock,
			// unaffected by Time.timeScale; for a 2-second clip at 5.5 seconds since startup the
			// time becomes 1.5.
			animationState.time = Time.realtimeSinceStartup % animationState.length;
		}
		// Main holds the same loop for the second and third models, so without this call only the
		// first model's clips would be set this way.
		Main();
	}

	public virtual void Main()
	{
		foreach (AnimationState animationState in anim2)
		{
			animationState.time = Time.realtimeSinceStartup % animationState.length;
		}
		foreach (AnimationState animationState in anim3)
		{
			animationState.time = Time.realtimeSinceStartup % animationState.length;
		}
	}
}
