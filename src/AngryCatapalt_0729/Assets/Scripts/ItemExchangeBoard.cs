/*
 * Fills in a shop popup that offers one item for coins, and passes the player's choice to the shop
 * container. Awake caches the board's child labels, so it must run before DispInitProc.
 * DispInitProc picks the item from the goods number and spawns its header image. It writes the
 * price and the text, then chooses a trial button, a trial label or nothing from the item's trial
 * state. It then shows YES/NO buttons or an out-of-coin notice from the total coins. Each text has
 * a Japanese label and an ENG label, and the one not in use is blanked.
 */
using UnityEngine;

public class ItemExchangeBoard : MonoBehaviour
{
	public GameObject exchangeButtonPrefab;
	public GameObject noExchangeButtonPrefab;
	public GameObject commonBomb5Prefab;
	public GameObject commonLaserSightPrefab;
	public GameObject trialButtonPrefab;
	public GameObject outOfCoinPrefab;
	
	private GameObject exchangeButton;
	private GameObject noExchangeButton;
	private GameObject headerImage;
	private GameObject trialButton;
	private GameObject outOfCoin;
	private UILabel descriptionLabel;
	private UILabel descriptionLabelENG;
	private UILabel trialLabel;
	private UILabel trialLabelENG;
	private UILabel coinLabel;
	private UILabel exchangeButtonLabel;
	private UILabel exchangeButtonLabelENG;
	private UILabel noExchangeButtonLabel;
	private UILabel noExchangeButtonLabelENG;
	private UILabel trialButtonLabel;
	private UILabel trialButtonLabelENG;
	private UILabel outOfCoinLabel;
	private UILabel outOfCoinLabelENG;
	private UILabel label1;
	private UILabel label2;
	private UILabel label1ENG;
	private UILabel label2ENG;
	/// <summary>
	/// Only 1 and 5 are handled by DispInitProc; any other value leaves the board with just the
	/// texts set in Awake.
	/// </summary>
	private int goodsNo = 0;
	
	public void Awake ()
	{
		// If a child with this name is missing, Find returns null and the GetComponent call
		// throws, so the board prefab must keep these child names.
		descriptionLabel = (UILabel)transform.Find ("DescriptionLabel").GetComponent ("UILabel");
		descriptionLabelENG = (UILabel)transform.Find ("DescriptionLabelENG").GetComponent ("UILabel");
		trialLabel = (UILabel)transform.Find ("TrialLabel").GetComponent ("UILabel");
		trialLabelENG = (UILabel)transform.Find ("TrialLabelENG").GetComponent ("UILabel");
		coinLabel = (UILabel)transform.Find ("CoinLabel").GetComponent ("UILabel");
		label1 = (UILabel)transform.Find ("Label1").GetComponent ("UILabel");
		label2 = (UILabel)transform.Find ("Label2").GetComponent ("UILabel");
		label1ENG = (UILabel)transform.Find ("Label1ENG").GetComponent ("UILabel");
		label2ENG = (UILabel)transform.Find ("Label2ENG").GetComponent ("UILabel");
		// For "ENG" the Japanese text from the prefab is cleared and the English twin is filled;
		// for any other language the prefab's Japanese text stays as it is.
		if(StaticVar.language == "ENG")
		{
			label1.text = string.Empty;
			label1ENG.text = "Always available once purchased.";
		}
	}
	
	public void DispInitProc(int setGoodsNo)
	{
		goodsNo = setGoodsNo;
		switch (goodsNo)
		{
		case 1:
			headerImage = Instantiate (commonBomb5Prefab) as GameObject;
			// Parenting first and then setting localScale and localPosition places the image
			// relative to the board at unit scale.
			headerImage.transform.parent = transform;
			headerImage.transform.localScale = new Vector3 (1, 1, 1);
			headerImage.transform.localPosition = new Vector3 (-117, 42, 0);
			// Both description labels are cleared before one is written, so only one language
			// shows.
			descriptionLabel.text = string.Empty;
			descriptionLabelENG.text = string.Empty;
			if(StaticVar.language == "JPN")	descriptionLabel.text = "大爆発で広範囲を\n破壊出来ます";
			else descriptionLabelENG.text = "Destroys everything in a wide range.";
			coinLabel.text = "x 200";
			if(StaticVar.language == "ENG")
			{
				label2.text = string.Empty;
				label2ENG.text = "Spend 200 coins?";
			}
			// A trialBomb5 of 0 offers the trial button, 1 or 2 shows the "Trialling" label, and
			// any other value blanks both trial labels.
			if(StaticVar.trialBomb5 == 0) DispTrialButton ();
			else if(StaticVar.trialBomb5 == 1 || StaticVar.trialBomb5 == 2) DispTrialLabel ();
			else
			{
				trialLabel.text = string.Empty;
				trialLabelENG.text = string.Empty;
			}
			// Price check: with 199 coins the out-of-coin notice appears, and with 200 or more the
			// YES/NO buttons appear, never both.
			if(StaticCoin.TotalCoin () >= 200) DispExchangeButton ();
			else DispOutOfCoinLabel ();
			break;
		case 5:
			headerImage = Instantiate (commonLaserSightPrefab) as GameObject;
			headerImage.transform.parent = transform;
			headerImage.transform.localScale = new Vector3 (1, 1, 1);
			headerImage.transform.localPosition = new Vector3 (-117, 42, 0);
			descriptionLabel.text = string.Empty;
			descriptionLabelENG.text = string.Empty;
			if(StaticVar.language == "JPN")	descriptionLabel.text = "レーザービームでロボを狙いやすくなります";
			else descriptionLabelENG.text = "A laser beam to hit robots more easily.";
			coinLabel.text = "x 150";
			if(StaticVar.language == "ENG")
			{
				label2.text = string.Empty;
				label2ENG.text = "Spend 150 coins?";
			}
			// The laser sight trial is offered only when trialLaserSight is 0 and expert mode is
			// off; unlike the bomb, only the value 1 shows the label.
			if(StaticVar.trialLaserSight == 0 && StaticVar.expertOn == false) DispTrialButton ();
			else if(StaticVar.trialLaserSight == 1) DispTrialLabel ();
			else
			{
				trialLabel.text = string.Empty;
				trialLabelENG.text = string.Empty;
			}
			if(StaticCoin.TotalCoin () >= 150) DispExchangeButton ();
			else DispOutOfCoinLabel ();
			break;
		}
	}
	
