/*
 * Builds and runs an achievements panel with two tabs. One tab lists the next goal in each
 * category that is still open; the other lists goals already met. Awake fills the header texts for
 * the chosen language, totals the cleared ranks from StaticVar.achievRankDataTbl into the
 * completed count, adds a close button and draws the open-goals tab. Each tab button clears every
 * row tagged List, saves the scroll state of the tab being left, and rebuilds rows through
 * DispNotAchievProc or DispAchievProc. Those call one DispAchievNProc per category; each steps
 * achievPosY down, makes a row through DispAchievObj and then fills the row fields that
 * DispAchievObj has just pointed at that row.
 */
using UnityEngine;

[System.Serializable]
public class Achievement : MonoBehaviour
{
	/// <summary>
	/// Row template cloned by DispAchievObj for every category row. The two Daruma prefabs below
	/// are used instead, one per language, only by DispAchiev12Proc.
	/// </summary>
	public GameObject achievObjectPrefab  ;
	public GameObject achievDarumaObjectPrefab  ;
	public GameObject achievDarumaObjectENGPrefab  ;
	/// <summary>
	/// Reward icon prefabs that the Set methods attach under the current row when a goal's reward
	/// is shown as an icon rather than the coin sprite.
	/// </summary>
	public GameObject achievEnergyUpPrefab  ;
	public GameObject achievJewelUpPrefab  ;
	public GameObject achievInfinityEnergyPrefab  ;
	public GameObject achievRapidFireBombPrefab  ;
	public GameObject achievPinPointBombPrefab  ;
	public GameObject closeButtonPrefab ;
	/// <summary>
	/// Row created most recently. The label, sprite and bar fields below point into it, so every
	/// write after DispAchievObj lands on this row until the next one is made.
	/// </summary>
	private GameObject achievObject ;
	private UILabel titleLabel ;
	private UILabel titleLabelENG ;
	private UILabel titleValueLabel ;
	private UILabel titleValueLabelENG ;
	private UILabel purposeTitleLabel ;
	private UILabel purposeLabel ;
	private UILabel purposeLabelENG ;
	private UILabel purposeLabelENG2 ;
	private UILabel purposeValueLabel ;
	private UILabel purposeValueLabelENG ;
	private UISprite starSprite ;
	private UIProgressBar progressBarSlider ;
	private UILabel progressLabel ;
	private UISprite bonusSprite ;
	private UISprite bonusSprite44 ;
	private UILabel bonusLabel ;
	private UISprite hanamaruSprite ;
	private UISprite hanamaruSpriteENG ;
	private UISprite robobSprite ;
	private GameObject robobSpriteObj ;
	/// <summary>
	/// Local y of the next row inside the scroll view. It is reset to 208 and lowered by 100 before
	/// each row, so the first row sits at 108, the second at 8 and the third at -92.
	/// </summary>
	private int achievPosY ;
	private int totalClearStage ;
	private GameObject scrollViewObject ;
	private UIPanel scrollViewPanel ;
	private int starCount ;
	private int bombCount ;
	private int discoverCoinCount ;
	/// <summary>
	/// Loop counter shared by several methods. This works only because those loops never nest and
	/// never call one another.
	/// </summary>
	private int i ;
	private UILabel achievValueLabel ;
	private UILabel achievValueLabelENG ;
	/// <summary>
	/// Number of cleared goals shown in the header, out of 23 or 24.
	/// </summary>
	private int achievNumber ;
	/// <summary>
	/// Objects found by tag in InitAchievProc, kept only for the destroy loop.
	/// </summary>
	private GameObject[] delObject ;
	private UISprite notAchievButtonBG ;
	private UISprite achievButtonBG ;
	private UILabel notAchievButtonLabel ;
	private UILabel notAchievButtonLabelENG ;
	private UILabel achievButtonLabel ;
	private UILabel achievButtonLabelENG ;
	private UILabel achievTitleLabel ;
	private UILabel achievTitleLabelENG ;
	private UILabel achievTitle2Label ;
	private UILabel achievTitle2LabelENG ;
	/// <summary>
	/// True while the open-goals tab is shown. The tab handlers read it to ignore a press on the
	/// tab that is already showing.
	/// </summary>
	private bool dispNotAchievOn ;
	/// <summary>
	/// Scroll view position and panel clip offset saved per tab, so switching back to a tab
	/// restores where the player left that list.
	/// </summary>
	private Vector3 backupNotAchievPos ;
	private Vector2 backupNotAchievOffset ;
	private Vector3 backupAchievPos ;
	private Vector2 backupAchievOffset ;
	/// <summary>
	/// Last reward icon of each kind. Each Set call overwrites the reference, while the earlier
	/// icons stay as children of their own rows.
	/// </summary>
	private GameObject achievEnergyUp ;
	private GameObject achievJewelUp ;
	private GameObject achievInfinityEnergy ;
	private GameObject achievRapidFireBomb ;
	private GameObject achievPinPointBomb ;
	private GameObject closeButton ;

