/*
 * A pop-up message that destroys itself after 3 seconds of real time. It measures time with
 * realtimeSinceStartup, so it still expires when the time scale is zero. OnSleepCoinMessage opens
 * the shop when payments are possible: it triggers the menu button, sets the shop status flags and
 * asks MessageController to show the shop with argument 2.
 */
using System;
using UnityEngine;

[Serializable]
public class Bomb8SleepCoinMessage : MonoBehaviour
{
    // Fields
    private float timer;
    private float realDeltaTime;
    private float lastRealTime;

    // Methods
    public virtual void Awake()
    {
        this.lastRealTime = 0;
        this.timer = 0;
    }

    public virtual void Update()
    {
        if (this.timer >= 3f)
        {
            Destroy(this.gameObject);
        }
        else
        {
            this.CalcRealDeltaTime();
            this.timer += this.realDeltaTime;
        }
    }

    public virtual void OnSleepCoinMessage()
    {
        if (StaticVar.canMakePayments)
        {
            GameObject.Find("MenuButtonWidget").SendMessage("OnMenuButton", SendMessageOptions.DontRequireReceiver);
            StaticVar.shopDirectOn = true;
            StaticVar.playStatus = "Shop";
            GameObject.Find("MessageController").gameObject.SendMessage("DispShop", 2, SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void CalcRealDeltaTime()
    {
        // Zero marks the first call, which gives a delta of 0 instead of the whole time since
        // startup.
        if (this.lastRealTime == 0)
        {
            this.lastRealTime = Time.realtimeSinceStartup;
        }
        this.realDeltaTime = Time.realtimeSinceStartup - this.lastRealTime;
        this.lastRealTime = Time.realtimeSinceStartup;
    }

    public virtual void Main()
    {
    }
}
