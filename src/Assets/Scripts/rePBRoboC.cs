/*
 * Colors the robot body black or white from StaticVar.roboInfo[5] and drives its idle animation
 * from real time.
 */
using System;
using UnityEngine;

[Serializable]
public class rePBRoboC : MonoBehaviour
{
	public rePBRoboC()
	{
	}

	public virtual void Awake()
	{
		// A value of 0 gives a black body; any other value gives white.
		if (StaticVar.roboInfo[5] == 0)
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
	}

	public virtual void Update()
	{
		AnimationState idleState = ((Animation)gameObject.GetComponent(typeof(Animation)))["idle"];
		// The clip position is real time since startup, wrapped by the clip length: 7.5 seconds
		// with a 2-second clip gives 1.5.
		idleState.time = Time.realtimeSinceStartup % idleState.length;
	}

	public virtual void Main()
	{
	}
}