	/// <summary>
	/// Sets up the header texts and completed count, creates the close button, finds the tab
	/// widgets and scroll view, and draws the open-goals tab. Every FindChild path must exist under
	/// this object, or the .gameObject access throws.
	/// </summary>
	public virtual void  Awake (){
		// In English the Japanese title and tab labels are emptied and their ENG twins carry the
		// text. The ENG label fields are looked up only here, so in Japanese they stay null, and
		// the tab handlers touch them only in their non-JPN branch.
		if (StaticVar.language == "ENG") {
			achievTitleLabel = transform.FindChild ("AchievTitle").gameObject.GetComponent<UILabel> ();
			achievTitleLabelENG = transform.FindChild ("AchievTitleENG").gameObject.GetComponent<UILabel> ();
			achievTitleLabel.text = string.Empty;
			achievTitleLabelENG.text = "Achievements";

			achievTitle2Label = transform.FindChild ("AchievTitle2").gameObject.GetComponent<UILabel> ();
			achievTitle2LabelENG = transform.FindChild ("AchievTitle2ENG").gameObject.GetComponent<UILabel> ();
			achievTitle2Label.text = string.Empty;
			achievTitle2LabelENG.text = "Completed :";

			notAchievButtonLabel = transform.FindChild ("NotAchievButton/Label").gameObject.GetComponent<UILabel> ();
			notAchievButtonLabelENG = transform.FindChild ("NotAchievButton/LabelENG").gameObject.GetComponent<UILabel> ();
			notAchievButtonLabel.text = string.Empty;
			notAchievButtonLabelENG.text = "Challenge";

			achievButtonLabel = transform.FindChild ("AchievButton/Label").gameObject.GetComponent<UILabel> ();
			achievButtonLabelENG = transform.FindChild ("AchievButton/LabelENG").gameObject.GetComponent<UILabel> ();
			achievButtonLabel.text = string.Empty;
			achievButtonLabelENG.text = "Completed";
		}

		achievValueLabel = transform.FindChild ("AchievValue").gameObject.GetComponent<UILabel> ();
		achievValueLabelENG = transform.FindChild ("AchievValueENG").gameObject.GetComponent<UILabel> ();
		// Sums the eleven category entries. A three-rank category holds the number of ranks
		// cleared (0 to 3), and a single goal holds 0 or 1, which is how both tab builders read
		// them. The 23 below matches the most rows the completed tab can show from these entries:
		// six categories of three ranks plus five single goals.
		achievNumber = StaticVar.achievRankDataTbl [0];
		achievNumber += StaticVar.achievRankDataTbl [1];
		achievNumber += StaticVar.achievRankDataTbl [2];
		achievNumber += StaticVar.achievRankDataTbl [3];
		achievNumber += StaticVar.achievRankDataTbl [4];
		achievNumber += StaticVar.achievRankDataTbl [5];
		achievNumber += StaticVar.achievRankDataTbl [6];
		achievNumber += StaticVar.achievRankDataTbl [7];
		achievNumber += StaticVar.achievRankDataTbl [8];
		achievNumber += StaticVar.achievRankDataTbl [9];
		achievNumber += StaticVar.achievRankDataTbl [10];

		// The extra goal flagged in achievRankDataTbl2[0] adds one to the count and raises the
		// total to 24. For example, entries summing to 10 with that goal met show 11/24.
		if (StaticVar.language == "JPN") {
			if (StaticVar.achievRankDataTbl2 [0] == 1) {
				achievNumber++;
				achievValueLabel.text = string.Empty + achievNumber + "/" + 24;
			} else {
				achievValueLabel.text = string.Empty + achievNumber + "/" + 23;
			}
		}	else {
			// Outside Japanese the Japanese count label is blanked and the ENG label shows the
			// count instead.
			achievValueLabel.text = string.Empty;
			if (StaticVar.achievRankDataTbl2 [0] == 1) {
				achievNumber++;
				achievValueLabelENG.text = string.Empty + achievNumber + "/" + 24;
			} else {
				achievValueLabelENG.text = string.Empty + achievNumber + "/" + 23;
			}
		}

		// Close button placed at local (0,-302). The scale is reset to 1 because Unity keeps the
		// world scale when the parent changes.
		closeButton = Object.Instantiate(closeButtonPrefab) as GameObject;
		closeButton.transform.parent = base.transform;
		closeButton.transform.localScale = new Vector3(1,1,1);
		closeButton.transform.localPosition = new Vector3(0,-302,0);

		notAchievButtonBG = transform.FindChild ("NotAchievButton/BG").gameObject.GetComponent<UISprite> ();
		achievButtonBG = transform.FindChild ("AchievButton/BG").gameObject.GetComponent<UISprite> ();
		// These are looked up again in both languages because the block above runs only in
		// English. Without this, the Japanese tab handlers would set colors on null labels.
		notAchievButtonLabel = transform.FindChild ("NotAchievButton/Label").gameObject.GetComponent<UILabel> ();
		achievButtonLabel = transform.FindChild ("AchievButton/Label").gameObject.GetComponent<UILabel> ();

		scrollViewObject = transform.FindChild ("Scroll View").gameObject;
		scrollViewPanel = (UIPanel)scrollViewObject.GetComponent<UIPanel> ();

		// Starts on the open-goals tab with both saved scroll states at the same point, so the
		// first DispNotAchievProc restores (0,-102) with no clip offset.
		dispNotAchievOn = true;
		backupNotAchievPos = new Vector3 (0,-102,0);
		backupNotAchievOffset = new Vector2 (0,0);
		backupAchievPos = new Vector3 (0,-102,0);
		backupAchievOffset = new Vector2 (0,0);

		DispNotAchievProc ();
	}

	/// <summary>
	/// Sets playStatus to Menu and destroys the panel. The scroll view and its rows are children of
	/// this object, so they are destroyed with it.
	/// </summary>
	public virtual void  OnCloseButton (){
		StaticVar.playStatus = "Menu";
		Destroy (this.gameObject);
	}

	/// <summary>
	/// Switches to the open-goals list. A press while that list is already shown does nothing.
	/// </summary>
	public virtual void  NotAchievButtonOn (){
		if (dispNotAchievOn == false) {
			dispNotAchievOn = true;
	
			// Saves the completed tab's scroll state before its rows are cleared, so the next
			// switch back can restore it.
			backupAchievPos = scrollViewObject.transform.localPosition;
			backupAchievOffset = scrollViewPanel.clipOffset;

			InitAchievProc ();

			if (StaticVar.language == "JPN") {
				notAchievButtonLabel.color = Color.white;
				achievButtonLabel.color = Color.grey;
			} else {
				notAchievButtonLabelENG.color = Color.white;
				achievButtonLabelENG.color = Color.grey;
			}

			// The bright green marks the active tab and the dark green the inactive one, matching
			// the white and grey label colors set just above.
			notAchievButtonBG.color = new Color32(66, 242, 89, 255);
			achievButtonBG.color = new Color32(23, 86, 32, 255);
			DispNotAchievProc ();
		}

	}

	/// <summary>
	/// Switches to the completed list. It mirrors NotAchievButtonOn, saving the open tab's scroll
	/// state instead.
	/// </summary>
	public virtual void  AchievButtonOn (){
		if (dispNotAchievOn == true) {
			dispNotAchievOn = false;

			backupNotAchievPos = scrollViewObject.transform.localPosition;
			backupNotAchievOffset = scrollViewPanel.clipOffset;

			InitAchievProc ();

			if (StaticVar.language == "JPN") {
				notAchievButtonLabel.color = Color.grey;
				achievButtonLabel.color = Color.white;
			} else {
				notAchievButtonLabelENG.color = Color.grey;
				achievButtonLabelENG.color = Color.white;
			}

			notAchievButtonBG.color = new Color32(23, 86, 32, 255);
			achievButtonBG.color = new Color32(66, 242, 89, 255);
			DispAchievProc ();
		}
	}

	/// <summary>
	/// Destroys every object tagged List anywhere in the scene, not only children of this panel.
	/// Unity defers Destroy until the end of the frame, so the old rows still exist while the new
	/// rows are built in the same call.
	/// </summary>
	public virtual void  InitAchievProc (){
		delObject = GameObject.FindGameObjectsWithTag ("List");    

		for( i = 0; i < delObject.Length; i++ )
		Destroy(delObject[i]) ;
	}

