/*
 * Plays the stage clear that brings the hundredth star, then checks the rank it earns: the saved
 * rank string, the table entry, the popup that pays coins when its clip ends, and the board's
 * pending and finished lists.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace BakuRobo.Tests
{
	public class AchievementTests
	{
		/// <summary>
		/// Only labels active in the hierarchy count, so rows the board hides stay out of the list.
		/// </summary>
		static List<string> Titles() =>
			GameObject.Find("UI Root/Camera/Panel1/Achievement(Clone)").GetComponentsInChildren(typeof(UILabel))
				.Where(l => l.name == "Title" && l.transform.parent.name == "AchievObject(Clone)" && l.gameObject.activeInHierarchy)
				.Select(l => ((UILabel)l).text).ToList();

		[Fact]
		public void HundredthStarRaisesTheRankAndItsPopupPaysThreeCoinsWhenItsClipEnds()
		{
			// 33 stages with 3 stars each: stage 1 cleared brings the 100th star
			var saved = Enumerable.Range(2, 33).Select(i => ("Star" + i, (object)3)).Append(("Coin", (object)20)).ToArray();
			// Stars 2 to 34 are saved at 3 each, which makes 99, so stage 1's clear passes 100;
			// coins start at 20, so the three paid make 23.
			Play.Stage(1, 1, saved);
			Play.Fire();
			Play.Hit("Robo(Clone)");
			Play.Fire();
			Play.Hit("Robo(Clone)", 8);
			Assert.Equal("00010000000", PlayerPrefs.GetString("AchievRank"));
			Assert.Equal(1, StaticVar.achievRankDataTbl[3]);
			GameObject message = GameObject.Find("UI Root/Camera/Panel2/AchievCompMessage(Clone)");
			Assert.Equal("かけだしスター", ((UILabel)message.transform.Find("Title").GetComponent(typeof(UILabel))).text);

			Launch.Lines("wait 3");	// no tap: the popup's clip ends and pays
			Assert.Equal(23, StaticVar.coinCount);
			Assert.Null(GameObject.Find("UI Root/Camera/Panel2/AchievCompMessage(Clone)"));

			// the board: the star achievement's next rank pending, its first rank done
			Launch.Lines("send MessageController DispAchievement", "wait 0.5");
			Assert.Contains("ローカルスター", Titles());
			Assert.DoesNotContain("かけだしスター", Titles());
			Launch.Lines("send \"UI Root/Camera/Panel1/Achievement(Clone)\" AchievButtonOn", "wait 0.5");
			Assert.Equal(new[] { "かけだしスター" }, Titles());
		}
	}
}
