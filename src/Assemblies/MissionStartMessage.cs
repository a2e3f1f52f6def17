/*
 * Animates the mission start message: it slides in from x 500 to 0 in about two thirds of a
 * second, scales from 0.7 to 1 over two seconds, holds for two more, and then checks each frame
 * for objects tagged Coin.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MissionStartMessage : MonoBehaviour {
	
	private float timer;
	private bool moveOn;
	private bool scaleUpOn;
	private bool coinCheckOn;
	private GameObject[] coinObject;

	public virtual void Awake(){
		timer = 0;
		scaleUpOn = false;
		coinCheckOn = false;
		moveOn = true;
	}

	public virtual void Update () {
		if(moveOn){
			timer += Time.deltaTime * 1.5f;
			transform.localPosition = Vector3.Lerp( new Vector3(500, 0, 0), new Vector3(0, 0, 0), timer );
			if(timer > 1){
				moveOn = false;
				timer = 0;
				scaleUpOn = true;
			}
		}
		if(scaleUpOn){
			timer += Time.deltaTime * 0.5f;
			transform.localScale = Vector3.Lerp( new Vector3(0.7f, 0.7f, 0.7f), new Vector3(1, 1, 1), timer );
			if(timer > 1){
				scaleUpOn = false;
				StartCoroutine(MoveEndProc());
			}
		}
		if(coinCheckOn){
			coinObject = GameObject.FindGameObjectsWithTag("Coin");
			if(coinObject.Length == 0){
				// coinCheckOn stays set, so PcMissionStart is sent on every frame while no Coin
				// remains.
				GameObject.Find("GameController").SendMessage("PcMissionStart" ,SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	public virtual IEnumerator MoveEndProc() {
		// 停止時間
        yield return new WaitForSeconds(2.0f);
        coinCheckOn = true;
	}
	
	public virtual void Main () {}
}
