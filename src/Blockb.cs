/*
 * A block that gives energy. It breaks on the first hit through the same guarded damage and
 * counter path as other blocks. Instead of score and coin, EnergyProc plays three energy effects
 * and adds energyValue to StaticVar.energy, capped at 10.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Blockb : MonoBehaviour
{
	public GameObject blockbSpritePrefab;

	GameObject blockbSprite;
	Vector3 blockPos;
	EffectController effectController;
	bool blockDestroyOn;
	GameObject energyObject;

	Vector3 effectPos;

	int energyValue;

	public Blockb()
	{
		// Each broken block adds this amount, which is 3, to StaticVar.energy.
		energyValue = 3;
	}

	public virtual void Awake()
	{
		blockDestroyOn = false;
		energyObject = GameObject.Find("Energy");
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent<EffectController>();

		blockPos = transform.position;
		blockPos.y = blockPos.y + (0.75f);
		blockbSprite = (GameObject)(Instantiate(blockbSpritePrefab, blockPos, Quaternion.Euler(90, 0, 0)));
		blockbSprite.transform.parent = transform;
	}

	public virtual void DestroyDamage()
	{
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

			yield return new WaitForSeconds(0.2f);

			effectController.ExplosionBomb(transform.position);
			DestroyBlock();
		}
	}

	public virtual void DestroyBlock()
	{
		if (!(StaticVar.useItemRapidFireBomb) && !(StaticVar.useItemPinPointBomb))
		{
			StaticVar.chainCount = StaticVar.chainCount + (1);
		}

		EnergyProc();
		Destroy(gameObject);
	}

	public virtual void EnergyProc()
	{
		effectPos = transform.position;
		effectController.EnergyGetEffect(effectPos);
		// The effects land at x, then x+0.5, then x−0.5, since the second step subtracts 1.0 from
		// the shifted position.
		effectPos.x = effectPos.x + (0.5f);
		effectController.EnergyGetEffect(effectPos);
		effectPos.x = effectPos.x - (1.0f);
		effectController.EnergyGetEffect(effectPos);

		StaticVar.energy = StaticVar.energy + (energyValue);

		// Worked example: energy 9 plus 3 gives 12, which is clamped to 10.
		if (StaticVar.energy > 10)
		{
			StaticVar.energy = 10;
		}
	}

	public virtual IEnumerator ExtraBombDamage()
	{
		if (!(blockDestroyOn))
		{
			blockDestroyOn = true;
			BlockDestroyCount();

			yield return new WaitForSeconds(0.2f);

			// The energy is granted after the 0.2 s wait. This path does not add to chainCount.
			EnergyProc();
			Destroy(gameObject);
		}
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
