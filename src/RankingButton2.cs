/*
 * Drives a leaderboard button. A press is accepted only after a stage ends in "Clear" or "Over",
 * and it starts an AWSController ranking query for the current stage. Update then polls
 * queryStatus each frame until it reports success (1) or failure (9), or until ten seconds pass.
 * On success the server's top lists are merged with the player's own record into five-slot
 * StaticVar score and time tables with display ranks, and MessageController is told to show them;
 * later presses redisplay those tables without querying again. A failure or timeout sets errOn,
 * which blocks the button until Awake runs again.
 */
using UnityEngine;
using System;


[System.Serializable]
public class RankingButton2 : MonoBehaviour {
	/// <summary>
	/// Set by FetchRanking and cleared on the first success, failure or timeout; while set, Update
	/// polls AWSController.queryStatus.
	/// </summary>
	private bool		queryRankingOn;
	/// <summary>
	/// Loop counters kept as fields and reused by both ranking builders; they carry nothing between
	/// calls.
	/// </summary>
	private int			i;
	private int			j;
	/// <summary>
	/// Slot the player occupies in the table being built; each builder resets it to 0 or 4 before
	/// use, so the two builders do not affect each other.
	/// </summary>
	private int			playerIdx;
	/// <summary>
	/// True after one successful query, after which presses redisplay the stored tables instead of
	/// querying again.
	/// </summary>
	private bool		firstFetchOn;
	/// <summary>
	/// Set on failure or timeout and reset only in Awake, so it disables the button from then on.
	/// </summary>
	private bool		errOn;
	private bool		waitOn;
	/// <summary>
	/// Seconds since the query started, compared against a ten-second limit.
	/// </summary>
	private float		timer;
	private UILabel		label;
	private UILabel		labelENG;


	// Use this for initialization
	public virtual void Awake () {
		// In English mode Label is blanked and LabelENG shows the English caption; otherwise both
		// fields stay null and the labels keep their scene text.
		if (StaticVar.language=="ENG") {
			label = (UILabel)transform.FindChild("Label").GetComponent("UILabel");
			labelENG = (UILabel)transform.FindChild("LabelENG").GetComponent("UILabel");

			label.text = string.Empty;
			labelENG.text = "Show Leader Board";
		}

		queryRankingOn = false;
		firstFetchOn = false;
		errOn = false;
		waitOn = false;
	}

	// Update is called once per frame
	public virtual void Update () {
		// Timeout is checked before polling, so in the frame where ten seconds elapse the query is
		// abandoned even if a result has just arrived.
		if (waitOn==true) {
			this.timer += Time.deltaTime;
			if (this.timer>=10) {
				waitOn = false;
				errOn = true;
				queryRankingOn = false;
				StaticVar.playStatus = "Clear";
				GameObject.Find("MessageController").gameObject.SendMessage("DeleteGetRankingMessage", SendMessageOptions.DontRequireReceiver);
				GameObject.Find("MessageController").gameObject.SendMessage("DispRankingErrorMessage", 2, SendMessageOptions.DontRequireReceiver);
			}
		}

		if (queryRankingOn==true) {
			// Only statuses 1 and 9 end the poll; any other value leaves the flags set, so polling
			// repeats each frame until the timer expires.
			if(AWSController.queryStatus==1) {
				queryRankingOn = false;
				firstFetchOn = true;
				waitOn = false;
				GameObject.Find("MessageController").gameObject.SendMessage("DeleteGetRankingMessage", SendMessageOptions.DontRequireReceiver);
				this.DispRanking();				
			}
			else if(AWSController.queryStatus==9) {
				queryRankingOn = false;
				errOn = true;
				StaticVar.playStatus = "Clear";
				waitOn = false;
				GameObject.Find("MessageController").gameObject.SendMessage("DeleteGetRankingMessage", SendMessageOptions.DontRequireReceiver);
				GameObject.Find("MessageController").gameObject.SendMessage("DispRankingErrorMessage", 2, SendMessageOptions.DontRequireReceiver);
			}
		}

	}

