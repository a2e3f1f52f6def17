/*
 * A block that takes two hits. Start sets its durability to 2. The first normal or blast hit swaps
 * the child sprite to block2BrokenSprite, and the hit that brings durability to zero destroys the
 * block through BlockDestroyCount and DestroyBlock. ExtraBombDamage ignores durability and removes
 * the block at once. The blockDestroyOn flag stops any hit from being counted after destruction
 * has started.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Block8 : MonoBehaviour
{
	public int scorePoint;
	public int scoreColor;
	public GameObject block2SpritePrefab;
	public Sprite block2BrokenSprite;
	GameObject block2Sprite;

	int blockDurability;
	bool blockDestroyOn;
	Vector3 blockPos;
	EffectController effectController;
	SpriteRenderer block2SpriteRenderer;

	public virtual void Awake()
	{
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent<EffectController>();

		blockPos = transform.position;
		blockPos.y = blockPos.y + (0.75f);
		block2Sprite = (GameObject)(Instantiate(block2SpritePrefab, blockPos, Quaternion.Euler(90, 0, 0)));
		block2Sprite.transform.parent = transform;
		// The renderer is cached here so that a non-fatal hit can swap in the broken sprite.
		block2SpriteRenderer = (SpriteRenderer)(block2Sprite.GetComponent<SpriteRenderer>());
	}

	// Use this for initialization
	public virtual void Start()
	{
		// Worked example: the first hit takes durability from 2 to 1 and shows the broken sprite.
		// The second hit takes it from 1 to 0 and destroys the block.
		blockDurability = 2;
		blockDestroyOn = false;
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void DestroyDamage()
	{
		if (!(blockDestroyOn))
		{
			blockDurability = blockDurability - (1);

			if (blockDurability <= 0)
			{
				blockDestroyOn = true;
				BlockDestroyCount();
				DestroyBlock();
			}
			else
			{
				block2SpriteRenderer.sprite = block2BrokenSprite;
			}
		}
	}

	public virtual void BlockDestroyCount()
	{
		StaticVar.achievBlockDestroyCount = StaticVar.achievBlockDestroyCount + (1);

		if (!(StaticVar.expertOn))
		{
			StaticVar.adventRoboCount[0] = StaticVar.adventRoboCount[0] - (1);
		}
	}

	public virtual IEnumerator BlastDamage()
	{
		if (!(blockDestroyOn))
		{
			// Only the hit that destroys the block waits 0.2 s. A non-fatal blast swaps the sprite
			// straight away.
			blockDurability = blockDurability - (1);

			if (blockDurability <= 0)
			{
				blockDestroyOn = true;
				BlockDestroyCount();

				yield return new WaitForSeconds(0.2f);

				effectController.ExplosionBomb(transform.position);
				DestroyBlock();
			}
			else
			{
				block2SpriteRenderer.sprite = block2BrokenSprite;
			}
		}
	}

	public virtual IEnumerator ExtraBombDamage()
	{
		if (!(blockDestroyOn))
		{
			// This path does not use durability, so even an undamaged block is destroyed by a
			// single extra-bomb hit.
			blockDestroyOn = true;
			BlockDestroyCount();
			GameObject.Find("GameController").SendMessage("PcGetCoinProc", transform.position, SendMessageOptions.DontRequireReceiver);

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

		// Destruction plays BrokenBlock2 rather than BrokenBlock1, and otherwise follows the same
		// score, chain and coin steps.
		effectController.BrokenBlock2(transform.position);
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
