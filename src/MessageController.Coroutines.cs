/*
 * Runs timed message and help sequences for MessageController as generator and enumerator pairs.
 * Each generator holds the controller (and, for the defeat sequence, a position) and hands out a
 * new enumerator. Each enumerator's MoveNext switches on _state to run one step per call, yielding
 * a WaitForSeconds between steps. Steps instantiate prefabs under self.panel, fill UILabel text
 * according to StaticVar.language, and write StaticVar tables and controller fields that later
 * sequences and other controller methods read. Every sequence ends by setting state 1 and
 * returning false, and any later call in state 1 also returns false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

public partial class MessageController : MonoBehaviour
{
	/// <summary>
	/// Holds only the controller reference. Each GetEnumerator call builds a new
	/// LastBossClearEnumerator, so enumerating the generator again replays the sequence from its
	/// entry step instead of resuming.
	/// </summary>
	[Serializable]
	internal sealed class LastBossClearGenerator : GenericGenerator<WaitForSeconds>
	{
		/// <summary>
		/// Passed unchanged to every enumerator this generator creates.
		/// </summary>
		internal MessageController self;

		public LastBossClearGenerator(MessageController self_)
		{
			self = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new LastBossClearEnumerator(self);
		}
	}

	/// <summary>
	/// Same shape as the generator above, handing out AdventRoboAppearEnumerator instances.
	/// </summary>
	[Serializable]
	internal sealed class AdventRoboAppearGenerator : GenericGenerator<WaitForSeconds>
	{
		internal MessageController self;

		public AdventRoboAppearGenerator(MessageController self_)
		{
			self = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new AdventRoboAppearEnumerator(self);
		}
	}

	/// <summary>
	/// Unlike the other generators, it also captures roboPos and passes it to each enumerator,
	/// where the coin step uses it as its starting point.
	/// </summary>
	[Serializable]
	internal sealed class AdventRoboDefeatGenerator : GenericGenerator<WaitForSeconds>
	{
		internal Vector3 roboPos;

		internal MessageController self;

		public AdventRoboDefeatGenerator(Vector3 roboPos, MessageController self_)
		{
			this.roboPos = roboPos;
			self = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new AdventRoboDefeatEnumerator(roboPos, self);
		}
	}

	[Serializable]
	internal sealed class AdventRoboPaidCoinGenerator : GenericGenerator<WaitForSeconds>
	{
		internal MessageController self;

		public AdventRoboPaidCoinGenerator(MessageController self_)
		{
			self = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new AdventRoboPaidCoinEnumerator(self);
		}
	}

	[Serializable]
	internal sealed class AdventRoboMistakeGenerator : GenericGenerator<WaitForSeconds>
	{
		internal MessageController self;

		public AdventRoboMistakeGenerator(MessageController self_)
		{
			self = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new AdventRoboMistakeEnumerator(self);
		}
	}

	[Serializable]
	internal sealed class HelpSelectBombGenerator : GenericGenerator<WaitForSeconds>
	{
		internal MessageController self;

		public HelpSelectBombGenerator(MessageController self_)
		{
			self = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new HelpSelectBombEnumerator(self);
		}
	}

	[Serializable]
	internal sealed class HelpDarumaGenerator : GenericGenerator<WaitForSeconds>
	{
		internal MessageController self;

		public HelpDarumaGenerator(MessageController self_)
		{
			self = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new HelpDarumaEnumerator(self);
		}
	}

	[Serializable]
	internal sealed class HelpGoldDarumaGenerator : GenericGenerator<WaitForSeconds>
	{
		internal MessageController self;

		public HelpGoldDarumaGenerator(MessageController self_)
		{
			self = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new HelpGoldDarumaEnumerator(self);
		}
	}

	[Serializable]
	internal sealed class HelpItemGenerator : GenericGenerator<WaitForSeconds>
	{
		internal MessageController self;

		public HelpItemGenerator(MessageController self_)
		{
			self = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new HelpItemEnumerator(self);
		}
	}

	/// <summary>
	/// Two steps: put two fang objects on the panel, then after 2 seconds destroy them together
	/// with clearBoardPanel.
	/// </summary>
	[Serializable]
	internal sealed class LastBossClearEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
	{
		/// <summary>
		/// Kept as fields rather than locals because the objects created in the entry step must
		/// still be reachable for Destroy when the next MoveNext call runs state 2.
		/// </summary>
		internal GameObject fangLeft;

		internal GameObject fangRight;

		internal MessageController self;

		public LastBossClearEnumerator(MessageController self_)
		{
			self = self_;
		}

		public override bool MoveNext()
		{
			switch (_state)
			{
			// The default arm is the entry step; it also runs for any _state that is not 1 or 2.
			default:
				fangLeft = null;
				fangRight = null;
				// Cleanup helpers run before the fangs appear. The world clear message is
				// destroyed only if it still exists, because a destroyed Unity object compares
				// equal to null.
				self.OutEveryplayThumbnail();
				self.DeleteNendAdBannerProc();
				if (self.worldClearMessage != null)
				{
					UnityEngine.Object.Destroy(self.worldClearMessage);
				}
				self.UpdateItemBanner();
				fangLeft = (GameObject)UnityEngine.Object.Instantiate(self.lastBossFangLeftPrefab);
				// Setting the parent first makes the scale and position that follow local to the
				// panel; a scale of (1,1,1) keeps the prefab's own size under the panel.
				fangLeft.transform.parent = self.panel.transform;
				fangLeft.transform.localScale = new Vector3(1f, 1f, 1f);
				fangLeft.transform.localPosition = new Vector3(362f, 732f, 0f);
				fangRight = (GameObject)UnityEngine.Object.Instantiate(self.lastBossFangRightPrefab);
				fangRight.transform.parent = self.panel.transform;
				fangRight.transform.localScale = new Vector3(1f, 1f, 1f);
				// The two fangs share the height 732, and their x values of 362 and -370 place
				// them on opposite sides.
				fangRight.transform.localPosition = new Vector3(-370f, 732f, 0f);
				// Yield stores 2 as the next _state and the wait as the current value, so the
				// coroutine runner resumes this enumerator at case 2 after 2 seconds.
				return Yield(2, new WaitForSeconds(2f));
			case 2:
				UnityEngine.Object.Destroy(fangLeft);
				UnityEngine.Object.Destroy(fangRight);
				UnityEngine.Object.Destroy(self.clearBoardPanel);
				// YieldDefault(1) moves to the terminal state. Returning false ends the coroutine
				// here, and any later MoveNext hits case 1, which also returns false.
				YieldDefault(1);
				return false;
			case 1:
				break;
			}
			return false;
		}
	}

	/// <summary>
	/// Three timed steps: a start line for 0.9 seconds, then a warning message for 3 seconds, then
	/// the name message, after which the robot's own routine is started.
	/// </summary>
	[Serializable]
	internal sealed class AdventRoboAppearEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
	{
		/// <summary>
		/// jpnRoboNo and engRoboNo both copy StaticVar.adventRoboNo. Values 0 and 1 pick their own
		/// text, and any other value, including a negative one, falls through to the third text.
		/// </summary>
		internal int jpnRoboNo;

		internal int engRoboNo;

		internal MessageController self;

		public AdventRoboAppearEnumerator(MessageController self_)
		{
			self = self_;
		}

		public override bool MoveNext()
		{
			switch (_state)
			{
			default:
				self.UpdateItemBanner();
				self.soundEffectController.PlaySoundEffect(4);
				// Stored on the controller so that state 2 can destroy it once warningMessage has
				// been created.
				self.warningMessageStartLine = (GameObject)UnityEngine.Object.Instantiate(self.warningMessageStartLinePrefab);
				self.warningMessageStartLine.transform.parent = self.panel.transform;
				self.warningMessageStartLine.transform.localScale = new Vector3(1f, 1f, 1f);
				self.warningMessageStartLine.transform.localPosition = new Vector3(0f, 0f, 0f);
				return Yield(2, new WaitForSeconds(0.9f));
			case 2:
				self.warningMessage = (GameObject)UnityEngine.Object.Instantiate(self.warningMessagePrefab);
				self.warningMessage.transform.parent = self.panel.transform;
				self.warningMessage.transform.localScale = new Vector3(1f, 1f, 1f);
				self.warningMessage.transform.localPosition = new Vector3(0f, 0f, 0f);
				// The start line is removed only after the warning message exists, in the same
				// call, so no frame shows neither object.
				UnityEngine.Object.Destroy(self.warningMessageStartLine);
				return Yield(3, new WaitForSeconds(3f));
			case 3:
				UnityEngine.Object.Destroy(self.warningMessage);
				self.adventRoboMessage = (GameObject)UnityEngine.Object.Instantiate(self.adventRoboMessagePrefab);
				self.adventRoboMessage.transform.parent = self.panel.transform;
				self.adventRoboMessage.transform.localScale = new Vector3(1f, 1f, 1f);
				self.adventRoboMessage.transform.localPosition = new Vector3(0f, 0f, 0f);
				// The prefab must have children named Label and LabelENG, each carrying a UILabel;
				// if either is missing, GetComponent is called on null and throws.
				self.adventRoboMessageLabel = (UILabel)self.adventRoboMessage.transform.FindChild("Label").GetComponent("UILabel");
				self.adventRoboMessageLabelENG = (UILabel)self.adventRoboMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
				// Both labels are blanked first, so only one shows text: JPN fills Label, and any
				// other language value fills LabelENG.
				self.adventRoboMessageLabel.text = string.Empty;
				self.adventRoboMessageLabelENG.text = string.Empty;
				if (StaticVar.language == "JPN")
				{
					jpnRoboNo = StaticVar.adventRoboNo;
					if (jpnRoboNo == 0)
					{
						self.adventRoboMessageLabel.text = "\u3050\u308b\u3050\u308b\u3072\u3064\u3058\u304c\u73fe\u308c\u305f!";
					}
					else if (jpnRoboNo == 1)
					{
						self.adventRoboMessageLabel.text = "\u3082\u3050\u3089\u4e09\u5144\u59b9\u304c\u73fe\u308c\u305f!";
					}
					else
					{
						self.adventRoboMessageLabel.text = "\u305f\u306c\u304d\u3061\u304c\u73fe\u308c\u305f!";
					}
				}
				else
				{
					engRoboNo = StaticVar.adventRoboNo;
					if (engRoboNo == 0)
					{
						self.adventRoboMessageLabelENG.text = "GURUGURU Sheep appeared!";
					}
					else if (engRoboNo == 1)
					{
						self.adventRoboMessageLabelENG.text = "Mole brother and sister appeared!";
					}
					else
					{
						self.adventRoboMessageLabelENG.text = "TANUKICHI appeared!";
					}
				}
				// The 4-second delayed Destroy schedules removal without another yield, so the
				// name message outlives this coroutine, which ends in this same call.
				UnityEngine.Object.Destroy(self.adventRoboMessage, 4f);
				// The robot routine is started as a separate coroutine on the controller, so it
				// keeps running after this sequence returns false.
				self.StartCoroutine(self.playController.AdventRoboProc());
				YieldDefault(1);
				return false;
			case 1:
				break;
			}
			return false;
		}
	}

	/// <summary>
	/// Marks the current robot in StaticVar and shows the defeat name. After 1 second it starts the
	/// coin effect, and after 3 more seconds it either offers the clear message or ends the round
	/// through ClearAdventRoboProc.
	/// </summary>
	[Serializable]
	internal sealed class AdventRoboDefeatEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
	{
		/// <summary>
		/// These labels are fields, like the rest of the step-to-step state, although all of them
		/// are found and written within state 3.
		/// </summary>
		internal UILabel label1;

		internal UILabel label2;

		internal UILabel label3;

		internal UILabel movieLabel;

		internal UILabel closeLabel;

		internal UILabel label1ENG;

		internal UILabel label2ENG;

		internal UILabel label3ENG;

		internal UILabel movieLabelENG;

		internal UILabel closeLabelENG;

		internal int countRoboNo;

		internal int jpnRoboNo;

		internal int engRoboNo;

		internal Vector3 roboPos;

		internal MessageController self;

		public AdventRoboDefeatEnumerator(Vector3 roboPos, MessageController self_)
		{
			this.roboPos = roboPos;
			self = self_;
		}

		public override bool MoveNext()
		{
			switch (_state)
			{
			default:
				label1 = null;
				label2 = null;
				label3 = null;
				movieLabel = null;
				closeLabel = null;
				label1ENG = null;
				label2ENG = null;
				label3ENG = null;
				movieLabelENG = null;
				closeLabelENG = null;
				// Writes 2 at the current robot's index, so adventRoboNo must be a valid index
				// into adventRoboStatusTbl or this line throws.
				StaticVar.adventRoboStatusTbl[StaticVar.adventRoboNo] = 2;
				countRoboNo = StaticVar.adventRoboNo;
				// The count reset depends on the robot: slot 0 gets 600, slot 1 gets 150, and any
				// adventRoboNo other than 0 or 1 writes 300 into slot 2.
				if (countRoboNo == 0)
				{
					StaticVar.adventRoboCount[0] = 600;
				}
				else if (countRoboNo == 1)
				{
					StaticVar.adventRoboCount[1] = 150;
				}
				else
				{
					StaticVar.adventRoboCount[2] = 300;
				}
				// The save is requested by method name after the table writes, so the saved data
				// includes them. DontRequireReceiver only excuses a missing handler;
				// GameObject.Find must still return an object named ApplicationController, or this
				// line throws.
				GameObject.Find("ApplicationController").gameObject.SendMessage("AdventRoboDataSaveProc", SendMessageOptions.DontRequireReceiver);
				// Reuses the appear sequence's prefab and label layout and replaces the reference
				// held in self.adventRoboMessage.
				self.adventRoboMessage = (GameObject)UnityEngine.Object.Instantiate(self.adventRoboMessagePrefab);
				self.adventRoboMessage.transform.parent = self.panel.transform;
				self.adventRoboMessage.transform.localScale = new Vector3(1f, 1f, 1f);
				self.adventRoboMessage.transform.localPosition = new Vector3(0f, 0f, 0f);
				self.adventRoboMessageLabel = (UILabel)self.adventRoboMessage.transform.FindChild("Label").GetComponent("UILabel");
				self.adventRoboMessageLabelENG = (UILabel)self.adventRoboMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
				self.adventRoboMessageLabel.text = string.Empty;
				self.adventRoboMessageLabelENG.text = string.Empty;
				if (StaticVar.language == "JPN")
				{
					jpnRoboNo = StaticVar.adventRoboNo;
					if (jpnRoboNo == 0)
					{
						self.adventRoboMessageLabel.text = "\u3050\u308b\u3050\u308b\u3072\u3064\u3058\u3092\u3084\u3063\u3064\u3051\u305f!";
					}
					else if (jpnRoboNo == 1)
					{
						self.adventRoboMessageLabel.text = "\u3082\u3050\u3089\u4e09\u5144\u59b9\u3092\u3084\u3063\u3064\u3051\u305f!";
					}
					else
					{
						self.adventRoboMessageLabel.text = "\u305f\u306c\u304d\u3061\u3092\u3084\u3063\u3064\u3051\u305f!";
					}
				}
				else
				{
					engRoboNo = StaticVar.adventRoboNo;
					if (engRoboNo == 0)
					{
						self.adventRoboMessageLabelENG.text = "You defeated GURUGURU Sheep!";
					}
					else if (engRoboNo == 1)
					{
						self.adventRoboMessageLabelENG.text = "You defeated Mole brother and sister!";
					}
					else
					{
						self.adventRoboMessageLabelENG.text = "You defeated TANUKICHI!";
					}
				}
				UnityEngine.Object.Destroy(self.adventRoboMessage, 4f);
				return Yield(2, new WaitForSeconds(1f));
			case 2:
				// Starts the coin effect at roboPos with the arguments 10 and 0, one second after
				// the defeat text appears.
				self.UpdateMoveDispCoinProc(roboPos, 10, 0);
				return Yield(3, new WaitForSeconds(3f));
			case 3:
				// The offer is considered only when the device reports some network reachability.
				// The result of checkShow() is stored in self.checkShowOn before it is tested.
				if (Application.internetReachability != NetworkReachability.NotReachable)
				{
					self.checkShowOn = UnityAdsController.checkShow();
					// The null check stops a second clear message being created while one is
					// already on screen.
					if (self.checkShowOn && self.adventRoboClearMessage == null)
					{
						// Setting playStatus to AdventClear makes the check below skip
						// ClearAdventRoboProc. The paid coin sequence in this file also calls
						// ClearAdventRoboProc.
						StaticVar.playStatus = "AdventClear";
						self.adventRoboClearMessage = (GameObject)UnityEngine.Object.Instantiate(self.adventRoboClearMessagePrefab);
						self.adventRoboClearMessage.transform.parent = self.panel.transform;
						self.adventRoboClearMessage.transform.localScale = new Vector3(1f, 1f, 1f);
						self.adventRoboClearMessage.transform.localPosition = new Vector3(0f, -80f, 0f);
						// Only the ENG case rewrites text; any other language keeps the prefab's
						// own label text.
						if (StaticVar.language == "ENG")
						{
							label1 = (UILabel)self.adventRoboClearMessage.transform.FindChild("Label1").GetComponent("UILabel");
							label2 = (UILabel)self.adventRoboClearMessage.transform.FindChild("Label2").GetComponent("UILabel");
							label3 = (UILabel)self.adventRoboClearMessage.transform.FindChild("Label3").GetComponent("UILabel");
							label1ENG = (UILabel)self.adventRoboClearMessage.transform.FindChild("Label1ENG").GetComponent("UILabel");
							label2ENG = (UILabel)self.adventRoboClearMessage.transform.FindChild("Label2ENG").GetComponent("UILabel");
							label3ENG = (UILabel)self.adventRoboClearMessage.transform.FindChild("Label3ENG").GetComponent("UILabel");
							// Button labels are found by path under the MovieButton and
							// CloseButton children.
							movieLabel = (UILabel)self.adventRoboClearMessage.transform.FindChild("MovieButton/Label").GetComponent("UILabel");
							movieLabelENG = (UILabel)self.adventRoboClearMessage.transform.FindChild("MovieButton/LabelENG").GetComponent("UILabel");
							closeLabel = (UILabel)self.adventRoboClearMessage.transform.FindChild("CloseButton/Label").GetComponent("UILabel");
							closeLabelENG = (UILabel)self.adventRoboClearMessage.transform.FindChild("CloseButton/LabelENG").GetComponent("UILabel");
							label1.text = string.Empty;
							label2.text = string.Empty;
							label3.text = string.Empty;
							movieLabel.text = string.Empty;
							closeLabel.text = string.Empty;
							label1ENG.text = "I knew you could do it!";
							label2ENG.text = "I found a cool video while you were fighting. Take a look when you get the chance.";
							label3ENG.text = "Here's 10 coins to thank you for taking that guy down.\nI hope it helps you beat the game!";
							movieLabelENG.text = "Watch video";
							closeLabelENG.text = "Refuse";
						}
					}
				}
				// Runs on every path through state 3. Unless playStatus is AdventClear, whether
				// set just above or left from before, the robot round is cleared right away.
				if (StaticVar.playStatus != "AdventClear")
				{
					self.ClearAdventRoboProc();
				}
				YieldDefault(1);
				return false;
			case 1:
				break;
			}
			return false;
		}
	}

	/// <summary>
	/// Gives coins, notifies the clear message, and after 2.5 seconds ends the round through
	/// ClearAdventRoboProc.
	/// </summary>
	[Serializable]
	internal sealed class AdventRoboPaidCoinEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
	{
		internal MessageController self;

		public AdventRoboPaidCoinEnumerator(MessageController self_)
		{
			self = self_;
		}

		public override bool MoveNext()
		{
			switch (_state)
			{
			default:
				// The coin effect starts from the fixed point (6, 3, -6) instead of a stored
				// position, with the same 10 and 0 arguments as the defeat step.
				self.UpdateMoveDispCoinProc(new Vector3(6f, 3f, -6f), 10, 0);
				// PaidCoinProc is sent only while the clear message still exists, and with
				// DontRequireReceiver nothing fails if no component on it handles the message.
				if (self.adventRoboClearMessage != null)
				{
					self.adventRoboClearMessage.SendMessage("PaidCoinProc", SendMessageOptions.DontRequireReceiver);
				}
				return Yield(2, new WaitForSeconds(2.5f));
			case 2:
				// Called after the wait whether or not the clear message was present.
				self.ClearAdventRoboProc();
				YieldDefault(1);
				return false;
			case 1:
				break;
			}
			return false;
		}
	}

	/// <summary>
	/// Dims the light, resets the current robot's count and saves it, shows the mistake message for
	/// 5 seconds, then restores the backed-up score and time and starts DispClearBoardPanel.
	/// </summary>
	[Serializable]
	internal sealed class AdventRoboMistakeEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
	{
		internal int roboNo;

		internal MessageController self;

		public AdventRoboMistakeEnumerator(MessageController self_)
		{
			self = self_;
		}

		public override bool MoveNext()
		{
			switch (_state)
			{
			default:
				self.lightObject.color = Color.grey;
				roboNo = StaticVar.adventRoboNo;
				// These counts differ from the defeat sequence: slot 0 gets 80, slot 1 gets 30,
				// and any other adventRoboNo writes 100 into slot 2.
				if (roboNo == 0)
				{
					StaticVar.adventRoboCount[0] = 80;
				}
				else if (roboNo == 1)
				{
					StaticVar.adventRoboCount[1] = 30;
				}
				else
				{
					StaticVar.adventRoboCount[2] = 100;
				}
				GameObject.Find("ApplicationController").gameObject.SendMessage("AdventRoboDataSaveProc", SendMessageOptions.DontRequireReceiver);
				return Yield(2, new WaitForSeconds(2f));
			case 2:
				// A mistake message that already exists is reused rather than duplicated. JPN
				// picks mistakeMessagePrefab, and any other language picks
				// mistakeMessageENGPrefab.
				if (self.mistakeMessage == null)
				{
					if (StaticVar.language == "JPN")
					{
						self.mistakeMessage = (GameObject)UnityEngine.Object.Instantiate(self.mistakeMessagePrefab);
					}
					else
					{
						self.mistakeMessage = (GameObject)UnityEngine.Object.Instantiate(self.mistakeMessageENGPrefab);
					}
					self.mistakeMessage.transform.parent = self.panel.transform;
					self.mistakeMessage.transform.localScale = new Vector3(1f, 1f, 1f);
					self.mistakeMessage.transform.localPosition = new Vector3(0f, 0f, 0f);
				}
				// The timed Destroy also applies to a reused message. Its 5 seconds match the
				// wait, so the message goes away around the time state 3 runs.
				UnityEngine.Object.Destroy(self.mistakeMessage, 5f);
				return Yield(3, new WaitForSeconds(5f));
			case 3:
				// gameScoreBackup and clearTimeBackUp must already hold values on the controller.
				// Copying them back makes the clear board see them instead of the current
				// StaticVar values.
				StaticVar.gameScore = self.gameScoreBackup;
				StaticVar.clearTime = self.clearTimeBackUp;
				// The clear board runs as its own coroutine, so it continues after this sequence
				// ends.
				self.StartCoroutine(self.DispClearBoardPanel());
				YieldDefault(1);
				return false;
			case 1:
				break;
			}
			return false;
		}
	}

	/// <summary>
	/// Shows the guide bomb's face and waits 1 second. It then shows help message 1 with a tap
	/// hand, notifies BombMenu, and records 2 for tip 1 before saving.
	/// </summary>
	[Serializable]
	internal sealed class HelpSelectBombEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
	{
		internal UILabel label1;

		internal UILabel label2;

		internal UILabel label3;

		internal UILabel labelENG;

		internal MessageController self;

		public HelpSelectBombEnumerator(MessageController self_)
		{
			self = self_;
		}

		public override bool MoveNext()
		{
			switch (_state)
			{
			default:
				label1 = null;
				label2 = null;
				label3 = null;
				labelENG = null;
				// helpGeneralBombSprite must be non-null once DispHelpGeneralBomb returns, because
				// its sprite name is set next to choose the face for this tip.
				self.DispHelpGeneralBomb();
				self.helpGeneralBombSprite.spriteName = "bombgeneral_good";
				return Yield(2, new WaitForSeconds(1f));
			case 2:
				// Index 1 is the same slot used in oldDispHelpMessageTbl, dispHelpMessageTbl and
				// StaticVar.helpTipsDataTbl; the old table gets 1 and the current table gets 0
				// before the message is shown.
				self.oldDispHelpMessageTbl[1] = 1;
				self.dispHelpMessageTbl[1] = 0;
				// helpMessage is shared by all the help sequences, so starting another one
				// replaces this reference.
				self.helpMessage = (GameObject)UnityEngine.Object.Instantiate(self.helpSelectBombMessagePrefab);
				self.helpMessage.transform.parent = self.panel.transform;
				self.helpMessage.transform.localScale = new Vector3(1f, 1f, 1f);
				self.helpMessage.transform.localPosition = new Vector3(80f, -136f, 0f);
				if (StaticVar.language == "ENG")
				{
					label1 = (UILabel)self.helpMessage.transform.FindChild("Label1").GetComponent("UILabel");
					label2 = (UILabel)self.helpMessage.transform.FindChild("Label2").GetComponent("UILabel");
					label3 = (UILabel)self.helpMessage.transform.FindChild("Label3").GetComponent("UILabel");
					labelENG = (UILabel)self.helpMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
					label1.text = string.Empty;
					label2.text = string.Empty;
					label3.text = string.Empty;
					labelENG.text = "To change the types of bombs that you fire, tap the bomb to bring up the Bombs Menu.";
				}
				self.tapHand = (GameObject)UnityEngine.Object.Instantiate(self.tapHandPrefab);
				self.tapHand.transform.parent = self.panel.transform;
				self.tapHand.transform.localScale = new Vector3(1f, 1f, 1f);
				self.tapHand.transform.localPosition = new Vector3(16f, -230f, 0f);
				// GameObject.Find must return an object named BombMenu, or this line throws; only
				// the handler for the message is optional.
				GameObject.Find("BombMenu").SendMessage("HelpStartBombMenu", SendMessageOptions.DontRequireReceiver);
				// The tip value is written first and then persisted through HelpTipsDataSaveProc,
				// so the save includes it.
				StaticVar.helpTipsDataTbl[1] = 2;
				self.HelpTipsDataSaveProc();
				YieldDefault(1);
				return false;
			case 1:
				break;
			}
			return false;
		}
	}

	/// <summary>
	/// Same flow as the bomb selection help, using slot 3 and a different prefab and position, with
	/// no tap hand and no menu message.
	/// </summary>
	[Serializable]
	internal sealed class HelpDarumaEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
	{
		internal UILabel label1;

		internal UILabel label2;

		internal UILabel label1ENG;

		internal UILabel label2ENG;

		internal MessageController self;

		public HelpDarumaEnumerator(MessageController self_)
		{
			self = self_;
		}

		public override bool MoveNext()
		{
			switch (_state)
			{
			default:
				label1 = null;
				label2 = null;
				label1ENG = null;
				label2ENG = null;
				self.DispHelpGeneralBomb();
				self.helpGeneralBombSprite.spriteName = "bombgeneral_good";
				return Yield(2, new WaitForSeconds(1f));
			case 2:
				// Slot 3 is used here in both display tables and in StaticVar.helpTipsDataTbl
				// further down.
				self.oldDispHelpMessageTbl[3] = 1;
				self.dispHelpMessageTbl[3] = 0;
				self.helpMessage = (GameObject)UnityEngine.Object.Instantiate(self.helpDarumaMessagePrefab);
				self.helpMessage.transform.parent = self.panel.transform;
				self.helpMessage.transform.localScale = new Vector3(1f, 1f, 1f);
				self.helpMessage.transform.localPosition = new Vector3(77f, -132f, 0f);
				if (StaticVar.language == "ENG")
				{
					label1 = (UILabel)self.helpMessage.transform.FindChild("Label1").GetComponent("UILabel");
					label2 = (UILabel)self.helpMessage.transform.FindChild("Label2").GetComponent("UILabel");
					label1ENG = (UILabel)self.helpMessage.transform.FindChild("Label1ENG").GetComponent("UILabel");
					label2ENG = (UILabel)self.helpMessage.transform.FindChild("Label2ENG").GetComponent("UILabel");
					label1.text = string.Empty;
					label2.text = string.Empty;
					label1ENG.text = "This is a red daruma doll!";
					label2ENG.text = "Tap it to feed it some coins, and test your luck!\nIf you defeat him you can double your coins.  If you miss, you lose your coins..";
				}
				StaticVar.helpTipsDataTbl[3] = 2;
				self.HelpTipsDataSaveProc();
				YieldDefault(1);
				return false;
			case 1:
				break;
			}
			return false;
		}
	}

	/// <summary>
	/// Same flow again, for slot 4, with a message whose prefab holds four Japanese labels and
	/// three English ones.
	/// </summary>
	[Serializable]
	internal sealed class HelpGoldDarumaEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
	{
		internal UILabel label1;

		internal UILabel label2;

		internal UILabel label3;

		internal UILabel label4;

		internal UILabel label1ENG;

		internal UILabel label2ENG;

		internal UILabel label3ENG;

		internal MessageController self;

		public HelpGoldDarumaEnumerator(MessageController self_)
		{
			self = self_;
		}

		public override bool MoveNext()
		{
			switch (_state)
			{
			default:
				label1 = null;
				label2 = null;
				label3 = null;
				label4 = null;
				label1ENG = null;
				label2ENG = null;
				label3ENG = null;
				self.DispHelpGeneralBomb();
				// The only help sequence in this file that uses bombgeneral_surprised instead of
				// bombgeneral_good.
				self.helpGeneralBombSprite.spriteName = "bombgeneral_surprised";
				return Yield(2, new WaitForSeconds(1f));
			case 2:
				self.oldDispHelpMessageTbl[4] = 1;
				self.dispHelpMessageTbl[4] = 0;
				self.helpMessage = (GameObject)UnityEngine.Object.Instantiate(self.helpGoldDarumaMessagePrefab);
				self.helpMessage.transform.parent = self.panel.transform;
				self.helpMessage.transform.localScale = new Vector3(1f, 1f, 1f);
				self.helpMessage.transform.localPosition = new Vector3(77f, -132f, 0f);
				if (StaticVar.language == "ENG")
				{
					label1 = (UILabel)self.helpMessage.transform.FindChild("Label1").GetComponent("UILabel");
					label2 = (UILabel)self.helpMessage.transform.FindChild("Label2").GetComponent("UILabel");
					label3 = (UILabel)self.helpMessage.transform.FindChild("Label3").GetComponent("UILabel");
					label4 = (UILabel)self.helpMessage.transform.FindChild("Label4").GetComponent("UILabel");
					label1ENG = (UILabel)self.helpMessage.transform.FindChild("Label1ENG").GetComponent("UILabel");
					label2ENG = (UILabel)self.helpMessage.transform.FindChild("Label2ENG").GetComponent("UILabel");
					label3ENG = (UILabel)self.helpMessage.transform.FindChild("Label3ENG").GetComponent("UILabel");
					label1.text = string.Empty;
					label2.text = string.Empty;
					label3.text = string.Empty;
					label4.text = string.Empty;
					label1ENG.text = "OMG!!\nThat's a";
					label2ENG.text = "Gold Daruma!";
					label3ENG.text = "Tap it to give it coins to eat. If you defeat it, your coins will increase ten-fold!";
				}
				StaticVar.helpTipsDataTbl[4] = 2;
				self.HelpTipsDataSaveProc();
				YieldDefault(1);
				return false;
			case 1:
				break;
			}
			return false;
		}
	}

	/// <summary>
	/// Slot 5 help; besides the message, it adds an arrow and an outline near the bottom of the
	/// panel.
	/// </summary>
	[Serializable]
	internal sealed class HelpItemEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
	{
		internal UILabel label;

		internal UILabel labelENG;

		internal MessageController self;

		public HelpItemEnumerator(MessageController self_)
		{
			self = self_;
		}

		public override bool MoveNext()
		{
			switch (_state)
			{
			default:
				label = null;
				labelENG = null;
				self.DispHelpGeneralBomb();
				self.helpGeneralBombSprite.spriteName = "bombgeneral_good";
				return Yield(2, new WaitForSeconds(1f));
			case 2:
				self.oldDispHelpMessageTbl[5] = 1;
				self.dispHelpMessageTbl[5] = 0;
				self.helpMessage = (GameObject)UnityEngine.Object.Instantiate(self.helpItemMessagePrefab);
				self.helpMessage.transform.parent = self.panel.transform;
				self.helpMessage.transform.localScale = new Vector3(1f, 1f, 1f);
				self.helpMessage.transform.localPosition = new Vector3(78f, -136f, 0f);
				if (StaticVar.language == "ENG")
				{
					label = (UILabel)self.helpMessage.transform.FindChild("Label").GetComponent("UILabel");
					labelENG = (UILabel)self.helpMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
					label.text = string.Empty;
					labelENG.text = "When you want to use an item, tap one of the item buttons at the bottom of the screen.\nThere are five types of items.";
				}
				// arrowBakuBom sits at y -310 and helpItemOutline at y -396, both at x 0 below the
				// message at (78, -136). Both references are kept on the controller.
				self.arrowBakuBom = (GameObject)UnityEngine.Object.Instantiate(self.arrowBakuBomPrefab);
				self.arrowBakuBom.transform.parent = self.panel.transform;
				self.arrowBakuBom.transform.localScale = new Vector3(1f, 1f, 1f);
				self.arrowBakuBom.transform.localPosition = new Vector3(0f, -310f, 0f);
				self.helpItemOutline = (GameObject)UnityEngine.Object.Instantiate(self.helpItemOutlinePrefab);
				self.helpItemOutline.transform.parent = self.panel.transform;
				self.helpItemOutline.transform.localScale = new Vector3(1f, 1f, 1f);
				self.helpItemOutline.transform.localPosition = new Vector3(0f, -396f, 0f);
				// As in the other help sequences, the tip is recorded in its own slot and saved
				// before the sequence ends.
				StaticVar.helpTipsDataTbl[5] = 2;
				self.HelpTipsDataSaveProc();
				YieldDefault(1);
				return false;
			case 1:
				break;
			}
			return false;
		}
	}
}
