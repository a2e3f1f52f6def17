/*
 * Drives one bomb-selection button: Awake caches its widgets, blanks the energy background in
 * Mission mode, and picks the icon for bomb 3 or 7 from unlock flags. When pressed during "Play"
 * or "MPlay", it asks the object tagged BombMenu either to switch to this bomb or, if it is
 * already the current one, to open the menu. Outside Mission mode a switch first needs enough
 * energy; without it a short-lived popup appears instead. SetColor dims the icon using the same
 * energy check.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BombButton : MonoBehaviour
{
    /// <summary>
    /// Bomb this button selects, compared with StaticVar.bombType; only 3 and 7 get icon handling
    /// in Awake.
    /// </summary>
    public int bombNo;

    public GameObject energyEnoughPrefab;

    private GameObject panel;

    private GameObject energyEnough;

    private Vector3 energyEnoughPos;

    private UIWidget spriteImageWidget;

    private UISprite energyBG;

    private UISprite bombSprite;

    private int bombIdx;

    public virtual void Awake()
    {
        panel = GameObject.Find("Panel");
        spriteImageWidget = (UIWidget)transform.FindChild("Background").gameObject.GetComponent("UIWidget");
        if (StaticVar.modeType == "Mission")
        {
            energyBG = (UISprite)transform.FindChild("EnergyBG").gameObject.GetComponent("UISprite");
            energyBG.spriteName = string.Empty;
        }
        if (bombNo == 3)
        {
            bombSprite = (UISprite)transform.FindChild("Background").gameObject.GetComponent("UISprite");
            // unlockBombData is read from index zero, so bomb 3 uses entry 2 and bomb 7 entry 6;
            // the string "1" picks the v2 icon, any other value the powerup icon.
            if (StaticVar.unlockBombData[2] == "1")
            {
                bombSprite.spriteName = "bomb3_icon_v2";
            }
            else
            {
                bombSprite.spriteName = "bomb3_powerup_icon";
            }
        }
        if (bombNo == 7)
        {
            bombSprite = (UISprite)transform.FindChild("Background").gameObject.GetComponent("UISprite");
            if (StaticVar.unlockBombData[6] == "1")
            {
                bombSprite.spriteName = "bomb7_icon_v2";
            }
            else
            {
                bombSprite.spriteName = "bomb7_powerup_icon";
            }
        }
    }

    public virtual void OnBombMenuButton()
    {
        if (StaticVar.playStatus == "Play" || StaticVar.playStatus == "MPlay")
        {
            if (StaticVar.modeType == "Mission")
            {
                // Mission mode skips the energy check entirely and switches directly.
                if (bombNo != StaticVar.bombType)
                {
                    GameObject.FindWithTag("BombMenu").SendMessage("OnBombButton", bombNo, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    GameObject.FindWithTag("BombMenu").SendMessage("OpenBombMenu", bombNo, SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (bombNo != StaticVar.bombType)
            {
                if (CheckBombEnergy(bombNo))
                {
                    GameObject.FindWithTag("BombMenu").SendMessage("OnBombButton", bombNo, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    energyEnough = UnityEngine.Object.Instantiate(energyEnoughPrefab);
                    // Assigning parent keeps world scale, so local scale is reset to one
                    // afterwards.
                    energyEnough.transform.parent = panel.transform;
                    energyEnough.transform.localScale = new Vector3(1f, 1f, 1f);
                    // The popup sits 20 units right of and 65 above this button's local position.
                    energyEnoughPos = transform.localPosition;
                    energyEnoughPos.x = energyEnoughPos.x + 20f;
                    energyEnoughPos.y = energyEnoughPos.y + 65f;
                    energyEnough.transform.localPosition = energyEnoughPos;
                    // Each failed press creates its own popup, removed after one second; the field
                    // only keeps the latest one.
                    UnityEngine.Object.Destroy(energyEnough, 1f);
                }
            }
            else
            {
                GameObject.FindWithTag("BombMenu").SendMessage("OpenBombMenu", bombNo, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Starts true and fails only below a threshold: bomb 3 needs 2 energy, bombs 5 and 7 need 5,
    /// any other number passes. With energy 4, bomb 3 passes and bomb 5 fails.
    /// </summary>
    public virtual bool CheckBombEnergy(int checkBombNo)
    {
        bool result = default(bool);
        result = true;
        switch (checkBombNo)
        {
            case 3:
                if (StaticVar.energy < 2)
                {
                    result = false;
                }
                break;
            case 5:
                if (StaticVar.energy < 5)
                {
                    result = false;
                }
                break;
            case 7:
                if (StaticVar.energy < 5)
                {
                    result = false;
                }
                break;
        }
        return result;
    }

    public virtual void SetColor()
    {
        if (CheckBombEnergy(bombNo))
        {
            spriteImageWidget.color = Color.white;
        }
        else
        {
            // Dark grey marks a bomb the current energy cannot pay for.
            spriteImageWidget.color = new Color(0.3f, 0.3f, 0.3f);
        }
    }

    public virtual void Main()
    {
    }
}
