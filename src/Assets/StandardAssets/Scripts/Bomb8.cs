/*
 * A character that offers an extra bomb for 50 coins: when the coin total is at least 50, a tap on
 * it asks the BombMenu object to stand by. Once FireExtraBomb is called, Update runs a chain of
 * one-shot phases guarded by flags: jumpWaitOn, then jumpOn, then fallOn, then countDownOn. These
 * phases share the single timer, and the chain ends in two blast spheres and self-destruction.
 * Below 50 coins Update switches it to a sleep pose and texture and repeats a Zzz effect every 10
 * seconds. The same coin check wakes it again once the total reaches 50.
 */
using System;
using UnityEngine;

[Serializable]
public class Bomb8 : MonoBehaviour
{
    // Fields
    public GameObject bombFirePrefab;
    public Texture normalTexture;
    public Texture sleepTexture;
    public GameObject bomb8ShoutPrefab;
    /// <summary>
    /// Shared by the jump wait, jump, fall and help phases; the first three each reset it to 0 when
    /// handing over to the next phase.
    /// </summary>
    private float timer;
    private float sleepTimer;
    /// <summary>
    /// Spawn point of the fire effect, fixed in Awake from the starting position; later movement
    /// does not update it.
    /// </summary>
    private Vector3 firePos;
    private GameObject bombFire;
    private GameObject bomb8Shout;
    private GameObject panel;
    private int touchCount;
    /// <summary>
    /// Set when a press lands on this collider and consumed on release, so a tap needs both a press
    /// here and a later release.
    /// </summary>
    private bool touchBomb8On;
    /// <summary>
    /// Blocks further taps while the bomb menu is pending; only DontFireExtraBomb clears it.
    /// </summary>
    private bool bomb8SelectOn;
    private bool jumpWaitOn;
    private bool jumpOn;
    private bool fallOn;
    private bool countDownOn;
    /// <summary>
    /// Toggled from outside through SetBomb8UseOn and SetBomb8UseOff; while false, taps are
    /// ignored.
    /// </summary>
    private bool bomb8UseOn;
    private GameObject bodyObject;
    private Transform rootObject;
    private bool helpOn;
    private bool helpJumpUpOn;
    private bool sleepOn;
    private Vector3 fromPos;
    private Vector3 toPos;
    private Ray ray;
    private RaycastHit hit;
    private Collider[] blastCollider;
    private int i;
    private PlayModeController playController;
    private EffectController effectController;
    private MessageController messageController;

