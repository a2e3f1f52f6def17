/*
 * Shows the game's one-time help tips and a few other popups, all built from prefabs under the UI
 * panels. Help state lives in three tables with matching indexes. StaticVar.helpTipsDataTbl is the
 * saved per-tip state, where 1 means pending. dispHelpMessageTbl marks tips queued for display,
 * and oldDispHelpMessageTbl marks the tip now on screen. DispHelpOnProc queues pending tips, each
 * Disp coroutine moves its tip from queued to on-screen and saves the state, and
 * HelpTipsDuplicationCheck tears down the shown tip and either keeps the sequence going or ends
 * it.
 */
using UnityEngine;
using System;
using System.Collections;

using Boo.Lang.Runtime;

public partial class MessageController : MonoBehaviour
{
	/// <summary>
	/// Coroutine for tip 5. It shows the bomb character with its happy sprite, waits one second,
	/// then adds the message, an arrow and an outline around the item buttons.
	/// </summary>
	public virtual IEnumerator DispHelpItemMessage()
	{
		UILabel helpItemMessageLabel = null;
		UILabel helpItemMessageLabelENG = null;
		DispHelpGeneralBomb();
		helpGeneralBombSprite.spriteName = "bombgeneral_good";
		yield return new WaitForSeconds(1f);
		// Marking the tip as on screen before dequeuing it lets HelpTipsDuplicationCheck later
		// find index 5 and destroy helpItemOutline.
		oldDispHelpMessageTbl[5] = 1;
		dispHelpMessageTbl[5] = 0;
		helpMessage = (GameObject)UnityEngine.Object.Instantiate(helpItemMessagePrefab);
		helpMessage.transform.parent = panel.transform;
		helpMessage.transform.localScale = new Vector3(1, 1, 1);
		helpMessage.transform.localPosition = new Vector3(78, -136, 0);
		// Only English overrides the prefab text: Label is blanked and LabelENG filled. For any
		// other language the prefab's own text is left as it is.
		if (StaticVar.language == "ENG")
		{
			helpItemMessageLabel = (UILabel)helpMessage.transform.FindChild("Label").GetComponent("UILabel");
			helpItemMessageLabelENG = (UILabel)helpMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
			helpItemMessageLabel.text = string.Empty;
			helpItemMessageLabelENG.text = "When you want to use an item, tap one of the item buttons at the bottom of the screen.\nThere are five types of items.";
		}
		arrowBakuBom = (GameObject)UnityEngine.Object.Instantiate(arrowBakuBomPrefab);
		arrowBakuBom.transform.parent = panel.transform;
		arrowBakuBom.transform.localScale = new Vector3(1, 1, 1);
		arrowBakuBom.transform.localPosition = new Vector3(0, -310, 0);
		helpItemOutline = (GameObject)UnityEngine.Object.Instantiate(helpItemOutlinePrefab);
		helpItemOutline.transform.parent = panel.transform;
		helpItemOutline.transform.localScale = new Vector3(1, 1, 1);
		helpItemOutline.transform.localPosition = new Vector3(0, -396, 0);
		// State 2 leaves this tip out of later DispHelpOnProc calls, which only queue entries
		// equal to 1.
		StaticVar.helpTipsDataTbl[5] = 2;
		this.HelpTipsDataSaveProc();
	}
	
	/// <summary>
	/// Coroutine for tip 6, following the same sequence as DispHelpItemMessage. Its prefab has a
	/// MissionButton whose two labels are also localized.
	/// </summary>
	public virtual IEnumerator DispHelpMissionMessage()
	{
		UILabel helpMissionMessageLabel = null;
		UILabel helpMissionMessageButtonLabel = null;
		UILabel helpMissionMessageLabelENG = null;
		UILabel helpMissionMessageButtonLabelENG = null;
		DispHelpGeneralBomb();
		helpGeneralBombSprite.spriteName = "bombgeneral_good";
		yield return new WaitForSeconds(1f);
		oldDispHelpMessageTbl[6] = 1;
		dispHelpMessageTbl[6] = 0;
		helpMessage = (GameObject)UnityEngine.Object.Instantiate(helpMissionMessagePrefab);
		helpMessage.transform.parent = panel.transform;
		helpMessage.transform.localScale = new Vector3(1, 1, 1);
		helpMessage.transform.localPosition = new Vector3(80, -134, 0);
		if (StaticVar.language == "ENG")
		{
			helpMissionMessageLabel = (UILabel)helpMessage.transform.FindChild("Label").GetComponent("UILabel");
			helpMissionMessageLabelENG = (UILabel)helpMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
			helpMissionMessageButtonLabel = (UILabel)helpMessage.transform.FindChild("MissionButton/Label").GetComponent("UILabel");
			helpMissionMessageButtonLabelENG = (UILabel)helpMessage.transform.FindChild("MissionButton/LabelENG").GetComponent("UILabel");
			helpMissionMessageLabel.text = string.Empty;
			helpMissionMessageButtonLabel.text = string.Empty;
			helpMissionMessageLabelENG.text = "You still have missions that are not cleared.\nClear the mission, and want you to get new bomb!";
			helpMissionMessageButtonLabelENG.text = "Challenge the Mission";
		}
		// Unlike tips 5 and 7, this tip is saved as 0 rather than 2.
		StaticVar.helpTipsDataTbl[6] = 0;
		this.HelpTipsDataSaveProc();
	}
	
