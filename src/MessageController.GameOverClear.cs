/*
 * Runs the end-of-stage screens for both failing and clearing a stage, with records kept in
 * StaticVar and saved to PlayerPrefs. On a failure, GameOverProc either shows a paid continue
 * board or starts DispGameOverMessageProc. That method saves new records, fills the fail board,
 * calls SetScoreProc and then adds buttons or hands over to LastBossProc. On a clear,
 * DispGameClearMessage starts DispGameClearMessageProc, which counts up the energy bonus, grades
 * stars and saves records, then opens either the advent-robot sequence or the clear board. The
 * fields highScoreBK and bestTimeBK must be captured before the stored records are overwritten,
 * because SetScoreProc compares the old records with the current score to detect a new record.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class MessageController : MonoBehaviour
{
	/// <summary>
	/// Coroutine run when the player fails a stage; it either opens the continue board or goes
	/// straight to the fail board.
	/// </summary>
	public IEnumerator GameOverProc()
	{
		UILabel continueLabel = null;
		UILabel failLabel = null;
		UILabel refillButtonLabel = null;
		UILabel continueLabelENG = null;
		UILabel coinLabelENG = null;
		UILabel refillButtonLabelENG = null;
		UISprite coinSpriteObj = null;

		// A give-up skips the two-second pause, so the board appears at once.
		if (! StaticVar.giveUpOn)
		{
			if (StaticVar.lastBossStageOn == true)
			{
				yield return new WaitForSeconds(2.0f);
			}
			else
			{
				yield return new WaitForSeconds(2.0f);
			}
		}

		// Dims the scene light behind whichever board is shown next.
		lightObject.color = Color.grey;			

		// The continue board needs at least 3 coins, matching the "x3" price label, and is never
		// offered on the last boss stage, after a give-up, or in expert mode.
		if (StaticCoin.TotalCoin() >= 3 && ! StaticVar.lastBossStageOn && ! StaticVar.giveUpOn && ! StaticVar.expertOn)
		{
			continueBoard = (GameObject)Instantiate(continueBoardPrefab);
			continueBoard.transform.parent = panel.transform;
			continueBoard.transform.localScale = new Vector3(1, 1, 1);
			continueBoard.transform.localPosition = new Vector3(0, -15, 0);

			// For English, the default-language labels are blanked and their ENG twins are filled
			// in, so only one set of text is visible.
			if (StaticVar.language == "ENG")
			{ 
				continueLabel = (UILabel)continueBoard.transform.FindChild("ContinueLabel").GetComponent("UILabel");
				continueLabelENG = (UILabel)continueBoard.transform.FindChild("ContinueLabelENG").GetComponent("UILabel");
				failLabel = (UILabel)continueBoard.transform.FindChild("FailLabel").GetComponent("UILabel");
				coinSpriteObj = (UISprite)continueBoard.transform.FindChild("CoinSprite").GetComponent("UISprite");
				coinLabelENG = (UILabel)continueBoard.transform.FindChild("CoinLabelENG").GetComponent("UILabel");
				refillButtonLabel = (UILabel)continueBoard.transform.FindChild("RefillButton/Label").GetComponent("UILabel");
				refillButtonLabelENG = (UILabel)continueBoard.transform.FindChild("RefillButton/LabelENG").GetComponent("UILabel");

				continueLabel.text = string.Empty;
				failLabel.text = string.Empty;
				refillButtonLabel.text = string.Empty;

				continueLabelENG.text = "Continue?";
				coinLabelENG.text = "x3";
				refillButtonLabelENG.text = "Pay coins";

				// Moves and enlarges the coin sprite to fit beside the English "x3" label.
				coinSpriteObj.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
				coinSpriteObj.transform.localPosition = new Vector3(-21, 84, 0);
			}

			// The timer label is looked up in every language, because the continue countdown
			// writes to it.
			continueTimerLabel = (UILabel)continueBoard.transform.Find("ContinueTimer").GetComponent("UILabel");

			// This method only resets the counter and raises the flag; it doesn't advance the
			// countdown itself.
			continueTimer = 0;
			continueTimerOn = true;
		}
		else
		{
			// Clearing giveUpOn here means the next game over waits again and can offer the
			// continue board.
			if (StaticVar.giveUpOn)
			{
				StaticVar.giveUpOn = false;
			}

			StartCoroutine(DispGameOverMessageProc());
		}
	}

	/// <summary>
	/// Builds the fail board, saves any new high score or best time, and picks the buttons or the
	/// last-boss sequence to show next.
	/// </summary>
	public IEnumerator DispGameOverMessageProc()
	{
		UILabel failTopPanelLabel = null;
		UILabel failTopPanelLabelENG = null;

		// The banner ad is shown only outside the last boss and when chargesOn is 0; adBannerOn
		// records that it was shown. DontRequireReceiver means a missing handler raises no error,
		// but the scene still needs an object named ApplicationController.
		if (StaticVar.lastBossOn == false)
		{
			if (StaticVar.chargesOn == 0)
			{
				DeleteItemBanner();
				GameObject.Find("ApplicationController").gameObject.SendMessage("DispNendAdBanner", SendMessageOptions.DontRequireReceiver);
				adBannerOn = true;
			}
		}
		
		failBoardPanel = (GameObject)Instantiate(failBoardPanelPrefab);
		failBoardPanel.transform.parent = panel.transform;
		failBoardPanel.transform.localScale = new Vector3(1, 1, 1);
		failBoardPanel.transform.localPosition = new Vector3(0, -3, 0);

		// Same English label swap as the continue board: blank the default label and fill the ENG
		// one.
		if (StaticVar.language == "ENG")
		{ 
			failTopPanelLabel = (UILabel)failBoardPanel.transform.FindChild("TopPanelFailed/Label").GetComponent("UILabel");
			failTopPanelLabelENG = (UILabel)failBoardPanel.transform.FindChild("TopPanelFailed/LabelENG").GetComponent("UILabel");
			failTopPanelLabel.text = string.Empty;
			failTopPanelLabelENG.text = "Fail stage clear";
		}

		// These label and outline references are kept in fields because SetScoreProc writes to
		// clearHighScoreLabel and bestTimeLabel later.
		scoreTitleLabel = (UILabel)failBoardPanel.transform.Find("ScoreTitle").GetComponent("UILabel");
		highScoreTitleLabel = (UILabel)failBoardPanel.transform.Find("HighScoreTitle").GetComponent("UILabel");
		bestTimeTitleLabel = (UILabel)failBoardPanel.transform.Find("BestTimeTitle").GetComponent("UILabel");
		clearScoreLabel = (UILabel)failBoardPanel.transform.Find("Score").GetComponent("UILabel");
		clearHighScoreLabel = (UILabel)failBoardPanel.transform.Find("HighScore").GetComponent("UILabel");
		bestTimeLabel = (UILabel)failBoardPanel.transform.Find("BestTime").GetComponent("UILabel");
		bestTimeSecLabel = (UILabel)failBoardPanel.transform.Find("BestTimeSec").GetComponent("UILabel");
		scoreOutline = (UISprite)failBoardPanel.transform.Find("ScoreOutline").GetComponent("UISprite");
		highScoreOutline = (UISprite)failBoardPanel.transform.Find("HighScoreOutline").GetComponent("UISprite");
		bestTimeOutline = (UISprite)failBoardPanel.transform.Find("BestTimeOutline").GetComponent("UISprite");
		
		// The previous high score is saved before it can be replaced, so the board shows the old
		// record. For example, with an old record of 1200 and a score of 1500, highScoreBK is 1200
		// and the stored record becomes 1500.
		highScoreBK = StaticVar.highScore[StaticVar.stageNo];
		
		if (StaticVar.highScore[StaticVar.stageNo] < StaticVar.gameScore)
		{ 
			StaticVar.highScore[StaticVar.stageNo] = StaticVar.gameScore;
			
			key = "HighScore" + StaticVar.stageNo;
			// The key is built from the stage number, for example "HighScore12" for stage 12, and
			// is saved at once.
			PlayerPrefs.SetInt(key, StaticVar.highScore[StaticVar.stageNo]);
			PlayerPrefs.Save();
		}
		
		bestTimeBK = StaticVar.bestTime[StaticVar.stageNo];
		
		// A clearTime of 0 means no time was recorded, so nothing changes. A stored best time of 0
		// means none exists yet, so any positive time replaces it: best 0 and clear 4530 store
		// 4530.
		if (StaticVar.clearTime > 0)
		{ 
			if (StaticVar.bestTime[StaticVar.stageNo] > StaticVar.clearTime || StaticVar.bestTime[StaticVar.stageNo] == 0)
			{ 
				StaticVar.bestTime[StaticVar.stageNo] = StaticVar.clearTime;
			
				key = "BestTime" + StaticVar.stageNo;
				PlayerPrefs.SetInt(key, StaticVar.bestTime[StaticVar.stageNo]);
				PlayerPrefs.Save();
			}
		}
		
		// On the last boss stage the score area is emptied, its underline sprites are removed, and
		// a banner is placed on the fail board instead.
		if (StaticVar.lastBossStageOn == true)
		{
			scoreTitleLabel.text = string.Empty;
			highScoreTitleLabel.text = string.Empty;
			bestTimeTitleLabel.text = string.Empty;
			clearScoreLabel.text = string.Empty;
			clearHighScoreLabel.text = string.Empty;
			bestTimeLabel.text = string.Empty;
			bestTimeSecLabel.text = string.Empty;

			scoreOutline.spriteName = string.Empty;
			highScoreOutline.spriteName = string.Empty;
			bestTimeOutline.spriteName = string.Empty;
			
			lastBossBanner = (GameObject)Instantiate(lastBossBannerPrefab);
			lastBossBanner.transform.parent = failBoardPanel.transform;
			lastBossBanner.transform.localScale = new Vector3(1, 1, 1);
			lastBossBanner.transform.localPosition = new Vector3(0, -62, 0);
		}
		else
		{
			scoreTitleLabel.text = "Score";
			highScoreTitleLabel.text = "High Score";
			bestTimeTitleLabel.text = "Best Time";
			bestTimeSecLabel.text = "sec";

			scoreOutline.spriteName = "underline";
			highScoreOutline.spriteName = "underline";
			bestTimeOutline.spriteName = "underline";

			// The score label shows this run's score, and the high score label shows the previous
			// record held in highScoreBK.
			clearScoreLabel.text = string.Empty + StaticVar.gameScore;
			clearHighScoreLabel.text = string.Empty + highScoreBK;

			// Times are stored as whole hundredths of a second: a bestTimeBK of 4530 becomes 45.30
			// with "f2". A value of 0 means no best time, so dashes are shown instead.
			if (bestTimeBK > 0)
			{
				bestTime = (float) bestTimeBK * 0.01f;
				bestTimeLabel.text = bestTime.ToString("f2");
			}
			else
			{
				bestTimeLabel.text = "--.--";
			}


			// Board type 2 marks the fail board, so SetScoreProc checks only the high score and
			// skips the best-time check.
			SetScoreProc(2);
		}
		
		// During the last boss no buttons are added here; LastBossProc takes over.
		if (StaticVar.lastBossOn == true)
		{
			StartCoroutine(LastBossProc());
		}
		else
		{  
			if (StaticVar.lastBossStageOn == true)
			{
				DispLastBossFailBoardButton();
			}
			else
			{ 
				DispMessageButton(2);
				DispFailBoardButton();

				// When recOn is 0 a recommendation prefab is shown. Otherwise, after a 0.3 second
				// pause, recording is stopped, the bonus flag is cleared and the thumbnail is
				// shown.
				if (StaticVar.recOn == 0)
				{
					everyplayRecommend = (GameObject)Instantiate(everyplayRecommendPrefab);
					everyplayRecommend.transform.parent = failBoardPanel.transform;
					everyplayRecommend.transform.localScale = new Vector3(1, 1, 1);
					everyplayRecommend.transform.localPosition = new Vector3(-100, 38, 0);
				}
				else
				{
					yield return new WaitForSeconds(0.3f);
					
					GameObject.Find("ApplicationController").gameObject.SendMessage("StopRecording", SendMessageOptions.DontRequireReceiver);
					StaticVar.everyplayBonusOn = false;
					
					DispEveryplayThumbnail();
				}
			}
		}
	}
	
	/// <summary>
	/// Brightens the light again, then after two seconds places the bomb object and raises the
	/// flags for the last-boss animation; this coroutine doesn't advance lastBossTimer itself.
	/// </summary>
	public IEnumerator LastBossProc()
	{
		lightObject.color = Color.white;
		
		yield return new WaitForSeconds(2.0f);
		
		generalBomb = (GameObject)Instantiate(generalBombPrefab);
		generalBomb.transform.parent = panel.transform;
		generalBomb.transform.localScale = new Vector3(1, 1, 1);
		generalBomb.transform.localPosition = new Vector3(260, -183, 0);
		
		lastBossTimer = 0;
		lastBossProcOn = true;
		lastBossAnime1On = true;
	}

	/// <summary>
	/// Both buttons sit at the fail board's local origin, so their on-screen layout comes from the
	/// prefabs themselves.
	/// </summary>
	public void DispLastBossFailBoardButton()
	{
		lastBossReplayButton = (GameObject)Instantiate(lastBossReplayButtonPrefab);
		lastBossReplayButton.transform.parent = failBoardPanel.transform;
		lastBossReplayButton.transform.localScale = new Vector3(1, 1, 1);
		lastBossReplayButton.transform.localPosition = new Vector3(0, 0, 0);
		
		lastBossStageSelect = (GameObject)Instantiate(lastBossStageSelectPrefab);
		lastBossStageSelect.transform.parent = failBoardPanel.transform;
		lastBossStageSelect.transform.localScale = new Vector3(1, 1, 1);
		lastBossStageSelect.transform.localPosition = new Vector3(0, 0, 0);
	}	

	/// <summary>
	/// Adds the stage-select and try-again buttons, each with its speech-bubble object, to the fail
	/// board, and may add a next-stage button.
	/// </summary>
	public void DispFailBoardButton()
	{	
		GameObject fukidasiObj = null;
		GameObject replayFukidasiObj = null;

		failStageSelectButton = (GameObject)Instantiate(failStageSelectButtonPrefab);
		failStageSelectButton.transform.parent = failBoardPanel.transform;
		failStageSelectButton.transform.localScale = new Vector3(1, 1, 1);
		failStageSelectButton.transform.localPosition = new Vector3(0, 0, 0);

		fukidasiObj = (GameObject)Instantiate(stageSelectFukidasiPrefab);
		fukidasiObj.transform.parent = failBoardPanel.transform;
		fukidasiObj.transform.localScale = new Vector3(1, 1, 1);
		fukidasiObj.transform.localPosition = new Vector3(-103, -227, 0);

		tryAgainButton = (GameObject)Instantiate(tryAgainButtonPrefab);
		tryAgainButton.transform.parent = failBoardPanel.transform;
		tryAgainButton.transform.localScale = new Vector3(1, 1, 1);
		tryAgainButton.transform.localPosition = new Vector3(0, 0, 0);

		replayFukidasiObj = (GameObject)Instantiate(replayFukidasiPrefab);
		replayFukidasiObj.transform.parent = failBoardPanel.transform;
		replayFukidasiObj.transform.localScale = new Vector3(1, 1, 1);
		replayFukidasiObj.transform.localPosition = new Vector3(-3, -227, 0);

		// The next-stage button is added only in worlds below 6, with a network connection, and
		// when UnityAdsController.checkShow() returns true. The early return still leaves the four
		// objects above in place.
		if (StaticVar.worldNo < 6)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				return;
			}
			
			checkShowOn = UnityAdsController.checkShow();
		
			if (checkShowOn)
			{
				failNextStageButton = (GameObject)Instantiate(failNextStageButtonPrefab);
				failNextStageButton.transform.parent = failBoardPanel.transform;
				failNextStageButton.transform.localScale = new Vector3(1, 1, 1);
				failNextStageButton.transform.localPosition = new Vector3(0, 0, 0);
			}
		}
	}

	/// <summary>
	/// Compares the backed-up records with this run's results, animates whichever label improved,
	/// and on any improvement sends the ranking and places a new-record badge. boardType 1 is used
	/// for the clear board and 2 for the fail board.
	/// </summary>
	public void SetScoreProc(int boardType)
	{
		bool updateOn = false;

		string saveRankingKey = null;
		
		updateOn = false; 

		// The label is filled from the stored high score, which the caller has already raised to
		// gameScore; enabling TweenScale plays the label's scale animation.
		if (highScoreBK < StaticVar.gameScore)
		{
			updateOn = true;

			clearHighScoreLabel.text = string.Empty + StaticVar.highScore[StaticVar.stageNo];

			if (clearHighScoreLabel != null)
			{
				TweenScale tweenScaleHighScoreLabel = (TweenScale)clearHighScoreLabel.GetComponent(typeof(TweenScale));
				tweenScaleHighScoreLabel.enabled = true;
			}
		}
		
		// Best time counts only on the clear board and only when a time was recorded. A bestTimeBK
		// of 0, meaning no earlier time, always counts as an improvement.
		if (boardType == 1 && StaticVar.clearTime > 0)
		{ 
			if (bestTimeBK > StaticVar.clearTime || bestTimeBK == 0)
			{
				updateOn = true;
				
				bestTime = StaticVar.bestTime[StaticVar.stageNo] * 0.01f;
				bestTimeLabel.text = bestTime.ToString ("f2");

				if (bestTimeLabel != null)
				{
					TweenScale tweenScaleBestTimeLabel = (TweenScale)bestTimeLabel.GetComponent(typeof(TweenScale));
					tweenScaleBestTimeLabel.enabled = true;
				}
			} 
		}

		if (updateOn == true)
		{
			// The ranking class is "s" plus the stage number, for example "s12".
			saveClass = "s" + StaticVar.stageNo;

			// Debug builds send "1" as the last SaveRanking argument and other builds send "0".
			if (UnityEngine.Debug.isDebugBuild)
			{
				saveRankingKey = "1";
			}
			else
			{
				saveRankingKey = "0";
			}

			// Each of the three stage ranges makes the same call, and together the ranges cover
			// every stage number. The call sends the current stored best time and high score
			// together, even if only one of them improved.
			if (StaticVar.stageNo <= 10)
			{ 
				AWSController.saveRankingVersionNo = StaticVar.versionNo;
				AWSController.SaveRanking(StaticVar.userKey, saveClass, StaticVar.bestTime[StaticVar.stageNo], StaticVar.highScore[StaticVar.stageNo], StaticVar.userName, saveRankingKey);
			}
			else if (StaticVar.stageNo > 10 && StaticVar.stageNo <= 50)
			{ 
				AWSController.saveRankingVersionNo = StaticVar.versionNo;
				AWSController.SaveRanking(StaticVar.userKey, saveClass, StaticVar.bestTime[StaticVar.stageNo], StaticVar.highScore[StaticVar.stageNo], StaticVar.userName, saveRankingKey);
			}
			else if (StaticVar.stageNo >= 51)
			{ 
				AWSController.saveRankingVersionNo = StaticVar.versionNo;
				AWSController.SaveRanking(StaticVar.userKey, saveClass, StaticVar.bestTime[StaticVar.stageNo], StaticVar.highScore[StaticVar.stageNo], StaticVar.userName, saveRankingKey);
			} 
			
			// The badge is parented to the board that matches boardType and is skipped when that
			// board doesn't exist.
			if (boardType == 1)
			{
				if (clearBoardPanel != null)
				{
					newRecord = (GameObject)Instantiate(newRecordPrefab);
					newRecord.transform.parent = clearBoardPanel.transform;
					newRecord.transform.localScale = new Vector3(1, 1, 1);
					newRecord.transform.localPosition = new Vector3(0, 110, 0);
				}
			} 
			else
			{ 
				if (failBoardPanel != null)
				{
					newRecord = (GameObject)Instantiate(newRecordPrefab);
					newRecord.transform.parent = failBoardPanel.transform;
					newRecord.transform.localScale = new Vector3(1, 1, 1);
					newRecord.transform.localPosition = new Vector3(0, 110, 0);
				}
			} 
		} 
	}
	
	/// <summary>
	/// Raises the world's cleared-stage number to the displayed stage if it is higher, saves it,
	/// then asks playController to move to the next stage.
	/// </summary>
	public void FailNextStageProc()
	{
		dispStageNo = StaticSetDispStageNo.SetDispStageNo();
		
		if (StaticVar.clearStageNo[StaticVar.worldNo] < dispStageNo)
		{
			StaticVar.clearStageNo[StaticVar.worldNo] = dispStageNo;
			
			key = "ClearStage" + StaticVar.worldNo;
			PlayerPrefs.SetInt(key, StaticVar.clearStageNo[StaticVar.worldNo]);
			PlayerPrefs.Save();
		}

		// クリアはランキングエラー表示を消す
		DeleteRankingErrorMessage();

		playController.SendMessage("NextStage", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Dims the light before the clear sequence starts.
	/// </summary>
	public void DispGameClearMessage()
	{
		lightObject.color = Color.grey;
		
		StartCoroutine(DispGameClearMessageProc());
	}
	
	/// <summary>
	/// Adds the energy bonus to the score, grades stars, saves records, and then starts either the
	/// advent-robot sequence or the clear board.
	/// </summary>
	public IEnumerator DispGameClearMessageProc()
	{
		GameObject blockbObject = null;
		GameObject energyBonus = null;
		GameObject energyMark = null;
		GameObject bonusLabelObject = null;
		GameObject bonusScoreObject = null;
		GameObject blockbBonus = null;

		// Finding the object named "newBlockb(Clone)" selects the larger bonus path, which
		// rearranges the bonus panel and adds a fixed 10000 on top of the energy bonus.
		blockbObject = GameObject.Find("newBlockb(Clone)");
		
		if (blockbObject != null)
		{ 
			bonusPanel = (GameObject)Instantiate(bonusPanelPrefab);
			bonusPanel.transform.parent = panel.transform;
			bonusPanel.transform.localScale = new Vector3(1, 1, 1);
			bonusPanel.transform.localPosition = new Vector3(0, 500, 0);
		
			energyBonus = bonusPanel.transform.Find("EnergyBonus").gameObject;
			energyBonus.transform.localPosition = new Vector3(1, -23, 0);
			energyMark = bonusPanel.transform.Find("Sprite").gameObject;
			energyMark.transform.localPosition = new Vector3(-73, -79, 0);
		
			bonusLabelObject = bonusPanel.transform.Find("BonusLabel").gameObject;
			bonusLabelObject.transform.localPosition = new Vector3(-56, -73, 0);
			bonusScoreObject = bonusPanel.transform.Find("BonusScoreLabel").gameObject;
			bonusScoreObject.transform.localPosition = new Vector3(15, -56, 0);
		
			bonusLabel = (UILabel)bonusPanel.transform.Find("BonusLabel").GetComponent("UILabel");
			bonusScoreLabel = (UILabel)bonusPanel.transform.Find("BonusScoreLabel").GetComponent("UILabel");
		
			yield return new WaitForSeconds(0.5f);

			// The bonus counts up one energy at a time, 0.2 seconds per step. For example, with
			// energy 3 and a bonusScoreValue of 500, the label shows 500, 1000 and then 1500.
			if (StaticVar.energy > 0)
			{ 
				bonusLabel.text = "x" + " " + (StaticVar.energy) + " " + "= ";
		
				bonusScore = 0;
		
				for (i = 0; i < StaticVar.energy; i++)
				{
					bonusScore = bonusScore + bonusScoreValue;
					bonusScoreLabel.text = string.Empty + (bonusScore);

					yield return new WaitForSeconds(0.2f);
				}
			}
			else
			{
				bonusLabel.text = "x 0 = ";
				bonusScore = 0;
				bonusScoreLabel.text = string.Empty + (bonusScore);
			}

			yield return new WaitForSeconds(0.5f);
			blockbBonus = (GameObject)Instantiate(blockbBonusPrefab);
			blockbBonus.transform.parent = bonusPanel.transform;
			blockbBonus.transform.localScale = new Vector3(1, 1, 1);
			blockbBonus.transform.localPosition = new Vector3(0, 0, 0);
		
			yield return new WaitForSeconds(1.0f);
			
			// The shown score label is refreshed only here, after the count-up finishes, and the
			// bonus panel is removed straight afterwards.
			StaticVar.gameScore = StaticVar.gameScore + bonusScore + 10000;
			scoreLabel.text = string.Empty + (StaticVar.gameScore);
		
			Destroy(bonusPanel);
		}
		else if (StaticVar.energy > 0 && ! StaticVar.bomb8On)
		{ 
			bonusPanel = (GameObject)Instantiate(bonusPanelPrefab);
			bonusPanel.transform.parent = panel.transform;
			bonusPanel.transform.localScale = new Vector3(1, 1, 1);
			bonusPanel.transform.localPosition = new Vector3(0, 500, 0);
		
			bonusLabel = (UILabel)bonusPanel.transform.Find("BonusLabel").GetComponent("UILabel");
			bonusScoreLabel = (UILabel)bonusPanel.transform.Find("BonusScoreLabel").GetComponent("UILabel");
		
			yield return new WaitForSeconds(0.5f);
			
			bonusLabel.text = "x" + " " + (StaticVar.energy) + " " + "= ";
		
			bonusScore = 0;
		
			for (i = 0; i < StaticVar.energy; i++)
			{
				bonusScore = bonusScore + bonusScoreValue;
				bonusScoreLabel.text = string.Empty + (bonusScore);
		
				yield return new WaitForSeconds(0.2f);
			}
		
			yield return new WaitForSeconds(1.0f);
		
			StaticVar.gameScore = StaticVar.gameScore + bonusScore;
			scoreLabel.text = string.Empty + (StaticVar.gameScore);
		
			Destroy(bonusPanel);
		}
		else
		{
			yield return new WaitForSeconds(1.0f);
		}
		
		Destroy(clearMessage);
		
		starDataBK = StaticVar.starData[StaticVar.stageNo];
		starMaxScore = StaticVar.starScore[StaticVar.stageNo];
		// Two stars need half of the three-star score, rounded down by the int cast. With
		// starMaxScore 30001, starMinScore is 15000, so a score of 20000 earns 2 stars and 14999
		// earns 1.
		starMinScore = (int)(starMaxScore * 0.5f);
		
		if (starMaxScore <= StaticVar.gameScore)
		{
			starCount = 3;
		}
		else if (starMinScore <= StaticVar.gameScore)
		{
			starCount = 2;
		}
		else
		{
			starCount = 1;
		}
		
		// Stored stars only ever rise; a worse run keeps the earlier rating.
		if (StaticVar.starData[StaticVar.stageNo] < starCount)
		{
			StaticVar.starData[StaticVar.stageNo] = starCount;
			
			key = "Star" + StaticVar.stageNo;
			PlayerPrefs.SetInt(key, StaticVar.starData[StaticVar.stageNo]);
			PlayerPrefs.Save();
		}
		
		// The same record update as on the fail path. The backups are refreshed here so that later
		// comparisons use this run's previous records.
		highScoreBK = StaticVar.highScore[StaticVar.stageNo];
		
		if (StaticVar.highScore[StaticVar.stageNo] < StaticVar.gameScore)
		{ 
			StaticVar.highScore[StaticVar.stageNo] = StaticVar.gameScore;
			
			key = "HighScore" + StaticVar.stageNo;
			PlayerPrefs.SetInt(key, StaticVar.highScore[StaticVar.stageNo]);
			PlayerPrefs.Save();
		}
		
		bestTimeBK = StaticVar.bestTime[StaticVar.stageNo];
		
		if (StaticVar.clearTime > 0)
		{ 
			if (StaticVar.bestTime[StaticVar.stageNo] > StaticVar.clearTime || StaticVar.bestTime[StaticVar.stageNo] == 0)
			{ 
				StaticVar.bestTime[StaticVar.stageNo] = StaticVar.clearTime;
			
				key = "BestTime" + StaticVar.stageNo;
				PlayerPrefs.SetInt(key, StaticVar.bestTime[StaticVar.stageNo]);
				PlayerPrefs.Save();
			}
		}
		
		// Expert mode goes straight to the clear board and never triggers an advent robot.
		if (StaticVar.expertOn)
		{ 
			StartCoroutine(DispClearBoardPanel());
		}
		else
		{ 
			if (StaticVar.debugOn)
			{ 
				// debugAdvent values 1, 2 and 3 choose robot 0, 1 and 2. Any other nonzero value
				// leaves adventRoboNo as it was but still starts the sequence. The value is reset
				// to 0 so the override fires only once.
				if (StaticVar.debugAdvent != 0)
				{ 
					// Score and clear time are backed up before the robot sequence starts.
					gameScoreBackup = StaticVar.gameScore;
					clearTimeBackUp = StaticVar.clearTime;
	
					if (StaticVar.debugAdvent == 1)
					{
						StaticVar.adventRoboNo = 0;
					}		
					else if (StaticVar.debugAdvent == 2)
					{
						StaticVar.adventRoboNo = 1;
					}
					else if (StaticVar.debugAdvent == 3)
					{
						StaticVar.adventRoboNo = 2;
					}

					StaticVar.debugAdvent = 0;
					StaticVar.adventRoboOn = true;
		
					StartCoroutine(StartAdventRoboProc());
				}
				else
				{
					StartCoroutine(DispClearBoardPanel());
				}
			}
			else
			{
				// DecisionAdventRobo may set adventRoboOn; if it doesn't, the flag keeps its
				// earlier value and decides which coroutine runs.
				DecisionAdventRobo();
		
				if (StaticVar.adventRoboOn)
				{
					StartCoroutine(StartAdventRoboProc());
				}
				else
				{
					StartCoroutine(DispClearBoardPanel());
				}
			}
		}
	}

	// アドベントロボの登場条件分岐
	public void DecisionAdventRobo()
	{
		// Robots are checked in order 0, 1, 2, and the first whose count is at or below 0 and
		// whose unlock entries aren't "0" is chosen. A status of 0 is raised to 1 once, with a
		// save request. If no robot qualifies, nothing is changed, including adventRoboOn.
		if(StaticVar.adventRoboCount[0] <= 0)
		{
			if (StaticVar.adventRoboStatusTbl[0] == 0)
			{
				StaticVar.adventRoboStatusTbl[0] = 1;
				GameObject.Find("ApplicationController").gameObject.SendMessage("AdventRoboDataSaveProc", SendMessageOptions.DontRequireReceiver);
			}

			gameScoreBackup = StaticVar.gameScore;
			clearTimeBackUp = StaticVar.clearTime;
			StaticVar.adventRoboNo = 0;
			StaticVar.adventRoboOn = true;
		}
		else if(StaticVar.adventRoboCount[1] <= 0 && StaticVar.unlockBombData[1] != "0")
		{
			if (StaticVar.adventRoboStatusTbl[1] == 0)
			{
				StaticVar.adventRoboStatusTbl[1] = 1;
				GameObject.Find("ApplicationController").gameObject.SendMessage("AdventRoboDataSaveProc", SendMessageOptions.DontRequireReceiver);
			}

			gameScoreBackup = StaticVar.gameScore;
			clearTimeBackUp = StaticVar.clearTime;
			StaticVar.adventRoboNo = 1;
			StaticVar.adventRoboOn = true;
		}
		else if(StaticVar.adventRoboCount[2] <= 0 && StaticVar.unlockBombData[1] != "0" && StaticVar.unlockBombData[3] != "0")
		{
			if (StaticVar.adventRoboStatusTbl[2] == 0)
			{
				StaticVar.adventRoboStatusTbl[2] = 1;
				GameObject.Find("ApplicationController").gameObject.SendMessage("AdventRoboDataSaveProc", SendMessageOptions.DontRequireReceiver);
			}

			gameScoreBackup = StaticVar.gameScore;
			clearTimeBackUp = StaticVar.clearTime;
			StaticVar.adventRoboNo = 2;
			StaticVar.adventRoboOn = true;
		}
	}
}
