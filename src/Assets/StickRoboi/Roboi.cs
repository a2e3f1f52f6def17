/*
 * Drives one tappable robot that holds the player's coins and later pays them back. Awake looks up
 * the cameras, panel and controllers by name and attaches a shadow. Start resets the flags,
 * records StaticVar.shotCount and works out the robot's slot number. While StaticVar.playStatus is
 * "Play" or "Fire", Update moves one coin from the StaticVar counters into eatCoinCount or
 * eatBuyCoinCount on each tap release, cycles the speech bubble, or slides the robot away unfed.
 * The damage methods share the roboDestroyOn guard; RoboDestroy or ExtraBombDamage then run
 * DrowLotsCoin to pay out or forfeit the eaten coins.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ロボットの処理クラス
/// </summary>
public class Roboi : MonoBehaviour
{
    /// <summary>得点</summary>
    public int scorePoint;

    /// <summary>カラー</summary>
    public int scoreColor;

    /// <summary>ロボット影Prefab</summary>
    public GameObject roboShadowPrefab;

    /// <summary>コイン食べPrefab</summary>
    public GameObject eatCoinPrefab;

    /// <summary>コイン吹き出しPrefab</summary>
    public GameObject eatCoinBubblePrefab;

    /// <summary>コイン吹き出し2Prefab</summary>
    public GameObject eatCoinBubble2Prefab;

    /// <summary>コイン吹き出し3Prefab</summary>
    public GameObject eatCoinBubble3Prefab;

    /// <summary>吹き出しコインPrefab</summary>
    public GameObject eatBubbleCoinPrefab;

    /// <summary>コイン吹き出しラベルPrefab</summary>
    public GameObject eatCoinBubbleLabelPrefab;

    /// <summary>はずれメッセージPrefab</summary>
    public GameObject hazureMessagePrefab;

    /// <summary>カメラ</summary>
    private Camera mCam;
    
    /// <summary>ＵＩカメラ</summary>
    private Camera mUICam;
    
    /// <summary>コイン吹き出し</summary>
    private GameObject eatCoinBubble;
    
    /// <summary>コイン吹き出し2</summary>
    private GameObject eatCoinBubble2;

    /// <summary>コイン吹き出し3</summary>
    private GameObject eatCoinBubble3;

    /// <summary>吹き出しコイン</summary>
    private GameObject eatBubbleCoin;

    /// <summary>コイン吹き出しラベル</summary>
    private GameObject eatCoinBubbleLabel;

    /// <summary>ロボット影</summary>
    private GameObject roboShadow;

    /// <summary>はずれメッセージ</summary>
    private GameObject hazureMessage;

    /// <summary>プレイモードコントローラー</summary>
    private PlayModeController playController;

    /// <summary>エフェクトコントローラー</summary>
    private EffectController effectController;

    /// <summary>サウンドエフェクトコントローラー</summary>
    private SoundEffectController soundEffectController;

    /// <summary>メッセージコントローラー</summary>
    private MessageController messageController;

    /// <summary>ロボット破壊フラグ</summary>
    private bool roboDestroyOn;

    /// <summary>ロボットタッチフラグ</summary>
    private bool touchRoboiOn;

    /// <summary>序盤フェーズフラグ</summary>
    private bool firstPhaseOn;

    /// <summary>ロボット連続タッチカウンター</summary>
    private int touchRoboiCount;

    /// <summary>コイン食べ数</summary>
    private int eatCoinCount;

    /// <summary>購入コイン食べ数</summary>
    private int eatBuyCoinCount;

    /// <summary>コイン食べ合計数</summary>
    private int eatTotalCoinCount;

    /// <summary>タイマー</summary>
    private float timer;

    /// <summary>ray変数</summary>
    private Ray ray;

    /// <summary>hit変数</summary>
    private RaycastHit hit;

    /// <summary>パネル</summary>
    private GameObject panel;

    /// <summary>吹き出しの表示位置</summary>
    private Vector3 bubblePos;

    /// <summary>コイン吹き出しラベルUILabelコンポーネント</summary>
    private UILabel eatCoinBubbleLabelUILabel;

    /// <summary>吹き出しNo</summary>
    private int bubbleNo;
    
    /// <summary>逃げ開始位置</summary>
    private Vector3 fromPos;

    /// <summary>逃げ終了位置</summary>
    private Vector3 toPos;

    /// <summary>ベットフラグ</summary>
    private bool betOn;

    /// <summary>逃げフラグ</summary>
    private bool runawayOn;

    /// <summary>発射数</summary>
    private int shotCountOld;

    /// <summary>逃げカウンター</summary>
    private int runawayCount;

    /// <summary>だるまの位置No</summary>
    private int roboiPosNo;

    ///=========================================
    /// <summary>
    /// アウェイクイベント
    /// </summary>
    ///=========================================
    public virtual void Awake()
    {
        //----カメラ取得
        mCam = Camera.main;

        //----ＵＩカメラ取得
        mUICam = (Camera)GameObject.Find("UI Root/Camera").GetComponent(typeof(Camera));

        //----パネル取得
        panel = GameObject.Find("Panel");

        //----プレイモードコントローラー取得
        playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));

        //----エフェクトコントローラー取得
        effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));

        //----サウンドエフェクトコントローラー取得
        soundEffectController = (SoundEffectController)GameObject.Find("SoundEffectController").GetComponent(typeof(SoundEffectController));

        //----メッセージコントローラー取得
        messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));

        //----ロボット影表示
        roboShadow = (GameObject)Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90, 0, 0));
        // The shadow is spawned at the robot's position, rotated 90 degrees about X so it lies
        // flat. Its world height is then pinned to 0.3, whatever height the robot stands at.
        // Vector3 is a struct, so the copy is edited and then written back to transform.position.
        // Changing shadowPos alone would not move the shadow.
        Vector3 shadowPos = roboShadow.transform.position;
        // A fixed 0.3 rather than an offset from the robot gives every robot's shadow the same
        // height. For example, a robot at y = 2 still gets a shadow at y = 0.3.
        shadowPos.y = 0.3f;
        // This write-back is what moves the shadow. Only y has changed so far, so x and z still
        // match the robot's position.
        roboShadow.transform.position = shadowPos;
        // The position is read back after the previous write. The z offset below then starts from
        // the already lowered y, so both adjustments survive.
        shadowPos = roboShadow.transform.position;
        // The shadow sits 0.7 units toward negative z from the robot, while x stays equal to the
        // robot's x. For example, a robot at z = -1.0 gets a shadow at z = -1.7.
        shadowPos.z = transform.position.z - 0.7f;
        // Only z changes in this write. The 0.3 height from the earlier write is carried along in
        // shadowPos.
        roboShadow.transform.position = shadowPos;
        // Parenting comes after positioning, and assigning Transform.parent keeps the current
        // world position. The 0.3 height and the 0.7 z offset therefore become a fixed local
        // offset. From then on the shadow moves with the robot, including during the runaway
        // slide, and it is removed with the robot when Destroy(gameObject) runs.
        roboShadow.transform.parent = transform;
    }

    ///=========================================
    /// <summary>
    /// 開始イベント
    /// </summary>
    ///=========================================
    public virtual void Start()
    {
        //----アニメーションクロスフェイドトレンジション
        ((Animation)(gameObject.GetComponent("Animation"))).CrossFade("idle");

        //----序盤フェーズフラグON
        firstPhaseOn = true;
        
        //----ロボット破壊フラグOFF
        roboDestroyOn = false;

        //----ロボットタッチフラグOFF
        touchRoboiOn = false;

        //----タイマー初期化
        timer = 0;

        //----ベットフラグOFF
        betOn = false;

        //----逃げフラグOFF
        runawayOn = false;

        //----発射数代入
        shotCountOld = StaticVar.shotCount;

        //----だるまの位置No取得
        SetRoboiPosNoProc();
    }

    ///=========================================
    /// <summary>
    /// 更新イベント
    /// </summary>
    ///=========================================
    public virtual void Update()
    {
        //----タップ状態の場合
        if (StaticVar.playStatus == "Play" || StaticVar.playStatus == "Fire")
        {
            //----ベットフラグ、逃げフラグがOFF、かつ、発射数変化数場合
            if (!betOn && !runawayOn && StaticVar.shotCount != shotCountOld)
            {
                //----発射数代入
                shotCountOld = StaticVar.shotCount;
                                
                //----逃げカウンター加算
                runawayCount++;

                //----逃げカウンター 4以上の場合
                if (runawayCount >= 4)
                {
                    //----コイン食べ数 0 、かつ、購入コイン食べ数 0 の場合
                    if (eatCoinCount == 0 && eatBuyCoinCount == 0)
                    {
                        //----効果音再生 こんこん
                        soundEffectController.PlaySoundEffect(6);

                        //----吹き出し削除処理
                        DeleteBubbleProc();

                        //----逃げ開始位置代入
                        fromPos = transform.position;
                        // Runaway is reached only while betOn is false, that is, before any tap
                        // release on this robot. It also needs runawayCount to have counted four
                        // changes of StaticVar.shotCount. Each change is counted once, because
                        // shotCountOld is updated before the increment. The slide starts from the
                        // current x and z but at height 3, so the robot jumps to y = 3 on the
                        // first lerp frame.
                        fromPos.y = 3;

                        //----逃げ終了位置代入
                        toPos = transform.position;
                        // The end point keeps the robot's z but moves it to x = -3. For a robot at
                        // (6, 0, -1), the path runs from (6, 3, -1) to (-3, 3, -1). The timer
                        // grows by twice Time.deltaTime, so the lerp reaches toPos after about 0.5
                        // seconds. The robot is destroyed on the first frame where timer exceeds
                        // 1.
                        toPos.x = -3;
                        // Using the same y at both ends keeps the slide level. While runawayOn is
                        // true, the input and bubble branch below is skipped, so taps no longer
                        // reach this robot. DeleteBubbleProc has just destroyed eatCoinBubble
                        // together with its child bubbles.
                        toPos.y = 3;

                        //----タイマー初期化
                        timer = 0;

                        //----逃げフラグON
                        runawayOn = true;
                    }
                    else
                    {
                        //----逃げカウンター初期化
                        runawayCount = 0;
                    }
                }
            }

            //----逃げフラグがONの場合
            if (runawayOn)
            {
                //----タイマー加算
                timer += Time.deltaTime * 2;

                //----線形補間
                transform.position = Vector3.Lerp(fromPos, toPos, timer);
                
                //----タイマー 1 より大きい場合
                if (timer > 1)
                {
                    //----自信削除
                    Destroy(gameObject);
                }
            }
            else
            {
                //----ピンポイントボム未使用の場合
                if (!StaticVar.useItemPinPointBomb)
                {
                    //----指が触られた場合
                    if (Input.GetMouseButtonDown(0))
                    {
                        //----RAY位置取得
                        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                        //----RAYがあたった場合
                        if (Physics.Raycast(ray, out hit, 20))
                        {
                            //----当たったオブジェクトがロボットの場合
                            if (hit.collider == (Collider)(gameObject.GetComponent(typeof(Collider))))
                            {
                                //---- ロボットタッチフラグON
                                touchRoboiOn = true;
                            }
                        }

                        //----序盤フェーズフラグがONの場合
                        if (firstPhaseOn)
                        {
                            //----序盤フェーズフラグOFF
                            firstPhaseOn = false;

                            //----コイン吹き出し表示
                            DispEatCoinBubble();

                            //----コイン吹き出し2表示
                            DispEatCoinBubble2();

                            //----コイン吹き出し3表示
                            DispEatCoinBubble3();

                            //----吹き出しNo代入
                            bubbleNo = 3;

                            //----タイマー初期化
                            timer = 0;
                        }
                    }

                    //----指が離された場合
                    if (Input.GetMouseButtonUp(0) && touchRoboiOn)
                    {
                        //----効果音再生 コインを入れる音再生
                        StartCoroutine(soundEffectController.GetCoinSoundEffect(1));

                        //----ベットフラグON
                        betOn = true;

                        //----ロボットタッチフラグOFF
                        touchRoboiOn = false;

                        //----ロボット連続タッチカウンター加算
                        touchRoboiCount++;

                        //----ロボット連続タッチカウンター 10 より大きい場合
                        if (touchRoboiCount > 10)
                        {
                            //----コインカウンター 加算
                            StaticVar.coinCount += eatCoinCount;

                            //----購入コインカウンター 加算
                            StaticVar.buyCoinCount += eatBuyCoinCount;

                            //----コイン表示メッセージ送信
                            playController.SendMessage("UpdateDispCoin", SendMessageOptions.DontRequireReceiver);

                            //----ロボット連続タッチカウンター 初期化
                            touchRoboiCount = 0;

                            //----コイン食べ数 初期化
                            eatCoinCount = 0;

                            //----購入コイン食べ数 初期化
                            eatBuyCoinCount = 0;

                            //----アニメーションクロスフェイドトレンジション
                            ((Animation)(gameObject.GetComponent("Animation"))).CrossFade("reset");
                            ((Animation)(gameObject.GetComponent("Animation"))).CrossFadeQueued("idle");
                        }
                        else
                        {
                            //----コインがなくなった場合
                            if (StaticCoin.TotalCoin() == 0)
                            {
                                //----0 より大きい場合
                                if (touchRoboiCount > 0)
                                {
                                    //----コインカウンター 加算
                                    StaticVar.coinCount += eatCoinCount;

                                    //----購入コインカウンター 加算
                                    StaticVar.buyCoinCount += eatBuyCoinCount;

                                    //----コイン表示メッセージ送信
                                    playController.SendMessage("UpdateDispCoin", SendMessageOptions.DontRequireReceiver);

                                    //----ロボット連続タッチカウンター 初期化
                                    touchRoboiCount = 0;

                                    //----コイン食べ数 初期化
                                    eatCoinCount = 0;

                                    //----購入コイン食べ数 初期化
                                    eatBuyCoinCount = 0;

                                    //----アニメーションクロスフェイドトレンジション
                                    ((Animation)(gameObject.GetComponent("Animation"))).CrossFade("reset");
                                    ((Animation)(gameObject.GetComponent("Animation"))).CrossFadeQueued("idle");
                                }
                            }
                            else
                            {
                                //----購入コインカウンタが 0 より大きい場合
                                if (StaticVar.buyCoinCount > 0)
                                {
                                    //----購入コインカウンター  減算
                                    StaticVar.buyCoinCount--;

                                    //----購入コイン食べ数 加算
                                    eatBuyCoinCount++;
                                }
                                else
                                {
                                    //----コインカウンター 減算
                                    StaticVar.coinCount--;

                                    //----コイン食べ数 加算
                                    eatCoinCount++;
                                }

                                //----コイン表示メッセージ送信
                                playController.SendMessage("UpdateDispCoin", SendMessageOptions.DontRequireReceiver);

                                //----アニメーションクロスフェイドトレンジション
                                ((Animation)(gameObject.GetComponent("Animation"))).CrossFade("eat");
                                ((Animation)(gameObject.GetComponent("Animation"))).CrossFadeQueued("idle");

                                //----コイン食べエフェクトPrefabインスタンス化
                                Instantiate(eatCoinPrefab, transform.position, Quaternion.Euler(0, 180, 0));
                            }
                        }

                        //----タイマー初期化
                        timer = 0;

                        //----コイン吹き出しnull以外の場合
                        if (eatCoinBubble != null)
                        {
                            //----コイン吹き出し削除
                            Destroy(eatCoinBubble);
                        }

                        //----コイン吹き出し表示
                        DispEatCoinBubble();

                        //----コイン吹き出し2表示
                        DispEatCoinBubble2();

                        //----コイン吹き出し3表示
                        DispEatCoinBubble3();
                        //----吹き出しNo代入
                        bubbleNo = 3;
                    }
                }

                //----タイマー加算
                timer += Time.deltaTime;

                //----序盤フェーズフラグOFF、かつ、タイマー 1 より大きい場合
                if (!firstPhaseOn && timer > 1)
                {
                    //----タイマー初期化
                    timer = 0;

                    //----吹き出しNoが 3 場合
                    if (bubbleNo == 3)
                    {
                        //----吹き出しNo代入
                        bubbleNo = 0;

                        //----コイン吹き出しnull以外の場合
                        if (eatCoinBubble != null)
                        {
                            //----コイン吹き出し削除
                            Destroy(eatCoinBubble);
                        }
                    }
                    else if (bubbleNo == 0)
                    {
                        //----吹き出しNo代入
                        bubbleNo = 1;

                        //----コイン吹き出し表示
                        DispEatCoinBubble();
                    }
                    else if (bubbleNo == 1)
                    {
                        //----吹き出しNo代入
                        bubbleNo = 2;

                        //----コイン吹き出し2表示
                        DispEatCoinBubble2();
                    }
                    else
                    {
                        //----吹き出しNo代入
                        bubbleNo = 3;

                        //----コイン吹き出し3表示
                        DispEatCoinBubble3();
                    }
                }
            }
        }
        else
        {
            //----タイマー初期化
            timer = 0;
            
            //----吹き出しNo初期化
            bubbleNo = 0;

            //----吹き出し削除処理
            DeleteBubbleProc();
        }
    }

    ///=========================================
    /// <summary>
    /// 吹き出し削除処理
    /// </summary>
    ///=========================================
    public virtual void DeleteBubbleProc()
    {
        //----コイン吹き出しnull以外の場合
        if (eatCoinBubble != null)
        {
            //----コイン吹き出し削除
            Destroy(eatCoinBubble);
        }
    }

    ///=========================================
    /// <summary>
    /// だるまの位置取得処理
    /// </summary>
    ///=========================================
    public virtual void SetRoboiPosNoProc()
    {
        //----だるまが手前にある場合
        if (transform.position.z >= -1.5f)
        {
            //----だるまが中央にある場合
            if (transform.position.x == 6)
            {
                //----だるまの位置No代入
                roboiPosNo = 5;
            }
            else
            {
                //----だるまが右にある場合
                if (transform.position.x >= 6)
                {
                    //----だるまの位置No代入
                    roboiPosNo = 4;
                }
                else
                {
                    //----だるまの位置No代入
                    roboiPosNo = 6;
                }
            }
        }
        else
        {
            //----だるまが中央にある場合
            if (transform.position.x == 6)
            {
                //----だるまの位置No代入
                roboiPosNo = 2;
            }
            else
            {
                // Slot numbers come from two thresholds. A z of -1.5 or more gives 4, 5 or 6, and
                // anything smaller gives 1, 2 or 3. Within a row, an x of exactly 6 gives the
                // middle number, 2 or 5. That case is caught first with float equality, so this
                // test in effect means x greater than 6, which gives 1 here; x below 6 gives 3.
                // For example, (4, 0, -2) gives 3, (7, 0, -1) gives 4, and x = 6.0001 in this row
                // gives 1. The bubble methods mirror their offsets only for 3 and 6.
                if (transform.position.x >= 6)
                {
                    //----だるまの位置No代入
                    roboiPosNo = 1;
                }
                else
                {
                    //----だるまの位置No代入
                    roboiPosNo = 3;
                }
            }
        }
    }

    ///=========================================
    /// <summary>
    /// コイン吹き出し表示処理
    /// </summary>
    ///=========================================
    public virtual void DispEatCoinBubble()
    {
        //----コイン吹き出しPrefabインスタンス化
        eatCoinBubble = (GameObject)Instantiate(eatCoinBubblePrefab);

        //----パネルのトランスフォームを親に設定
        eatCoinBubble.transform.parent = panel.transform;

        //----コイン吹き出しの拡大縮小設定
        eatCoinBubble.transform.localScale = new Vector3(1, 1, 1);

        //----コイン吹き出し表示位置取得
        bubblePos = mCam.WorldToViewportPoint(transform.position);
        // The robot's world position is first turned into main-camera viewport coordinates, 0 to 1
        // across the screen. It is then mapped through the UI camera back into world space, so the
        // bubble lands at the UI spot where the robot appears on screen. The viewport z is the
        // distance from the main camera, and ViewportToWorldPoint uses it as a depth in front of
        // the UI camera.
        bubblePos = mUICam.ViewportToWorldPoint(bubblePos);
        // Zeroing z throws away that borrowed depth, so the bubble sits in the UI plane however
        // far the robot is from the main camera. bubblePos is a field, but every call rebuilds it
        // from the robot's position, so no earlier value carries over.
        bubblePos.z = 0;

        //----だるまの位置No 3 6 場合
        if (roboiPosNo == 3 || roboiPosNo == 6)
        {
            //----コイン吹き出し向きを左に設定
            bubblePos.x = bubblePos.x + 0.07f;
            // For slots 3 and 6 (x below 6), the bubble is shifted 0.07 toward +x in UI world
            // units. DispEatCoinBubble2 and DispEatCoinBubble3 use positive local x offsets to
            // match. The other slots get the mirrored values. The 0.02 rise on y is the same in
            // both branches.
            bubblePos.y = bubblePos.y + 0.02f;
        }
        else
        {
            //----コイン吹き出し向きを右に設定
            bubblePos.x = bubblePos.x - 0.07f;
            // Slots 1, 2, 4 and 5 (x of 6 or more) take -0.07 on x. Each call creates a new bubble
            // and overwrites eatCoinBubble, and Update destroys the previous bubble before calling
            // again. DispEatCoinBubble2 and DispEatCoinBubble3 parent to eatCoinBubble, so they
            // must run after this method. Update's one-second cycle keeps that order: it clears
            // the bubble, then adds the main bubble, then part 2, then part 3 with its count
            // label.
            bubblePos.y = bubblePos.y + 0.02f;
        }

        //----作成したオブジェクト表示位置代入
        eatCoinBubble.transform.position = bubblePos;
    }

    ///=========================================
    /// <summary>
    /// コイン吹き出し2表示処理
    /// </summary>
    ///=========================================
    public virtual void DispEatCoinBubble2()
    {
        //----コイン吹き出し2Prefabインスタンス化
        eatCoinBubble2 = (GameObject)Instantiate(eatCoinBubble2Prefab);

        //----コイン吹き出しのトランスフォームを親に設定
        eatCoinBubble2.transform.parent = eatCoinBubble.transform;

        //----コイン吹き出し2の拡大縮小設定
        eatCoinBubble2.transform.localScale = new Vector3(1, 1, 1);

        //----だるまの位置No 3 6 場合
        if (roboiPosNo == 3 || roboiPosNo == 6)
        {
            //----コイン吹き出し2表示位置
            eatCoinBubble2.transform.localPosition = new Vector3(6, 7, 0);
        }
        else
        {
            //----コイン吹き出し2表示位置
            eatCoinBubble2.transform.localPosition = new Vector3(-6, 7, 0);
        }
    }

    ///=========================================
    /// <summary>
    /// コイン吹き出し3表示処理
    /// </summary>
    ///=========================================
    public virtual void DispEatCoinBubble3()
    {
        //----コイン吹き出し3Prefabインスタンス化
        eatCoinBubble3 = (GameObject)Instantiate(eatCoinBubble3Prefab);

        //----コイン吹き出しのトランスフォームを親に設定
        eatCoinBubble3.transform.parent = eatCoinBubble.transform;

        //----コイン吹き出し3の拡大縮小設定
        eatCoinBubble3.transform.localScale = new Vector3(1, 1, 1);

        //----だるまの位置No 3 6 場合
        if (roboiPosNo == 3 || roboiPosNo == 6)
        {
            //----コイン吹き出し3表示位置
            eatCoinBubble3.transform.localPosition = new Vector3(23, 36, 0);
        }
        else
        {
            //----コイン吹き出し3表示位置
            eatCoinBubble3.transform.localPosition = new Vector3(-23, 36, 0);
        }

        //----吹き出しコインPrefabインスタンス化
        eatBubbleCoin = (GameObject)Instantiate(eatBubbleCoinPrefab);

        //----コイン吹き出し3のトランスフォームを親に設定
        eatBubbleCoin.transform.parent = eatCoinBubble3.transform;

        //----吹き出しコインの拡大縮小設定
        eatBubbleCoin.transform.localScale = new Vector3(1, 1, 1);

        //----吹き出しコイン表示位置
        eatBubbleCoin.transform.localPosition = new Vector3(-16, 0, 0);

        //----コイン吹き出しラベルPrefabインスタンス化
        eatCoinBubbleLabel = (GameObject)Instantiate(eatCoinBubbleLabelPrefab);

        //----コイン吹き出し3のトランスフォームを親に設定
        eatCoinBubbleLabel.transform.parent = eatCoinBubble3.transform;

        //----コイン吹き出しラベルの拡大縮小設定
        eatCoinBubbleLabel.transform.localScale = new Vector3(1, 1, 1);

        //----コイン吹き出しラベル表示位置
        eatCoinBubbleLabel.transform.localPosition = new Vector3(14, -1, 0);

        //----UILabelコンポーネント取得
        eatCoinBubbleLabelUILabel = (UILabel)eatCoinBubbleLabel.GetComponent("UILabel");

        //---- コイン食べ合計数 取得
        eatTotalCoinCount = eatCoinCount + eatBuyCoinCount;

        //----コイン食べ合計数 0 より大きい場合
        if (eatTotalCoinCount > 0)
        {
            //----コイン食べ合計数 10 以上場合
            if (eatTotalCoinCount >= 10)
            {
                //----コイン吹き出しラベルの表示
                eatCoinBubbleLabelUILabel.text = "" + " Max";
            }
            else
            {
                //----コイン吹き出しラベルの表示
                eatCoinBubbleLabelUILabel.text = "" + "x " + eatTotalCoinCount;
            }
        }
        else
        {
            //----コイン吹き出しラベルの表示
            eatCoinBubbleLabelUILabel.text = "" + "x 0";
        }
    }
    
    ///=========================================
    /// <summary>
    /// 敵に当たったときの処理
    /// </summary>
    ///=========================================
    public virtual void DestroyDamage() 
    {
        //----ロボット破壊フラグOFF
        if (!roboDestroyOn)
        {
            //----ロボット破壊フラグON
            roboDestroyOn = true;

            //----ロボット破壊カウンター加算
            RoboDestroyCount();

            //----ラピッドボム、ピンポイントボム未使用の場合
            if (!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb)
            {
                //----チェインカウンター加算
                StaticVar.chainCount++;
            }
            //----ロボット破壊処理
            RoboDestroy();
        }
    }
    
    ///=========================================
    /// <summary>
    /// ロボット破壊カウンター加算
    /// </summary>
    ///=========================================
    public virtual void RoboDestroyCount()
    {
        //----実績ロボット破壊カウンター 加算
        StaticVar.achievRoboDestroyCount++;

        //----エキスパートフラグOFF
        if (!StaticVar.expertOn)
        {
            //----アドベントロボットカウンター 減算
            StaticVar.adventRoboCount[1] = StaticVar.adventRoboCount[1] - 1;
        }
    }

    ///=========================================
    /// <summary>
    /// ボムでロボットに当たったときの処理
    /// </summary>
    ///=========================================
    public virtual IEnumerator BlastDamage()
    {
        //----ロボット破壊フラグOFF
        if (!roboDestroyOn)
        {
            //----ロボット破壊フラグON
            roboDestroyOn = true;

            //----ロボット破壊カウンター加算
            RoboDestroyCount();

            //----ラピッドボム、ピンポイントボム未使用の場合
            if (!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb)
            {
                //----チェインカウンター加算
                StaticVar.chainCount++;
            }

            //----０．２秒待つ
            yield return new WaitForSeconds(0.2f);

            //----爆弾爆発エフェクト開始
            effectController.ExplosionBomb(transform.position);

            //----ロボット破壊処理
            RoboDestroy();
        }
    }

    ///=========================================
    /// <summary>
    /// エキストラボットからに当たったときの処理
    /// </summary>
    ///=========================================
    public virtual IEnumerator ExtraBombDamage()
    {
        //----ロボット破壊フラグOFF
        if (!roboDestroyOn)
        {
            //----ロボット破壊フラグON
            roboDestroyOn = true;

            //----ロボット破壊カウンター加算
            RoboDestroyCount();

            //----０．２秒待つ
            yield return new WaitForSeconds(0.2f);

            //----コイン食べ数 0 より大きい、または、購入コイン食べ数 0 より大きい場合
            if (eatCoinCount > 0 || eatBuyCoinCount > 0)
            {
                //----実績だるまキャッチ数 加算
                StaticVar.achievDarumaCount += eatCoinCount;

                //----実績だるまキャッチ数 加算
                StaticVar.achievDarumaCount += eatBuyCoinCount;

                //----実績だるまキャッチ 保存
                PlayerPrefs.SetInt("AchievDaruma", StaticVar.achievDarumaCount);

                //----プレイヤーの環境設定をディスクに保存
                PlayerPrefs.Save();

                //----実績チェック
                GameObject.Find("AchievController").SendMessage("AchievCheckDaruma", SendMessageOptions.DontRequireReceiver);

                //----くじコイン抽選処理
                DrowLotsCoin();
            }

            //----吹き出し削除処理
            DeleteBubbleProc();

            //----自信削除
            Destroy(gameObject);
        }
    }

    ///=========================================
    /// <summary>
    /// ロボット破壊処理
    /// </summary>
    ///=========================================
    public virtual void RoboDestroy()
    {
        //----コイン食べ数 0 より大きい、または、購入コイン食べ数 0 より大きい場合
        if (eatCoinCount > 0 || eatBuyCoinCount > 0)
        {
            //----実績だるまキャッチ数 加算
            StaticVar.achievDarumaCount += eatCoinCount;

            //----実績だるまキャッチ数 加算
            StaticVar.achievDarumaCount += eatBuyCoinCount;

            //----実績だるまキャッチ 保存
            PlayerPrefs.SetInt("AchievDaruma", StaticVar.achievDarumaCount);

            //----プレイヤーの環境設定をディスクに保存
            PlayerPrefs.Save();

            //----実績チェック
            GameObject.Find("AchievController").SendMessage("AchievCheckDaruma", SendMessageOptions.DontRequireReceiver);

            //----くじコイン抽選処理
            DrowLotsCoin();
        }

        //----ロボット爆発エフェクト開始
        effectController.ExplosionRobo(transform.position);

        //----得点表示エフェクト開始
        effectController.ScoreEffect(scorePoint, scoreColor, transform.position, 1);

        //----吹き出し削除処理
        DeleteBubbleProc();
        
        //----自信削除
        Destroy(gameObject);
    }

    ///=========================================
    /// <summary>
    /// くじコイン抽選処理
    /// </summary>
    ///=========================================
    public virtual void DrowLotsCoin()
    {
        //----変数宣言、代入
        int ran = 0;
        // ran is drawn from 0 to 99, so the payout branch (ran <= 59) covers 60 of the 100 values.
        // There, addCoinCount is twice the total eaten, minus the bought part. With eatCoinCount =
        // 3 and eatBuyCoinCount = 2, it is (3 + 2) * 2 - 2 = 8. The 2 bought coins are passed
        // separately to UpdateMoveDispCoinProc. The eaten counters keep their values in this
        // branch.
        int addCoinCount = 0;
        // convViewPos is used only in the losing branch (ran 60 to 99). That branch zeroes both
        // eaten counters, so the coins taken from StaticVar.coinCount and StaticVar.buyCoinCount
        // on each tap are not returned. Callers add the eaten counts to
        // StaticVar.achievDarumaCount before calling here, so that total also includes coins lost
        // this way.
        Vector3 convViewPos = Vector3.zero;

        //----0 - 99のランダム数抽出
        ran = Random.Range(0, 100);

        //----ランダム数が 59 以下の場合
        if (ran <= 59)
        {
            //----追加コイン数設定
            addCoinCount = (eatCoinCount + eatBuyCoinCount) * 2;

            //----追加コインから購入コインを引く
            addCoinCount = addCoinCount - eatBuyCoinCount;
            
            //----移動しながらコインが加算されるメッセージ処理
            messageController.UpdateMoveDispCoinProc(transform.position, addCoinCount, eatBuyCoinCount);
            
            //----効果音再生 チャリーン
            soundEffectController.PlaySoundEffect(33);
        }
        else
        {
            //----効果音再生
            soundEffectController.PlaySoundEffect(6);

            //----コイン食べ数を 0 代入
            eatCoinCount = 0;

            //----購入コイン食べ数を 0 代入
            eatBuyCoinCount = 0;

            //----はずれメッセージPrefabをインスタンス化
            hazureMessage = (GameObject)Instantiate(hazureMessagePrefab);

            //----パネルのトランスフォームを親に設定
            hazureMessage.transform.parent = panel.transform;

            //----はずれメッセージの拡大縮小設定
            hazureMessage.transform.localScale = new Vector3(1, 1, 1);

            //----コイン吹き出し表示位置取得
            convViewPos = transform.position;
            // The miss message is anchored 1.5 units toward negative z from the robot before
            // projection. On screen it therefore appears offset from the robot rather than on top
            // of it. For example, a robot at z = -1.0 is projected as if it were at z = -2.5.
            convViewPos.z = convViewPos.z - 1.5f;
            // This uses the same two-camera conversion as DispEatCoinBubble, first from world
            // space into main-camera viewport coordinates.
            convViewPos = mCam.WorldToViewportPoint(convViewPos);
            // The viewport point is then mapped into UI-camera world space, with the viewport z
            // acting as depth.
            convViewPos = mUICam.ViewportToWorldPoint(convViewPos);
            // Flattening z puts the message in the UI plane. It is parented to the panel rather
            // than the robot, so it outlives the Destroy(gameObject) that RoboDestroy and
            // ExtraBombDamage call right after this method returns. The delayed Destroy below
            // removes it two seconds later.
            convViewPos.z = 0;

            //----はずれメッセージの位置設定
            hazureMessage.transform.position = convViewPos;

            //----２秒後に「はすれメッセージ」を削除
            Destroy(hazureMessage, 2);
        }
    }
}
