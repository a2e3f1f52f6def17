/*
 * Asks MessageController for a retry, but only while the clear or game-over screen is showing.
 */
using UnityEngine;

public class TryAgainButton : MonoBehaviour
{
	private GameObject[] coinObject;

	public virtual void TryAgain()
	{
		if (StaticVar.playStatus == "Clear" || StaticVar.playStatus == "Over")
		{//クリアorゲームオーバー表示中に
			coinObject = GameObject.FindGameObjectsWithTag("Coin");
			// Any object still tagged Coin blocks the retry.
			if (coinObject.Length == 0)
			{//コインを呑み込んでいる時は再トライできない
				GameObject.Find("MessageController").gameObject.SendMessage("OnTryAgainButton", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
