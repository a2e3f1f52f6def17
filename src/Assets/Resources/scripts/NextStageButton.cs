/*
 * Handles the buttons on the stage result screens. The next-stage and failure handlers act only
 * when StaticVar.playStatus is "Clear" or "Over" respectively and no object tagged "Coin" is left,
 * then pass the request on by message. The last-boss handler records the boss stage as finished
 * and shows a message.
 */
using System;
using UnityEngine;

[Serializable]
public class NextStageButton : MonoBehaviour
{
    private PlayModeController playController;
    private MessageController messageController;
    private GameObject[] coinObject;
    private int dispStageNo;
    private string key;

    public NextStageButton () {}
    
    public virtual void Awake()
    {
        playController = (PlayModeController) GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
        messageController = (MessageController) GameObject.Find("MessageController").GetComponent(typeof(MessageController));
    }

    public virtual void NextStage()
    {
        if(StaticVar.playStatus == "Clear"){
            coinObject = GameObject.FindGameObjectsWithTag("Coin");
            // While any coin object remains, the press does nothing, so the button has no effect
            // until every coin is gone.
            if(coinObject.Length == 0){
                GameObject.Find("MessageController").gameObject.SendMessage("DeleteRankingErrorMessage", SendMessageOptions.DontRequireReceiver);
                playController.SendMessage("NextStage", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    public virtual void OnLastBossNextStage()
    {
        // The value 3 is written both to StaticVar and to the "LastBoss" key so it survives a
        // restart.
        StaticVar.lastBossClear = 3;
        PlayerPrefs.SetInt("LastBoss", StaticVar.lastBossClear);
        PlayerPrefs.Save();
        messageController.LastBossCyaMessage(2);
    }
    public virtual void FailNextStageOn()
    {
        if(StaticVar.playStatus == "Over"){
            coinObject = GameObject.FindGameObjectsWithTag("Coin");
            if(coinObject.Length == 0)
                GameObject.Find("ApplicationController").gameObject.SendMessage("ShowMovieProc", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Main()
    {
    }
}
