/// <summary>
/// Highlights one of five page indicator sprites: ChangePage colours the chosen page white and the
/// other four grey. Awake must run first, because it caches the sprites from the children
/// StagePage1 to StagePage5.
/// </summary>
[System.Serializable]
public class StageSelectPage: UnityEngine.MonoBehaviour
{
	private UnityEngine.Transform page1Gui;
	
	private UnityEngine.Transform page2Gui;
	
	private UnityEngine.Transform page3Gui;
	
	private UnityEngine.Transform page4Gui;
	
	private UnityEngine.Transform page5Gui;
	
	private UISprite page1Sprite;
	
	private UISprite page2Sprite;
	
	private UISprite page3Sprite;
	
	private UISprite page4Sprite;
	
	private UISprite page5Sprite;
	
	private System.Int32 pageNo;
	
	/// <summary>
	/// If a child is missing, Find returns null and the GetComponent call on it then throws.
	/// </summary>
	public virtual void Awake()
	{
		page1Gui = this.transform.Find("StagePage1");
		page2Gui = this.transform.Find("StagePage2");
		page3Gui = this.transform.Find("StagePage3");
		page4Gui = this.transform.Find("StagePage4");
		page5Gui = this.transform.Find("StagePage5");
		page1Sprite = ((UISprite)page1Gui.GetComponent("UISprite"));
		page2Sprite = ((UISprite)page2Gui.GetComponent("UISprite"));
		page3Sprite = ((UISprite)page3Gui.GetComponent("UISprite"));
		page4Sprite = ((UISprite)page4Gui.GetComponent("UISprite"));
		page5Sprite = ((UISprite)page5Gui.GetComponent("UISprite"));
	}
	
	/// <summary>
	/// Takes the page number as an object and compares it with the runtime's equality helper for
	/// boxed values. For example, ChangePage(2) turns StagePage2 white and pages 1, 3, 4 and 5
	/// grey. A value that matches none of 1 to 5 leaves every colour unchanged.
	/// </summary>
	public virtual void ChangePage(System.Object pageNo)
	{
		System.Object selectedPage = pageNo;
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(selectedPage, 1))
		{
			page1Sprite.color = UnityEngine.Color.white;
			page2Sprite.color = UnityEngine.Color.grey;
			page3Sprite.color = UnityEngine.Color.grey;
			page4Sprite.color = UnityEngine.Color.grey;
			page5Sprite.color = UnityEngine.Color.grey;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(selectedPage, 2))
		{
			page1Sprite.color = UnityEngine.Color.grey;
			page2Sprite.color = UnityEngine.Color.white;
			page3Sprite.color = UnityEngine.Color.grey;
			page4Sprite.color = UnityEngine.Color.grey;
			page5Sprite.color = UnityEngine.Color.grey;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(selectedPage, 3))
		{
			page1Sprite.color = UnityEngine.Color.grey;
			page2Sprite.color = UnityEngine.Color.grey;
			page3Sprite.color = UnityEngine.Color.white;
			page4Sprite.color = UnityEngine.Color.grey;
			page5Sprite.color = UnityEngine.Color.grey;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(selectedPage, 4))
		{
			page1Sprite.color = UnityEngine.Color.grey;
			page2Sprite.color = UnityEngine.Color.grey;
			page3Sprite.color = UnityEngine.Color.grey;
			page4Sprite.color = UnityEngine.Color.white;
			page5Sprite.color = UnityEngine.Color.grey;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(selectedPage, 5))
		{
			page1Sprite.color = UnityEngine.Color.grey;
			page2Sprite.color = UnityEngine.Color.grey;
			page3Sprite.color = UnityEngine.Color.grey;
			page4Sprite.color = UnityEngine.Color.grey;
			page5Sprite.color = UnityEngine.Color.white;
		}
	}
	
	public virtual void Main()
	{
	}
}
