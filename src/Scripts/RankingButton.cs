/*
 * Fetches a five-row score and best-time leaderboard for the current stage and lays it out.
 * OnRankingButton, allowed only in the "Clear" or "Over" state, starts a request through
 * FetchRanking the first time; later presses just ask MessageController to show the stored result.
 * Update polls AWSController.queryStatus each frame and ends the wait on success (1), error (9) or
 * a 10-second timeout. On success DispRanking merges the server's top entries with the player's
 * own record into StaticVar tables, together with a highlight index for the player's row.
 */
using System;
using UnityEngine;
using Boo.Lang;

[System.Serializable]

public class RankingButton : MonoBehaviour
{
  /// <summary>
  /// Set by FetchRanking and polled in Update until the query reports 1 or 9, or until the timeout
  /// clears it.
  /// </summary>
  private bool queryRankingOn;
  private int i;
  private int j;
  /// <summary>
  /// The player's row in the table being built; it is written back to StaticVar as the highlight
  /// index.
  /// </summary>
  private int playerIdx;
  /// <summary>
  /// After the first successful fetch, later presses reuse the StaticVar tables without sending a
  /// new request.
  /// </summary>
  private bool firstFetchOn;
  /// <summary>
  /// Set on timeout or on error status 9 and never cleared in this class, so OnRankingButton
  /// ignores every press after that.
  /// </summary>
  private bool errOn;
  /// <summary>
  /// Works with timer to bound the wait: FetchRanking restarts timer at 0, and timer grows by the
  /// frame time while this is true.
  /// </summary>
  private bool waitOn;
  private float timer;
  private UILabel label;
  private UILabel labelENG;

