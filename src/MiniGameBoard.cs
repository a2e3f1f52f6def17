/*
 * Runs one of three timed mini-games inside a popup, picked at random by `Start` so that it never
 * repeats the game saved in `StaticVar.lastMiniGameNo`. Game 1 is a find-the-odd-robot hunt over
 * three rounds. Game 2 asks the player to tap twelve numbered robots in ascending order. Game 3 is
 * a memory game: matching pairs of robot cards are shown briefly, then covered. `Start` lays out a
 * preview and the start button. `OnStartButton` builds the real board and starts `timer`, which
 * `FixedUpdate` advances and stops at a 30-second time-up. Each game's end method turns the
 * elapsed time, including 3-second penalties, into stars and coins; `MiniGameEndProc` shows them,
 * and `OnCloseButton` pays the coins out and destroys the popup.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MiniGameBoard : MonoBehaviour
{
    /// <summary>
    /// Prefab pairs per robot kind: the Type1 prefab fills every grid cell except one, and the
    /// Type2 prefab is the single odd robot placed at `randomPos`.
    /// </summary>
    public GameObject robo1Type1Prefab;
    public GameObject robo1Type2Prefab;
    public GameObject robo2Type1Prefab;
    public GameObject robo2Type2Prefab;
    public GameObject robo9Type1Prefab;
    public GameObject robo9Type2Prefab;
    public GameObject startButtonPrefab;
    public GameObject miniGameTimerPrefab;
    public GameObject starContainerPrefab;
    public GameObject coinBoardPrefab;
    public GameObject penaltyTimePrefab;
    public GameObject messageBoardPrefab;
    public GameObject orderRoboPrefab;
    /// <summary>
    /// Card prefabs for game 3, indexed by the pair value stored in `roboCardNo`: 1 to 5 map to
    /// these five fields in order, and 6 maps to `robobCardPrefab`.
    /// </summary>
    public GameObject robo1CardPrefab;
    public GameObject robo2CardPrefab;
    public GameObject robo3CardPrefab;
    public GameObject robo8CardPrefab;
    public GameObject robo9CardPrefab;
    public GameObject robobCardPrefab;
    public GameObject frontCardPrefab;
    public GameObject countDownTimerPrefab;
    public GameObject closeButtonPrefab;
    public GameObject correctCirclePrefab;
    
    private MessageController messageController;
    private EffectController effectController;
    private SoundEffectController soundEffectController;
    private UILabel descriptionLabel1;
    private UILabel descriptionLabel2;
    private UILabel descriptionLabelENG;
    /// <summary>
    /// Game-1 grid of 25 robots, indexed the same way as `SetRoboPos`.
    /// </summary>
    private GameObject[] roboObject = new GameObject[25];
    private GameObject startButton;
    private GameObject miniGameTimer;
    private UILabel miniGameTimerLabel;
    private GameObject starContainer;
    private UISprite starSprite1;
    private UISprite starSprite2;
    private UISprite starSprite3;
    private GameObject coinBoard;
    private UILabel coinBoardLabel;
    private UILabel coinBoardLabelENG;
    private GameObject penaltyTime;
    private GameObject messageBoard;
    private UILabel messageBoardLabel;
    private UILabel messageBoardLabelENG;
    /// <summary>
    /// Game-2 robots, their number labels and the number each one currently shows. A robot that has
    /// been cleared has its `orderRoboNo` entry set to 99.
    /// </summary>
    private GameObject[] orderRobo = new GameObject[12];
    private UILabel[] orderRoboLabel = new UILabel[12];
    private int[] orderRoboNo = new int[12];
    /// <summary>
    /// Draw table for game 2: index k is set to 1 once the number k+1 has been drawn, so no number
    /// is used twice.
    /// </summary>
    private int[] orderNoTbl = new int[60];
    private bool orderSetOn;
    private int orderNo;
    private int roboNo;
    private int tempOrderNo;
    private int roboCount;
    /// <summary>
    /// Game-3 card slots: `frontCard` holds the covers, `roboCard` the faces beneath them, and
    /// `roboCardNo` the pair value in each slot.
    /// </summary>
    private GameObject[] frontCard = new GameObject[12];
    private GameObject[] roboCard = new GameObject[12];
    private int[] roboCardNo = new int[12];
    private int cardNo;
    private bool cardSetOn;
    private int selectFirstCardNo;
    /// <summary>
    /// `touchOn` blocks further card taps while a pair is being judged. `firstTouchOn` records that
    /// one card of the current pair is already uncovered.
    /// </summary>
    private bool touchOn;
    private bool firstTouchOn;
    private GameObject countDownTimer;
    private UILabel countDownTimerLabel;
    /// <summary>
    /// Countdown shown during the game-3 memorise phase, driven by `timer` in `FixedUpdate`.
    /// </summary>
    private int countDownTimerValue;
    private bool countDownTimerOn;
    private GameObject closeButton;
    private GameObject correctCircle;
    private UISprite roboSprite;
    private int gameNo;
    private int randomPos;
    /// <summary>
    /// `i` and `j` are shared loop counters used as fields by almost every method, so a method that
    /// loops must not call another looping method from inside its loop.
    /// </summary>
    private int i;
    private int j;
    private Vector3 roboPos;
    private bool timerOn;
    /// <summary>
    /// `timer` serves both as the countdown clock and as the game clock. It is reset to 0 each time
    /// one of them starts.
    /// </summary>
    private float timer;
    /// <summary>
    /// Current round of game 1, from 1 to 3. Reaching 4 ends the game.
    /// </summary>
    private int phaseNo;
    /// <summary>
    /// Result of the end methods: `starRank` is 0 to 3 and `getCoin` is 0, 2, 4 or 6. `getCoin`
    /// stays at its default 0 on time-up, so a timed-out game pays nothing on close.
    /// </summary>
    private int starRank;
    private int getCoin;
    private int correctRoboNo;
    /// <summary>
    /// Banner slot set through `SetBannerPos`, which `OnCloseButton` uses to choose where the coin
    /// animation starts.
    /// </summary>
    private int posNo;
    private Vector3 coinPos;
    
    // Use this for initialization
    
    public virtual void Awake()
    {
        // Looks up the shared controllers by object name and the three description labels among
        // the children. `Start` writes to those labels straight away, so both lookups must succeed
        // first.
        messageController = ((MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController)));
        effectController = ((EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController)));
        soundEffectController = ((SoundEffectController)GameObject.Find("SoundEffectController").GetComponent(typeof(SoundEffectController)));
        descriptionLabel1 = ((UILabel)transform.FindChild("DescriptionLabel1").GetComponent("UILabel"));
        descriptionLabel2 = ((UILabel)transform.FindChild("DescriptionLabel2").GetComponent("UILabel"));
        descriptionLabelENG = ((UILabel)transform.FindChild("DescriptionLabelENG").GetComponent("UILabel"));
        timerOn = false;
        countDownTimerOn = false;
    }
    
    public virtual void Start()
    {
        // `Random.Range` with int bounds excludes the upper bound, so this draws 1, 2 or 3. The
        // loop redraws until the result differs from the last game played; a stored value outside
        // 1 to 3 lets the first draw through.
        gameNo = Random.Range(1, 4);
        while (gameNo == StaticVar.lastMiniGameNo)
        {
            gameNo = Random.Range(1, 4);
        }
        StaticVar.lastMiniGameNo = gameNo;
        // Saves the choice at once, so the no-repeat rule still holds if the app restarts.
        PlayerPrefs.SetInt("LastMiniGame", StaticVar.lastMiniGameNo);
        PlayerPrefs.Save();
        int selectGameNo = gameNo;
        if (selectGameNo==(1))
        {
            descriptionLabel1.text = string.Empty;
            descriptionLabel2.text = string.Empty;
            descriptionLabelENG.text = string.Empty;
            if (StaticVar.language == "JPN")
            {
                descriptionLabel1.text = "1体だけちがうロボがいます";
                descriptionLabel2.text = "見つけてタップしよう";
            }
            else
            {
                descriptionLabelENG.text = "One of these robots is different.Find it and tap it!";
            }
            // Preview grid for game 1. `StartMiniGame1Proc` deletes it and draws a new odd
            // position, so this one is only for show.
            randomPos = Random.Range(0, 25);
            i = 0;
            while (i < 25)
            {
                roboPos = SetRoboPos(i);
                if (i == randomPos)
                {
                    roboObject[i] = ((GameObject)Instantiate(robo1Type2Prefab));
                    roboObject[i].transform.parent = transform;
                    roboObject[i].transform.localScale = new Vector3(1, 1, 1);
                    roboObject[i].transform.localPosition = roboPos;
                }
                else
                {
                    roboObject[i] = ((GameObject)Instantiate(robo1Type1Prefab));
                    roboObject[i].transform.parent = transform;
                    roboObject[i].transform.localScale = new Vector3(1, 1, 1);
                    roboObject[i].transform.localPosition = roboPos;
                }
                i++;
            }
        }
        else
        {
            if (selectGameNo==(2))
            {
                descriptionLabel1.text = string.Empty;
                descriptionLabel2.text = string.Empty;
                descriptionLabelENG.text = string.Empty;
                if (StaticVar.language == "JPN")
                {
                    descriptionLabel1.text = "番号が小さいロボから";
                    descriptionLabel2.text = "順番にタップしよう";
                }
                else
                {
                    descriptionLabelENG.text = "Tap the robots in numerical order, starting with the lowest!";
                }
                i = 0;
                while (i < 12)
                {
                    roboPos = SetOrderRoboPos(i);
                    orderRobo[i] = ((GameObject)Instantiate(orderRoboPrefab));
                    orderRobo[i].transform.parent = transform;
                    orderRobo[i].transform.localScale = new Vector3(1, 1, 1);
                    orderRobo[i].transform.localPosition = roboPos;
                    // Tells each robot its slot index, which comes back as `touchRoboNo` in
                    // `OnOrderRobo`. The preview labels read 1 to 12 until `StartMiniGame2Proc`
                    // writes the real numbers.
                    orderRobo[i].SendMessage("SetRoboNo", i, SendMessageOptions.DontRequireReceiver);
                    orderRoboLabel[i] = ((UILabel)orderRobo[i].transform.FindChild("Label").GetComponent("UILabel"));
                    orderRoboLabel[i].text = string.Empty + (i + 1);
                    i++;
                }
            }
            else
            {
                descriptionLabel1.text = string.Empty;
                descriptionLabel2.text = string.Empty;
                descriptionLabelENG.text = string.Empty;
                if (StaticVar.language == "JPN")
                {
                    descriptionLabel1.text = "タップで選んで";
                    descriptionLabel2.text = "同じロボをそろえよう";
                }
                else
                {
                    descriptionLabelENG.text = "Tap to select and match up robots that are the same!";
                }
                // Game-3 preview shows only face-down covers, without `SetCardNo`.
                // `StartMiniGame3Proc` destroys them after laying out the faces.
                i = 0;
                while (i < frontCard.Length)
                {
                    roboPos = SetRoboCardPos(i);
                    frontCard[i] = ((GameObject)Instantiate(frontCardPrefab));
                    frontCard[i].transform.parent = transform;
                    frontCard[i].transform.localScale = new Vector3(1, 1, 1);
                    frontCard[i].transform.localPosition = roboPos;
                    i++;
                }
            }
        }
        // The start button is shared by all three games. Its press reaches `OnStartButton`.
        startButton = ((GameObject)Instantiate(startButtonPrefab));
        startButton.transform.parent = transform;
        startButton.transform.localScale = new Vector3(1, 1, 1);
        startButton.transform.localPosition = new Vector3(0, (-296), 0);
    }

    public virtual void FixedUpdate()
    {
        // Game clock. `Time.deltaTime` is added each fixed step, and penalties elsewhere push
        // `timer` forward by 3 seconds, so a penalty can also trigger time-up sooner.
        if (timerOn)
        {
            timer += Time.deltaTime;
            miniGameTimerLabel.text = timer.ToString("f2");
            // Time-up at 30 seconds: the label is clamped to "30.00", and the time-up board and
            // close button appear without any stars or coin board.
            if (timer >= 30)
            {
                timerOn = false;
                miniGameTimerLabel.text = "30.00";
                TimeUpMessageBoardProc();
                DispCloseButton();
                if (gameNo == 1)
                {
                    // Game 1 marks the odd robot of the current round with a circle, using
                    // `correctRoboNo` from the latest layout.
                    roboPos = SetRoboPos(correctRoboNo);
                    correctCircle = ((GameObject)Instantiate(correctCirclePrefab));
                    correctCircle.transform.parent = transform;
                    correctCircle.transform.localScale = new Vector3(1, 1, 1);
                    correctCircle.transform.localPosition = roboPos;
                }
                else
                {
                    if (gameNo == 3)
                    {
                        // Game 3 reveals the unsolved slots: any cover still present is removed,
                        // and the face under it is tinted red. Matched pairs have no cover, so
                        // they keep their normal colour.
                        i = 0;
                        while (i < frontCard.Length)
                        {
                            if (frontCard[i] != null)
                            {
                                UnityEngine.Object.Destroy(frontCard[i]);
                                roboSprite = ((UISprite)roboCard[i].transform.FindChild("BG").GetComponent("UISprite"));
                                roboSprite.color = new Color32(251, 164, 164, 255);
                            }
                            i++;
                        }
                    }
                }
            }
        }
        if (countDownTimerOn)
        {
            // Memorise phase of game 3: after 3 seconds the faces are covered again and the game
            // clock starts from 0.
            timer += Time.deltaTime;
            if (timer >= 3f)
            {
                countDownTimerOn = false;
                UnityEngine.Object.Destroy(countDownTimer);
                descriptionLabel1.text = string.Empty;
                descriptionLabel2.text = string.Empty;
                descriptionLabelENG.text = string.Empty;
                i = 0;
                while (i < frontCard.Length)
                {
                    roboPos = SetRoboCardPos(i);
                    frontCard[i] = ((GameObject)Instantiate(frontCardPrefab));
                    frontCard[i].transform.parent = transform;
                    frontCard[i].transform.localScale = new Vector3(1, 1, 1);
                    frontCard[i].transform.localPosition = roboPos;
                    // These covers get `SetCardNo` with their slot index, unlike the preview
                    // covers, so a tap on them reaches `OnFrontCard` with the right index.
                    frontCard[i].SendMessage("SetCardNo", i, SendMessageOptions.DontRequireReceiver);
                    i++;
                }
                DispTimer();
                timer = 0;
                timerOn = true;
            }
            else
            {
                // Turns elapsed time into a 3-2-1 display. For example, timer 0.4 gives ceil 1, so
                // 4-1 shows "3"; 1.7 gives 2 and shows "2"; 2.9 gives 3 and shows "1". The label
                // is cleared only if the value drops to 0 or below.
                countDownTimerValue = (int)Mathf.CeilToInt(timer);
                countDownTimerValue = 4 - countDownTimerValue;
                if (countDownTimerValue <= 0)
                {
                    countDownTimerLabel.text = string.Empty;
                }
                else
                {
                    countDownTimerLabel.text = string.Empty + countDownTimerValue;
                }
            }
        }
    }

    /// <summary>
    /// The start button is destroyed first, so each game can only be started once. Any value other
    /// than 1 or 2 starts game 3.
    /// </summary>
    public virtual void OnStartButton()
    {
        UnityEngine.Object.Destroy(startButton);
        int selectGameNo = gameNo;
        if (selectGameNo==(1))
        {
            StartMiniGame1Proc();
        }
        else
        {
            if (selectGameNo==(2))
            {
                StartMiniGame2Proc();
            }
            else
            {
                StartMiniGame3Proc();
            }
        }
    }

    public virtual void DispTimer()
    {
        // Created only once. Both the game-3 countdown path and the start methods call it, and the
        // null check prevents a second timer label.
        if (miniGameTimer == null)
        {
            miniGameTimer = ((GameObject)Instantiate(miniGameTimerPrefab));
            miniGameTimer.transform.parent = transform;
            miniGameTimer.transform.localScale = new Vector3(1, 1, 1);
            miniGameTimer.transform.localPosition = new Vector3(0, 190, 0);
            miniGameTimerLabel = ((UILabel)miniGameTimer.GetComponent("UILabel"));
        }
    }

    public virtual void DispCloseButton()
    {
        // Guarded the same way, because time-up and `MiniGameEndProc` can both request the close
        // button.
        if (closeButton == null)
        {
            closeButton = ((GameObject)Instantiate(closeButtonPrefab));
            closeButton.transform.parent = transform;
            closeButton.transform.localScale = new Vector3(1, 1, 1);
            closeButton.transform.localPosition = new Vector3(0, (-280), 0);
        }
    }

    /// <summary>
    /// Ends the popup. When coins were won, the coin-move animation starts at a z depth chosen by
    /// `posNo`: 0 gives -11.7, 1 gives -13.7 and any other value gives -15.55. Then the previous
    /// play status is restored and this object destroys itself.
    /// </summary>
    public virtual void OnCloseButton()
    {
        if (getCoin > 0)
        {
            int bannerPosNo = posNo;
            if (bannerPosNo==(0))
            {
                coinPos = new Vector3(3.6f, 2.25f, -11.7f);
            }
            else
            {
                if (bannerPosNo==(1))
                {
                    coinPos = new Vector3(3.6f, 2.25f, -13.7f);
                }
                else
                {
                    coinPos = new Vector3(3.6f, 2.25f, -15.55f);
                }
            }
            messageController.UpdateMoveDispCoinProc(coinPos, getCoin, 0);
        }
        GameObject.Find("MessageController").gameObject.SendMessage("DispEveryplayThumbnail", SendMessageOptions.DontRequireReceiver);
        StaticVar.playStatus = StaticVar.oldPlayStatus;
        UnityEngine.Object.Destroy(gameObject);
    }

    /// <summary>
    /// Real start of game 1: a fresh odd position, recorded in `correctRoboNo` for the time-up
    /// circle, then the clock starts. `phaseNo` 1 means the first of three rounds.
    /// </summary>
    public virtual void StartMiniGame1Proc()
    {
        phaseNo = 1;
        descriptionLabel1.text = string.Empty;
        descriptionLabel2.text = string.Empty;
        descriptionLabelENG.text = string.Empty;
        DeleteDispRobo();
        randomPos = Random.Range(0, 25);
        correctRoboNo = randomPos;
        i = 0;
        while (i < 25)
        {
            roboPos = SetRoboPos(i);
            if (i == randomPos)
            {
                roboObject[i] = ((GameObject)Instantiate(robo1Type2Prefab));
                roboObject[i].transform.parent = transform;
                roboObject[i].transform.localScale = new Vector3(1, 1, 1);
                roboObject[i].transform.localPosition = roboPos;
            }
            else
            {
                roboObject[i] = ((GameObject)Instantiate(robo1Type1Prefab));
                roboObject[i].transform.parent = transform;
                roboObject[i].transform.localScale = new Vector3(1, 1, 1);
                roboObject[i].transform.localPosition = roboPos;
            }
            i++;
        }
        DispTimer();
        timer = 0;
        timerOn = true;
    }

    /// <summary>
    /// Maps a slot 0 to 24 to a 5x5 grid, with x = -144 + 72*(n%5) and y = 60 - 60*(n/5). For
    /// example, slot 7 gives posX 2 and posY 1, so (0, 0); slot 24 gives (144, -180). Slot 0 has
    /// its own branch, but the formula gives the same (-144, 60).
    /// </summary>
    public virtual Vector3 SetRoboPos(int setRoboNo)
    {
        Vector3 result = new Vector3();
        int posX = 0;
        int posY = 0;
        int locPosx = 0;
        int locPosy = 0;
        if (setRoboNo == 0)
        {
            result = new Vector3((-144), 60, 0);
        }
        else
        {
            posX = setRoboNo % 5;
            posY = ((int)((setRoboNo / 5)));
            locPosx = -144 + posX * 72;
            locPosy = 60 + posY * (-60);
            result = new Vector3(locPosx, locPosy, 0);
        }
        return result;
    }

    /// <summary>
    /// Handles a hit on a Type1 robot, which is a wrong pick. While the clock runs it plays sound
    /// 16, adds 3 seconds and shows the penalty marker. After time-up or completion `timerOn` is
    /// false, so hits are ignored.
    /// </summary>
    public virtual void OnRoboType1()
    {
        if (timerOn)
        {
            soundEffectController.PlaySoundEffect(16);
            timer += 3f;
            penaltyTime = ((GameObject)Instantiate(penaltyTimePrefab));
            penaltyTime.transform.parent = transform;
            penaltyTime.transform.localScale = new Vector3(1, 1, 1);
            penaltyTime.transform.localPosition = new Vector3(0, 150, 0);
        }
    }

    /// <summary>
    /// Handles a hit on the Type2 robot, which is the right pick. Each hit moves to the next round
    /// with a new grid and a new odd position, using the robo2 prefabs in round 2 and the robo9
    /// prefabs in round 3. The third correct hit stops the clock and scores the game.
    /// </summary>
    public virtual void OnRoboType2()
    {
        if (timerOn)
        {
            soundEffectController.PlaySoundEffect(19);
            phaseNo++;
            int nowPhaseNo = phaseNo;
            if (nowPhaseNo==(2))
            {
                i = 0;
                while (i < 25)
                {
                    UnityEngine.Object.Destroy(roboObject[i]);
                    i++;
                }
                randomPos = Random.Range(0, 25);
                correctRoboNo = randomPos;
                i = 0;
                while (i < 25)
                {
                    roboPos = SetRoboPos(i);
                    if (i == randomPos)
                    {
                        roboObject[i] = ((GameObject)Instantiate(robo2Type2Prefab));
                        roboObject[i].transform.parent = transform;
                        roboObject[i].transform.localScale = new Vector3(1, 1, 1);
                        roboObject[i].transform.localPosition = roboPos;
                    }
                    else
                    {
                        roboObject[i] = ((GameObject)Instantiate(robo2Type1Prefab));
                        roboObject[i].transform.parent = transform;
                        roboObject[i].transform.localScale = new Vector3(1, 1, 1);
                        roboObject[i].transform.localPosition = roboPos;
                    }
                    i++;
                }
            }
            else
            {
                if (nowPhaseNo==(3))
                {
                    DeleteDispRobo();
                    randomPos = Random.Range(0, 25);
                    correctRoboNo = randomPos;
                    i = 0;
                    while (i < 25)
                    {
                        roboPos = SetRoboPos(i);
                        if (i == randomPos)
                        {
                            roboObject[i] = ((GameObject)Instantiate(robo9Type2Prefab));
                            roboObject[i].transform.parent = transform;
                            roboObject[i].transform.localScale = new Vector3(1, 1, 1);
                            roboObject[i].transform.localPosition = roboPos;
                        }
                        else
                        {
                            roboObject[i] = ((GameObject)Instantiate(robo9Type1Prefab));
                            roboObject[i].transform.parent = transform;
                            roboObject[i].transform.localScale = new Vector3(1, 1, 1);
                            roboObject[i].transform.localPosition = roboPos;
                        }
                        i++;
                    }
                }
                else
                {
                    // `timerOn` is cleared before scoring, so `FixedUpdate` cannot also fire
                    // time-up in the same run.
                    timerOn = false;
                    Minigame1EndProc();
                }
            }
        }
    }

    /// <summary>
    /// Destroys the 25 grid robots. The array still holds the destroyed references until the next
    /// layout overwrites them.
    /// </summary>
    public virtual void DeleteDispRobo()
    {
        i = 0;
        while (i < 25)
        {
            UnityEngine.Object.Destroy(roboObject[i]);
            i++;
        }
    }

    /// <summary>
    /// Scores game 1 from total time including penalties: up to 5 s gives 3 stars and 6 coins, up
    /// to 10 s gives 2 and 4, up to 20 s gives 1 and 2, and anything slower gives nothing. For
    /// example, 12.4 s fails the first two tests and lands on 1 star and 2 coins.
    /// </summary>
    public virtual void Minigame1EndProc()
    {
        if (timer <= 5)
        {
            starRank = 3;
            getCoin = 6;
        }
        else
        {
            if (timer <= 10)
            {
                starRank = 2;
                getCoin = 4;
            }
            else
            {
                if (timer <= 20)
                {
                    starRank = 1;
                    getCoin = 2;
                }
                else
                {
                    starRank = 0;
                    getCoin = 0;
                }
            }
        }
        DispStarProc();
        StartCoroutine_Auto(MiniGameEndProc());
    }

    /// <summary>
    /// Result reveal shared by all three games. After 0.5 s each earned star lights in order, 0.5 s
    /// apart. The coin board appears only if coins were won, and the close button always comes
    /// last. `DispStarProc` must run before this starts, because it sets the star sprites used
    /// here.
    /// </summary>
    public virtual IEnumerator MiniGameEndProc()
    {
        yield return new WaitForSeconds(0.5f);
        if (starRank > 0)
        {
            effectController.MiniGameStarEffect(1);
            starSprite1.spriteName = "star_on";
            yield return new WaitForSeconds(0.5f);
        }
        if (starRank > 1)
        {
            effectController.MiniGameStarEffect(2);
            starSprite2.spriteName = "star_on";
            yield return new WaitForSeconds(0.5f);
        }
        if (starRank > 2)
        {
            effectController.MiniGameStarEffect(3);
            starSprite3.spriteName = "star_on";
            yield return new WaitForSeconds(0.5f);
        }
        if (getCoin > 0)
        {
            DispCoinBoardProc();
            coinBoardLabel.text = string.Empty;
            coinBoardLabelENG.text = string.Empty;
            if (StaticVar.language == "JPN")
            {
                // The Japanese text starts with a particle, so it reads as a continuation of
                // whatever the coin board shows before the label.
                coinBoardLabel.text = "を" + getCoin + "枚獲得しました";
            }
            else
            {
                coinBoardLabelENG.text = "Got " + getCoin + " coins!";
            }
        }
        DispCloseButton();
    }

    /// <summary>
    /// Creates the three-star container and keeps its star sprites for `MiniGameEndProc` to switch
    /// on.
    /// </summary>
    public virtual void DispStarProc()
    {
        starContainer = ((GameObject)Instantiate(starContainerPrefab));
        starContainer.transform.parent = transform;
        starContainer.transform.localScale = new Vector3(1, 1, 1);
        starContainer.transform.localPosition = new Vector3(0, 136, 0);
        starSprite1 = ((UISprite)starContainer.transform.FindChild("Star1").GetComponent("UISprite"));
        starSprite2 = ((UISprite)starContainer.transform.FindChild("Star2").GetComponent("UISprite"));
        starSprite3 = ((UISprite)starContainer.transform.FindChild("Star3").GetComponent("UISprite"));
    }

    public virtual void DispCoinBoardProc()
    {
        coinBoard = ((GameObject)Instantiate(coinBoardPrefab));
        coinBoard.transform.parent = transform;
        coinBoard.transform.localScale = new Vector3(1, 1, 1);
        coinBoard.transform.localPosition = new Vector3(0, 26, 0);
        coinBoardLabel = ((UILabel)coinBoard.transform.FindChild("Label").GetComponent("UILabel"));
        coinBoardLabelENG = ((UILabel)coinBoard.transform.FindChild("LabelENG").GetComponent("UILabel"));
    }

    /// <summary>
    /// Shown only on time-up. Only the label for the current language is filled, and the other
    /// stays empty.
    /// </summary>
    public virtual void TimeUpMessageBoardProc()
    {
        messageBoard = ((GameObject)Instantiate(messageBoardPrefab));
        messageBoard.transform.parent = transform;
        messageBoard.transform.localScale = new Vector3(1, 1, 1);
        messageBoard.transform.localPosition = new Vector3(0, 130, 0);
        messageBoardLabel = ((UILabel)messageBoard.transform.FindChild("Label").GetComponent("UILabel"));
        messageBoardLabelENG = ((UILabel)messageBoard.transform.FindChild("LabelENG").GetComponent("UILabel"));
        messageBoardLabel.text = string.Empty;
        messageBoardLabelENG.text = string.Empty;
        if (StaticVar.language == "JPN")
        {
            messageBoardLabel.text = "時間切れです";
        }
        else
        {
            messageBoardLabelENG.text = "Time up!";
        }
    }

    /// <summary>
    /// Real start of game 2: draws twelve distinct numbers, two from each of six bands, then
    /// shuffles them onto the twelve robots.
    /// </summary>
    public virtual void StartMiniGame2Proc()
    {
        roboCount = 0;
        descriptionLabel1.text = string.Empty;
        descriptionLabel2.text = string.Empty;
        descriptionLabelENG.text = string.Empty;
        i = 0;
        // Clears the draw table, so numbers from an earlier run cannot block new draws.
        while (i < orderNoTbl.Length)
        {
            orderNoTbl[i] = 0;
            i++;
        }
        i = 0;
        while (i < 2)
        {
            orderSetOn = true;
            while (orderSetOn)
            {
                // The upper bound of `Random.Range` is excluded, so this band yields indices 0 to
                // 9, shown as 1 to 10. The later bands yield 11 to 19, 21 to 29 and so on, shown
                // as 12 to 20, 22 to 30, up to 52 to 60. Each band has at least nine free values,
                // so drawing two distinct ones always ends.
                orderNo = Random.Range(0, 10);
                if (orderNoTbl[orderNo] == 0)
                {
                    orderNoTbl[orderNo] = 1;
                    orderSetOn = false;
                }
            }
            i++;
        }
        i = 0;
        while (i < 2)
        {
            orderSetOn = true;
            while (orderSetOn)
            {
                orderNo = Random.Range(11, 20);
                if (orderNoTbl[orderNo] == 0)
                {
                    orderNoTbl[orderNo] = 1;
                    orderSetOn = false;
                }
            }
            i++;
        }
        i = 0;
        while (i < 2)
        {
            orderSetOn = true;
            while (orderSetOn)
            {
                orderNo = Random.Range(21, 30);
                if (orderNoTbl[orderNo] == 0)
                {
                    orderNoTbl[orderNo] = 1;
                    orderSetOn = false;
                }
            }
            i++;
        }
        i = 0;
        while (i < 2)
        {
            orderSetOn = true;
            while (orderSetOn)
            {
                orderNo = Random.Range(31, 40);
                if (orderNoTbl[orderNo] == 0)
                {
                    orderNoTbl[orderNo] = 1;
                    orderSetOn = false;
                }
            }
            i++;
        }
        i = 0;
        while (i < 2)
        {
            orderSetOn = true;
            while (orderSetOn)
            {
                orderNo = Random.Range(41, 50);
                if (orderNoTbl[orderNo] == 0)
                {
                    orderNoTbl[orderNo] = 1;
                    orderSetOn = false;
                }
            }
            i++;
        }
        i = 0;
        while (i < 2)
        {
            orderSetOn = true;
            while (orderSetOn)
            {
                orderNo = Random.Range(51, 60);
                if (orderNoTbl[orderNo] == 0)
                {
                    orderNoTbl[orderNo] = 1;
                    orderSetOn = false;
                }
            }
            i++;
        }
        // Scans the table in ascending order, so `orderRoboNo` is filled from smallest to largest.
        // The cap at index 11 keeps the twelfth number inside the 12-slot array.
        roboNo = 0;
        i = 0;
        while (i < orderNoTbl.Length)
        {
            if (orderNoTbl[i] == 1)
            {
                orderRoboNo[roboNo] = i + 1;
                if (roboNo < 11)
                {
                    roboNo++;
                }
            }
            i++;
        }
        // Shuffle: every slot swaps with a random slot among 0 to 4, so the order shown differs
        // from the sorted fill.
        i = 0;
        while (i < orderRoboNo.Length)
        {
            tempOrderNo = orderRoboNo[i];
            orderNo = Random.Range(0, 5);
            orderRoboNo[i] = orderRoboNo[orderNo];
            orderRoboNo[orderNo] = tempOrderNo;
            i++;
        }
        i = 0;
        while (i < orderRoboNo.Length)
        {
            orderRoboLabel[i].text = string.Empty + orderRoboNo[i];
            i++;
        }
        DispTimer();
        timer = 0;
        timerOn = true;
    }

    /// <summary>
    /// Maps a slot 0 to 11 to a 3-column by 4-row grid, with x = -100 + 100*(n%3) and y = 60 -
    /// 80*(n/3). For example, slot 11 gives posX 2 and posY 3, so (100, -180).
    /// </summary>
    public virtual Vector3 SetOrderRoboPos(int setOrderRoboNo)
    {
        Vector3 result = new Vector3();
        int posX = 0;
        int posY = 0;
        int locPosx = 0;
        int locPosy = 0;
        if (setOrderRoboNo == 0)
        {
            result = new Vector3((-100), 60, 0);
        }
        else
        {
            posX = setOrderRoboNo % 3;
            posY = ((int)((setOrderRoboNo / 3)));
            locPosx = -100 + posX * 100;
            locPosy = 60 + posY * (-80);
            result = new Vector3(locPosx, locPosy, 0);
        }
        return result;
    }

    /// <summary>
    /// A tap is correct only if no robot still on the board has a lower number. Cleared robots hold
    /// 99, which is above the largest possible value 60, so they never count against a later tap.
    /// For example, with 5, 14 and 23 left, tapping 14 is a penalty and tapping 5 clears it.
    /// </summary>
    public virtual void OnOrderRobo(int touchRoboNo)
    {
        int roboNo = 0;
        bool errOn = false;
        if (timerOn)
        {
            roboNo = orderRoboNo[touchRoboNo];
            errOn = false;
            i = 0;
            while (i < orderRoboNo.Length)
            {
                if (orderRoboNo[i] < roboNo)
                {
                    errOn = true;
                }
                i++;
            }
            if (errOn)
            {
                soundEffectController.PlaySoundEffect(16);
                timer += 3f;
                penaltyTime = ((GameObject)Instantiate(penaltyTimePrefab));
                penaltyTime.transform.parent = transform;
                penaltyTime.transform.localScale = new Vector3(1, 1, 1);
                penaltyTime.transform.localPosition = new Vector3(0, 150, 0);
            }
            else
            {
                soundEffectController.PlaySoundEffect(19);
                effectController.MiniGame2CorrectAnswerEffect(touchRoboNo);
                UnityEngine.Object.Destroy(orderRobo[touchRoboNo]);
                orderRoboNo[touchRoboNo] = 99;
                roboCount++;
                // Twelve correct taps clear every robot and end the game.
                if (roboCount >= 12)
                {
                    timerOn = false;
                    Minigame2EndProc();
                }
            }
        }
    }

    /// <summary>
    /// Game 2 and game 3 share looser limits than game 1: up to 10 s gives 3 stars and 6 coins, up
    /// to 15 s gives 2 and 4, up to 25 s gives 1 and 2, and slower gives nothing.
    /// </summary>
    public virtual void Minigame2EndProc()
    {
        if (timer <= 10)
        {
            starRank = 3;
            getCoin = 6;
        }
        else
        {
            if (timer <= 15)
            {
                starRank = 2;
                getCoin = 4;
            }
            else
            {
                if (timer <= 25)
                {
                    starRank = 1;
                    getCoin = 2;
                }
                else
                {
                    starRank = 0;
                    getCoin = 0;
                }
            }
        }
        DispStarProc();
        StartCoroutine_Auto(MiniGameEndProc());
    }

    /// <summary>
    /// Real start of game 3: resets the pair state, deals the faces, removes the preview covers and
    /// starts the 3-second memorise countdown. `FixedUpdate` then covers the cards and starts the
    /// game clock.
    /// </summary>
    public virtual void StartMiniGame3Proc()
    {
        roboCount = 0;
        selectFirstCardNo = 0;
        touchOn = false;
        firstTouchOn = false;
        countDownTimerOn = false;
        descriptionLabel1.text = string.Empty;
        descriptionLabel2.text = string.Empty;
        descriptionLabelENG.text = string.Empty;
        if (StaticVar.language == "JPN")
        {
            descriptionLabel1.text = "ロボの位置をおぼえよう";
        }
        else
        {
            descriptionLabelENG.text = "Remember where the robots are!";
        }
        i = 0;
        while (i < roboCardNo.Length)
        {
            roboCardNo[i] = 0;
            i++;
        }
        // Deals five pairs: values 1 to 5 each go into two random empty slots out of 12. That
        // fills 10 slots and ends with two slots still at 0.
        roboNo = 1;
        i = 0;
        while (i < 5)
        {
            j = 0;
            while (j < 2)
            {
                cardSetOn = true;
                while (cardSetOn)
                {
                    cardNo = Random.Range(0, 12);
                    if (roboCardNo[cardNo] == 0)
                    {
                        roboCardNo[cardNo] = roboNo;
                        cardSetOn = false;
                    }
                }
                j++;
            }
            roboNo++;
            i++;
        }
        // The two slots still empty become pair 6, so every slot belongs to exactly one pair and
        // there are six pairs to find.
        i = 0;
        while (i < roboCardNo.Length)
        {
            if (roboCardNo[i] == 0)
            {
                roboCardNo[i] = 6;
            }
            i++;
        }
        i = 0;
        while (i < roboCardNo.Length)
        {
            roboPos = SetRoboCardPos(i);
            int cardType = roboCardNo[i];
            if (cardType==(1))
            {
                roboCard[i] = ((GameObject)Instantiate(robo1CardPrefab));
            }
            else
            {
                if (cardType==(2))
                {
                    roboCard[i] = ((GameObject)Instantiate(robo2CardPrefab));
                }
                else
                {
                    if (cardType==(3))
                    {
                        roboCard[i] = ((GameObject)Instantiate(robo3CardPrefab));
                    }
                    else
                    {
                        if (cardType==(4))
                        {
                            roboCard[i] = ((GameObject)Instantiate(robo8CardPrefab));
                        }
                        else
                        {
                            if (cardType==(5))
                            {
                                roboCard[i] = ((GameObject)Instantiate(robo9CardPrefab));
                            }
                            else
                            {
                                roboCard[i] = ((GameObject)Instantiate(robobCardPrefab));
                            }
                        }
                    }
                }
            }
            roboCard[i].transform.parent = transform;
            roboCard[i].transform.localScale = new Vector3(1, 1, 1);
            roboCard[i].transform.localPosition = roboPos;
            i++;
        }
        i = 0;
        while (i < frontCard.Length)
        {
            UnityEngine.Object.Destroy(frontCard[i]);
            i++;
        }
        countDownTimer = ((GameObject)Instantiate(countDownTimerPrefab));
        countDownTimer.transform.parent = transform;
        countDownTimer.transform.localScale = new Vector3(1, 1, 1);
        countDownTimer.transform.localPosition = new Vector3(0, 116, 0);
        countDownTimerLabel = ((UILabel)countDownTimer.GetComponent("UILabel"));
        timer = 0;
        countDownTimerOn = true;
    }

    /// <summary>
    /// Maps a slot 0 to 11 to a 4-column by 3-row grid, with x = -136 + 90*(n%4) and y = 30 -
    /// 90*(n/4). For example, slot 5 gives posX 1 and posY 1, so (-46, -60).
    /// </summary>
    public virtual Vector3 SetRoboCardPos(int setRoboCardNo)
    {
        Vector3 result = new Vector3();
        int posX = 0;
        int posY = 0;
        int locPosx = 0;
        int locPosy = 0;
        if (setRoboCardNo == 0)
        {
            result = new Vector3((-136), 30, 0);
        }
        else
        {
            posX = setRoboCardNo % 4;
            posY = ((int)((setRoboCardNo / 4)));
            locPosx = -136 + posX * 90;
            locPosy = 30 + posY * (-90);
            result = new Vector3(locPosx, locPosy, 0);
        }
        return result;
    }

    /// <summary>
    /// Coroutine handling a tap on a cover. The first tap uncovers one card and is remembered. The
    /// second tap uncovers another and compares pair values. A match leaves both uncovered. A
    /// mismatch waits 1 s and then puts both covers back. `touchOn` stays set during that wait, so
    /// taps in between are ignored.
    /// </summary>
    public virtual IEnumerator OnFrontCard(int touchCardNo)
    {
        if (timerOn)
        {
            if (touchOn == false)
            {
                touchOn = true;
                UnityEngine.Object.Destroy(frontCard[touchCardNo]);
                if (firstTouchOn == false)
                {
                    firstTouchOn = true;
                    selectFirstCardNo = touchCardNo;
                    touchOn = false;
                }
                else
                {
                    if (roboCardNo[selectFirstCardNo] == roboCardNo[touchCardNo])
                    {
                        soundEffectController.PlaySoundEffect(19);
                        roboCount++;
                        // Six matched pairs uncover the whole board.
                        if (roboCount >= 6)
                        {
                            timerOn = false;
                            Minigame3EndProc();
                        }
                    }
                    else
                    {
                        soundEffectController.PlaySoundEffect(16);
                        yield return new WaitForSeconds(1f);
                        // The re-created covers get `SetCardNo` again, so they can be tapped
                        // later.
                        roboPos = SetRoboCardPos(selectFirstCardNo);
                        frontCard[selectFirstCardNo] = ((GameObject)Instantiate(frontCardPrefab));
                        frontCard[selectFirstCardNo].transform.parent = transform;
                        frontCard[selectFirstCardNo].transform.localScale = new Vector3(1, 1, 1);
                        frontCard[selectFirstCardNo].transform.localPosition = roboPos;
                        frontCard[selectFirstCardNo].SendMessage("SetCardNo", selectFirstCardNo, SendMessageOptions.DontRequireReceiver);
                        roboPos = SetRoboCardPos(touchCardNo);
                        frontCard[touchCardNo] = ((GameObject)Instantiate(frontCardPrefab));
                        frontCard[touchCardNo].transform.parent = transform;
                        frontCard[touchCardNo].transform.localScale = new Vector3(1, 1, 1);
                        frontCard[touchCardNo].transform.localPosition = roboPos;
                        frontCard[touchCardNo].SendMessage("SetCardNo", touchCardNo, SendMessageOptions.DontRequireReceiver);
                    }
                    // Resets the pair state after either outcome, so the next tap starts a new
                    // pair.
                    selectFirstCardNo = 0;
                    firstTouchOn = false;
                    touchOn = false;
                }
            }
        }
    }

    /// <summary>
    /// Uses the same limits as `Minigame2EndProc`.
    /// </summary>
    public virtual void Minigame3EndProc()
    {
        if (timer <= 10)
        {
            starRank = 3;
            getCoin = 6;
        }
        else
        {
            if (timer <= 15)
            {
                starRank = 2;
                getCoin = 4;
            }
            else
            {
                if (timer <= 25)
                {
                    starRank = 1;
                    getCoin = 2;
                }
                else
                {
                    starRank = 0;
                    getCoin = 0;
                }
            }
        }
        DispStarProc();
        StartCoroutine_Auto(MiniGameEndProc());
    }

    /// <summary>
    /// Stores the banner slot that `OnCloseButton` reads. A value other than 0 or 1 selects the
    /// third coin position.
    /// </summary>
    public virtual void SetBannerPos(int setPosNo)
    {
        posNo = setPosNo;
    }
}
