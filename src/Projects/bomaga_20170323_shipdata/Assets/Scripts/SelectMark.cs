/*
 * In edit mode, a selection marker handles a hit by storing its own x and z in statics and
 * converting them to a grid index. It then casts a 4.5-unit ray straight down. A block that is hit
 * receives OnDelete, and its cell is zeroed in StaticVar.blockStageData and roboStageData. For
 * blocks tagged Robo4 or RoboD, the id stored at that cell picks a fixed set of neighbouring
 * offsets, which are zeroed in roboStageData as well. On a miss, the object tagged GameController
 * gets OnClickPoint instead.
 */
using UnityEngine;
using System;

[Serializable]
public class SelectMark : MonoBehaviour {  
  // 選択中のブロックの位置(静的データ 保持用)
  [NonSerialized]
  public static float staticSelectMarkX; 
  /// <summary>
  /// Static fields, so every marker shares the last selected position that GetPositionNo reads.
  /// </summary>
  [NonSerialized]  
  public static float staticSelectMarkZ; 
  
  /************************************/
  /*  初期化処理                      */
  /************************************/  
  // マーキングのヒット判定
  public RaycastHit hit;
  
  // ブロックの登録位置
  private int posNo;
  /// <summary>
  /// Hold neighbouring cell indices only while the matching cells are being cleared.
  /// </summary>
  private int posNo2;
  private int posNo3;
  private int posNo4;
  private int posNo5;
  private int posNo6;
	