  virtual public void Awake()
  {
    if (StaticVar.language == "ENG")
    {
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

  virtual public void Update()
  {
    if (waitOn)
    {
      timer += Time.deltaTime;

      // timeout error
      if (timer >= 10)
      {
        // After 10 seconds the request is abandoned. Because queryRankingOn is cleared before the
        // polling block below runs, a late reply in this or any later frame is ignored.
        waitOn = false;
        errOn = true;
        queryRankingOn = false;
        StaticVar.playStatus = "Clear";
        GameObject.Find("MessageController").gameObject.SendMessage("DeleteGetRankingMessage", SendMessageOptions.DontRequireReceiver);
        GameObject.Find("MessageController").gameObject.SendMessage("DispRankingErrorMessage", 2, SendMessageOptions.DontRequireReceiver);
      }
    }

    if (queryRankingOn)
    {
      // ranking fetching ok(1)
      if (AWSController.queryStatus == 1)
      {
        queryRankingOn = false;
        firstFetchOn = true;
        waitOn = false;
        GameObject.Find("MessageController").gameObject.SendMessage("DeleteGetRankingMessage", SendMessageOptions.DontRequireReceiver);
        DispRanking();
      }
      // 2nd error
      else if (AWSController.queryStatus == 9)
      {
        // Status 9 is handled like the timeout, with the same error message 2; any other status
        // value keeps polling until one of the two ends the wait.
        queryRankingOn = false;
        errOn = true;
        StaticVar.playStatus = "Clear";
        waitOn = false;
        GameObject.Find("MessageController").gameObject.SendMessage("DeleteGetRankingMessage", SendMessageOptions.DontRequireReceiver);
        GameObject.Find("MessageController").gameObject.SendMessage("DispRankingErrorMessage", 2, SendMessageOptions.DontRequireReceiver);
      }
    }
  }

  virtual public void OnRankingButton()
  {
    if (StaticVar.playStatus == "Clear" || StaticVar.playStatus == "Over")
    {
      if (!errOn)
      {
        // server connection error(1)
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
          // With no network, error message 1 is shown and the state is left unchanged, so the
          // player can press again.
          GameObject.Find("MessageController").gameObject.SendMessage("DispRankingErrorMessage", 1, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
          GameObject.Find("MessageController").gameObject.SendMessage("DeleteRankingErrorMessage", SendMessageOptions.DontRequireReceiver);
          // Leaving the "Clear" and "Over" states makes the check above fail, which blocks
          // repeated presses while the state is "Ranking".
          StaticVar.playStatus = "Ranking";
          // 1st fetch
          if (!firstFetchOn)
          {
            GameObject.Find("MessageController").gameObject.SendMessage("DispGetRankingMessage", SendMessageOptions.DontRequireReceiver);
            FetchRanking();
          }
          else
          {
            GameObject.Find("MessageController").gameObject.SendMessage("DispRanking", SendMessageOptions.DontRequireReceiver);
          }
        }
      }
    }
  }

  virtual public void FetchRanking()
  {
    string stg = null;
    string score = null;
    string time = null;
    // For stage 3 this sends "s3" with that stage's stored best score and best time, each turned
    // into a string by concatenating it with an empty string.
    stg = "s" + StaticVar.stageNo;
    score = string.Empty + StaticVar.highScore[StaticVar.stageNo];
    time = string.Empty + StaticVar.bestTime[StaticVar.stageNo];
    AWSController.GetRankingProc(stg, score, time);
    queryRankingOn = true;
    timer = 0;
    waitOn = true;
  }

  virtual public void DispRanking()
  {
    SetScoreRanking();
    SetTimeRanking();
    GameObject.Find("MessageController").gameObject.SendMessage("DispRanking", SendMessageOptions.DontRequireReceiver);
  }

  virtual public void SetScoreRanking()
  {
    // Only scores are zeroed: a score of 0 marks a free slot for the fill loops below, while names
    // in free slots keep their earlier values.
    for (i = 0; i < 5; i++)
    {
      StaticVar.rankingScore[i] = 0;
    }

    // user score is within ranking
    if (AWSController.myScoreRank <= 5)
    {
      // default set my score at highest ranking
      playerIdx = 0;
      // When AWSController.myScoreRank is 5 or better, the player starts in row 0. With the player
      // at 500 and entries 800, 600, 400, 300, the first two are inserted in turn at the player's
      // row, pushing the player to row 2, and 400 and 300 then fill rows 3 and 4.
      StaticVar.rankingScoreName[playerIdx] = StaticVar.userName;
      StaticVar.rankingScore[playerIdx] = StaticVar.highScore[StaticVar.stageNo];
      // Entries with the player's own user key are skipped, so the player appears only once, taken
      // from local data.
      for (i = 0; i < AWSController.topScoreRankers.Count; i++)
      {
        // compare with all players except user score data
        if (AWSController.topScoreRankers[i].userkey != StaticVar.userKey)
        {
          // compare with different name or score
          if (StaticVar.rankingScoreName[playerIdx] != AWSController.topScoreRankers[i].userName || StaticVar.rankingScore[playerIdx] != AWSController.topScoreRankers[i].highScore)
          {
            // compare with same score
            if (StaticVar.rankingScore[playerIdx] >= AWSController.topScoreRankers[i].highScore)
            {
              // An entry scoring no higher than the player goes into the first row whose score is
              // 0, which lies below the player.
              for (j = 0; j < 5; j++)
              {
                if (StaticVar.rankingScore[j] == 0)
                {
                  StaticVar.rankingScoreName[j] = AWSController.topScoreRankers[i].userName;
                  StaticVar.rankingScore[j] = AWSController.topScoreRankers[i].highScore;
                  break;
                }
              }
            }
            // compare with better score
            else
            {
              // Shifts rows playerIdx to 3 down by one and drops row 4, then puts the higher entry
              // at playerIdx; playerIdx stops at 4 so it stays a valid row.
              for (j = 3; j >= playerIdx; j--)
              {
                StaticVar.rankingScoreName[j + 1] = StaticVar.rankingScoreName[j];
                StaticVar.rankingScore[j + 1] = StaticVar.rankingScore[j];
              }
              StaticVar.rankingScoreName[playerIdx] = AWSController.topScoreRankers[i].userName;
              StaticVar.rankingScore[playerIdx] = AWSController.topScoreRankers[i].highScore;
              if (playerIdx < 4)
              {
                playerIdx++;
              }
            }
          }
          else
          {
            // An entry under another key with the player's exact name and score is appended the
            // same way, not inserted above.
            for (j = 0; j < 5; j++)
            {
              if (StaticVar.rankingScore[j] == 0)
              {
                StaticVar.rankingScoreName[j] = AWSController.topScoreRankers[i].userName;
                StaticVar.rankingScore[j] = AWSController.topScoreRankers[i].highScore;
                break;
              }
            }
          }
        }
      }
    }
    // user score is out of ranking
    else
    {
      // i: use score data
      for (i = 0; i < AWSController.topScoreRankers.Count; i++)
      {
        // Outside the top 5, server entries are copied in order and row 4 is then overwritten by
        // the player, which leaves four leaders plus the player.
        StaticVar.rankingScoreName[i] = AWSController.topScoreRankers[i].userName;
        StaticVar.rankingScore[i] = AWSController.topScoreRankers[i].highScore;
      }
      playerIdx = 4;
      StaticVar.rankingScoreName[playerIdx] = StaticVar.userName;
      StaticVar.rankingScore[playerIdx] = StaticVar.highScore[StaticVar.stageNo];
    }
    // Tied rows share a rank: each row copies the previous rank when its score is equal and
    // otherwise takes its row number plus 1, so 900, 700, 700, 500, 400 get ranks 1, 2, 2, 4, 5.
    StaticVar.rankingScoreRank[0] = 1;
    if (StaticVar.rankingScore[0] == StaticVar.rankingScore[1])
    {
      StaticVar.rankingScoreRank[1] = StaticVar.rankingScoreRank[0];
    }
    else
    {
      StaticVar.rankingScoreRank[1] = 2;
    }
    if (StaticVar.rankingScore[1] == StaticVar.rankingScore[2])
    {
      StaticVar.rankingScoreRank[2] = StaticVar.rankingScoreRank[1];
    }
    else
    {
      StaticVar.rankingScoreRank[2] = 3;
    }
    if (StaticVar.rankingScore[2] == StaticVar.rankingScore[3])
    {
      StaticVar.rankingScoreRank[3] = StaticVar.rankingScoreRank[2];
    }
    else
    {
      StaticVar.rankingScoreRank[3] = 4;
    }
    if (StaticVar.rankingScore[3] == StaticVar.rankingScore[4])
    {
      StaticVar.rankingScoreRank[4] = StaticVar.rankingScoreRank[3];
    }
    else
    {
      StaticVar.rankingScoreRank[4] = 5;
    }

    if (AWSController.myScoreRank > 5)
    {
      // A player outside the top 5 shows the real server rank in row 4, for example 12 instead of
      // 5.
      StaticVar.rankingScoreRank[playerIdx] = AWSController.myScoreRank;
    }
    
    // indicate highlight
    StaticVar.scorePlayerIdx = playerIdx;
  }

  virtual public void SetTimeRanking()
  {
    for (i = 0; i < 5; i++)
    {
      StaticVar.rankingBestTime[i] = 0;
    }

    // user score is within ranking
    if (AWSController.myBestTimeRank <= 5)
    {
      playerIdx = 0;
      // Mirrors the score table, but a lower time is better: an entry at or above the player's
      // time is appended below the player, and a strictly lower time is inserted above.
      StaticVar.rankingBestTimeName[playerIdx] = StaticVar.userName;
      StaticVar.rankingBestTime[playerIdx] = StaticVar.bestTime[StaticVar.stageNo];
      for (i = 0; i < AWSController.topBestTimeRankers.Count; i++)
      {
        // compare with all players except user score data
        if (AWSController.topBestTimeRankers[i].bestTimeUserkey != StaticVar.userKey)
        {
          // compare with different name or time
          if (StaticVar.rankingBestTimeName[playerIdx] != AWSController.topBestTimeRankers[i].bestTimeUserName || StaticVar.rankingBestTime[playerIdx] != AWSController.topBestTimeRankers[i].bestTime)
          {
            // compare with some time
            if (StaticVar.rankingBestTime[playerIdx] <= AWSController.topBestTimeRankers[i].bestTime)
            {
              for (j = 0; j < 5; j++)
              {
                if (StaticVar.rankingBestTime[j] == 0)
                {
                  StaticVar.rankingBestTimeName[j] = AWSController.topBestTimeRankers[i].bestTimeUserName;
                  StaticVar.rankingBestTime[j] = AWSController.topBestTimeRankers[i].bestTime;
                  break;
                }
              }
            }
            // compare with collect time
            else
            {
              // Same shift as for scores: rows playerIdx to 3 move down one row and row 4 is
              // dropped.
              for (j = 3; j >= playerIdx; j--)
              {
                StaticVar.rankingBestTimeName[j + 1] = StaticVar.rankingBestTimeName[j];
                StaticVar.rankingBestTime[j + 1] = StaticVar.rankingBestTime[j];
              }
              StaticVar.rankingBestTimeName[playerIdx] = AWSController.topBestTimeRankers[i].bestTimeUserName;
              StaticVar.rankingBestTime[playerIdx] = AWSController.topBestTimeRankers[i].bestTime;
              if (playerIdx < 4)
              {
                playerIdx++;
              }
            }
          }
          else
          {
            for (j = 0; j < 5; j++)
            {
              if (StaticVar.rankingBestTime[j] == 0)
              {
                StaticVar.rankingBestTimeName[j] = AWSController.topBestTimeRankers[i].bestTimeUserName;
                StaticVar.rankingBestTime[j] = AWSController.topBestTimeRankers[i].bestTime;
                break;
              }
            }
          }
        }
      }
    }
    // user best Time is out of ranking
    else
    {
      // The player is outside the top 5 by time, so the copied server rows are followed by the
      // player overwriting row 4.
      for (i = 0; i < AWSController.topBestTimeRankers.Count; i++)
      {
        StaticVar.rankingBestTimeName[i] = AWSController.topBestTimeRankers[i].bestTimeUserName;
        StaticVar.rankingBestTime[i] = AWSController.topBestTimeRankers[i].bestTime;
      }
      playerIdx = 4;
      StaticVar.rankingBestTimeName[playerIdx] = StaticVar.userName;
      StaticVar.rankingBestTime[playerIdx] = StaticVar.bestTime[StaticVar.stageNo];
    }
    StaticVar.rankingBestTimeRank[0] = 1;
    if (StaticVar.rankingBestTime[0] == StaticVar.rankingBestTime[1])
    {
      StaticVar.rankingBestTimeRank[1] = StaticVar.rankingBestTimeRank[0];
    }
    else
    {
      StaticVar.rankingBestTimeRank[1] = 2;
    }
    if (StaticVar.rankingBestTime[1] == StaticVar.rankingBestTime[2])
    {
      StaticVar.rankingBestTimeRank[2] = StaticVar.rankingBestTimeRank[1];
    }
    else
    {
      StaticVar.rankingBestTimeRank[2] = 3;
    }
    if (StaticVar.rankingBestTime[2] == StaticVar.rankingBestTime[3])
    {
      StaticVar.rankingBestTimeRank[3] = StaticVar.rankingBestTimeRank[2];
    }
    else
    {
      StaticVar.rankingBestTimeRank[3] = 4;
    }
    if (StaticVar.rankingBestTime[3] == StaticVar.rankingBestTime[4])
    {
      StaticVar.rankingBestTimeRank[4] = StaticVar.rankingBestTimeRank[3];
    }
    else
    {
      StaticVar.rankingBestTimeRank[4] = 5;
    }

    if (AWSController.myBestTimeRank > 5)
    {
      // Row 4 shows the player's server time rank when it is worse than 5.
      StaticVar.rankingBestTimeRank[playerIdx] = AWSController.myBestTimeRank;
    }

    // indicate highlight
    StaticVar.bestTimePlayerIdx = playerIdx;
  }
}
