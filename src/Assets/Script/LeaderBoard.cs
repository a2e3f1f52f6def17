/*
 * Builds a ranking panel for the current stage and manages it while it is open. Awake finds the
 * child labels, fills five high-score rows and five best-time rows from the StaticVar ranking
 * arrays, and places one highlight bar on the player's row in each table. Update lets the close
 * button react only while StaticVar.playStatus is "Ranking". The change-name button moves the
 * status to "ChangeName", which blocks closing until the status returns to "Ranking". The close
 * button sets the status to "Clear" and destroys the panel.
 */
using UnityEngine;

[System.Serializable]
public class LeaderBoard : MonoBehaviour {

public GameObject closeButtonPrefab;
public GameObject playerRankBGLinePrefab;
public GameObject changeNameBoardPrefab;
private GameObject closeButton;
private GameObject playerRankBGLine;
private GameObject changeNameBoard;
/// <summary>
/// Holds a best time after it is scaled for display; it is reused for each row.
/// </summary>
private float leaderBoardTime;
private UILabel stageLabel;
/// <summary>
/// Each label array holds one entry per row, so index 0 is the top row of its table.
/// </summary>
private UILabel[] scoreRankLabel = new UILabel[5];
private UILabel[] scoreNameLabel = new UILabel[5];
private UILabel[] leaderBoardScoreLabel = new UILabel[5];
private UILabel[] timeRankLabel = new UILabel[5];
private UILabel[] timeNameLabel = new UILabel[5];
private UILabel[] timeLabel = new UILabel[5];
private GameObject highScoreRankBGLine;
private GameObject bestTimeRankBGLine;
private GameObject rankingErrorMessage;
private GameObject getRankingMessage;
private string saveClass;
private UILabel lastBossCyaMessageLabel;
private UILabel changeNameLabel;
private UILabel changeNameLabelENG;
private int dispStageNo;
/// <summary>
/// Field used as the loop counter in Awake.
/// </summary>
private int i;

