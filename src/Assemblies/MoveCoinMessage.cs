/*
 * Flies a coin-count label from where a coin was taken to a fixed screen spot and hands the values
 * back to MessageController. SetCoinValue must come after Awake, since it writes to the label
 * found there; it shows the sum of both values and picks the target by screen type.
 */
using UnityEngine;

[System.Serializable]
public class MoveCoinMessage : MonoBehaviour {
	
	private Vector3 fromPos;
	private Vector3 toPos;
	private float timer;
	private bool moveOn;
	private int coinValue;
	private int buyCoinValue;
	private MessageController messageController;
	private UILabel moveCoinMessageLabel;
	
	public virtual void Awake () {
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof( MessageController )) ;
		moveCoinMessageLabel = (UILabel)transform.FindChild("Label").GetComponent( "UILabel" );
	}
	
	public virtual void Update () {
		
		if(moveOn){
			// 移動終了
			if(timer >= 1){
				moveOn = false;
				// Both values are passed back separately even though the label shows their sum; no
				// position is set on this last frame, so the label ends near toPos rather than
				// exactly on it.
				messageController.EndMoveCoinMessage(coinValue, buyCoinValue);
				Destroy(gameObject);			// 破壊
			}else{
				// コインゲット開始
				transform.localPosition = Vector3.Lerp( fromPos, toPos, timer );
			}
			timer += Time.deltaTime;
		}
	}
	
	public virtual void SetCoinValue(int setCoinValue, int setBuyCoinValue){
		coinValue = setCoinValue;
		buyCoinValue = setBuyCoinValue;
		// コインの値
		moveCoinMessageLabel.text = string.Empty + (coinValue + buyCoinValue);
		// コインを取った位置を返す
		fromPos = transform.localPosition;
		// 表示場所
		if(StaticVar.screenType == 1){
			// Nexus
			toPos = new Vector3(81, 258, 0);
		}else{
			// iPhone
			toPos = new Vector3(97, 258, 0);
		}
		timer = 0;
		moveOn = true;
	}

	public virtual void Main () {}
}