	// 選択された時にマーキングの位置を記憶する
	public virtual void HitSelectMark()
  {
    // Selection does nothing outside the "EditOK" mode.
    if(StaticVar.modeType == "EditOK") 
    {
			// 選択ブロックのX軸とZ軸をマーキングの値から取得する
      staticSelectMarkX = transform.position.x;
      staticSelectMarkZ = transform.position.z;
			
			// ポジション番号を取得
      posNo = GetPositionNo();
			
      // 上から下に線を引く（描かれるのはエディター上だけ）
      Debug.DrawRay(transform.position, Vector3.down * 4.5f, Color.red, 5);
			
			// 線にぶつかった時
      if(Physics.Raycast(transform.position, Vector3.down, out hit, 4.5f))
      {
        // 衝突したオブジェクトに消去命令を送る
        hit.collider.SendMessage("OnDelete", SendMessageOptions.DontRequireReceiver);

        // ロボブロックを消す場合
        if(hit.transform.gameObject.tag == "Robo4")
        {
          // なぞられたポジションナンバー
          var chkRoboId = StaticVar.roboStageData[posNo];

          // 上なぞり
          if(chkRoboId == 4)
          {
            // 登録位置を取得
            posNo2 = posNo + 1;
            // With a row stride of 9, these offsets form a 2×2 square. For example, id 4 at cell
            // 10 zeroes 11, 19 and 20, with the touched cell at one corner. Ids 5, 6 and 7 put the
            // touched cell at the other three corners.
            posNo3 = posNo + 9;
            posNo4 = posNo + 10;
            // 静的配列から消去
            StaticVar.roboStageData[posNo2] = 0;
            StaticVar.roboStageData[posNo3] = 0;
            StaticVar.roboStageData[posNo4] = 0;
          }
          // 右なぞり
          else if(chkRoboId == 5)
          {
            posNo2 = posNo - 1;
            posNo3 = posNo + 8;
            posNo4 = posNo + 9;
            StaticVar.roboStageData[posNo2] = 0;
            StaticVar.roboStageData[posNo3] = 0;
            StaticVar.roboStageData[posNo4] = 0;
          }
          // 左なぞり
          else if(chkRoboId == 6)
          {
            posNo2 = posNo - 9;
            posNo3 = posNo - 8;
            posNo4 = posNo + 1;
            StaticVar.roboStageData[posNo2] = 0;
            StaticVar.roboStageData[posNo3] = 0;
            StaticVar.roboStageData[posNo4] = 0;
          }
          // 下なぞり
          else if(chkRoboId == 7)
          {
            posNo2 = posNo - 10;
            posNo3 = posNo - 9;
            posNo4 = posNo - 1;
            StaticVar.roboStageData[posNo2] = 0;
            StaticVar.roboStageData[posNo3] = 0;
            StaticVar.roboStageData[posNo4] = 0;
          }
        }
        // ロボブロックを消す場合
        else if(hit.transform.gameObject.tag == "RoboD")
        {
          // なぞられたポジションナンバー
          var chkRoboId = StaticVar.roboStageData[posNo];

          // 上なぞり
          if(chkRoboId == 16)
          {
            // 登録位置を取得
            posNo2 = posNo + 1;
            // These offsets cover two rows of three cells. For example, id 16 at cell 10 zeroes
            // 11, 12, 19, 20 and 21, with the touched cell at one end of the first row. Ids 17 to
            // 21 put the touched cell at each of the other five positions.
            posNo3 = posNo + 2;
            posNo4 = posNo + 9;
            posNo5 = posNo + 10;
            posNo6 = posNo + 11;
            // 静的配列から消去
            StaticVar.roboStageData[posNo2] = 0;
            StaticVar.roboStageData[posNo3] = 0;
            StaticVar.roboStageData[posNo4] = 0;
            StaticVar.roboStageData[posNo5] = 0;
            StaticVar.roboStageData[posNo6] = 0;
          }
          // 右なぞり
          else if(chkRoboId == 17)
          {
            posNo2 = posNo - 1;
            posNo3 = posNo + 1;
            posNo4 = posNo + 8;
            posNo5 = posNo + 9;
            posNo6 = posNo + 10;
            StaticVar.roboStageData[posNo2] = 0;
            StaticVar.roboStageData[posNo3] = 0;
            StaticVar.roboStageData[posNo4] = 0;
            StaticVar.roboStageData[posNo5] = 0;
            StaticVar.roboStageData[posNo6] = 0;
          }
          // 左なぞり
          else if(chkRoboId == 18)
          {
            posNo2 = posNo - 2;
            posNo3 = posNo - 1;
            posNo4 = posNo + 7;
            posNo5 = posNo + 8;
            posNo6 = posNo + 9;
            StaticVar.roboStageData[posNo2] = 0;
            StaticVar.roboStageData[posNo3] = 0;
            StaticVar.roboStageData[posNo4] = 0;
            StaticVar.roboStageData[posNo5] = 0;
            StaticVar.roboStageData[posNo6] = 0;
          }
          // 下なぞり
          else if(chkRoboId == 19)
          {
            posNo2 = posNo - 9;
            posNo3 = posNo - 8;
            posNo4 = posNo - 7;
            posNo5 = posNo + 1;
            posNo6 = posNo + 2;
            StaticVar.roboStageData[posNo2] = 0;
            StaticVar.roboStageData[posNo3] = 0;
            StaticVar.roboStageData[posNo4] = 0;
            StaticVar.roboStageData[posNo5] = 0;
            StaticVar.roboStageData[posNo6] = 0;
          }
          // 上向き左なぞり
          else if(chkRoboId == 20)
          {
            posNo2 = posNo - 10;
            posNo3 = posNo - 9;
            posNo4 = posNo - 8;
            posNo5 = posNo - 1;
            posNo6 = posNo + 1;
            StaticVar.roboStageData[posNo2] = 0;
            StaticVar.roboStageData[posNo3] = 0;
            StaticVar.roboStageData[posNo4] = 0;
            StaticVar.roboStageData[posNo5] = 0;
            StaticVar.roboStageData[posNo6] = 0;
          }
          // 右向き左なぞり
          else if(chkRoboId == 21)
          {
            posNo2 = posNo - 11;
            posNo3 = posNo - 10;
            posNo4 = posNo - 9;
            posNo5 = posNo - 2;
            posNo6 = posNo - 1;
            StaticVar.roboStageData[posNo2] = 0;
            StaticVar.roboStageData[posNo3] = 0;
            StaticVar.roboStageData[posNo4] = 0;
            StaticVar.roboStageData[posNo5] = 0;
            StaticVar.roboStageData[posNo6] = 0;
          }
  			}
        
        // The touched cell itself is cleared in both tables on every hit, whatever the tag.
        StaticVar.blockStageData[posNo] = 0;
        StaticVar.roboStageData[posNo] = 0;
      }
      else
      {
				// ゲームコントローラーの中に、座標をリセットする
        var gameController = GameObject.FindWithTag("GameController");
        // On a miss, the game controller is told by message, and no receiver is required.
        gameController.SendMessage("OnClickPoint", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	// 現在選択しているポジションナンバー
	public virtual int GetPositionNo()
  {
		// Converts the stored marker position to a grid index: cells are 1.5 units apart, and each
		// step of -1.5 in z adds a row of 9. Example: x=3, z=-3 gives 2 + 18 = 20. The zero checks
		// give the same results the divisions would.
		var xPoint = 0;
		var zPoint = 0;
  	
		int positionNo;

    if(staticSelectMarkX == 0)
    {
      xPoint = 0;
    }
    else
    {
      // The cast truncates toward zero, so positions between cells fall to the lower index.
      xPoint = (int)(staticSelectMarkX / 1.5f);
    }
    if(staticSelectMarkZ == 0)
    {
      zPoint = 0;
    }
    else
    {
      // Truncation happens after the multiply by 9. A z that is not a multiple of -1.5 therefore
      // yields a product that is not a whole row count.
      zPoint = (int)(staticSelectMarkZ / (-1.5f) * 9);
    }
    positionNo = xPoint + zPoint;
		
		return positionNo;
	}
}
