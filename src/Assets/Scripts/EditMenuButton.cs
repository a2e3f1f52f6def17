/*
 * Toggles the edit menu. When modeType is "EditOK", it sets "EditNG" and spawns the menu under the
 * UI panel; otherwise it restores "EditOK" and destroys the menu.
 */
using UnityEngine;

public class EditMenuButton : MonoBehaviour {
	
	public GameObject editMenuContainerPrefab;
	
	private Camera mCam;
	private Camera mUICam;
	private GameObject panel;
	private Vector3 panelPos;
	
	private GameObject editMenuContainer;

	public void Awake(){
		mCam = Camera.main;
		mUICam = (Camera)GameObject.Find("UI Root/Camera").GetComponent(typeof(Camera));
		panel = GameObject.Find("Panel");
	}
	
	// Called on EditMenuButton
	public void OnEditMenu(){
		
		if(StaticVar.modeType == "EditOK"){
			StaticVar.modeType = "EditNG";
			
			editMenuContainer = (GameObject)Instantiate(editMenuContainerPrefab);
			
			editMenuContainer.transform.parent = panel.transform;
			editMenuContainer.transform.localScale = new Vector3(1,1,1);
			// The world point goes through the main camera to viewport coordinates and then
			// through the UI camera to UI space, so the menu appears over that spot. Zeroing z
			// keeps the menu on the UI plane.
			panelPos = mCam.WorldToViewportPoint(new Vector3(6, 0, -7));
			panelPos = mUICam.ViewportToWorldPoint(panelPos);
	        panelPos.z = 0;
			editMenuContainer.transform.position = panelPos;
		
		}
		else{
			StaticVar.modeType = "EditOK";
			Destroy(editMenuContainer);
		}
	}
}
