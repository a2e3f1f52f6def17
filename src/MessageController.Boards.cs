/*
 * Builds the stage-clear result board and the overlay boards, and picks up to three offer buttons
 * for the clear and fail boards. DispClearBoardPanel is a coroutine that fills the score and time
 * labels and animates stars against the stored star rating. It then adds navigation buttons, marks
 * fully starred worlds as cleared and handles the recording branch. DispMessageButton asks
 * SetMessageButton to claim slots in dispMessageButtonTbl in a fixed priority order, then places
 * each button with GetMessageButtonPos. FinishReviewProc later reads the slot saved in
 * reviewButtonPos. The overlay methods each keep one instance under panel1, created only while the
 * field is null.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

public partial class MessageController : MonoBehaviour
{
	/// <summary>
	/// Coroutine, so it must be started with StartCoroutine; its waits pace the star animation (1 s
	/// before the first star, 0.5 s per star) before the buttons appear.
	/// </summary>
	public virtual System.Collections.IEnumerator DispClearBoardPanel()
	{
		// Only when chargesOn is 0: the item banner is removed, the ad banner is requested, and
		// adBannerOn records that it is up.
		if (StaticVar.chargesOn == 0)
		{
			DeleteItemBanner();
			GameObject.Find("ApplicationController").gameObject.SendMessage("DispNendAdBanner", SendMessageOptions.DontRequireReceiver);
			adBannerOn = true;
		}
		clearBoardPanel = (GameObject)UnityEngine.Object.Instantiate(clearBoardPanelPrefab);
		clearBoardPanel.transform.parent = panel.transform;
		clearBoardPanel.transform.localScale = new Vector3(1, 1, 1);
		clearBoardPanel.transform.localPosition = new Vector3(0, -3, 0);
		// The label text depends on mode: expert stages always show world "1", normal stages show
		// worldNo.
		clearStageLabel = (UILabel)clearBoardPanel.transform.FindChild("TopPanelClear/Stage").GetComponent("UILabel");
		dispStageNo = StaticSetDispStageNo.SetDispStageNo();
		if (StaticVar.expertOn)
			clearStageLabel.text = "EXPERT" + " " + "1" + "-" + dispStageNo + " " + "CLEAR!";
		else
			clearStageLabel.text = "STAGE" + " " + StaticVar.worldNo + "-" + dispStageNo + " " + "CLEAR!";
		clearScoreLabel = (UILabel)clearBoardPanel.transform.Find("Score").GetComponent("UILabel");
		clearHighScoreLabel = (UILabel)clearBoardPanel.transform.Find("HighScore").GetComponent("UILabel");
		// Concatenating with string.Empty turns the integer score into its decimal text.
		clearScoreLabel.text = string.Empty + StaticVar.gameScore;
		clearHighScoreLabel.text = string.Empty + highScoreBK;
		clearTimeLabel = (UILabel)clearBoardPanel.transform.Find("ClearTime").GetComponent("UILabel");
		bestTimeLabel = (UILabel)clearBoardPanel.transform.Find("BestTime").GetComponent("UILabel");
		// clearTime is scaled by 0.01 and printed with two decimals, so 1234 shows as "12.34";
		// zero or a negative value shows the "--.--" placeholder instead.
		if (StaticVar.clearTime > 0)
		{
			clearTime = StaticVar.clearTime * 0.01f;
			clearTimeLabel.text = clearTime.ToString("f2");
		}
		else
		{
			clearTimeLabel.text = "--.--";
		}
		// Same scaling and placeholder rule as the clear time, applied to the stored best time.
		if (bestTimeBK > 0)
		{
			bestTime = bestTimeBK * 0.01f;
			bestTimeLabel.text = bestTime.ToString("f2");
		}
		else
		{
			bestTimeLabel.text = "--.--";
		}
		// Two thresholds come from the per-stage star score: the full value for three stars and
		// half of it, truncated, for two. With starScore 1000 the minimum is 500, so a score of
		// 700 gives 2 stars and 400 gives 1; every clear earns at least one star.
		starMaxScore = StaticVar.starScore[StaticVar.stageNo];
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
		// When no star rating is stored but a high score exists, the rating is rebuilt from that
		// high score with the same thresholds. The animation below then treats it as an earlier
		// result.
		if (starDataBK == 0 && highScoreBK > 0)
		{
			if (starMaxScore <= highScoreBK)
			{
				starDataBK = 3;
			}
			else if (starMinScore <= highScoreBK)
			{
				starDataBK = 2;
			}
			else
			{
				starDataBK = 1;
			}
		}
		star1Image = (UISprite)clearBoardPanel.transform.Find("Star1").GetComponent("UISprite");
		star2Image = (UISprite)clearBoardPanel.transform.Find("Star2").GetComponent("UISprite");
		star3Image = (UISprite)clearBoardPanel.transform.Find("Star3").GetComponent("UISprite");
		// With no prior rating, each earned star is lit in turn with its effect. Otherwise the
		// stars already held are lit at once and only the gained ones are animated.
		if (starDataBK == 0)
		{
			yield return (object)new WaitForSeconds(1f);
			if (0 < starCount)
			{
				effectController.StarEffect(1);
				star1Image.spriteName = "star_on";
				yield return (object)new WaitForSeconds(0.5f);
			}
			if (1 < starCount)
			{
				effectController.StarEffect(2);
				star2Image.spriteName = "star_on";
				yield return (object)new WaitForSeconds(0.5f);
			}
			if (2 < starCount)
			{
				effectController.StarEffect(3);
				star3Image.spriteName = "star_on";
				yield return (object)new WaitForSeconds(0.5f);
			}
		}
		else
		{
			// Star 1 is lit without a check because any stored rating here is 1 to 3.
			star1Image.spriteName = "star_on";
			if (1 < starDataBK)
			{
				star2Image.spriteName = "star_on";
			}
			if (2 < starDataBK)
			{
				star3Image.spriteName = "star_on";
			}
			// Reached only when the new rating beats the stored one. starCount 2 means the old
			// rating was 1, so only star 2 animates. With starCount 3, an old rating of 1 animates
			// stars 2 and 3, and an old rating of 2 animates only star 3.
			if (starDataBK < starCount)
			{
				yield return (object)new WaitForSeconds(1f);
				if (starCount == 2)
				{
					effectController.StarEffect(2);
					star2Image.spriteName = "star_on";
					yield return (object)new WaitForSeconds(0.5f);
				}
				else if (1 == starDataBK)
				{
					effectController.StarEffect(2);
					star2Image.spriteName = "star_on";
					yield return (object)new WaitForSeconds(0.5f);
					effectController.StarEffect(3);
					star3Image.spriteName = "star_on";
					yield return (object)new WaitForSeconds(0.5f);
				}
				else
				{
					effectController.StarEffect(3);
					star3Image.spriteName = "star_on";
					yield return (object)new WaitForSeconds(0.5f);
				}
			}
			else
			{
				yield return (object)new WaitForSeconds(1f);
			}
		}
		// Sent after the stars are settled, so the achievement check runs after the rating shown
		// on the board is final.
		GameObject.Find("AchievController").SendMessage("AchievCheckStar", SendMessageOptions.DontRequireReceiver);
		yield return (object)new WaitForSeconds(0.5f);
		SetScoreProc(1);
		DispMessageButton(1);
		// Stage 125 gets no next-stage button. Stage 100 gets one only while lastBossClear is 0 or
		// 1; every other stage always gets one.
		if (StaticVar.stageNo == 125)
		{
		}
		else if (StaticVar.stageNo == 100)
		{
			if (0 == StaticVar.lastBossClear || 1 == StaticVar.lastBossClear)
			{
				nextStageButton = (GameObject)UnityEngine.Object.Instantiate(nextStageButtonPrefab);
				nextStageButton.transform.parent = clearBoardPanel.transform;
				nextStageButton.transform.localScale = new Vector3(1, 1, 1);
				nextStageButton.transform.localPosition = new Vector3(0, 0, 0);
			}
		}
		else
		{
			nextStageButton = (GameObject)UnityEngine.Object.Instantiate(nextStageButtonPrefab);
			nextStageButton.transform.parent = clearBoardPanel.transform;
			nextStageButton.transform.localScale = new Vector3(1, 1, 1);
			nextStageButton.transform.localPosition = new Vector3(0, 0, 0);
		}
		// Stage select and replay buttons are always added and parented to the board, so
		// destroying the board removes them with it.
		stageSelectButton = (GameObject)UnityEngine.Object.Instantiate(stageSelectButtonPrefab);
		stageSelectButton.transform.parent = clearBoardPanel.transform;
		stageSelectButton.transform.localScale = new Vector3(1, 1, 1);
		stageSelectButton.transform.localPosition = new Vector3(0, 0, 0);
		replayButton = (GameObject)UnityEngine.Object.Instantiate(replayButtonPrefab);
		replayButton.transform.parent = clearBoardPanel.transform;
		replayButton.transform.localScale = new Vector3(1, 1, 1);
		replayButton.transform.localPosition = new Vector3(0, 0, 0);
		worldClearMessageOn = false;
		// Each world is checked only while its clearWorld flag is still "0". The world counts as
		// cleared when every stage in its range has a nonzero starData entry; the first zero ends
		// the loop. Ranges are 1–10, 11–25, 26–50, 51–75, 76–100, and 101 to the end of starData
		// for world 6.
		if (StaticVar.worldNo == 1 && "0" == StaticVar.clearWorld[1])
		{
			worldAllClearOn = true;
			for (i = 1; i < 11; i++)
			{
				if (0 == StaticVar.starData[i])
				{
					worldAllClearOn = false;
					break;
				}
			}
			if (worldAllClearOn)
			{
				worldClearMessageOn = true;
				// The flag is set in memory before SaveClearWorld is sent, so the save sees the
				// new value and the check is not repeated.
				StaticVar.clearWorld[1] = "1";
				GameObject.Find("ApplicationController").gameObject.SendMessage("SaveClearWorld", SendMessageOptions.DontRequireReceiver);
				// Clearing world 1 also opens world 2 if it is still closed; the other world
				// blocks only record the clear.
				if ("0" == StaticVar.openWorld[2])
				{
					StaticVar.openWorld[2] = "1";
					GameObject.Find("ApplicationController").gameObject.SendMessage("SaveOpenWorld", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		if (StaticVar.worldNo == 2 && "0" == StaticVar.clearWorld[2])
		{
			worldAllClearOn = true;
			for (i = 11; i < 26; i++)
			{
				if (0 == StaticVar.starData[i])
				{
					worldAllClearOn = false;
					break;
				}
			}
			if (worldAllClearOn)
			{
				worldClearMessageOn = true;
				StaticVar.clearWorld[2] = "1";
				GameObject.Find("ApplicationController").gameObject.SendMessage("SaveClearWorld", SendMessageOptions.DontRequireReceiver);
			}
		}
		if (StaticVar.worldNo == 3 && "0" == StaticVar.clearWorld[3])
		{
			worldAllClearOn = true;
			for (i = 26; i < 51; i++)
			{
				if (0 == StaticVar.starData[i])
				{
					worldAllClearOn = false;
					break;
				}
			}
			if (worldAllClearOn)
			{
				worldClearMessageOn = true;
				StaticVar.clearWorld[3] = "1";
				GameObject.Find("ApplicationController").gameObject.SendMessage("SaveClearWorld", SendMessageOptions.DontRequireReceiver);
			}
		}
		if (StaticVar.worldNo == 4 && "0" == StaticVar.clearWorld[4])
		{
			worldAllClearOn = true;
			for (i = 51; i < 76; i++)
			{
				if (0 == StaticVar.starData[i])
				{
					worldAllClearOn = false;
					break;
				}
			}
			if (worldAllClearOn)
			{
				worldClearMessageOn = true;
				StaticVar.clearWorld[4] = "1";
				GameObject.Find("ApplicationController").gameObject.SendMessage("SaveClearWorld", SendMessageOptions.DontRequireReceiver);
			}
		}
		if (StaticVar.worldNo == 5 && "0" == StaticVar.clearWorld[5])
		{
			worldAllClearOn = true;
			for (i = 76; i < 101; i++)
			{
				if (0 == StaticVar.starData[i])
				{
					worldAllClearOn = false;
					break;
				}
			}
			if (worldAllClearOn)
			{
				worldClearMessageOn = true;
				StaticVar.clearWorld[5] = "1";
				GameObject.Find("ApplicationController").gameObject.SendMessage("SaveClearWorld", SendMessageOptions.DontRequireReceiver);
			}
		}
		if (StaticVar.worldNo == 6 && "0" == StaticVar.clearWorld[6])
		{
			worldAllClearOn = true;
			for (i = 101; i < StaticVar.starData.Length; i++)
			{
				if (0 == StaticVar.starData[i])
				{
					worldAllClearOn = false;
					break;
				}
			}
			if (worldAllClearOn)
			{
				worldClearMessageOn = true;
				StaticVar.clearWorld[6] = "1";
				GameObject.Find("ApplicationController").gameObject.SendMessage("SaveClearWorld", SendMessageOptions.DontRequireReceiver);
			}
		}
		if (worldClearMessageOn)
		{
			// The message is parented to panel5 rather than the board, which is why
			// DeleteClearBoardPanel destroys it separately.
			worldClearMessage = (GameObject)UnityEngine.Object.Instantiate(worldClearMessagePrefab);
			worldClearMessage.transform.parent = panel5.transform;
			worldClearMessage.transform.localScale = new Vector3(10, 10, 10);
			worldClearMessage.transform.localPosition = new Vector3(0, 118, 0);
			worldClearMessage.transform.localRotation = Quaternion.Euler(0, 0, 0);
			soundEffectController.PlaySoundEffect(34);
			// The confetti coroutine runs on its own while this one continues; it checks the board
			// is still present before firing.
			StartCoroutine_Auto(WorldClearEffect());
		}
		// With recOn 0 a recommendation prefab is placed on the board. Otherwise recording is
		// stopped after a 0.3 s wait and the thumbnail is shown.
		if (StaticVar.recOn == 0)
		{
			everyplayRecommend = (GameObject)UnityEngine.Object.Instantiate(everyplayRecommendPrefab);
			everyplayRecommend.transform.parent = clearBoardPanel.transform;
			everyplayRecommend.transform.localScale = new Vector3(1, 1, 1);
			everyplayRecommend.transform.localPosition = new Vector3(-100, 38, 0);
		}
		else
		{
			yield return (object)new WaitForSeconds(0.3f);
			GameObject.Find("ApplicationController").gameObject.SendMessage("StopRecording", SendMessageOptions.DontRequireReceiver);
			// Random.Range with integer bounds returns 0 to 99, so values 0–59 switch the bonus
			// on: a 60 in 100 chance.
			randomValue = UnityEngine.Random.Range(0, 100);
			if (randomValue <= 59)
			{
				StaticVar.everyplayBonusOn = true;
			}
			else
			{
				StaticVar.everyplayBonusOn = false;
			}
			DispEveryplayThumbnail();
		}
	}

	public virtual System.Collections.IEnumerator WorldClearEffect()
	{
		// After a 1 s wait the board may already be gone; the null check covers a destroyed board
		// too, because Unity's equality treats destroyed objects as null.
		yield return (object)new WaitForSeconds(1f);
		if (clearBoardPanel != null)
		{
			effectController.ConfettiBurstEffect();
		}
	}

	/// <summary>
	/// boardType 1 is the clear board and any other value is the fail board; that choice sets both
	/// the candidate set and the parent panel. The three slots are cleared first. Candidates are
	/// then offered in priority order (8, 1, 2, 4, 5, 9, 7), and earlier ones take the upper slots.
	/// </summary>
	public virtual void DispMessageButton(int boardType)
	{
		bool setOn = default(bool);
		dispMessageButtonTbl[0] = 0;
		dispMessageButtonTbl[1] = 0;
		dispMessageButtonTbl[2] = 0;
		// The share button is first, so it always gets slot 0 when shareCount is 0 or below.
		if (StaticVar.shareCount <= 0)
		{
			setOn = SetMessageButton(8);
		}
		// The ranking button needs a clear board, a positive score and clear time, and
		// userKeyStatus 1.
		if (boardType == 1 && 0 < StaticVar.gameScore && 0 < StaticVar.clearTime && 1 == StaticVar.userKeyStatus)
		{
			setOn = SetMessageButton(1);
		}
		// Only the day of the year is stored, so the scratch button is offered at most once per
		// such day. At most two slots are taken before this point, so this request always gets a
		// slot.
		if (StaticVar.giftScratchDay != DateTime.Now.DayOfYear)
		{
			StaticVar.giftScratchDay = DateTime.Now.DayOfYear;
			PlayerPrefs.SetInt("GiftScratchDay", StaticVar.giftScratchDay);
			PlayerPrefs.Save();
			setOn = SetMessageButton(2);
		}
		// A set clearAdventOn is consumed here and skips the movie-button check for this one
		// board.
		if (clearAdventOn)
		{
			clearAdventOn = false;
		}
		else if (UnityEngine.Application.internetReachability != NetworkReachability.NotReachable)
		{
			// The movie button is considered only online, on the clear board, when ads can show.
			// Worlds 1–2 need 6 plays and later worlds need 10. The play counter resets only when
			// a slot was granted, so a refused request is retried on a later board.
			checkShowOn = UnityAdsController.checkShow();
			if (checkShowOn && boardType == 1)
			{
				if (StaticVar.worldNo == 1 || StaticVar.worldNo == 2)
				{
					if (6 <= StaticVar.moviePlayCount)
					{
						setOn = SetMessageButton(4);
						if (setOn)
						{
							StaticVar.moviePlayCount = 0;
						}
					}
				}
				else if (10 <= StaticVar.moviePlayCount)
				{
					setOn = SetMessageButton(4);
					if (setOn)
					{
						StaticVar.moviePlayCount = 0;
					}
				}
			}
		}
		// The mini-game button follows the same pattern with thresholds 5 and 10, and it applies
		// only to the clear board.
		if (boardType == 1)
		{
			if (StaticVar.worldNo == 1 || StaticVar.worldNo == 2)
			{
				if (5 <= StaticVar.miniGamePlayCount)
				{
					setOn = SetMessageButton(5);
					if (setOn)
					{
						StaticVar.miniGamePlayCount = 0;
					}
				}
			}
			else if (10 <= StaticVar.miniGamePlayCount)
			{
				setOn = SetMessageButton(5);
				if (setOn)
				{
					StaticVar.miniGamePlayCount = 0;
				}
			}
		}
		// The gift button needs a giftCount of 8 or more, and the counter resets only if a slot
		// was granted.
		if (8 <= StaticVar.giftCount)
		{
			setOn = SetMessageButton(9);
			if (setOn)
			{
				StaticVar.giftCount = 0;
			}
		}
		// The review button needs world 1 cleared, a connection and no finished review.
		// reviewSkipOn flips on each eligible call, so it is requested only every other time.
		if ("1" == StaticVar.clearWorld[1] && UnityEngine.Application.internetReachability != NetworkReachability.NotReachable && 0 == StaticVar.reviewOn)
		{
			if (!reviewSkipOn)
			{
				setOn = SetMessageButton(7);
				reviewSkipOn = true;
			}
			else
			{
				reviewSkipOn = false;
			}
		}
		// Each filled slot index is both the position passed to GetMessageButtonPos and the
		// SetBannerPos argument; empty slots (0) match no case.
		for (i = 0; i < 3; i++)
		{
			switch (dispMessageButtonTbl[i])
			{
			case 1:
				// The ranking prefab depends on the stage: up to 10, 11–50, or 51 and above.
				if (StaticVar.stageNo <= 10)
				{
					rankingButton = (GameObject)UnityEngine.Object.Instantiate(rankingButtonPrefab);
				}
				else if (StaticVar.stageNo > 10 && StaticVar.stageNo <= 50)
				{
					rankingButton = (GameObject)UnityEngine.Object.Instantiate(rankingButton2Prefab);
				}
				else if (StaticVar.stageNo >= 51)
				{
					rankingButton = (GameObject)UnityEngine.Object.Instantiate(rankingButton3Prefab);
				}
				if (boardType == 1)
				{
					rankingButton.transform.parent = clearBoardPanel.transform;
				}
				else
				{
					rankingButton.transform.parent = failBoardPanel.transform;
				}
				rankingButton.transform.localScale = new Vector3(1, 1, 1);
				rankingButton.transform.localPosition = GetMessageButtonPos(i);
				break;
			case 2:
				giftScratchButton = (GameObject)UnityEngine.Object.Instantiate(giftScratchButtonPrefab);
				if (boardType == 1)
				{
					giftScratchButton.transform.parent = clearBoardPanel.transform;
				}
				else
				{
					giftScratchButton.transform.parent = failBoardPanel.transform;
				}
				giftScratchButton.transform.localScale = new Vector3(1, 1, 1);
				giftScratchButton.transform.localPosition = GetMessageButtonPos(i);
				break;
			case 4:
				giftMovieButton = (GameObject)UnityEngine.Object.Instantiate(giftMovieButtonPrefab);
				if (boardType == 1)
				{
					giftMovieButton.transform.parent = clearBoardPanel.transform;
				}
				else
				{
					giftMovieButton.transform.parent = failBoardPanel.transform;
				}
				giftMovieButton.transform.localScale = new Vector3(1, 1, 1);
				giftMovieButton.transform.localPosition = GetMessageButtonPos(i);
				giftMovieButton.SendMessage("SetBannerPos", i, SendMessageOptions.DontRequireReceiver);
				break;
			case 5:
				giftMiniGameButton = (GameObject)UnityEngine.Object.Instantiate(giftMiniGameButtonPrefab);
				if (boardType == 1)
				{
					giftMiniGameButton.transform.parent = clearBoardPanel.transform;
				}
				else
				{
					giftMiniGameButton.transform.parent = failBoardPanel.transform;
				}
				giftMiniGameButton.transform.localScale = new Vector3(1, 1, 1);
				giftMiniGameButton.transform.localPosition = GetMessageButtonPos(i);
				giftMiniGameButton.SendMessage("SetBannerPos", i, SendMessageOptions.DontRequireReceiver);
				break;
			case 7:
				reviewButton = (GameObject)UnityEngine.Object.Instantiate(reviewButtonPrefab);
				if (boardType == 1)
				{
					reviewButton.transform.parent = clearBoardPanel.transform;
				}
				else
				{
					reviewButton.transform.parent = failBoardPanel.transform;
				}
				reviewButton.transform.localScale = new Vector3(1, 1, 1);
				reviewButton.transform.localPosition = GetMessageButtonPos(i);
				StaticVar.waitOnReview = false;
				// The slot is remembered so FinishReviewProc can aim its coin effect at the right
				// row.
				reviewButtonPos = i;
				break;
			case 8:
				shareButton = (GameObject)UnityEngine.Object.Instantiate(shareButtonPrefab);
				if (boardType == 1)
				{
					shareButton.transform.parent = clearBoardPanel.transform;
				}
				else
				{
					shareButton.transform.parent = failBoardPanel.transform;
				}
				shareButton.transform.localScale = new Vector3(1, 1, 1);
				shareButton.transform.localPosition = GetMessageButtonPos(i);
				StaticVar.waitOnShare = false;
				break;
			case 9:
				giftButton = (GameObject)UnityEngine.Object.Instantiate(giftButtonPrefab);
				if (boardType == 1)
				{
					giftButton.transform.parent = clearBoardPanel.transform;
				}
				else
				{
					giftButton.transform.parent = failBoardPanel.transform;
				}
				giftButton.transform.localScale = new Vector3(1, 1, 1);
				giftButton.transform.localPosition = GetMessageButtonPos(i);
				giftButton.SendMessage("SetBannerPos", i, SendMessageOptions.DontRequireReceiver);
				break;
			}
		}
	}

	/// <summary>
	/// Claims the first free slot of three for buttonNo and returns whether it did. With all three
	/// full every request fails. Button 4 is refused when button 2 holds a slot, and button 5 when
	/// button 2 or 4 does. Duplicates are not checked.
	/// </summary>
	public virtual bool SetMessageButton(int buttonNo)
	{
		bool setOn = default(bool);
		if (0 != dispMessageButtonTbl[0] && 0 != dispMessageButtonTbl[1] && 0 != dispMessageButtonTbl[2])
		{
			setOn = false;
		}
		else if (buttonNo == 4)
		{
			if (2 == dispMessageButtonTbl[0] || 2 == dispMessageButtonTbl[1] || 2 == dispMessageButtonTbl[2])
			{
				setOn = false;
			}
			else
			{
				setOn = true;
			}
		}
		else if (buttonNo == 5)
		{
			if (2 == dispMessageButtonTbl[0] || 2 == dispMessageButtonTbl[1] || 2 == dispMessageButtonTbl[2] || 4 == dispMessageButtonTbl[0] || 4 == dispMessageButtonTbl[1] || 4 == dispMessageButtonTbl[2])
			{
				setOn = false;
			}
			else
			{
				setOn = true;
			}
		}
		else
		{
			setOn = true;
		}
		if (setOn)
		{
			if (0 == dispMessageButtonTbl[0])
			{
				dispMessageButtonTbl[0] = buttonNo;
			}
			else if (0 == dispMessageButtonTbl[1])
			{
				dispMessageButtonTbl[1] = buttonNo;
			}
			else if (0 == dispMessageButtonTbl[2])
			{
				dispMessageButtonTbl[2] = buttonNo;
			}
		}
		return setOn;
	}

	/// <summary>
	/// Slots stack downward 54 units apart (slot 0 at -120, 1 at -174, 2 at -228); any other index
	/// returns the zero vector.
	/// </summary>
	public virtual Vector3 GetMessageButtonPos(int posNo)
	{
		Vector3 pos = default(Vector3);
		switch (posNo)
		{
		case 0:
			pos = new Vector3(0, -120, 0);
			break;
		case 1:
			pos = new Vector3(0, -174, 0);
			break;
		case 2:
			pos = new Vector3(0, -228, 0);
			break;
		}
		return pos;
	}

	/// <summary>
	/// Does nothing when no movie button exists, so it can be called whether or not that button was
	/// placed.
	/// </summary>
	public virtual void GiftMovieButtonUpdate()
	{
		if (giftMovieButton != null)
		{
			giftMovieButton.SendMessage("PaidCoinProc", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// The coin effect start point follows reviewButtonPos: slot 0 and 1 have their own z, and any
	/// other value uses slot 2's. Setting reviewOn to 1 and saving it stops DispMessageButton from
	/// offering the review button again.
	/// </summary>
	public virtual void FinishReviewProc()
	{
		Vector3 pos = default(Vector3);
		if (reviewButton != null)
		{
			reviewButton.SendMessage("FinishReview", SendMessageOptions.DontRequireReceiver);
		}
		switch (reviewButtonPos)
		{
		case 0:
			pos = new Vector3(4, (float)2.25, -12);
			break;
		case 1:
			pos = new Vector3(4, (float)2.25, (float)-13.9);
			break;
		default:
			pos = new Vector3(4, (float)2.25, (float)-15.7);
			break;
		}
		UpdateMoveDispCoinProc(pos, 10, 0);
		StaticVar.reviewOn = 1;
		PlayerPrefs.SetInt("ReviewOn", StaticVar.reviewOn);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Setting shareCount to 70 and saving it keeps the share button out of DispMessageButton until
	/// the count is 0 or below again.
	/// </summary>
	public virtual void FinishShareProc()
	{
		if (shareButton != null)
		{
			shareButton.SendMessage("FinishShare", SendMessageOptions.DontRequireReceiver);
		}
		UpdateMoveDispCoinProc(new Vector3((float)3.6, (float)2.25, (float)-11.7), 10, 0);
		StaticVar.shareCount = 70;
		PlayerPrefs.SetInt("ShareCount", StaticVar.shareCount);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Destroying the board also removes the buttons parented to it. The world-clear message lives
	/// under panel5, so it needs its own Destroy; the ad banner is then removed as well.
	/// </summary>
	public virtual void DeleteClearBoardPanel()
	{
		OutEveryplayThumbnail();
		if (worldClearMessage != null)
		{
			UnityEngine.Object.Destroy(worldClearMessage);
		}
		if (clearBoardPanel != null)
		{
			UnityEngine.Object.Destroy(clearBoardPanel);
		}
		DeleteNendAdBannerProc();
	}

	/// <summary>
	/// Same teardown for the fail board, which also removes any ranking error message.
	/// </summary>
	public virtual void DeleteFailBoardPanel()
	{
		OutEveryplayThumbnail();
		DeleteRankingErrorMessage();
		if (failBoardPanel != null)
		{
			UnityEngine.Object.Destroy(failBoardPanel);
		}
		DeleteNendAdBannerProc();
	}

	/// <summary>
	/// The null guard keeps repeated calls from stacking copies. In the GamePlay scene the board
	/// sits at y 15, elsewhere at -10; the other overlay methods below repeat this rule.
	/// </summary>
	public virtual void DispAchievement()
	{
		if (achievementObject == null)
		{
			achievementObject = (GameObject)UnityEngine.Object.Instantiate(achievementObjectPrefab);
			achievementObject.transform.parent = panel1.transform;
			achievementObject.transform.localScale = new Vector3(1, 1, 1);
			if (UnityEngine.Application.loadedLevelName == "GamePlay")
			{
				achievementObject.transform.localPosition = new Vector3(0, 15, 0);
			}
			else
			{
				achievementObject.transform.localPosition = new Vector3(0, -10, 0);
			}
		}
	}

	public virtual void DispSetting()
	{
		if (settingObject == null)
		{
			settingObject = (GameObject)UnityEngine.Object.Instantiate(settingObjectPrefab);
			settingObject.transform.parent = panel1.transform;
			settingObject.transform.localScale = new Vector3(1, 1, 1);
			if (UnityEngine.Application.loadedLevelName == "GamePlay")
			{
				settingObject.transform.localPosition = new Vector3(0, 15, 0);
			}
			else
			{
				settingObject.transform.localPosition = new Vector3(0, -10, 0);
			}
		}
	}

	/// <summary>
	/// Any open settings board is destroyed first, so the language board replaces it instead of
	/// covering it.
	/// </summary>
	public virtual void DispLanguageBoard()
	{
		if (settingObject != null)
		{
			UnityEngine.Object.Destroy(settingObject);
		}
		if (languageBoard == null)
		{
			languageBoard = (GameObject)UnityEngine.Object.Instantiate(languageBoardPrefab);
			languageBoard.transform.parent = panel1.transform;
			languageBoard.transform.localScale = new Vector3(1, 1, 1);
			if (UnityEngine.Application.loadedLevelName == "GamePlay")
			{
				languageBoard.transform.localPosition = new Vector3(0, 15, 0);
			}
			else
			{
				languageBoard.transform.localPosition = new Vector3(0, -10, 0);
			}
		}
	}

	/// <summary>
	/// shopType 1 opens the item shop and any other value the coin shop; the message is sent only
	/// when a new shop is created, so calling again while a shop is open does not switch tabs.
	/// </summary>
	public virtual void DispShop(int shopType)
	{
		if (shopObject == null)
		{
			shopObject = (GameObject)UnityEngine.Object.Instantiate(shopObjectPrefab);
			shopObject.transform.parent = panel1.transform;
			shopObject.transform.localScale = new Vector3(1, 1, 1);
			if (UnityEngine.Application.loadedLevelName == "GamePlay")
			{
				shopObject.transform.localPosition = new Vector3(0, 15, 0);
			}
			else
			{
				shopObject.transform.localPosition = new Vector3(0, -10, 0);
			}
			if (shopType == 1)
			{
				shopObject.SendMessage("OpenItemShop", SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				shopObject.SendMessage("OpenCoinShop", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public virtual void DeleteShop()
	{
		if (shopObject != null)
		{
			UnityEngine.Object.Destroy(shopObject);
		}
	}

	public virtual void DispPictureBook()
	{
		if (pictureBookObject == null)
		{
			pictureBookObject = (GameObject)UnityEngine.Object.Instantiate(pictureBookObjectPrefab);
			pictureBookObject.transform.parent = panel1.transform;
			pictureBookObject.transform.localScale = new Vector3(1, 1, 1);
			if (UnityEngine.Application.loadedLevelName == "GamePlay")
			{
				pictureBookObject.transform.localPosition = new Vector3(0, 15, 0);
			}
			else
			{
				pictureBookObject.transform.localPosition = new Vector3(0, -10, 0);
			}
		}
	}

	public virtual void DispNoticeBoard()
	{
		if (noticeBoardObject == null)
		{
			noticeBoardObject = (GameObject)UnityEngine.Object.Instantiate(noticeBoardObjectPrefab);
			noticeBoardObject.transform.parent = panel1.transform;
			noticeBoardObject.transform.localScale = new Vector3(1, 1, 1);
			if (UnityEngine.Application.loadedLevelName == "GamePlay")
			{
				noticeBoardObject.transform.localPosition = new Vector3(0, 15, 0);
			}
			else
			{
				noticeBoardObject.transform.localPosition = new Vector3(0, -10, 0);
			}
		}
	}

	/// <summary>
	/// Like the language board, this replaces an open settings board before showing the user data
	/// board.
	/// </summary>
	public virtual void DispUserData()
	{
		if (settingObject != null)
		{
			UnityEngine.Object.Destroy(settingObject);
		}
		if (userdataBoardObject == null)
		{
			userdataBoardObject = (GameObject)UnityEngine.Object.Instantiate(userdataBoardObjectPrefab);
			userdataBoardObject.transform.parent = panel1.transform;
			userdataBoardObject.transform.localScale = new Vector3(1, 1, 1);
			if (UnityEngine.Application.loadedLevelName == "GamePlay")
			{
				userdataBoardObject.transform.localPosition = new Vector3(0, 15, 0);
			}
			else
			{
				userdataBoardObject.transform.localPosition = new Vector3(0, -10, 0);
			}
		}
	}

	public virtual void DispCatapaltBoard()
	{
		if (catapaltBoardObject == null)
		{
			catapaltBoardObject = (GameObject)UnityEngine.Object.Instantiate(catapaltBoardObjectPrefab);
			catapaltBoardObject.transform.parent = panel1.transform;
			catapaltBoardObject.transform.localScale = new Vector3(1, 1, 1);
			if (UnityEngine.Application.loadedLevelName == "GamePlay")
			{
				catapaltBoardObject.transform.localPosition = new Vector3(0, 15, 0);
			}
			else
			{
				catapaltBoardObject.transform.localPosition = new Vector3(0, -10, 0);
			}
		}
	}

	public virtual void MissionStartMessage()
	{
		StartCoroutine_Auto(MissionStartMessageProc());
	}

	/// <summary>
	/// The line prefab shows for 0.9 s and is destroyed as the message appears; CheckCoinProc is
	/// sent to the message 3 s later.
	/// </summary>
	public virtual System.Collections.IEnumerator MissionStartMessageProc()
	{
		soundEffectController.PlaySoundEffect(4);
		missionStartMessageLine = (GameObject)UnityEngine.Object.Instantiate(missionStartMessageLinePrefab);
		missionStartMessageLine.transform.parent = panel.transform;
		missionStartMessageLine.transform.localScale = new Vector3(1, 1, 1);
		missionStartMessageLine.transform.localPosition = new Vector3(0, 0, 0);
		yield return (object)new WaitForSeconds(0.9f);
		missionStartMessage = (GameObject)UnityEngine.Object.Instantiate(missionStartMessagePrefab);
		missionStartMessage.transform.parent = panel.transform;
		missionStartMessage.transform.localScale = new Vector3(1, 1, 1);
		missionStartMessage.transform.localPosition = new Vector3(0, 0, 0);
		UnityEngine.Object.Destroy(missionStartMessageLine);
		yield return (object)new WaitForSeconds(3f);
		missionStartMessage.SendMessage("CheckCoinProc", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void LastBossBattleStart()
	{
		StartCoroutine_Auto(LastBossBattleStartProc());
	}
}
