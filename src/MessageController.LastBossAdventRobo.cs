/*
 * Runs the timed UI sequences for the final-boss ending, the advent robo encounter and several
 * in-play item banners, all as members of the MessageController partial class. Each step
 * instantiates a prefab, parents it under one of the panels found in InitProc, and then resets its
 * local scale and position. Coroutines pace the steps with WaitForSeconds. Flag fields such as
 * endRollOn, lastBossClearOn, cyaWaitOn and rapidFireBombStartOn hand control to Update, which
 * handles taps and per-frame animation. The ending runs LastBossDestroyMessage, then
 * LastBossCyaMessage, whose end roll leads through Update to LastBossCyaMessageProc. The robo path
 * runs StartAdventRoboProc, then DestroyAdventRobo or MistakeAdventRobo, and reaches
 * DispClearBoardPanel after the backed-up score and time are restored.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class MessageController : MonoBehaviour
{
    /// <summary>
    /// Opens the final boss stage: it clears leftover clear-screen UI, shows two fang sprites for 2
    /// seconds, then removes them together with clearBoardPanel. The fangs are held only in locals,
    /// so only this coroutine destroys them; if it is stopped early they stay on screen.
    /// </summary>
    public virtual IEnumerator LastBossBattleStartProc()
    {
        GameObject lastBossFangL = null;
        GameObject lastBossFangR = null;

        // サムネ画像アウト
        OutEveryplayThumbnail();
        // The ad banner is taken down only when adBannerOn is set, and that path also calls
        // DispItemBanner before the UpdateItemBanner call below.
        DeleteNendAdBannerProc();

        // worldClearMessage is destroyed only when one exists, so the sequence also runs when no
        // clear message was shown.
        if ((worldClearMessage != null)) {
            GameObject.Destroy(worldClearMessage);
        }

        UpdateItemBanner();

        lastBossFangL = (GameObject)Instantiate(lastBossFangLeftPrefab);
        // Parenting comes before the scale and position writes because assigning transform.parent
        // keeps the world transform; the local values set afterwards are what place the fang on
        // the panel. The two fangs sit at y=732 with x=362 and x=-370, nearly mirrored about the
        // panel centre.
        lastBossFangL.transform.parent = panel.transform;
        lastBossFangL.transform.localScale = new Vector3(1, 1, 1);
        lastBossFangL.transform.localPosition = new Vector3(362, 732, 0);

        lastBossFangR = (GameObject)Instantiate(lastBossFangRightPrefab);
        lastBossFangR.transform.parent = panel.transform;
        lastBossFangR.transform.localScale = new Vector3(1, 1, 1);
        lastBossFangR.transform.localPosition = new Vector3(-370, 732, 0);


        // WaitForSeconds runs on scaled time, so a Time.timeScale of 0 keeps the fangs on screen.
        yield return new WaitForSeconds(2f);
        GameObject.Destroy(lastBossFangL);
        GameObject.Destroy(lastBossFangR);
        // clearBoardPanel is removed only after the 2-second delay, so it stays visible behind the
        // fangs until they go.
        GameObject.Destroy(clearBoardPanel);
    }

    /// <summary>
    /// Builds the final boss result board and its buttons. All three buttons are parented to
    /// lastBossClearBoardPanel at its local origin. Because children are destroyed with their
    /// parent, destroying the board in LastBossCyaMessage also removes the buttons.
    /// </summary>
    public virtual void LastBossDestroyMessage()
    {
        lastBossClearBoardPanel = (GameObject)Instantiate(lastBossClearBoardPanelPrefab);
        lastBossClearBoardPanel.transform.parent = panel.transform;
        lastBossClearBoardPanel.transform.localScale = new Vector3(1, 1, 1);
        lastBossClearBoardPanel.transform.localPosition = new Vector3(0, -3, 0);
        // ★次のステージのボタンを出すかどうか
        if (StaticVar.lastBossClear == 2) {
            // The next-stage button is added only when StaticVar.lastBossClear is exactly 2; any
            // other value gives a board with just the replay and stage-select buttons.
            lastBossNextStageButton = (GameObject)Instantiate(lastBossNextStageButtonPrefab);
            lastBossNextStageButton.transform.parent = lastBossClearBoardPanel.transform;
            lastBossNextStageButton.transform.localScale = new Vector3(1, 1, 1);
            lastBossNextStageButton.transform.localPosition = new Vector3(0, 0, 0);
        }

        lastBossReplayButton = (GameObject)Instantiate(lastBossReplayButtonPrefab);
        lastBossReplayButton.transform.parent = lastBossClearBoardPanel.transform;
        lastBossReplayButton.transform.localScale = new Vector3(1, 1, 1);
        lastBossReplayButton.transform.localPosition = new Vector3(0, 0, 0);

        lastBossStageSelect = (GameObject)Instantiate(lastBossStageSelectPrefab);
        lastBossStageSelect.transform.parent = lastBossClearBoardPanel.transform;
        lastBossStageSelect.transform.localScale = new Vector3(1, 1, 1);
        lastBossStageSelect.transform.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Moves from the result board into the ending. It stores callType in lastBossCyaCallType,
    /// destroys the board together with its child buttons, places the earth plane and starts the
    /// credit roll.
    /// </summary>
    public virtual void LastBossCyaMessage(int callType)
    {
        lastBossCyaCallType = callType;

        GameObject.Destroy(lastBossClearBoardPanel);

        // earthPlane is placed in world space with no panel parent, at (36.7, 0, -10.45) and
        // turned 180 degrees about Y.
        earthPlane = (GameObject)Instantiate(earthPlanePrefab, new Vector3( 36.7f, 0.0f, -10.45f ), Quaternion.Euler( 0, -180, 0 ) );

        // DispCreditEndRoll only arms endRollOn. Update then slides the roll in and waits for a
        // tap before LastBossCyaMessageProc runs.
        DispCreditEndRoll();

    }

    /// <summary>
    /// Creates the credit roll under panel5 at y=-500 and arms the slide in Update. A
    /// StaticVar.language of "JPN" picks creditEndRollPrefab; every other value picks
    /// creditEndRollENGPrefab.
    /// </summary>
    public virtual void DispCreditEndRoll()
    {
        // エンドロール表示
        if (StaticVar.language == "JPN") {
            creditEndRoll = (GameObject)Instantiate(creditEndRollPrefab);
        } else {
            creditEndRoll = (GameObject)Instantiate(creditEndRollENGPrefab);
        }
        creditEndRoll.transform.parent = panel5.transform;
        creditEndRoll.transform.localScale = new Vector3(1, 1, 1);
        creditEndRoll.transform.localPosition = new Vector3(0, -500, 0);
        // endRollTimer must be reset before endRollOn is set, because Update uses it directly as
        // the Lerp factor; a stale value of 1 or more would finish the slide on its first frame.
        endRollTimer = 0;
        endRollOn = true;
    }

    /// <summary>
    /// Runs after the end-roll tap. It shows cyaGeneralBomb, then half a second later adds the
    /// thank-you message and a tap prompt, and sets lastBossClearOn. Update's next mouse-button
    /// release then removes the message and prompt and spawns the robo event.
    /// </summary>
    public virtual IEnumerator LastBossCyaMessageProc()
    {
        cyaGeneralBomb = (GameObject)Instantiate(cyaGeneralBombPrefab);
        cyaGeneralBomb.transform.parent = panel5.transform;
        cyaGeneralBomb.transform.localScale = new Vector3(1f, 1f, 1f);
        cyaGeneralBomb.transform.localPosition = new Vector3(120f, -280f, 0f);

        yield return new WaitForSeconds(0.5f);

        lastBossCyaMessage = (GameObject)Instantiate(lastBossCyaMessagePrefab);
        lastBossCyaMessage.transform.parent = panel5.transform;
        lastBossCyaMessage.transform.localScale = new Vector3(1, 1, 1);
        lastBossCyaMessage.transform.localPosition = new Vector3(64.0f, -267.0f, 0);

        // The prefab must contain children named "Label" and "LabelENG"; transform.Find returns
        // null for a missing child, and the GetComponent call on it would then throw.
        lastBossCyaMessageLabel = (UILabel)lastBossCyaMessage.transform.Find("Label").GetComponent("UILabel");
        lastBossCyaMessageLabelENG = (UILabel)lastBossCyaMessage.transform.Find("LabelENG").GetComponent("UILabel");

        // Both labels are blanked first and only the label for the current language is filled, so
        // the other one shows nothing.
        lastBossCyaMessageLabel.text = string.Empty;
        lastBossCyaMessageLabelENG.text = string.Empty;
        if (StaticVar.language == "JPN") {
            lastBossCyaMessageLabel.text = "キミのおかげで地球の\n危機は去った";
        } else {
            lastBossCyaMessageLabelENG.text = "Thanks to you, the world is no longer in danger.";
        }

        // tapObject is the shared field that Update destroys on the tap, so it must hold this
        // prompt when lastBossClearOn is set.
        tapObject = (GameObject)Instantiate(tapObjectPrefab);
        tapObject.transform.parent = panel5.transform;
        tapObject.transform.localScale = new Vector3(1, 1, 1);
        tapObject.transform.localPosition = new Vector3(92, -237, 0);

        lastBossClearOn = true;
    }

    /// <summary>
    /// Shows the farewell message and a tap prompt in the same spots LastBossCyaMessageProc uses,
    /// then sets cyaWaitOn. On the next release, Update removes the message, the prompt and the
    /// cyaGeneralBomb left from LastBossCyaMessageProc, and opens the expert-world message.
    /// </summary>
    public virtual void LastBossCyaMessage2()
    {
        lastBossCyaMessage = (GameObject)Instantiate(lastBossCyaMessagePrefab);
        lastBossCyaMessage.transform.parent = panel5.transform;
        lastBossCyaMessage.transform.localScale = new Vector3(1, 1, 1);
        lastBossCyaMessage.transform.localPosition = new Vector3(64.0f, -267.0f, 0);

        lastBossCyaMessageLabel = (UILabel)lastBossCyaMessage.transform.Find("Label").GetComponent("UILabel");
        lastBossCyaMessageLabelENG = (UILabel)lastBossCyaMessage.transform.Find("LabelENG").GetComponent("UILabel");

        lastBossCyaMessageLabel.text = string.Empty;
        lastBossCyaMessageLabelENG.text = string.Empty;
        if (StaticVar.language == "JPN") {
            lastBossCyaMessageLabel.text = "また会おう";
        } else {
            lastBossCyaMessageLabelENG.text = "Let's meet again someday!";
        }

        tapObject = (GameObject)Instantiate(tapObjectPrefab);
        tapObject.transform.parent = panel5.transform;
        tapObject.transform.localScale = new Vector3(1, 1, 1);
        tapObject.transform.localPosition = new Vector3(92, -237, 0);

        // cyaWaitOn starts the three-step tap chain in Update that ends by loading the Title
        // scene.
        cyaWaitOn = true;
    }

    /// <summary>
    /// Announces an advent robo. It plays sound effect 4 and shows a slide-in line for 0.9 seconds,
    /// then swaps that line for the warning for 3 seconds. It then names the robo by
    /// StaticVar.adventRoboNo and starts playController.AdventRoboProc, about 3.9 seconds after the
    /// call.
    /// </summary>
    public virtual IEnumerator StartAdventRoboProc()
    {
        UpdateItemBanner();

        soundEffectController.PlaySoundEffect(4);

        warningMessageStartLine = (GameObject)Instantiate(warningMessageStartLinePrefab);
        warningMessageStartLine.transform.parent = panel.transform;
        warningMessageStartLine.transform.localScale = new Vector3(1, 1, 1);
        warningMessageStartLine.transform.localPosition = new Vector3(0, 0, 0);

        yield return new WaitForSeconds(0.9f);

        warningMessage = (GameObject)Instantiate(warningMessagePrefab);
        warningMessage.transform.parent = panel.transform;
        warningMessage.transform.localScale = new Vector3(1, 1, 1);
        warningMessage.transform.localPosition = new Vector3(0, 0, 0);

        // The start line is destroyed only after the warning exists, so the swap happens within
        // one frame with no blank gap.
        GameObject.Destroy(warningMessageStartLine);
        yield return new WaitForSeconds(3f);

        GameObject.Destroy(warningMessage);
        adventRoboMessage = (GameObject)Instantiate(adventRoboMessagePrefab);
        adventRoboMessage.transform.parent = panel.transform;
        adventRoboMessage.transform.localScale = new Vector3(1, 1, 1);
        adventRoboMessage.transform.localPosition = new Vector3(0, 0, 0);

        adventRoboMessageLabel = (UILabel)adventRoboMessage.transform.FindChild("Label").GetComponent("UILabel");
        adventRoboMessageLabelENG = (UILabel)adventRoboMessage.transform.FindChild("LabelENG").GetComponent("UILabel");

        adventRoboMessageLabel.text = string.Empty;
        adventRoboMessageLabelENG.text = string.Empty;
        // Robo numbers 0 and 1 have their own names; any other value, including a negative one,
        // falls through to the default name.
        if (StaticVar.language == "JPN") {
            switch (StaticVar.adventRoboNo) {
                case 0:
                    adventRoboMessageLabel.text = "ぐるぐるひつじが現れた!";
                    break;
                case 1:
                    adventRoboMessageLabel.text = "もぐら三兄妹が現れた!";
                    break;
                default:
                    adventRoboMessageLabel.text = "たぬきちが現れた!";
                    break;
            }

        } else {
            switch (StaticVar.adventRoboNo) {
                case 0:
                    adventRoboMessageLabelENG.text = "GURUGURU Sheep appeared!";
                    break;
                case 1:
                    adventRoboMessageLabelENG.text = "Mole brother and sister appeared!";
                    break;
                default:
                    adventRoboMessageLabelENG.text = "TANUKICHI appeared!";
                    break;
            }

        }
        // With a 4-second destroy delay the name stays on screen while the fight, started on the
        // next line, is already running.
        GameObject.Destroy(adventRoboMessage, 4);

        // The fight coroutine is started on this component rather than on playController, so it
        // stops if this MessageController is destroyed.
        StartCoroutine(playController.AdventRoboProc());
    }

    /// <summary>
    /// Records a robo defeat and then plays the defeat sequence. The status and count are saved
    /// before the coroutine starts, so they are kept even if the scene changes during the sequence.
    /// </summary>
    public virtual void DestroyAdventRobo(Vector3 roboPos)
    {
        // 大ロボを倒した

        StaticVar.adventRoboStatusTbl[StaticVar.adventRoboNo] = 2;

        // Sets the defeated robo's StaticVar.adventRoboCount slot to 600, 150 or 300. Any robo
        // number other than 0 or 1 writes slot 2, while the status table above is indexed by
        // adventRoboNo itself. MistakeAdventRobo writes 80, 30 and 100 to the same slots.
        switch (StaticVar.adventRoboNo) {
        case 0:
            StaticVar.adventRoboCount[0] = 600;
            break;
        case 1:
            StaticVar.adventRoboCount[1] = 150;
            break;
        default:
            StaticVar.adventRoboCount[2] = 300;
            break;
        }

        // The save goes through SendMessage with DontRequireReceiver, so an ApplicationController
        // without an AdventRoboDataSaveProc handler is skipped silently; GameObject.Find returning
        // null would throw instead.
        GameObject.Find("ApplicationController").gameObject.SendMessage("AdventRoboDataSaveProc", SendMessageOptions.DontRequireReceiver);

        StartCoroutine(DestroyAdventRoboProc(roboPos));
    }

    /// <summary>
    /// Shows the defeat text for 4 seconds, drops 10 coins at roboPos after 1 second, and after 3
    /// more seconds chooses how the stage ends. With a network connection and checkShow returning
    /// true, it sets playStatus to "AdventClear", shows adventRoboClearMessage and stops there,
    /// leaving ClearAdventRoboProc to another caller such as AdventRoboClearCoinProc. Otherwise it
    /// calls ClearAdventRoboProc directly.
    /// </summary>
    public virtual IEnumerator DestroyAdventRoboProc(Vector3 roboPos)
    {
        UILabel adventRoboClearLabel1=null;
        UILabel adventRoboClearLabel2=null;
        UILabel adventRoboClearLabel3=null;
        UILabel adventRoboClearMovieButtonLabel=null;
        UILabel adventRoboClearCloseButtonLabel=null;

        UILabel adventRoboClearLabel1ENG=null;
        UILabel adventRoboClearLabel2ENG=null;
        UILabel adventRoboClearLabel3ENG=null;
        UILabel adventRoboClearMovieButtonLabelENG=null;
        UILabel adventRoboClearCloseButtonLabelENG=null;

        adventRoboMessage = (GameObject)Instantiate(adventRoboMessagePrefab);
        adventRoboMessage.transform.parent = panel.transform;
        adventRoboMessage.transform.localScale = new Vector3(1, 1, 1);
        adventRoboMessage.transform.localPosition = new Vector3(0, 0, 0);

        adventRoboMessageLabel = (UILabel)adventRoboMessage.transform.FindChild("Label").GetComponent("UILabel");
        adventRoboMessageLabelENG = (UILabel)adventRoboMessage.transform.FindChild("LabelENG").GetComponent("UILabel");

        adventRoboMessageLabel.text = string.Empty;
        adventRoboMessageLabelENG.text = string.Empty;
        if (StaticVar.language == "JPN") {
            switch (StaticVar.adventRoboNo) {
                case 0:
                    adventRoboMessageLabel.text = "ぐるぐるひつじをやっつけた!";
                    break;
                case 1:
                    adventRoboMessageLabel.text = "もぐら三兄妹をやっつけた!";
                    break;
                default:
                    adventRoboMessageLabel.text = "たぬきちをやっつけた!";
                    break;
            }

        } else {
            switch (StaticVar.adventRoboNo) {
                case 0:
                    adventRoboMessageLabelENG.text = "You defeated GURUGURU Sheep!";
                    break;
                case 1:
                    adventRoboMessageLabelENG.text = "You defeated Mole brother and sister!";
                    break;
                default:
                    adventRoboMessageLabelENG.text = "You defeated TANUKICHI!";
                    break;
            }

        }
        GameObject.Destroy(adventRoboMessage, 4);

        yield return new WaitForSeconds(1f);

        // UpdateMoveDispCoinProc is passed 10 and 0, and the inline note gives 10 as the coin
        // count.
        UpdateMoveDispCoinProc(roboPos, 10, 0); // コイン10枚を落とす

        yield return new WaitForSeconds(3f);

        // When offline, the clear message is skipped entirely and playStatus is left unchanged, so
        // the final check goes on to the clear board unless playStatus already reads
        // "AdventClear".
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            // インターネットが接続されてない場合
        }
        else {

            // ユニティアドを表示
            checkShowOn = UnityAdsController.checkShow();

            // The null check prevents a second clear message; if one already exists, playStatus is
            // not changed here.
            if ((checkShowOn == true) && (adventRoboClearMessage == null) ) {
                // 勝利メッセージ
                StaticVar.playStatus = "AdventClear"; // ゲームステータスをクリアに変更しておく

                // Setting playStatus to "AdventClear" before the final check is what stops
                // ClearAdventRoboProc from running at the end of this coroutine.
                adventRoboClearMessage = (GameObject)Instantiate(adventRoboClearMessagePrefab);
                adventRoboClearMessage.transform.parent = panel.transform;
                adventRoboClearMessage.transform.localScale = new Vector3(1, 1, 1);
                adventRoboClearMessage.transform.localPosition = new Vector3(0, -80, 0);


                // English texts are written only for "ENG", and in that case the Japanese labels
                // are blanked. Any other language keeps the prefab's own texts. Every lookup needs
                // its named child, and paths such as "MovieButton/Label" resolve through the
                // button children.
                if (StaticVar.language == "ENG") {
                    adventRoboClearLabel1 = (UILabel)adventRoboClearMessage.transform.FindChild("Label1").GetComponent("UILabel");
                    adventRoboClearLabel2 = (UILabel)adventRoboClearMessage.transform.FindChild("Label2").GetComponent("UILabel");
                    adventRoboClearLabel3 = (UILabel)adventRoboClearMessage.transform.FindChild("Label3").GetComponent("UILabel");

                    adventRoboClearLabel1ENG = (UILabel)adventRoboClearMessage.transform.FindChild("Label1ENG").GetComponent("UILabel");
                    adventRoboClearLabel2ENG = (UILabel)adventRoboClearMessage.transform.FindChild("Label2ENG").GetComponent("UILabel");
                    adventRoboClearLabel3ENG = (UILabel)adventRoboClearMessage.transform.FindChild("Label3ENG").GetComponent("UILabel");

                    adventRoboClearMovieButtonLabel = (UILabel)adventRoboClearMessage.transform.FindChild("MovieButton/Label").GetComponent("UILabel");
                    adventRoboClearMovieButtonLabelENG = (UILabel)adventRoboClearMessage.transform.FindChild("MovieButton/LabelENG").GetComponent("UILabel");

                    adventRoboClearCloseButtonLabel = (UILabel)adventRoboClearMessage.transform.FindChild("CloseButton/Label").GetComponent("UILabel");
                    adventRoboClearCloseButtonLabelENG = (UILabel)adventRoboClearMessage.transform.FindChild("CloseButton/LabelENG").GetComponent("UILabel");

                    adventRoboClearLabel1.text = string.Empty;
                    adventRoboClearLabel2.text = string.Empty;
                    adventRoboClearLabel3.text = string.Empty;
                    adventRoboClearMovieButtonLabel.text = string.Empty;
                    adventRoboClearCloseButtonLabel.text = string.Empty;

                    adventRoboClearLabel1ENG.text = "I knew you could do it!";
                    adventRoboClearLabel2ENG.text = "I found a cool video while you were fighting. Take a look when you get the chance.";
                    adventRoboClearLabel3ENG.text = "Here's 10 coins to thank you for taking that guy down.\nI hope it helps you beat the game!";
                    adventRoboClearMovieButtonLabelENG.text = "Watch video";
                    adventRoboClearCloseButtonLabelENG.text = "Refuse";
                }
            }
        }

        // Every path reaches this check after the 4-second wait; it is the only place in this
        // coroutine that ends the stage.
        if (StaticVar.playStatus != "AdventClear") ClearAdventRoboProc();
    }

    /// <summary>
    /// Ends a robo stage as cleared. It sets clearAdventOn and playStatus "Clear", greys the
    /// directional light, copies gameScoreBackup and clearTimeBackUp back into StaticVar, and
    /// starts DispClearBoardPanel. The restore must come before DispClearBoardPanel, which starts
    /// in the same frame.
    /// </summary>
    public virtual void ClearAdventRoboProc()
    {
        clearAdventOn = true;
        StaticVar.playStatus="Clear"; // ゲームステータスをクリアに変更しておく
        lightObject.color = Color.grey;

        StaticVar.gameScore = gameScoreBackup;
        StaticVar.clearTime = clearTimeBackUp;

        StartCoroutine( DispClearBoardPanel() ); // やっつけたら終わり
    }

    public virtual void AdventRoboClearCoin()
    {
        // Runs the coin reward as a coroutine owned by this component.
        StartCoroutine( AdventRoboClearCoinProc() );
    }

    /// <summary>
    /// Drops 10 coins at the fixed world point (6, 3, -6) and sends PaidCoinProc to the clear
    /// message if it still exists. After 2.5 seconds it ends the stage through ClearAdventRoboProc.
    /// adventRoboClearMessage is not destroyed here.
    /// </summary>
    public virtual IEnumerator AdventRoboClearCoinProc()
    {
        UpdateMoveDispCoinProc(new Vector3(6f,3f,-6f), 10, 0); // コイン10枚を落とす

        if(adventRoboClearMessage != null) adventRoboClearMessage.SendMessage("PaidCoinProc", SendMessageOptions.DontRequireReceiver);

        yield return new WaitForSeconds(2.5f);

        ClearAdventRoboProc();
    }

    /// <summary>
    /// Handles a robo loss: greys the light, writes 80, 30 or 100 into the robo's adventRoboCount
    /// slot and saves it. Any number other than 0 or 1 uses slot 2, and unlike DestroyAdventRobo
    /// this leaves adventRoboStatusTbl unchanged. After 2 seconds it shows the loss message for 5
    /// seconds, then restores the backed-up score and time and starts DispClearBoardPanel, about 7
    /// seconds after the call.
    /// </summary>
    public virtual IEnumerator MistakeAdventRobo()
    {
        // ロボにクリアされた
        lightObject.color = Color.grey;

        switch (StaticVar.adventRoboNo) {
        case 0:
            StaticVar.adventRoboCount[0] = 80;
            break;
        case 1:
            StaticVar.adventRoboCount[1] = 30;
            break;
        default:
            StaticVar.adventRoboCount[2] = 100;
            break;
        }

        GameObject.Find("ApplicationController").gameObject.SendMessage("AdventRoboDataSaveProc", SendMessageOptions.DontRequireReceiver);

        yield return new WaitForSeconds(2f);

        // An existing mistakeMessage is reused rather than duplicated. The delayed Destroy below
        // applies in either case, so the message disappears 5 seconds later.
        if (mistakeMessage == null) {
            if (StaticVar.language == "JPN") {
                mistakeMessage = (GameObject)Instantiate(mistakeMessagePrefab);
            } else {
                mistakeMessage = (GameObject)Instantiate(mistakeMessageENGPrefab);
            }
            mistakeMessage.transform.parent = panel.transform;
            mistakeMessage.transform.localScale = new Vector3(1, 1, 1);
            mistakeMessage.transform.localPosition = new Vector3(0, 0, 0);
        }
        GameObject.Destroy(mistakeMessage, 5);

        yield return new WaitForSeconds(5f);
        StaticVar.gameScore = gameScoreBackup;
        StaticVar.clearTime = clearTimeBackUp;

        StartCoroutine( DispClearBoardPanel() ); // 負けたら終わり
    }

    /// <summary>
    /// Shows the new-bomb message under panel2 at (0,-210) and sets its icon for bombNo 2 to 7; any
    /// other number leaves the prefab's icon. Bombs 5 and 7 are told to delete themselves. For
    /// other bombs the message stays until DeleteGetBombMessage runs.
    /// </summary>
    public virtual void DispGetBombMessage(int bombNo)
    {
        UISprite bombSprite=null;
        int bombCount;

        UILabel getBombMessageLabel1=null;
        UILabel getBombMessageLabel2=null;
        UILabel getBombMessageLabel1ENG=null;
        UILabel getBombMessageLabel2ENG=null;

        getBombMessage = (GameObject)Instantiate(getBombMessagePrefab);
        getBombMessage.transform.parent = panel2.transform;
        getBombMessage.transform.localScale = new Vector3(1, 1, 1);
        getBombMessage.transform.localPosition = new Vector3(0, -210, 0);

        // English texts are written only for "ENG", and the Japanese labels are blanked in that
        // case so only one set of text shows.
        if (StaticVar.language == "ENG") {
            getBombMessageLabel1 = (UILabel)getBombMessage.transform.Find("Label1").GetComponent("UILabel");
            getBombMessageLabel2 = (UILabel)getBombMessage.transform.Find("Label2").GetComponent("UILabel");
            getBombMessageLabel1ENG = (UILabel)getBombMessage.transform.Find("Label1ENG").GetComponent("UILabel");
            getBombMessageLabel2ENG = (UILabel)getBombMessage.transform.Find("Label2ENG").GetComponent("UILabel");

            getBombMessageLabel1.text = string.Empty;
            getBombMessageLabel2.text = string.Empty;
            getBombMessageLabel1ENG.text = "Congratulations!!";
            getBombMessageLabel2ENG.text = "Got a new bomb!";
        }

        bombSprite = (UISprite)getBombMessage.transform.Find("BombSprite").GetComponent("UISprite");

        switch (bombNo) {
        case 2:
            bombSprite.spriteName = "bomb2_icon_v2";
            break;
        case 3:
            bombSprite.spriteName = "bomb3_icon_v2";
            break;
        case 4:
            bombSprite.spriteName = "bomb4_icon_v2";
            break;
        case 5:
            bombSprite.spriteName = "bomb5_icon_v2";
            break;
        case 6:
            bombSprite.spriteName = "bomb6_icon_v2";
            break;
        case 7:
            // Bomb 7 reads unlockBombData[6], the zero-based slot for bomb 7. The value "2" picks
            // the power-up icon and any other value picks the normal icon.
            if (StaticVar.unlockBombData[6] == "2") {
                bombSprite.spriteName = "bomb7_powerup_icon";
            } else {
                bombSprite.spriteName = "bomb7_icon_v2";
            }
            break;
        }

        //  ヘルプ確認
        if (StaticVar.helpTipsDataTbl[1] == 0) {
            // Runs only while help slot 1 is still 0. bombCount tallies the first seven
            // unlockBombData entries that do not equal the integer 0 under object.Equals. A count
            // of 2 or more marks slot 1 as shown and sets helpTipsOn, so later calls skip this
            // block.
            bombCount = 0;
            for (i=0; i <= 6; i++) {
                if (!object.Equals(StaticVar.unlockBombData[i], 0)) bombCount++;
            }

            if (bombCount >= 2) {
                StaticVar.helpTipsDataTbl[1] = 1;
                StaticVar.helpTipsOn = true;
            }
        }

        // StartAutoDelete is sent with DontRequireReceiver, so a prefab without that handler
        // simply keeps its message on screen.
        if (bombNo==5 || bombNo==7) getBombMessage.SendMessage("StartAutoDelete",SendMessageOptions.DontRequireReceiver);
    }

    public virtual void DeleteGetBombMessage()
    {
        // Only the object currently held in getBombMessage is destroyed; the null check skips the
        // call when no message was created.
        if ( getBombMessage != null ) GameObject.Destroy(getBombMessage);
    }

    /// <summary>
    /// Shows the retire confirmation board under panel at (0,-77). The board is held only in a
    /// local, so nothing here keeps a reference to remove it later.
    /// </summary>
    public virtual void DispRetireConfi()
    {
        GameObject retireConfiBoard = null;

        retireConfiBoard = (GameObject)Instantiate(retireConfiBoardPrefab);
        retireConfiBoard.transform.parent = panel.transform;
        retireConfiBoard.transform.localScale = new Vector3(1, 1, 1);
        retireConfiBoard.transform.localPosition = new Vector3(0, -77, 0);
    }

    /// <summary>
    /// Same layout as DispRetireConfi but uses moveStageConfiBoardPrefab; the local variable reuses
    /// the retireConfiBoard name.
    /// </summary>
    public virtual void DispMoveStageConfi()
    {
        GameObject retireConfiBoard = null;

        retireConfiBoard = (GameObject)Instantiate(moveStageConfiBoardPrefab);
        retireConfiBoard.transform.parent = panel.transform;
        retireConfiBoard.transform.localScale = new Vector3(1, 1, 1);
        retireConfiBoard.transform.localPosition = new Vector3(0, -77, 0);
    }

    /// <summary>
    /// Shows the chain bonus and adds it to the score. The chain shown is StaticVar.chainCount
    /// minus 1, and the bonus is 3000 per chain. For example, a chainCount of 4 shows "3 CHAIN" and
    /// adds 9000. A chainCount of 1 adds 0, and a chainCount of 0 shows -1 and adds -3000.
    /// </summary>
    public virtual void DispChainBonusMessage()
    {
        GameObject chainBonusMessage = null;

        UILabel chainValueMessage = null;
        UILabel chainBonusMessageLabel = null;

        int chainValue;
        int chainBonus;

        chainValue = StaticVar.chainCount - 1;

        chainBonusMessage = (GameObject)Instantiate(chainBonusMessagePrefab);
        chainBonusMessage.transform.parent = panel.transform;
        chainBonusMessage.transform.localScale = new Vector3(1, 1, 1);
        chainBonusMessage.transform.localPosition = new Vector3(0, 0, 0);

        chainValueMessage = (UILabel)chainBonusMessage.transform.Find("ChainValue").GetComponent("UILabel");
        chainValueMessage.text = string.Empty + chainValue + " " + "CHAIN";

        chainBonusMessageLabel = (UILabel)chainBonusMessage.transform.Find("ChainBonus").GetComponent("UILabel");

        chainBonus = chainValue * 3000;
        chainBonusMessageLabel.text = string.Empty + chainBonus;

        // The fade to alpha 0 and the 60-unit rise both last 1.5 seconds, matching the delayed
        // Destroy, so the popup is removed as the tweens finish.
        TweenAlpha.Begin(chainBonusMessage, 1.5f, 0);
        TweenPosition.Begin(chainBonusMessage, 1.5f, new Vector3( chainBonusMessage.transform.localPosition.x, chainBonusMessage.transform.localPosition.y + 60, -1 ) );

        StaticVar.gameScore += chainBonus;
        // scoreLabel is assigned in InitProc only when a "Score" object exists in the scene.
        scoreLabel.text = string.Empty + StaticVar.gameScore;

        GameObject.Destroy( chainBonusMessage, 1.5f);
    }


    /// <summary>
    /// Starts the infinite-energy item in two phases. This method resets infiniteEnergyTimer and
    /// sets infiniteEnergyStartOn. After 2 seconds Update creates the countdown board and switches
    /// to infiniteEnergyOn for a 10-second countdown. The shared messageBanner is created only when
    /// none exists, so a banner left by DispRapidFireBombTimer keeps its text.
    /// </summary>
    public virtual void DispInfiniteEnergyTimer()
    {
        infiniteEnergyTimer = 0;
        infiniteEnergyStartOn = true;
        infiniteEnergyOn = false;

        if (messageBanner == null) {
            messageBanner = (GameObject)Instantiate(messageBannerPrefab);
            messageBanner.transform.parent = panel.transform;
            messageBanner.transform.localScale = new Vector3(1, 1, 1);
            messageBanner.transform.localPosition = new Vector3(0, -120, 0);

            messageBannerLabel = (UILabel)messageBanner.transform.FindChild("Label").GetComponent("UILabel");
            messageBannerLabelENG = (UILabel)messageBanner.transform.FindChild("LabelENG").GetComponent("UILabel");

            messageBannerLabel.text = string.Empty;
            messageBannerLabelENG.text = string.Empty;
            if (StaticVar.language == "JPN") {
                messageBannerLabel.text = "無限エネルギー";
            } else {
                messageBannerLabelENG.text = "Unlimited Energy";
            }
        }

        // An object named "Energy" must exist, because SendMessage is called on the result of Find
        // without a null check.
        GameObject.Find("Energy").SendMessage("StartEnergyAnimation", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Stops infinite energy: it clears both phase flags, removes the countdown board, restarts the
    /// energy animation unless playStatus is "Over" or "Clear", and asks the item banner to
    /// refresh. Update calls it once the countdown passes 10 seconds, after clearing
    /// StaticVar.useItemInfiniteEnergy. messageBanner is left in place.
    /// </summary>
    public virtual void DeleteInfiniteEnergyTimer()
    {
        infiniteEnergyStartOn = false;
        infiniteEnergyOn = false;

        if (itemTimerBoard != null) GameObject.Destroy(itemTimerBoard);

        if (StaticVar.playStatus == "Over" || StaticVar.playStatus=="Clear") {

        } else {
            GameObject.Find("Energy").SendMessage("StartEnergyAnimation", SendMessageOptions.DontRequireReceiver);
        }

        if (itemBanner != null) itemBanner.SendMessage("UpdateDispItemBanner", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Starts rapid-fire bombs. It shows the shared banner if none exists, stops the energy
    /// animation, and places a dark shadow hand at (24,-300) and a hand at (40,-265). Update slides
    /// the hand onto its shadow over 1 second. The 5-second countdown begins only at the next
    /// mouse-button press, not after a delay.
    /// </summary>
    public virtual void DispRapidFireBombTimer()
    {
        if (messageBanner == null) {
            messageBanner = (GameObject)Instantiate(messageBannerPrefab);
            messageBanner.transform.parent = panel.transform;
            messageBanner.transform.localScale = new Vector3(1, 1, 1);
            messageBanner.transform.localPosition = new Vector3(0, -120, 0);

            messageBannerLabel = (UILabel)messageBanner.transform.FindChild("Label").GetComponent("UILabel");
            messageBannerLabelENG = (UILabel)messageBanner.transform.FindChild("LabelENG").GetComponent("UILabel");

            messageBannerLabel.text = string.Empty;
            messageBannerLabelENG.text = string.Empty;
            if (StaticVar.language == "JPN") {
                messageBannerLabel.text = "ボム連射";
            } else {
                messageBannerLabelENG.text = "Rapid-fire Bombs";
            }
        }

        GameObject.Find("Energy").SendMessage("StopEnergyAnimation", SendMessageOptions.DontRequireReceiver);

        handMarkShadow = (GameObject)Instantiate(handMarkPrefab);
        handMarkShadow.transform.parent = panel.transform;
        handMarkShadow.transform.localScale = new Vector3(1, 1, 1);
        handMarkShadow.transform.localPosition = new Vector3(24, -300, 0);

        handMarkShadowSprite = (UISprite)handMarkShadow.GetComponent("UISprite");
        // Tinting the second copy of handMarkPrefab black at 0.7 alpha makes it read as the hand's
        // shadow.
        handMarkShadowSprite.color = new Color(0, 0, 0, 0.7f);

        handMark = (GameObject)Instantiate(handMarkPrefab);
        handMark.transform.parent = panel.transform;
        handMark.transform.localScale = new Vector3(1, 1, 1);
        handMark.transform.localPosition = new Vector3(40, -265, 0);

        rapidFireAnimeTimer = 0;
        rapidFireAnimeOn = true;

        // rapidFireBombOn stays false until the press. Update's press handler then clears
        // rapidFireBombStartOn and rapidFireAnimeOn and removes both hands.
        rapidFireBombStartOn = true;
        rapidFireBombOn = false;
    }

    /// <summary>
    /// Counterpart of DeleteInfiniteEnergyTimer for rapid fire. Update calls it after 5 seconds,
    /// then sends SetCatapaltShotOn to the "Catapalt" object. It restarts the energy animation
    /// stopped in DispRapidFireBombTimer unless the game is over or cleared.
    /// </summary>
    public virtual void DeleteRapidFireBombTimer()
    {
        rapidFireBombStartOn = false;
        rapidFireBombOn = false;

        if (itemTimerBoard != null) GameObject.Destroy(itemTimerBoard);

        if (StaticVar.playStatus == "Over" || StaticVar.playStatus=="Clear") {

        } else {
            GameObject.Find("Energy").SendMessage("StartEnergyAnimation", SendMessageOptions.DontRequireReceiver);
        }

        if (itemBanner != null) itemBanner.SendMessage("UpdateDispItemBanner", SendMessageOptions.DontRequireReceiver);
    }
}
