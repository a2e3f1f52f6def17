/// <summary>
/// AngelBoxExchangeBoard class
/// </summary>
using UnityEngine;
[System.Serializable]
public class AngelBoxExchangeBoard : MonoBehaviour
{
	private UILabel angelBoxLabel;
	private UILabel coinLabel;
	private int coinCount;

	public void Awake(){
		this.angelBoxLabel = (UILabel)this.transform.FindChild("AngelBoxLabel").GetComponent("UILabel");
		this.coinLabel = (UILabel)this.transform.FindChild("CoinLabel").GetComponent("UILabel");
	}
	// Use this for initialization
	public void Start () {
		this.angelBoxLabel.text = string.Empty + StaticVar.angelBoxCount;
		// Each angel box is worth 3 * 40 = 120 coins, so 5 boxes give 600.
		this.coinCount = StaticVar.angelBoxCount * 3 * 40;
		this.coinLabel.text = string.Empty + this.coinCount;

		// The reward is added and the box count is zeroed together, and both are written to
		// PlayerPrefs, so showing the board again finds zero boxes and pays nothing.
		StaticVar.coinCount += this.coinCount;
		PlayerPrefs.SetInt("Coin",StaticVar.coinCount);
		StaticVar.angelBoxCount = 0;
		PlayerPrefs.SetInt("AngelBox",StaticVar.angelBoxCount);
		PlayerPrefs.Save ();
	}
	
	// Update is called once per frame
	public void Update () {
	}
	public void OnCheckButton()
	{
		// TitleController is told before the board is destroyed, and a missing receiver raises no
		// error.
		GameObject.Find("TitleController").gameObject.SendMessage("OnCheckButton",SendMessageOptions.DontRequireReceiver);
		UnityEngine.Object.Destroy(this.gameObject);
	}
	public void Main(){
	}

}
