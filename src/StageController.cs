using System;
using UI = UnityEngine;

[System.Serializable]
public class StageController : UI.MonoBehaviour
{
    public UI.GameObject world1ObjectPrefab;
    public UI.GameObject world2ObjectPrefab;
    public UI.GameObject world3ObjectPrefab;
    public UI.GameObject world4ObjectPrefab;
    public UI.GameObject world5ObjectPrefab;
    public UI.GameObject world6ObjectPrefab;
    public UI.GameObject worldReleaseMarkPrefab;
    public UI.GameObject worldReleaseMarkENGPrefab;
    public UI.GameObject tutorialButtonPrefab;
    public UI.GameObject page0ObjectPrefab;
    public UI.GameObject page1ObjectPrefab;
    public UI.GameObject page2ObjectPrefab;
    public UI.GameObject worldTitlePrefab;
    public UI.GameObject returnWorldButtonPrefab;
    public UI.GameObject openWorldContainerPrefab;
    public UI.GameObject robo1SpritePrefab;
    public UI.GameObject robo2SpritePrefab;
    public UI.GameObject robo3SpritePrefab;
    public UI.GameObject robo4SpritePrefab;
    public UI.GameObject robo8SpritePrefab;
    public UI.GameObject robo9SpritePrefab;
    public UI.GameObject roboaSpritePrefab;
    public UI.GameObject robobSpritePrefab;
    public UI.GameObject robobtopSpritePrefab;
    public UI.GameObject robobmiddleSpritePrefab;
    public UI.GameObject robobbottomSpritePrefab;
    public UI.GameObject robocSpritePrefab;
    public UI.GameObject robodSpritePrefab;
    public UI.GameObject roboeSpritePrefab;
    public UI.GameObject robofSpritePrefab;
    public UI.GameObject robogSpritePrefab;
    public UI.GameObject robohSpritePrefab;
    public UI.GameObject roboiSpritePrefab;
    public UI.GameObject missionBombButtonPrefab;
    public UI.GameObject lastBossButtonPrefab;
    public UI.GameObject missionClearLabelPrefab;
    public UI.GameObject menuBGPrefab;
    public UI.GameObject helpExpertGeneralBombPrefab;
    public UI.GameObject helpExpertMessagePrefab;
    public UI.GameObject helpExpertMessage2Prefab;
    public UI.GameObject bomb2SpritePrefab;
    public UI.GameObject bomb3SpritePrefab;
    public UI.GameObject bomb4SpritePrefab;
    public UI.GameObject bomb6SpritePrefab;
    public UI.GameObject noticeNextWorldMessagePrefab;

    private BGMController bgmController;
    private MessageController messageController;

    private UI.GameObject menuButton;
    private UI.GameObject world1Object;
    private UI.GameObject world2Object;
    private UI.GameObject world3Object;
    private UI.GameObject world4Object;
    private UI.GameObject world5Object;
    private UI.GameObject world6Object;
    private UI.GameObject noticeNextWorldMessage;
    private UILabel noticeNextWorldMessageLabel;
    private UILabel noticeNextWorldMessageLabelENG;
    private UILabel noticeNextWorldMessageLabelENG2;
    private UI.GameObject worldReleaseMark3;
    private UI.GameObject worldReleaseMark4;
    private UI.GameObject worldReleaseMark5;
    private UI.GameObject tutorialButton;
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

    private UI.GameObject page0Object;
    private UI.GameObject page1Object;
    private UI.GameObject page2Object;
    private UI.GameObject openWorldContainer;
    private UI.GameObject bombSprite;
    private UI.GameObject helpExpertMessage;
    private UI.GameObject helpExpertMessage2;
    private UI.GameObject helpExpertGeneralBomb;
    private UI.GameObject menuBG;
    private UI.GameObject worldTitle;
    private UILabel worldTitleLabel;
    private UI.GameObject returnWorldButton;
    private UI.GameObject missionBombButton;
    private UILabel missionBombButtonLabel;
    private UI.GameObject lastBossButton;
    private UI.GameObject missionClearLabel;
    private UI.GameObject lastBossClearLabel;

    private UI.GameObject panel;
    private UI.GameObject coinWidget;

    UI.Vector3 clickScreenPoint;
    UI.Vector3 dragScreenPoint;
    float screenMoveX;
    float moveX;
    UI.Vector3 panelPos;
    int stageNo;
    int stageStatus; // 1:ワールド、2:ステージ
    float timer;
    int randomPos;
    int randomx;
    float randoms;
    float randomScale;
    UI.GameObject roboSprite;
    int randomRobo;
    bool decideOn;
    private UILabel helpExpertMessageLabel1;
    private UILabel helpExpertMessageLabel2;
    private UILabel helpExpertMessageLabel3;
    private UILabel helpExpertMessageLabelENG;
    private UILabel coinLabel;
    private int missionIdx;
    private string key;
    private int i;
    private AspectCamera mainCameraAspect;
    private AspectCamera effectCameraAspect;
    private AspectCamera uiCameraAspect;