	/// <summary>
	/// Leaves the mission tip by starting a mission directly. It does not go through
	/// HelpTipsDuplicationCheck, so it clears its own on-screen flag and destroys the bomb
	/// character itself.
	/// </summary>
	public virtual void HelpMissionStart()
	{
		oldDispHelpMessageTbl[6] = 0;
		UnityEngine.Object.Destroy(helpGeneralBomb);
		int stageNo = StaticVar.stageNo;
		// Stage 22 maps to mission 1, 46 to 2, 63 to 3 and 92 to 4, and the stage is stored as the
		// one to return to. For any other stage, returnStageNo and missionNo keep their previous
		// values but the mission still starts.
		if (stageNo == 22)
		{
			StaticVar.returnStageNo = 22;
			StaticVar.missionNo = 1;
		}
		else
		{
			if (stageNo == 46)
			{
				StaticVar.returnStageNo = 46;
				StaticVar.missionNo = 2;
			}
			else
			{
				if (stageNo == 63)
				{
					StaticVar.returnStageNo = 63;
					StaticVar.missionNo = 3;
				}
				else
				{
					if (stageNo == 92)
					{
						StaticVar.returnStageNo = 92;
						StaticVar.missionNo = 4;
					}
				}
			}
		}
		StaticVar.callType = "Play";
		playController.MissionPlayProc();
	}
	
	/// <summary>
	/// Coroutine for tip 7. It ends by raising helpLaserSightWaitOn after the save, so code reading
	/// that flag sees the tip already recorded as 2.
	/// </summary>
	public virtual IEnumerator DispHelpLaserSightStartMessage()
	{
		UILabel helpLaserSightStartMessageLabel = null;
		UILabel helpLaserSightStartMessageLabelENG = null;
		DispHelpGeneralBomb();
		helpGeneralBombSprite.spriteName = "bombgeneral_good";
		yield return new WaitForSeconds(1f);
		oldDispHelpMessageTbl[7] = 1;
		dispHelpMessageTbl[7] = 0;
		helpMessage = (GameObject)UnityEngine.Object.Instantiate(helpLaserSightStartMessagePrefab);
		helpMessage.transform.parent = panel.transform;
		helpMessage.transform.localScale = new Vector3(1, 1, 1);
		helpMessage.transform.localPosition = new Vector3(71, -132, 0);
		if (StaticVar.language == "ENG")
		{
			helpLaserSightStartMessageLabel = (UILabel)helpMessage.transform.FindChild("Label").GetComponent("UILabel");
			helpLaserSightStartMessageLabelENG = (UILabel)helpMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
			helpLaserSightStartMessageLabel.text = string.Empty;
			helpLaserSightStartMessageLabelENG.text = "A Laser Sight  is introduced to you now!";
		}
		StaticVar.helpTipsDataTbl[7] = 2;
		this.HelpTipsDataSaveProc();
		helpLaserSightWaitOn = true;
	}
	
