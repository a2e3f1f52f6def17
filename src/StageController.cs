/*
 * Runs the stage-select scene. On start it shows either a list of worlds or the stage page of one
 * world, chosen from a call type in StaticVar that the loading scene set. DispWorld and DispPage
 * each first destroy the current view through DeleteObjectProc, then build their own layout under
 * the Panel object and record which view is active in stageStatus. SetWorldLockMarkProc paints
 * lock and clear state from StaticVar.openWorld and StaticVar.clearWorld, and runs again when a
 * world purchase or restore closes the purchase container. Button handlers load the GamePlay scene
 * through coroutines that set StaticVar.callType first. Update spawns a random robot sprite at the
 * top of the panel every three seconds and starts it falling.
 */
using System;
using UnityEngine;

[System.Serializable]
public class StageController : MonoBehaviour
{
    /// <summary>
    /// Prefabs for the six world rows of the world list; the world 6 row is instantiated only when
    /// StaticVar.openWorld[6] is "1".
    /// </summary>
    public GameObject world1ObjectPrefab;
    public GameObject world2ObjectPrefab;
    public GameObject world3ObjectPrefab;
    public GameObject world4ObjectPrefab;
    public GameObject world5ObjectPrefab;
    public GameObject world6ObjectPrefab;
    /// <summary>
    /// Release marks placed on locked worlds 3 to 5: the first prefab is used when
    /// StaticVar.language is "JPN", the ENG prefab for every other language value.
    /// </summary>
    public GameObject worldReleaseMarkPrefab;
    public GameObject worldReleaseMarkENGPrefab;
    /// <summary>
    /// DispWorld instantiates the tutorial button; DispPage uses page0 for world 1, page1 for world
    /// 2 and page2 for every other world number.
    /// </summary>
    public GameObject tutorialButtonPrefab;
    public GameObject page0ObjectPrefab;
    public GameObject page1ObjectPrefab;
    public GameObject page2ObjectPrefab;
    /// <summary>
    /// DispPage builds the title and return button. DispOpenWorldContainer creates the purchase
    /// container when a locked world is selected.
    /// </summary>
    public GameObject worldTitlePrefab;
    public GameObject returnWorldButtonPrefab;
    public GameObject openWorldContainerPrefab;
    /// <summary>
    /// The eighteen robot prefabs SetRoboSprite picks from; the numbers 1 to 18 map to them in
    /// field order, so 5 and 6 select robo8 and robo9.
    /// </summary>
    public GameObject robo1SpritePrefab;
    public GameObject robo2SpritePrefab;
    public GameObject robo3SpritePrefab;
    public GameObject robo4SpritePrefab;
    public GameObject robo8SpritePrefab;
    public GameObject robo9SpritePrefab;
    public GameObject roboaSpritePrefab;
    public GameObject robobSpritePrefab;
    public GameObject robobtopSpritePrefab;
    public GameObject robobmiddleSpritePrefab;
    public GameObject robobbottomSpritePrefab;
    public GameObject robocSpritePrefab;
    public GameObject robodSpritePrefab;
    public GameObject roboeSpritePrefab;
    public GameObject robofSpritePrefab;
    public GameObject robogSpritePrefab;
    public GameObject robohSpritePrefab;
    public GameObject roboiSpritePrefab;
    /// <summary>
    /// Page extras: the mission button and its clear label are created for worlds 2 to 5, and the
    /// last boss button and its clear label for world 5.
    /// </summary>
    public GameObject missionBombButtonPrefab;
    public GameObject lastBossButtonPrefab;
    public GameObject missionClearLabelPrefab;
    /// <summary>
    /// Overlay parts shown when the world 6 page is opened while helpTipsDataTbl[2] is 0; see
    /// DispPage and the two OnHelpExpertYesButton handlers.
    /// </summary>
    public GameObject menuBGPrefab;
    public GameObject helpExpertGeneralBombPrefab;
    public GameObject helpExpertMessagePrefab;
    public GameObject helpExpertMessage2Prefab;
    /// <summary>
    /// Bomb sprites shown on a world page while the matching StaticVar.unlockBombData entry is "0".
    /// </summary>
    public GameObject bomb2SpritePrefab;
    public GameObject bomb3SpritePrefab;
    public GameObject bomb4SpritePrefab;
    public GameObject bomb6SpritePrefab;
    /// <summary>
    /// Message placed under the world 6 row; its text depends on the language and on whether world
    /// 6 is cleared.
    /// </summary>
    public GameObject noticeNextWorldMessagePrefab;

    /// <summary>
    /// Scene components found by name in Awake. They play music, save help progress and show the
    /// item banner.
    /// </summary>
    private BGMController bgmController;
    private MessageController messageController;

    /// <summary>
    /// Menu button widget. It is hidden while the purchase container or the expert help is open and
    /// shown again when those close.
    /// </summary>
    private GameObject menuButton;
    /// <summary>
    /// Live objects of the current view; DeleteObjectProc destroys whichever are non-null before
    /// either view is rebuilt.
    /// </summary>
    private GameObject world1Object;
    private GameObject world2Object;
    private GameObject world3Object;
    private GameObject world4Object;
    private GameObject world5Object;
    private GameObject world6Object;
    private GameObject noticeNextWorldMessage;
    private UILabel noticeNextWorldMessageLabel;
    private UILabel noticeNextWorldMessageLabelENG;
    private UILabel noticeNextWorldMessageLabelENG2;
    /// <summary>
    /// Release marks parented under world objects 3 to 5. Destroying a world object also destroys
    /// its child mark, after which the field compares equal to null and the next repaint creates a
    /// new mark.
    /// </summary>
    private GameObject worldReleaseMark3;
    private GameObject worldReleaseMark4;
    private GameObject worldReleaseMark5;
    private GameObject tutorialButton;
    /// <summary>
    /// Widgets cached from each world row's TitleLabel, LockMark and ClearLabel children, plus
    /// ReleaseLabel1, ReleaseLabel2 and ReleaseLabelENG for world 2; SetWorldLockMarkProc writes to
    /// them.
    /// </summary>
    private UIWidget labelWidget1;
    private UISprite lockMark1;
    private UILabel clearLabel1;
    private UIWidget labelWidget2;
    private UISprite lockMark2;
    private UILabel clearLabel2;
    private UILabel releaseLabel1;
    private UILabel releaseLabel2;
    private UILabel releaseLabelENG;
    private UIWidget labelWidget3;
    private UISprite lockMark3;
    private UILabel clearLabel3;
    private UIWidget labelWidget4;
    private UISprite lockMark4;
    private UILabel clearLabel4;
    private UIWidget labelWidget5;
    private UISprite lockMark5;
    private UILabel clearLabel5;
    private UIWidget labelWidget6;
    private UILabel clearLabel6;

    /// <summary>
    /// Stage page objects; DispPage creates at most one of the three per build, chosen by world
    /// number.
    /// </summary>
    private GameObject page0Object;
    private GameObject page1Object;
    private GameObject page2Object;
    private GameObject openWorldContainer;
    private GameObject bombSprite;
    private GameObject helpExpertMessage;
    private GameObject helpExpertMessage2;
    private GameObject helpExpertGeneralBomb;
    private GameObject menuBG;
    private GameObject worldTitle;
    private UILabel worldTitleLabel;
    private GameObject returnWorldButton;
    private GameObject missionBombButton;
    private UILabel missionBombButtonLabel;
    private GameObject lastBossButton;
    private GameObject missionClearLabel;
    private GameObject lastBossClearLabel;

