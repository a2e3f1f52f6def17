/*
 * After just over one second of scaled time, sends BonusScoreEffect to EffectController at a fixed
 * point, then destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class MoveBonusScore : MonoBehaviour {
	
	private float timer;
	
	public virtual void Update () {
		// 移動開始
		timer += Time.deltaTime;
		
		// 移動終了
		if(timer > 1.0f){
			GameObject.Find("EffectController").SendMessage( "BonusScoreEffect" ,new Vector3(8,2,1.5f),SendMessageOptions.DontRequireReceiver );
			Destroy(gameObject);			// 破壊
		}
	}
	
	public virtual void Main () {}
}