	public void Awake () {

			// The change-name labels are looked up and changed only for English: the default label
			// is blanked and the English one shows the text.
			if(StaticVar.language == "ENG"){
		
			changeNameLabel = (UILabel)this.transform.Find("ChangeNameButton/Label").GetComponent("UILabel");
			changeNameLabelENG = (UILabel)this.transform.Find("ChangeNameButton/LabelENG").GetComponent("UILabel");
			changeNameLabel.text = "";
			changeNameLabelENG.text = "Change Name";
		}

		// The close button is parented to this panel. Its scale is reset to 1 because assigning a
		// parent keeps world scale, not local scale.
		closeButton = (GameObject)Instantiate(closeButtonPrefab);
		closeButton.transform.parent = this.transform;
		closeButton.transform.localScale = new Vector3(1, 1, 1);
		closeButton.transform.localPosition = new Vector3(0, -304, 0);

		stageLabel = (UILabel)this.transform.FindChild("TopPanelClear/Stage").GetComponent("UILabel");

		scoreRankLabel[0] = (UILabel)this.transform.FindChild("HighScore/ScoreRank1").GetComponent("UILabel");
		scoreRankLabel[1] = (UILabel)this.transform.FindChild("HighScore/ScoreRank2").GetComponent("UILabel");
		scoreRankLabel[2] = (UILabel)this.transform.FindChild("HighScore/ScoreRank3").GetComponent("UILabel");
		scoreRankLabel[3] = (UILabel)this.transform.FindChild("HighScore/ScoreRank4").GetComponent("UILabel");
		scoreRankLabel[4] = (UILabel)this.transform.FindChild("HighScore/ScoreRank5").GetComponent("UILabel");

		scoreNameLabel[0] = (UILabel)this.transform.FindChild("HighScore/ScoreName1").GetComponent("UILabel");
		scoreNameLabel[1] = (UILabel)this.transform.FindChild("HighScore/ScoreName2").GetComponent("UILabel");
		scoreNameLabel[2] = (UILabel)this.transform.FindChild("HighScore/ScoreName3").GetComponent("UILabel");
		scoreNameLabel[3] = (UILabel)this.transform.FindChild("HighScore/ScoreName4").GetComponent("UILabel");
		scoreNameLabel[4] = (UILabel)this.transform.FindChild("HighScore/ScoreName5").GetComponent("UILabel");

		leaderBoardScoreLabel[0] = (UILabel)this.transform.FindChild("HighScore/Score1").GetComponent("UILabel");
		leaderBoardScoreLabel[1] = (UILabel)this.transform.FindChild("HighScore/Score2").GetComponent("UILabel");
		leaderBoardScoreLabel[2] = (UILabel)this.transform.FindChild("HighScore/Score3").GetComponent("UILabel");
		leaderBoardScoreLabel[3] = (UILabel)this.transform.FindChild("HighScore/Score4").GetComponent("UILabel");
		leaderBoardScoreLabel[4] = (UILabel)this.transform.FindChild("HighScore/Score5").GetComponent("UILabel");

		timeRankLabel[0] = (UILabel)this.transform.FindChild("BestTime/TimeRank1").GetComponent("UILabel");
		timeRankLabel[1] = (UILabel)this.transform.FindChild("BestTime/TimeRank2").GetComponent("UILabel");
		timeRankLabel[2] = (UILabel)this.transform.FindChild("BestTime/TimeRank3").GetComponent("UILabel");
		timeRankLabel[3] = (UILabel)this.transform.FindChild("BestTime/TimeRank4").GetComponent("UILabel");
		timeRankLabel[4] = (UILabel)this.transform.FindChild("BestTime/TimeRank5").GetComponent("UILabel");

		timeNameLabel[0] = (UILabel)this.transform.FindChild("BestTime/TimeName1").GetComponent("UILabel");
		timeNameLabel[1] = (UILabel)this.transform.FindChild("BestTime/TimeName2").GetComponent("UILabel");
		timeNameLabel[2] = (UILabel)this.transform.FindChild("BestTime/TimeName3").GetComponent("UILabel");
		timeNameLabel[3] = (UILabel)this.transform.FindChild("BestTime/TimeName4").GetComponent("UILabel");
		timeNameLabel[4] = (UILabel)this.transform.FindChild("BestTime/TimeName5").GetComponent("UILabel");

		timeLabel[0] = (UILabel)this.transform.FindChild("BestTime/Time1").GetComponent("UILabel");
		timeLabel[1] = (UILabel)this.transform.FindChild("BestTime/Time2").GetComponent("UILabel");
		timeLabel[2] = (UILabel)this.transform.FindChild("BestTime/Time3").GetComponent("UILabel");
		timeLabel[3] = (UILabel)this.transform.FindChild("BestTime/Time4").GetComponent("UILabel");
		timeLabel[4] = (UILabel)this.transform.FindChild("BestTime/Time5").GetComponent("UILabel");
	
			// The title joins the world number and the displayed stage number, so world 2 and
			// stage 3 show "Stage 2-3".
			dispStageNo = StaticSetDispStageNo.SetDispStageNo();

			stageLabel.text = "Stage "+StaticVar.worldNo+"-"+dispStageNo;

	for(i = 0; i < 5; ++ i){


			// A stored score of 0 means the row is empty, so all three labels in that row are
			// blanked.
			if(StaticVar.rankingScore[i] == 0){
			scoreRankLabel[i].text = "";
			scoreNameLabel[i].text = "";
			leaderBoardScoreLabel[i].text = "";

			}else{
			scoreRankLabel[i].text = ""+StaticVar.rankingScoreRank[i];
			scoreNameLabel[i].text = StaticVar.rankingScoreName[i];
			leaderBoardScoreLabel[i].text = ""+StaticVar.rankingScore[i];
		}

			// A best time of 0 also marks an empty row. This is checked separately from the score,
			// so the two tables can have different numbers of filled rows.
			if(StaticVar.rankingBestTime[i] == 0){
			timeRankLabel[i].text = "";
			timeNameLabel[i].text = "";
			timeLabel[i].text = "";

			}else{

			timeRankLabel[i].text = ""+StaticVar.rankingBestTimeRank[i];
			timeNameLabel[i].text = StaticVar.rankingBestTimeName[i];
			// Stored times are scaled by 0.01 and printed with two decimals, so 1234 shows as
			// "12.34".
			leaderBoardTime = StaticVar.rankingBestTime[i] * 0.01f;	//変数に設定
			timeLabel[i].text = leaderBoardTime.ToString("f2");
			}
	}
	
	// Assigning the parent keeps the world position, so the local position is set by the switch
	// below.
	highScoreRankBGLine = (GameObject)Instantiate(playerRankBGLinePrefab);
	highScoreRankBGLine.transform.parent = this.transform;
	highScoreRankBGLine.transform.localScale = new Vector3(1,1,1);

	// Each case is one high-score row, about 24 units apart from 46 down to -50. Any other index
	// skips placement, and the bar keeps the position it had when it was parented.
	switch(StaticVar.scorePlayerIdx){
	case 0: highScoreRankBGLine.transform.localPosition = new Vector3(-2, 46, 0);
		break;
	case 1: highScoreRankBGLine.transform.localPosition = new Vector3(-2, 21, 0);
		break;
	case 2: highScoreRankBGLine.transform.localPosition = new Vector3(-2, -3, 0);
		break;
	case 3: highScoreRankBGLine.transform.localPosition = new Vector3(-2, -27, 0);
		break;
	case 4: highScoreRankBGLine.transform.localPosition = new Vector3(-2, -50, 0);
		break;
	default:
		break;
	}

	bestTimeRankBGLine = (GameObject)Instantiate(playerRankBGLinePrefab);
	bestTimeRankBGLine.transform.parent = this.transform;
	bestTimeRankBGLine.transform.localScale = new Vector3(1,1,1);

	// The best-time rows use the same 24-unit steps, starting lower at -146 for the top row.
	switch(StaticVar.bestTimePlayerIdx){
	case 0: bestTimeRankBGLine.transform.localPosition = new Vector3(-2, -146, 0);
		break;
	case 1: bestTimeRankBGLine.transform.localPosition = new Vector3(-2, -170, 0);
		break;
	case 2: bestTimeRankBGLine.transform.localPosition = new Vector3(-2, -194, 0);
		break;
	case 3: bestTimeRankBGLine.transform.localPosition = new Vector3(-2, -218, 0);
		break;
	case 4: bestTimeRankBGLine.transform.localPosition = new Vector3(-2, -242, 0);
		break;
	default:
		break;
	}
	}

