/*
 * Switches the edit palette under the "Panel" object between the block menu and the robot menu.
 * Start shows the block menu and selects Block1. Each OnEditSelect call destroys the shown menu,
 * instantiates the other one, and resets StaticVar.objType and Marker to that menu's first entry.
 * The static menuSelectMode records which menu is shown.
 */
using UnityEngine;

[System.Serializable]
public class EditSelectButton : MonoBehaviour
{
	public GameObject editBlockContainerPrefab;
	public GameObject editRoboContainerPrefab;

	GameObject editBlockContainer;
	GameObject editRoboContainer;
	GameObject panel;
    [System.NonSerialized]

    public static string menuSelectMode;

    public virtual void Awake()
    {
		panel = GameObject.Find("Panel");
    }

	// Use this for initialization
	public virtual void Start()
	{
		menuSelectMode = "Block";
		
 		editBlockContainer = (GameObject)Instantiate(editBlockContainerPrefab);
		// Assigning transform.parent keeps the world transform, so scale and local position are
		// reset to put the menu at the panel's origin.
		editBlockContainer.transform.parent = panel.transform;
		editBlockContainer.transform.localScale = new Vector3(1,1,1);
		editBlockContainer.transform.localPosition = new Vector3(0,0,0);

		StaticVar.objType = "Block1";
		Marker.markerX = 4.2f;
		Marker.markerZ = -15.1f;

	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	

	public virtual void OnEditSelect()
	{
		 string a = menuSelectMode;
		 if(a == "Block"){

			menuSelectMode = "Robo";
        	// Destroy takes effect at the end of the frame, so the old menu is still present while
        	// the new one is created.
        	GameObject.Destroy(editBlockContainer);
 			editRoboContainer = (GameObject)Instantiate(editRoboContainerPrefab);
			editRoboContainer.transform.parent = panel.transform;
			editRoboContainer.transform.localScale = new Vector3(1,1,1);
			editRoboContainer.transform.localPosition = new Vector3(0,0,0);
			StaticVar.objType = "Robo1";
			Marker.markerX = 4.2f;
			Marker.markerZ = -15.1f;
		 }else if(a == "Robo"){

			menuSelectMode = "Block";
        	GameObject.Destroy(editRoboContainer);
 			editBlockContainer = (GameObject)Instantiate(editBlockContainerPrefab);
			editBlockContainer.transform.parent = panel.transform;
			editBlockContainer.transform.localScale = new Vector3(1,1,1);
			editBlockContainer.transform.localPosition = new Vector3(0,0,0);
			StaticVar.objType = "Block1";
			Marker.markerX = 4.2f;
			Marker.markerZ = -15.1f;
		}
	}
}
