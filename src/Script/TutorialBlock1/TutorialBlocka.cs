/*
 * Spawns the block's sprite on Awake, 0.75 above the block and turned 90° about X, and parents it
 * so it follows the block.
 */
using UnityEngine;

public class TutorialBlocka : MonoBehaviour
{
	public GameObject blockaSpritePrefab;
	private GameObject blockaSprite;
    private Vector3 blockPos;

	public virtual void Awake()
	{
		blockPos = transform.position;
		blockPos.y = blockPos.y + 0.75f;
		blockaSprite = (GameObject)Instantiate(blockaSpritePrefab, blockPos, Quaternion.Euler(90, 0, 0));
		blockaSprite.transform.parent = transform;
	}
}
