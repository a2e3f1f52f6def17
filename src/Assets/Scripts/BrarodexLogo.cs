/*
 * Scales the logo from 1x to 1.5x over one second once ScaleUpStart is called, holds it for three
 * seconds, then asks TitleController to run DispTitle.
 */
using System;
using UnityEngine;

[Serializable]
public class BrarodexLogo : MonoBehaviour
{
	private bool scaleUpOn;

	private bool waitOn;

	private float timer;

	public BrarodexLogo()
	{
	}

	public virtual void Awake()
	{
		scaleUpOn = false;
		waitOn = false;
	}

	public virtual void Update()
	{
		if (scaleUpOn)
		{
			// Timer runs from 0 to 1 in this phase, so Lerp maps it straight to a scale: a timer
			// of 0.5 gives 1.25.
			base.transform.localScale = Vector3.Lerp(new Vector3(1f, 1f, 1f), new Vector3(1.5f, 1.5f, 1.5f), timer);
			timer += Time.deltaTime;
			if (1f < timer)
			{
				scaleUpOn = false;
				waitOn = true;
				timer = 0f;
			}
		}
		if (waitOn)
		{
			timer += Time.deltaTime;
			if (3f < timer)
			{
				waitOn = false;
				GameObject.Find("TitleController").gameObject.SendMessage("DispTitle", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public virtual void ScaleUpStart()
	{
		scaleUpOn = true;
		timer = 0f;
	}

	public virtual void Main()
	{
	}
}