	/// <summary>
	/// Builds one row per category whose next goal is not met. A three-rank category with entry 0,
	/// 1 or 2 shows rank 1, 2 or 3, and shows nothing at 3. A single goal shows only while its
	/// entry is 0. The extra goal from DispAchiev12Proc never appears in this list.
	/// </summary>
	public virtual void  DispNotAchievProc (){
		// Reset so rows start again at 108; the y value is not carried over from the other tab.
		achievPosY = 208;

		if (StaticVar.achievRankDataTbl [0] == 0) {
			DispAchiev1Proc (1); 
		} else if (StaticVar.achievRankDataTbl [0] == 1) {
			 DispAchiev1Proc (2); 
		} else if (StaticVar.achievRankDataTbl [0] == 2) {
			DispAchiev1Proc (3);
		}

		if (StaticVar.achievRankDataTbl [1] == 0) {
			 DispAchiev2Proc (1); 
		} else if (StaticVar.achievRankDataTbl [1] == 1) {
			DispAchiev2Proc (2);
		} else if (StaticVar.achievRankDataTbl [1] == 2) {
			 DispAchiev2Proc (3); 
		}

		if (StaticVar.achievRankDataTbl [2] == 0) {
			 DispAchiev3Proc (1); 
		} else if (StaticVar.achievRankDataTbl [2] == 1) {
			DispAchiev3Proc (2);
		} else if (StaticVar.achievRankDataTbl [2] == 2) {
			 DispAchiev3Proc (3);
		}

		if (StaticVar.achievRankDataTbl [3] == 0) {
			 DispAchiev4Proc (1);
		} else if (StaticVar.achievRankDataTbl [3] == 1) {
			DispAchiev4Proc (2);
		} else if (StaticVar.achievRankDataTbl [3] == 2) {
			DispAchiev4Proc (3);
		}

		// Single goals have no rank 2 or 3, so only the entry 0 case builds a row here.
		if (StaticVar.achievRankDataTbl [4] == 0) {
			DispAchiev5Proc (1);
		} 

		if (StaticVar.achievRankDataTbl [5] == 0) {
			DispAchiev6Proc (1);
		} 

		if (StaticVar.achievRankDataTbl [6] == 0) {
			DispAchiev7Proc (1);
		}	else if (StaticVar.achievRankDataTbl [6] == 1) {
			DispAchiev7Proc (2);
		}	else if (StaticVar.achievRankDataTbl [6] == 2) {
			DispAchiev7Proc (3);
		}

		if (StaticVar.achievRankDataTbl [7] == 0) {
			DispAchiev8Proc (1);
		}	else if (StaticVar.achievRankDataTbl [7] == 1) {
			DispAchiev8Proc (2);
		}	else if (StaticVar.achievRankDataTbl [7] == 2) {
			DispAchiev8Proc (3);
		}

		if (StaticVar.achievRankDataTbl [8] == 0) {
			DispAchiev9Proc (1);
		} 

		if (StaticVar.achievRankDataTbl [9] == 0) {
			DispAchiev10Proc (1);
		} 

		if (StaticVar.achievRankDataTbl [10] == 0) {
			DispAchiev11Proc (1);
		} 

		// Restored after the rows exist, so the list reopens at the scroll position it had when
		// the player left it.
		scrollViewObject.transform.localPosition = backupNotAchievPos;
		scrollViewPanel.clipOffset = backupNotAchievOffset;
	}

	/// <summary>
	/// Builds a row for every rank already cleared, in rank order. An entry of 2 shows ranks 1 and
	/// 2, and an entry of 3 shows all three rows of that category.
	/// </summary>
	public virtual void  DispAchievProc (){
		achievPosY = 208;
	
		if (StaticVar.achievRankDataTbl [0] == 1) {
			DispAchiev1Proc (1); 
		} else if (StaticVar.achievRankDataTbl [0] == 2) {
			DispAchiev1Proc (1);
			DispAchiev1Proc (2);
		} else if (StaticVar.achievRankDataTbl [0] == 3) {
			DispAchiev1Proc (1);
			DispAchiev1Proc (2);
			DispAchiev1Proc (3);
		}

		if (StaticVar.achievRankDataTbl [1] == 1) {
			DispAchiev2Proc (1); 
		} else if (StaticVar.achievRankDataTbl [1] == 2) {
			DispAchiev2Proc (1);
			DispAchiev2Proc (2);
		} else if (StaticVar.achievRankDataTbl [1] == 3) {
			DispAchiev2Proc (1);
			DispAchiev2Proc (2);
			DispAchiev2Proc (3);
		}

		if (StaticVar.achievRankDataTbl [2] == 1) {
			 DispAchiev3Proc (1); 
		} else if (StaticVar.achievRankDataTbl [2] == 2) {
			DispAchiev3Proc (1);
			DispAchiev3Proc (2);
		} else if (StaticVar.achievRankDataTbl [2] == 3) {
			DispAchiev3Proc (1);
			DispAchiev3Proc (2);
			DispAchiev3Proc (3);
		}

		if (StaticVar.achievRankDataTbl [3] == 1) {
			 DispAchiev4Proc (1);
		} else if (StaticVar.achievRankDataTbl [3] == 2) {
			DispAchiev4Proc (1);
			DispAchiev4Proc (2);
		} else if (StaticVar.achievRankDataTbl [3] == 3) {
			DispAchiev4Proc (1);
			DispAchiev4Proc (2);
			DispAchiev4Proc (3);
		}

		if (StaticVar.achievRankDataTbl [4] == 1) {
			DispAchiev5Proc (1);
		} 

		if (StaticVar.achievRankDataTbl [5] == 1) {
			DispAchiev6Proc (1);
		} 

		if (StaticVar.achievRankDataTbl [6] == 1) {
			DispAchiev7Proc (1);
		}	else if (StaticVar.achievRankDataTbl [6] == 2) {
			DispAchiev7Proc (1);
			DispAchiev7Proc (2);
		}	else if (StaticVar.achievRankDataTbl [6] == 3) {
			DispAchiev7Proc (1);
			DispAchiev7Proc (2);
			DispAchiev7Proc (3);
		}

		if (StaticVar.achievRankDataTbl [7] == 1) {
			DispAchiev8Proc (1);
		}	else if (StaticVar.achievRankDataTbl [7] == 2) {
			DispAchiev8Proc (1);
			DispAchiev8Proc (2);
		}	else if (StaticVar.achievRankDataTbl [7] == 3) {
			DispAchiev8Proc (1);
			DispAchiev8Proc (2);
			DispAchiev8Proc (3);
		}

		if (StaticVar.achievRankDataTbl [8] == 1) {
			DispAchiev9Proc (1);
		} 

		if (StaticVar.achievRankDataTbl [9] == 1) {
			DispAchiev10Proc (1);
		} 

		if (StaticVar.achievRankDataTbl [10] == 1) {
			DispAchiev11Proc (1);
		} 


		// Shown only when achievRankDataTbl2[0] is 1, the same flag Awake counts toward the 24
		// total.
		if (StaticVar.achievRankDataTbl2 [0] == 1) {
			DispAchiev12Proc (1);
		} 


		// Restores this tab's saved scroll state once all rows are in place.
		scrollViewObject.transform.localPosition = backupAchievPos;
		scrollViewPanel.clipOffset = backupAchievOffset;
	}

