/*
 * Keeps a single persistent object that turns game counters held in StaticVar into ranked
 * achievements, saves them and shows a popup with a reward for each one. The AchievCheck* methods
 * compare a counter with the threshold for the current rank and put the next rank into
 * dispMessageTbl. Only the first check that finds nothing already on screen raises messageActiveOn
 * and dispMessageOn. Once AchievCheck or BombCompAchievCheck sets achievCheckOn, Update takes the
 * lowest pending slot and calls its AchievMessage* method, which raises the stored rank, writes it
 * to PlayerPrefs and starts DispAchievMessage. That coroutine builds the popup, grants the reward
 * and then either re-arms dispMessageOn for the next pending slot or ends the chain, calling
 * playController.EndAchievCheck when nothing is left.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AchievController : MonoBehaviour
{
    /// <summary>
    /// Inspector prefabs. The generic popup serves every achievement but the Daruma one, which uses
    /// one of two prefabs picked by StaticVar.language. The hanamaru pair and its effect are
    /// stamped onto the popup after 1.5 s and 2.5 s.
    /// </summary>
    public GameObject achievMessagePrefab;
    public GameObject achievDarumaMessagePrefab;
    public GameObject achievDarumaMessageENGPrefab;
    public GameObject hanamaruPrefab;
    public GameObject hanamaruENGPrefab;
    public GameObject hanamaruEffectPrefab;
    /// <summary>
    /// Reward badges, instantiated as children of the popup at local (108, 14) for bonus numbers 8
    /// to 14.
    /// </summary>
    public GameObject achievEnergyUpPrefab;
    public GameObject achievJewelUpPrefab;
    public GameObject achievInfinityEnergyPrefab;
    public GameObject achievRapidFireBombPrefab;
    public GameObject achievPinPointBombPrefab;

    /// <summary>
    /// Found by name on every scene load; the Daruma popup is parented under panel, all other
    /// popups under panel2.
    /// </summary>
    private GameObject panel;
    private GameObject panel2;

    /// <summary>
    /// Shared loop counter reused by several methods and by the coroutine; every loop sets it to
    /// its start value first.
    /// </summary>
    private int i;
    /// <summary>
    /// Popup text for the message being built. Each AchievMessage* method sets these just before
    /// StartCoroutine. The coroutine reads them before its first yield, so a later message cannot
    /// change a popup that is already built.
    /// </summary>
    private string achievTitle;
    private string achievPurpose;
    /// <summary>
    /// Chooses the reward branch in DispAchievMessage: 1 and 2 are coin bonuses, 5 to 7 unlock or
    /// upgrade bombs, 8 to 14 attach a badge prefab.
    /// </summary>
    private int achievBonusNo;
    private string achievTitleENG;
    private string achievPurposeENG;
    /// <summary>
    /// Pending-message queue, one slot per achievement in Update's priority order (0 robots … 11
    /// Daruma). 0 means nothing pending; otherwise the value is the rank waiting to be shown, for
    /// example 2 for the second robot rank.
    /// </summary>
    private int[] dispMessageTbl;
    /// <summary>
    /// Request to show the next queued message. Update clears it as soon as it acts on it, so each
    /// request starts at most one popup.
    /// </summary>
    private bool dispMessageOn;
    /// <summary>
    /// True from the start of a chain of popups until the coroutine finds the queue empty. While it
    /// is true, checks still fill their slot but do not start a second chain.
    /// </summary>
    private bool messageActiveOn;
    /// <summary>
    /// Gate for Update. Without it, a raised dispMessageOn waits until the game asks for
    /// achievements through AchievCheck or BombCompAchievCheck, or until the coroutine keeps an
    /// existing chain going.
    /// </summary>
    private bool achievCheckOn;

    /// <summary>
    /// Record that the chain was started by the star or jewel check, which call AchievCheck
    /// themselves; the coroutine uses them to choose how the chain ends.
    /// </summary>
    private bool starOn;
    private bool jewelOn;

    /// <summary>
    /// Last badge instance of each kind; each new popup overwrites the reference, and the badge is
    /// owned by its popup's transform.
    /// </summary>
    private GameObject achievEnergyUp;
    private GameObject achievJewelUp;
    private GameObject achievInfinityEnergy;
    private GameObject achievRapidFireBomb;
    private GameObject achievPinPointBomb;

    /// <summary>
    /// Only looked up in the GamePlay scene; SaveBombData uses it only while playStatus is Play or
    /// Fire.
    /// </summary>
    private GameObject bombMenu;

    /// <summary>
    /// Only bound in the GamePlay scene; AchievCheck and the end of the default chain call its
    /// EndAchievCheck to hand control back.
    /// </summary>
    private PlayModeController playController;
    private MessageController messageController;

    /// <summary>
    /// Singleton reference kept across scene loads; GetInstance returns null until some instance
    /// has run Awake.
    /// </summary>
    [System.NonSerialized]
    private static AchievController instance;
    // Use this for initialization

    public AchievController()
    {
        // Twelve slots, matching the twelve branches in Update and the twelve achievNo values 1–12
        // passed to DispAchievMessage.
        dispMessageTbl = new int[12];
    }

    public static AchievController GetInstance()
    {
        return instance;
    }

    public virtual void Awake()
    {
        // A second copy created by a later scene load destroys its own GameObject, so the first
        // instance and its queue state stay in charge.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
        }
        // Keeps the surviving object alive across scenes, which is why InitProc must run again on
        // every load to rebind scene objects.
        DontDestroyOnLoad(this.gameObject);
    }
    /// <summary>
    /// Unity calls this after each new scene loads, so the panel and controller references never
    /// point into an unloaded scene.
    /// </summary>
    public virtual void OnLevelWasLoaded()
    {
        InitProc();
    }
    public virtual void Start()
    {
        InitProc();
    }
    /// <summary>
    /// Rebinds scene objects and resets all queue state. Pending achievements that were not yet
    /// shown are dropped, but their ranks were not raised, so the next check with the same counter
    /// queues them again.
    /// </summary>
    public virtual void InitProc()
    {
        // GameObjectを取得
        if (Application.loadedLevelName == "GamePlay")
        {
            playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
        }
        // Needs an object named MessageController in every scene where this runs, because
        // GetComponent is called directly on the Find result.
        messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));
        if (Application.loadedLevelName == "GamePlay")
        {
            bombMenu = GameObject.Find("BombMenu");
        }
        panel = GameObject.Find("Panel1");
        panel2 = GameObject.Find("Panel2");

        // Clears every queue slot to 0.
        i = 0;
        while (i < dispMessageTbl.Length)
        {
            dispMessageTbl[i] = 0;
            i++;
        }
        dispMessageOn = false;
        messageActiveOn = false;
        achievCheckOn = false;

        // Also clears the shared bomb-completion flag, so a chain cut short by a scene change
        // cannot make the next chain end early.
        StaticVar.bombCompOn = false;
        starOn = false;
        jewelOn = false;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Both flags are needed. For example, a robot check during play raises dispMessageOn, but
        // nothing shows until AchievCheck sets achievCheckOn.
        if (achievCheckOn && dispMessageOn) {
            dispMessageOn = false;
            // Only the first non-zero slot is shown per request; for example, with slots 0 and 3
            // both pending, the robot popup runs first and the star popup follows when the
            // coroutine re-arms dispMessageOn.
            if (dispMessageTbl[0] != 0) {
                AchievMessageRoboDestroy();
            } else if (dispMessageTbl[1] != 0) {
                AchievMessageBlockDestroy();
            } else if (dispMessageTbl[2] != 0) {
                AchievMessageBombFire();
            } else if (dispMessageTbl[3] != 0) {
                AchievMessageStar();
            } else if (dispMessageTbl[4] != 0) {
                AchievMessageBombCollect();
            } else if (dispMessageTbl[5] != 0) {
                AchievMessageBakubom();
            } else if (dispMessageTbl[6] != 0) {
                AchievMessageJewel();
            } else if (dispMessageTbl[7] != 0) {
                AchievMessageHatena();
            } else if (dispMessageTbl[8] != 0) {
                AchievMessageSplitRobo();
            } else if (dispMessageTbl[9] != 0) {
                AchievMessageAllClear();
            } else if (dispMessageTbl[10] != 0) {
                AchievMessageDiscoverCoin();
            } else if (dispMessageTbl[11] != 0) {
                AchievMessageDaruma();
            }
        }
    }

    /// <summary>
    /// Called by the game when it is ready for popups. If nothing is queued, control goes straight
    /// back through EndAchievCheck; otherwise Update starts the chain and the coroutine calls
    /// EndAchievCheck at the end of a default chain.
    /// </summary>
    public virtual void AchievCheck()
    {
        if (dispMessageOn) {
            achievCheckOn = true;
        } else {
            playController.EndAchievCheck();
        }
    }

    /// <summary>
    /// Same gate as AchievCheck but with no callback when the queue is empty.
    /// </summary>
    public virtual void BombCompAchievCheck()
    {
        if (dispMessageOn) {
            achievCheckOn = true;
        }
    }

    //*** ロボット破壊実績 *****
    public virtual void AchievCheckRoboDestroy()
    {
        // The current rank picks the one threshold to test, so a single call moves at most one
        // rank: with rank 0 and a count of 350, only rank 1 is queued. Rank 3 or above matches no
        // branch.
        int achievRank = StaticVar.achievRankDataTbl[0];

        if (achievRank == 0) {
            if (StaticVar.achievRoboDestroyCount >= 10) {
                dispMessageTbl[0] = 1;
                // The slot is written even while another popup is active, so the achievement waits
                // in the queue; only the chain start is guarded.
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                }
            }
        } else if (achievRank == 1) {
            if (StaticVar.achievRoboDestroyCount >= 100) {
                dispMessageTbl[0] = 2;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                }
            }
        } else if (achievRank == 2) {
            if (StaticVar.achievRoboDestroyCount >= 300) {
                dispMessageTbl[0] = 3;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                }
            }
        }
    }

    /// <summary>
    /// Each branch clears the slot, raises the stored rank to the value shown and saves before the
    /// popup appears. A value matching no branch (0) does nothing, and the slot stays as it is.
    /// </summary>
    public virtual void AchievMessageRoboDestroy()
    {
        int dispMessageNo = dispMessageTbl[0];

        if (dispMessageNo == 1) {
            dispMessageTbl[0] = 0;
            StaticVar.achievRankDataTbl[0] = 1;
            AchievDataSaveProc();
            achievTitle = "ロボハンター";
            achievPurpose = "ロボを10体やっつけろ!";
            achievTitleENG = "Robot Hunter Rank1";
            achievPurposeENG = "Destroy 10 Robots!";
            // Bonus 1 shows coin x3 in DispAchievMessage, bonus 2 shows coin x5 and bonus 9
            // attaches the energy-up badge with x3.
            achievBonusNo = 1;
            StartCoroutine(DispAchievMessage(1));
        } else if (dispMessageNo == 2) {
            dispMessageTbl[0] = 0;
            StaticVar.achievRankDataTbl[0] = 2;
            AchievDataSaveProc();
            achievTitle = "ロボバスター";
            achievPurpose = "ロボを100体やっつけろ!";
            achievTitleENG = "Robot Hunter Rank2";
            achievPurposeENG = "Destroy 100 Robots!";
            achievBonusNo = 2;
            StartCoroutine(DispAchievMessage(1));
        } else if (dispMessageNo == 3) {
            dispMessageTbl[0] = 0;
            StaticVar.achievRankDataTbl[0] = 3;
            AchievDataSaveProc();
            achievTitle = "ロボデストロイヤー";
            achievPurpose = "ロボを300体やっつけろ!";
            achievTitleENG = "Robot Hunter Rank3";
            achievPurposeENG = "Destroy 300 Robots!";
            achievBonusNo = 9;
            StartCoroutine(DispAchievMessage(1));
        }
    }

    //*** ブロック破壊実績 *******
    public virtual void AchievCheckBlockDestroy()
    {
        // Same three-step ladder as robots, with thresholds of 100, 1000 and 3000 blocks against
        // achievBlockDestroyCount.
        int achievRank = StaticVar.achievRankDataTbl[1];

        if (achievRank == 0) {
            if (StaticVar.achievBlockDestroyCount >= 100) {
                dispMessageTbl[1] = 1;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                }
            }
        } else if (achievRank == 1) {
            if (StaticVar.achievBlockDestroyCount >= 1000) {
                dispMessageTbl[1] = 2;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                }
            }
        } else if (achievRank == 2) {
            if (StaticVar.achievBlockDestroyCount >= 3000) {
                dispMessageTbl[1] = 3;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                }
            }
        }
    }

    public virtual void AchievMessageBlockDestroy()
    {
        int dispMessageNo = dispMessageTbl[1];

        if (dispMessageNo == 1) {
            dispMessageTbl[1] = 0;
            StaticVar.achievRankDataTbl[1] = 1;
            AchievDataSaveProc();
            achievTitle = "せんこう花火師";
            achievPurpose = "ブロックを100個破壊しろ!";
            achievTitleENG = "Block Destroyer Rank1";
            achievPurposeENG = "Destroy 100 Blocks!";
            achievBonusNo = 1;
            StartCoroutine(DispAchievMessage(2));
        } else if (dispMessageNo == 2) {
            dispMessageTbl[1] = 0;
            StaticVar.achievRankDataTbl[1] = 2;
            AchievDataSaveProc();
            achievTitle = "ねずみ花火師";
            achievPurpose = "ブロックを1000個破壊しろ!";
            achievTitleENG = "Block Destroyer Rank2";
            achievPurposeENG = "Destroy 1000 Blocks!";
            achievBonusNo = 2;
            StartCoroutine(DispAchievMessage(2));
        } else if (dispMessageNo == 3) {
            dispMessageTbl[1] = 0;
            StaticVar.achievRankDataTbl[1] = 3;
            AchievDataSaveProc();
            achievTitle = "大花火師";
            achievPurpose = "ブロックを3000個破壊しろ!";
            achievTitleENG = "Block Destroyer Rank3";
            achievPurposeENG = "Destroy 3000 Blocks!";
            // Bonus 13 attaches the rapid-fire bomb badge with x3.
            achievBonusNo = 13;
            StartCoroutine(DispAchievMessage(2));
        }
    }

    //*** ボム発射実績 *********
    public virtual void AchievCheckBombFire()
    {
        // Bomb-fire ladder with thresholds 100, 300 and 500 against achievBombFireCount.
        int achievRank = StaticVar.achievRankDataTbl[2];

        if (achievRank == 0) {
            if (StaticVar.achievBombFireCount >= 100) {
                dispMessageTbl[2] = 1;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                }
            }
        } else if (achievRank == 1) {
            if (StaticVar.achievBombFireCount >= 300) {
                dispMessageTbl[2] = 2;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                }
            }
        } else if (achievRank == 2) {
            if (StaticVar.achievBombFireCount >= 500) {
                dispMessageTbl[2] = 3;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                }
            }
        }
    }

    public virtual void AchievMessageBombFire()
    {
        int dispMessageNo = dispMessageTbl[2];

        if (dispMessageNo == 1) {
            dispMessageTbl[2] = 0;
            StaticVar.achievRankDataTbl[2] = 1;
            AchievDataSaveProc();
            achievTitle = "銀玉鉄砲";
            achievPurpose = "ボムを100回発射しろ!";
            achievTitleENG = "Gunner Rank1";
            achievPurposeENG = "Shot 100 Bombs!";
            achievBonusNo = 1;
            StartCoroutine(DispAchievMessage(3));
        } else if (dispMessageNo == 2) {
            dispMessageTbl[2] = 0;
            StaticVar.achievRankDataTbl[2] = 2;
            AchievDataSaveProc();
            achievTitle = "デリンジャー";
            achievPurpose = "ボムを300回発射しろ!";
            achievTitleENG = "Gunner Rank2";
            achievPurposeENG = "Shot 300 Bombs!";
            achievBonusNo = 2;
            StartCoroutine(DispAchievMessage(3));
        } else if (dispMessageNo == 3) {
            dispMessageTbl[2] = 0;
            StaticVar.achievRankDataTbl[2] = 3;
            AchievDataSaveProc();
            achievTitle = "ビッグマグナム";
            achievPurpose = "ボムを500回発射しろ!";
            achievTitleENG = "Gunner Rank3";
            achievPurposeENG = "Shot 500 Bombs!";
            // Bonus 14 attaches the pin-point bomb badge with x3.
            achievBonusNo = 14;
            StartCoroutine(DispAchievMessage(3));
        }
    }

    //*** スター取得実績 ******
    public virtual void AchievCheckStar()
    {
        int starTotal;

        // Stars are summed from index 1, so starData[0] is never counted; for example, entries {9,
        // 40, 35, 30} give 105 and reach the first rank at 100.
        starTotal = 0;
        i = 1;
        while (i < StaticVar.starData.Length)
        {
            starTotal += StaticVar.starData[i];
            i++;
        }

        int achievRank = StaticVar.achievRankDataTbl[3];

        if (achievRank == 0) {
            if (starTotal >= 100) {
                dispMessageTbl[3] = 1;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                    // Unlike most checks, the star check starts the chain itself through
                    // AchievCheck. Because dispMessageOn was just set, that call only sets
                    // achievCheckOn and never calls EndAchievCheck. starOn then makes the
                    // coroutine end the chain after this one popup.
                    starOn = true;
                    AchievCheck();
                }
            }
        } else if (achievRank == 1) {
            if (starTotal >= 200) {
                dispMessageTbl[3] = 2;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                    starOn = true;
                    AchievCheck();
                }
            }
        } else if (achievRank == 2) {
            if (starTotal >= 300) {
                dispMessageTbl[3] = 3;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                    starOn = true;
                    AchievCheck();
                }
            }
        }
    }

    public virtual void AchievMessageStar()
    {
        int dispMessageNo = dispMessageTbl[3];

        if (dispMessageNo == 1) {
            dispMessageTbl[3] = 0;
            StaticVar.achievRankDataTbl[3] = 1;
            AchievDataSaveProc();
            achievTitle = "かけだしスター";
            achievPurpose = "スターを100個取得しろ!!!";
            achievTitleENG = "Star Man Rank1";
            achievPurposeENG = "Get 100 Stars!!!";
            achievBonusNo = 1;
            StartCoroutine(DispAchievMessage(4));
        } else if (dispMessageNo == 2) {
            dispMessageTbl[3] = 0;
            StaticVar.achievRankDataTbl[3] = 2;
            AchievDataSaveProc();
            achievTitle = "ローカルスター";
            achievPurpose = "スターを200個取得しろ!!!";
            achievTitleENG = "Star Man Rank2";
            achievPurposeENG = "Get 200 Stars!!!";
            // Bonus 10 shows the infinity-energy badge with x2 and bonus 12 shows it with x5.
            achievBonusNo = 10;
            StartCoroutine(DispAchievMessage(4));
        } else if (dispMessageNo == 3) {
            dispMessageTbl[3] = 0;
            StaticVar.achievRankDataTbl[3] = 3;
            AchievDataSaveProc();
            achievTitle = "スーパースター";
            achievPurpose = "スターを300個取得しろ!!!";
            achievTitleENG = "Star Man Rank3";
            achievPurposeENG = "Get 300 Stars!!!";
            achievBonusNo = 12;
            StartCoroutine(DispAchievMessage(4));
        }
    }

    //*** ボム入手実績 *********
    public virtual void AchievCheckBombCollect()
    {
        int bombCount;

        bombCount = 0;
        i = 0;
        // Counts the first seven bomb entries whose text is not "0", so any unlock level ("1",
        // "2", …) counts as collected; all seven must be present.
        while (i < 7) {
            if (StaticVar.unlockBombData[i] != "0") {
                bombCount++;
            }
            i++;
        }

        if (StaticVar.achievRankDataTbl[4] == 0 && bombCount >= 7) {
            dispMessageTbl[4] = 1;
            if (messageActiveOn == false) {
                messageActiveOn = true;
                // bombCompOn is raised only when this check starts the chain. The coroutine then
                // ends the chain after this popup without calling EndAchievCheck.
                StaticVar.bombCompOn = true;
                dispMessageOn = true;
            }
        }
    }

    /// <summary>
    /// One-rank achievement: no slot value is checked, so calling this always sets rank 4 to 1 and
    /// shows the popup.
    /// </summary>
    public virtual void AchievMessageBombCollect()
    {
        dispMessageTbl[4] = 0;
        StaticVar.achievRankDataTbl[4] = 1;
        AchievDataSaveProc();
        achievTitle = "ゴールデンボンバー";
        achievPurpose = "全てのボムを集めろ!";
        achievTitleENG = "Bomb Master";
        achievPurposeENG = "Collect All Bombs!";
        // Bonus 5 upgrades bomb 2 to level "2" and saves the bomb data.
        achievBonusNo = 5;
        StartCoroutine(DispAchievMessage(5));
    }

    //*** 爆ボム使用実績********
    public virtual void AchievCheckBakubom()
    {
        // One-rank achievement; once rank 5 is 1, the check never queues again.
        if (StaticVar.achievRankDataTbl[5] == 0 && StaticVar.achievBakubomCount >= 10) {
            dispMessageTbl[5] = 1;
            if (messageActiveOn == false) {
                messageActiveOn = true;
                dispMessageOn = true;
            }
        }
    }

    public virtual void AchievMessageBakubom()
    {
        dispMessageTbl[5] = 0;
        StaticVar.achievRankDataTbl[5] = 1;
        AchievDataSaveProc();
        achievTitle = "ごっつあんです";
        achievPurpose = "爆ボムを10回使用しろ!";
        achievTitleENG = "YOKOZUNA";
        achievPurposeENG = "Use BAKUBOMU-SAN 10 times!";
        // Bonus 8 attaches the jewel-up badge with x3.
        achievBonusNo = 8;
        StartCoroutine(DispAchievMessage(6));
    }

    //*** 宝石取得実績********
    public virtual void AchievCheckJewel()
    {
        // Jewel ladder with thresholds 1, 10 and 30 against achievJewelCount; like the star check,
        // it starts the chain itself through AchievCheck.
        int achievRank = StaticVar.achievRankDataTbl[6];

        if (achievRank == 0) {
            if (StaticVar.achievJewelCount >= 1) {
                dispMessageTbl[6] = 1;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                    // jewelOn makes the coroutine look for other pending slots afterwards instead
                    // of ending or waiting the usual 2.5 s.
                    jewelOn = true;
                    AchievCheck();
                }
            }
        } else if (achievRank == 1) {
            if (StaticVar.achievJewelCount >= 10) {
                dispMessageTbl[6] = 2;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                    jewelOn = true;
                    AchievCheck();
                }
            }
        } else if (achievRank == 2) {
            if (StaticVar.achievJewelCount >= 30) {
                dispMessageTbl[6] = 3;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                    jewelOn = true;
                    AchievCheck();
                }
            }
        }
    }

    public virtual void AchievMessageJewel()
    {
        int dispMessageNo = dispMessageTbl[6];

        if (dispMessageNo == 1) {
            dispMessageTbl[6] = 0;
            StaticVar.achievRankDataTbl[6] = 1;
            AchievDataSaveProc();
            achievTitle = "キャッツアイ";
            achievPurpose = "宝石を5種類集めろ!";
            achievTitleENG = "Jewel Collector Rank1";
            achievPurposeENG = "Collect 5 jewels!";
            achievBonusNo = 1;
            StartCoroutine(DispAchievMessage(7));
        } else if (dispMessageNo == 2) {
            dispMessageTbl[6] = 0;
            StaticVar.achievRankDataTbl[6] = 2;
            AchievDataSaveProc();
            achievTitle = "宝石の箱";
            achievPurpose = "宝石コンプを10回達成しろ!";
            achievTitleENG = "Jewel Collector Rank2";
            achievPurposeENG = "Achieve 10 Jewel Complete!";
            achievBonusNo = 2;
            StartCoroutine(DispAchievMessage(7));
        } else if (dispMessageNo == 3) {
            dispMessageTbl[6] = 0;
            StaticVar.achievRankDataTbl[6] = 3;
            AchievDataSaveProc();
            achievTitle = "ダイヤモンドアイ";
            achievPurpose = "宝石コンプを30回達成しろ!";
            achievTitleENG = "Jewel Collector Rank3";
            achievPurposeENG = "Achieve 30 Jewel Complete!";
            achievBonusNo = 13;
            StartCoroutine(DispAchievMessage(7));
        }
    }

    //*** ？ブロック破壊実績****
    public virtual void AchievCheckHatena()
    {
        // Hatena ladder with thresholds 10, 50 and 100 against achievHatenaCount.
        int achievRank = StaticVar.achievRankDataTbl[7];

        if (achievRank == 0) {
            if (StaticVar.achievHatenaCount >= 10) {
                dispMessageTbl[7] = 1;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                }
            }
        } else if (achievRank == 1) {
            if (StaticVar.achievHatenaCount >= 50) {
                dispMessageTbl[7] = 2;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                }
            }
        } else if (achievRank == 2) {
            if (StaticVar.achievHatenaCount >= 100) {
                dispMessageTbl[7] = 3;
                if (messageActiveOn == false) {
                    messageActiveOn = true;
                    dispMessageOn = true;
                }
            }
        }
    }

    public virtual void AchievMessageHatena()
    {
        int dispMessageNo = dispMessageTbl[7];

        if (dispMessageNo == 1) {
            dispMessageTbl[7] = 0;
            StaticVar.achievRankDataTbl[7] = 1;
            AchievDataSaveProc();
            achievTitle = "勝負師";
            achievPurpose = "？ブロックを10個破壊しろ!";
            achievTitleENG = "Magician Rank1";
            achievPurposeENG = "Destroy 10 HATENA Blocks!";
            achievBonusNo = 1;
            StartCoroutine(DispAchievMessage(8));
        } else if (dispMessageNo == 2) {
            dispMessageTbl[7] = 0;
            StaticVar.achievRankDataTbl[7] = 2;
            AchievDataSaveProc();
            achievTitle = "さすらいのギャンブラー";
            achievPurpose = "？ブロックを50個破壊しろ!";
            achievTitleENG = "Magician Rank2";
            achievPurposeENG = "Destroy 50 HATENA Blocks!";
            achievBonusNo = 2;
            StartCoroutine(DispAchievMessage(8));
        } else if (dispMessageNo == 3) {
            dispMessageTbl[7] = 0;
            StaticVar.achievRankDataTbl[7] = 3;
            AchievDataSaveProc();
            achievTitle = "伝説のギャンブラー";
            achievPurpose = "？ブロックを100個破壊しろ";
            achievTitleENG = "Magician Rank3";
            achievPurposeENG = "Destroy 100 HATENA Blocks!";
            achievBonusNo = 9;
            StartCoroutine(DispAchievMessage(8));
        }
    }

    //*** 分身実績*************
    public virtual void AchievCheckSplitRobo()
    {
        // One-rank achievement that needs 30 splits.
        if (StaticVar.achievRankDataTbl[8] == 0 && StaticVar.achievSplitRoboCount >= 30) {
            dispMessageTbl[8] = 1;
            if (messageActiveOn == false) {
                messageActiveOn = true;
                dispMessageOn = true;
            }
        }
    }

    /// <summary>
    /// Shown as achievNo 9. DispAchievMessage gives this popup the robot sprite and moves the
    /// English purpose to the second label.
    /// </summary>
    public virtual void AchievMessageSplitRobo()
    {
        dispMessageTbl[8] = 0;
        StaticVar.achievRankDataTbl[8] = 1;
        AchievDataSaveProc();
        achievTitle = "分身の術";
        achievPurpose = "        を30回分裂させろ!";
        achievTitleENG = "Robot Breaker";
        achievPurposeENG = "Split robot 30 times!";
        // Bonus 11 shows the infinity-energy badge with x3.
        achievBonusNo = 11;
        StartCoroutine(DispAchievMessage(9));
    }

    //*** 100個クリア実績******
    public virtual void AchievAllClear()
    {
        // Has no counter of its own; the caller decides when the clear condition is met, and this
        // only prevents a second award.
        if (StaticVar.achievRankDataTbl[9] == 0) {
            dispMessageTbl[9] = 1;
            if (messageActiveOn == false) {
                messageActiveOn = true;
                dispMessageOn = true;
            }
        }
    }

    public virtual void AchievMessageAllClear()
    {
        dispMessageTbl[9] = 0;
        StaticVar.achievRankDataTbl[9] = 1;
        AchievDataSaveProc();
        achievTitle = "爆弾王";
        achievPurpose = "100ステージを制覇しろ!";
        achievTitleENG = "Bomb King";
        achievPurposeENG = "Clear 100 Stage!";
        // Bonus 6 unlocks bomb 6 and announces it through messageController.
        achievBonusNo = 6;
        StartCoroutine(DispAchievMessage(10));
    }

    //*** コイン隠し発見実績****
    public virtual void AchievDiscoverCoin()
    {
        int coinTotal;

        // Coins are summed from index 1, skipping getCoin[0]; the achievement needs a total of at
        // least 28.
        coinTotal = 0;
        i = 1;
        while (i < StaticVar.getCoin.Length)
        {
            coinTotal += StaticVar.getCoin[i];
            i++;
        }
        if (StaticVar.achievRankDataTbl[10] == 0 && coinTotal >= 28) {
            dispMessageTbl[10] = 1;
            if (messageActiveOn == false) {
                messageActiveOn = true;
                dispMessageOn = true;
            }
        }
    }

    public virtual void AchievMessageDiscoverCoin()
    {
        dispMessageTbl[10] = 0;
        StaticVar.achievRankDataTbl[10] = 1;
        AchievDataSaveProc();
        achievTitle = "トレジャーハンター";
        achievPurpose = "隠れたコインを発見しろ!";
        achievTitleENG = "Treasure Hunter";
        achievPurposeENG = "Find hidden coins!";
        // Bonus 7 raises bomb 6 from "1" to "2" only if it is already unlocked at "1".
        achievBonusNo = 7;
        StartCoroutine(DispAchievMessage(11));
    }

    /// <summary>
    /// Saves the eleven ranks as one digit string, in table order, under the AchievRank key. Each
    /// rank here is 0–3, so each takes one character; for example, ranks 1,0,2 followed by zeros
    /// give "10200000000".
    /// </summary>
    public virtual void AchievDataSaveProc()
    {
        string tmpStr = null;

        // Starting from string.Empty makes + a string concatenation from the first element on,
        // rather than an integer addition.
        tmpStr = string.Empty + StaticVar.achievRankDataTbl[0];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl[1];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl[2];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl[3];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl[4];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl[5];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl[6];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl[7];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl[8];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl[9];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl[10];
        PlayerPrefs.SetString("AchievRank", tmpStr);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Uses the second rank table and a 500 threshold, with no rank ladder.
    /// </summary>
    public virtual void AchievCheckDaruma()
    {
        if (StaticVar.achievRankDataTbl2[0] == 0 && StaticVar.achievDarumaCount >= 500) {
            dispMessageTbl[11] = 1;
            if (messageActiveOn == false) {
                messageActiveOn = true;
                dispMessageOn = true;
            }
        }
    }

    /// <summary>
    /// Sets no text or bonus number: the Daruma popup prefab carries its own content, and
    /// achievBonusNo is only read in the non-Daruma branch.
    /// </summary>
    public virtual void AchievMessageDaruma()
    {
        dispMessageTbl[11] = 0;
        StaticVar.achievRankDataTbl2[0] = 1;
        Achiev2DataSaveProc();
        StartCoroutine(DispAchievMessage(12));
    }

    /// <summary>
    /// Same digit-string format as AchievDataSaveProc, covering ten entries of the second table
    /// under AchievRank2.
    /// </summary>
    public virtual void Achiev2DataSaveProc()
    {
        string tmpStr = null;

        tmpStr = string.Empty + StaticVar.achievRankDataTbl2[0];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl2[1];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl2[2];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl2[3];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl2[4];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl2[5];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl2[6];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl2[7];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl2[8];
        tmpStr = tmpStr + StaticVar.achievRankDataTbl2[9];
        PlayerPrefs.SetString("AchievRank2", tmpStr);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Builds one popup, waits, stamps the hanamaru and its effect, then decides whether the chain
    /// continues. Everything before the first yield runs inside StartCoroutine, during the
    /// AchievMessage* call, so the shared title and bonus fields are read while they still belong
    /// to this message.
    /// </summary>
    public virtual IEnumerator DispAchievMessage(int achievNo)
    {
        GameObject achievMessage = null;
        GameObject hanamaru = null;
        GameObject hanamaruEffect = null;
        UISprite bonusSprite = null;
        UISprite bonusSprite44 = null;
        UILabel bonusLabel = null;
        UILabel titleValueLabel = null;
        UILabel titleValueLabelENG = null;
        UILabel titleLabel = null;
        UILabel titleLabelENG = null;
        UILabel purposeTitleLabel = null;
        UILabel purposeLabel = null;
        UILabel purposeLabelENG = null;
        UILabel purposeLabelENG2 = null;
        GameObject robobSpriteObj = null;
        UISprite robobSprite = null;

        //アチーブメントメッセージの初期化
        //アチーブメントメッセージ表示
        if (achievNo == 12) {
            if (StaticVar.language == "JPN") {
                achievMessage = Instantiate(achievDarumaMessagePrefab) as GameObject;
            } else {
                achievMessage = Instantiate(achievDarumaMessageENGPrefab) as GameObject;
            }
            achievMessage.transform.parent = panel.transform;
            achievMessage.transform.localScale = new Vector3(1, 1, 1);
            achievMessage.transform.localPosition = new Vector3(0, -140, 0);
        } else {
            achievMessage = Instantiate(achievMessagePrefab) as GameObject;
            achievMessage.transform.parent = panel2.transform;
            achievMessage.transform.localScale = new Vector3(1, 1, 1);
            // Every popup starts at local (0, -140, 0) under its panel, at unit scale, so that
            // parenting keeps the prefab's own layout size.
            achievMessage.transform.localPosition = new Vector3(0, -140, 0);

            titleValueLabel = (UILabel)achievMessage.transform.Find("TitleValue").GetComponent(typeof(UILabel));
            titleValueLabelENG = (UILabel)achievMessage.transform.Find("TitleValueENG").GetComponent(typeof(UILabel));
            titleLabel = (UILabel)achievMessage.transform.Find("Title").GetComponent(typeof(UILabel));
            titleLabelENG = (UILabel)achievMessage.transform.Find("TitleENG").GetComponent(typeof(UILabel));
            // In Japanese only the main title label is filled. Otherwise the Japanese title labels
            // are blanked and the English title label gets a "Title:" caption.
            if (StaticVar.language == "JPN") {
                titleLabel.text = achievTitle;
            } else {
                titleValueLabel.text = string.Empty;
                titleLabel.text = string.Empty;
                titleValueLabelENG.text = "Title:";
                titleLabelENG.text = achievTitleENG;
            }

            purposeTitleLabel = (UILabel)achievMessage.transform.Find("PurposeTitle").GetComponent(typeof(UILabel));
            purposeLabel = (UILabel)achievMessage.transform.Find("Purpose").GetComponent(typeof(UILabel));
            purposeLabelENG = (UILabel)achievMessage.transform.Find("PurposeENG").GetComponent(typeof(UILabel));
            purposeLabelENG2 = (UILabel)achievMessage.transform.Find("PurposeENG2").GetComponent(typeof(UILabel));
            if (StaticVar.language == "JPN") {
                purposeLabel.text = achievPurpose;
            } else {
                purposeTitleLabel.text = string.Empty;
                purposeLabel.text = string.Empty;
                // Split-robot popups (achievNo 9) put the English purpose in PurposeENG2; all
                // others use PurposeENG and blank the second label.
                if (achievNo == 9) {
                    purposeLabelENG.text = string.Empty;
                    purposeLabelENG2.text = achievPurposeENG;
                } else {
                    purposeLabelENG.text = achievPurposeENG;
                    purposeLabelENG2.text = string.Empty;
                }
            }

            bonusSprite = (UISprite)achievMessage.transform.Find("BonusSprite").GetComponent(typeof(UISprite));
            bonusSprite44 = (UISprite)achievMessage.transform.Find("BonusSprite44").GetComponent(typeof(UISprite));
            bonusLabel = (UILabel)achievMessage.transform.Find("BonusLabel").GetComponent(typeof(UILabel));
            robobSpriteObj = achievMessage.transform.FindChild("RobobSprite").gameObject;
            robobSprite = (UISprite)achievMessage.transform.Find("RobobSprite").GetComponent(typeof(UISprite));
            // The robot sprite is shown only for achievNo 9, at a different x for each language;
            // every other popup clears its sprite name.
            if (achievNo == 9) {
                robobSprite.spriteName = "stageselect_robob";
                if (StaticVar.language == "JPN") {
                    robobSpriteObj.transform.localPosition = new Vector3(-76, 1, 0);
                } else {
                    robobSpriteObj.transform.localPosition = new Vector3(-109, 1, 0);
                }
            } else {
                robobSprite.spriteName = string.Empty;
            }

            // Any bonus number without a branch leaves the bonus sprites and label as the prefab
            // set them.
            int switchValue = achievBonusNo;
            if (switchValue == 1) {
                bonusSprite.spriteName = "coin";
                bonusSprite44.spriteName = string.Empty;
                bonusLabel.text = "x3";
            } else if (switchValue == 2) {
                bonusSprite.spriteName = "coin";
                bonusSprite44.spriteName = string.Empty;
                bonusLabel.text = "x5";
            } else if (switchValue == 5) {
                bonusSprite.spriteName = string.Empty;
                bonusSprite44.spriteName = "bomb3_powerup_icon";
                bonusLabel.text = string.Empty;
                // SaveBombData ends by re-running the bomb-collect check, but
                // AchievMessageBombCollect has already set rank 4 to 1, so this reward cannot
                // queue its own achievement again.
                StaticVar.unlockBombData[2] = "2";
                SaveBombData();
            } else if (switchValue == 6) {
                bonusSprite.spriteName = string.Empty;
                bonusSprite44.spriteName = "bomb7_icon_v2";
                bonusLabel.text = string.Empty;
                // If the hidden-coin achievement is already earned, bomb 6 is unlocked straight at
                // "2"; otherwise it gets "1", and the coin reward later raises it.
                if (StaticVar.achievRankDataTbl[10] == 0) {
                    StaticVar.unlockBombData[6] = "1";
                } else {
                    StaticVar.unlockBombData[6] = "2";
                }
                SaveBombData();
                // Also shows the bomb-acquired message for bomb 7 through the scene's
                // MessageController.
                messageController.DispGetBombMessage(7);
            } else if (switchValue == 7) {
                bonusSprite.spriteName = string.Empty;
                bonusSprite44.spriteName = "bomb7_powerup_icon";
                bonusLabel.text = string.Empty;
                // Raises bomb 6 only from "1". Before the all-clear reward it stays "0", and the
                // all-clear reward later sets "2" directly because rank 10 is then non-zero.
                if (StaticVar.unlockBombData[6] == "1") {
                    StaticVar.unlockBombData[6] = "2";
                    SaveBombData();
                }
            } else if (switchValue == 8) {
                bonusSprite.spriteName = string.Empty;
                bonusSprite44.spriteName = string.Empty;
                bonusLabel.text = "x3";
                achievJewelUp = Instantiate(achievJewelUpPrefab) as GameObject;
                achievJewelUp.transform.parent = achievMessage.transform;
                achievJewelUp.transform.localScale = new Vector3(1, 1, 1);
                achievJewelUp.transform.localPosition = new Vector3(108, 14, 0);
            } else if (switchValue == 9) {
                bonusSprite.spriteName = string.Empty;
                bonusSprite44.spriteName = string.Empty;
                bonusLabel.text = "x3";
                achievEnergyUp = Instantiate(achievEnergyUpPrefab) as GameObject;
                achievEnergyUp.transform.parent = achievMessage.transform;
                achievEnergyUp.transform.localScale = new Vector3(1, 1, 1);
                achievEnergyUp.transform.localPosition = new Vector3(108, 14, 0);
            } else if (switchValue == 10) {
                bonusSprite.spriteName = string.Empty;
                bonusSprite44.spriteName = string.Empty;
                bonusLabel.text = "x2";
                achievInfinityEnergy = Instantiate(achievInfinityEnergyPrefab) as GameObject;
                achievInfinityEnergy.transform.parent = achievMessage.transform;
                achievInfinityEnergy.transform.localScale = new Vector3(1, 1, 1);
                achievInfinityEnergy.transform.localPosition = new Vector3(108, 14, 0);
            } else if (switchValue == 11) {
                bonusSprite.spriteName = string.Empty;
                bonusSprite44.spriteName = string.Empty;
                bonusLabel.text = "x3";
                // Bonuses 10, 11 and 12 share the infinity-energy badge and differ only in the
                // multiplier text.
                achievInfinityEnergy = Instantiate(achievInfinityEnergyPrefab) as GameObject;
                achievInfinityEnergy.transform.parent = achievMessage.transform;
                achievInfinityEnergy.transform.localScale = new Vector3(1, 1, 1);
                achievInfinityEnergy.transform.localPosition = new Vector3(108, 14, 0);
            } else if (switchValue == 12) {
                bonusSprite.spriteName = string.Empty;
                bonusSprite44.spriteName = string.Empty;
                bonusLabel.text = "x5";
                achievInfinityEnergy = Instantiate(achievInfinityEnergyPrefab) as GameObject;
                achievInfinityEnergy.transform.parent = achievMessage.transform;
                achievInfinityEnergy.transform.localScale = new Vector3(1, 1, 1);
                achievInfinityEnergy.transform.localPosition = new Vector3(108, 14, 0);
            } else if (switchValue == 13) {
                bonusSprite.spriteName = string.Empty;
                bonusSprite44.spriteName = string.Empty;
                bonusLabel.text = "x3";
                achievRapidFireBomb = Instantiate(achievRapidFireBombPrefab) as GameObject;
                achievRapidFireBomb.transform.parent = achievMessage.transform;
                achievRapidFireBomb.transform.localScale = new Vector3(1, 1, 1);
                achievRapidFireBomb.transform.localPosition = new Vector3(108, 14, 0);
            } else if (switchValue == 14) {
                bonusSprite.spriteName = string.Empty;
                bonusSprite44.spriteName = string.Empty;
                bonusLabel.text = "x3";
                achievPinPointBomb = Instantiate(achievPinPointBombPrefab) as GameObject;
                achievPinPointBomb.transform.parent = achievMessage.transform;
                achievPinPointBomb.transform.localScale = new Vector3(1, 1, 1);
                achievPinPointBomb.transform.localPosition = new Vector3(108, 14, 0);
            }
            // Passes the bonus number to any script on the popup; DontRequireReceiver makes a
            // popup without a SetAchievNo handler valid.
            achievMessage.SendMessage("SetAchievNo", achievBonusNo, SendMessageOptions.DontRequireReceiver);
        }
        // The popup shows alone for 1.5 s before the hanamaru stamp appears.
        yield return new WaitForSeconds(1.5f);

        // Unity's null comparison is true for a destroyed object, so if the popup was removed
        // during the wait, no stamp is created.
        if (achievMessage != null) {
            if (StaticVar.language == "JPN") {
                hanamaru = Instantiate(hanamaruPrefab) as GameObject;
            } else {
                hanamaru = Instantiate(hanamaruENGPrefab) as GameObject;
            }
            hanamaru.transform.parent = achievMessage.transform;
            hanamaru.transform.localScale = new Vector3(1, 1, 1);
            hanamaru.transform.localPosition = new Vector3(76, 35, 0);
        }
        // The effect follows the stamp one second later, at the same local position.
        yield return new WaitForSeconds(1);

        if (achievMessage != null) {
            hanamaruEffect = Instantiate(hanamaruEffectPrefab) as GameObject;
            hanamaruEffect.transform.parent = achievMessage.transform;
            hanamaruEffect.transform.localScale = new Vector3(1, 1, 1);
            hanamaruEffect.transform.localPosition = new Vector3(76, 35, 0);
        }

        // Chain ending. Bomb-collection and star chains clear all flags after this one popup, and
        // other queued slots stay pending until a later check starts a new chain.
        if (StaticVar.bombCompOn) {
            StaticVar.bombCompOn = false;
            messageActiveOn = false;
            achievCheckOn = false;
        } else if (starOn) {
            starOn = false;
            messageActiveOn = false;
            achievCheckOn = false;
        } else if (jewelOn) {
            jewelOn = false;
            if (dispMessageTbl[0] != 0 || dispMessageTbl[1] != 0 || dispMessageTbl[2] != 0 || dispMessageTbl[3] != 0 || dispMessageTbl[4] != 0 || dispMessageTbl[5] != 0 || dispMessageTbl[7] != 0 || dispMessageTbl[8] != 0 || dispMessageTbl[9] != 0 || dispMessageTbl[10] != 0 || dispMessageTbl[11] != 0) {
                dispMessageOn = true;
                // Only after a clear or game over does the chain continue at once; during play,
                // messageActiveOn stays true and the next AchievCheck call lets Update continue.
                if (StaticVar.playStatus == "Clear" || StaticVar.playStatus == "Over") {
                    achievCheckOn = true;
                } else {
                    achievCheckOn = false;
                }
            } else {
                messageActiveOn = false;
                achievCheckOn = false;
            }
        } else {
            // Default chain: after another 2.5 s the whole queue is scanned. If any slot is
            // pending, dispMessageOn is raised and Update, still gated by achievCheckOn, shows it
            // next.
            yield return new WaitForSeconds(2.5f);
            i = 0;
            while (i < dispMessageTbl.Length)
            {
                if (dispMessageTbl[i] != 0) {
                    dispMessageOn = true;
                    break;
                }
                i++;
            }
            // dispMessageOn was cleared by Update before this popup began, so it is still false
            // here only when the scan found an empty queue; the chain then ends and control goes
            // back to the play controller.
            if (dispMessageOn == false) {
                messageActiveOn = false;
                achievCheckOn = false;
                playController.EndAchievCheck();
            }
        }

        yield return null;

    }

    /// <summary>
    /// Concatenates the seven unlock strings in order and saves them under the Bomb key. Each entry
    /// is one level character in the values this file writes, so for example
    /// "1","1","2","0","0","0","1" gives "1120001".
    /// </summary>
    public virtual void SaveBombData()
    {
        string tmpBombStr = null;

        tmpBombStr = StaticVar.unlockBombData[0];
        tmpBombStr = tmpBombStr + StaticVar.unlockBombData[1];
        tmpBombStr = tmpBombStr + StaticVar.unlockBombData[2];
        tmpBombStr = tmpBombStr + StaticVar.unlockBombData[3];
        tmpBombStr = tmpBombStr + StaticVar.unlockBombData[4];
        tmpBombStr = tmpBombStr + StaticVar.unlockBombData[5];
        tmpBombStr = tmpBombStr + StaticVar.unlockBombData[6];
        PlayerPrefs.SetString("Bomb", tmpBombStr);
        PlayerPrefs.Save();

        // bombMenu exists only in the GamePlay scene, so the menu refresh is limited to the Play
        // and Fire statuses.
        if (StaticVar.playStatus == "Play" || StaticVar.playStatus == "Fire") {
            bombMenu.SendMessage("UpdateBombTbl", SendMessageOptions.DontRequireReceiver);
        }
        // Every bomb save re-runs the collection check, so unlocking the last missing bomb queues
        // the bomb-collect achievement.
        AchievCheckBombCollect();
    }
}