    private UI.Vector2 aspect;
    private int sw;
    private int sh;
    private int screenType;
    private UI.GameObject earthPlane;

    public virtual void Awake()
    {
        panel = UI.GameObject.Find("Panel");

        bgmController = (BGMController)UI.GameObject.Find("BGMController").GetComponent(typeof(BGMController));
        messageController = (MessageController)UI.GameObject.Find("MessageController").GetComponent(typeof(MessageController));

        coinWidget = UI.GameObject.Find("UI Root/Camera/Panel1/CoinWidget");
        coinLabel = (UILabel)UI.GameObject.Find("UI Root/Camera/Panel1/CoinWidget/CoinLabel").GetComponent("UILabel");

        menuButton = UI.GameObject.Find("MenuButtonWidget");

        earthPlane = UI.GameObject.Find("EarthPlane");
        mainCameraAspect = (AspectCamera)UI.GameObject.Find("Main Camera").GetComponent(typeof(AspectCamera));
        effectCameraAspect = (AspectCamera)UI.GameObject.Find("EffectCamera").GetComponent(typeof(AspectCamera));
        uiCameraAspect = (AspectCamera)UI.GameObject.Find("UI Root/Camera").GetComponent(typeof(AspectCamera));
        aspect = new UI.Vector2(9f, 16f);
        screenType = 1;
        mainCameraAspect.aspect = aspect;
        effectCameraAspect.aspect = aspect;
        uiCameraAspect.aspect = aspect;

        if (screenType != 1)
        {
            earthPlane.transform.localPosition = new UI.Vector3(100, 0, -0.3f);
            coinWidget.transform.localPosition = new UI.Vector3(80, 20, 0);
        }
    }

