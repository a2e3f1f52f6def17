/*
 * Shows a ten-segment power bar for the shared StaticVar.initialVelocity by switching the Renderer
 * of ten child objects on or off. Awake looks up the children once. SetPower lights each segment
 * whose threshold the velocity passes. Update blanks all ten on any frame where the velocity is
 * exactly zero, so segments are turned on only through SetPower.
 */
using System;
using UnityEngine;
using Boo.Lang;

[System.Serializable]

public class PowerMeter : MonoBehaviour
{
  /// <summary>
  /// Segments in rising threshold order, power1 lowest and power10 highest; set once in Awake,
  /// after which only their Renderer is changed.
  /// </summary>
  private GameObject power1;
  private GameObject power2;
  private GameObject power3;
  private GameObject power4;
  private GameObject power5;
  private GameObject power6;
  private GameObject power7;
  private GameObject power8;
  private GameObject power9;
  private GameObject power10;

  // Use this for initialization
  virtual public void Awake()
  {
    // Find returns null for a missing name, and reading gameObject from null throws, so Awake
    // needs all ten children, PowerMeter1 to PowerMeter10, directly under this transform.
    power1 = transform.Find("PowerMeter1").gameObject;
    power2 = transform.Find("PowerMeter2").gameObject;
    power3 = transform.Find("PowerMeter3").gameObject;
    power4 = transform.Find("PowerMeter4").gameObject;
    power5 = transform.Find("PowerMeter5").gameObject;
    power6 = transform.Find("PowerMeter6").gameObject;
    power7 = transform.Find("PowerMeter7").gameObject;
    power8 = transform.Find("PowerMeter8").gameObject;
    power9 = transform.Find("PowerMeter9").gameObject;
    power10 = transform.Find("PowerMeter10").gameObject;
  }

  // Update is called once per frame
  virtual public void Update()
  {
    // This is an exact zero check: any nonzero velocity, however small, leaves the segments as
    // SetPower last set them.
    if (StaticVar.initialVelocity == 0)
    {
      ((Renderer)power1.GetComponent(typeof(Renderer))).enabled = false;
      ((Renderer)power2.GetComponent(typeof(Renderer))).enabled = false;
      ((Renderer)power3.GetComponent(typeof(Renderer))).enabled = false;
      ((Renderer)power4.GetComponent(typeof(Renderer))).enabled = false;
      ((Renderer)power5.GetComponent(typeof(Renderer))).enabled = false;
      ((Renderer)power6.GetComponent(typeof(Renderer))).enabled = false;
      ((Renderer)power7.GetComponent(typeof(Renderer))).enabled = false;
      ((Renderer)power8.GetComponent(typeof(Renderer))).enabled = false;
      ((Renderer)power9.GetComponent(typeof(Renderer))).enabled = false;
      ((Renderer)power10.GetComponent(typeof(Renderer))).enabled = false;
    }
  }

  /// <summary>
  /// Segment n lights when the velocity exceeds 3n, for n from 1 to 9; a velocity of 10 lights
  /// segments 1 to 3 and hides 4 to 10, while 0 hides all ten.
  /// </summary>
  virtual public void SetPower()
  {
    // The else branch writes false only when the renderer is currently on, so a segment that is
    // already hidden is left untouched.
    if (StaticVar.initialVelocity > 3)
    {
      ((Renderer)power1.GetComponent(typeof(Renderer))).enabled = true;
    }
    else if (((Renderer)power1.GetComponent(typeof(Renderer))).enabled)
    {
      ((Renderer)power1.GetComponent(typeof(Renderer))).enabled = false;
    }

    if (StaticVar.initialVelocity > 6)
    {
      ((Renderer)power2.GetComponent(typeof(Renderer))).enabled = true;
    }
    else if (((Renderer)power2.GetComponent(typeof(Renderer))).enabled)
    {
      ((Renderer)power2.GetComponent(typeof(Renderer))).enabled = false;
    }

    if (StaticVar.initialVelocity > 9)
    {
      ((Renderer)power3.GetComponent(typeof(Renderer))).enabled = true;
    }
    else if (((Renderer)power3.GetComponent(typeof(Renderer))).enabled)
    {
      ((Renderer)power3.GetComponent(typeof(Renderer))).enabled = false;
    }

    if (StaticVar.initialVelocity > 12)
    {
      ((Renderer)power4.GetComponent(typeof(Renderer))).enabled = true;
    }
    else if (((Renderer)power4.GetComponent(typeof(Renderer))).enabled)
    {
      ((Renderer)power4.GetComponent(typeof(Renderer))).enabled = false;
    }

    if (StaticVar.initialVelocity > 15)
    {
      ((Renderer)power5.GetComponent(typeof(Renderer))).enabled = true;
    }
    else if (((Renderer)power5.GetComponent(typeof(Renderer))).enabled)
    {
      ((Renderer)power5.GetComponent(typeof(Renderer))).enabled = false;
    }

    if (StaticVar.initialVelocity > 18)
    {
      ((Renderer)power6.GetComponent(typeof(Renderer))).enabled = true;
    }
    else if (((Renderer)power6.GetComponent(typeof(Renderer))).enabled)
    {
      ((Renderer)power6.GetComponent(typeof(Renderer))).enabled = false;
    }

    if (StaticVar.initialVelocity > 21)
    {
      ((Renderer)power7.GetComponent(typeof(Renderer))).enabled = true;
    }
    else if (((Renderer)power7.GetComponent(typeof(Renderer))).enabled)
    {
      ((Renderer)power7.GetComponent(typeof(Renderer))).enabled = false;
    }

    if (StaticVar.initialVelocity > 24)
    {
      ((Renderer)power8.GetComponent(typeof(Renderer))).enabled = true;
    }
    else if (((Renderer)power8.GetComponent(typeof(Renderer))).enabled)
    {
      ((Renderer)power8.GetComponent(typeof(Renderer))).enabled = false;
    }

    if (StaticVar.initialVelocity > 27)
    {
      ((Renderer)power9.GetComponent(typeof(Renderer))).enabled = true;
    }
    else if (((Renderer)power9.GetComponent(typeof(Renderer))).enabled)
    {
      ((Renderer)power9.GetComponent(typeof(Renderer))).enabled = false;
    }

    // The last segment uses >= rather than >, so a velocity of exactly 30 fills all ten segments,
    // whereas 29 lights only nine.
    if (StaticVar.initialVelocity >= 30)
    {
      ((Renderer)power10.GetComponent(typeof(Renderer))).enabled = true;
    }
    else if (((Renderer)power10.GetComponent(typeof(Renderer))).enabled)
    {
      ((Renderer)power10.GetComponent(typeof(Renderer))).enabled = false;
    }
  }
}
