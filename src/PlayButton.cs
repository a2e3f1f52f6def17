/*
 * Does nothing: both Update and Main have empty bodies.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlayButton : MonoBehaviour
{
	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
