/*
 * Shows a prompt when no item is held, offering to open the shop. Awake adds yes and no buttons as
 * children and, for English, swaps in English label text. Yes opens the menu and the shop and sets
 * the status to "Shop"; no restores the earlier status. Both handlers destroy the board.
 */
using System;
using UnityEngine;

[Serializable]
public class NoItemConfiBoard : MonoBehaviour
{
    public GameObject yesButtonPrefab;
    public GameObject noButtonPrefab;
    private GameObject yesButton;
    private GameObject noButton;
    
    private UILabel label1;
    private UILabel label2;
    private UILabel label1ENG;
    private UILabel label2ENG;
    
    public NoItemConfiBoard () {}
    
    public virtual void Awake()
    {
        yesButton = Instantiate(yesButtonPrefab) as GameObject;
        // Each button is parented before its local scale and position are set, so both sit
        // relative to the board: yes at x 67, no at x -70, both 61 below its center.
        yesButton.transform.parent = this.gameObject.transform;
        yesButton.transform.localScale = new Vector3(1, 1, 1);                        
        yesButton.transform.localPosition = new Vector3(67, -61, 0);                        
        noButton = Instantiate(noButtonPrefab) as GameObject;
        noButton.transform.parent = this.gameObject.transform;
        noButton.transform.localScale = new Vector3(1, 1, 1);                        
        noButton.transform.localPosition = new Vector3(-70, -61, 0);                        
    
        if (StaticVar.language == "ENG")
        {
            // Only the English case looks the labels up; otherwise they keep the scene's own text
            // and these fields stay null.
            label1 = (UILabel) transform.Find("Label1").GetComponent("UILabel");
            label2 = (UILabel) transform.Find("Label2").GetComponent("UILabel");
            label1ENG = (UILabel) transform.Find("Label1ENG").GetComponent("UILabel");
            label2ENG = (UILabel) transform.Find("Label2ENG").GetComponent("UILabel");

            label1.text = String.Empty;
            label2.text = String.Empty;
            label1ENG.text = "No items.";
            label2ENG.text = "Exchange the item?";
        }
    }
    public virtual void OnYesButton()
    {
        GameObject.Find("MenuButtonWidget").SendMessage("OnMenuButton", SendMessageOptions.DontRequireReceiver);
        // shopDirectOn and the "Shop" status are both set before DispShop is sent, with argument
        // 1, and the board then removes itself.
        StaticVar.shopDirectOn = true;
        StaticVar.playStatus = "Shop";
        GameObject.Find("MessageController").gameObject.SendMessage("DispShop", 1, SendMessageOptions.DontRequireReceiver);
        Destroy(this.gameObject);
    }
    public virtual void OnNoButton()
    {
        // Play returns to the status kept in StaticVar.oldPlayStatus rather than to a fixed value.
        StaticVar.playStatus = StaticVar.oldPlayStatus;
        Destroy(this.gameObject);
    }
    public virtual void Main()
    {
    }
}
