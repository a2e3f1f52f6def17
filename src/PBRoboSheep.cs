/*
 * Recolours twelve named child parts of this object once, in Awake, setting each material's _Color
 * to black when entry 9 of StaticVar.roboInfo is zero and to white otherwise. Nothing runs
 * afterwards: there is no Update and Main is empty, so the colour stays as set unless other code
 * changes it. Reading .material gives each renderer its own material instance, so the tint does
 * not spread to other objects sharing that material.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PBRoboSheep : MonoBehaviour
{
	/// <summary>
	/// Awake runs before this object's Start, so the colour is in place before it is first drawn.
	/// </summary>
	public virtual void Awake()
	{
		// Both branches touch the same twelve parts in the same order; a part missing under this
		// transform makes Find return null and the chained call throws, leaving the later parts
		// untinted.
		if (StaticVar.roboInfo[9] == 0)
		{
			((Renderer)transform.Find("Eye").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Head").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Leg").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Horn").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("LeftHorn").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("RightHorn").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Mofu1").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Mofu2").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Mofu3").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Mofu4").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Mofu5").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
			((Renderer)transform.Find("Mofu6").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.black);
		}
		else
		{
			((Renderer)transform.Find("Eye").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Head").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Leg").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Horn").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("LeftHorn").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("RightHorn").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Mofu1").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Mofu2").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Mofu3").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Mofu4").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Mofu5").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
			((Renderer)transform.Find("Mofu6").gameObject.GetComponent(typeof(Renderer))).material.SetColor("_Color", Color.white);
		}
	}

	/// <summary>
	/// Has no body.
	/// </summary>
	public virtual void Main()
	{
	}
}
