/*
 * Opens a scratch-card board once per instance after a stage ends. On a press with play status
 * Clear or Over, it saves that status in oldPlayStatus and sets playStatus to Scratch. It then
 * asks the MessageController object to show the scratch board without requiring a receiver, and
 * replaces the banner text with an item-acquired message in the current language.
 */
using UnityEngine;

public class GiftScratchButton: MonoBehaviour
{
	//------------------
	// ギフトスクラッチボタン
	//------------------

	private bool					pushOn;

	private UILabel					scratchLabel;
	private UILabel					scratchLabelENG;

	//------------------
	// 初期化
	//------------------
	
	public virtual void Awake () 
	{
		scratchLabel = (UILabel)transform.FindChild("Label").GetComponent ("UILabel");		
		scratchLabelENG = (UILabel)transform.FindChild("LabelENG").GetComponent ("UILabel");

		if(StaticVar.language == "ENG") 
		{
			scratchLabel.text = "";
			scratchLabelENG.text = "Scratch a ticket to win items";
		}
	}
	
	//------------------
	// 開始
	//------------------
	
	public virtual void Start () 
	{
		pushOn = false;
	}

	public virtual void Update()
	{
	}

	//------------------
	// ギフトスクラッチボタン
	//------------------
	
	public virtual void OnGiftScratchButton () 
	{
		// ゲーム中以外でプレイ可（Victoryも始めていたらプレイ不可なので）
		if(StaticVar.playStatus == "Clear" || StaticVar.playStatus == "Over")
		{
			if(!pushOn)
			{	
				pushOn = true;

				StaticVar.oldPlayStatus = StaticVar.playStatus;
				StaticVar.playStatus = "Scratch";
				GameObject.Find("MessageController").gameObject.SendMessage("DispScratchBoard", SendMessageOptions.DontRequireReceiver);
				
				// Both labels are blanked first, so afterward only the label for the current
				// language shows text.
				scratchLabel.text = "";
				scratchLabelENG.text = "";

				if(StaticVar.language == "JPN")
					scratchLabel.text = "アイテム獲得済み";
				else
					scratchLabelENG.text = "Item acquired";
			}
		}
	}
}