    public virtual void Start()
    {
        StaticVar.screenType = this.screenType;
        StaticVar.playStatus = "Play";

        UI.GameObject.Find("ApplicationController").gameObject.SendMessage("DeleteNendAdBanner", UI.SendMessageOptions.DontRequireReceiver);

        if (StaticVar.chargesOn == 0)
        {
            UI.GameObject.Find("ApplicationController").gameObject.SendMessage("DispNendAdBanner", UI.SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            messageController.DispItemBanner();
        }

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

        this.timer = 3.0f;
        this.coinLabel.text = string.Empty + StaticCoin.TotalCoin();
    }

    public virtual void Update()
    {
        this.timer += UI.Time.deltaTime;

        if (this.timer > 3)
        {
            this.timer = 0.0f;

            this.randomPos = UI.Random.Range(1, 101);

            if (this.randomPos <= 35)
            {
                this.randomx = UI.Random.Range(-160, -121);
            }
            else if (this.randomPos <= 70)
            {
                this.randomx = UI.Random.Range(100, 161);
            }
            else
            {
                this.randomx = UI.Random.Range(-120, 101);
            }

            randoms = UI.Random.Range(3, 10);
            randomScale = randoms * 0.1f;

            randomRobo = UI.Random.Range(1, 19); //1～18

            SetRoboSprite(randomRobo);

            roboSprite.transform.parent = panel.transform;
            roboSprite.transform.localScale = new UI.Vector3(randomScale, randomScale, randomScale);
            roboSprite.transform.localPosition = new UI.Vector3(this.randomx, 310, 0);
            roboSprite.SendMessage("StartFall", randomScale, UI.SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void SetRoboSprite(int roboNo)
    {
        int key0 = roboNo;

        if (key0 == 1)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.robo1SpritePrefab);
        }
        else if (key0 == 2)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.robo2SpritePrefab);
        }
        else if (key0 == 3)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.robo3SpritePrefab);
        }
        else if (key0 == 4)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.robo4SpritePrefab);
        }
        else if (key0 == 5)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.robo8SpritePrefab);
        }
        else if (key0 == 6)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.robo9SpritePrefab);
        }
        else if (key0 == 7)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.roboaSpritePrefab);
        }
        else if (key0 == 8)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.robobSpritePrefab);
        }
        else if (key0 == 9)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.robobtopSpritePrefab);
        }
        else if (key0 == 10)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.robobmiddleSpritePrefab);
        }
        else if (key0 == 11)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.robobbottomSpritePrefab);
        }
        else if (key0 == 12)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.robocSpritePrefab);
        }
        else if (key0 == 13)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.robodSpritePrefab);
        }
        else if (key0 == 14)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.roboeSpritePrefab);
        }
        else if (key0 == 15)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.robofSpritePrefab);
        }
        else if (key0 == 16)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.robogSpritePrefab);
        }
        else if (key0 == 17)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.robohSpritePrefab);
        }
        else if (key0 == 18)
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.roboiSpritePrefab);
        }
        else
        {
            this.roboSprite = (UI.GameObject)UI.Object.Instantiate(this.robo1SpritePrefab);
        }
    }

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

    public virtual void DispOpenWorldContainer()
    {
        if (this.openWorldContainer == null)
        {
            StaticVar.playStatus = "BuyWorld";
            menuButton.SendMessage("HideMenuButton", UI.SendMessageOptions.DontRequireReceiver);

            this.openWorldContainer = (UI.GameObject)UI.Object.Instantiate(this.openWorldContainerPrefab);
            this.openWorldContainer.transform.parent = panel.transform;
            this.openWorldContainer.transform.localScale = new UI.Vector3(1, 1, 1);
            this.openWorldContainer.transform.localPosition = new UI.Vector3(0, -50, 0);
        }
    }

    public virtual void DeleteWorldContainer()
    {
        if (StaticVar.playStatus == "BuyWorld")
        {
            StaticVar.playStatus = "Play";
        }

        if (this.openWorldContainer != null)
        {
            UI.Object.Destroy(this.openWorldContainer);
            menuButton.SendMessage("DispMenuButton", UI.SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void BuyWorldOKProc()
    {
        this.SetWorldLockMarkProc();
        this.DeleteWorldContainer();
    }

    public virtual void RestoreWorldOKProc()
    {
        this.SetWorldLockMarkProc();
        this.DeleteWorldContainer();
    }

    public virtual void BuyWorldNGProc()
    {
        this.DeleteWorldContainer();
    }

    public virtual void OnNoMarkWorldContainer()
    {
        this.DeleteWorldContainer();
    }

    public virtual void DispWorld()
    {
        this.DeleteObjectProc();

        this.stageStatus = 1;

        this.tutorialButton = (UI.GameObject)UI.Object.Instantiate(this.tutorialButtonPrefab);
        this.tutorialButton.transform.parent = panel.transform;
        this.tutorialButton.transform.localScale = new UI.Vector3(1, 1, 1);

        if (StaticVar.openWorld[6] == "1")
        {
            if (StaticVar.screenType == 1)
            {
                this.tutorialButton.transform.localPosition = new UI.Vector3(-57, 237, 0);
            }
            else
            {
                this.tutorialButton.transform.localPosition = new UI.Vector3(-97, 237, 0);
            }
        }
        else
        {
            if (StaticVar.screenType == 1)
            {
                this.tutorialButton.transform.localPosition = new UI.Vector3(-57, 207, 0);
            }
            else
            {
                this.tutorialButton.transform.localPosition = new UI.Vector3(-97, 207, 0);
            }
        }

        this.world1Object = (UI.GameObject)UI.Object.Instantiate(this.world1ObjectPrefab);
        this.world1Object.transform.parent = panel.transform;
        this.world1Object.transform.localScale = new UI.Vector3(1, 1, 1);

        if (StaticVar.openWorld[6] == "1")
        {
            this.world1Object.transform.localPosition = new UI.Vector3(0, 170, 0);
        }
        else
        {
            this.world1Object.transform.localPosition = new UI.Vector3(0, 140, 0);
        }

        this.labelWidget1 = (UIWidget)this.world1Object.transform.Find("TitleLabel").gameObject.GetComponent("UIWidget");
        this.lockMark1 = (UISprite)this.world1Object.transform.Find("LockMark").gameObject.GetComponent("UISprite");
        this.clearLabel1 = (UILabel)this.world1Object.transform.Find("ClearLabel").gameObject.GetComponent("UILabel");

        this.world2Object = (UI.GameObject)UI.Object.Instantiate(this.world2ObjectPrefab);
        this.world2Object.transform.parent = panel.transform;
        this.world2Object.transform.localScale = new UI.Vector3(1, 1, 1);

        if (StaticVar.openWorld[6] == "1")
        {
            this.world2Object.transform.localPosition = new UI.Vector3(0, 88, 0);
        }
        else
        {
            this.world2Object.transform.localPosition = new UI.Vector3(0, 55, 0);
        }

        this.labelWidget2 = (UIWidget)this.world2Object.transform.Find("TitleLabel").gameObject.GetComponent("UIWidget");
        this.lockMark2 = (UISprite)this.world2Object.transform.Find("LockMark").gameObject.GetComponent("UISprite");
        this.clearLabel2 = (UILabel)this.world2Object.transform.Find("ClearLabel").gameObject.GetComponent("UILabel");
        this.releaseLabel1 = (UILabel)this.world2Object.transform.Find("ReleaseLabel1").gameObject.GetComponent("UILabel");
        this.releaseLabel2 = (UILabel)this.world2Object.transform.Find("ReleaseLabel2").gameObject.GetComponent("UILabel");
        this.releaseLabelENG = (UILabel)this.world2Object.transform.Find("ReleaseLabelENG").gameObject.GetComponent("UILabel");

        this.world3Object = (UI.GameObject)UI.Object.Instantiate(this.world3ObjectPrefab);
        this.world3Object.transform.parent = panel.transform;
        this.world3Object.transform.localScale = new UI.Vector3(1, 1, 1);

        if (StaticVar.openWorld[6] == "1")
        {
            this.world3Object.transform.localPosition = new UI.Vector3(0, 6, 0);
        }
        else
        {
            this.world3Object.transform.localPosition = new UI.Vector3(0, -30, 0);
        }

        this.labelWidget3 = (UIWidget)this.world3Object.transform.Find("TitleLabel").gameObject.GetComponent("UIWidget");
        this.lockMark3 = (UISprite)this.world3Object.transform.Find("LockMark").gameObject.GetComponent("UISprite");
        this.clearLabel3 = (UILabel)this.world3Object.transform.Find("ClearLabel").gameObject.GetComponent("UILabel");

        this.world4Object = (UI.GameObject)UI.Object.Instantiate(this.world4ObjectPrefab);
        this.world4Object.transform.parent = panel.transform;
        this.world4Object.transform.localScale = new UI.Vector3(1, 1, 1);

        if (StaticVar.openWorld[6] == "1")
        {
            this.world4Object.transform.localPosition = new UI.Vector3(0, -76, 0);
        }
        else
        {
            this.world4Object.transform.localPosition = new UI.Vector3(0, -115, 0);
        }

        this.labelWidget4 = (UIWidget)this.world4Object.transform.Find("TitleLabel").gameObject.GetComponent("UIWidget");
        this.lockMark4 = (UISprite)this.world4Object.transform.Find("LockMark").gameObject.GetComponent("UISprite");
        this.clearLabel4 = (UILabel)this.world4Object.transform.Find("ClearLabel").gameObject.GetComponent("UILabel");

        this.world5Object = (UI.GameObject)UI.Object.Instantiate(this.world5ObjectPrefab);
        this.world5Object.transform.parent = panel.transform;
        this.world5Object.transform.localScale = new UI.Vector3(1, 1, 1);

        if (StaticVar.openWorld[6] == "1")
        {
            this.world5Object.transform.localPosition = new UI.Vector3(0, -158, 0);
        }
        else
        {
            this.world5Object.transform.localPosition = new UI.Vector3(0, -200, 0);
        }

        this.labelWidget5 = (UIWidget)this.world5Object.transform.Find("TitleLabel").gameObject.GetComponent("UIWidget");
        this.lockMark5 = (UISprite)this.world5Object.transform.Find("LockMark").gameObject.GetComponent("UISprite");
        this.clearLabel5 = (UILabel)this.world5Object.transform.Find("ClearLabel").gameObject.GetComponent("UILabel");

        if (StaticVar.openWorld[6] == "1")
        {
            this.world6Object = (UI.GameObject)UI.Object.Instantiate(this.world6ObjectPrefab);
            this.world6Object.transform.parent = panel.transform;
            this.world6Object.transform.localScale = new UI.Vector3(1, 1, 1);
            this.world6Object.transform.localPosition = new UI.Vector3(0, -240, 0);
            this.labelWidget6 = (UIWidget)this.world6Object.transform.Find("TitleLabel").gameObject.GetComponent("UIWidget");
            this.clearLabel6 = (UILabel)this.world6Object.transform.Find("ClearLabel").gameObject.GetComponent("UILabel");

            this.noticeNextWorldMessage = (UI.GameObject)UI.Object.Instantiate(this.noticeNextWorldMessagePrefab);
            this.noticeNextWorldMessage.transform.parent = panel.transform;
            this.noticeNextWorldMessage.transform.localScale = new UI.Vector3(1, 1, 1);
            this.noticeNextWorldMessage.transform.localPosition = new UI.Vector3(46, -315, 0);
            this.noticeNextWorldMessageLabel = (UILabel)this.noticeNextWorldMessage.transform.Find("Label").gameObject.GetComponent("UILabel");
            this.noticeNextWorldMessageLabelENG = (UILabel)this.noticeNextWorldMessage.transform.Find("LabelENG").gameObject.GetComponent("UILabel");
            this.noticeNextWorldMessageLabelENG2 = (UILabel)this.noticeNextWorldMessage.transform.Find("LabelENG2").gameObject.GetComponent("UILabel");
            this.noticeNextWorldMessageLabel.text = string.Empty;
            this.noticeNextWorldMessageLabelENG.text = string.Empty;
            this.noticeNextWorldMessageLabelENG2.text = string.Empty;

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

        this.SetWorldLockMarkProc();
    }

    public virtual void SetWorldLockMarkProc()
    {
        if (this.stageStatus == 1)
        {
            if (StaticVar.openWorld[1] == "1")
            {
                this.lockMark1.spriteName = string.Empty;
                this.labelWidget1.color = UI.Color.white;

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
                this.labelWidget1.color = UI.Color.gray;
                this.clearLabel1.text = string.Empty;
            }

            if (this.world2Object != null)
            {
                if (StaticVar.openWorld[2] == "1")
                {
                    this.lockMark2.spriteName = string.Empty;
                    this.labelWidget2.color = UI.Color.white;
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
                    this.labelWidget2.color = UI.Color.gray;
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
                    this.labelWidget3.color = UI.Color.white;

                    if (this.worldReleaseMark3 != null)
                    {
                        UI.Object.Destroy(this.worldReleaseMark3);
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
                    this.labelWidget3.color = UI.Color.gray;
                    this.clearLabel3.text = string.Empty;

                    if (this.worldReleaseMark3 == null)
                    {
                        if (StaticVar.language == "JPN")
                        {
                            this.worldReleaseMark3 = (UI.GameObject)UI.Object.Instantiate(this.worldReleaseMarkPrefab);
                        }
                        else
                        {
                            this.worldReleaseMark3 = (UI.GameObject)UI.Object.Instantiate(this.worldReleaseMarkENGPrefab);
                        }

                        this.worldReleaseMark3.transform.parent = this.world3Object.transform;
                        this.worldReleaseMark3.transform.localScale = new UI.Vector3(1, 1, 1);
                        this.worldReleaseMark3.transform.localPosition = new UI.Vector3(-67, -16, 0);
                    }
                }
            }

            if (this.world4Object != null)
            {
                if (StaticVar.openWorld[4] == "1")
                {
                    this.lockMark4.spriteName = string.Empty;
                    this.labelWidget4.color = UI.Color.white;

                    if (this.worldReleaseMark4 != null)
                    {
                        UI.Object.Destroy(this.worldReleaseMark4);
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
                    this.labelWidget4.color = UI.Color.gray;
                    this.clearLabel4.text = string.Empty;

                    if (this.worldReleaseMark4 == null)
                    {
                        if (StaticVar.language == "JPN")
                        {
                            this.worldReleaseMark4 = (UI.GameObject)UI.Object.Instantiate(this.worldReleaseMarkPrefab);
                        }
                        else
                        {
                            this.worldReleaseMark4 = (UI.GameObject)UI.Object.Instantiate(this.worldReleaseMarkENGPrefab);
                        }
                        this.worldReleaseMark4.transform.parent = this.world4Object.transform;
                        this.worldReleaseMark4.transform.localScale = new UI.Vector3(1, 1, 1);
                        this.worldReleaseMark4.transform.localPosition = new UI.Vector3(-67, -16, 0);
                    }
                }
            }

            if (this.world5Object != null)
            {
                if (StaticVar.openWorld[5] == "1")
                {
                    this.lockMark5.spriteName = string.Empty;
                    this.labelWidget5.color = UI.Color.white;

                    if (this.worldReleaseMark5 != null)
                    {
                        UI.Object.Destroy(this.worldReleaseMark5);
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
                    this.labelWidget5.color = UI.Color.gray;
                    this.clearLabel5.text = string.Empty;

                    if (this.worldReleaseMark5 == null)
                    {
                        if (StaticVar.language == "JPN")
                        {
                            this.worldReleaseMark5 = (UI.GameObject)UI.Object.Instantiate(this.worldReleaseMarkPrefab);
                        }
                        else
                        {
                            this.worldReleaseMark5 = (UI.GameObject)UI.Object.Instantiate(this.worldReleaseMarkENGPrefab);
                        }
                        this.worldReleaseMark5.transform.parent = this.world5Object.transform;
                        this.worldReleaseMark5.transform.localScale = new UI.Vector3(1, 1, 1);
                        this.worldReleaseMark5.transform.localPosition = new UI.Vector3(-67, -16, 0);
                    }
                }
            }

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

    public virtual void DeleteObjectProc()
    {
        if (this.tutorialButton != null)
        {
            UI.Object.Destroy(this.tutorialButton);
        }

        if (this.world1Object != null)
        {
            UI.Object.Destroy(this.world1Object);
        }

        if (this.world2Object != null)
        {
            UI.Object.Destroy(this.world2Object);
        }

        if (this.world3Object != null)
        {
            UI.Object.Destroy(this.world3Object);
        }

        if (this.world4Object != null)
        {
            UI.Object.Destroy(this.world4Object);
        }

        if (this.world5Object != null)
        {
            UI.Object.Destroy(this.world5Object);
        }

        if (this.world6Object != null)
        {
            UI.Object.Destroy(this.world6Object);
        }

        if (this.noticeNextWorldMessage != null)
        {
            UI.Object.Destroy(this.noticeNextWorldMessage);
        }

        if (this.page0Object != null)
        {
            UI.Object.Destroy(this.page0Object);
        }

        if (this.page1Object != null)
        {
            UI.Object.Destroy(this.page1Object);
        }

        if (this.page2Object != null)
        {
            UI.Object.Destroy(this.page2Object);
        }

        if (this.bombSprite != null)
        {
            UI.Object.Destroy(this.bombSprite);
        }

        if (this.missionBombButton != null)
        {
            UI.Object.Destroy(this.missionBombButton);
        }

        if (this.lastBossButton != null)
        {
            UI.Object.Destroy(this.lastBossButton);
        }

        if (this.missionClearLabel != null)
        {
            UI.Object.Destroy(this.missionClearLabel);
        }

        if (this.lastBossClearLabel != null)
        {
            UI.Object.Destroy(this.lastBossClearLabel);
        }

        if (this.worldTitle != null)
        {
            UI.Object.Destroy(this.worldTitle);
        }

        if (this.returnWorldButton != null)
        {
            UI.Object.Destroy(this.returnWorldButton);
        }
    }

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

    public virtual void DispPage()
    {
        this.DeleteObjectProc();

        this.stageStatus = 2;

        if (StaticVar.worldNo == 1)
        {
            this.page0Object = (UI.GameObject)UI.Object.Instantiate(this.page0ObjectPrefab);
            this.page0Object.transform.parent = panel.transform;
            this.page0Object.transform.localScale = new UI.Vector3(1, 1, 1);
            this.page0Object.transform.localPosition = new UI.Vector3(0, 0, 0);
        }
        else if (StaticVar.worldNo == 2)
        {
            this.page1Object = (UI.GameObject)UI.Object.Instantiate(this.page1ObjectPrefab);
            this.page1Object.transform.parent = panel.transform;
            this.page1Object.transform.localScale = new UI.Vector3(1, 1, 1);
            this.page1Object.transform.localPosition = new UI.Vector3(0, 0, 0);
        }
        else
        {
            this.page2Object = (UI.GameObject)UI.Object.Instantiate(this.page2ObjectPrefab);
            this.page2Object.transform.parent = panel.transform;
            this.page2Object.transform.localScale = new UI.Vector3(1, 1, 1);

            if (StaticVar.worldNo == 6)
            {
                this.page2Object.transform.localPosition = new UI.Vector3(0, -16, 0);
            }
            else
            {
                this.page2Object.transform.localPosition = new UI.Vector3(0, 0, 0);
            }
        }

        if (StaticVar.worldNo == 2)
        {
            if (StaticVar.unlockBombData[3] == "0")
            {
                this.bombSprite = (UI.GameObject)UI.Object.Instantiate(this.bomb4SpritePrefab);
                this.bombSprite.transform.parent = panel.transform;
                this.bombSprite.transform.localScale = new UI.Vector3(1, 1, 1);
                this.bombSprite.transform.localPosition = new UI.Vector3(170, 56, 0);
            }
        }
        else if (StaticVar.worldNo == 3)
        {
            if (StaticVar.unlockBombData[1] == "0")
            {
                this.bombSprite = (UI.GameObject)UI.Object.Instantiate(this.bomb2SpritePrefab);
                this.bombSprite.transform.parent = panel.transform;
                this.bombSprite.transform.localScale = new UI.Vector3(1, 1, 1);
                this.bombSprite.transform.localPosition = new UI.Vector3(170, -32, 0);
            }
        }
        else if (StaticVar.worldNo == 4)
        {
            if (StaticVar.unlockBombData[5] == "0")
            {
                this.bombSprite = (UI.GameObject)UI.Object.Instantiate(this.bomb6SpritePrefab);
                this.bombSprite.transform.parent = panel.transform;
                this.bombSprite.transform.localScale = new UI.Vector3(1, 1, 1);
                this.bombSprite.transform.localPosition = new UI.Vector3(170, 56, 0);
            }
        }

        if (StaticVar.worldNo == 5)
        {
            if (StaticVar.unlockBombData[2] == "0")
            {
                this.bombSprite = (UI.GameObject)UI.Object.Instantiate(this.bomb3SpritePrefab);
                this.bombSprite.transform.parent = panel.transform;
                this.bombSprite.transform.localScale = new UI.Vector3(1, 1, 1);
                this.bombSprite.transform.localPosition = new UI.Vector3(170, 147, 0);
            }
        }

        this.worldTitle = (UI.GameObject)UI.Object.Instantiate(this.worldTitlePrefab);
        this.worldTitle.transform.parent = panel.transform;
        this.worldTitle.transform.localScale = new UI.Vector3(1, 1, 1);

        if (StaticVar.screenType == 1)
        {
            this.worldTitle.transform.localPosition = new UI.Vector3(-44, 236, 0);
        }
        else
        {
            this.worldTitle.transform.localPosition = new UI.Vector3(-74, 236, 0);
        }

        this.worldTitleLabel = (UILabel)this.worldTitle.transform.FindChild("Label").GetComponent("UILabel");

        if (StaticVar.worldNo == 6)
        {
            this.worldTitleLabel.text = "EXPERT";
        }
        else
        {
            this.worldTitleLabel.text = "WORLD 0" + StaticVar.worldNo;
        }

        this.returnWorldButton = (UI.GameObject)UI.Object.Instantiate(this.returnWorldButtonPrefab);
        this.returnWorldButton.transform.parent = panel.transform;
        this.returnWorldButton.transform.localScale = new UI.Vector3(1, 1, 1);

        if (StaticVar.screenType == 1)
        {
            this.returnWorldButton.transform.localPosition = new UI.Vector3(-158, 236, 0);
        }
        else
        {
            this.returnWorldButton.transform.localPosition = new UI.Vector3(-188, 236, 0);
        }

        if (StaticVar.worldNo >= 2 && StaticVar.worldNo <= 5)
        {
            if (StaticVar.debugOn == true)
            {
                this.missionBombButton = (UI.GameObject)UI.Object.Instantiate(this.missionBombButtonPrefab);
                this.missionBombButton.transform.parent = panel.transform;
                this.missionBombButton.transform.localScale = new UI.Vector3(1, 1, 1);
                this.missionBombButton.transform.localPosition = new UI.Vector3(-4, -310, 0);
                this.missionBombButtonLabel = (UILabel)this.missionBombButton.transform.FindChild("MissionNoLabel").GetComponent("UILabel");

                this.SetMissionBombButtonNo();

                this.missionIdx = StaticVar.worldNo - 1;

                if (StaticVar.missionStatusTbl[this.missionIdx] == 2)
                {
                    this.missionClearLabel = (UI.GameObject)UI.Object.Instantiate(this.missionClearLabelPrefab);
                    this.missionClearLabel.transform.parent = panel.transform;
                    this.missionClearLabel.transform.localScale = new UI.Vector3(1, 1, 1);
                    this.missionClearLabel.transform.localPosition = new UI.Vector3(-4, -300, 0);
                }
            }
            else
            {
                this.missionIdx = StaticVar.worldNo - 1;

                if (StaticVar.missionStatusTbl[this.missionIdx] == 1 || StaticVar.missionStatusTbl[this.missionIdx] == 2)
                {
                    this.missionBombButton = (UI.GameObject)UI.Object.Instantiate(this.missionBombButtonPrefab);
                    this.missionBombButton.transform.parent = panel.transform;
                    this.missionBombButton.transform.localScale = new UI.Vector3(1, 1, 1);
                    this.missionBombButton.transform.localPosition = new UI.Vector3(-4, -310, 0);
                    this.missionBombButtonLabel = (UILabel)this.missionBombButton.transform.FindChild("MissionNoLabel").GetComponent("UILabel");

                    this.SetMissionBombButtonNo();

                    if (StaticVar.missionStatusTbl[this.missionIdx] == 2)
                    {
                        this.missionClearLabel = (UI.GameObject)UI.Object.Instantiate(this.missionClearLabelPrefab);
                        this.missionClearLabel.transform.parent = panel.transform;
                        this.missionClearLabel.transform.localScale = new UI.Vector3(1, 1, 1);
                        this.missionClearLabel.transform.localPosition = new UI.Vector3(-4, -300, 0);
                    }
                }
            }
        }

        if (StaticVar.worldNo == 5)
        {
            if (StaticVar.debugOn == true)
            {
                this.lastBossButton = (UI.GameObject)UI.Object.Instantiate(this.lastBossButtonPrefab);
                this.lastBossButton.transform.parent = panel.transform;
                this.lastBossButton.transform.localScale = new UI.Vector3(1, 1, 1);
                this.lastBossButton.transform.localPosition = new UI.Vector3(100, -310, 0);

                if (StaticVar.lastBossClear == 3)
                {
                    this.lastBossClearLabel = (UI.GameObject)UI.Object.Instantiate(this.missionClearLabelPrefab);
                    this.lastBossClearLabel.transform.parent = panel.transform;
                    this.lastBossClearLabel.transform.localScale = new UI.Vector3(1, 1, 1);
                    this.lastBossClearLabel.transform.localPosition = new UI.Vector3(100, -300, 0);
                }
            }
            else
            {
                if (StaticVar.lastBossClear != 0)
                {
                    this.lastBossButton = (UI.GameObject)UI.Object.Instantiate(this.lastBossButtonPrefab);
                    this.lastBossButton.transform.parent = panel.transform;
                    this.lastBossButton.transform.localScale = new UI.Vector3(1, 1, 1);
                    this.lastBossButton.transform.localPosition = new UI.Vector3(100, -310, 0);

                    if (StaticVar.lastBossClear == 3)
                    {
                        this.lastBossClearLabel = (UI.GameObject)UI.Object.Instantiate(this.missionClearLabelPrefab);
                        this.lastBossClearLabel.transform.parent = panel.transform;
                        this.lastBossClearLabel.transform.localScale = new UI.Vector3(1, 1, 1);
                        this.lastBossClearLabel.transform.localPosition = new UI.Vector3(100, -300, 0);
                    }
                }
            }
        }

        if (StaticVar.worldNo == 6)
        {
            if (StaticVar.helpTipsDataTbl[2] == 0)
            {
                StaticVar.helpTipsDataTbl[2] = 2;
                messageController.HelpTipsDataSaveProc();
                StaticVar.playStatus = "Help";
                menuButton.SendMessage("HideMenuButton", UI.SendMessageOptions.DontRequireReceiver);

                this.menuBG = (UI.GameObject)UI.Object.Instantiate(this.menuBGPrefab);
                this.menuBG.transform.parent = panel.transform;
                this.menuBG.transform.localPosition = new UI.Vector3(0, -84, 0);
                this.menuBG.transform.localScale = new UI.Vector3(1, 1, 1);

                this.helpExpertGeneralBomb = (UI.GameObject)UI.Object.Instantiate(this.helpExpertGeneralBombPrefab);
                this.helpExpertGeneralBomb.transform.parent = panel.transform;
                this.helpExpertGeneralBomb.transform.localScale = new UI.Vector3(1, 1, 1);
                this.helpExpertGeneralBomb.transform.localPosition = new UI.Vector3(147, -122, 0);

                this.helpExpertMessage = (UI.GameObject)UI.Object.Instantiate(this.helpExpertMessagePrefab);
                this.helpExpertMessage.transform.parent = panel.transform;
                this.helpExpertMessage.transform.localScale = new UI.Vector3(1, 1, 1);
                this.helpExpertMessage.transform.localPosition = new UI.Vector3(71, -105, 0);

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

    public virtual void OnHelpExpertYesButton()
    {
        this.helpExpertMessage2 = (UI.GameObject)UI.Object.Instantiate(this.helpExpertMessage2Prefab);
        this.helpExpertMessage2.transform.parent = panel.transform;
        this.helpExpertMessage2.transform.localScale = new UI.Vector3(1, 1, 1);
        this.helpExpertMessage2.transform.localPosition = new UI.Vector3(71, -105, 0);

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

    public virtual void OnHelpExpertYesButton2()
    {
        UI.Object.Destroy(this.menuBG);
        UI.Object.Destroy(this.helpExpertGeneralBomb);
        menuButton.SendMessage("DispMenuButton", UI.SendMessageOptions.DontRequireReceiver);
        StaticVar.playStatus = "Play";
    }

    public virtual void SetMissionBombButtonNo()
    {
        int key0 = StaticVar.worldNo;

        if (key0 == 2)
        {
            this.missionBombButtonLabel.text = "1";
        }
        else if (key0 == 3)
        {
            this.missionBombButtonLabel.text = "2";
        }
        else if (key0 == 4)
        {
            this.missionBombButtonLabel.text = "3";
        }
        else if (key0 == 5)
        {
            this.missionBombButtonLabel.text = "4";
        }
    }

    public virtual void OnMissionBombButton()
    {
        bgmController.StopBGM();
        bgmController.ChangeBgmMission();
        StaticVar.missionNo = StaticVar.worldNo - 1;
        StartCoroutine(LoadMission());
    }

    public virtual System.Collections.IEnumerator LoadMission()
    {
        if (StaticVar.initLoadOn == true)
        {
            UI.Camera.main.SendMessage("FadeOut", UI.SendMessageOptions.DontRequireReceiver);
            yield return new UI.WaitForSeconds(0.5f);
            StaticVar.callType = "MPlay";
            UI.Application.LoadLevel("GamePlay");
        }
        else
        {
            StaticVar.callType = "MPlay";
            UI.Application.LoadLevel("GamePlay");
        }
    }

    public virtual void OnLastBossButton()
    {
        bgmController.StopBGM();
        bgmController.ChangeBgmMission();
        StartCoroutine(LoadGamePlay());
    }

    public virtual System.Collections.IEnumerator LoadGamePlay()
    {
        if (StaticVar.initLoadOn == true)
        {
            UI.Camera.main.SendMessage("FadeOut", UI.SendMessageOptions.DontRequireReceiver);
            yield return new UI.WaitForSeconds(0.5f);
            StaticVar.callType = "GoLastBoss";
            UI.Application.LoadLevel("GamePlay");
        }
        else
        {
            StaticVar.callType = "GoLastBoss";
            UI.Application.LoadLevel("GamePlay");
        }
    }

    public virtual void SelectTutorial()
    {
        StartCoroutine(LoadTutorial());
    }

    public virtual System.Collections.IEnumerator LoadTutorial()
    {
        if (StaticVar.initLoadOn == true)
        {
            UI.Camera.main.SendMessage("FadeOut", UI.SendMessageOptions.DontRequireReceiver);
            yield return new UI.WaitForSeconds(0.5f);
            StaticVar.callType = "TPlay";
            UI.Application.LoadLevel("GamePlay");
        }
        else
        {
            StaticVar.callType = "TPlay";
            UI.Application.LoadLevel("GamePlay");
        }
    }
}
