/*
 * Sets up one stage button on a world's stage select screen and starts that stage when it is
 * chosen. Awake caches the child sprites and label. Start then nudges the button sideways on some
 * screen types, picks the star sprite and decides whether the stage is locked, keeping the answer
 * in unlockOn. SelectStageOn reads unlockOn and, if it is set, runs LoadStage, which turns the
 * world-relative number into a global stage number in StaticVar and loads the GamePlay scene.
 * Update enables the collider only while play status is "Play".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StageSelectBomb : MonoBehaviour {
	
	/// <summary>
	/// Stage number within the current world, set per button in the scene; Start and LoadStage both
	/// add the same per-world offset to it.
	/// </summary>
	public int			selectStageNo;
	
	private Transform	starGui;
	private UISprite	starSprite;
	
	private Transform	backgroundGui;
	private UISprite	backgroundSprite;
	
	private Transform	labelGui;
	private UILabel		labelLabel;
	private int			unlockStageNo;
	
	private UIPlayTween uiPlayTween;
	private UISprite	lockMark;
	
    private int			tblPos;
    private bool		unlockOn;

	private GameObject	stageController;
	private int			starIdx;
	
	/// <summary>
	/// Start uses every reference cached here, so this object needs children named Star,
	/// Background, Label and LockMark and its own UIPlayTween before Start runs.
	/// </summary>
	public virtual void Awake() {
		stageController = GameObject.Find("StageController");

        starGui 		= this.transform.Find("Star");
        starSprite 		= (UISprite)starGui.GetComponent("UISprite");
		
        backgroundGui       = this.transform.Find("Background");
        backgroundSprite    = (UISprite)backgroundGui.GetComponent("UISprite");
		
        labelGui      = this.transform.Find("Label");
        labelLabel  = (UILabel)labelGui.GetComponent("UILabel");
		
		uiPlayTween			= (UIPlayTween)this.GetComponent("UIPlayTween");
		lockMark			= (UISprite)this.transform.Find("LockMark").gameObject.GetComponent("UISprite");
    }
	
	public virtual void Start () {
		
		// On screen types 2 and 3 the five columns are spread apart: the first column (1, 6, 11,
		// 16, 21) moves 20 left, the second 10 left, the middle stays, the fourth 10 right and the
		// fifth 20 right; only stages up to 25 are listed.
		if(StaticVar.screenType == 2 || StaticVar.screenType == 3){
			if(selectStageNo == 1 || selectStageNo == 6 || selectStageNo == 11 || selectStageNo == 16 || selectStageNo == 21){
				transform.localPosition = new Vector3(transform.localPosition.x - 20f, transform.localPosition.y, transform.localPosition.z);
			}
			if(selectStageNo == 2 || selectStageNo == 7 || selectStageNo == 12 || selectStageNo == 17 || selectStageNo == 22){
				transform.localPosition = new Vector3(transform.localPosition.x - 10f, transform.localPosition.y, transform.localPosition.z);
			}
			if(selectStageNo == 4 || selectStageNo == 9 || selectStageNo == 14 || selectStageNo == 19 || selectStageNo == 24){
				transform.localPosition = new Vector3(transform.localPosition.x + 10f, transform.localPosition.y, transform.localPosition.z);
			}
			if(selectStageNo == 5 || selectStageNo == 10 || selectStageNo == 15 || selectStageNo == 20 || selectStageNo == 25){
				transform.localPosition = new Vector3(transform.localPosition.x + 20f, transform.localPosition.y, transform.localPosition.z);
			}
		} 
		
		// Global index is the stage plus a world offset of 0, 10, 25, 50, 75 or 100; world 3,
		// stage 4 gives 29. Any other worldNo leaves starIdx at its previous value, 0 on first
		// use.
		switch(StaticVar.worldNo){
			case 1:	starIdx = selectStageNo; break;
			case 2:	starIdx = selectStageNo + 10; break;
			case 3:	starIdx = selectStageNo + 25; break;
			case 4:	starIdx = selectStageNo + 50; break;
			case 5:	starIdx = selectStageNo + 75; break;
			case 6:	starIdx = selectStageNo + 100; break;
		}
  		// 1 to 3 stars each pick their own sprite; any other value shows no star.
  		switch(StaticVar.starData[starIdx]){
  		case 1:		starSprite.spriteName = "stage_star1"; break;
  		case 2:		starSprite.spriteName = "stage_star2"; break;
  		case 3:		starSprite.spriteName = "stage_star3"; break;
  		default:	starSprite.spriteName = ""; break;
  		}

		// Debug mode shows every stage as unlocked and skips the clear-progress check.
		if(StaticVar.debugOn){
			unlockOn = true;
			backgroundSprite.spriteName = "stage_bomb";
			labelLabel.text = "[FF0000]" + selectStageNo;
			uiPlayTween.enabled = true;
			lockMark.spriteName = "";
			return;
		}		
		
		// One stage past the last cleared one is playable: a clearStageNo of 3 unlocks stages 1 to
		// 4. World 6 uses 99, which unlocks every button.
		if(StaticVar.worldNo == 6){
			unlockStageNo = 99;
		} else {				
			unlockStageNo = StaticVar.clearStageNo[StaticVar.worldNo] + 1;
		}
		
		// A locked button gets a gray label and no tween; lockMark keeps its sprite only on this
		// path.
		if(selectStageNo > unlockStageNo ){
			unlockOn = false;
			backgroundSprite.spriteName = "stage_bomb_lock";
			labelLabel.text = "[696969]" + selectStageNo;
			uiPlayTween.enabled = false;
		} else {
			unlockOn = true;
			backgroundSprite.spriteName = "stage_bomb";
			labelLabel.text = "[FF0000]" + selectStageNo;
			uiPlayTween.enabled = true;
			lockMark.spriteName = "";
		}
	}
	
	public virtual void Update () {
		// Taps are possible only in play status "Play"; the checks avoid setting the same value
		// every frame.
		if(StaticVar.playStatus == "Play"){
			if(!((Collider)GetComponent(typeof(Collider))).enabled)
				((Collider)GetComponent(typeof(Collider))).enabled = true;
		} else {
			if(((Collider)GetComponent(typeof(Collider))).enabled)
				((Collider)GetComponent(typeof(Collider))).enabled = false;
		}
	}

	/// <summary>
	/// Does nothing for a locked stage, since Start left unlockOn false.
	/// </summary>
	public virtual void SelectStageOn () {
        if( unlockOn ){
            StartCoroutine( LoadStage() );
        }
    }

    public virtual IEnumerator LoadStage () {
		StaticVar.modeType = "Play";

		// Uses the same offsets as Start, so the stage that loads matches the star index shown on
		// the button.
		switch(StaticVar.worldNo){
			case 1:	StaticVar.stageNo = selectStageNo; break;
			case 2:	StaticVar.stageNo = selectStageNo + 10; break;
			case 3:	StaticVar.stageNo = selectStageNo + 25; break;
			case 4:	StaticVar.stageNo = selectStageNo + 50; break;
			case 5:	StaticVar.stageNo = selectStageNo + 75; break;
			case 6:	StaticVar.stageNo = selectStageNo + 100; break;
		}

		// With initLoadOn set, the camera gets a FadeOut message and the scene loads half a second
		// later; otherwise it loads at once. callType is "Select" on both paths before loading.
		if(StaticVar.initLoadOn){
			Camera.main.SendMessage("FadeOut", SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds(0.5f);
			StaticVar.callType = "Select";
			Application.LoadLevel("GamePlay");
			yield break;			
		}
		
		StaticVar.callType = "Select";
		Application.LoadLevel("GamePlay");
	}

	public virtual void Main () {}
}