    // Methods
    public virtual void Awake()
    {
        this.playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
        this.effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
        this.messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));
        // The fire effect is parented to this bone so it follows the armature's animation.
        this.rootObject = this.transform.Find("Armature/Root");
        this.bodyObject = this.transform.Find("Body").gameObject;
        this.panel = GameObject.Find("Panel");
        this.firePos.x = this.transform.position.x;
        this.firePos.y = this.transform.position.y;
        this.firePos.z = this.transform.position.z + 1.2f;
        this.helpOn = false;
        this.helpJumpUpOn = true;
        this.touchBomb8On = false;
        this.bomb8SelectOn = false;
        this.touchCount = 0;
        this.jumpWaitOn = false;
        this.jumpOn = false;
        this.countDownOn = false;
        this.bomb8UseOn = true;
        // Cleared at load; FireExtraBomb sets it so the sleep check in Update leaves a fired bomb
        // awake after its cost drops the total below 50.
        StaticVar.bomb8On = false;
    }

    public virtual void Start()
    {
        // Uses the same threshold as the 50-coin cost, so it only looks awake when it can be
        // afforded.
        if (StaticCoin.TotalCoin() >= 50)
        {
            this.sleepOn = false;
            this.transform.localRotation = Quaternion.Euler(270, 180, 0);
            this.bombFire = (GameObject)Instantiate(this.bombFirePrefab, this.firePos, Quaternion.Euler(0, 0, 0));
            this.bombFire.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            this.bombFire.transform.parent = this.rootObject.transform;
            this.bodyObject.GetComponent<Renderer>().material.SetTexture("_MainTex", this.normalTexture);
            this.gameObject.GetComponent<Animation>().CrossFade("idle");
        }
        else
        {
            this.sleepOn = true;
            this.sleepTimer = 0;
            this.transform.localRotation = Quaternion.Euler(-90, -90, 0);
            this.bodyObject.GetComponent<Renderer>().material.SetTexture("_MainTex", this.sleepTexture);
            this.gameObject.GetComponent<Animation>().CrossFade("sleep");
            this.effectController.ZzzEffect(new Vector3(11.2f, 1.5f, -16));
        }
    }

    public virtual void Update()
    {
        if (StaticVar.playStatus == "Play" || StaticVar.playStatus == "Bomb8")
        {
            // Taps count only while no selection is pending and use is enabled.
            if (!this.bomb8SelectOn && this.bomb8UseOn)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    // The ray reaches 20 units and must hit this object's own collider, not just
                    // any collider.
                    if (Physics.Raycast(this.ray, out this.hit, 20) && this.hit.collider == this.gameObject.GetComponent<Collider>())
                    {
                        this.touchBomb8On = true;
                    }
                }
                if (Input.GetMouseButtonUp(0) && this.touchBomb8On)
                {
                    this.touchBomb8On = false;
                    // Coins are checked again on release, since the total can change between press
                    // and release.
                    if (StaticCoin.TotalCoin() >= 50)
                    {
                        this.bomb8SelectOn = true;
                        GameObject.FindWithTag("BombMenu").SendMessage("ExtraBombStandby", SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        this.messageController.DispBomb8SleepCoinMessage();
                    }
                }
            }
            // The shout stays on screen for just over one second before the jump starts.
            if (this.jumpWaitOn)
            {
                this.timer += Time.deltaTime;
                if (this.timer > 1f)
                {
                    this.jumpWaitOn = false;
                    Destroy(this.bomb8Shout);
                    this.gameObject.GetComponent<Animation>().Play("jump");
                    this.timer = 0;
                    this.jumpOn = true;
                }
            }
            if (this.jumpOn)
            {
                // The start point is the current position each frame, so the motion eases out.
                // With timer 0.5, for example, the bomb covers half of the remaining distance in
                // that frame.
                this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(11.2f, 1.5f, 10), this.timer);
                this.timer += Time.deltaTime;
                if (this.timer > 1)
                {
                    this.gameObject.GetComponent<Animation>().CrossFade("fall");
                    this.jumpOn = false;
                    // The fall phase overwrites this scale and position on its first frame; it
                    // starts from its own fixed point, not from where the jump ended.
                    this.transform.localScale = new Vector3(10, 10, 10);
                    this.fallOn = true;
                    this.timer = 0;
                }
            }
            if (this.fallOn)
            {
                // Vector3.Lerp clamps t to 1, so the bomb ends at (36,5,-7) with scale 3. At timer
                // 0.5 it sits at z -21 with scale 9.
                this.transform.position = Vector3.Lerp(new Vector3(36, 5, -35), new Vector3(36, 5, -7), this.timer);
                this.transform.localScale = Vector3.Lerp(new Vector3(15, 15, 15), new Vector3(3, 3, 3), this.timer);
                this.timer += Time.deltaTime;
                if (this.timer > 1)
                {
                    this.fallOn = false;
                    this.countDownOn = true;
                    this.gameObject.GetComponent<Animation>().CrossFade("countdown");
                }
            }
            // The countdown ends when its animation stops playing, not on a timer.
            if (this.countDownOn && !this.gameObject.GetComponent<Animation>().IsPlaying("countdown"))
            {
                this.countDownOn = false;
                this.effectController.ExplosionBomb8();
                // Two spheres of radius 10, centred at x 6 and x 36, are checked. A collider
                // inside both receives ExtraBombDamage twice.
                this.blastCollider = Physics.OverlapSphere(new Vector3(6, 5, -7), 10);
                this.i = 0;
                while (this.i < this.blastCollider.Length)
                {
                    this.blastCollider[this.i].SendMessage("ExtraBombDamage", SendMessageOptions.DontRequireReceiver);
                    this.i++;
                }
                this.blastCollider = Physics.OverlapSphere(new Vector3(36, 5, -7), 10);
                this.i = 0;
                while (this.i < this.blastCollider.Length)
                {
                    this.blastCollider[this.i].SendMessage("ExtraBombDamage", SendMessageOptions.DontRequireReceiver);
                    this.i++;
                }
                // The play controller is notified before this object is destroyed, and the bomb
                // does not return.
                this.playController.Bomb8ShotOn();
                Destroy(this.gameObject);
            }
            // The Zzz effect repeats only while playStatus is Play or Bomb8, since this check sits
            // inside that branch.
            if (this.sleepOn)
            {
                this.sleepTimer += Time.deltaTime;
                if (this.sleepTimer > 10f)
                {
                    this.sleepTimer = 0;
                    this.effectController.ZzzEffect(new Vector3(11.2f, 1.5f, -16));
                }
            }
        }
        // Runs whatever playStatus is. The bomb moves up from fromPos to toPos over one second,
        // then back, snapping to each end to remove any overshoot.
        if (this.helpOn)
        {
            this.timer += Time.deltaTime;
            if (this.helpJumpUpOn)
            {
                this.transform.position = Vector3.Lerp(this.fromPos, this.toPos, this.timer);
                this.transform.localScale = Vector3.Lerp(new Vector3(1, 1, 1), new Vector3(1.2f, 1.2f, 1.2f), this.timer);
                if (this.timer > 1)
                {
                    this.transform.position = this.toPos;
                    this.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    this.timer = 0;
                    this.helpJumpUpOn = false;
                }
            }
            else
            {
                this.transform.position = Vector3.Lerp(this.toPos, this.fromPos, this.timer);
                this.transform.localScale = Vector3.Lerp(new Vector3(1.2f, 1.2f, 1.2f), new Vector3(1, 1, 1), this.timer);
                if (this.timer > 1)
                {
                    this.transform.position = this.fromPos;
                    this.transform.localScale = new Vector3(1, 1, 1);
                    this.timer = 0;
                    this.helpJumpUpOn = true;
                }
            }
        }
        // When at least 50 coins are held, a sleeping bomb wakes. Below 50 it goes to sleep unless
        // a fired bomb is mid-sequence.
        if (StaticCoin.TotalCoin() >= 50)
        {
            if (this.sleepOn)
            {
                this.sleepOn = false;
                this.transform.localRotation = Quaternion.Euler(270, 180, 0);
                this.bombFire = (GameObject)Instantiate(this.bombFirePrefab, this.firePos, Quaternion.Euler(0, 0, 0));
                this.bombFire.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                this.bombFire.transform.parent = this.rootObject.transform;
                this.bodyObject.GetComponent<Renderer>().material.SetTexture("_MainTex", this.normalTexture);
                this.gameObject.GetComponent<Animation>().CrossFade("idle");
            }
        }
        else if (!this.sleepOn && !StaticVar.bomb8On)
        {
            this.sleepTimer = 0;
            this.sleepOn = true;
            // bombFire is null if the bomb has never been awake.
            if (this.bombFire != null)
            {
                Destroy(this.bombFire);
            }
            this.transform.localRotation = Quaternion.Euler(-90, -90, 0);
            this.bodyObject.GetComponent<Renderer>().material.SetTexture("_MainTex", this.sleepTexture);
            this.gameObject.GetComponent<Animation>().CrossFade("sleep");
            this.effectController.ZzzEffect(new Vector3(11.2f, 1.5f, -16));
        }
    }

    public virtual void SetBomb8UseOn()
    {
        this.bomb8UseOn = true;
    }

    public virtual void SetBomb8UseOff()
    {
        this.bomb8UseOn = false;
    }

    /// <summary>
    /// The flag is set before the coins are subtracted, so the Update coin check won't put the bomb
    /// to sleep during its sequence.
    /// </summary>
    public virtual void FireExtraBomb()
    {
        StaticVar.bomb8On = true;
        StaticVar.achievBakubomCount++;
        // The achievement count is saved at once, then the achievement controller is asked to
        // check it.
        PlayerPrefs.SetInt("AchievBakubom", StaticVar.achievBakubomCount);
        PlayerPrefs.Save();
        GameObject.Find("AchievController").SendMessage("AchievCheckBakubom", SendMessageOptions.DontRequireReceiver);
        StaticCoin.SubtractCoin(50);
        this.playController.SendMessage("UpdateDispCoin", SendMessageOptions.DontRequireReceiver);
        this.bomb8Shout = (GameObject)Instantiate(this.bomb8ShoutPrefab);
        // The shout is parented under Panel and placed at a fixed local position within it.
        this.bomb8Shout.transform.parent = this.panel.transform;
        this.bomb8Shout.transform.localScale = new Vector3(1, 1, 1);
        this.bomb8Shout.transform.localPosition = new Vector3(75, -238, 0);
        this.timer = 0;
        this.jumpWaitOn = true;
    }

    /// <summary>
    /// Releases the pending selection so the bomb can be tapped again.
    /// </summary>
    public virtual void DontFireExtraBomb()
    {
        this.bomb8SelectOn = false;
    }

    public virtual void HelpBomb8()
    {
    }

    public virtual void HelpEndBomb8()
    {
    }

    public virtual void Main()
    {
    }
}
