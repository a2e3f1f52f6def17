/*
 * Test buttons that each set StaticVar.debugAdvent to their own value: 1, 2 or 3.
 */
using UnityEngine;
[System.Serializable]
public class AdventRoboTestButton : MonoBehaviour
{
	public void OnHitujiButton()
	{
		StaticVar.debugAdvent = 1;
	}

	public void OnMoguraButton()
	{
		StaticVar.debugAdvent = 2;
	}

	public void OnTanukiButton()
	{
		StaticVar.debugAdvent = 3;
	}
	public void Main(){
	}

}
