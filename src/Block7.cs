/*
 * A block that breaks on its first hit. Awake creates the block's sprite as a child object.
 * DestroyDamage, BlastDamage and ExtraBombDamage are the three ways to hit it, and they share the
 * blockDestroyOn flag, so only the first hit takes effect. Each hit goes through BlockDestroyCount
 * to update the shared StaticVar counters. DestroyDamage and BlastDamage then finish in
 * DestroyBlock, which plays the effects, shows the score and sends the coin message before
 * destroying the object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Block7 : MonoBehaviour
{
	public int scorePoint;
	public int scoreColor;
	public GameObject block1SpritePrefab;

	EffectController effectController;
	bool blockDestroyOn;
	GameObject block1Sprite;
	Vector3 blockPos;

	public virtual void Awake()
	{
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent<EffectController>();

		blockPos = transform.position;
		// The sprite sits 0.75 units above the block. Because it is parented to the block, it is
		// destroyed along with it.
		blockPos.y = blockPos.y + (0.75f);
		block1Sprite = (GameObject)(Instantiate(block1SpritePrefab, blockPos, Quaternion.Euler(90, 0, 0)));
		block1Sprite.transform.parent = transform;
	}

	// Use this for initialization
	public virtual void Start()
	{
		blockDestroyOn = false;
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void DestroyDamage()
	{
		// Destroy only takes effect at the end of the frame, so this flag stops a second hit in
		// the same frame from counting the block twice.
		if (!(blockDestroyOn))
		{
			blockDestroyOn = true;
			BlockDestroyCount();
			DestroyBlock();
		}
	}

	public virtual void BlockDestroyCount()
	{
		StaticVar.achievBlockDestroyCount = StaticVar.achievBlockDestroyCount + (1);

		// adventRoboCount[0] goes down only outside expert mode, while achievBlockDestroyCount
		// goes up on every destruction.
		if (!(StaticVar.expertOn))
		{
			StaticVar.adventRoboCount[0] = StaticVar.adventRoboCount[0] - (1);
		}
	}

	public virtual IEnumerator BlastDamage()
	{
		if (!(blockDestroyOn))
		{
			blockDestroyOn = true;
			BlockDestroyCount();

			// The flag and the counters are set before the 0.2 s wait, so any hits during the wait
			// are ignored.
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
			BlockDestroyCount();
			// The coin message goes out at once, and the object is removed after the wait. This
			// path skips the score effect and does not add to chainCount.
			GameObject.Find("GameController").SendMessage("PcGetCoinProc", transform.position, SendMessageOptions.DontRequireReceiver);

			yield return new WaitForSeconds(0.2f);

			Destroy(gameObject);
		}
	}

	public virtual void DestroyBlock()
	{
		// chainCount goes up only when neither bomb item flag is set.
		if (!(StaticVar.useItemRapidFireBomb) && !(StaticVar.useItemPinPointBomb))
		{
			StaticVar.chainCount = StaticVar.chainCount + (1);
		}

		effectController.BrokenBlock1(transform.position);
		effectController.ScoreEffect(scorePoint, scoreColor, transform.position, 2);
		GameObject.Find("GameController").SendMessage("PcGetCoinProc", transform.position, SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
	}

	public virtual void AdventRobo()
	{
		effectController.ExplosionBomb(transform.position);
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
