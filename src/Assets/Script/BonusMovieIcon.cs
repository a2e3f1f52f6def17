/*
 * Slides this object from a start to an end local position over one second and then destroys it;
 * both positions depend on which scene is loaded.
 */
using UnityEngine;

public class BonusMovieIcon : MonoBehaviour {

	private Vector3 fromPos;
	private Vector3 toPos;
	
	private float timer = 0;
	
	// Use this for initialization
	void Start () {
		if (Application.loadedLevelName == "GamePlay") {
			this.fromPos = new Vector3(118.0f, 210.0f, 0);
			this.toPos = new Vector3(118.0f, 270.0f, 0);
		} else if (Application.loadedLevelName == "StageSelect") {
			this.fromPos = new Vector3(125.0f, 156.0f, 0);
			this.toPos = new Vector3(125.0f, 236.0f, 0);
		}
		// In any other scene both positions stay at the zero vector, so the icon never moves.
		timer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// Lerp clamps t to 0..1, so in GamePlay at timer 0.5 the y is 210 + 0.5 × 60 = 240.
		this.transform.localPosition = Vector3.Lerp(fromPos, toPos, timer);
		if (timer >= 1) {
			Destroy(this.gameObject);
		}
	}
}
