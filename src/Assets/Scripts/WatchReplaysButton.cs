/*
 * This button handler works only in the Menu status and asks ApplicationController to run
 * ShowEveryplay.
 */
using System;
using UnityEngine;

[Serializable]
public class WatchReplaysButton : MonoBehaviour
{
	public WatchReplaysButton()
	{
	}

	public virtual void OnWatchReplaysButton()
	{
		if (StaticVar.playStatus == "Menu")
		{
			GameObject.Find("ApplicationController").gameObject.SendMessage("ShowEveryplay", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Main()
	{
	}
}