	public void DispTrialLabel()
	{
		trialLabel.text = string.Empty;
		trialLabelENG.text = string.Empty;
		if(StaticVar.language == "JPN")	trialLabel.text = "お試し使用中";
		else trialLabelENG.text = "Trialling";
	}
	
	public void DispOutOfCoinLabel()
	{
		// The notice sits at y -211, close to the y -220 row of the YES/NO buttons, which
		// DispInitProc never shows together with it.
		outOfCoin = Instantiate (outOfCoinPrefab) as GameObject;
		outOfCoin.transform.parent = transform;
		outOfCoin.transform.localScale = new Vector3 (1, 1, 1);
		outOfCoin.transform.localPosition = new Vector3 (0, -211, 0);
		outOfCoinLabel = (UILabel)outOfCoin.transform.Find ("Label").GetComponent ("UILabel");
		outOfCoinLabelENG = (UILabel)outOfCoin.transform.Find ("LabelENG").GetComponent ("UILabel");
		if(StaticVar.language == "ENG")
		{
			outOfCoinLabel.text = string.Empty;
			outOfCoinLabelENG.text = "Coin is not enough";
		}
	}
	
	public void DispExchangeButton()
	{
		exchangeButton = Instantiate (exchangeButtonPrefab) as GameObject;
		exchangeButton.transform.parent = transform;
		exchangeButton.transform.localScale = new Vector3 (1, 1, 1);
		// YES goes on the right at x 80 and NO on the left at x -80.
		exchangeButton.transform.localPosition = new Vector3 (80, -220, 0);
		exchangeButtonLabel = (UILabel)exchangeButton.transform.Find ("Label").GetComponent ("UILabel");
		exchangeButtonLabelENG = (UILabel)exchangeButton.transform.Find ("LabelENG").GetComponent ("UILabel");
		noExchangeButton = Instantiate (noExchangeButtonPrefab) as GameObject;
		noExchangeButton.transform.parent = transform;
		noExchangeButton.transform.localScale = new Vector3 (1, 1, 1);
		noExchangeButton.transform.localPosition = new Vector3 (-80, -220, 0);
		noExchangeButtonLabel = (UILabel)noExchangeButton.transform.Find ("Label").GetComponent ("UILabel");
		noExchangeButtonLabelENG = (UILabel)noExchangeButton.transform.Find ("LabelENG").GetComponent ("UILabel");
		if(StaticVar.language == "ENG")
		{
			exchangeButtonLabel.text = string.Empty;
			noExchangeButtonLabel.text = string.Empty;
			exchangeButtonLabelENG.text = "YES";
			noExchangeButtonLabelENG.text = "NO";
		}
	}
	
	public void DispTrialButton()
	{
		trialButton = Instantiate (trialButtonPrefab) as GameObject;
		trialButton.transform.parent = transform;
		trialButton.transform.localScale = new Vector3 (1, 1, 1);
		trialButton.transform.localPosition = new Vector3 (0, -35, 0);
		trialButtonLabel = (UILabel)trialButton.transform.Find ("Label").GetComponent ("UILabel");
		trialButtonLabelENG = (UILabel)trialButton.transform.Find ("LabelENG").GetComponent ("UILabel");
		if(StaticVar.language == "ENG")
		{
			trialButtonLabel.text = string.Empty;
			trialButtonLabelENG.text = "Try it out";
		}
	}
	
	public void OnTrialButton ()
	{
		// The trial button is destroyed so it cannot be pressed twice; the trial state itself is
		// not changed here but left to the shop container's handler.
		Destroy (trialButton);
		DispTrialLabel ();
		// Find looks for the spawned shop container by its clone name; if no such object exists it
		// returns null and the SendMessage call throws, because DontRequireReceiver only covers a
		// missing method.
		GameObject.Find ("ShopContainer(Clone)").SendMessage ("OnTrialButton", SendMessageOptions.DontRequireReceiver);
	}
	
	public void OnExchangeButton ()
	{
		GameObject.Find ("ShopContainer(Clone)").SendMessage ("OnItemExchangeYesButton", SendMessageOptions.DontRequireReceiver);
	}
	
	public void OnNoExchangeButton ()
	{
		GameObject.Find ("ShopContainer(Clone)").SendMessage ("OnItemExchangeNoButton", SendMessageOptions.DontRequireReceiver);
	}
	
	public void OnNoMark ()
	{
		// Forwards the close mark press to the shop container.
		GameObject.Find ("ShopContainer(Clone)").SendMessage ("OnItemExchangeNomarkButton", SendMessageOptions.DontRequireReceiver);
	}
}
