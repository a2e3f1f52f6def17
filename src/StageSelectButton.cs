/*
 * Handles the button that leaves a cleared or failed stage, going either back to stage select or
 * on to the next stage. OnStageSelectButton acts only while play status is "Clear" or "Over" and
 * no object tagged "Coin" or "Achiev" is left in the scene. It then either sends NextStage to the
 * PlayModeController cached in Awake or loads the StageSelect scene.
 */
using UnityEngine;

[System.Serializable]
public class StageSelectButton : MonoBehaviour {

    private PlayModeController playController;
	private GameObject[] coinObject;
	private GameObject[] achievMessage;
	
    public virtual void Awake () {
		playController	= (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
    }

    public virtual void OnStageSelectButton () {
        if(StaticVar.playStatus == "Clear" || StaticVar.playStatus == "Over"){

            achievMessage = GameObject.FindGameObjectsWithTag("Achiev");
            coinObject = GameObject.FindGameObjectsWithTag("Coin");
            if(coinObject.Length == 0 && achievMessage.Length == 0 ){
                StaticVar.adventRoboOn = false;

                // With worlds 1 to 5 all marked "1", a lastBossClear of 0 sends NextStage instead
                // of returning to stage select.
                if(StaticVar.clearWorld[1] == "1" && StaticVar.clearWorld[2] == "1"
                    && StaticVar.clearWorld[3] == "1" && StaticVar.clearWorld[4] == "1" && StaticVar.clearWorld[5] == "1"){
                    if(StaticVar.lastBossClear == 0){
                        playController.SendMessage("NextStage", SendMessageOptions.DontRequireReceiver);
                    } else {
                        StaticVar.callType = "Play";
						GameObject.Find("ApplicationController").gameObject.SendMessage("DeleteNendAdBanner", SendMessageOptions.DontRequireReceiver);
                        Application.LoadLevel("StageSelect");
                    }
                } else if (StaticVar.stageNo == 20 && StaticVar.missionStatusTbl[1] == 0) {
                    MissionStartProc();
                } else if (StaticVar.stageNo == 40 && StaticVar.missionStatusTbl[2] == 0) {
                    MissionStartProc();
                } else if (StaticVar.stageNo == 60 && StaticVar.missionStatusTbl[3] == 0) {
                    MissionStartProc();
                } else if (StaticVar.stageNo == 80 && StaticVar.missionStatusTbl[4] == 0) {
                    MissionStartProc();
                } else {
		    StaticVar.callType = "Play";
		GameObject.Find("ApplicationController").gameObject.SendMessage("DeleteNendAdBanner", SendMessageOptions.DontRequireReceiver);
                    Application.LoadLevel("StageSelect");
                }
            }
        }
    }
	
	/// <summary>
	/// Removes the ranking error message before asking the play controller for the next stage.
	/// </summary>
	public virtual void MissionStartProc () {
        GameObject.Find("MessageController").gameObject.SendMessage("DeleteRankingErrorMessage", SendMessageOptions.DontRequireReceiver);
        playController.SendMessage("NextStage", SendMessageOptions.DontRequireReceiver);
	}
	
    public virtual void Main () {}
}
