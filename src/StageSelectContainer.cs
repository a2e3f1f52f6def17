/*
 * Picks which of the 100 stages the stage editor works on. Each OnStageN handler stores N and
 * calls StageSelect, which saves the current stage, switches StaticVar.stageNo and worldNo to the
 * new one, and rebuilds and redisplays the stage through the controllers on GameController. It
 * then marks the mode as "EditOK" and removes this selector object. The handlers differ only in
 * the number they pass.
 */
using UnityEngine;

[System.Serializable]
public class StageSelectContainer : MonoBehaviour {

	/// <summary>
	/// Written by an OnStageN handler just before StageSelect reads it.
	/// </summary>
	private int selectStageNo;
	
	private StageMakeController stageMakeController;
	private EditModeController editModeController;

	/// <summary>
	/// Both controllers are on the object named GameController, and StageSelect calls both, so that
	/// object must exist when this one wakes.
	/// </summary>
	public virtual void Awake () {
		stageMakeController = (StageMakeController)GameObject.Find("GameController").GetComponent(typeof(StageMakeController));
        editModeController = (EditModeController)GameObject.Find("GameController").GetComponent(typeof(EditModeController));
	}

    public virtual void StageSelect () {
        // Saving comes first, while StaticVar.stageNo still holds the previously edited stage.
        stageMakeController.SaveStage();
		StaticVar.stageNo = selectStageNo;
		// World ranges are 1–10 world 1, 11–25 world 2, 26–50 world 3, 51–75 world 4 and 76–100
		// world 5, so stage 30 gives world 3. They match the offsets StageSelectBomb adds, and a
		// number outside 1–100 leaves worldNo as it was.
		if(StaticVar.stageNo >= 1 && StaticVar.stageNo <= 10) {
			StaticVar.worldNo = 1;
		} else if(StaticVar.stageNo >= 11 && StaticVar.stageNo <= 25) {
			StaticVar.worldNo = 2;
		} else if(StaticVar.stageNo >= 26 && StaticVar.stageNo <= 50) {
			StaticVar.worldNo = 3;
		} else if(StaticVar.stageNo >= 51 && StaticVar.stageNo <= 75) {
			StaticVar.worldNo = 4;
		} else if(StaticVar.stageNo >= 76 && StaticVar.stageNo <= 100) {
			StaticVar.worldNo = 5;
		}

		// The old stage is cleared before the selected one is built, and it is displayed only
		// after it is built.
		stageMakeController.StageClear();
		stageMakeController.StageMake();
    	editModeController.DispStage();

		// The selector destroys itself after switching, so each instance handles a single choice.
		StaticVar.modeType = "EditOK";
        Destroy(this.gameObject);
    }

