/*
 * Handles the "no" choices on the clear, fail and last-boss result screens. Each handler decides
 * whether to continue or to load the StageSelect scene, and sets StaticVar.callType to match.
 */
using System;
using UnityEngine;

[Serializable]
public class NoMark : MonoBehaviour
{
    private PlayModeController playController;
    private MessageController messageController;
    private BGMController bgmController;
    
    public NoMark () {}
    
    public virtual void Awake()
    {
        playController = (PlayModeController) GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
        messageController = (MessageController) GameObject.Find("MessageController").GetComponent(typeof(MessageController));
        bgmController = (BGMController) GameObject.Find("BGMController").GetComponent(typeof(BGMController));
    }
    
    public virtual void OnClearNoMark()
    {
        // Only stage 100 with lastBossClear still 0 goes straight on to the next stage; every
        // other case returns to stage select as a normal play.
        if(StaticVar.stageNo == 100){
            if(StaticVar.lastBossClear == 0)
                playController.SendMessage("NextStage", SendMessageOptions.DontRequireReceiver);
            else{
                StaticVar.callType = "Play";
                Application.LoadLevel("StageSelect");
            }
        }else{
            StaticVar.callType = "Play";
            Application.LoadLevel("StageSelect");
        }
    }
    public virtual void OnFailNoMark()
    {
        // The flag is cleared before the scene loads so a later play does not start flagged as a
        // last-boss stage, while callType is set to "LastBoss" for stage select.
        if(StaticVar.lastBossStageOn){
            StaticVar.lastBossStageOn = false;
            StaticVar.callType = "LastBoss";
        }else
            StaticVar.callType = "Play";
        Application.LoadLevel("StageSelect");
    }
    public virtual void OnLastBossNoMark()
    {
        // Only state 2 advances to 3, is saved under "LastBoss" and stays on screen for message 3;
        // any other state leaves for stage select.
        if(StaticVar.lastBossClear == 2){
            StaticVar.lastBossClear = 3;
            PlayerPrefs.SetInt("LastBoss", StaticVar.lastBossClear);
            PlayerPrefs.Save();
            messageController.LastBossCyaMessage(3);
        }else{
            StaticVar.callType = "LastBoss";
            Application.LoadLevel("StageSelect");
        }
    }
    
    public virtual void Main()
    {
    }
}
