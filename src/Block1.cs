/*
 * A block that breaks on a single hit. Awake finds the game, message and effect controllers by
 * object name and spawns its sprite as a child. DestroyDamage, BlastDamage and ExtraBombDamage
 * each destroy it at most once, guarded by blockDestroyOn, and each first updates the shared
 * StaticVar counters through BlockDestroyCount. It also grants robots a reservation that lasts for
 * one shot: BlockAvailableCheck accepts the first request and refuses the rest until Update sees
 * StaticVar.shotCount change.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class Block1 : MonoBehaviour
{
    public int scorePoint;
    public int scoreColor;

    public GameObject block1SpritePrefab;
    private GameObject block1Sprite;

    //参照用
    private PlayModeController controller;
    private EffectController effectController;

    /// <summary>
    /// Set by the first damage path, so a block reached by several hits in one frame or during the
    /// 0.2 s delay is counted and scored only once.
    /// </summary>
    private bool blockDestroyOn;

    private Vector3 blockPos;

    private bool     roboeReservOn;    //ロボが予約していたらtrueになる
    /// <summary>
    /// Starts at 0 and is compared with StaticVar.shotCount every frame.
    /// </summary>
    private int      shotCountBackUp;  //撃った回数

    private MessageController messageController;


    public virtual void Awake()
    {
      controller = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
      messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));
      effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));

      blockPos = this.transform.position;
      // Raises the sprite 0.75 units above the block; the 90° X rotation lays it flat, facing up
      // the Y axis.
      blockPos.y = blockPos.y + 0.75f;

      block1Sprite = (GameObject)Instantiate(block1SpritePrefab, blockPos, Quaternion.Euler(90 ,0, 0));
      block1Sprite.transform.parent = this.transform;

      //ブロック予約無しで初期化
      roboeReservOn = false;
    }

    public virtual void Start()
    {
      blockDestroyOn = false;
    }

    public virtual void Update()
    {
      // Any change in the shot count, e.g. 5 to 6, clears the reservation so robots can claim this
      // block again for the new shot.
      if (shotCountBackUp != StaticVar.shotCount) {
        shotCountBackUp = StaticVar.shotCount;
        if (roboeReservOn == true) {  //ロボ予約の削除
          roboeReservOn = false;
        }
      }
    }

    public virtual void DestroyDamage()
    {
      if (!blockDestroyOn)
      {
        blockDestroyOn = true;
        BlockDestroyCount();
        DestroyBlock();
      }
    }

    /// <summary>
    /// Every destruction raises the achievement count; outside expert mode it also lowers
    /// adventRoboCount[0] by one, e.g. 10 to 9.
    /// </summary>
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
        blockDestroyOn = true;
        BlockDestroyCount();
        // The flag is set before the 0.2 s wait, so further blasts in that window are ignored; the
        // explosion and removal happen after the wait.
        yield return new WaitForSeconds (0.2f);
        effectController.ExplosionBomb(this.transform.position);
        DestroyBlock();
      }
    }

    public virtual IEnumerator ExtraBombDamage()
    {
      if (!blockDestroyOn)
      {
        blockDestroyOn = true;
        BlockDestroyCount();
        yield return new WaitForSeconds (0.2f);
        // Unlike DestroyBlock, this path shows no break effect or score popup and never adds to
        // chainCount.
        controller.BonusDice(this.transform.position);
        Destroy(this.gameObject);
      }
    }

    /// <summary>
    /// Final step shared by direct hits and blasts: break and score effects, a BonusDice call at
    /// this position, then removal; chainCount is skipped while either item bomb is in use.
    /// </summary>
    public virtual void DestroyBlock()
    {
        //お休み表示用にブロックを壊した数をチェックする。
        if (!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb) {
            StaticVar.chainCount++;
        }
      //BonusDice的なアレ
      effectController.BrokenBlock1(this.transform.position);
      effectController.ScoreEffect(scorePoint, scoreColor, this.transform.position, 2);
      controller.BonusDice(this.transform.position);
      Destroy(this.gameObject);
    }

    public virtual int BlockAvailableCheck()
    {
      //ロボが使用可能かどうかをチェックする。
      int resultNum;
      // Returns 1 for refused and 2 for granted; a grant also books the block, so checking and
      // reserving happen in one call.
      if (roboeReservOn == true) {
        resultNum = 1;  //不許可
      }
      else{
        roboeReservOn = true;  //予約を入れる
        resultNum = 2;  //許可
      }
      return resultNum;
    }

    public virtual void DrillAttack()
    {
      effectController.BrokenBlock1(this.transform.position);
      // Removes the block without touching blockDestroyOn or the counters, reporting to the
      // message controller instead of scoring.
      messageController.UpdateMoveDispCoinProc(this.transform.position, 1, 0);
      Destroy(this.gameObject);
    }

    public virtual void AdventRobo()
    {
      // Removes with an explosion but counts nothing toward achievement, robot or chain totals.
      effectController.ExplosionBomb(this.transform.position);
      Destroy(this.gameObject);
    }

    public virtual void OnDelete ()
    {
      Destroy(this.gameObject);
    }

    public virtual void Main() {}
}
