/*
 * Toggles the laser sight between the values 1 and 2 and saves it under the "LaserSight" key in
 * PlayerPrefs. The label names the action a press would do: "Apply" while the value is 1, and
 * "Cancel" otherwise. Pressing sends EquipLaserSight or RemoveLaserSight to the parent, and in the
 * "GamePlay" scene also to the object tagged "Catapalt".
 */
using UnityEngine;

public class LaserSightEquipButton : MonoBehaviour
{
	private UILabel equipLabel;
	private UILabel equipLabelENG;
	private GameObject parent;
	
	public void Awake ()
	{
		equipLabel = (UILabel)transform.FindChild ("Label").GetComponent ("UILabel");
		equipLabelENG = (UILabel)transform.FindChild ("LabelENG").GetComponent ("UILabel");
		equipLabel.text = string.Empty;
		equipLabelENG.text = string.Empty;
		// Any value other than 1 is labelled like 2, and a press from such a value sets it to 1
		// and sends the remove message.
		if(StaticVar.laserSight == 1)
		{
			if(StaticVar.language == "JPN")
			{
				equipLabel.text = "装備";
			}
			else
			{
				equipLabelENG.text = "Apply";
			}
		}
		else
		{
			if(StaticVar.language == "JPN")
			{
				equipLabel.text = "解除";
			}
			else
			{
				equipLabelENG.text = "Cancel";
			}
		}
	}
	
	public void OnEquipButton ()
	{
		equipLabel.text = string.Empty;
		equipLabelENG.text = string.Empty;
		if(StaticVar.laserSight == 1)
		{
			if(StaticVar.language == "JPN")
			{
				equipLabel.text = "解除";
			}
			else
			{
				equipLabelENG.text = "Cancel";
			}
			StaticVar.laserSight = 2;
			PlayerPrefs.SetInt ("LaserSight", StaticVar.laserSight);
			PlayerPrefs.Save ();
			parent = (GameObject)gameObject.transform.parent.gameObject;
			parent.SendMessage ("EquipLaserSight", SendMessageOptions.DontRequireReceiver);
			if(Application.loadedLevelName == "GamePlay") GameObject.FindWithTag ("Catapalt").SendMessage ("EquipLaserSight", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			if(StaticVar.language == "JPN")
			{
				equipLabel.text = "装備";
			}
			else
			{
				equipLabelENG.text = "Apply";
			}
			StaticVar.laserSight = 1;
			PlayerPrefs.SetInt ("LaserSight", StaticVar.laserSight);
			PlayerPrefs.Save ();
			parent = (GameObject)gameObject.transform.parent.gameObject;
			parent.SendMessage ("RemoveLaserSight", SendMessageOptions.DontRequireReceiver);
			if(Application.loadedLevelName == "GamePlay") GameObject.FindWithTag ("Catapalt").SendMessage ("RemoveLaserSight", SendMessageOptions.DontRequireReceiver);
		}
	}
}
