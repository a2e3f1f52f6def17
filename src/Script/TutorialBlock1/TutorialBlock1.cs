/*
 * Sets up a tutorial block: Awake finds the EffectController and spawns the sprite above the
 * block, and ExtraBombDamage removes the block after a short delay.
 */
using UnityEngine;
using System.Collections;

public class TutorialBlock1 : MonoBehaviour
{
	public GameObject block1SpritePrefab;
	private GameObject block1Sprite;
	private EffectController effectController;
    private Vector3 blockPos;

	public virtual void Awake()
	{
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));	

		blockPos = transform.position;
		blockPos.y = blockPos.y + 0.75f;
		// The 90° X rotation lays the sprite flat, and parenting it makes it move with the block.
		block1Sprite = (GameObject)Instantiate(block1SpritePrefab, blockPos, Quaternion.Euler(90, 0, 0));
		block1Sprite.transform.parent = transform;
	}

	public virtual IEnumerator ExtraBombDamage()
	{
		// Runs as a coroutine, so the block stays for 0.2 s before it is destroyed.
		yield return new WaitForSeconds(0.2f);
		Destroy(gameObject);
	}	
}
