/*
 * Removes the network error message after three seconds of real time, so it disappears even while
 * Time.timeScale is 0; the destroy happens on the frame after the timer passes 3.
 */
using UnityEngine;

[System.Serializable]
public class NetworkErrorMessage : MonoBehaviour {
	
	// Time.timeScale = 0対策のために必要な変数
	private float timer;
	private float realDeltaTime;
	private float lastRealTime;
	
	public virtual void Awake () {
		lastRealTime = 0;
		timer = 0;
	}

	public virtual void Update () {
		if(timer >= 3){
			Destroy(gameObject);			// 破壊
		}
		CalcRealDeltaTime();
		timer += realDeltaTime;
	}
	
	public virtual void CalcRealDeltaTime () {
		// 描画1回あたりの時間を計算
		if(lastRealTime == 0)lastRealTime = Time.realtimeSinceStartup;
		realDeltaTime = Time.realtimeSinceStartup - lastRealTime;
		lastRealTime = Time.realtimeSinceStartup;
	}

	public virtual void Main () {}
}
