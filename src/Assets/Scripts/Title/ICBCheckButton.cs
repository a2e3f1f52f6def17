/*
 * Relays a press to whatever object is its parent at press time, passing the number given to
 * SetCheckButtonNo, or 0 if it was never set.
 */
using UnityEngine;

[System.Serializable]
public class ICBCheckButton : MonoBehaviour
{
	private int checkButtonNo;
	private GameObject parent;
	
	public void Start()
	{
	}
	
	public void Update()
	{
	}
	
	public void OnCheckButton()
	{
		parent=gameObject.transform.parent.gameObject;
		parent.SendMessage("OnCheckButton",checkButtonNo,SendMessageOptions.DontRequireReceiver);
	}
	
	public void SetCheckButtonNo(int setCheckButtonNo)
	{
		checkButtonNo=setCheckButtonNo;
	}
}
