/*
 * Runs the board-clear sequence as Unity coroutines on a MessageController, and each Enumerator
 * wraps a C# iterator named Run whose yielded WaitForSeconds set the pacing. The board-clear
 * effect tallies an energy bonus, then updates and saves the stage's stars, high score and best
 * time. It keeps the old values in the starDataBK, highScoreBK and bestTimeBK fields and then
 * starts either the robot-advent routine or DispClearBoardPanel. DispClearBoardPanel reads those
 * saved old values to animate only the newly earned stars, add the buttons and check whether the
 * whole world is cleared. The other two routines play a delayed confetti burst and the timed
 * mission-start message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class MessageController : MonoBehaviour
{
	internal sealed partial class BoardClearEffectGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		/// <summary>
		/// Steps through the board-clear effect by handing each wait from Run to the base generator
		/// enumerator.
		/// </summary>
		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			/// <summary>
			/// The controller whose fields, prefabs and child coroutines every step reads and
			/// writes.
			/// </summary>
			internal MessageController self;

			/// <summary>
			/// The iterator from Run. It is created on the first MoveNext so the sequence begins
			/// only when the coroutine is first advanced.
			/// </summary>
			private IEnumerator<WaitForSeconds> steps;

			public Enumerator(MessageController self_)
			{
				self = self_;
			}

			/// <summary>
			/// Advances Run by one step and returns the result of Yield(2, ...) for the current
			/// wait. Once Run ends it calls YieldDefault(1) and returns false, which ends the
			/// coroutine.
			/// </summary>
			public override bool MoveNext()
			{
				if (steps == null)
				{
					steps = Run();
				}
				if (steps.MoveNext())
				{
					return Yield(2, steps.Current);
				}
				YieldDefault(1);
				return false;
			}

			/// <summary>
			/// Tallies the bonus, records the results, then hands off to the next coroutine.
			/// Control leaves through one of three StartCoroutine_Auto calls at the end, so this
			/// routine never shows the clear board itself.
			/// </summary>
			private IEnumerator<WaitForSeconds> Run()
			{
				// The branch depends on whether a newBlockb clone is present in the scene. Its
				// branch runs even with zero energy and adds a fixed 10000 on top of the energy
				// bonus.
				GameObject newBlockb = GameObject.Find("newBlockb(Clone)");
				if ((bool)newBlockb)
				{
					// The bonus panel is parented under the main panel at y = 500, and its
					// children are repositioned for this layout.
					self.bonusPanel = UnityEngine.Object.Instantiate(self.bonusPanelPrefab);
					self.bonusPanel.transform.parent = self.panel.transform;
					self.bonusPanel.transform.localScale = new Vector3(1f, 1f, 1f);
					self.bonusPanel.transform.localPosition = new Vector3(0f, 500f, 0f);
					GameObject energyBonus = self.bonusPanel.transform.Find("EnergyBonus").gameObject;
					energyBonus.transform.localPosition = new Vector3(1f, -23f, 0f);
					GameObject bonusBallSprite = self.bonusPanel.transform.Find("Sprite").gameObject;
					bonusBallSprite.transform.localPosition = new Vector3(-73f, -79f, 0f);
					GameObject bonusLabelObject = self.bonusPanel.transform.Find("BonusLabel").gameObject;
					bonusLabelObject.transform.localPosition = new Vector3(-56f, -73f, 0f);
					GameObject bonusScoreLabelObject = self.bonusPanel.transform.Find("BonusScoreLabel").gameObject;
					bonusScoreLabelObject.transform.localPosition = new Vector3(15f, -56f, 0f);
					// Both labels are cached on the controller so the tally loop below can update
					// them on each tick.
					self.bonusLabel = (UILabel)self.bonusPanel.transform.Find("BonusLabel").GetComponent("UILabel");
					self.bonusScoreLabel = (UILabel)self.bonusPanel.transform.Find("BonusScoreLabel").GetComponent("UILabel");
					yield return new WaitForSeconds(0.5f);
					// Zero or negative energy skips the tally and shows a zero bonus.
					if (StaticVar.energy > 0)
					{
						self.bonusLabel.text = "x" + " " + StaticVar.energy + " " + "= ";
						self.bonusScore = 0;
						// The loop uses the shared field i as its counter, so anything else on the
						// controller that uses i while this runs changes the count. Each tick adds
						// bonusScoreValue and waits 0.2 s. For example, energy 3 shows three
						// increments and ends at 3 × bonusScoreValue.
						for (self.i = 0; self.i < StaticVar.energy; self.i++)
						{
							self.bonusScore = self.bonusScore + self.bonusScoreValue;
							self.bonusScoreLabel.text = string.Empty + self.bonusScore;
							yield return new WaitForSeconds(0.2f);
						}
					}
					else
					{
						self.bonusLabel.text = "x 0 = ";
						self.bonusScore = 0;
						self.bonusScoreLabel.text = string.Empty + self.bonusScore;
					}
					// The blockbBonus prefab is added under the bonus panel after this pause and
					// stays for 1 s before the score is credited.
					yield return new WaitForSeconds(0.5f);
					GameObject blockbBonus = UnityEngine.Object.Instantiate(self.blockbBonusPrefab);
					blockbBonus.transform.parent = self.bonusPanel.transform;
					blockbBonus.transform.localScale = new Vector3(1f, 1f, 1f);
					blockbBonus.transform.localPosition = new Vector3(0f, 0f, 0f);
					yield return new WaitForSeconds(1f);
					// For example, energy 3 with a bonusScoreValue of 500 adds 1500 + 10000 =
					// 11500 to the game score.
					StaticVar.gameScore += self.bonusScore + 10000;
					self.scoreLabel.text = string.Empty + StaticVar.gameScore;
					UnityEngine.Object.Destroy(self.bonusPanel);
				}
				else if (StaticVar.energy > 0 && !StaticVar.bomb8On)
				{
					// This branch runs only with energy and with bomb8On off. It uses the plain
					// bonus-panel layout and gives no fixed extra points.
					self.bonusPanel = UnityEngine.Object.Instantiate(self.bonusPanelPrefab);
					self.bonusPanel.transform.parent = self.panel.transform;
					self.bonusPanel.transform.localScale = new Vector3(1f, 1f, 1f);
					self.bonusPanel.transform.localPosition = new Vector3(0f, 500f, 0f);
					self.bonusLabel = (UILabel)self.bonusPanel.transform.Find("BonusLabel").GetComponent("UILabel");
					self.bonusScoreLabel = (UILabel)self.bonusPanel.transform.Find("BonusScoreLabel").GetComponent("UILabel");
					yield return new WaitForSeconds(0.5f);
					self.bonusLabel.text = "x" + " " + StaticVar.energy + " " + "= ";
					self.bonusScore = 0;
					for (self.i = 0; self.i < StaticVar.energy; self.i++)
					{
						self.bonusScore = self.bonusScore + self.bonusScoreValue;
						self.bonusScoreLabel.text = string.Empty + self.bonusScore;
						yield return new WaitForSeconds(0.2f);
					}
					yield return new WaitForSeconds(1f);
					StaticVar.gameScore += self.bonusScore;
					self.scoreLabel.text = string.Empty + StaticVar.gameScore;
					UnityEngine.Object.Destroy(self.bonusPanel);
				}
				else
				{
					// With no bonus to show, this pause keeps the clear message on screen before
					// it is removed.
					yield return new WaitForSeconds(1f);
				}
				// Everything after this point runs on all three branches.
				UnityEngine.Object.Destroy(self.clearMessage);
				// The old star count is saved before starData is overwritten, so
				// DispClearBoardPanel can tell which stars are new.
				self.starDataBK = StaticVar.starData[StaticVar.stageNo];
				self.starMaxScore = StaticVar.starScore[StaticVar.stageNo];
				// Two stars need half the three-star score, truncated. For example, starScore 5000
				// gives 2500, so a game score of 3000 earns 2 stars and 1200 earns 1. Every clear
				// earns at least 1 star.
				self.starMinScore = (int)((float)self.starMaxScore * 0.5f);
				if (self.starMaxScore <= StaticVar.gameScore)
				{
					self.starCount = 3;
				}
				else if (self.starMinScore <= StaticVar.gameScore)
				{
					self.starCount = 2;
				}
				else
				{
					self.starCount = 1;
				}
				// Stars are only raised, never lowered, and are persisted under the key "Star" +
				// stageNo.
				if (StaticVar.starData[StaticVar.stageNo] < self.starCount)
				{
					StaticVar.starData[StaticVar.stageNo] = self.starCount;
					self.key = "Star" + StaticVar.stageNo;
					PlayerPrefs.SetInt(self.key, StaticVar.starData[StaticVar.stageNo]);
					PlayerPrefs.Save();
				}
				// The high score shown on the clear board is this saved old value, not the one
				// just written.
				self.highScoreBK = StaticVar.highScore[StaticVar.stageNo];
				if (StaticVar.highScore[StaticVar.stageNo] < StaticVar.gameScore)
				{
					StaticVar.highScore[StaticVar.stageNo] = StaticVar.gameScore;
					self.key = "HighScore" + StaticVar.stageNo;
					PlayerPrefs.SetInt(self.key, StaticVar.highScore[StaticVar.stageNo]);
					PlayerPrefs.Save();
				}
				self.bestTimeBK = StaticVar.bestTime[StaticVar.stageNo];
				// A clearTime of 0 is never recorded. A stored best of 0 counts as "no record
				// yet", so any positive time replaces it, and otherwise only a smaller time does.
				if (StaticVar.clearTime > 0 && (StaticVar.bestTime[StaticVar.stageNo] > StaticVar.clearTime || StaticVar.bestTime[StaticVar.stageNo] == 0))
				{
					StaticVar.bestTime[StaticVar.stageNo] = StaticVar.clearTime;
					self.key = "BestTime" + StaticVar.stageNo;
					PlayerPrefs.SetInt(self.key, StaticVar.bestTime[StaticVar.stageNo]);
					PlayerPrefs.Save();
				}
				// Expert play goes straight to the clear board and never runs the robot-advent
				// decision.
				if (StaticVar.expertOn)
				{
					self.StartCoroutine_Auto(self.DispClearBoardPanel());
				}
				else if (StaticVar.debugOn)
				{
					// In debug mode a nonzero debugAdvent forces the robot-advent routine. The
					// score and clear time are saved to the backup fields first.
					if (StaticVar.debugAdvent != 0)
					{
						self.gameScoreBackup = StaticVar.gameScore;
						self.clearTimeBackUp = StaticVar.clearTime;
						// Values 1, 2 and 3 select adventRoboNo 0, 1 and 2. Any other nonzero
						// value leaves adventRoboNo as it was but still turns the advent on.
						int debugAdvent = StaticVar.debugAdvent;
						if (debugAdvent == 1)
						{
							StaticVar.adventRoboNo = 0;
						}
						else if (debugAdvent == 2)
						{
							StaticVar.adventRoboNo = 1;
						}
						else if (debugAdvent == 3)
						{
							StaticVar.adventRoboNo = 2;
						}
						// debugAdvent is cleared so the forced advent fires only once.
						StaticVar.debugAdvent = 0;
						StaticVar.adventRoboOn = true;
						self.StartCoroutine_Auto(self.StartAdventRoboProc());
					}
					else
					{
						self.StartCoroutine_Auto(self.DispClearBoardPanel());
					}
				}
				else
				{
					// DecisionAdventRobo is expected to set adventRoboOn, which is read right
					// after it to choose the next coroutine.
					self.DecisionAdventRobo();
					if (StaticVar.adventRoboOn)
					{
						self.StartCoroutine_Auto(self.StartAdventRoboProc());
					}
					else
					{
						self.StartCoroutine_Auto(self.DispClearBoardPanel());
					}
				}
			}
		}
	}

	/// <summary>
	/// Generator for the clear-board coroutine. Each GetEnumerator call returns a fresh Enumerator
	/// bound to the same controller.
	/// </summary>
	[Serializable]
	internal sealed class DispClearBoardPanelGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal MessageController self;

		public DispClearBoardPanelGenerator(MessageController self_)
		{
			self = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new Enumerator(self);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			internal MessageController self;

			private IEnumerator<WaitForSeconds> steps;

			public Enumerator(MessageController self_)
			{
				self = self_;
			}

			public override bool MoveNext()
			{
				if (steps == null)
				{
					steps = Run();
				}
				if (steps.MoveNext())
				{
					return Yield(2, steps.Current);
				}
				YieldDefault(1);
				return false;
			}

			/// <summary>
			/// Builds the clear board, animates the stars, adds the navigation buttons, checks for
			/// a world clear, and then either shows the recommendation panel or stops recording. It
			/// relies on starDataBK, highScoreBK and bestTimeBK having been set by the board-clear
			/// effect.
			/// </summary>
			private IEnumerator<WaitForSeconds> Run()
			{
				// When chargesOn is 0, the item banner is removed and the ApplicationController is
				// asked to show its ad banner. DontRequireReceiver keeps a missing handler from
				// raising an error.
				if (StaticVar.chargesOn == 0)
				{
					self.DeleteItemBanner();
					GameObject.Find("ApplicationController").gameObject.SendMessage("DispNendAdBanner", SendMessageOptions.DontRequireReceiver);
					self.adBannerOn = true;
				}
				self.clearBoardPanel = UnityEngine.Object.Instantiate(self.clearBoardPanelPrefab);
				self.clearBoardPanel.transform.parent = self.panel.transform;
				self.clearBoardPanel.transform.localScale = new Vector3(1f, 1f, 1f);
				self.clearBoardPanel.transform.localPosition = new Vector3(0f, -3f, 0f);
				// In expert mode the title shows world 1 whatever worldNo holds. Otherwise it
				// shows worldNo and the stage number from SetDispStageNo.
				self.clearStageLabel = (UILabel)self.clearBoardPanel.transform.FindChild("TopPanelClear/Stage").GetComponent("UILabel");
				self.dispStageNo = StaticSetDispStageNo.SetDispStageNo();
				if (StaticVar.expertOn)
				{
					self.clearStageLabel.text = "EXPERT" + " " + "1" + "-" + self.dispStageNo + " " + "CLEAR!";
				}
				else
				{
					self.clearStageLabel.text = "STAGE" + " " + StaticVar.worldNo + "-" + self.dispStageNo + " " + "CLEAR!";
				}
				self.clearScoreLabel = (UILabel)self.clearBoardPanel.transform.Find("Score").GetComponent("UILabel");
				self.clearHighScoreLabel = (UILabel)self.clearBoardPanel.transform.Find("HighScore").GetComponent("UILabel");
				self.clearScoreLabel.text = string.Empty + StaticVar.gameScore;
				self.clearHighScoreLabel.text = string.Empty + self.highScoreBK;
				self.clearTimeLabel = (UILabel)self.clearBoardPanel.transform.Find("ClearTime").GetComponent("UILabel");
				self.bestTimeLabel = (UILabel)self.clearBoardPanel.transform.Find("BestTime").GetComponent("UILabel");
				// Times are stored as integers and shown with two decimals after multiplying by
				// 0.01. For example, 1234 shows "12.34", and 0 or less shows "--.--".
				if (StaticVar.clearTime > 0)
				{
					self.clearTime = (float)StaticVar.clearTime * 0.01f;
					self.clearTimeLabel.text = self.clearTime.ToString("f2");
				}
				else
				{
					self.clearTimeLabel.text = "--.--";
				}
				if (self.bestTimeBK > 0)
				{
					self.bestTime = (float)self.bestTimeBK * 0.01f;
					self.bestTimeLabel.text = self.bestTime.ToString("f2");
				}
				else
				{
					self.bestTimeLabel.text = "--.--";
				}
				// This repeats the star rule from the board-clear effect, so starCount here
				// matches the value that was saved.
				self.starMaxScore = StaticVar.starScore[StaticVar.stageNo];
				self.starMinScore = (int)((float)self.starMaxScore * 0.5f);
				if (self.starMaxScore <= StaticVar.gameScore)
				{
					self.starCount = 3;
				}
				else if (self.starMinScore <= StaticVar.gameScore)
				{
					self.starCount = 2;
				}
				else
				{
					self.starCount = 1;
				}
				// If no stars were stored but a high score exists, the old star count is rebuilt
				// from that high score with the same thresholds. Then only truly new stars are
				// animated.
				if (self.starDataBK == 0 && self.highScoreBK > 0)
				{
					if (self.starMaxScore <= self.highScoreBK)
					{
						self.starDataBK = 3;
					}
					else if (self.starMinScore <= self.highScoreBK)
					{
						self.starDataBK = 2;
					}
					else
					{
						self.starDataBK = 1;
					}
				}
				self.star1Image = (UISprite)self.clearBoardPanel.transform.Find("Star1").GetComponent("UISprite");
				self.star2Image = (UISprite)self.clearBoardPanel.transform.Find("Star2").GetComponent("UISprite");
				self.star3Image = (UISprite)self.clearBoardPanel.transform.Find("Star3").GetComponent("UISprite");
				// On a first clear every earned star is animated in turn, with a 0.5 s gap after
				// each.
				if (self.starDataBK == 0)
				{
					yield return new WaitForSeconds(1f);
					if (self.starCount > 0)
					{
						self.effectController.StarEffect(1);
						self.star1Image.spriteName = "star_on";
						yield return new WaitForSeconds(0.5f);
					}
					if (self.starCount > 1)
					{
						self.effectController.StarEffect(2);
						self.star2Image.spriteName = "star_on";
						yield return new WaitForSeconds(0.5f);
					}
					if (self.starCount > 2)
					{
						self.effectController.StarEffect(3);
						self.star3Image.spriteName = "star_on";
						yield return new WaitForSeconds(0.5f);
					}
				}
				else
				{
					// Stars already owned are lit at once with no effect. Only the difference
					// between starDataBK and starCount is animated below.
					self.star1Image.spriteName = "star_on";
					if (self.starDataBK > 1)
					{
						self.star2Image.spriteName = "star_on";
					}
					if (self.starDataBK > 2)
					{
						self.star3Image.spriteName = "star_on";
					}
					// When nothing new was earned, there is only the 1 s pause.
					if (self.starDataBK >= self.starCount)
					{
						yield return new WaitForSeconds(1f);
					}
					else
					{
						yield return new WaitForSeconds(1f);
						// starCount 2 here means the old count was 1, so only star 2 is new.
						if (self.starCount == 2)
						{
							self.effectController.StarEffect(2);
							self.star2Image.spriteName = "star_on";
							yield return new WaitForSeconds(0.5f);
						}
						else if (self.starDataBK == 1)
						{
							// The old count was 1 and starCount must be 3, so stars 2 and 3 are
							// animated in order.
							self.effectController.StarEffect(2);
							self.star2Image.spriteName = "star_on";
							yield return new WaitForSeconds(0.5f);
							self.effectController.StarEffect(3);
							self.star3Image.spriteName = "star_on";
							yield return new WaitForSeconds(0.5f);
						}
						else
						{
							// The remaining case is old 2 and new 3, so only star 3 is animated.
							self.effectController.StarEffect(3);
							self.star3Image.spriteName = "star_on";
							yield return new WaitForSeconds(0.5f);
						}
					}
				}
				// The AchievController is notified after the stars are settled, so it sees the
				// updated starData.
				GameObject.Find("AchievController").SendMessage("AchievCheckStar", SendMessageOptions.DontRequireReceiver);
				yield return new WaitForSeconds(0.5f);
				// The score is processed and the message buttons shown before the clear-board
				// buttons are added.
				self.SetScoreProc(1);
				self.DispMessageButton(1);
				// Stage 100 gets a next-stage button only when lastBossClear is 0 or 1. Stage 125
				// never gets one, and every other stage always does.
				if (StaticVar.stageNo == 100)
				{
					if (StaticVar.lastBossClear == 0 || StaticVar.lastBossClear == 1)
					{
						self.nextStageButton = UnityEngine.Object.Instantiate(self.nextStageButtonPrefab);
						self.nextStageButton.transform.parent = self.clearBoardPanel.transform;
						self.nextStageButton.transform.localScale = new Vector3(1f, 1f, 1f);
						self.nextStageButton.transform.localPosition = new Vector3(0f, 0f, 0f);
					}
				}
				else if (StaticVar.stageNo != 125)
				{
					self.nextStageButton = UnityEngine.Object.Instantiate(self.nextStageButtonPrefab);
					self.nextStageButton.transform.parent = self.clearBoardPanel.transform;
					self.nextStageButton.transform.localScale = new Vector3(1f, 1f, 1f);
					self.nextStageButton.transform.localPosition = new Vector3(0f, 0f, 0f);
				}
				self.stageSelectButton = UnityEngine.Object.Instantiate(self.stageSelectButtonPrefab);
				self.stageSelectButton.transform.parent = self.clearBoardPanel.transform;
				self.stageSelectButton.transform.localScale = new Vector3(1f, 1f, 1f);
				self.stageSelectButton.transform.localPosition = new Vector3(0f, 0f, 0f);
				self.replayButton = UnityEngine.Object.Instantiate(self.replayButtonPrefab);
				self.replayButton.transform.parent = self.clearBoardPanel.transform;
				self.replayButton.transform.localScale = new Vector3(1f, 1f, 1f);
				self.replayButton.transform.localPosition = new Vector3(0f, 0f, 0f);
				// The flag is reset so a world-clear message appears only if one of the checks
				// below sets it during this call.
				self.worldClearMessageOn = false;
				// A world counts as cleared when every stage in its range has at least one star.
				// The ranges are 1–10, 11–25, 26–50, 51–75 and 76–100, and world 6 runs from 101
				// to the end of starData. Each check runs only while its clearWorld entry is "0",
				// so the message appears once per world.
				if (StaticVar.worldNo == 1 && StaticVar.clearWorld[1] == "0")
				{
					self.worldAllClearOn = true;
					// The shared field i is reused as the loop counter. The first stage with zero
					// stars stops the scan.
					for (self.i = 1; self.i < 11; self.i++)
					{
						if (StaticVar.starData[self.i] == 0)
						{
							self.worldAllClearOn = false;
							break;
						}
					}
					if (self.worldAllClearOn)
					{
						self.worldClearMessageOn = true;
						StaticVar.clearWorld[1] = "1";
						GameObject.Find("ApplicationController").gameObject.SendMessage("SaveClearWorld", SendMessageOptions.DontRequireReceiver);
						// Only clearing world 1 also opens world 2 here, and it is saved only if
						// world 2 was still closed.
						if (StaticVar.openWorld[2] == "0")
						{
							StaticVar.openWorld[2] = "1";
							GameObject.Find("ApplicationController").gameObject.SendMessage("SaveOpenWorld", SendMessageOptions.DontRequireReceiver);
						}
					}
				}
				if (StaticVar.worldNo == 2 && StaticVar.clearWorld[2] == "0")
				{
					self.worldAllClearOn = true;
					for (self.i = 11; self.i < 26; self.i++)
					{
						if (StaticVar.starData[self.i] == 0)
						{
							self.worldAllClearOn = false;
							break;
						}
					}
					if (self.worldAllClearOn)
					{
						self.worldClearMessageOn = true;
						StaticVar.clearWorld[2] = "1";
						GameObject.Find("ApplicationController").gameObject.SendMessage("SaveClearWorld", SendMessageOptions.DontRequireReceiver);
					}
				}
				if (StaticVar.worldNo == 3 && StaticVar.clearWorld[3] == "0")
				{
					self.worldAllClearOn = true;
					for (self.i = 26; self.i < 51; self.i++)
					{
						if (StaticVar.starData[self.i] == 0)
						{
							self.worldAllClearOn = false;
							break;
						}
					}
					if (self.worldAllClearOn)
					{
						self.worldClearMessageOn = true;
						StaticVar.clearWorld[3] = "1";
						GameObject.Find("ApplicationController").gameObject.SendMessage("SaveClearWorld", SendMessageOptions.DontRequireReceiver);
					}
				}
				if (StaticVar.worldNo == 4 && StaticVar.clearWorld[4] == "0")
				{
					self.worldAllClearOn = true;
					for (self.i = 51; self.i < 76; self.i++)
					{
						if (StaticVar.starData[self.i] == 0)
						{
							self.worldAllClearOn = false;
							break;
						}
					}
					if (self.worldAllClearOn)
					{
						self.worldClearMessageOn = true;
						StaticVar.clearWorld[4] = "1";
						GameObject.Find("ApplicationController").gameObject.SendMessage("SaveClearWorld", SendMessageOptions.DontRequireReceiver);
					}
				}
				if (StaticVar.worldNo == 5 && StaticVar.clearWorld[5] == "0")
				{
					self.worldAllClearOn = true;
					for (self.i = 76; self.i < 101; self.i++)
					{
						if (StaticVar.starData[self.i] == 0)
						{
							self.worldAllClearOn = false;
							break;
						}
					}
					if (self.worldAllClearOn)
					{
						self.worldClearMessageOn = true;
						StaticVar.clearWorld[5] = "1";
						GameObject.Find("ApplicationController").gameObject.SendMessage("SaveClearWorld", SendMessageOptions.DontRequireReceiver);
					}
				}
				if (StaticVar.worldNo == 6 && StaticVar.clearWorld[6] == "0")
				{
					self.worldAllClearOn = true;
					for (self.i = 101; self.i < StaticVar.starData.Length; self.i++)
					{
						if (StaticVar.starData[self.i] == 0)
						{
							self.worldAllClearOn = false;
							break;
						}
					}
					if (self.worldAllClearOn)
					{
						self.worldClearMessageOn = true;
						StaticVar.clearWorld[6] = "1";
						GameObject.Find("ApplicationController").gameObject.SendMessage("SaveClearWorld", SendMessageOptions.DontRequireReceiver);
					}
				}
				// The world-clear message goes under panel5 at ten times scale and plays sound
				// effect 34 along with its own effect coroutine.
				if (self.worldClearMessageOn)
				{
					self.worldClearMessage = UnityEngine.Object.Instantiate(self.worldClearMessagePrefab);
					self.worldClearMessage.transform.parent = self.panel5.transform;
					self.worldClearMessage.transform.localScale = new Vector3(10f, 10f, 10f);
					self.worldClearMessage.transform.localPosition = new Vector3(0f, 118f, 0f);
					self.worldClearMessage.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
					self.soundEffectController.PlaySoundEffect(34);
					self.StartCoroutine_Auto(self.WorldClearEffect());
				}
				// When recOn is 0, the recommendation panel is placed on the clear board.
				// Otherwise recording is stopped after a 0.3 s pause.
				if (StaticVar.recOn == 0)
				{
					self.everyplayRecommend = UnityEngine.Object.Instantiate(self.everyplayRecommendPrefab);
					self.everyplayRecommend.transform.parent = self.clearBoardPanel.transform;
					self.everyplayRecommend.transform.localScale = new Vector3(1f, 1f, 1f);
					self.everyplayRecommend.transform.localPosition = new Vector3(-100f, 38f, 0f);
				}
				else
				{
					yield return new WaitForSeconds(0.3f);
					GameObject.Find("ApplicationController").gameObject.SendMessage("StopRecording", SendMessageOptions.DontRequireReceiver);
					// Range(0, 100) with integers returns 0 to 99, so the values 0 to 59 turn the
					// bonus on 60% of the time.
					self.randomValue = UnityEngine.Random.Range(0, 100);
					if (self.randomValue <= 59)
					{
						StaticVar.everyplayBonusOn = true;
					}
					else
					{
						StaticVar.everyplayBonusOn = false;
					}
					// The thumbnail is shown only after everyplayBonusOn has been set for this
					// clear.
					self.DispEveryplayThumbnail();
				}
			}
		}
	}

	/// <summary>
	/// Generator for the confetti coroutine. Each GetEnumerator call returns a fresh Enumerator
	/// bound to the same controller.
	/// </summary>
	[Serializable]
	internal sealed class FadeOutMessageControllerGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal MessageController self;

		public FadeOutMessageControllerGenerator(MessageController self_)
		{
			self = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new Enumerator(self);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			internal MessageController self;

			private IEnumerator<WaitForSeconds> steps;

			public Enumerator(MessageController self_)
			{
				self = self_;
			}

			public override bool MoveNext()
			{
				if (steps == null)
				{
					steps = Run();
				}
				if (steps.MoveNext())
				{
					return Yield(2, steps.Current);
				}
				YieldDefault(1);
				return false;
			}

			/// <summary>
			/// Waits 1 s and then plays the confetti burst.
			/// </summary>
			private IEnumerator<WaitForSeconds> Run()
			{
				yield return new WaitForSeconds(1f);
				// The burst plays only if the clear board still exists. A destroyed or
				// never-created panel converts to false here.
				if ((bool)self.clearBoardPanel)
				{
					self.effectController.ConfettiBurstEffect();
				}
			}
		}
	}

	/// <summary>
	/// Generator for the mission-start coroutine. Each GetEnumerator call returns a fresh
	/// Enumerator bound to the same controller.
	/// </summary>
	[Serializable]
	internal sealed class MissionStartMessageGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal MessageController self;

		public MissionStartMessageGenerator(MessageController self_)
		{
			self = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new Enumerator(self);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			internal MessageController self;

			private IEnumerator<WaitForSeconds> steps;

			public Enumerator(MessageController self_)
			{
				self = self_;
			}

			public override bool MoveNext()
			{
				if (steps == null)
				{
					steps = Run();
				}
				if (steps.MoveNext())
				{
					return Yield(2, steps.Current);
				}
				YieldDefault(1);
				return false;
			}

			/// <summary>
			/// Plays sound effect 4 and shows the message line under the main panel. After 0.9 s it
			/// replaces the line with the mission-start message.
			/// </summary>
			private IEnumerator<WaitForSeconds> Run()
			{
				self.soundEffectController.PlaySoundEffect(4);
				self.missionStartMessageLine = UnityEngine.Object.Instantiate(self.missionStartMessageLinePrefab);
				self.missionStartMessageLine.transform.parent = self.panel.transform;
				self.missionStartMessageLine.transform.localScale = new Vector3(1f, 1f, 1f);
				self.missionStartMessageLine.transform.localPosition = new Vector3(0f, 0f, 0f);
				yield return new WaitForSeconds(0.9f);
				self.missionStartMessage = UnityEngine.Object.Instantiate(self.missionStartMessagePrefab);
				self.missionStartMessage.transform.parent = self.panel.transform;
				self.missionStartMessage.transform.localScale = new Vector3(1f, 1f, 1f);
				self.missionStartMessage.transform.localPosition = new Vector3(0f, 0f, 0f);
				// The line is destroyed only after the message exists, so there is no frame with
				// neither shown.
				UnityEngine.Object.Destroy(self.missionStartMessageLine);
				yield return new WaitForSeconds(3f);
				// After 3 s the message object is asked to run CheckCoinProc. Nothing errors if it
				// has no handler.
				self.missionStartMessage.SendMessage("CheckCoinProc", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
