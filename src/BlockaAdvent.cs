/*
 * Removes a row of cells in one call. AdventRobo plays blockCount explosions spaced 1.5 units
 * apart, running along −z for "Tate" and along +x otherwise, then destroys itself.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BlockaAdvent : MonoBehaviour
{
	EffectController effectController;
	public string blockType;
	public int blockCount;

	int i;

	Vector3 effectPos;

	public virtual void Awake()
	{
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent<EffectController>();
	}

	public virtual void AdventRobo()
	{
		effectController.ExplosionBomb(transform.position);
		effectPos = transform.position;

		if (blockType == "Tate")
		{
			// Worked example: "Tate" with blockCount 3 at z=0 explodes at z=0, −1.5 and −3. A
			// blockCount of 1 or less gives only the first explosion.
			i = 1;

			while (i < blockCount)
			{
				effectPos.z = effectPos.z - (1.5f);

				effectController.ExplosionBomb(effectPos);

				i++;
			}
		}
		else
		{
			i = 1;

			while (i < blockCount)
			{
				effectPos.x = effectPos.x + (1.5f);

				effectController.ExplosionBomb(effectPos);

				i++;
			}
		}
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
