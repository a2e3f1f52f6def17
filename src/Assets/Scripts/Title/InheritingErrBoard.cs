/*
 * Error popup for the data transfer flow. Awake adds a yes button, SetErrType fills the title and
 * detail labels, and the yes button sets playStatus to "Setting" and destroys the popup.
 */
using UnityEngine;

[System.Serializable]
public class InheritingErrBoard : MonoBehaviour
{
	public GameObject yesButtonPrefab;
	
	private GameObject yesButton;
	private UILabel titleLabel;
	private UILabel detailLabel;
	
	public void Awake()
	{
		yesButton=(GameObject)Instantiate(yesButtonPrefab);
		yesButton.transform.parent=transform;
		yesButton.transform.localScale=new Vector3(1,1,1);
		yesButton.transform.localPosition=new Vector3(0,-242,0);
	}
	
	public void Update()
	{
	}
	
	public void OnYesButton()
	{
		StaticVar.playStatus="Setting";
		Destroy(gameObject);
	}
	
	public void SetErrType(string errType)
	{
		// Type "1" selects the no-network text; any other value, "2" included, selects the general
		// failure text.
		if(errType=="1")
		{
			titleLabel=(UILabel)transform.FindChild("TitleLabel").GetComponent("UILabel");
			detailLabel=(UILabel)transform.FindChild("DetailLabel").GetComponent("UILabel");
			titleLabel.text="ネットワークに接続されていません";
			detailLabel.text="データの引継ぎを行うには、ネットワークへの接続が必要です";
		}
		else
		{
			titleLabel=(UILabel)transform.FindChild("TitleLabel").GetComponent("UILabel");
			detailLabel=(UILabel)transform.FindChild("DetailLabel").GetComponent("UILabel");
			titleLabel.text="引継ぎデータが作成できませんでした";
			detailLabel.text="しばらく経ってから、もう一度お試しください";
		}
	}
}
