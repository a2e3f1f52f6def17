/*
 * Robot picker handlers. Each one sets StaticVar.objType to a key that
 * EditModeController.OnClickPoint matches and moves Marker to that robot's slot. Slots form rows
 * at Z -15.1, -16.8 and -18.5, with X 4.2, 6.2, 8.1, 10 and 11.9 across each row.
 */
using UnityEngine;

[System.Serializable]
public class EditRoboContainer : MonoBehaviour
{

	/// <summary>
	/// Robo1's slot, 4.2 by -15.1, is the same spot EditSelectButton gives the marker when it opens
	/// this menu.
	/// </summary>
	public virtual void OnRobo1()
	{
		StaticVar.objType = "Robo1";
		Marker.markerX = 4.2f;
		Marker.markerZ = -15.1f;
	}

	public virtual void OnRobo2()
	{
		StaticVar.objType = "Robo2";
		Marker.markerX = 6.2f;
		Marker.markerZ = -15.1f;
	}

	public virtual void OnRobo3()
	{
		StaticVar.objType = "Robo3";
		Marker.markerX = 8.1f;
		Marker.markerZ = -15.1f;
	}

	public virtual void OnRobo4()
	{
		StaticVar.objType = "Robo4";
		Marker.markerX = 10;
		Marker.markerZ = -15.1f;
	}

	public virtual void OnRobo8()
	{
		StaticVar.objType = "Robo8";
		Marker.markerX = 11.9f;
		Marker.markerZ = -15.1f;
	}

	public virtual void OnRobo9()
	{
		StaticVar.objType = "Robo9";
		Marker.markerX = 4.2f;
		Marker.markerZ = -16.8f;
	}

	public virtual void OnRoboA()
	{
		StaticVar.objType = "RoboA";
		Marker.markerX = 6.2f;
		Marker.markerZ = -16.8f;
	}

	public virtual void OnRoboB()
	{
		StaticVar.objType = "RoboB";
		Marker.markerX = 8.1f;
		Marker.markerZ = -16.8f;
	}





	public virtual void OnRoboD()
	{
		StaticVar.objType = "RoboD";

		Marker.markerX = 10;
		Marker.markerZ = -16.8f;
	}

	public virtual void OnRoboE()
	{
		StaticVar.objType = "RoboE";
		Marker.markerX = 11.9f;
		Marker.markerZ = -16.8f;
	}

	/// <summary>
	/// OnClickPoint spawns eggBlockPrefab for this key.
	/// </summary>
	public virtual void OnRoboF()
	{
		StaticVar.objType = "RoboF";
		Marker.markerX = 4.2f;
		Marker.markerZ = -18.5f;
	}

	public virtual void OnRoboG()
	{
		StaticVar.objType = "RoboG";
		Marker.markerX = 6.2f;
		Marker.markerZ = -18.5f;
	}

	public virtual void OnRoboH()
	{
		StaticVar.objType = "RoboH";
		Marker.markerX = 8.1f;
		Marker.markerZ = -18.5f;
	}
}
