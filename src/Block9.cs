/*
 * A hidden block. In "Play" mode it stays invisible and is tagged "Block9" until any damage call
 * reveals it. After that it is drawn and tagged "Block". Hits never destroy it. Only AdventRobo,
 * which adds an explosion, or OnDelete removes it.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Block9 : MonoBehaviour
{
	public GameObject block9SpritePrefab;
	EffectController effectController;

	GameObject block9Sprite;
	Vector3 blockPos;
	bool dispBlockOff;
	bool blockDestroyOn;

	public virtual void Awake()
	{
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent<EffectController>();

		blockPos = transform.position;
		blockPos.y = blockPos.y + (0.75f);
		block9Sprite = (GameObject)(Instantiate(block9SpritePrefab, blockPos, Quaternion.Euler(90, 0, 0)));
		block9Sprite.transform.parent = transform;

		// The block starts hidden. The renderer change itself happens in Update.
		dispBlockOff = true;
		blockDestroyOn = false;
	}

	// Update is called once per frame
	public virtual void Update()
	{
		// The tag and visibility are rewritten every frame, so code that searches by tag sees a
		// reveal on the next Update.
		if (StaticVar.modeType == "Play")
		{
			if (dispBlockOff == true)
			{
				((Renderer)(block9Sprite.GetComponent<Renderer>())).enabled = false;
				gameObject.tag = "Block9";
			}
			else
			{
				((Renderer)(block9Sprite.GetComponent<Renderer>())).enabled = true;
				gameObject.tag = "Block";
			}
		}
		else
		{
			((Renderer)(block9Sprite.GetComponent<Renderer>())).enabled = true;
			// Outside "Play" mode, the block is always shown and tagged "Block", whatever its
			// damage state.
			gameObject.tag = "Block";
		}
	}

	public virtual void DestroyDamage()
	{
		// Any of the three damage methods reveals the block once. Later hits change nothing.
		if (!(blockDestroyOn))
		{
			blockDestroyOn = true;
			dispBlockOff = false;
		}
	}

	public virtual void BlastDamage()
	{
		if (!(blockDestroyOn))
		{
			blockDestroyOn = true;
			dispBlockOff = false;
		}
	}

	public virtual void ExtraBombDamage()
	{
		if (!(blockDestroyOn))
		{
			blockDestroyOn = true;
			dispBlockOff = false;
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
