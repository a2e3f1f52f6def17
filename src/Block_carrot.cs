/*
 * A carrot block. Breaking it plays a break effect and a score effect and sends StartCount to
 * every object tagged "RoboH". Unlike the other breakable blocks, it does not update the destroy
 * counters or send the coin message. Every damage path is guarded by blockDestroyOn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Block_carrot : MonoBehaviour
{
	public int scorePoint;
	public int scoreColor;
	PlayModeController controller;
	EffectController effectController;
	bool blockDestroyOn;

	GameObject[] roboH;
	int i;

	public virtual void Awake()
	{
		controller = (PlayModeController)GameObject.Find("GameController").GetComponent<PlayModeController>();
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent<EffectController>();
	}

	// Use this for initialization
	public virtual void Start()
	{
		blockDestroyOn = false;
	}

	public virtual void DestroyDamage()
	{
		if (!(blockDestroyOn))
		{
			blockDestroyOn = true;
			DestroyBlock();
		}
	}

	public virtual IEnumerator BlastDamage()
	{
		if (!(blockDestroyOn))
		{
			blockDestroyOn = true;

			yield return new WaitForSeconds(0.2f);

			effectController.ExplosionBomb(transform.position);
			DestroyBlock();
		}
	}

	public virtual IEnumerator ExtraBombDamage()
	{
		if (!(blockDestroyOn))
		{
			blockDestroyOn = true;

			// After the wait, an extra-bomb hit removes the block without the effects or the
			// StartCount broadcast.
			yield return new WaitForSeconds(0.2f);

			Destroy(gameObject);
		}
	}

	public virtual void DestroyBlock()
	{
		if (!(StaticVar.useItemRapidFireBomb) && !(StaticVar.useItemPinPointBomb))
		{
			StaticVar.chainCount = StaticVar.chainCount + (1);
		}

		effectController.BrokenBlock1(transform.position);
		effectController.ScoreEffect(scorePoint, scoreColor, transform.position, 2);

		// The search runs at the moment of destruction, so only "RoboH" objects that exist then
		// get the message. If none are found, the loop does nothing.
		roboH = (GameObject[])(GameObject.FindGameObjectsWithTag("RoboH"));

		i = 0;

		while (i < roboH.Length)
		{
			roboH[i].SendMessage("StartCount", SendMessageOptions.DontRequireReceiver);

			i++;
		}

		Destroy(gameObject);
	}

	public virtual void AdventRobo()
	{
		effectController.ExplosionBomb(transform.position);
		Destroy(gameObject);
	}

	public virtual void OnDelete()
	{
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
