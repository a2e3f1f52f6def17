/*
 * Handles the edit menu's buttons, using the StageMakeController on the GameController object to
 * save or clear the stage. Play and Exit save the stage, set timeScale to 1, set callType to
 * "Edit" and load the GamePlay or Title scene. Stage Select spawns its container over world point
 * (6, 0, -6) and closes this menu. Stage Reset and Reset set modeType back to "EditOK" and close
 * the menu.
 */
using UnityEngine;

public class EditMenuContainer : MonoBehaviour {
	
	public GameObject stageSelectContainerPrefab;
	
	private Camera mCam;
	private Camera mUICam;
	private GameObject stageSelectContainer;
	
	private GameObject panel;
	private Vector3 panelPos;
	private int i;

	StageMakeController stageMakeController;

	public void Awake(){
		stageMakeController = (StageMakeController)GameObject.Find("GameController").GetComponent(typeof(StageMakeController));
		mCam = Camera.main;
		mUICam = (Camera)GameObject.Find("UI Root/Camera").GetComponent(typeof(Camera));
		panel = GameObject.Find("Panel");
	}

	// Called on PlayButton
	public void OnPlayButton(){
		Time.timeScale = 1;
		stageMakeController.SaveStage();
		StaticVar.callType = "Edit";
		Application.LoadLevel("GamePlay");
	}
	
	// Called on StageSelectButton
	public void OnStageSelectButton(){
		stageSelectContainer = (GameObject)Instantiate(stageSelectContainerPrefab);
		
		stageSelectContainer.transform.parent = panel.transform;
		stageSelectContainer.transform.localScale = new Vector3(1,1,1);
		panelPos = mCam.WorldToViewportPoint(new Vector3(6, 0, -6));
		panelPos = mUICam.ViewportToWorldPoint(panelPos);
        panelPos.z = 0;
		stageSelectContainer.transform.position = panelPos;
		Destroy(this.gameObject);
	}
	
	// Called on StageResetButton
	public void OnStageResetButton(){
		stageMakeController.StageClear();
		StaticVar.modeType = "EditOK";
		Destroy(this.gameObject);
	}
	
	// Called on ExitButton
	public void OnExitButton(){
		stageMakeController.SaveStage();
		Time.timeScale = 1;
		StaticVar.callType = "Edit";
		Application.LoadLevel("Title");
	}
	
	// Called on ResetButton
	public void OnResetButton(){

		PlayerPrefs.SetString("Jewel","00000");
		PlayerPrefs.Save();

		// The loop scans all 81 cells and zeroes only values 16 through 21, leaving every other
		// cell unchanged.
		for(i=0; i<81; i++){
			if(StaticVar.roboStageData[i] >= 16 && StaticVar.roboStageData[i] <= 21){
				StaticVar.roboStageData[i] = 0;
			}
		}

		StaticVar.modeType = "EditOK";
		Destroy(this.gameObject);
	}
}