	/// <summary>
	/// Builds the follow-up laser sight message with a TrialButton. It touches neither the help
	/// tables nor the bomb character, so it relies on helpMessage and the bomb already being
	/// managed by the caller.
	/// </summary>
	public virtual void DispHelpLaserSightMessage()
	{
		UILabel helpLaserSightMessageLabel = null;
		UILabel helpLaserSightMessageButtonLabel = null;
		UILabel helpLaserSightMessageLabelENG = null;
		UILabel helpLaserSightMessageButtonLabelENG = null;
		helpMessage = (GameObject)UnityEngine.Object.Instantiate(helpLaserSightMessagePrefab);
		helpMessage.transform.parent = panel.transform;
		helpMessage.transform.localScale = new Vector3(1, 1, 1);
		helpMessage.transform.localPosition = new Vector3(78, -136, 0);
		if (StaticVar.language == "ENG")
		{
			helpLaserSightMessageLabel = (UILabel)helpMessage.transform.FindChild("Label").GetComponent("UILabel");
			helpLaserSightMessageLabelENG = (UILabel)helpMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
			helpLaserSightMessageButtonLabel = (UILabel)helpMessage.transform.FindChild("TrialButton/Label").GetComponent("UILabel");
			helpLaserSightMessageButtonLabelENG = (UILabel)helpMessage.transform.FindChild("TrialButton/LabelENG").GetComponent("UILabel");
			helpLaserSightMessageLabel.text = string.Empty;
			helpLaserSightMessageButtonLabel.text = string.Empty;
			helpLaserSightMessageLabelENG.text = "The Laser Sight let's you hone the aim of the bombs that you fire.\nYou can exchange 150 coins at the shop for it.\nThis time it's free!  Try it out.";
			helpLaserSightMessageButtonLabelENG.text = "Try it out";
		}
	}
	
	/// <summary>
	/// Queues every tip whose saved state is 1, then raises dispHelpOn. Only indexes 0, 1 and 3 to
	/// 7 are copied, so a saved 1 at index 2, 8 or 9 is never queued here.
	/// </summary>
	public virtual void DispHelpOnProc()
	{
		StaticVar.helpTipsOn = false;
		if (StaticVar.helpTipsDataTbl[0] == 1)
		{
			dispHelpMessageTbl[0] = 1;
		}
		if (StaticVar.helpTipsDataTbl[1] == 1)
		{
			dispHelpMessageTbl[1] = 1;
		}
		if (StaticVar.helpTipsDataTbl[3] == 1)
		{
			dispHelpMessageTbl[3] = 1;
		}
		if (StaticVar.helpTipsDataTbl[4] == 1)
		{
			dispHelpMessageTbl[4] = 1;
		}
		if (StaticVar.helpTipsDataTbl[5] == 1)
		{
			dispHelpMessageTbl[5] = 1;
		}
		if (StaticVar.helpTipsDataTbl[6] == 1)
		{
			dispHelpMessageTbl[6] = 1;
		}
		if (StaticVar.helpTipsDataTbl[7] == 1)
		{
			dispHelpMessageTbl[7] = 1;
		}
		dispHelpOn = true;
	}
	
	/// <summary>
	/// Creates the bomb character only when none exists, so the tip coroutines can call this back
	/// to back and reuse one instance. Unity's null check also treats a destroyed object as null,
	/// so a fresh one is made after it is destroyed.
	/// </summary>
	public virtual void DispHelpGeneralBomb()
	{
		if (helpGeneralBomb == null)
		{
			helpGeneralBomb = (GameObject)UnityEngine.Object.Instantiate(helpGeneralBombPrefab);
			helpGeneralBomb.transform.parent = panel.transform;
			// Parenting keeps the world scale, so the local scale is reset to 1 to take the
			// panel's scale. The same reset follows every instantiate in this file.
			helpGeneralBomb.transform.localScale = new Vector3(1, 1, 1);
			helpGeneralBomb.transform.localPosition = new Vector3(400, -155, 0);
			helpGeneralBombSprite = (UISprite)helpGeneralBomb.GetComponent("UISprite");
		}
	}
	