	/// <summary>
	/// Creates one row from achievObjectPrefab under the scroll view at height achievPosY and
	/// points every row field at that row's children. Callers must run it before writing those
	/// fields. A missing child name throws on the .gameObject access.
	/// </summary>
	public virtual void  DispAchievObj (){
		achievObject = (GameObject)Instantiate(achievObjectPrefab,transform.position,transform.rotation);
		achievObject.transform.parent = scrollViewObject.transform;
		// Reset to 1 after parenting, since Unity keeps the world scale when the parent changes.
		achievObject.transform.localScale = new Vector3(1,1,1);
		achievObject.transform.localPosition = new Vector3(0,achievPosY,0);

		titleLabel = achievObject.transform.FindChild("Title").gameObject.GetComponent<UILabel>() ;
		titleLabelENG = achievObject.transform.FindChild("TitleENG").gameObject.GetComponent<UILabel>() ;
		titleValueLabel = achievObject.transform.FindChild("TitleValue").gameObject.GetComponent<UILabel>() ;
		titleValueLabelENG = achievObject.transform.FindChild("TitleValueENG").gameObject.GetComponent<UILabel>() ;
		purposeLabel = achievObject.transform.FindChild("Purpose").gameObject.GetComponent<UILabel>() ;
		purposeLabelENG = achievObject.transform.FindChild("PurposeENG").gameObject.GetComponent<UILabel>() ;
		purposeLabelENG2 = achievObject.transform.FindChild("PurposeENG2").gameObject.GetComponent<UILabel>() ;
		purposeValueLabel = achievObject.transform.FindChild("PurposeValue").gameObject.GetComponent<UILabel>() ;
		purposeValueLabelENG = achievObject.transform.FindChild("PurposeValueENG").gameObject.GetComponent<UILabel>() ;
		purposeTitleLabel = achievObject.transform.FindChild("PurposeTitle").gameObject.GetComponent<UILabel>() ;
		starSprite = achievObject.transform.FindChild("Star").gameObject.GetComponent<UISprite>() ;
		progressBarSlider = achievObject.transform.FindChild("ProgressBar").gameObject.GetComponent<UIProgressBar>() ;
		progressLabel = achievObject.transform.FindChild("ProgressLabel").gameObject.GetComponent<UILabel>() ;
		bonusSprite = achievObject.transform.FindChild("BonusSprite").gameObject.GetComponent<UISprite>() ;
		bonusSprite44 = achievObject.transform.FindChild("BonusSprite44").gameObject.GetComponent<UISprite>() ;
		bonusLabel = achievObject.transform.FindChild("BonusLabel").gameObject.GetComponent<UILabel>() ;
		hanamaruSprite = achievObject.transform.FindChild("Hanamaru").gameObject.GetComponent<UISprite>() ;
		hanamaruSpriteENG = achievObject.transform.FindChild("HanamaruENG").gameObject.GetComponent<UISprite>() ;
		robobSpriteObj = achievObject.transform.FindChild("RobobSprite").gameObject;
		robobSprite = achievObject.transform.FindChild("RobobSprite").gameObject.GetComponent<UISprite>() ;

		// The stamp and robot sprites start blank. Only SetHanamaru and DispAchiev9Proc fill them.
		hanamaruSprite.spriteName = string.Empty;
		hanamaruSpriteENG.spriteName = string.Empty;
		robobSprite.spriteName = string.Empty;

		// English rows blank every Japanese text and set the fixed ENG captions. Japanese rows
		// leave the ENG labels as the prefab has them.
		if (StaticVar.language == "ENG") {
			titleLabel.text = string.Empty;
			purposeLabel.text = string.Empty;
			purposeValueLabel.text = string.Empty;
			purposeTitleLabel.text = string.Empty;
			titleValueLabel.text = string.Empty;
			titleValueLabelENG.text = "Title:";
			purposeValueLabelENG.text = "Rewards";
			titleLabelENG.text = string.Empty;
			purposeLabelENG.text = string.Empty;
			purposeLabelENG2.text = string.Empty;
		}

	}

	/// <summary>
	/// Marks the current row as met with the stamp sprite for the current language.
	/// </summary>
	public virtual void  SetHanamaru (){
		if (StaticVar.language == "JPN") {
			hanamaruSprite.spriteName = "achiev_hanamaru";
		} else {
			hanamaruSpriteENG.spriteName = "achiev_hanamaru_ENG";
		}
	}

