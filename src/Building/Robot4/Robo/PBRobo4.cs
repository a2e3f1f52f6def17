/*
 * Reads StaticVar.roboInfo[14] on Awake to tint seven child parts of a robot model black or white,
 * then plays the idle clip in Start. Update keeps every animation state locked to real time, so
 * the motion goes on when Time.timeScale is zero. Start must have cached the Animation component
 * before Update can read it.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
[Serializable]
public class PBRobo4 : MonoBehaviour
{
	/// <summary>
	/// Cached in Start and read in Update; Update would fail on null if Start had not run.
	/// </summary>
	private Animation anim;

	public virtual void Awake()
	{
		// Exactly zero selects black and every other value selects white. Find searches only
		// direct children by exact name, so each of the seven entries, including the one named
		// Robo3, must exist directly under this transform with a Renderer.
		if (StaticVar.roboInfo[14] == 0)
		{
			((Renderer)transform.Find("Core").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Finger").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Leg").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("LowArm").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Robo3").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Shoulder").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("UpArm").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
		}
		else
		{
			((Renderer)transform.Find("Core").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Finger").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Leg").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("LowArm").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Robo3").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Shoulder").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("UpArm").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
		}
	}

	public virtual void Start()
	{
		((Animation)gameObject.GetComponent(typeof(Animation))).Play("idle");
		// Cached after Play; both calls need an Animation component on this object.
		anim = GetComponent<Animation>();
	}

	public virtual void Update()
	{
		foreach (AnimationState animationState in anim)
		{
			// Realtime modulo length restarts the clip each cycle: 9.0 s on a 4.0 s clip gives 1.0
			// s.
			animationState.time = Time.realtimeSinceStartup % animationState.length;
		}
	}

	public virtual void Main()
	{
	}
}