	/// <summary>
	/// The close button's collider is checked every frame and written only when its state differs
	/// from the status. This blocks closing while the change-name board or any other state is
	/// active.
	/// </summary>
	public void Update(){
	
		if(StaticVar.playStatus != "Ranking"){

			if(((Collider)closeButton.GetComponent(typeof(Collider))).enabled) ((Collider)closeButton.GetComponent(typeof(Collider))).enabled = false;

		}else{

			if(!((Collider)closeButton.GetComponent(typeof(Collider))).enabled) ((Collider)closeButton.GetComponent(typeof(Collider))).enabled = true;
		}
	}

  public void OnChangeNameButton () {
	
		// The null check stops a second board from being spawned. Switching the status also makes
		// Update disable the close button.
		if(StaticVar.playStatus == "Ranking" && changeNameBoard == null){

			StaticVar.playStatus = "ChangeName";
			changeNameBoard = (GameObject)Instantiate(changeNameBoardPrefab);
			changeNameBoard.transform.parent = this.transform;
			changeNameBoard.transform.localScale = new Vector3(1,1,1);
			changeNameBoard.transform.localPosition = new Vector3(0,0,0);
		}
  }
  
  public void OnCloseButton () {
  
		if(StaticVar.playStatus == "Ranking"){

			// DontRequireReceiver stops Unity from raising an error when no component on that
			// object handles the message.
			GameObject.Find("MessageController").gameObject.SendMessage("DispEveryplayThumbnail", SendMessageOptions.DontRequireReceiver);

			// Closing is accepted only in the "Ranking" status. Setting the status to "Clear"
			// hands control back to whatever reads that status.
			StaticVar.playStatus = "Clear";

		if(changeNameBoard != null) Destroy(changeNameBoard);

		Destroy(this.gameObject);
		}
  }
  
  /// <summary>
  /// Overwrites the player's name in both tables, using the same row indices that placed the
  /// highlight bars.
  /// </summary>
  public void ChangeNameLeaderBoard () {

	scoreNameLabel[StaticVar.scorePlayerIdx].text = StaticVar.userName;
	timeNameLabel[StaticVar.bestTimePlayerIdx].text = StaticVar.userName;
  }
}
