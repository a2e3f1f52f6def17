/*
 * Handles the world and tutorial buttons. Each acts only in the Play status and forwards the
 * choice to StageController.
 */
using System;
using UnityEngine;

[Serializable]
public class WorldButton : MonoBehaviour
{
	public int worldNo;

	public WorldButton()
	{
	}

	public virtual void OnWorldButton()
	{
		if (StaticVar.playStatus == "Play")
		{
			// worldNo is a public field, so each button carries its own number as the message
			// argument.
			GameObject.Find("StageController").gameObject.SendMessage("SelectWorld", worldNo, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void OnTutorialButton()
	{
		if (StaticVar.playStatus == "Play")
		{
			GameObject.Find("StageController").gameObject.SendMessage("SelectTutorial", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Main()
	{
	}
}
