using UnityEngine;

public class StaticSetDispStageNo : MonoBehaviour {
																// 画面表示用ステージ番号処理
	public static int SetDispStageNo() {
		int dispStageNo = 0;									// 表示用ステージ番号
		// Turns the overall stage number into a number within its world by subtracting the stages
		// of earlier worlds. Example: world 3, stage 30 shows as 5. A worldNo outside 1 to 6
		// returns 0.
		switch(StaticVar.worldNo){								// StaticVar.worldNoの値により分岐
		case 1:													// StaticVar.worldNo=1の場合
			dispStageNo = StaticVar.stageNo;					// 表示用ステージ番号＝ステージ番号に設定
			break;												// 繰り返し情報 <break> を取り出す
		case 2:													// StaticVar.worldNo=2の場合
			dispStageNo = StaticVar.stageNo - 10;				// 表示用ステージ番号＝ステージ番号−10に設定
			break;												// 繰り返し情報 <break> を取り出す
		case 3:													// StaticVar.worldNo=3の場合
			dispStageNo = StaticVar.stageNo - 25;				// 表示用ステージ番号＝ステージ番号−25に設定
			break;												// 繰り返し情報 <break> を取り出す
		case 4:													// StaticVar.worldNo=4の場合
			dispStageNo = StaticVar.stageNo - 50;				// 表示用ステージ番号＝ステージ番号−50に設定
			break;												// 繰り返し情報 <break> を取り出す
		case 5:													// StaticVar.worldNo=5の場合
			dispStageNo = StaticVar.stageNo - 75;				// 表示用ステージ番号＝ステージ番号−75に設定
			break;												// 繰り返し情報 <break> を取り出す
		case 6:													// StaticVar.worldNo=6の場合
			dispStageNo = StaticVar.stageNo - 100;				// 表示用ステージ番号＝ステージ番号−100に設定
			break;												// 繰り返し情報 <break> を取り出す
		}

		return dispStageNo;										// メソッドの返値（表示用ステージ番号を返す）
	}
}															// クラス定義部終了
