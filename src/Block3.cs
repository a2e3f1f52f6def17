/*
 * An explosive block that destroys itself and damages its neighbours. A direct hit or a blast
 * calls DestroyBlock, which plays a large explosion and sends a BlastDamage message to every
 * collider within 1.5 units. Neighbouring blocks, including other explosive blocks, then react, so
 * explosions can spread. blastOn makes each block count and explode only once.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class Block3 : MonoBehaviour
{
    public int scorePoint;
    public int scoreColor;

    public GameObject block3SpritePrefab;
    private GameObject block3Sprite;

    private Collider[] blastCollider;
    /// <summary>
    /// Also stops the BlastDamage message that this block's own BlastRay sends back to itself from
    /// running again.
    /// </summary>
    private bool blastOn;
    /// <summary>
    /// Loop index for BlastRay, kept as a field instead of a local.
    /// </summary>
    private int i;

    //参照用
    private PlayModeController controller;
    private EffectController effectController;

    private Vector3 blockPos;

    public virtual void Awake()
    {
      controller = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
      effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));

      blockPos = this.transform.position;
      blockPos.y = blockPos.y + 0.75f;

      block3Sprite = (GameObject)Instantiate(block3SpritePrefab, blockPos, Quaternion.Euler(90 ,0, 0));
      block3Sprite.transform.parent = this.transform;
      blastOn = false;
    }

    public virtual void DestroyDamage()
    {
      if (!blastOn)
      {
        blastOn = true;
        BlockDestroyCount();
        DestroyBlock();
      }
    }

    public virtual void BlockDestroyCount()
    {
      //達成率用の撃砕ブロック数加算
      StaticVar.achievBlockDestroyCount++;
      //無限モードならロボカウントをカウント
      if (!StaticVar.expertOn) StaticVar.adventRoboCount[0]--;
    }

    //Bombから呼び出される
    public virtual IEnumerator BlastDamage()
    {
      if (!blastOn)
      {
        blastOn = true;
        BlockDestroyCount();
        // The 0.2 s wait staggers a chain: each explosive block reached by a blast fires its own
        // BlastRay 0.2 s later, so a row of them goes off one after another.
        yield return new WaitForSeconds (0.2f);
        DestroyBlock();
      }
    }

    public virtual void DestroyBlock()
    {
        //お休み表示用にブロックを壊した数をチェックする。
        if (!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb) {
            StaticVar.chainCount++;
        }
      //BonusDice的なアレ
      effectController.ScoreEffect(scorePoint, scoreColor, this.transform.position, 2);
      effectController.ExplosionBigBomb(this.transform.position);
      // The sphere query runs before Destroy, while this block is still in the scene, so its own
      // collider is among those found.
      BlastRay();
      Destroy(this.gameObject);
    }

    //EXTRA BOMBから呼び出される
    public virtual IEnumerator ExtraBombDamage()
    {
      if (!blastOn)
      {
        blastOn = true;
        BlockDestroyCount();
        yield return new WaitForSeconds (0.2f);
        // Removes the block without BlastRay or an explosion, so an extra bomb does not set off a
        // chain from here.
        Destroy(this.gameObject);
      }
    }

    /// <summary>
    /// Colliders within 1.5 units of the centre are messaged; objects without a BlastDamage method
    /// are skipped because of DontRequireReceiver.
    /// </summary>
    public virtual void BlastRay()
    {
      //自身の位置から、一定の距離内にあるColliderを抽出
      blastCollider = Physics.OverlapSphere(this.transform.position, 1.5f);
      //抽出したコライダーのオブジェクトに対して、メッセージ（BlastDamageを呼ぶ）を送る
      for (i = 0; i < blastCollider.Length; i++) blastCollider[i].gameObject.SendMessage("BlastDamage", this.transform.position.z, SendMessageOptions.DontRequireReceiver);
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
