/*
 * Each frame moves this object to the shared static X and Z coordinates, keeping its own height.
 */
using UnityEngine;

[System.Serializable]
public class Marker : MonoBehaviour {

	[System.NonSerialized]
	public static float markerX;
	[System.NonSerialized]
	public static float markerZ;

	/// <summary>
	/// Start puts the shared coordinates back at 4.2 and -15.1.
	/// </summary>
	public void Start () {
		markerX = 4.2f;
		markerZ = -15.1f;
	}
	
	public void Update () {
	
	//マーカーの場所をマーカーに追従させる
	transform.position = new Vector3(markerX,transform.position.y,markerZ);
	
	}
}
