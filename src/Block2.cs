/*
 * A block that takes two hits. Start sets its durability to 2; the first direct hit or blast shows
 * the score and swaps in the cracked sprite, and the second destroys it through DestroyBlock.
 * ExtraBombDamage destroys it at once, cracked or not. Like the other blocks, blockDestroyOn makes
 * the destroy steps run at most once, and BlockDestroyCount updates the shared StaticVar counters.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class Block2 : MonoBehaviour
{
    public int scorePoint;
    public int scoreColor;

    public GameObject block2SpritePrefab;
    private GameObject block2Sprite;

    public Sprite block2BrokenSprite;

    /// <summary>
    /// Hits left before destruction; set to 2 in Start, so damage arriving between Awake and Start
    /// would hit a value of 0.
    /// </summary>
    private int blockDurability;
    private bool blockDestroyOn;
    private SpriteRenderer block2SpriteRenderer;

    private Vector3 blockPos;

    //参照用
    private PlayModeController controller;
    private EffectController effectController;

    public virtual void Awake()
    {
      controller = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
      effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));

      blockPos = this.transform.position;
      blockPos.y = blockPos.y + 0.75f;

      block2Sprite = (GameObject)Instantiate(block2SpritePrefab, blockPos, Quaternion.Euler(90 ,0, 0));
      block2Sprite.transform.parent = this.transform;
      // Cached so that a first hit can replace the sprite with block2BrokenSprite.
      block2SpriteRenderer = (SpriteRenderer)block2Sprite.GetComponent(typeof(SpriteRenderer));
    }

    public virtual void Start()
    {
      blockDurability = 2;
      blockDestroyOn = false;
    }

    public virtual void DestroyDamage()
    {
      if (!blockDestroyOn)
      {
        // Trace: 2 becomes 1, which shows the score and cracks the sprite; 1 becomes 0, which
        // destroys the block.
        blockDurability--;
        if (blockDurability <= 0)
        {
          blockDestroyOn = true;
          BlockDestroyCount();
          DestroyBlock();
        }
        else {
          effectController.ScoreEffect(scorePoint, scoreColor, this.transform.position, 2);  //得点表示
          block2SpriteRenderer.sprite = block2BrokenSprite;
        }
      }
    }

    public virtual void BlockDestroyCount()
    {
      //達成率用の撃砕ブロック数加算
      StaticVar.achievBlockDestroyCount++;
      //無限モードならロボカウントをカウント
      if (!StaticVar.expertOn) StaticVar.adventRoboCount[0]--;
    }

    public virtual IEnumerator BlastDamage()
    {
      if (!blockDestroyOn)
      {
        // Same two-step rule as a direct hit; only the destroying blast waits 0.2 s, while a
        // cracking blast takes effect at once.
        blockDurability--;
        if (blockDurability <= 0)
        {
          blockDestroyOn = true;
          BlockDestroyCount();
          yield return new WaitForSeconds (0.2f);
          effectController.ExplosionBomb(this.transform.position);
          DestroyBlock();
        }
        else {
          effectController.ScoreEffect(scorePoint, scoreColor, this.transform.position, 2);  //得点表示
          block2SpriteRenderer.sprite = block2BrokenSprite;
        }
      }
    }

    public virtual IEnumerator ExtraBombDamage()
    {
      if (!blockDestroyOn)
      {
        blockDestroyOn = true;
        BlockDestroyCount();
        yield return new WaitForSeconds (0.2f);
        //割れていなければ倍になる
        if (blockDurability == 2) scorePoint = scorePoint * 2;
        controller.BonusDice(this.transform.position);
        Destroy(this.gameObject);
      }
    }

    /// <summary>
    /// Same flow as the single-hit block, but with the BrokenBlock2 effect; the score popup shows
    /// scorePoint again, after one was already shown for the crack.
    /// </summary>
    public virtual void DestroyBlock()
    {
        //お休み表示用にブロックを壊した数をチェックする。
        if (!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb) {
            StaticVar.chainCount++;
        }
      //BonusDice的なアレ
      effectController.BrokenBlock2(this.transform.position);
      effectController.ScoreEffect(scorePoint, scoreColor, this.transform.position, 2);
      controller.BonusDice(this.transform.position);
      Destroy(this.gameObject);
    }

    public virtual void AdventRobo()
    {
      // Removes with an explosion but updates no counters.
      effectController.ExplosionBomb(this.transform.position);
      Destroy(this.gameObject);
    }

    public virtual void OnDelete ()
    {
      Destroy(this.gameObject);
    }

    public virtual void Main() {}
}
