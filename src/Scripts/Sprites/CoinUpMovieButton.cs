/*
 * Relays its button event to the parent's OnCoinUpMovieButton, ignoring parents that lack that
 * method.
 */
using UnityEngine;

[System.Serializable]
public class CoinUpMovieButton : MonoBehaviour
{
	private GameObject					parent = null;

	public virtual void OnCoinUpMovieButton()
	{
		parent = gameObject.transform.parent.gameObject;
		parent.SendMessage("OnCoinUpMovieButton", SendMessageOptions.DontRequireReceiver);
	}
	
}