    /// <summary>
    /// Parent for every object this class instantiates, so all localPosition values below are in
    /// Panel space.
    /// </summary>
    private GameObject panel;
    private GameObject coinWidget;

    Vector3 clickScreenPoint;
    Vector3 dragScreenPoint;
    float screenMoveX;
    float moveX;
    Vector3 panelPos;
    int stageNo;
    /// <summary>
    /// DispWorld sets 1 and DispPage sets 2. SetWorldLockMarkProc does nothing unless it is 1, and
    /// DispObjectProc rebuilds the world list only for 1; the initial 0 rebuilds the page.
    /// </summary>
    int stageStatus; // 1:ワールド、2:ステージ
    /// <summary>
    /// Seconds since the last robot spawn. Start sets it to 3, so the first spawn happens on the
    /// first Update with a positive frame time.
    /// </summary>
    float timer;
    /// <summary>
    /// Scratch values for one spawn in Update: zone roll, x position, scale step, scale and robot
    /// number.
    /// </summary>
    int randomPos;
    int randomx;
    float randoms;
    float randomScale;
    GameObject roboSprite;
    int randomRobo;
    bool decideOn;
    private UILabel helpExpertMessageLabel1;
    private UILabel helpExpertMessageLabel2;
    private UILabel helpExpertMessageLabel3;
    private UILabel helpExpertMessageLabelENG;
    private UILabel coinLabel;
    /// <summary>
    /// Index into StaticVar.missionStatusTbl, computed as worldNo - 1, so worlds 2 to 5 use entries
    /// 1 to 4.
    /// </summary>
    private int missionIdx;
    private string key;
    private int i;
    /// <summary>
    /// Aspect helpers on the main, effect and UI cameras; Awake gives all three the same aspect.
    /// </summary>
    private AspectCamera mainCameraAspect;
    private AspectCamera effectCameraAspect;
    private AspectCamera uiCameraAspect;

    private Vector2 aspect;
    private int sw;
    private int sh;
    /// <summary>
    /// Layout variant. With 1 the default positions apply; other values move the earth plane and
    /// coin widget and shift the header buttons left. Start copies it to StaticVar.screenType,
    /// which the layout code reads.
    /// </summary>
    private int screenType;
    private GameObject earthPlane;

