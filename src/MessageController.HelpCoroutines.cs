/*
 * Two coroutines each show a help popup on the controller's panel. Each one first shows the
 * general bomb with its "bombgeneral_good" sprite and waits one second. It then creates its popup
 * prefab under the panel at a fixed position and, for the "ENG" language, blanks the default
 * labels and fills the English ones. Finally it marks its help slot as shown in the display tables
 * and StaticVar.helpTipsDataTbl, saves, and ends. Both coroutines write the same controller
 * fields, helpMessage and the tables, so the last one to run owns helpMessage.
 */
using System;
public partial class MessageController : UnityEngine.MonoBehaviour
{
	[System.Serializable]
	internal sealed class HelpMissionMessageCoroutine : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
	{
		internal MessageController controller;
		public HelpMissionMessageCoroutine(MessageController self_)
		{
			controller = self_;
		}
		public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
		{
			return new MessageController.HelpMissionMessageCoroutine.Enumerator(controller);
		}
		[System.Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
		{
			/// <summary>
			/// The labels are cached in fields so they survive between MoveNext calls.
			/// </summary>
			internal UILabel label;
			internal UILabel buttonLabel;
			internal UILabel labelEng;
			internal UILabel buttonLabelEng;
			internal MessageController controller;
			public Enumerator(MessageController self_)
			{
				controller = self_;
			}
			public override bool MoveNext()
			{
				// State 1 means finished, so further MoveNext calls return false.
				if (_state == 1)
				{
					return false;
				}
				if (_state == 2)
				{
					// State 2 resumes after the one-second wait. It sets slot 6 to 1 in the old
					// display table and to 0 in the current one.
					controller.oldDispHelpMessageTbl[6] = 1;
					controller.dispHelpMessageTbl[6] = 0;
					controller.helpMessage = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(controller.helpMissionMessagePrefab));
					// The parent is set before scale and position, so both values are relative to
					// the panel.
					controller.helpMessage.transform.parent = controller.panel.transform;
					controller.helpMessage.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
					controller.helpMessage.transform.localPosition = new UnityEngine.Vector3(80f, -134f, 0f);
					// Only the "ENG" language changes text. In any other language the prefab's own
					// label text stays.
					if (StaticVar.language == "ENG")
					{
						label = (UILabel)controller.helpMessage.transform.FindChild("Label").GetComponent("UILabel");
						labelEng = (UILabel)controller.helpMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
						buttonLabel = (UILabel)controller.helpMessage.transform.FindChild("MissionButton/Label").GetComponent("UILabel");
						buttonLabelEng = (UILabel)controller.helpMessage.transform.FindChild("MissionButton/LabelENG").GetComponent("UILabel");
						label.text = string.Empty;
						buttonLabel.text = string.Empty;
						labelEng.text = "You still have missions that are not cleared.\nClear the mission, and want you to get new bomb!";
						buttonLabelEng.text = "Challenge the Mission";
					}
					// Tip 6 is stored as 0 before saving, while the laser sight tip stores 2.
					StaticVar.helpTipsDataTbl[6] = 0;
					controller.HelpTipsDataSaveProc();
					// Moves the enumerator to state 1 and ends the coroutine on this step.
					YieldDefault(1);
					return false;
				}
				// This is the first step, reached by any state other than 1 or 2. It clears the
				// cached labels, shows the bomb, then yields a one-second wait and moves to state
				// 2.
				label = null;
				buttonLabel = null;
				labelEng = null;
				buttonLabelEng = null;
				controller.DispHelpGeneralBomb();
				controller.helpGeneralBombSprite.spriteName = "bombgeneral_good";
				return Yield(2, new UnityEngine.WaitForSeconds(1f));
			}
		}
	}
	[System.Serializable]
	internal sealed class HelpLaserSightStartCoroutine : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
	{
		internal MessageController controller;
		public HelpLaserSightStartCoroutine(MessageController self_)
		{
			controller = self_;
		}
		public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
		{
			return new MessageController.HelpLaserSightStartCoroutine.Enumerator(controller);
		}
		[System.Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
		{
			internal UILabel label;
			internal UILabel labelEng;
			internal MessageController controller;
			public Enumerator(MessageController self_)
			{
				controller = self_;
			}
			public override bool MoveNext()
			{
				if (_state == 1)
				{
					return false;
				}
				if (_state == 2)
				{
					controller.oldDispHelpMessageTbl[7] = 1;
					controller.dispHelpMessageTbl[7] = 0;
					controller.helpMessage = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(controller.helpLaserSightStartMessagePrefab));
					controller.helpMessage.transform.parent = controller.panel.transform;
					controller.helpMessage.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
					controller.helpMessage.transform.localPosition = new UnityEngine.Vector3(71f, -132f, 0f);
					if (StaticVar.language == "ENG")
					{
						label = (UILabel)controller.helpMessage.transform.FindChild("Label").GetComponent("UILabel");
						labelEng = (UILabel)controller.helpMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
						label.text = string.Empty;
						labelEng.text = "A Laser Sight  is introduced to you now!";
					}
					// Tip 7 is stored as 2 and saved. The step then raises helpLaserSightWaitOn on
					// the controller.
					StaticVar.helpTipsDataTbl[7] = 2;
					controller.HelpTipsDataSaveProc();
					controller.helpLaserSightWaitOn = true;
					YieldDefault(1);
					return false;
				}
				// This is the first step: it shows the bomb, then waits one second before state 2
				// creates the popup.
				label = null;
				labelEng = null;
				controller.DispHelpGeneralBomb();
				controller.helpGeneralBombSprite.spriteName = "bombgeneral_good";
				return Yield(2, new UnityEngine.WaitForSeconds(1f));
			}
		}
	}
}