	/// <summary>
	/// Setting playStatus to "Ranking" makes later presses fail the "Clear"/"Over" check, so
	/// pressing again while a query runs does nothing.
	/// </summary>
	public virtual void OnRankingButton () {
		if (StaticVar.playStatus=="Clear" || StaticVar.playStatus=="Over") {
			if (errOn==false) {
				// Without network, error message 1 is shown but neither playStatus nor errOn
				// changes, so the player can press again once connected.
				if (Application.internetReachability==NetworkReachability.NotReachable) {
					GameObject.Find("MessageController").gameObject.SendMessage("DispRankingErrorMessage", 1, SendMessageOptions.DontRequireReceiver);
				}
				else {
					GameObject.Find("MessageController").gameObject.SendMessage("DeleteRankingErrorMessage", SendMessageOptions.DontRequireReceiver);
					StaticVar.playStatus = "Ranking";
					if (firstFetchOn==false) {
						GameObject.Find("MessageController").gameObject.SendMessage("DispGetRankingMessage", SendMessageOptions.DontRequireReceiver);
						this.FetchRanking();	
					}
					else {
						GameObject.Find("MessageController").gameObject.SendMessage("DispRanking", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}



	/// <summary>
	/// Sends the stage key and the player's stored high score and best time as strings (stageNo 3
	/// gives "s3"), then arms polling and restarts the ten-second window from zero.
	/// </summary>
	public virtual void FetchRanking () {
		string		stageNo = null;
		string		score = null;
		string		bestTime = null;

		stageNo = "s" + StaticVar.stageNo;
		score = "" + StaticVar.highScore[StaticVar.stageNo];
		bestTime = "" + StaticVar.bestTime[StaticVar.stageNo];

		AWSController.GetRankingProc( stageNo, score, bestTime );
		queryRankingOn = true;
		timer = 0;
		waitOn = true;
	}


	/// <summary>
	/// Both tables are filled before MessageController is asked to display, so the display reads
	/// finished StaticVar arrays.
	/// </summary>
	public virtual void DispRanking () {
		SetScoreRanking();
		SetTimeRanking();
		GameObject.Find("MessageController").gameObject.SendMessage("DispRanking", SendMessageOptions.DontRequireReceiver);
	}



	/// <summary>
	/// Fills rankingScoreName, rankingScore and rankingScoreRank for five slots, higher score
	/// first, and records the player's slot in scorePlayerIdx. Only scores are zeroed here; a score
	/// of 0 is what marks a slot as free.
	/// </summary>
	public virtual void SetScoreRanking () {
		for (i=0; i<5; i++) {
			StaticVar.rankingScore[i] = 0;
		}

		// Player in the top five: start with the player alone in slot 0 and merge the list around
		// them. Trace with own score 80 and list A 100, B 90, self 80, C 70: A and B each push the
		// player down one slot, self refreshes slot 2, and C fills free slot 3.
		if (AWSController.myScoreRank<=5) {
			// 自分が5位以内。
			playerIdx = 0;
			StaticVar.rankingScoreName[playerIdx] = StaticVar.userName;
			StaticVar.rankingScore[playerIdx] = StaticVar.highScore[StaticVar.stageNo];
			for (i=0; i<AWSController.topScoreRankers.Count; i++) {
				if (AWSController.topScoreRankers[i].userkey!=StaticVar.userKey) {
					// Skips an entry whose name and score both equal the player's current slot, so
					// that record is not listed twice.
					if (!(StaticVar.rankingScoreName[playerIdx]==AWSController.topScoreRankers[i].userName &&
					    	StaticVar.rankingScore[playerIdx]==AWSController.topScoreRankers[i].highScore)) {
						// A ranker not above the player takes the first free slot, in the order
						// the list gives them.
						if (StaticVar.rankingScore[playerIdx] >= AWSController.topScoreRankers[i].highScore) {
							for (j=0; j<5; j++) {
								if (StaticVar.rankingScore[j]==0) {
									StaticVar.rankingScoreName[j] = AWSController.topScoreRankers[i].userName;
									StaticVar.rankingScore[j] = AWSController.topScoreRankers[i].highScore;
									break;
								}
							}
						}
						else {
							// A higher ranker is inserted at the player's slot: slots playerIdx to
							// 3 move down one, slot 4's old entry falls off, and playerIdx follows
							// the player, capped at 4.
							for (j=3; j>=playerIdx; j--) {
								StaticVar.rankingScoreName[j+1] = StaticVar.rankingScoreName[j];
								StaticVar.rankingScore[j+1] = StaticVar.rankingScore[j];
							}
							StaticVar.rankingScoreName[playerIdx] = AWSController.topScoreRankers[i].userName;
							StaticVar.rankingScore[playerIdx] = AWSController.topScoreRankers[i].highScore;
							if (playerIdx<4) {
								playerIdx ++;
							}
						}
					}
				}
				else {
					// The entry with the player's own userkey overwrites the player's slot with
					// the server's name and score.
					StaticVar.rankingScoreName[playerIdx] = AWSController.topScoreRankers[i].userName;
					StaticVar.rankingScore[playerIdx] = AWSController.topScoreRankers[i].highScore;
				}
			}
		}
		else {
			// 自分が5位以内に入らなかった。
			for (i=0; i<AWSController.topScoreRankers.Count; i++) {
				// Player outside the top five: the list is copied slot for slot, then slot 4 is
				// overwritten by the player, so at most four rankers stay visible.
				StaticVar.rankingScoreName[i] = AWSController.topScoreRankers[i].userName;
				StaticVar.rankingScore[i] = AWSController.topScoreRankers[i].highScore;
			}
			playerIdx = 4;
			StaticVar.rankingScoreName[playerIdx] = StaticVar.userName;
			StaticVar.rankingScore[playerIdx] = StaticVar.highScore[StaticVar.stageNo];
		}


		// Ties share a rank and the next rank skips ahead: scores 100, 90, 90, 70, 60 give 1, 2,
		// 2, 4, 5. Only neighbouring slots are compared.
		StaticVar.rankingScoreRank[0] = 1;
		if (StaticVar.rankingScore[0]!=StaticVar.rankingScore[1]) {
			StaticVar.rankingScoreRank[1] = 2;			
		}
		else {
			StaticVar.rankingScoreRank[1] = StaticVar.rankingScoreRank[0];
		}
		if (StaticVar.rankingScore[1]!=StaticVar.rankingScore[2]) {
			StaticVar.rankingScoreRank[2] = 3;			
		}
		else {
			StaticVar.rankingScoreRank[2] = StaticVar.rankingScoreRank[1];			
		}
		if (StaticVar.rankingScore[2]!=StaticVar.rankingScore[3]) {
			StaticVar.rankingScoreRank[3] = 4;			
		}
		else {
			StaticVar.rankingScoreRank[3] = StaticVar.rankingScoreRank[2];			
		}
		if (StaticVar.rankingScore[3]!=StaticVar.rankingScore[4]) {
			StaticVar.rankingScoreRank[4] = 5;			
		}
		else {
			StaticVar.rankingScoreRank[4] = StaticVar.rankingScoreRank[3];			
		}

		// Outside the top five, the player's slot shows the server rank instead; myScoreRank 12
		// puts 12 in slot 4.
		if (AWSController.myScoreRank>5) {
			StaticVar.rankingScoreRank[playerIdx] = AWSController.myScoreRank;
		}

		StaticVar.scorePlayerIdx = playerIdx;
	}



	/// <summary>
	/// Same merge as SetScoreRanking, applied to best times, where a smaller time ranks higher. It
	/// writes rankingBestTimeName, rankingBestTime, rankingBestTimeRank and bestTimePlayerIdx, and
	/// a time of 0 marks a free slot.
	/// </summary>
	public virtual void SetTimeRanking () {
		for (i=0; i<5; i++) {
			StaticVar.rankingBestTime[i] = 0;
		}

		if (AWSController.myBestTimeRank<=5) {
			// 自分が5位以内。
			playerIdx = 0;
			StaticVar.rankingBestTimeName[playerIdx] = StaticVar.userName;
			StaticVar.rankingBestTime[playerIdx] = StaticVar.bestTime[StaticVar.stageNo];
			for (i=0; i<AWSController.topBestTimeRankers.Count; i++) {
				if (AWSController.topBestTimeRankers[i].bestTimeUserkey!=StaticVar.userKey) {
					if (!(StaticVar.rankingBestTimeName[playerIdx]==AWSController.topBestTimeRankers[i].bestTimeUserName &&
					     	StaticVar.rankingBestTime[playerIdx]==AWSController.topBestTimeRankers[i].bestTime)) {
						// The comparison is reversed here: an equal or slower ranker takes the
						// first free slot, and a faster one is inserted above the player. Trace
						// with own time 30 and list 25, 28, 35: the two faster times push the
						// player to slot 2, and 35 fills slot 3.
						if (StaticVar.rankingBestTime[playerIdx] <= AWSController.topBestTimeRankers[i].bestTime) {
							for (j=0; j<5; j++) {
								if (StaticVar.rankingBestTime[j]==0) {
									StaticVar.rankingBestTimeName[j] = AWSController.topBestTimeRankers[i].bestTimeUserName;
									StaticVar.rankingBestTime[j] = AWSController.topBestTimeRankers[i].bestTime;
									break;
								}
							}
						}
						else {
							// Slot 4's old entry falls off, and playerIdx moves down with the
							// player but never past 4.
							for (j=3; j>=playerIdx; j--) {
								StaticVar.rankingBestTimeName[j+1] = StaticVar.rankingBestTimeName[j];
								StaticVar.rankingBestTime[j+1] = StaticVar.rankingBestTime[j];
							}
							StaticVar.rankingBestTimeName[playerIdx] = AWSController.topBestTimeRankers[i].bestTimeUserName;
							StaticVar.rankingBestTime[playerIdx] = AWSController.topBestTimeRankers[i].bestTime;
							if (playerIdx<4) {
								playerIdx ++;
							}
						}
					}
				}
				else {
					// The player's own entry refreshes their slot with the server's name and time.
					StaticVar.rankingBestTimeName[playerIdx] = AWSController.topBestTimeRankers[i].bestTimeUserName;
					StaticVar.rankingBestTime[playerIdx] = AWSController.topBestTimeRankers[i].bestTime;
				}
			}
		}
		else {
			// 自分が5位以内に入らなかった。
			for (i=0; i<AWSController.topBestTimeRankers.Count; i++) {
				// The list is copied by position, then slot 4 is replaced by the player.
				StaticVar.rankingBestTimeName[i] = AWSController.topBestTimeRankers[i].bestTimeUserName;
				StaticVar.rankingBestTime[i] = AWSController.topBestTimeRankers[i].bestTime;
			}
			playerIdx = 4;
			StaticVar.rankingBestTimeName[playerIdx] = StaticVar.userName;
			StaticVar.rankingBestTime[playerIdx] = StaticVar.bestTime[StaticVar.stageNo];
		}

		// Equal neighbouring times share a rank: 20, 25, 25, 30, 40 give 1, 2, 2, 4, 5.
		StaticVar.rankingBestTimeRank[0] = 1;
		if (StaticVar.rankingBestTime[0]!=StaticVar.rankingBestTime[1]) {
			StaticVar.rankingBestTimeRank[1] = 2;			
		}
		else {
			StaticVar.rankingBestTimeRank[1] = StaticVar.rankingBestTimeRank[0];
		}
		if (StaticVar.rankingBestTime[1]!=StaticVar.rankingBestTime[2]) {
			StaticVar.rankingBestTimeRank[2] = 3;			
		}
		else {
			StaticVar.rankingBestTimeRank[2] = StaticVar.rankingBestTimeRank[1];			
		}
		if (StaticVar.rankingBestTime[2]!=StaticVar.rankingBestTime[3]) {
			StaticVar.rankingBestTimeRank[3] = 4;			
		}
		else {
			StaticVar.rankingBestTimeRank[3] = StaticVar.rankingBestTimeRank[2];			
		}
		if (StaticVar.rankingBestTime[3]!=StaticVar.rankingBestTime[4]) {
			StaticVar.rankingBestTimeRank[4] = 5;			
		}
		else {
			StaticVar.rankingBestTimeRank[4] = StaticVar.rankingBestTimeRank[3];			
		}

		// Outside the top five, the server's rank replaces the player's slot rank, which is slot 4
		// here.
		if (AWSController.myBestTimeRank>5) {
			StaticVar.rankingBestTimeRank[playerIdx] = AWSController.myBestTimeRank;
		}

		StaticVar.bestTimePlayerIdx = playerIdx;
	}




	public virtual void Main () {
	}
}