	/// <summary>
	/// Robot-destroy category. rank selects which of the three goals the row describes, and
	/// completion is judged by achievRankDataTbl[0] &gt;= rank. On the completed tab every row
	/// therefore gets a full bar and the stamp, while on the open tab the bar comes from
	/// achievRoboDestroyCount.
	/// </summary>
	public virtual void  DispAchiev1Proc ( int rank  ){
		achievPosY -= 100;
		DispAchievObj ();
		switch (rank) {
			case 1:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "ロボハンター";
					purposeLabel.text = "ロボを10体やっつけろ!!!";
				} else {
					titleLabelENG.text = "Robot Hunter Rank1";
					purposeLabelENG.text = "Destroy 10 Robots!";
				}
				starSprite.spriteName = "achiev_star1";
				bonusSprite.spriteName = "coin";
				bonusLabel.text = "x3";
				bonusSprite44.spriteName = string.Empty;

				if (StaticVar.achievRankDataTbl [0] >= 1) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					// Scales the count by 1/10: 7 robots give a bar of 0.7 and the label 7/10.
					progressBarSlider.value = (float)StaticVar.achievRoboDestroyCount * 0.1f;
					progressLabel.text = string.Empty + StaticVar.achievRoboDestroyCount + "/10";
				}
				break;
			case 2:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "ロボバスター";
					purposeLabel.text = "ロボを100体やっつけろ!!!";
				} else {
					titleLabelENG.text = "Robot Hunter Rank2";
					purposeLabelENG.text = "Destroy 100 Robots!";
				}
				starSprite.spriteName = "achiev_star2";
				bonusSprite.spriteName = "coin";
				bonusLabel.text = "x5";
				bonusSprite44.spriteName = string.Empty;

				if (StaticVar.achievRankDataTbl [0] >= 2) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					// Scales by 1/100: 45 robots give a bar of 0.45.
					progressBarSlider.value = (float)StaticVar.achievRoboDestroyCount * 0.01f;
					progressLabel.text = string.Empty + StaticVar.achievRoboDestroyCount + "/100";
				}

				break;
			case 3:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "ロボデストロイヤー";
					purposeLabel.text = "ロボを300体やっつけろ!!!";
				} else {
					titleLabelENG.text = "Robot Hunter Rank3";
					purposeLabelENG.text = "Destroy 300 Robots!";
				}
				starSprite.spriteName = "achiev_star3";
				bonusSprite.spriteName = string.Empty;
				bonusLabel.text = "x3";
				bonusSprite44.spriteName = string.Empty;

				// The third rank's reward is an attached icon instead of the coin sprite, and
				// bonusLabel still shows x3 beside it.
				SetEnergyUp ();

				if (StaticVar.achievRankDataTbl [0] >= 3) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					// 0.0033 is close to 1/300: 150 robots give a bar of 0.495 and show 150/300.
					progressBarSlider.value = (float)StaticVar.achievRoboDestroyCount * 0.0033f;
					progressLabel.text = string.Empty + StaticVar.achievRoboDestroyCount + "/300";
				}

				break;
		}
	}

	/// <summary>
	/// Block-destroy category from achievBlockDestroyCount. It follows the same rank pattern as
	/// DispAchiev1Proc, with goals of 100, 1000 and 3000, judged by achievRankDataTbl[1].
	/// </summary>
	public virtual void  DispAchiev2Proc ( int rank  ){
		achievPosY -= 100;
		DispAchievObj ();
		
		switch (rank) {
			case 1:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "せんこう花火師";
					purposeLabel.text = "ブロックを100個破壊しろ!!!";
				} else {
					titleLabelENG.text = "Block Destroyer Rank1";
					purposeLabelENG.text = "Destroy 100 Blocks!";
				}
				starSprite.spriteName = "achiev_star1";
				bonusSprite.spriteName = "coin";
				bonusLabel.text = "x3";
				bonusSprite44.spriteName = string.Empty;

				if (StaticVar.achievRankDataTbl [1] >= 1) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					progressBarSlider.value = (float)StaticVar.achievBlockDestroyCount * 0.01f;
					progressLabel.text = string.Empty + StaticVar.achievBlockDestroyCount + "/100";
				}

				break;
			case 2:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "ねずみ花火師";
					purposeLabel.text = "ブロックを1000個破壊しろ!!!";
				} else {
					titleLabelENG.text = "Block Destroyer Rank2";
					purposeLabelENG.text = "Destroy 1000 Blocks!";
				}
				starSprite.spriteName = "achiev_star2";
				bonusSprite.spriteName = "coin";
				bonusLabel.text = "x5";
				bonusSprite44.spriteName = string.Empty;

				if (StaticVar.achievRankDataTbl [1] >= 2) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					// 1/1000: 400 blocks give a bar of 0.4.
					progressBarSlider.value = (float)StaticVar.achievBlockDestroyCount * 0.001f;
					progressLabel.text = string.Empty + StaticVar.achievBlockDestroyCount + "/1000";
				}

				break;
			case 3:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "大花火師";
					purposeLabel.text = "ブロックを3000個破壊しろ!!!";
				} else {
					titleLabelENG.text = "Block Destroyer Rank3";
					purposeLabelENG.text = "Destroy 3000 Blocks!";
				}
				starSprite.spriteName = "achiev_star3";
				bonusSprite.spriteName = string.Empty;
				bonusLabel.text = "x3";
				bonusSprite44.spriteName = string.Empty;

				SetRapidFireBomb ();

				if (StaticVar.achievRankDataTbl [1] >= 3) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					// 0.00033 is close to 1/3000: 2000 blocks give a bar of 0.66.
					progressBarSlider.value = (float)StaticVar.achievBlockDestroyCount * 0.00033f; 
					progressLabel.text = string.Empty + StaticVar.achievBlockDestroyCount + "/3000";
				}

				break;
		}
	}

	/// <summary>
	/// Bomb-fire category from achievBombFireCount, with goals of 100, 300 and 500, judged by
	/// achievRankDataTbl[2]. Rank 3 attaches the pin-point bomb icon.
	/// </summary>
	public virtual void  DispAchiev3Proc ( int rank  ){
		achievPosY -= 100;
		DispAchievObj ();
		
		switch (rank) {
			case 1:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "銀玉鉄砲";
					purposeLabel.text = "ボムを100回発射しろ!!!";
				} else {
					titleLabelENG.text = "Gunner Rank1";
					purposeLabelENG.text = "Shot 100 Bombs!";
				}
				starSprite.spriteName = "achiev_star1";
				bonusSprite.spriteName = "coin";
				bonusLabel.text = "x3";
				bonusSprite44.spriteName = string.Empty;

				if (StaticVar.achievRankDataTbl [2] >= 1) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					progressBarSlider.value = (float)StaticVar.achievBombFireCount * 0.01f;
					progressLabel.text = string.Empty + StaticVar.achievBombFireCount + "/100";
				}

				break;
			case 2:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "デリンジャー";
					purposeLabel.text = "ボムを300回発射しろ!!!";
				} else {
					titleLabelENG.text = "Gunner Rank2";
					purposeLabelENG.text = "Shot 300 Bombs!";
				}
				starSprite.spriteName = "achiev_star2";
				bonusSprite.spriteName = "coin";
				bonusLabel.text = "x5";
				bonusSprite44.spriteName = string.Empty;

				if (StaticVar.achievRankDataTbl [2] >= 2) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					// 100 shots give a bar of 0.33 toward 300.
					progressBarSlider.value = (float)StaticVar.achievBombFireCount * 0.0033f; 
					progressLabel.text = string.Empty + StaticVar.achievBombFireCount + "/300";
				}
				
				break;
			case 3:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "ビッグマグナム";
					purposeLabel.text = "ボムを500回発射しろ!!!";
				} else {
					titleLabelENG.text = "Gunner Rank3";
					purposeLabelENG.text = "Shot 500 Bombs!";
				}
				starSprite.spriteName = "achiev_star3";
				bonusSprite.spriteName = string.Empty;
				bonusLabel.text = "x3";
				bonusSprite44.spriteName = string.Empty;

				SetPinPointBomb ();

				if (StaticVar.achievRankDataTbl [2] >= 3) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					// 0.002 is exactly 1/500: 250 shots give a bar of 0.5.
					progressBarSlider.value = (float)StaticVar.achievBombFireCount * 0.002f;
					progressLabel.text = string.Empty + StaticVar.achievBombFireCount + "/500";
				}

				break;
		}
	}

	/// <summary>
	/// Star category, with goals of 100, 200 and 300, judged by achievRankDataTbl[3].
	/// </summary>
	public virtual void  DispAchiev4Proc ( int rank  ){
		achievPosY -= 100;
		DispAchievObj ();

		// Sums StaticVar.starData from index 1, skipping index 0, so starData {x, 3, 2, 0} counts
		// 5 stars.
		starCount = 0;
	
		for(  i = 1; i < StaticVar.starData.Length; i++  )
			starCount += StaticVar.starData[i];

		switch (rank) {
			case 1:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "かけだしスター";
					purposeLabel.text = "スターを100個取得しろ!!!";
				} else {
					titleLabelENG.text = "Star Man Rank1";
					purposeLabelENG.text = "Get 100 Stars!!!";
				}
				starSprite.spriteName = "achiev_star1";
				bonusSprite.spriteName = "coin";
				bonusLabel.text = "x3";
				bonusSprite44.spriteName = string.Empty;

				if (StaticVar.achievRankDataTbl [3] >= 1) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					progressBarSlider.value = (float)starCount * 0.01f;
					progressLabel.text = string.Empty + starCount + "/100";
				}

				break;
			case 2:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "ローカルスター";
					purposeLabel.text = "スターを200個取得しろ!!!";
				} else {
					titleLabelENG.text = "Star Man Rank2";
					purposeLabelENG.text = "Get 200 Stars!!!";
				}
				starSprite.spriteName = "achiev_star2";
				bonusSprite.spriteName = string.Empty;
				bonusLabel.text = "x2";
				bonusSprite44.spriteName = string.Empty;

				// Ranks 2 and 3 both attach the infinity-energy icon instead of showing a coin.
				SetInfinityEnergy();

				if (StaticVar.achievRankDataTbl [3] >= 2) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					// 1/200: 120 stars give a bar of 0.6.
					progressBarSlider.value = (float)starCount * 0.005f;
					progressLabel.text = string.Empty + starCount + "/200";
				}

				break;
			case 3:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "スーパースター";
					purposeLabel.text = "スターを300個取得しろ!!!";
				} else {
					titleLabelENG.text = "Star Man Rank3";
					purposeLabelENG.text = "Get 300 Stars!!!";
				}
				starSprite.spriteName = "achiev_star3";
				bonusSprite.spriteName = string.Empty;
				bonusLabel.text = "x5";
				bonusSprite44.spriteName = string.Empty;

				SetInfinityEnergy();

				if (StaticVar.achievRankDataTbl [3] >= 3) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					progressBarSlider.value = (float)starCount * 0.0033f;
					progressLabel.text = string.Empty + starCount + "/300";
				}

				break;
		}
	}

	/// <summary>
	/// Bomb-collection goal with a single rank, so the rank argument is not read.
	/// </summary>
	public virtual void  DispAchiev5Proc ( int rank  ){
		achievPosY -= 100;
		DispAchievObj ();


		// Counts the first seven unlockBombData entries that are not "0", then subtracts one, so
		// the goal reads out of 6. With all seven unlocked that gives 6/6 and a bar of 0.996.
		bombCount = 0;

		for(  i = 0; i < 7; i++  )
			if ( StaticVar.unlockBombData[i] != "0" )
				bombCount++;

		bombCount--;

		if (StaticVar.language == "JPN") {
			titleLabel.text = "ゴールデンボンバー";
			purposeLabel.text = "全てのボムを集めろ!!!";
		} else {
			titleLabelENG.text = "Bomb Master";
			purposeLabelENG.text = "Collect All Bombs!";
		}

		starSprite.spriteName = "achiev_starone1";
		bonusSprite.spriteName = string.Empty;
		bonusLabel.text = string.Empty;
		bonusSprite44.spriteName = "bomb3_powerup_icon";

		// Judged by achievRankDataTbl[4]; any nonzero entry shows the goal as met.
		if (StaticVar.achievRankDataTbl [4] == 0) {
			progressBarSlider.value = (float)bombCount * 0.166f;
			progressLabel.text = string.Empty + bombCount + "/6";
		} else {
			progressBarSlider.value = 1.0f;
			progressLabel.text = string.Empty;
			SetHanamaru ();
		}
	}

	/// <summary>
	/// Single goal counting achievBakubomCount toward 10, judged by achievRankDataTbl[5]. Every row
	/// of it attaches the jewel-up icon.
	/// </summary>
	public virtual void  DispAchiev6Proc ( int rank  ){
		achievPosY -= 100;
		DispAchievObj ();

		if (StaticVar.language == "JPN") {
			titleLabel.text = "ごっつあんです";
			purposeLabel.text = "爆ボムを10回使用しろ!!!";
		}	else {
			titleLabelENG.text = "YOKOZUNA";
			purposeLabelENG.text = "Use BAKUBOMU-SAN 10 times!";
		}

		starSprite.spriteName = "achiev_starone1";
		bonusSprite.spriteName = string.Empty;
		bonusLabel.text = "x3";
		bonusSprite44.spriteName = string.Empty;

		SetJewelUp ();

		if (StaticVar.achievRankDataTbl [5] == 0) {
			// 4 uses give a bar of 0.4 and show 4/10.
			progressBarSlider.value = (float)StaticVar.achievBakubomCount * 0.1f;
			progressLabel.text = string.Empty + StaticVar.achievBakubomCount + "/10";
		} else {
			progressBarSlider.value = 1.0f;
			progressLabel.text = string.Empty;
			SetHanamaru ();
		}
	}

	/// <summary>
	/// Jewel category from achievJewelCount, judged by achievRankDataTbl[6]. Ranks 2 and 3 count
	/// toward 10 and 30.
	/// </summary>
	public virtual void  DispAchiev7Proc ( int rank  ){
		achievPosY -= 100;
		DispAchievObj ();

		switch (rank) {
			case 1:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "キャッツアイ";
					purposeLabel.text = "宝石を5種類集めろ!!!";
				} else {
					titleLabelENG.text = "Jewel Collector Rank1";
					purposeLabelENG.text = "Collect 5 jewels!";
				}
				starSprite.spriteName = "achiev_star1";
				bonusSprite.spriteName = "coin";
				bonusLabel.text = "x3";
				bonusSprite44.spriteName = string.Empty;

				if (StaticVar.achievRankDataTbl [6] >= 1) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					// Rank 1 uses the raw count as the bar value with a target of 1, so a count of
					// 1 fills the bar.
					progressBarSlider.value = (float)StaticVar.achievJewelCount;
					progressLabel.text = string.Empty + StaticVar.achievJewelCount + "/1";
				}

				break;
			case 2:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "宝石の箱";
					purposeLabel.text = "宝石コンプを10回達成しろ!!!";
				} else {
					titleLabelENG.text = "Jewel Collector Rank2";
					purposeLabelENG.text = "Achieve 10 Jewel Complete!";
				}
				starSprite.spriteName = "achiev_star2";
				bonusSprite.spriteName = "coin";
				bonusLabel.text = "x5";
				bonusSprite44.spriteName = string.Empty;

				if (StaticVar.achievRankDataTbl [6] >= 2) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					progressBarSlider.value = (float)StaticVar.achievJewelCount * 0.1f;
					progressLabel.text = string.Empty + StaticVar.achievJewelCount + "/10";
				}

				break;
			case 3:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "ダイヤモンドアイ";
					purposeLabel.text = "宝石コンプを30回達成しろ!!!";
				} else {
					titleLabelENG.text = "Jewel Collector Rank3";
					purposeLabelENG.text = "Achieve 30 Jewel Complete!";
				}
				starSprite.spriteName = "achiev_star3";
				bonusSprite.spriteName = string.Empty;
				bonusLabel.text = "x3";
				bonusSprite44.spriteName = string.Empty;

				SetRapidFireBomb();

				if (StaticVar.achievRankDataTbl [6] >= 3) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					// 0.033 is close to 1/30: 15 give a bar of 0.495.
					progressBarSlider.value = (float)StaticVar.achievJewelCount * 0.033f;
					progressLabel.text = string.Empty + StaticVar.achievJewelCount + "/30";
				}
				break;
		}
	}

	/// <summary>
	/// Category counting achievHatenaCount, with goals of 10, 50 and 100, judged by
	/// achievRankDataTbl[7]. Rank 3 attaches the energy-up icon.
	/// </summary>
	public virtual void  DispAchiev8Proc ( int rank  ){
		achievPosY -= 100;
		DispAchievObj ();

		switch (rank) {
			case 1:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "勝負師";
					purposeLabel.text = "？ブロックを10個破壊しろ!!!";
				} else {
					titleLabelENG.text = "Magician Rank1";
					purposeLabelENG.text = "Destroy 10 HATENA Blocks!";
				}
				starSprite.spriteName = "achiev_star1";
				bonusSprite.spriteName = "coin";
				bonusLabel.text = "x3";
				bonusSprite44.spriteName = string.Empty;

				if (StaticVar.achievRankDataTbl [7] >= 1) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					progressBarSlider.value = (float)StaticVar.achievHatenaCount * 0.1f;
					progressLabel.text = string.Empty + StaticVar.achievHatenaCount + "/10";
				}

				break;
			case 2:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "さすらいのギャンブラー";
					purposeLabel.text = "？ブロックを50個破壊しろ!!!";
				} else {
					titleLabelENG.text = "Magician Rank2";
					purposeLabelENG.text = "Destroy 50 HATENA Blocks!";
				}
				starSprite.spriteName = "achiev_star2";
				bonusSprite.spriteName = "coin";
				bonusLabel.text = "x5";
				bonusSprite44.spriteName = string.Empty;

				if (StaticVar.achievRankDataTbl [7] >= 2) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					// 1/50: 20 blocks give a bar of 0.4.
					progressBarSlider.value = (float)StaticVar.achievHatenaCount * 0.02f;
					progressLabel.text = string.Empty + StaticVar.achievHatenaCount + "/50";
				}

				break;
			case 3:
				if (StaticVar.language == "JPN") {
					titleLabel.text = "伝説のギャンブラー";
					purposeLabel.text = "？ブロックを100個破壊しろ!!!";
				} else {
					titleLabelENG.text = "Magician Rank3";
					purposeLabelENG.text = "Destroy 100 HATENA Blocks!";
				}
				starSprite.spriteName = "achiev_star3";
				bonusSprite.spriteName = string.Empty;
				bonusLabel.text = "x3";
				bonusSprite44.spriteName = string.Empty;

				SetEnergyUp();

				if (StaticVar.achievRankDataTbl [7] >= 3) {
					progressBarSlider.value = 1.0f;
					progressLabel.text = string.Empty;
					SetHanamaru ();
				} else {
					progressBarSlider.value = (float)StaticVar.achievHatenaCount * 0.01f;
					progressLabel.text = string.Empty + StaticVar.achievHatenaCount + "/100";
				}

				break;
		}
	}

	/// <summary>
	/// Single goal counting achievSplitRoboCount toward 30. Unlike the other rows it fills the
	/// robob sprite, placed at a different x per language. English text goes to PurposeENG2 instead
	/// of PurposeENG.
	/// </summary>
	public virtual void  DispAchiev9Proc ( int rank  ){
		achievPosY -= 100;
		DispAchievObj ();

		if (StaticVar.language == "JPN") {
			titleLabel.text = "分身の術";
			purposeLabel.text = "       を30回分裂させろ!!!";
			robobSpriteObj.transform.localPosition = new Vector3 (-108,-32, 0);
			robobSprite.spriteName = "stageselect_robob";
		} else {
			titleLabelENG.text = "Robot Breaker";
			purposeLabelENG2.text = "Split robot 30 times!";
			robobSpriteObj.transform.localPosition = new Vector3 (-134,-32, 0);
			robobSprite.spriteName = "stageselect_robob";
		}

		starSprite.spriteName = "achiev_starone1";
		bonusSprite.spriteName = string.Empty;
		bonusLabel.text = "x3";
		bonusSprite44.spriteName = string.Empty;

		SetInfinityEnergy();

		if (StaticVar.achievRankDataTbl [8] == 0) {
			// 12 splits give a bar of 0.396 and show 12/30.
			progressBarSlider.value = (float)StaticVar.achievSplitRoboCount * 0.033f;
			progressLabel.text = string.Empty + StaticVar.achievSplitRoboCount + "/30";
		} else {
			progressBarSlider.value = 1.0f;
			progressLabel.text = string.Empty;
			SetHanamaru ();
		}
	}

	/// <summary>
	/// Stage-clear goal. A stage counts as cleared when its starData entry, from index 1 up, is
	/// above 0.
	/// </summary>
	public virtual void  DispAchiev10Proc ( int rank  ){
		achievPosY -= 100;
		DispAchievObj ();

		if (StaticVar.language == "JPN") {
			titleLabel.text = "爆弾王";
			purposeLabel.text = "100ステージを制覇しろ!!!";
		}	else {
			titleLabelENG.text = "Bomb King";
			purposeLabelENG.text = "Clear 100 Stage!";
		}

		starSprite.spriteName = "achiev_starone1";
		bonusSprite.spriteName = string.Empty;
		bonusLabel.text = string.Empty;
		bonusSprite44.spriteName = "bomb7_icon_v2";

		if (StaticVar.achievRankDataTbl [9] == 0) {
			totalClearStage = 0;
			
			for( i = 1; i < StaticVar.starData.Length; i++ )
				if ( StaticVar.starData[i] > 0 )
				    totalClearStage++;

			// Capped so the bar and label never pass 100; 120 cleared stages still show 100/100
			// and a full bar.
			if (totalClearStage > 100)
				totalClearStage = 100;
				
			progressBarSlider.value = (float)totalClearStage * 0.01f;
			progressLabel.text = string.Empty + totalClearStage + "/100";
		} else {
			progressBarSlider.value = 1.0f;
			progressLabel.text = string.Empty;
			SetHanamaru ();
		}
	}

	/// <summary>
	/// Hidden-coin goal that sums getCoin from index 1 toward 28, judged by achievRankDataTbl[10].
	/// </summary>
	public virtual void  DispAchiev11Proc ( int rank  ){
		achievPosY -= 100;
		DispAchievObj ();
		
		if (StaticVar.language == "JPN") {
			titleLabel.text = "トレジャーハンター";
			purposeLabel.text = "隠れたコインを発見しろ!!!";
		}	else {
			titleLabelENG.text = "Treasure Hunter";
			purposeLabelENG.text = "Find hidden coins!";
		}
		
		starSprite.spriteName = "achiev_starone1";
		bonusSprite.spriteName = string.Empty;
		bonusLabel.text = string.Empty;
		bonusSprite44.spriteName = "bomb7_powerup_icon";
		
		discoverCoinCount = 0;
		
		for( i = 1; i < StaticVar.getCoin.Length; i++ )
			discoverCoinCount += StaticVar.getCoin[i];

		if (StaticVar.achievRankDataTbl [10] == 0) {
			// 0.0357 is close to 1/28: 14 coins give a bar of 0.4998.
			progressBarSlider.value = (float)discoverCoinCount * 0.0357f;
			progressLabel.text = string.Empty + discoverCoinCount + "/28";
		} else {
			progressBarSlider.value = 1.0f;
			progressLabel.text = string.Empty;
			SetHanamaru ();
		}
	}

	/// <summary>
	/// Row for the extra goal flagged by achievRankDataTbl2[0]. It is a whole prefab per language,
	/// placed like any other row. It skips DispAchievObj, so the row label fields still point at
	/// the previous row, and the rank argument is not read.
	/// </summary>
	public virtual void  DispAchiev12Proc ( int rank  ){
		achievPosY -= 100;

		if (StaticVar.language == "JPN") 
			achievObject = (GameObject)Instantiate(achievDarumaObjectPrefab,transform.position,transform.rotation);
		else 
			achievObject = (GameObject)Instantiate(achievDarumaObjectENGPrefab,transform.position,transform.rotation);
		
		achievObject.transform.parent = scrollViewObject.transform;
		achievObject.transform.localScale = new Vector3(1,1,1);
		achievObject.transform.localPosition = new Vector3(0,achievPosY,0);
	}


	/// <summary>
	/// Attaches the energy-up icon to the current row at (125,-20). It must follow DispAchievObj,
	/// since it parents to achievObject.
	/// </summary>
	public virtual void  SetEnergyUp (){
		achievEnergyUp = Instantiate(achievEnergyUpPrefab) as GameObject;
		achievEnergyUp.transform.parent = achievObject.transform;
		achievEnergyUp.transform.localScale = new Vector3(1,1,1);
		achievEnergyUp.transform.localPosition = new Vector3(125,-20,0);
	}

	/// <summary>
	/// Attaches the jewel-up icon to the current row at the same (125,-20) spot as the other reward
	/// icons.
	/// </summary>
	public virtual void  SetJewelUp (){
		achievJewelUp = Instantiate(achievJewelUpPrefab) as GameObject;
		achievJewelUp.transform.parent = achievObject.transform;
		achievJewelUp.transform.localScale = new Vector3(1,1,1);
		achievJewelUp.transform.localPosition = new Vector3(125,-20,0);
	}

	/// <summary>
	/// Attaches the infinity-energy icon to the current row at (125,-20); it is used by the star
	/// and split-robot goals.
	/// </summary>
	public virtual void  SetInfinityEnergy (){
		achievInfinityEnergy = Instantiate(achievInfinityEnergyPrefab) as GameObject;
		achievInfinityEnergy.transform.parent = achievObject.transform;
		achievInfinityEnergy.transform.localScale = new Vector3(1,1,1);
		achievInfinityEnergy.transform.localPosition = new Vector3(125,-20,0);
	}

	/// <summary>
	/// Attaches the rapid-fire bomb icon to the current row at (125,-20); it is used by the block
	/// and jewel third ranks.
	/// </summary>
	public virtual void  SetRapidFireBomb (){
		achievRapidFireBomb = Instantiate(achievRapidFireBombPrefab) as GameObject;
		achievRapidFireBomb.transform.parent = achievObject.transform;
		achievRapidFireBomb.transform.localScale = new Vector3(1,1,1);
		achievRapidFireBomb.transform.localPosition = new Vector3(125,-20,0);
	}

	/// <summary>
	/// Attaches the pin-point bomb icon to the current row at (125,-20); it is used by the third
	/// bomb-fire rank.
	/// </summary>
	public virtual void  SetPinPointBomb (){
		achievPinPointBomb = Instantiate(achievPinPointBombPrefab) as GameObject;
		achievPinPointBomb.transform.parent = achievObject.transform;
		achievPinPointBomb.transform.localScale = new Vector3(1,1,1);
		achievPinPointBomb.transform.localPosition = new Vector3(125,-20,0);
	}

	public virtual void  Main (){
	}
}