    /// <summary>
    /// Caches scene objects by name and path and sets the camera aspect. Awake runs before any
    /// Start, so Start and the view builders can rely on these references.
    /// </summary>
    public virtual void Awake()
    {
        // GameObject.Find returns null when no active object has the name; panel is dereferenced
        // by every view builder, so the scene must contain it.
        panel = GameObject.Find("Panel");

        // If the named object is missing, Find returns null and the GetComponent call on it
        // throws, so each of these objects must exist when Awake runs.
        bgmController = (BGMController)GameObject.Find("BGMController").GetComponent(typeof(BGMController));
        messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));

        // Full hierarchy paths are used here, so renaming any parent under UI Root breaks these
        // two lookups.
        coinWidget = GameObject.Find("UI Root/Camera/Panel1/CoinWidget");
        coinLabel = (UILabel)GameObject.Find("UI Root/Camera/Panel1/CoinWidget/CoinLabel").GetComponent("UILabel");

        menuButton = GameObject.Find("MenuButtonWidget");

        earthPlane = GameObject.Find("EarthPlane");
        mainCameraAspect = (AspectCamera)GameObject.Find("Main Camera").GetComponent(typeof(AspectCamera));
        effectCameraAspect = (AspectCamera)GameObject.Find("EffectCamera").GetComponent(typeof(AspectCamera));
        uiCameraAspect = (AspectCamera)GameObject.Find("UI Root/Camera").GetComponent(typeof(AspectCamera));
        // The aspect is 9 wide by 16 tall. The same value goes to all three cameras so world,
        // effect and UI rendering line up.
        aspect = new Vector2(9f, 16f);
        screenType = 1;
        mainCameraAspect.aspect = aspect;
        effectCameraAspect.aspect = aspect;
        uiCameraAspect.aspect = aspect;

        // screenType is set to 1 just above, so with that value this block is skipped. It moves
        // the earth plane and coin widget only for another layout value.
        if (screenType != 1)
        {
            earthPlane.transform.localPosition = new Vector3(100, 0, -0.3f);
            coinWidget.transform.localPosition = new Vector3(80, 20, 0);
        }
    }

    /// <summary>
    /// Publishes the layout type and play status and swaps the banner. It then picks the music
    /// action and the first view from StaticVar.callType, which the scene that loaded this one set.
    /// </summary>
    public virtual void Start()
    {
        StaticVar.screenType = this.screenType;
        StaticVar.playStatus = "Play";

        // Any banner is removed first; an ad banner is then requested when chargesOn is 0, and the
        // item banner is shown otherwise. DontRequireReceiver keeps SendMessage from erroring when
        // nothing handles the message.
        GameObject.Find("ApplicationController").gameObject.SendMessage("DeleteNendAdBanner", SendMessageOptions.DontRequireReceiver);

        if (StaticVar.chargesOn == 0)
        {
            GameObject.Find("ApplicationController").gameObject.SendMessage("DispNendAdBanner", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            messageController.DispItemBanner();
        }

        // Title restarts the music and shows the world list. ChangeWorld shows the world list
        // without touching music. LastBoss clears three boss flags and restarts the music. Mission
        // and Play only call PlayStart, and any other value shows the page with no music call.
        if (StaticVar.callType == "Title")
        {
            bgmController.ChangeBgmGamePlay();
            bgmController.PlayStart();
            this.DispWorld();
        }
        else if (StaticVar.callType == "ChangeWorld")
        {
            this.DispWorld();
        }
        else if (StaticVar.callType == "LastBoss")
        {
            StaticVar.lastBossStageOn = false;
            StaticVar.lastBossAttackOn = false;
            StaticVar.lastBossOn = false;
            bgmController.StopBGM();
            bgmController.ChangeBgmGamePlay();
            bgmController.PlayStart();
            this.DispPage();
        }
        else if (StaticVar.callType == "Mission")
        {
            bgmController.PlayStart();
            this.DispPage();
        }
        else if (StaticVar.callType == "Play")
        {
            bgmController.PlayStart();
            this.DispPage();
        }
        else
        {
            this.DispPage();
        }

        // Starting at 3, the strict > 3 check in Update passes as soon as deltaTime adds anything,
        // so a robot appears on the first frame.
        this.timer = 3.0f;
        // Concatenating with string.Empty turns the numeric coin total into its text form.
        this.coinLabel.text = string.Empty + StaticCoin.TotalCoin();
    }

    /// <summary>
    /// Whenever timer exceeds 3 seconds, resets it and spawns one robot at a random x and y 310
    /// with a random scale, then sends StartFall with that scale.
    /// </summary>
    public virtual void Update()
    {
        this.timer += Time.deltaTime;

        if (this.timer > 3)
        {
            this.timer = 0.0f;

            // Integer Random.Range excludes the maximum, so the roll is 1 to 100. A roll of 1-35
            // picks the left band x -160 to -122, 36-70 the right band x 100 to 160, and 71-100
            // the middle band x -120 to 100.
            this.randomPos = UnityEngine.Random.Range(1, 101);

            if (this.randomPos <= 35)
            {
                this.randomx = UnityEngine.Random.Range(-160, -121);
            }
            else if (this.randomPos <= 70)
            {
                this.randomx = UnityEngine.Random.Range(100, 161);
            }
            else
            {
                this.randomx = UnityEngine.Random.Range(-120, 101);
            }

            // The integer overload gives 3 to 9, so the scale runs from 0.3 to 0.9; for example, 5
            // gives 0.5.
            randoms = UnityEngine.Random.Range(3, 10);
            randomScale = randoms * 0.1f;

            randomRobo = UnityEngine.Random.Range(1, 19); //1～18

            // SetRoboSprite stores the new instance in roboSprite, which the lines below then
            // parent, scale and place.
            SetRoboSprite(randomRobo);

            // Parented to the Panel, so the x bands and y 310 are Panel-local coordinates.
            roboSprite.transform.parent = panel.transform;
            roboSprite.transform.localScale = new Vector3(randomScale, randomScale, randomScale);
            roboSprite.transform.localPosition = new Vector3(this.randomx, 310, 0);
            // DontRequireReceiver lets a prefab without a StartFall handler be spawned without an
            // error.
            roboSprite.SendMessage("StartFall", randomScale, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Instantiates the prefab for roboNo and stores it in roboSprite without parenting or placing
    /// it. Numbers follow field order, so 5 gives robo8 and 7 gives roboa, and any value outside 1
    /// to 18 produces robo1.
    /// </summary>
    public virtual void SetRoboSprite(int roboNo)
    {
        if (roboNo == 1)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.robo1SpritePrefab);
        }
        else if (roboNo == 2)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.robo2SpritePrefab);
        }
        else if (roboNo == 3)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.robo3SpritePrefab);
        }
        else if (roboNo == 4)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.robo4SpritePrefab);
        }
        else if (roboNo == 5)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.robo8SpritePrefab);
        }
        else if (roboNo == 6)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.robo9SpritePrefab);
        }
        else if (roboNo == 7)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.roboaSpritePrefab);
        }
        else if (roboNo == 8)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.robobSpritePrefab);
        }
        else if (roboNo == 9)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.robobtopSpritePrefab);
        }
        else if (roboNo == 10)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.robobmiddleSpritePrefab);
        }
        else if (roboNo == 11)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.robobbottomSpritePrefab);
        }
        else if (roboNo == 12)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.robocSpritePrefab);
        }
        else if (roboNo == 13)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.robodSpritePrefab);
        }
        else if (roboNo == 14)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.roboeSpritePrefab);
        }
        else if (roboNo == 15)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.robofSpritePrefab);
        }
        else if (roboNo == 16)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.robogSpritePrefab);
        }
        else if (roboNo == 17)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.robohSpritePrefab);
        }
        else if (roboNo == 18)
        {
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.roboiSpritePrefab);
        }
        else
        {
            // Fallback for numbers outside 1 to 18, such as 0 or 19.
            this.roboSprite = (GameObject)UnityEngine.Object.Instantiate(this.robo1SpritePrefab);
        }
    }

    /// <summary>
    /// Records the chosen world and turns expert mode on only for world 6. It opens the page if
    /// StaticVar.openWorld marks the world "1" and offers the purchase container otherwise. worldNo
    /// indexes openWorld directly, so the array needs an entry at that index.
    /// </summary>
    public virtual void SelectWorld(int worldNo)
    {
        if (worldNo == 6)
        {
            StaticVar.expertOn = true;
        }
        else
        {
            StaticVar.expertOn = false;
        }

        StaticVar.worldNo = worldNo;

        if (StaticVar.openWorld[worldNo] == "1")
        {
            this.DispPage();
        }
        else
        {
            this.DispOpenWorldContainer();
        }
    }

    /// <summary>
    /// Shows the purchase container at most once; while one exists, further calls do nothing. It
    /// switches playStatus to BuyWorld and hides the menu button until DeleteWorldContainer
    /// reverses both.
    /// </summary>
    public virtual void DispOpenWorldContainer()
    {
        if (this.openWorldContainer == null)
        {
            StaticVar.playStatus = "BuyWorld";
            menuButton.SendMessage("HideMenuButton", SendMessageOptions.DontRequireReceiver);

            this.openWorldContainer = (GameObject)UnityEngine.Object.Instantiate(this.openWorldContainerPrefab);
            this.openWorldContainer.transform.parent = panel.transform;
            this.openWorldContainer.transform.localScale = new Vector3(1, 1, 1);
            this.openWorldContainer.transform.localPosition = new Vector3(0, -50, 0);
        }
    }

    /// <summary>
    /// Resets only a BuyWorld status to Play, so calling this while another status such as Help is
    /// active leaves that status alone.
    /// </summary>
    public virtual void DeleteWorldContainer()
    {
        if (StaticVar.playStatus == "BuyWorld")
        {
            StaticVar.playStatus = "Play";
        }

        // The menu button returns only if a container existed. Destroy takes effect at the end of
        // the frame, after which the field compares equal to null and a new container can be
        // created.
        if (this.openWorldContainer != null)
        {
            UnityEngine.Object.Destroy(this.openWorldContainer);
            menuButton.SendMessage("DispMenuButton", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Repaints lock and clear state from StaticVar, then closes the container. The repaint has no
    /// effect unless the world list is showing.
    /// </summary>
    public virtual void BuyWorldOKProc()
    {
        this.SetWorldLockMarkProc();
        this.DeleteWorldContainer();
    }

    /// <summary>
    /// Runs the same two steps as a successful purchase.
    /// </summary>
    public virtual void RestoreWorldOKProc()
    {
        this.SetWorldLockMarkProc();
        this.DeleteWorldContainer();
    }

    /// <summary>
    /// A failed purchase closes the container without repainting the lock marks.
    /// </summary>
    public virtual void BuyWorldNGProc()
    {
        this.DeleteWorldContainer();
    }

    public virtual void OnNoMarkWorldContainer()
    {
        this.DeleteWorldContainer();
    }

    /// <summary>
    /// Rebuilds the world list from scratch. It clears the current view, creates the tutorial
    /// button and world rows 1 to 5 under Panel, adds world 6 and its notice only when openWorld[6]
    /// is "1", then paints lock state. When world 6 is shown, every row sits higher.
    /// </summary>
    public virtual void DispWorld()
    {
        this.DeleteObjectProc();

        this.stageStatus = 1;

        this.tutorialButton = (GameObject)UnityEngine.Object.Instantiate(this.tutorialButtonPrefab);
        this.tutorialButton.transform.parent = panel.transform;
        this.tutorialButton.transform.localScale = new Vector3(1, 1, 1);

        // When world 6 is open, the button sits at y 237 and rows 1 to 5 at 170, 88, 6, -76 and
        // -158; otherwise the button is at y 207 and the rows at 140, 55, -30, -115 and -200. x is
        // -57 for screenType 1 and -97 otherwise.
        if (StaticVar.openWorld[6] == "1")
        {
            if (StaticVar.screenType == 1)
            {
                this.tutorialButton.transform.localPosition = new Vector3(-57, 237, 0);
            }
            else
            {
                this.tutorialButton.transform.localPosition = new Vector3(-97, 237, 0);
            }
        }
        else
        {
            if (StaticVar.screenType == 1)
            {
                this.tutorialButton.transform.localPosition = new Vector3(-57, 207, 0);
            }
            else
            {
                this.tutorialButton.transform.localPosition = new Vector3(-97, 207, 0);
            }
        }

        this.world1Object = (GameObject)UnityEngine.Object.Instantiate(this.world1ObjectPrefab);
        this.world1Object.transform.parent = panel.transform;
        this.world1Object.transform.localScale = new Vector3(1, 1, 1);

        if (StaticVar.openWorld[6] == "1")
        {
            this.world1Object.transform.localPosition = new Vector3(0, 170, 0);
        }
        else
        {
            this.world1Object.transform.localPosition = new Vector3(0, 140, 0);
        }

        // transform.Find returns null for a missing child, so these lookups throw if the prefab
        // lacks a TitleLabel, LockMark or ClearLabel child.
        this.labelWidget1 = (UIWidget)this.world1Object.transform.Find("TitleLabel").gameObject.GetComponent("UIWidget");
        this.lockMark1 = (UISprite)this.world1Object.transform.Find("LockMark").gameObject.GetComponent("UISprite");
        this.clearLabel1 = (UILabel)this.world1Object.transform.Find("ClearLabel").gameObject.GetComponent("UILabel");

        this.world2Object = (GameObject)UnityEngine.Object.Instantiate(this.world2ObjectPrefab);
        this.world2Object.transform.parent = panel.transform;
        this.world2Object.transform.localScale = new Vector3(1, 1, 1);

        if (StaticVar.openWorld[6] == "1")
        {
            this.world2Object.transform.localPosition = new Vector3(0, 88, 0);
        }
        else
        {
            this.world2Object.transform.localPosition = new Vector3(0, 55, 0);
        }

        this.labelWidget2 = (UIWidget)this.world2Object.transform.Find("TitleLabel").gameObject.GetComponent("UIWidget");
        this.lockMark2 = (UISprite)this.world2Object.transform.Find("LockMark").gameObject.GetComponent("UISprite");
        this.clearLabel2 = (UILabel)this.world2Object.transform.Find("ClearLabel").gameObject.GetComponent("UILabel");
        // Only the world 2 row carries release labels, which SetWorldLockMarkProc fills while
        // world 2 is locked.
        this.releaseLabel1 = (UILabel)this.world2Object.transform.Find("ReleaseLabel1").gameObject.GetComponent("UILabel");
        this.releaseLabel2 = (UILabel)this.world2Object.transform.Find("ReleaseLabel2").gameObject.GetComponent("UILabel");
        this.releaseLabelENG = (UILabel)this.world2Object.transform.Find("ReleaseLabelENG").gameObject.GetComponent("UILabel");

        this.world3Object = (GameObject)UnityEngine.Object.Instantiate(this.world3ObjectPrefab);
        this.world3Object.transform.parent = panel.transform;
        this.world3Object.transform.localScale = new Vector3(1, 1, 1);

        if (StaticVar.openWorld[6] == "1")
        {
            this.world3Object.transform.localPosition = new Vector3(0, 6, 0);
        }
        else
        {
            this.world3Object.transform.localPosition = new Vector3(0, -30, 0);
        }

        this.labelWidget3 = (UIWidget)this.world3Object.transform.Find("TitleLabel").gameObject.GetComponent("UIWidget");
        this.lockMark3 = (UISprite)this.world3Object.transform.Find("LockMark").gameObject.GetComponent("UISprite");
        this.clearLabel3 = (UILabel)this.world3Object.transform.Find("ClearLabel").gameObject.GetComponent("UILabel");

        this.world4Object = (GameObject)UnityEngine.Object.Instantiate(this.world4ObjectPrefab);
        this.world4Object.transform.parent = panel.transform;
        this.world4Object.transform.localScale = new Vector3(1, 1, 1);

        if (StaticVar.openWorld[6] == "1")
        {
            this.world4Object.transform.localPosition = new Vector3(0, -76, 0);
        }
        else
        {
            this.world4Object.transform.localPosition = new Vector3(0, -115, 0);
        }

        this.labelWidget4 = (UIWidget)this.world4Object.transform.Find("TitleLabel").gameObject.GetComponent("UIWidget");
        this.lockMark4 = (UISprite)this.world4Object.transform.Find("LockMark").gameObject.GetComponent("UISprite");
        this.clearLabel4 = (UILabel)this.world4Object.transform.Find("ClearLabel").gameObject.GetComponent("UILabel");

        this.world5Object = (GameObject)UnityEngine.Object.Instantiate(this.world5ObjectPrefab);
        this.world5Object.transform.parent = panel.transform;
        this.world5Object.transform.localScale = new Vector3(1, 1, 1);

        if (StaticVar.openWorld[6] == "1")
        {
            this.world5Object.transform.localPosition = new Vector3(0, -158, 0);
        }
        else
        {
            this.world5Object.transform.localPosition = new Vector3(0, -200, 0);
        }

        this.labelWidget5 = (UIWidget)this.world5Object.transform.Find("TitleLabel").gameObject.GetComponent("UIWidget");
        this.lockMark5 = (UISprite)this.world5Object.transform.Find("LockMark").gameObject.GetComponent("UISprite");
        this.clearLabel5 = (UILabel)this.world5Object.transform.Find("ClearLabel").gameObject.GetComponent("UILabel");

        // The world 6 row has no LockMark lookup; SetWorldLockMarkProc sets only its clear label.
        if (StaticVar.openWorld[6] == "1")
        {
            this.world6Object = (GameObject)UnityEngine.Object.Instantiate(this.world6ObjectPrefab);
            this.world6Object.transform.parent = panel.transform;
            this.world6Object.transform.localScale = new Vector3(1, 1, 1);
            this.world6Object.transform.localPosition = new Vector3(0, -240, 0);
            this.labelWidget6 = (UIWidget)this.world6Object.transform.Find("TitleLabel").gameObject.GetComponent("UIWidget");
            this.clearLabel6 = (UILabel)this.world6Object.transform.Find("ClearLabel").gameObject.GetComponent("UILabel");

            this.noticeNextWorldMessage = (GameObject)UnityEngine.Object.Instantiate(this.noticeNextWorldMessagePrefab);
            this.noticeNextWorldMessage.transform.parent = panel.transform;
            this.noticeNextWorldMessage.transform.localScale = new Vector3(1, 1, 1);
            this.noticeNextWorldMessage.transform.localPosition = new Vector3(46, -315, 0);
            this.noticeNextWorldMessageLabel = (UILabel)this.noticeNextWorldMessage.transform.Find("Label").gameObject.GetComponent("UILabel");
            this.noticeNextWorldMessageLabelENG = (UILabel)this.noticeNextWorldMessage.transform.Find("LabelENG").gameObject.GetComponent("UILabel");
            this.noticeNextWorldMessageLabelENG2 = (UILabel)this.noticeNextWorldMessage.transform.Find("LabelENG2").gameObject.GetComponent("UILabel");
            // All three notice labels are blanked first and then exactly one is filled, so only
            // one of them shows text.
            this.noticeNextWorldMessageLabel.text = string.Empty;
            this.noticeNextWorldMessageLabelENG.text = string.Empty;
            this.noticeNextWorldMessageLabelENG2.text = string.Empty;

            // JPN fills the first label. Any other language fills LabelENG2 when clearWorld[6] is
            // "1" and LabelENG otherwise.
            if (StaticVar.language == "JPN")
            {
                if (StaticVar.clearWorld[6] == "1")
                {
                    this.noticeNextWorldMessageLabel.text = "追加ステージを\n楽しみに待っていてくれ！";
                }
                else
                {
                    this.noticeNextWorldMessageLabel.text = "新しいステージの追加まで\nEXPERTを楽しんでくれ！";
                }
            }
            else
            {
                if (StaticVar.clearWorld[6] == "1")
                {
                    this.noticeNextWorldMessageLabelENG2.text = "Stay tuned for new stages!";
                }
                else
                {
                    this.noticeNextWorldMessageLabelENG.text = "Please check out EXPERT WORLD while you wait for new stages!";
                }
            }
        }

        // Must run after every row and its cached widgets exist, since it writes to them;
        // stageStatus is already 1 here, so it does its work.
        this.SetWorldLockMarkProc();
    }

    /// <summary>
    /// Paints each world row from StaticVar.openWorld and StaticVar.clearWorld, where "1" means
    /// open or cleared and anything else means not. It acts only while the world list is showing.
    /// It can run again on an existing list after a purchase, so release marks are created only
    /// when missing and destroyed once their world opens.
    /// </summary>
    public virtual void SetWorldLockMarkProc()
    {
        if (this.stageStatus == 1)
        {
            // World 1 has no null check, so this relies on DispWorld having created the row, which
            // stageStatus 1 implies.
            if (StaticVar.openWorld[1] == "1")
            {
                // An empty sprite name hides the lock. Open rows get white titles and locked rows
                // gray ones, and CLEAR! appears only on a world that is both open and cleared.
                this.lockMark1.spriteName = string.Empty;
                this.labelWidget1.color = Color.white;

                if (StaticVar.clearWorld[1] == "1")
                {
                    this.clearLabel1.text = "CLEAR!";
                }
                else
                {
                    this.clearLabel1.text = string.Empty;
                }
            }
            else
            {
                this.lockMark1.spriteName = "stageselect_lockmark";
                this.labelWidget1.color = Color.gray;
                this.clearLabel1.text = string.Empty;
            }

            // Rows 2 to 6 are null-checked; rows 2 to 5 exist after every DispWorld, while the
            // world 6 row may not.
            if (this.world2Object != null)
            {
                if (StaticVar.openWorld[2] == "1")
                {
                    this.lockMark2.spriteName = string.Empty;
                    this.labelWidget2.color = Color.white;
                    // All release labels are blanked in both branches. When world 2 is locked, JPN
                    // fills the two-line pair and other languages fill ReleaseLabelENG.
                    this.releaseLabel1.text = string.Empty;
                    this.releaseLabel2.text = string.Empty;
                    this.releaseLabelENG.text = string.Empty;

                    if (StaticVar.clearWorld[2] == "1")
                    {
                        this.clearLabel2.text = "CLEAR!";
                    }
                    else
                    {
                        this.clearLabel2.text = string.Empty;
                    }
                }
                else
                {
                    this.lockMark2.spriteName = "stageselect_lockmark";
                    this.labelWidget2.color = Color.gray;
                    this.clearLabel2.text = string.Empty;
                    this.releaseLabel1.text = string.Empty;
                    this.releaseLabel2.text = string.Empty;
                    this.releaseLabelENG.text = string.Empty;

                    if (StaticVar.language == "JPN")
                    {
                        this.releaseLabel1.text = "WORLD 01";
                        this.releaseLabel2.text = "クリアで解放";
                    }
                    else
                    {
                        this.releaseLabelENG.text = "If you complete WORLD 01 you can unlock WORLD 02";
                    }
                }
            }

            if (this.world3Object != null)
            {
                if (StaticVar.openWorld[3] == "1")
                {
                    this.lockMark3.spriteName = string.Empty;
                    this.labelWidget3.color = Color.white;

                    // When world 3 opens after an earlier locked paint, its release mark from that
                    // paint is removed here.
                    if (this.worldReleaseMark3 != null)
                    {
                        UnityEngine.Object.Destroy(this.worldReleaseMark3);
                    }

                    if (StaticVar.clearWorld[3] == "1")
                    {
                        this.clearLabel3.text = "CLEAR!";
                    }
                    else
                    {
                        this.clearLabel3.text = string.Empty;
                    }
                }
                else
                {
                    this.lockMark3.spriteName = "stageselect_lockmark";
                    this.labelWidget3.color = Color.gray;
                    this.clearLabel3.text = string.Empty;

                    // Created only when missing, so repainting a still-locked row does not stack
                    // marks; the mark becomes a child of the row at (-67, -16).
                    if (this.worldReleaseMark3 == null)
                    {
                        if (StaticVar.language == "JPN")
                        {
                            this.worldReleaseMark3 = (GameObject)UnityEngine.Object.Instantiate(this.worldReleaseMarkPrefab);
                        }
                        else
                        {
                            this.worldReleaseMark3 = (GameObject)UnityEngine.Object.Instantiate(this.worldReleaseMarkENGPrefab);
                        }

                        this.worldReleaseMark3.transform.parent = this.world3Object.transform;
                        this.worldReleaseMark3.transform.localScale = new Vector3(1, 1, 1);
                        this.worldReleaseMark3.transform.localPosition = new Vector3(-67, -16, 0);
                    }
                }
            }

            // Worlds 4 and 5 follow the world 3 pattern, each with its own openWorld and
            // clearWorld entry and release mark field.
            if (this.world4Object != null)
            {
                if (StaticVar.openWorld[4] == "1")
                {
                    this.lockMark4.spriteName = string.Empty;
                    this.labelWidget4.color = Color.white;

                    if (this.worldReleaseMark4 != null)
                    {
                        UnityEngine.Object.Destroy(this.worldReleaseMark4);
                    }

                    if (StaticVar.clearWorld[4] == "1")
                    {
                        this.clearLabel4.text = "CLEAR!";
                    }
                    else
                    {
                        this.clearLabel4.text = string.Empty;
                    }
                }
                else
                {
                    this.lockMark4.spriteName = "stageselect_lockmark";
                    this.labelWidget4.color = Color.gray;
                    this.clearLabel4.text = string.Empty;

                    if (this.worldReleaseMark4 == null)
                    {
                        if (StaticVar.language == "JPN")
                        {
                            this.worldReleaseMark4 = (GameObject)UnityEngine.Object.Instantiate(this.worldReleaseMarkPrefab);
                        }
                        else
                        {
                            this.worldReleaseMark4 = (GameObject)UnityEngine.Object.Instantiate(this.worldReleaseMarkENGPrefab);
                        }
                        this.worldReleaseMark4.transform.parent = this.world4Object.transform;
                        this.worldReleaseMark4.transform.localScale = new Vector3(1, 1, 1);
                        this.worldReleaseMark4.transform.localPosition = new Vector3(-67, -16, 0);
                    }
                }
            }

            if (this.world5Object != null)
            {
                if (StaticVar.openWorld[5] == "1")
                {
                    this.lockMark5.spriteName = string.Empty;
                    this.labelWidget5.color = Color.white;

                    if (this.worldReleaseMark5 != null)
                    {
                        UnityEngine.Object.Destroy(this.worldReleaseMark5);
                    }

                    if (StaticVar.clearWorld[5] == "1")
                    {
                        this.clearLabel5.text = "CLEAR!";
                    }
                    else
                    {
                        this.clearLabel5.text = string.Empty;
                    }
                }
                else
                {
                    this.lockMark5.spriteName = "stageselect_lockmark";
                    this.labelWidget5.color = Color.gray;
                    this.clearLabel5.text = string.Empty;

                    if (this.worldReleaseMark5 == null)
                    {
                        if (StaticVar.language == "JPN")
                        {
                            this.worldReleaseMark5 = (GameObject)UnityEngine.Object.Instantiate(this.worldReleaseMarkPrefab);
                        }
                        else
                        {
                            this.worldReleaseMark5 = (GameObject)UnityEngine.Object.Instantiate(this.worldReleaseMarkENGPrefab);
                        }
                        this.worldReleaseMark5.transform.parent = this.world5Object.transform;
                        this.worldReleaseMark5.transform.localScale = new Vector3(1, 1, 1);
                        this.worldReleaseMark5.transform.localPosition = new Vector3(-67, -16, 0);
                    }
                }
            }

            // The world 6 row exists only when world 6 is open, so only its clear label is set.
            if (this.world6Object != null)
            {
                if (StaticVar.clearWorld[6] == "1")
                {
                    this.clearLabel6.text = "CLEAR!";
                }
                else
                {
                    this.clearLabel6.text = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Destroys every world-list and stage-page object held in fields, skipping null ones, so
    /// either view builder starts from an empty Panel. Destroy is deferred to the end of the frame,
    /// so new objects and old ones coexist until then. The purchase container, help overlays and
    /// spawned robots are handled elsewhere.
    /// </summary>
    public virtual void DeleteObjectProc()
    {
        if (this.tutorialButton != null)
        {
            UnityEngine.Object.Destroy(this.tutorialButton);
        }

        if (this.world1Object != null)
        {
            UnityEngine.Object.Destroy(this.world1Object);
        }

        if (this.world2Object != null)
        {
            UnityEngine.Object.Destroy(this.world2Object);
        }

        if (this.world3Object != null)
        {
            UnityEngine.Object.Destroy(this.world3Object);
        }

        if (this.world4Object != null)
        {
            UnityEngine.Object.Destroy(this.world4Object);
        }

        if (this.world5Object != null)
        {
            UnityEngine.Object.Destroy(this.world5Object);
        }

        if (this.world6Object != null)
        {
            UnityEngine.Object.Destroy(this.world6Object);
        }

        if (this.noticeNextWorldMessage != null)
        {
            UnityEngine.Object.Destroy(this.noticeNextWorldMessage);
        }

        if (this.page0Object != null)
        {
            UnityEngine.Object.Destroy(this.page0Object);
        }

        if (this.page1Object != null)
        {
            UnityEngine.Object.Destroy(this.page1Object);
        }

        if (this.page2Object != null)
        {
            UnityEngine.Object.Destroy(this.page2Object);
        }

        if (this.bombSprite != null)
        {
            UnityEngine.Object.Destroy(this.bombSprite);
        }

        if (this.missionBombButton != null)
        {
            UnityEngine.Object.Destroy(this.missionBombButton);
        }

        if (this.lastBossButton != null)
        {
            UnityEngine.Object.Destroy(this.lastBossButton);
        }

        if (this.missionClearLabel != null)
        {
            UnityEngine.Object.Destroy(this.missionClearLabel);
        }

        if (this.lastBossClearLabel != null)
        {
            UnityEngine.Object.Destroy(this.lastBossClearLabel);
        }

        if (this.worldTitle != null)
        {
            UnityEngine.Object.Destroy(this.worldTitle);
        }

        if (this.returnWorldButton != null)
        {
            UnityEngine.Object.Destroy(this.returnWorldButton);
        }
    }

    /// <summary>
    /// Rebuilds whichever view stageStatus records. Any value other than 1, including the initial
    /// 0, rebuilds the stage page for StaticVar.worldNo.
    /// </summary>
    public virtual void DispObjectProc()
    {
        if (this.stageStatus == 1)
        {
            this.DispWorld();
        }
        else
        {
            this.DispPage();
        }
    }

    /// <summary>
    /// Builds the stage page for StaticVar.worldNo. It clears the current view, picks one of three
    /// page prefabs and adds a bomb sprite for worlds 2 to 5 while the matching bomb is locked. It
    /// then adds the title, return button, mission and last boss buttons according to progress, and
    /// the expert help for world 6.
    /// </summary>
    public virtual void DispPage()
    {
        this.DeleteObjectProc();

        this.stageStatus = 2;

        // World 1 uses page0 and world 2 uses page1; every other number, including 3 to 6, uses
        // page2, placed 16 units lower for world 6.
        if (StaticVar.worldNo == 1)
        {
            this.page0Object = (GameObject)UnityEngine.Object.Instantiate(this.page0ObjectPrefab);
            this.page0Object.transform.parent = panel.transform;
            this.page0Object.transform.localScale = new Vector3(1, 1, 1);
            this.page0Object.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (StaticVar.worldNo == 2)
        {
            this.page1Object = (GameObject)UnityEngine.Object.Instantiate(this.page1ObjectPrefab);
            this.page1Object.transform.parent = panel.transform;
            this.page1Object.transform.localScale = new Vector3(1, 1, 1);
            this.page1Object.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            this.page2Object = (GameObject)UnityEngine.Object.Instantiate(this.page2ObjectPrefab);
            this.page2Object.transform.parent = panel.transform;
            this.page2Object.transform.localScale = new Vector3(1, 1, 1);

            if (StaticVar.worldNo == 6)
            {
                this.page2Object.transform.localPosition = new Vector3(0, -16, 0);
            }
            else
            {
                this.page2Object.transform.localPosition = new Vector3(0, 0, 0);
            }
        }

        // Bomb checks per world: world 2 checks unlockBombData[3] and shows bomb4, world 3 checks
        // [1] and shows bomb2, world 4 checks [5] and shows bomb6, and world 5 checks [2] and
        // shows bomb3. A value of "0" places the sprite at x 170.
        if (StaticVar.worldNo == 2)
        {
            if (StaticVar.unlockBombData[3] == "0")
            {
                this.bombSprite = (GameObject)UnityEngine.Object.Instantiate(this.bomb4SpritePrefab);
                this.bombSprite.transform.parent = panel.transform;
                this.bombSprite.transform.localScale = new Vector3(1, 1, 1);
                this.bombSprite.transform.localPosition = new Vector3(170, 56, 0);
            }
        }
        else if (StaticVar.worldNo == 3)
        {
            if (StaticVar.unlockBombData[1] == "0")
            {
                this.bombSprite = (GameObject)UnityEngine.Object.Instantiate(this.bomb2SpritePrefab);
                this.bombSprite.transform.parent = panel.transform;
                this.bombSprite.transform.localScale = new Vector3(1, 1, 1);
                this.bombSprite.transform.localPosition = new Vector3(170, -32, 0);
            }
        }
        else if (StaticVar.worldNo == 4)
        {
            if (StaticVar.unlockBombData[5] == "0")
            {
                this.bombSprite = (GameObject)UnityEngine.Object.Instantiate(this.bomb6SpritePrefab);
                this.bombSprite.transform.parent = panel.transform;
                this.bombSprite.transform.localScale = new Vector3(1, 1, 1);
                this.bombSprite.transform.localPosition = new Vector3(170, 56, 0);
            }
        }

        // This is a separate if rather than part of the chain above; worldNo holds one value, so
        // at most one bomb sprite is created.
        if (StaticVar.worldNo == 5)
        {
            if (StaticVar.unlockBombData[2] == "0")
            {
                this.bombSprite = (GameObject)UnityEngine.Object.Instantiate(this.bomb3SpritePrefab);
                this.bombSprite.transform.parent = panel.transform;
                this.bombSprite.transform.localScale = new Vector3(1, 1, 1);
                this.bombSprite.transform.localPosition = new Vector3(170, 147, 0);
            }
        }

        this.worldTitle = (GameObject)UnityEngine.Object.Instantiate(this.worldTitlePrefab);
        this.worldTitle.transform.parent = panel.transform;
        this.worldTitle.transform.localScale = new Vector3(1, 1, 1);

        if (StaticVar.screenType == 1)
        {
            this.worldTitle.transform.localPosition = new Vector3(-44, 236, 0);
        }
        else
        {
            this.worldTitle.transform.localPosition = new Vector3(-74, 236, 0);
        }

        this.worldTitleLabel = (UILabel)this.worldTitle.transform.FindChild("Label").GetComponent("UILabel");

        if (StaticVar.worldNo == 6)
        {
            this.worldTitleLabel.text = "EXPERT";
        }
        else
        {
            // The leading zero is literal text, so worldNo 3 gives "WORLD 03".
            this.worldTitleLabel.text = "WORLD 0" + StaticVar.worldNo;
        }

        this.returnWorldButton = (GameObject)UnityEngine.Object.Instantiate(this.returnWorldButtonPrefab);
        this.returnWorldButton.transform.parent = panel.transform;
        this.returnWorldButton.transform.localScale = new Vector3(1, 1, 1);

        if (StaticVar.screenType == 1)
        {
            this.returnWorldButton.transform.localPosition = new Vector3(-158, 236, 0);
        }
        else
        {
            this.returnWorldButton.transform.localPosition = new Vector3(-188, 236, 0);
        }

        // With debugOn, the mission button for worlds 2 to 5 always appears; otherwise it appears
        // only when missionStatusTbl at worldNo - 1 is 1 or 2. In both cases, status 2 adds the
        // clear label just above it; for example, world 4 with status 2 shows button label "3"
        // plus the clear label.
        if (StaticVar.worldNo >= 2 && StaticVar.worldNo <= 5)
        {
            if (StaticVar.debugOn == true)
            {
                this.missionBombButton = (GameObject)UnityEngine.Object.Instantiate(this.missionBombButtonPrefab);
                this.missionBombButton.transform.parent = panel.transform;
                this.missionBombButton.transform.localScale = new Vector3(1, 1, 1);
                this.missionBombButton.transform.localPosition = new Vector3(-4, -310, 0);
                this.missionBombButtonLabel = (UILabel)this.missionBombButton.transform.FindChild("MissionNoLabel").GetComponent("UILabel");

                // Called only after missionBombButtonLabel is assigned, since it writes to that
                // label.
                this.SetMissionBombButtonNo();

                this.missionIdx = StaticVar.worldNo - 1;

                if (StaticVar.missionStatusTbl[this.missionIdx] == 2)
                {
                    this.missionClearLabel = (GameObject)UnityEngine.Object.Instantiate(this.missionClearLabelPrefab);
                    this.missionClearLabel.transform.parent = panel.transform;
                    this.missionClearLabel.transform.localScale = new Vector3(1, 1, 1);
                    this.missionClearLabel.transform.localPosition = new Vector3(-4, -300, 0);
                }
            }
            else
            {
                this.missionIdx = StaticVar.worldNo - 1;

                if (StaticVar.missionStatusTbl[this.missionIdx] == 1 || StaticVar.missionStatusTbl[this.missionIdx] == 2)
                {
                    this.missionBombButton = (GameObject)UnityEngine.Object.Instantiate(this.missionBombButtonPrefab);
                    this.missionBombButton.transform.parent = panel.transform;
                    this.missionBombButton.transform.localScale = new Vector3(1, 1, 1);
                    this.missionBombButton.transform.localPosition = new Vector3(-4, -310, 0);
                    this.missionBombButtonLabel = (UILabel)this.missionBombButton.transform.FindChild("MissionNoLabel").GetComponent("UILabel");

                    this.SetMissionBombButtonNo();

                    if (StaticVar.missionStatusTbl[this.missionIdx] == 2)
                    {
                        this.missionClearLabel = (GameObject)UnityEngine.Object.Instantiate(this.missionClearLabelPrefab);
                        this.missionClearLabel.transform.parent = panel.transform;
                        this.missionClearLabel.transform.localScale = new Vector3(1, 1, 1);
                        this.missionClearLabel.transform.localPosition = new Vector3(-4, -300, 0);
                    }
                }
            }
        }

        // With debugOn, the world 5 last boss button always appears; otherwise lastBossClear must
        // be nonzero. A value of 3 adds a clear label at x 100, built from the same prefab as the
        // mission clear label.
        if (StaticVar.worldNo == 5)
        {
            if (StaticVar.debugOn == true)
            {
                this.lastBossButton = (GameObject)UnityEngine.Object.Instantiate(this.lastBossButtonPrefab);
                this.lastBossButton.transform.parent = panel.transform;
                this.lastBossButton.transform.localScale = new Vector3(1, 1, 1);
                this.lastBossButton.transform.localPosition = new Vector3(100, -310, 0);

                if (StaticVar.lastBossClear == 3)
                {
                    this.lastBossClearLabel = (GameObject)UnityEngine.Object.Instantiate(this.missionClearLabelPrefab);
                    this.lastBossClearLabel.transform.parent = panel.transform;
                    this.lastBossClearLabel.transform.localScale = new Vector3(1, 1, 1);
                    this.lastBossClearLabel.transform.localPosition = new Vector3(100, -300, 0);
                }
            }
            else
            {
                if (StaticVar.lastBossClear != 0)
                {
                    this.lastBossButton = (GameObject)UnityEngine.Object.Instantiate(this.lastBossButtonPrefab);
                    this.lastBossButton.transform.parent = panel.transform;
                    this.lastBossButton.transform.localScale = new Vector3(1, 1, 1);
                    this.lastBossButton.transform.localPosition = new Vector3(100, -310, 0);

                    if (StaticVar.lastBossClear == 3)
                    {
                        this.lastBossClearLabel = (GameObject)UnityEngine.Object.Instantiate(this.missionClearLabelPrefab);
                        this.lastBossClearLabel.transform.parent = panel.transform;
                        this.lastBossClearLabel.transform.localScale = new Vector3(1, 1, 1);
                        this.lastBossClearLabel.transform.localPosition = new Vector3(100, -300, 0);
                    }
                }
            }
        }

        // The expert help appears while helpTipsDataTbl[2] is 0. It is set to 2 and saved before
        // the overlay is built, so later page builds skip it.
        if (StaticVar.worldNo == 6)
        {
            if (StaticVar.helpTipsDataTbl[2] == 0)
            {
                StaticVar.helpTipsDataTbl[2] = 2;
                messageController.HelpTipsDataSaveProc();
                // The Help status and the hidden menu button stay in place until
                // OnHelpExpertYesButton2 restores them.
                StaticVar.playStatus = "Help";
                menuButton.SendMessage("HideMenuButton", SendMessageOptions.DontRequireReceiver);

                this.menuBG = (GameObject)UnityEngine.Object.Instantiate(this.menuBGPrefab);
                this.menuBG.transform.parent = panel.transform;
                this.menuBG.transform.localPosition = new Vector3(0, -84, 0);
                this.menuBG.transform.localScale = new Vector3(1, 1, 1);

                this.helpExpertGeneralBomb = (GameObject)UnityEngine.Object.Instantiate(this.helpExpertGeneralBombPrefab);
                this.helpExpertGeneralBomb.transform.parent = panel.transform;
                this.helpExpertGeneralBomb.transform.localScale = new Vector3(1, 1, 1);
                this.helpExpertGeneralBomb.transform.localPosition = new Vector3(147, -122, 0);

                this.helpExpertMessage = (GameObject)UnityEngine.Object.Instantiate(this.helpExpertMessagePrefab);
                this.helpExpertMessage.transform.parent = panel.transform;
                this.helpExpertMessage.transform.localScale = new Vector3(1, 1, 1);
                this.helpExpertMessage.transform.localPosition = new Vector3(71, -105, 0);

                // For ENG the numbered labels are blanked and the English text goes into LabelENG;
                // other languages keep the prefab's own label text.
                if (StaticVar.language == "ENG")
                {
                    this.helpExpertMessageLabel1 = (UILabel)this.helpExpertMessage.transform.FindChild("Label1").GetComponent("UILabel");
                    this.helpExpertMessageLabel2 = (UILabel)this.helpExpertMessage.transform.FindChild("Label2").GetComponent("UILabel");
                    this.helpExpertMessageLabel3 = (UILabel)this.helpExpertMessage.transform.FindChild("Label3").GetComponent("UILabel");
                    this.helpExpertMessageLabelENG = (UILabel)this.helpExpertMessage.transform.FindChild("LabelENG").GetComponent("UILabel");
                    this.helpExpertMessageLabel1.text = string.Empty;
                    this.helpExpertMessageLabel2.text = string.Empty;
                    this.helpExpertMessageLabel3.text = string.Empty;
                    this.helpExpertMessageLabelENG.text = "The EXPERT STAGE that you are about to challenge prohibits the use of items, BAKUBOMU SAN, and Laser Sight. ";
                }
            }
        }
    }

    /// <summary>
    /// Adds the second help message at the same spot as the first and fills its English label for
    /// ENG the same way. The backdrop and Help status remain until OnHelpExpertYesButton2.
    /// </summary>
    public virtual void OnHelpExpertYesButton()
    {
        this.helpExpertMessage2 = (GameObject)UnityEngine.Object.Instantiate(this.helpExpertMessage2Prefab);
        this.helpExpertMessage2.transform.parent = panel.transform;
        this.helpExpertMessage2.transform.localScale = new Vector3(1, 1, 1);
        this.helpExpertMessage2.transform.localPosition = new Vector3(71, -105, 0);

        if (StaticVar.language == "ENG")
        {
            UILabel label1 = (UILabel)this.helpExpertMessage2.transform.FindChild("Label1").GetComponent("UILabel");
            UILabel label2 = (UILabel)this.helpExpertMessage2.transform.FindChild("Label2").GetComponent("UILabel");
            UILabel label3 = (UILabel)this.helpExpertMessage2.transform.FindChild("Label3").GetComponent("UILabel");
            UILabel label4 = (UILabel)this.helpExpertMessage2.transform.FindChild("Label4").GetComponent("UILabel");
            UILabel labelENG = (UILabel)this.helpExpertMessage2.transform.FindChild("LabelENG").GetComponent("UILabel");
            label1.text = string.Empty;
            label2.text = string.Empty;
            label3.text = string.Empty;
            label4.text = string.Empty;
            labelENG.text = "The number of bombs you can use will also be limited. It's a really hard stage!\nEnjoy!";
        }
    }

    /// <summary>
    /// Ends the help sequence: removes the backdrop and the general bomb image, shows the menu
    /// button again and sets playStatus back to Play.
    /// </summary>
    public virtual void OnHelpExpertYesButton2()
    {
        UnityEngine.Object.Destroy(this.menuBG);
        UnityEngine.Object.Destroy(this.helpExpertGeneralBomb);
        menuButton.SendMessage("DispMenuButton", SendMessageOptions.DontRequireReceiver);
        StaticVar.playStatus = "Play";
    }

    /// <summary>
    /// Writes the mission number as worldNo - 1, from "1" for world 2 to "4" for world 5; any other
    /// world leaves the label unchanged.
    /// </summary>
    public virtual void SetMissionBombButtonNo()
    {
        if (StaticVar.worldNo == 2)
        {
            this.missionBombButtonLabel.text = "1";
        }
        else if (StaticVar.worldNo == 3)
        {
            this.missionBombButtonLabel.text = "2";
        }
        else if (StaticVar.worldNo == 4)
        {
            this.missionBombButtonLabel.text = "3";
        }
        else if (StaticVar.worldNo == 5)
        {
            this.missionBombButtonLabel.text = "4";
        }
    }

    /// <summary>
    /// Switches to mission music and sets missionNo to worldNo - 1, the same number shown on the
    /// button label, before the coroutine loads GamePlay.
    /// </summary>
    public virtual void OnMissionBombButton()
    {
        bgmController.StopBGM();
        bgmController.ChangeBgmMission();
        StaticVar.missionNo = StaticVar.worldNo - 1;
        StartCoroutine(LoadMission());
    }

    /// <summary>
    /// When initLoadOn is true, fades the main camera out and waits half a second before loading;
    /// otherwise it loads at once. Both paths set callType to MPlay before Application.LoadLevel,
    /// so the value is in place when GamePlay loads.
    /// </summary>
    public virtual System.Collections.IEnumerator LoadMission()
    {
        if (StaticVar.initLoadOn == true)
        {
            Camera.main.SendMessage("FadeOut", SendMessageOptions.DontRequireReceiver);
            yield return new WaitForSeconds(0.5f);
            StaticVar.callType = "MPlay";
            Application.LoadLevel("GamePlay");
        }
        else
        {
            StaticVar.callType = "MPlay";
            Application.LoadLevel("GamePlay");
        }
    }

    /// <summary>
    /// Stops the current music, switches to the mission music, then loads GamePlay with callType
    /// GoLastBoss.
    /// </summary>
    public virtual void OnLastBossButton()
    {
        bgmController.StopBGM();
        bgmController.ChangeBgmMission();
        StartCoroutine(LoadGamePlay());
    }

    /// <summary>
    /// Follows the same fade-then-load pattern as LoadMission, with callType GoLastBoss.
    /// </summary>
    public virtual System.Collections.IEnumerator LoadGamePlay()
    {
        if (StaticVar.initLoadOn == true)
        {
            Camera.main.SendMessage("FadeOut", SendMessageOptions.DontRequireReceiver);
            yield return new WaitForSeconds(0.5f);
            StaticVar.callType = "GoLastBoss";
            Application.LoadLevel("GamePlay");
        }
        else
        {
            StaticVar.callType = "GoLastBoss";
            Application.LoadLevel("GamePlay");
        }
    }

    /// <summary>
    /// Starts the tutorial load; unlike the mission and last boss buttons, it leaves the music as
    /// it is.
    /// </summary>
    public virtual void SelectTutorial()
    {
        StartCoroutine(LoadTutorial());
    }

    /// <summary>
    /// Follows the same fade-then-load pattern as LoadMission, with callType TPlay.
    /// </summary>
    public virtual System.Collections.IEnumerator LoadTutorial()
    {
        if (StaticVar.initLoadOn == true)
        {
            Camera.main.SendMessage("FadeOut", SendMessageOptions.DontRequireReceiver);
            yield return new WaitForSeconds(0.5f);
            StaticVar.callType = "TPlay";
            Application.LoadLevel("GamePlay");
        }
        else
        {
            StaticVar.callType = "TPlay";
            Application.LoadLevel("GamePlay");
        }
    }
}
