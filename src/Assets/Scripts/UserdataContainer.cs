/*
 * Runs the user information panel. Awake fills in the user key and name, adds coin counts for
 * Japanese, and relabels the title and button in English. ChangeNameOn opens the name board over a
 * translucent backdrop, moves playStatus from UserData to UDChangeName and disables the close
 * button. ChangeName or OnChangeNameNoMark, sent back by the board, removes both objects and
 * restores UserData. OnCloseButton returns to Setting and destroys the panel.
 */
using System;
using UnityEngine;

[Serializable]
public class UserdataContainer : MonoBehaviour
{
	public GameObject changeNameBoardPrefab;

	public GameObject translucentBGPrefab;

	public GameObject coinWidgetPrefab;

	private GameObject changeNameBoard;

	private GameObject translucentBG;

	private GameObject closeButton;

	private GameObject coinWidget;

	private UILabel userkeyLabel;

	private UILabel usernameLabel;

	private UILabel totalCoinLabel;

	private UILabel freeCoinLabel;

	private UILabel buyCoinLabel;

	private UILabel titleLabel;

	private UILabel titleLabelENG;

	private UILabel changeNameLabel;

	private UILabel changeNameLabelENG;

	private string userCode;

	private string userCode1;

	private string userCode2;

	private string userCode3;

	private string userCode4;

	private int userCodeLength;

	public UserdataContainer()
	{
	}

	public virtual void Awake()
	{
		// The coin widget exists only for JPN, so the coin labels stay null otherwise and are only
		// written under the same check further down.
		if (StaticVar.language == "JPN")
		{
			coinWidget = (GameObject)UnityEngine.Object.Instantiate(coinWidgetPrefab);
			coinWidget.transform.parent = base.transform;
			coinWidget.transform.localScale = new Vector3(1f, 1f, 1f);
			coinWidget.transform.localPosition = new Vector3(0f, 0f, 0f);
			totalCoinLabel = (UILabel)coinWidget.transform.FindChild("Total").GetComponent("UILabel");
			freeCoinLabel = (UILabel)coinWidget.transform.FindChild("Free").GetComponent("UILabel");
			buyCoinLabel = (UILabel)coinWidget.transform.FindChild("Buy").GetComponent("UILabel");
		}
		userkeyLabel = (UILabel)base.transform.Find("UserkeyLabel").GetComponent("UILabel");
		usernameLabel = (UILabel)base.transform.Find("UsernameLabel").GetComponent("UILabel");
		closeButton = base.transform.FindChild("CloseButton").gameObject;
		if (StaticVar.language == "ENG")
		{
			titleLabel = (UILabel)base.transform.Find("Title").GetComponent("UILabel");
			titleLabelENG = (UILabel)base.transform.Find("TitleENG").GetComponent("UILabel");
			changeNameLabel = (UILabel)base.transform.Find("ChangeNameButton/Label").GetComponent("UILabel");
			changeNameLabelENG = (UILabel)base.transform.Find("ChangeNameButton/LabelENG").GetComponent("UILabel");
			titleLabel.text = string.Empty;
			changeNameLabel.text = string.Empty;
			titleLabelENG.text = "User Information";
			changeNameLabelENG.text = "Change Name";
		}
		// The key is shown only when the status is 1 and the key is non-empty; otherwise the label
		// keeps its prefab text.
		if (StaticVar.userKeyStatus == 1 && StaticVar.userKey != string.Empty)
		{
			// Keys of nine or more characters are split into three groups of three plus the rest,
			// joined by dashes: ABCDEFGHIJK becomes ABC-DEF-GHI-JK. A key of exactly nine
			// characters ends with a dash followed by a single space.
			if (StaticVar.userKey.Length >= 9)
			{
				userCode1 = StaticVar.userKey.Substring(0, 3);
				userCode2 = StaticVar.userKey.Substring(3, 3);
				userCode3 = StaticVar.userKey.Substring(6, 3);
				userCodeLength = StaticVar.userKey.Length - 9;
				userCode4 = ((userCodeLength <= 0) ? " " : StaticVar.userKey.Substring(9, userCodeLength));
				userCode = string.Empty + userCode1 + "-" + userCode2 + "-" + userCode3 + "-" + userCode4;
			}
			else
			{
				userCode = string.Empty + StaticVar.userKey;
			}
			userkeyLabel.text = userCode;
		}
		usernameLabel.text = StaticVar.userName;
		if (StaticVar.language == "JPN")
		{
			// The total comes from StaticCoin, while the free and bought counts are read straight
			// from StaticVar.
			totalCoinLabel.text = string.Empty + StaticCoin.TotalCoin();
			freeCoinLabel.text = string.Empty + StaticVar.coinCount;
			buyCoinLabel.text = string.Empty + StaticVar.buyCoinCount;
		}
	}

	/// <summary>
	/// The board sends this after a name is saved, and the label is refreshed from the newly stored
	/// StaticVar.userName.
	/// </summary>
	public virtual void ChangeName()
	{
		usernameLabel.text = StaticVar.userName;
		DeleteChangeNameBoard();
		StaticVar.playStatus = "UserData";
		closeButton.GetComponent<Collider>().enabled = true;
	}

	public virtual void OnChangeNameNoMark()
	{
		DeleteChangeNameBoard();
		StaticVar.playStatus = "UserData";
		closeButton.GetComponent<Collider>().enabled = true;
	}

	/// <summary>
	/// The null checks allow this to be called when the board or backdrop is not open.
	/// </summary>
	public virtual void DeleteChangeNameBoard()
	{
		if (translucentBG != null)
		{
			UnityEngine.Object.Destroy(translucentBG);
		}
		if (changeNameBoard != null)
		{
			UnityEngine.Object.Destroy(changeNameBoard);
		}
	}

	public virtual void ChangeNameOn()
	{
		// Requiring UserData stops the board from reopening while it is up, because the status is
		// UDChangeName at that point.
		if (StaticVar.playStatus == "UserData")
		{
			StaticVar.playStatus = "UDChangeName";
			if (translucentBG == null)
			{
				translucentBG = (GameObject)UnityEngine.Object.Instantiate(translucentBGPrefab);
				translucentBG.transform.parent = base.transform;
				translucentBG.transform.localScale = new Vector3(1f, 1f, 1f);
				translucentBG.transform.localPosition = new Vector3(2f, -78f, 0f);
			}
			if (changeNameBoard == null)
			{
				changeNameBoard = (GameObject)UnityEngine.Object.Instantiate(changeNameBoardPrefab);
				changeNameBoard.transform.parent = base.transform;
				changeNameBoard.transform.localScale = new Vector3(1f, 1f, 1f);
				changeNameBoard.transform.localPosition = new Vector3(0f, 0f, 0f);
			}
			// The close button's collider is turned off so the panel cannot be closed underneath
			// the open board.
			closeButton.GetComponent<Collider>().enabled = false;
		}
	}

	public virtual void OnCloseButton()
	{
		if (StaticVar.playStatus == "UserData")
		{
			StaticVar.playStatus = "Setting";
			// Destroy takes effect at the end of the frame, so the message to MessageController
			// below is still sent.
			UnityEngine.Object.Destroy(gameObject);
			GameObject.Find("MessageController").gameObject.SendMessage("DispSetting", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Main()
	{
	}
}
