/*
 * Moves an item-value label to a fixed spot over about 0.83 seconds, then sends
 * EndMoveInfiniteEnergy with the value to MessageController and destroys itself. Timing uses real
 * time instead of Time.deltaTime, so the move still runs when Time.timeScale is 0.
 */
using UnityEngine;

[System.Serializable]
public class MoveInfiniteEnergy : MonoBehaviour {
	
	private Vector3 fromPos;
	private Vector3 toPos;
	private float timer;
	private bool moveOn;
	// 表示数値
	private int itemValue;
	// Time.timeScale = 0対策のために必要な変数
	private float realDeltaTime;
	private float lastRealTime;
	private UILabel itemLabel;

	public virtual void Awake () {
		itemLabel = (UILabel)transform.FindChild("Label").GetComponent( "UILabel" );
		moveOn = false;
	}
	
	public virtual void Update () {
		if(moveOn){
			// 移動終了
			if(timer >= 1){
				moveOn = false;
				GameObject.Find("MessageController").gameObject.SendMessage("EndMoveInfiniteEnergy", itemValue ,SendMessageOptions.DontRequireReceiver);
				Destroy(gameObject);			// 破壊
			}else{
				// コインゲット開始
				transform.localPosition = Vector3.Lerp( fromPos, toPos, timer );
			}
			CalcRealDeltaTime();
			timer += realDeltaTime * 1.2f;
		}
	}
	
	public virtual void CalcRealDeltaTime () {
		// 描画1回あたりの時間を計算
		if(lastRealTime == 0)lastRealTime = Time.realtimeSinceStartup;
		realDeltaTime = Time.realtimeSinceStartup - lastRealTime;
		lastRealTime = Time.realtimeSinceStartup;
	}
	
	
	public virtual void SetItemValue(int setItemValue){
		itemValue = setItemValue;
		itemLabel.text = string.Empty + itemValue;
		// アイテムを取った位置を返す
		fromPos = transform.localPosition;
		// 表示場所
		toPos = new Vector3(-13, -396, 0);
		// Cleared so the first frame measures no time rather than the gap since an earlier move.
		lastRealTime = 0;
		timer = 0;
		moveOn = true;
	}
		

	public virtual void Main () {}
}
