/*
 * A block with none of the damage methods the other blocks use: Awake only spawns its sprite as a
 * child 0.75 units above itself. It leaves the scene through AdventRobo, which adds an explosion
 * effect, or through OnDelete, and neither updates any score or counter.
 */
using System;
using UnityEngine;

[Serializable]
public class Block4 : MonoBehaviour
{
    public GameObject block4SpritePrefab;
    private GameObject block4Sprite;

    private Vector3 blockPos;

    //参照用
    private EffectController effectController;

    public virtual void Awake()
    {
      effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));

      blockPos = this.transform.position;
      blockPos.y = blockPos.y + 0.75f;

      block4Sprite = (GameObject)Instantiate(block4SpritePrefab, blockPos, Quaternion.Euler(90 ,0, 0));
      block4Sprite.transform.parent = this.transform;
    }


    public virtual void AdventRobo()
    {
      effectController.ExplosionBomb(this.transform.position);
      Destroy(this.gameObject);
    }

    public virtual void OnDelete ()
    {
      Destroy(this.gameObject);
    }

    public virtual void Main() {}
}
