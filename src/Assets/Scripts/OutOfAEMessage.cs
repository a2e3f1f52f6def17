/*
 * Closes this message when its dismiss mark is hit, setting playStatus back to Play.
 */
using UnityEngine;

[System.Serializable]
public class OutOfAEMessage : MonoBehaviour {

	public void Update () {

	}

	public void OnNoMark () {
		StaticVar.playStatus = "Play";
		Destroy(this.gameObject);
	}
				
}