	/// <summary>
	/// First stage of world 1, where it is also shown as stage 1.
	/// </summary>
	public virtual void OnStage1 () { selectStageNo = 1; StageSelect();}
	public virtual void OnStage2 () { selectStageNo = 2; StageSelect();}
	public virtual void OnStage3 () { selectStageNo = 3; StageSelect();}
	public virtual void OnStage4 () { selectStageNo = 4; StageSelect();}
	public virtual void OnStage5 () { selectStageNo = 5; StageSelect();}
	public virtual void OnStage6 () { selectStageNo = 6; StageSelect();}
	public virtual void OnStage7 () { selectStageNo = 7; StageSelect();}
	public virtual void OnStage8 () { selectStageNo = 8; StageSelect();}
	public virtual void OnStage9 () { selectStageNo = 9; StageSelect();}
	/// <summary>
	/// Last stage of world 1.
	/// </summary>
	public virtual void OnStage10 () { selectStageNo = 10; StageSelect();}
	/// <summary>
	/// First stage of world 2, shown there as stage 1 because StageSelectBomb adds 10.
	/// </summary>
	public virtual void OnStage11 () { selectStageNo = 11; StageSelect();}
	public virtual void OnStage12 () { selectStageNo = 12; StageSelect();}
	public virtual void OnStage13 () { selectStageNo = 13; StageSelect();}
	public virtual void OnStage14 () { selectStageNo = 14; StageSelect();}
	public virtual void OnStage15 () { selectStageNo = 15; StageSelect();}
	public virtual void OnStage16 () { selectStageNo = 16; StageSelect();}
	public virtual void OnStage17 () { selectStageNo = 17; StageSelect();}
	public virtual void OnStage18 () { selectStageNo = 18; StageSelect();}
	public virtual void OnStage19 () { selectStageNo = 19; StageSelect();}
	/// <summary>
	/// Stage 20 is one of the numbers StageSelectButton checks against missionStatusTbl[1].
	/// </summary>
	public virtual void OnStage20 () { selectStageNo = 20; StageSelect();}
	public virtual void OnStage21 () { selectStageNo = 21; StageSelect();}
	public virtual void OnStage22 () { selectStageNo = 22; StageSelect();}
	public virtual void OnStage23 () { selectStageNo = 23; StageSelect();}
	public virtual void OnStage24 () { selectStageNo = 24; StageSelect();}
	/// <summary>
	/// Last stage of world 2, which holds 15 stages.
	/// </summary>
	public virtual void OnStage25 () { selectStageNo = 25; StageSelect();}
	/// <summary>
	/// First stage of world 3, stage 1 there after its offset of 25.
	/// </summary>
	public virtual void OnStage26 () { selectStageNo = 26; StageSelect();}
	public virtual void OnStage27 () { selectStageNo = 27; StageSelect();}
	public virtual void OnStage28 () { selectStageNo = 28; StageSelect();}
	public virtual void OnStage29 () { selectStageNo = 29; StageSelect();}
	public virtual void OnStage30 () { selectStageNo = 30; StageSelect();}
	public virtual void OnStage31 () { selectStageNo = 31; StageSelect();}
	public virtual void OnStage32 () { selectStageNo = 32; StageSelect();}
	public virtual void OnStage33 () { selectStageNo = 33; StageSelect();}
	public virtual void OnStage34 () { selectStageNo = 34; StageSelect();}
	public virtual void OnStage35 () { selectStageNo = 35; StageSelect();}
	public virtual void OnStage36 () { selectStageNo = 36; StageSelect();}
	public virtual void OnStage37 () { selectStageNo = 37; StageSelect();}
	public virtual void OnStage38 () { selectStageNo = 38; StageSelect();}
	public virtual void OnStage39 () { selectStageNo = 39; StageSelect();}
	/// <summary>
	/// Stage 40 is checked against missionStatusTbl[2] in StageSelectButton.
	/// </summary>
	public virtual void OnStage40 () { selectStageNo = 40; StageSelect();}
	public virtual void OnStage41 () { selectStageNo = 41; StageSelect();}
	public virtual void OnStage42 () { selectStageNo = 42; StageSelect();}
	public virtual void OnStage43 () { selectStageNo = 43; StageSelect();}
	public virtual void OnStage44 () { selectStageNo = 44; StageSelect();}
	public virtual void OnStage45 () { selectStageNo = 45; StageSelect();}
	public virtual void OnStage46 () { selectStageNo = 46; StageSelect();}
	public virtual void OnStage47 () { selectStageNo = 47; StageSelect();}
	public virtual void OnStage48 () { selectStageNo = 48; StageSelect();}
	public virtual void OnStage49 () { selectStageNo = 49; StageSelect();}
	/// <summary>
	/// Last stage of world 3.
	/// </summary>
	public virtual void OnStage50 () { selectStageNo = 50; StageSelect();}
	/// <summary>
	/// First stage of world 4, which uses an offset of 50.
	/// </summary>
	public virtual void OnStage51 () { selectStageNo = 51; StageSelect();}
	public virtual void OnStage52 () { selectStageNo = 52; StageSelect();}
	public virtual void OnStage53 () { selectStageNo = 53; StageSelect();}
	public virtual void OnStage54 () { selectStageNo = 54; StageSelect();}
	public virtual void OnStage55 () { selectStageNo = 55; StageSelect();}
	public virtual void OnStage56 () { selectStageNo = 56; StageSelect();}
	public virtual void OnStage57 () { selectStageNo = 57; StageSelect();}
	public virtual void OnStage58 () { selectStageNo = 58; StageSelect();}
	public virtual void OnStage59 () { selectStageNo = 59; StageSelect();}
	/// <summary>
	/// Stage 60 is checked against missionStatusTbl[3] in StageSelectButton.
	/// </summary>
	public virtual void OnStage60 () { selectStageNo = 60; StageSelect();}
	public virtual void OnStage61 () { selectStageNo = 61; StageSelect();}
	public virtual void OnStage62 () { selectStageNo = 62; StageSelect();}
	public virtual void OnStage63 () { selectStageNo = 63; StageSelect();}
	public virtual void OnStage64 () { selectStageNo = 64; StageSelect();}
	public virtual void OnStage65 () { selectStageNo = 65; StageSelect();}
	public virtual void OnStage66 () { selectStageNo = 66; StageSelect();}
	public virtual void OnStage67 () { selectStageNo = 67; StageSelect();}
	public virtual void OnStage68 () { selectStageNo = 68; StageSelect();}
	public virtual void OnStage69 () { selectStageNo = 69; StageSelect();}
	public virtual void OnStage70 () { selectStageNo = 70; StageSelect();}
	public virtual void OnStage71 () { selectStageNo = 71; StageSelect();}
	public virtual void OnStage72 () { selectStageNo = 72; StageSelect();}
	public virtual void OnStage73 () { selectStageNo = 73; StageSelect();}
	public virtual void OnStage74 () { selectStageNo = 74; StageSelect();}
	/// <summary>
	/// Last stage of world 4.
	/// </summary>
	public virtual void OnStage75 () { selectStageNo = 75; StageSelect();}
	/// <summary>
	/// First stage of world 5, which uses an offset of 75.
	/// </summary>
	public virtual void OnStage76 () { selectStageNo = 76; StageSelect();}
	public virtual void OnStage77 () { selectStageNo = 77; StageSelect();}
	public virtual void OnStage78 () { selectStageNo = 78; StageSelect();}
	public virtual void OnStage79 () { selectStageNo = 79; StageSelect();}
	/// <summary>
	/// Stage 80 is checked against missionStatusTbl[4] in StageSelectButton.
	/// </summary>
	public virtual void OnStage80 () { selectStageNo = 80; StageSelect();}
	public virtual void OnStage81 () { selectStageNo = 81; StageSelect();}
	public virtual void OnStage82 () { selectStageNo = 82; StageSelect();}
	public virtual void OnStage83 () { selectStageNo = 83; StageSelect();}
	public virtual void OnStage84 () { selectStageNo = 84; StageSelect();}
	public virtual void OnStage85 () { selectStageNo = 85; StageSelect();}
	public virtual void OnStage86 () { selectStageNo = 86; StageSelect();}
	public virtual void OnStage87 () { selectStageNo = 87; StageSelect();}
	public virtual void OnStage88 () { selectStageNo = 88; StageSelect();}
	public virtual void OnStage89 () { selectStageNo = 89; StageSelect();}
	public virtual void OnStage90 () { selectStageNo = 90; StageSelect();}
	public virtual void OnStage91 () { selectStageNo = 91; StageSelect();}
	public virtual void OnStage92 () { selectStageNo = 92; StageSelect();}
	public virtual void OnStage93 () { selectStageNo = 93; StageSelect();}
	public virtual void OnStage94 () { selectStageNo = 94; StageSelect();}
	public virtual void OnStage95 () { selectStageNo = 95; StageSelect();}
	public virtual void OnStage96 () { selectStageNo = 96; StageSelect();}
	public virtual void OnStage97 () { selectStageNo = 97; StageSelect();}
	public virtual void OnStage98 () { selectStageNo = 98; StageSelect();}
	public virtual void OnStage99 () { selectStageNo = 99; StageSelect();}
	/// <summary>
	/// Highest stage with a handler and the last of world 5; none of these handlers maps to world
	/// 6.
	/// </summary>
	public virtual void OnStage100 () { selectStageNo = 100; StageSelect();}

	public virtual void Main () {}
}