	/// <summary>
	/// Writes the ten states as one string under the HelpTips key by appending each int in index
	/// order. With single-digit states {1,1,0,1,1,2,0,1,0,0}, the result is "1101120100".
	/// </summary>
	public virtual void HelpTipsDataSaveProc()
	{
		string str = null;
		str = string.Empty + StaticVar.helpTipsDataTbl[0];
		str = str + StaticVar.helpTipsDataTbl[1];
		str = str + StaticVar.helpTipsDataTbl[2];
		str = str + StaticVar.helpTipsDataTbl[3];
		str = str + StaticVar.helpTipsDataTbl[4];
		str = str + StaticVar.helpTipsDataTbl[5];
		str = str + StaticVar.helpTipsDataTbl[6];
		str = str + StaticVar.helpTipsDataTbl[7];
		str = str + StaticVar.helpTipsDataTbl[8];
		str = str + StaticVar.helpTipsDataTbl[9];
		PlayerPrefs.SetString("HelpTips", str);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Called when a tip is dismissed. The arrow is destroyed in every case, but only the first
	/// on-screen flag found in the order 0, 1, 3, 4, 5, 6, 7 is cleared, along with its extra
	/// objects.
	/// </summary>
	public virtual void HelpTipsDuplicationCheck()
	{
		if (arrowBakuBom != null)
		{
			UnityEngine.Object.Destroy(arrowBakuBom);
		}
		if (oldDispHelpMessageTbl[0] == 1)
		{
			oldDispHelpMessageTbl[0] = 0;
		}
		else
		{
			if (oldDispHelpMessageTbl[1] == 1)
			{
				oldDispHelpMessageTbl[1] = 0;
				if (tapHand != null)
				{
					UnityEngine.Object.Destroy(tapHand);
				}
				// Tip 1 also removes the tap hand and tells the BombMenu object to leave its help
				// mode. DontRequireReceiver keeps the call quiet if no method matches.
				GameObject.Find("BombMenu").SendMessage("HelpEndBombMenu", SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				if (oldDispHelpMessageTbl[3] == 1)
				{
					oldDispHelpMessageTbl[3] = 0;
				}
				else
				{
					if (oldDispHelpMessageTbl[4] == 1)
					{
						oldDispHelpMessageTbl[4] = 0;
					}
					else
					{
						if (oldDispHelpMessageTbl[5] == 1)
						{
							oldDispHelpMessageTbl[5] = 0;
							if (helpItemOutline != null)
							{
								UnityEngine.Object.Destroy(helpItemOutline);
							}
						}
						else
						{
							if (oldDispHelpMessageTbl[6] == 1)
							{
								oldDispHelpMessageTbl[6] = 0;
							}
							else
							{
								if (oldDispHelpMessageTbl[7] == 1)
								{
									oldDispHelpMessageTbl[7] = 0;
								}
							}
						}
					}
				}
			}
		}
		// Uses the shared field i. If any queued entry from 0 to 9 is 1, help display continues.
		// Only when the scan reaches i = 9 with nothing queued is the bomb character destroyed and
		// playController told the help sequence is over.
		for (i = 0; i < 10; i++)
		{
			if (dispHelpMessageTbl[i] == 1)
			{
				dispHelpOn = true;
				break;
			}
			else
			{
				if (i >= 9)
				{
					UnityEngine.Object.Destroy(helpGeneralBomb);
					playController.EndDispHelpMessage();
				}
			}
		}
	}
	
	/// <summary>
	/// Acts only while recOn is 1. It moves the scene's EveryplayThumbnail object into place and
	/// has it show or hide the bonus coin according to everyplayBonusOn.
	/// </summary>
	public virtual void DispEveryplayThumbnail()
	{
		if (StaticVar.recOn == 1)
		{
			everyplayThumbnail = GameObject.Find("EveryplayThumbnail");
			if (everyplayThumbnail != null)
			{
				everyplayThumbnail.transform.position = new Vector3(32.6f, 5, -7.7f);
				if (StaticVar.everyplayBonusOn)
				{
					everyplayThumbnail.SendMessage("DispBonusCoin", SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					everyplayThumbnail.SendMessage("DeleteBonusCoin", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	
	/// <summary>
	/// Moves the thumbnail to x = -20 whatever recOn is, and does nothing if the object is not
	/// found.
	/// </summary>
	public virtual void OutEveryplayThumbnail()
	{
		everyplayThumbnail = GameObject.Find("EveryplayThumbnail");
		if (everyplayThumbnail != null)
		{
			everyplayThumbnail.transform.position = new Vector3(- 20, 5, -7.7f);
		}
	}
	
	/// <summary>
	/// Uses the everyplayThumbnail reference left by an earlier Find rather than looking it up
	/// again. The bonus flag is cleared first, so a later DispEveryplayThumbnail hides the coin.
	/// </summary>
	public virtual void EveryplayUploadBonus()
	{
		StaticVar.everyplayBonusOn = false;
		everyplayThumbnail.SendMessage("DeleteBonusCoin", SendMessageOptions.DontRequireReceiver);
		this.UpdateMoveDispCoinProc(new Vector3(4.8f, 3, -10.4f), 3, 0);
	}
	
	public virtual void DispNewGameBoard()
	{
		newGameBoard = (GameObject)UnityEngine.Object.Instantiate(newGameBoardPrefab);
		newGameBoard.transform.parent = panel.transform;
		newGameBoard.transform.localPosition = new Vector3(0, 0, 0);
		newGameBoard.transform.localScale = new Vector3(1, 1, 1);
	}
	
	/// <summary>
	/// Outside the Title scene the settings object is destroyed and the policy goes on panel1, 84
	/// units down. On Title it is centred on panel.
	/// </summary>
	public virtual void DispPrivacyPolicy()
	{
		if (Application.loadedLevelName != "Title")
		{
			if (settingObject != null)
			{
				UnityEngine.Object.Destroy(settingObject);
			}
		}
		privacyPolicy = (GameObject)UnityEngine.Object.Instantiate(privacyPolicyPrefab);
		if (Application.loadedLevelName == "Title")
		{
			privacyPolicy.transform.parent = panel.transform;
			privacyPolicy.transform.localPosition = new Vector3(0, 0, 0);
		}
		else
		{
			privacyPolicy.transform.parent = panel1.transform;
			privacyPolicy.transform.localPosition = new Vector3(0, -84, 0);
		}
		privacyPolicy.transform.localScale = new Vector3(1, 1, 1);
	}
	
	/// <summary>
	/// Replaces an open privacy policy with the recording description on panel.
	/// </summary>
	public virtual void DispRecordedDescription()
	{
		if (privacyPolicy != null)
		{
			UnityEngine.Object.Destroy(privacyPolicy);
		}
		recordedDescription = (GameObject)UnityEngine.Object.Instantiate(recordedDescriptionPrefab);
		recordedDescription.transform.parent = panel.transform;
		recordedDescription.transform.localPosition = new Vector3(0, 0, 0);
		recordedDescription.transform.localScale = new Vector3(1, 1, 1);
	}

	/// <summary>
	/// Creates the message only if none exists. A second call while one is shown changes nothing,
	/// so its mesNo is ignored.
	/// </summary>
	public virtual void DispNetworkErrorMessage(int mesNo)
	{
		UILabel networkErrorMessageLabel = null;
		UILabel networkErrorMessageLabelENG = null;
		if (networkErrorMessage == null)
		{
			networkErrorMessage = (GameObject)UnityEngine.Object.Instantiate(networkErrorMessagePrefab);
			networkErrorMessage.transform.parent = panel2.transform;
			networkErrorMessage.transform.localPosition = new Vector3(0, 0, 0);
			networkErrorMessage.transform.localScale = new Vector3(1, 1, 1);
			networkErrorMessageLabel = (UILabel)networkErrorMessage.transform.FindChild("Label").GetComponent("UILabel");
			networkErrorMessageLabelENG = (UILabel)networkErrorMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
			// English always shows the same connection text and ignores mesNo. Otherwise mesNo 1
			// selects one Label text and any other value selects the second.
			if (StaticVar.language == "ENG")
			{
				networkErrorMessageLabel.text = string.Empty;
				networkErrorMessageLabelENG.text = "Please check your internet connection.";
			}
			else
			{
				if (mesNo == 1)
				{
					networkErrorMessageLabel.text = "\u8cfc\u5165\u3059\u308b\u306b\u306f\u30cd\u30c3\u30c8\u30ef\u30fc\u30af\u3078\u306e\n\u63a5\u7d9a\u304c\u5fc5\u8981\u3067\u3059";
				}
				else
				{
					networkErrorMessageLabel.text = "\u8cfc\u5165\u3092\u5fa9\u5143\u3059\u308b\u306b\u306f\u30cd\u30c3\u30c8\u30ef\u30fc\u30af\n\u3078\u306e\u63a5\u7d9a\u304c\u5fc5\u8981\u3067\u3059";
				}
			}
		}
	}
	
	/// <summary>
	/// Keeps at most one instance of this message at a time.
	/// </summary>
	public virtual void DispBomb8SleepCoinMessage()
	{
		if (bomb8SleepCoinMessage == null)
		{
			bomb8SleepCoinMessage = (GameObject)UnityEngine.Object.Instantiate(bomb8SleepCoinMessagePrefab);
			bomb8SleepCoinMessage.transform.parent = panel.transform;
			bomb8SleepCoinMessage.transform.localPosition = new Vector3(120, -215, 0);
			bomb8SleepCoinMessage.transform.localScale = new Vector3(1, 1, 1);
		}
	}
	
	public virtual void DispFloorChangeButton()
	{
	}
	
	public virtual void Main()
	{
	}
}
