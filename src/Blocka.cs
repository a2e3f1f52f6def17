/*
 * A block with no damage handlers. It creates its sprite in Awake and leaves only through
 * AdventRobo, which adds an explosion, or OnDelete.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Blocka : MonoBehaviour
{
	public GameObject blockaSpritePrefab;

	GameObject blockaSprite;
	Vector3 blockPos;

	EffectController effectController;

	public virtual void Awake()
	{
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent<EffectController>();

		blockPos = transform.position;
		blockPos.y = blockPos.y + (0.75f);
		blockaSprite = (GameObject)(Instantiate(blockaSpritePrefab, blockPos, Quaternion.Euler(90, 0, 0)));
		blockaSprite.transform.parent = transform;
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
