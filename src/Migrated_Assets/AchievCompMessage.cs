/*
 * Plays one reward animation chosen by a stored number and then removes its own object. Awake
 * caches the component on the scene object named MessageController. SetAchievNo stores the number
 * and FinishMessage reads it, so SetAchievNo must run first for any reward to play.
 */
using System;
using UnityEngine;

[Serializable]
public class AchievCompMessage : MonoBehaviour
{
    private MessageController messageController;
    private int bonusAchievNo;

    void Awake()
    {
        messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));
    }

    void FinishMessage()
    {
        // Numbers with no case here, including the default 0, play nothing but still reach the
        // Destroy below.
        int rewardType = bonusAchievNo;
        switch (rewardType)
        {
            case 1:
                // Cases 1 and 2 differ only in the second argument, 3 against 5.
                messageController.UpdateMoveDispCoinProc(new Vector3(10.0f, 2.25f, -12.2f), 3, 0);
                break;
            case 2:
                messageController.UpdateMoveDispCoinProc(new Vector3(10.0f, 2.25f, -12.2f), 5, 0);
                break;
            case 8:
                messageController.MoveJewelUp(new Vector3(110.0f, -132.0f, 0), 3);
                break;
            case 9:
                messageController.MoveEnergyUp(new Vector3(110.0f, -132.0f, 0), 3);
                break;
            case 10:
                messageController.MoveInfiniteEnergy(new Vector3(110.0f, -132.0f, 0), 2);
                break;
            case 11:
                messageController.MoveInfiniteEnergy(new Vector3(110.0f, -132.0f, 0), 3);
                break;
            case 12:
                messageController.MoveInfiniteEnergy(new Vector3(110.0f, -132.0f, 0), 5);
                break;
            case 13:
                messageController.MoveRapidFireBomb(new Vector3(110.0f, -132.0f, 0), 3);
                break;
            case 14:
                messageController.MovePinPointBomb(new Vector3(110.0f, -132.0f, 0), 3);
                break;
        }
        // This runs after the switch for every number, so the object is removed once the reward
        // call returns.
        Destroy(gameObject);
    }

    void SetAchievNo(int setAchievNo)
    {
        bonusAchievNo = setAchievNo;
    }
}
