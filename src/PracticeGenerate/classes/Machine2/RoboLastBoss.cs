/*
 * Runs a final boss fight in six phases. Awake caches the scene controllers and body parts and
 * spawns the first bubble. Update then runs the current phase's per-frame behaviour, which is
 * switched on by phaseProcOn. After a hit it moves to the next phase once no "Dummy"-tagged
 * objects remain, and it also runs timers that delete bubbles one at a time. Hits come in through
 * DestroyDamage or BlastDamage into DestroyProc, which ends the current phase and arms
 * phaseChangeOn. In phase 6, a "Bomb" collision while StaticVar.lastBossAttackOn is set starts
 * FinalDestroyDamage, then a coroutine of explosions, then a four-leg spinning flight that ends
 * with LastBossDestroy and destroying this object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RoboLastBoss : MonoBehaviour
{
    public GameObject roboShadowPrefab;
    public GameObject angryMarkPrefab;
    public GameObject sorpBubblePrefab;
    public GameObject blowSorpBubblePrefab;
    public Texture redEyeTexture;
    public GameObject lastRoboAseRightEffectPrefab;
    public GameObject lastRoboAseLeftEffectPrefab;
    /// <summary>
    /// Hand bones found by path in Awake. In phases 3 and 4, a "Bomb4" object is reparented to one
    /// of them so it is carried with the arm.
    /// </summary>
    private Transform leftHand;
    private Transform rightHand;
    private GameObject roboShadow;
    private GameObject leftNail;
    private GameObject rightNail;
    private GameObject bottle;
    private GameObject straw;
    private GameObject angryMark;
    private GameObject angryMark2;
    private GameObject sorpBubble;
    private Vector3 sorpBubblePos;
    private GameObject blowSorpBubble;
    private GameObject eyeObject;
    /// <summary>
    /// Current phase, 1 to 6. It only increases in Update, once phaseChangeOn is set and no "Dummy"
    /// objects are left.
    /// </summary>
    private int phaseNo;
    /// <summary>
    /// One timer shared by phases 1, 2, 3, 4 and 6. Each phase resets it to 0 at the points where
    /// it starts a timed step, so the reuse depends on those resets.
    /// </summary>
    private float timer;
    /// <summary>
    /// Turns the per-phase switch in Update on or off. DestroyProc clears it on a hit, and the
    /// phase change sets it again.
    /// </summary>
    private bool phaseProcOn;
    private GameObject lastRoboAseRightEffect;
    private GameObject lastRoboAseLeftEffect;
    /// <summary>
    /// The bubbleFixity fields drive a loop that begins in Awake: a 4 second wait, then one random
    /// "BubbleFixity" object is told to delete itself each second until none remain.
    /// </summary>
    private float bubbleFixityDestroyTimer;
    private bool bubbleFixityDestroyOn;
    private GameObject[] sorpBubbleFixity;
    private int sorpBubbleFixityIdx;
    private bool bubbleFixityDestroyTimerOn;
    private GameObject[] sorpBubbleObject;
    /// <summary>
    /// Set by the phase 1 hit. While it is true in phase 2, DestroyProc only plays the barrier
    /// effect, so the boss can't be hurt until the big bubble finishes growing and clears it.
    /// </summary>
    private bool barrierOn;
    private Vector3 bigSorpPos;
    /// <summary>
    /// Hover state for phase 6. The boss slides between fromPos and toPos, and firstUpOn and downOn
    /// choose the direction of the current one-second leg.
    /// </summary>
    private bool fuwafuwaOn;
    private bool firstUpOn;
    private bool downOn;
    private Vector3 fromPos;
    private Vector3 toPos;
    private bool bubbleTriggerOn;
    /// <summary>
    /// The deleteSorpBubble fields drive the per-second deletion of "Bubble" objects that
    /// LastBossFinalOn starts.
    /// </summary>
    private GameObject[] deleteSorpBubble;
    private float sorpBubbleDestroyTimer;
    private int sorpBubbleIdx;
    private bool sorpBubbleDestroyTimerOn;
    /// <summary>
    /// Final flight. finalMoveOn enables the block, and the four leg flags run one after another.
    /// Each leg lasts one second of finalTimer, moving from finalMoveFromPos to finalMoveToPos.
    /// </summary>
    private bool finalMoveOn;
    private bool finalMoveFirstOn;
    private bool finalMoveSecondOn;
    private bool finalMoveThirdOn;
    private bool finalMoveFourthOn;
    private float finalTimer;
    private Vector3 finalMoveFromPos;
    private Vector3 finalMoveToPos;
    private Vector3 barrierPos;
    /// <summary>
    /// Re-entry guard for DestroyProc. It is cleared again at the end of DestroyProc, so it only
    /// blocks damage calls that arrive while DestroyProc is still running.
    /// </summary>
    private bool roboDestroyOn;
    /// <summary>
    /// Set by DestroyProc after a phase-ending hit. Update waits on it, then advances phaseNo and
    /// sets up the next phase.
    /// </summary>
    private bool phaseChangeOn;
    private int dummyCount;
    /// <summary>
    /// World points where a caught "Bomb4" is placed in the right or left hand. They are worked out
    /// once in Awake from the hand bones.
    /// </summary>
    private Vector3 rightJoinPos;
    private Vector3 leftJoinPos;
    private int jitabataCount;
    private int angryTurn;
    /// <summary>
    /// Occupancy of the three bubble positions: 1 means a bubble is there, 0 means free. Phase 1
    /// fills a slot when it spawns a bubble, and DestroyBubble frees it.
    /// </summary>
    private int[] sorpTbl;
    /// <summary>
    /// Scratch list of free slot indexes that phase 1 rebuilds each time it spawns. emptyCnt holds
    /// how many entries are valid.
    /// </summary>
    private int[] emptyTbl;
    private int i;
    private int emptyIdx;
    private int emptyCnt;
    /// <summary>
    /// Slot chosen for the next bubble. It is kept between the choice and the spawn, because the
    /// spawn waits for the "putOn" animation to finish.
    /// </summary>
    private int toPosNo;
    private Vector3 sorpStartBubblePos;
    private bool sorpBlowOn;
    private bool bigSorpBlowOn;
    private bool bigSorpScaleUpOn;
    private bool angryOn;
    private bool moreAngryOn;
    private bool sorpBarrierOn;
    private bool sorpBarrierExpansionOn;
    private bool unyaunyaOn;
    private bool firstDestroyOn;
    private PlayModeController playController;
    private EffectController effectController;
    private MessageController messageController;

    public RoboLastBoss()
    {
        // Both tables hold three entries, matching the three bubble positions that the phase 1
        // loop scans.
        sorpTbl = new int[3];
        emptyTbl = new int[3];
    }

    /// <summary>
    /// Vector3 is a struct, so changing the parameter changes a copy. Returning it lets callers
    /// replace one component of a transform's position or scale, which the property doesn't allow
    /// directly.
    /// </summary>
    private static Vector3 WithX(Vector3 v, float x)
    {
        v.x = x;
        return v;
    }

    private static Vector3 WithY(Vector3 v, float y)
    {
        v.y = y;
        return v;
    }

    private static Vector3 WithZ(Vector3 v, float z)
    {
        v.z = z;
        return v;
    }

    /// <summary>
    /// Looks up the three controllers by object name, so those objects must exist in the scene
    /// before this runs. It then sets up the shadow, body parts, spawn points and phase 1 state.
    /// </summary>
    public virtual void Awake()
    {
        playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
        effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
        messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));
        // The shadow is rotated 90 degrees about x so it lies flat. It is placed at y 0.3 and 2.2
        // units toward negative z, with its x scale set to 0.8. Phase 6 later scales it between
        // 0.8 and 0.72 while the boss hovers.
        roboShadow = (GameObject)UnityEngine.Object.Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90, 0, 0));
        roboShadow.transform.position = WithY(roboShadow.transform.position, 0.3f);
        roboShadow.transform.position = WithZ(roboShadow.transform.position, transform.position.z - 2.2f);
        roboShadow.transform.localScale = WithX(roboShadow.transform.localScale, 0.8f);
        leftHand = transform.Find("Armature/Root/LeftArmU/LeftArmL/LeftHand");
        rightHand = transform.Find("Armature/Root/RightArmU/RightArmL/RightHand");
        leftNail = transform.FindChild("LeftNail").gameObject;
        rightNail = transform.FindChild("RightNail").gameObject;
        bottle = transform.FindChild("Bottle").gameObject;
        straw = transform.FindChild("Straw").gameObject;
        eyeObject = transform.Find("Eye").gameObject;
        // Each join point is the hand position moved 0.2 in x toward the body's centre and 0.2 in
        // negative z, with a fixed height of 3.1 on the right and 2.9 on the left.
        rightJoinPos = rightHand.position;
        rightJoinPos.x = rightJoinPos.x - 0.2f;
        rightJoinPos.y = 3.1f;
        rightJoinPos.z = rightJoinPos.z - 0.2f;
        leftJoinPos = leftHand.position;
        leftJoinPos.x = leftJoinPos.x + 0.2f;
        leftJoinPos.y = 2.9f;
        leftJoinPos.z = leftJoinPos.z - 0.2f;
        // Bubbles spawn 3 units toward negative z from the boss at height 1.2. sorpStartBubblePos
        // is 2 units further out and is recomputed as the big bubble's end point in phase 2.
        sorpBubblePos = transform.position;
        sorpBubblePos.y = 1.2f;
        sorpBubblePos.z = sorpBubblePos.z - 3f;
        sorpStartBubblePos = sorpBubblePos;
        sorpStartBubblePos.z = sorpStartBubblePos.z - 2f;
        gameObject.tag = "Robo";
        phaseNo = 1;
        timer = 0;
        bubbleFixityDestroyTimerOn = true;
        bubbleFixityDestroyTimer = 0;
        bubbleFixityDestroyOn = false;
        roboDestroyOn = false;
        phaseChangeOn = false;
        sorpBlowOn = false;
        bigSorpBlowOn = false;
        bigSorpScaleUpOn = false;
        angryOn = false;
        moreAngryOn = false;
        sorpBarrierOn = false;
        sorpBarrierExpansionOn = false;
        // Both shared static flags start false for this fight. Phase 6 watches lastBossAttackOn to
        // make the barrier a trigger, and OnCollisionEnter watches it to allow the final kill.
        StaticVar.lastBossOn = false;
        StaticVar.lastBossAttackOn = false;
        barrierOn = false;
        fuwafuwaOn = false;
        firstUpOn = true;
        downOn = true;
        phaseProcOn = true;
        bubbleTriggerOn = false;
        sorpBubbleDestroyTimerOn = false;
        finalMoveOn = false;
        finalMoveFirstOn = false;
        finalMoveSecondOn = false;
        finalMoveThirdOn = false;
        finalMoveFourthOn = false;
        // Slot 0 is marked occupied before the first bubble is spawned there, so the phase 1 loop
        // only picks slot 1 or 2 until a DestroyBubble(0) call frees it.
        sorpTbl[0] = 1;
        sorpBubble = (GameObject)UnityEngine.Object.Instantiate(sorpBubblePrefab, sorpBubblePos, Quaternion.Euler(0, 0, 0));
        sorpBubble.SendMessage("SetToPosNo", 0, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void Start()
    {
        ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("idle");
    }

    /// <summary>
    /// Per frame, in this order: phase change, current phase behaviour, the two bubble-deletion
    /// timers, then the final flight.
    /// </summary>
    public virtual void Update()
    {
        if (phaseChangeOn)
        {
            // Counts "Dummy"-tagged objects each frame. The phase only advances on a frame when
            // the count is zero.
            dummyCount = GameObject.FindGameObjectsWithTag("Dummy").Length;
            if (dummyCount == 0)
            {
                phaseNo++;
                phaseChangeOn = false;
                switch (phaseNo)
                {
                    // Phase 2 starts by arming the big bubble. It is only spawned once the
                    // "broken1" and "blow2" animations queued by the phase 1 hit have finished.
                    case 2:
                    {
                        bigSorpBlowOn = true;
                        bigSorpScaleUpOn = false;
                        break;
                    }
                    case 3:
                    {
                        // Phases 3 and 4 keep the "Robo3" tag, and phase 5 restores "Robo".
                        gameObject.tag = "Robo3";
                        angryOn = true;
                        angryTurn = 1;
                        break;
                    }
                    case 4:
                    {
                        moreAngryOn = true;
                        angryTurn = 1;
                        break;
                    }
                    case 5:
                    {
                        gameObject.tag = "Robo";
                        jitabataCount = 0;
                        break;
                    }
                    case 6:
                    {
                        // Phase 6 only arms the barrier here. The spawn and expansion happen in
                        // the phase 6 case below.
                        sorpBarrierOn = true;
                        break;
                    }
                }

                phaseProcOn = true;
            }
        }

        if (phaseProcOn)
        {
            switch (phaseNo)
            {
                case 1:
                {
                    // Every 2 seconds, one free slot is picked. For example, with sorpTbl {1,0,1},
                    // emptyTbl becomes {1} and emptyCnt 1, so toPosNo is 1. With {1,0,0}, the
                    // random index is 0 or 1, so toPosNo is 1 or 2.
                    timer += Time.deltaTime;
                    if (!(timer <= 2))
                    {
                        emptyCnt = 0;
                        i = 0;
                        while (i < 3)
                        {
                            if (sorpTbl[i] == 0)
                            {
                                emptyTbl[emptyCnt] = i;
                                emptyCnt++;
                            }

                            i++;
                        }

                        // With all three slots full, nothing is spawned. The timer still resets,
                        // so the next try comes 2 seconds later.
                        if (emptyCnt >= 1)
                        {
                            emptyIdx = UnityEngine.Random.Range(0, emptyCnt);
                            toPosNo = emptyTbl[emptyIdx];
                            sorpTbl[toPosNo] = 1;
                            ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("putOn");
                            ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("blow1");
                            ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("idle");
                            sorpBlowOn = true;
                        }

                        timer = 0;
                    }

                    // The bubble appears only once "putOn" stops playing, while "blow1" is running
                    // from the queue, and it is sent its slot number.
                    if (sorpBlowOn && !((Animation)gameObject.GetComponent(typeof(Animation))).IsPlaying("putOn"))
                    {
                        sorpBlowOn = false;
                        sorpBubble = (GameObject)UnityEngine.Object.Instantiate(sorpBubblePrefab, sorpBubblePos, Quaternion.Euler(0, 0, 0));
                        sorpBubble.SendMessage("SetToPosNo", toPosNo, SendMessageOptions.DontRequireReceiver);
                    }

                    break;
                }

                case 2:
                {
                    // Waits for the hit animations from phase 1 to end before blowing the big
                    // bubble.
                    if (bigSorpBlowOn && !((Animation)gameObject.GetComponent(typeof(Animation))).IsPlaying("broken1") && !((Animation)gameObject.GetComponent(typeof(Animation))).IsPlaying("blow2"))
                    {
                        bigSorpBlowOn = false;
                        // The big bubble starts on the ground under the normal spawn point. It
                        // grows and drifts to height 0.8, one unit further toward negative z.
                        bigSorpPos = sorpBubblePos;
                        bigSorpPos.y = 0;
                        blowSorpBubble = (GameObject)UnityEngine.Object.Instantiate(blowSorpBubblePrefab, bigSorpPos, Quaternion.Euler(0, 0, 0));
                        sorpStartBubblePos = bigSorpPos;
                        sorpStartBubblePos.y = 0.8f;
                        sorpStartBubblePos.z = sorpStartBubblePos.z - 1f;
                        timer = 0;
                        bigSorpScaleUpOn = true;
                    }

                    if (bigSorpScaleUpOn)
                    {
                        // Time is scaled by 0.2, so the growth from scale 1 to 4.2 takes 5
                        // seconds. Lerp and Slerp clamp t to 1, so the frame that passes 1 lands
                        // exactly on the end values.
                        timer += Time.deltaTime * 0.2f;
                        if (blowSorpBubble != null)
                        {
                            blowSorpBubble.transform.localScale = Vector3.Lerp(new Vector3(1f, 1f, 1f), new Vector3(4.2f, 4.2f, 4.2f), timer);
                            blowSorpBubble.transform.position = Vector3.Slerp(bigSorpPos, sorpStartBubblePos, timer);
                            if (!(timer <= 1))
                            {
                                bigSorpScaleUpOn = false;
                                // Ending the growth drops the barrier, and from then on a hit can
                                // end phase 2 through DestroyProc.
                                barrierOn = false;
                            }
                        }
                    }

                    break;
                }

                case 3:
                {
                    if (angryOn)
                    {
                        // Every second, the old angry mark is destroyed and a new one is parented
                        // to the boss. It alternates between x-0.7, z+1.7 on turn 1 and x+0.7, z+2
                        // on turn 2, both 1.5 above the pivot.
                        timer += Time.deltaTime;
                        if (!(timer <= 1))
                        {
                            if (angryMark != null)
                            {
                                UnityEngine.Object.Destroy(angryMark);
                            }

                            if (angryTurn == 1)
                            {
                                timer = 0;
                                angryTurn = 2;
                                angryMark = (GameObject)UnityEngine.Object.Instantiate(angryMarkPrefab, transform.position, Quaternion.Euler(90, 0, 0));
                                angryMark.transform.localScale = new Vector3(2, 2, 2);
                                angryMark.transform.position = WithX(angryMark.transform.position, angryMark.transform.position.x - 0.7f);
                                angryMark.transform.position = WithY(angryMark.transform.position, angryMark.transform.position.y + 1.5f);
                                angryMark.transform.position = WithZ(angryMark.transform.position, angryMark.transform.position.z + 1.7f);
                                angryMark.transform.parent = transform;
                            }
                            else
                            {
                                timer = 0;
                                angryTurn = 1;
                                angryMark = (GameObject)UnityEngine.Object.Instantiate(angryMarkPrefab, transform.position, Quaternion.Euler(90, 0, 0));
                                angryMark.transform.localScale = new Vector3(2, 2, 2);
                                angryMark.transform.position = WithX(angryMark.transform.position, angryMark.transform.position.x + 0.7f);
                                angryMark.transform.position = WithY(angryMark.transform.position, angryMark.transform.position.y + 1.5f);
                                angryMark.transform.position = WithZ(angryMark.transform.position, angryMark.transform.position.z + 2f);
                                angryMark.transform.parent = transform;
                            }
                        }
                    }

                    break;
                }

                case 4:
                {
                    if (moreAngryOn)
                    {
                        timer += Time.deltaTime;
                        if (!(timer <= 1))
                        {
                            if (angryMark != null)
                            {
                                UnityEngine.Object.Destroy(angryMark);
                            }

                            if (angryMark2 != null)
                            {
                                UnityEngine.Object.Destroy(angryMark2);
                            }

                            // The same one-second alternation as phase 3, but with two marks at
                            // once. Turn 1 places them at x-0.7 and x+0.7, and turn 2 at x-0.6 and
                            // x+0.4 with different z offsets.
                            if (angryTurn == 1)
                            {
                                timer = 0;
                                angryTurn = 2;
                                angryMark = (GameObject)UnityEngine.Object.Instantiate(angryMarkPrefab, transform.position, Quaternion.Euler(90, 0, 0));
                                angryMark.transform.localScale = new Vector3(2, 2, 2);
                                angryMark.transform.position = WithX(angryMark.transform.position, angryMark.transform.position.x - 0.7f);
                                angryMark.transform.position = WithY(angryMark.transform.position, angryMark.transform.position.y + 1.5f);
                                angryMark.transform.position = WithZ(angryMark.transform.position, angryMark.transform.position.z + 1.7f);
                                angryMark.transform.parent = transform;
                                angryMark2 = (GameObject)UnityEngine.Object.Instantiate(angryMarkPrefab, transform.position, Quaternion.Euler(90, 0, 0));
                                angryMark2.transform.localScale = new Vector3(2, 2, 2);
                                angryMark2.transform.position = WithX(angryMark2.transform.position, angryMark2.transform.position.x + 0.7f);
                                angryMark2.transform.position = WithY(angryMark2.transform.position, angryMark2.transform.position.y + 1.5f);
                                angryMark2.transform.position = WithZ(angryMark2.transform.position, angryMark2.transform.position.z + 2f);
                                angryMark2.transform.parent = transform;
                            }
                            else
                            {
                                timer = 0;
                                angryTurn = 1;
                                angryMark = (GameObject)UnityEngine.Object.Instantiate(angryMarkPrefab, transform.position, Quaternion.Euler(90, 0, 0));
                                angryMark.transform.localScale = new Vector3(2, 2, 2);
                                angryMark.transform.position = WithX(angryMark.transform.position, angryMark.transform.position.x - 0.6f);
                                angryMark.transform.position = WithY(angryMark.transform.position, angryMark.transform.position.y + 1.5f);
                                angryMark.transform.position = WithZ(angryMark.transform.position, angryMark.transform.position.z + 2.1f);
                                angryMark.transform.parent = transform;
                                angryMark2 = (GameObject)UnityEngine.Object.Instantiate(angryMarkPrefab, transform.position, Quaternion.Euler(90, 0, 0));
                                angryMark2.transform.localScale = new Vector3(2, 2, 2);
                                angryMark2.transform.position = WithX(angryMark2.transform.position, angryMark2.transform.position.x + 0.4f);
                                angryMark2.transform.position = WithY(angryMark2.transform.position, angryMark2.transform.position.y + 1.5f);
                                angryMark2.transform.position = WithZ(angryMark2.transform.position, angryMark2.transform.position.z + 1.5f);
                                angryMark2.transform.parent = transform;
                            }
                        }
                    }

                    break;
                }

                case 6:
                {
                    // Runs once per arming. The barrier bubble is spawned around the boss at
                    // height 0.8 and told it is the last bubble, then expansion begins.
                    if (sorpBarrierOn)
                    {
                        sorpBarrierOn = false;
                        barrierPos = transform.position;
                        barrierPos.y = 0.8f;
                        blowSorpBubble = (GameObject)UnityEngine.Object.Instantiate(blowSorpBubblePrefab, barrierPos, Quaternion.Euler(0, 0, 0));
                        blowSorpBubble.SendMessage("OnLastBubble", SendMessageOptions.DontRequireReceiver);
                        timer = 0;
                        sorpBarrierExpansionOn = true;
                    }

                    if (sorpBarrierExpansionOn)
                    {
                        // Scaled by 0.3, the growth to scale 5 takes about 3.3 seconds. When it is
                        // done, hovering begins from barrierPos toward a point 0.6 further in z.
                        timer += Time.deltaTime * 0.3f;
                        if (blowSorpBubble != null)
                        {
                            blowSorpBubble.transform.localScale = Vector3.Lerp(new Vector3(1f, 1f, 1f), new Vector3(5f, 5f, 5f), timer);
                            if (!(timer <= 1))
                            {
                                sorpBarrierExpansionOn = false;
                                fromPos = barrierPos;
                                toPos = fromPos;
                                toPos.z = toPos.z + 0.6f;
                                timer = 0;
                                firstUpOn = true;
                                fuwafuwaOn = true;
                            }
                        }
                    }

                    if (fuwafuwaOn)
                    {
                        // Each leg lasts one second. The first leg rises from fromPos to toPos,
                        // and the shadow shrinks as if the boss were higher.
                        timer += Time.deltaTime;
                        if (firstUpOn)
                        {
                            transform.position = Vector3.Slerp(fromPos, new Vector3(toPos.x, toPos.y, toPos.z), timer);
                            roboShadow.transform.localScale = Vector3.Slerp(new Vector3(0.8f, 0.8f, 0.8f), new Vector3(0.72f, 0.72f, 0.72f), timer);
                        }
                        else if (downOn)
                        {
                            transform.position = Vector3.Slerp(toPos, fromPos, timer);
                            roboShadow.transform.localScale = Vector3.Slerp(new Vector3(0.72f, 0.72f, 0.72f), new Vector3(0.8f, 0.8f, 0.8f), timer);
                        }
                        else
                        {
                            transform.position = Vector3.Slerp(fromPos, toPos, timer);
                            roboShadow.transform.localScale = Vector3.Slerp(new Vector3(0.8f, 0.8f, 0.8f), new Vector3(0.72f, 0.72f, 0.72f), timer);
                        }

                        if (!(timer <= 1))
                        {
                            timer = 0;
                            if (firstUpOn)
                            {
                                roboShadow.transform.localScale = new Vector3(0.72f, 0.72f, 0.72f);
                                firstUpOn = false;
                                timer = 0;
                                // After the first leg, the lower point is moved 0.2 toward toPos.
                                // Later legs then swing between toPos and a point 0.4 away,
                                // alternating down and up through downOn.
                                fromPos.z = fromPos.z + 0.2f;
                                downOn = true;
                            }
                            else if (downOn)
                            {
                                transform.position = fromPos;
                                roboShadow.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                                downOn = false;
                            }
                            else
                            {
                                transform.position = toPos;
                                roboShadow.transform.localScale = new Vector3(0.72f, 0.72f, 0.72f);
                                downOn = true;
                            }
                        }
                    }

                    // Runs once. When the last attack becomes possible, the barrier's collider is
                    // switched to a trigger.
                    if (StaticVar.lastBossAttackOn && !bubbleTriggerOn)
                    {
                        bubbleTriggerOn = true;
                        ((Collider)blowSorpBubble.GetComponent(typeof(Collider))).isTrigger = true;
                    }

                    break;
                }
            }
        }

        // Starts at Awake, whatever the phase. The first deletion comes after about 5 seconds (4
        // seconds, then 1), then one deletion each second. The loop stops for good the first time
        // a search finds no "BubbleFixity" objects.
        if (bubbleFixityDestroyTimerOn)
        {
            bubbleFixityDestroyTimer += Time.deltaTime;
            if (!bubbleFixityDestroyOn)
            {
                if (!(bubbleFixityDestroyTimer <= 4))
                {
                    bubbleFixityDestroyTimer = 0;
                    bubbleFixityDestroyOn = true;
                }
            }
            else if (!(bubbleFixityDestroyTimer <= 1))
            {
                bubbleFixityDestroyTimer = 0;
                // One random remaining object is asked to delete itself. Deleting one at a time
                // spreads the removals over several frames.
                sorpBubbleFixity = GameObject.FindGameObjectsWithTag("BubbleFixity");
                if (sorpBubbleFixity.Length > 0)
                {
                    sorpBubbleFixityIdx = UnityEngine.Random.Range(0, sorpBubbleFixity.Length);
                    sorpBubbleFixity[sorpBubbleFixityIdx].SendMessage("DeleteBubble", SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    bubbleFixityDestroyTimerOn = false;
                }
            }
        }

        // Enabled by LastBossFinalOn. Each second it tells one random "Bubble" to delete itself,
        // and it turns off when none remain.
        if (sorpBubbleDestroyTimerOn)
        {
            sorpBubbleDestroyTimer += Time.deltaTime;
            if (!(sorpBubbleDestroyTimer <= 1))
            {
                sorpBubbleDestroyTimer = 0;
                deleteSorpBubble = GameObject.FindGameObjectsWithTag("Bubble");
                if (deleteSorpBubble.Length > 0)
                {
                    sorpBubbleIdx = UnityEngine.Random.Range(0, deleteSorpBubble.Length);
                    deleteSorpBubble[sorpBubbleIdx].SendMessage("DeleteBubble", SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    sorpBubbleDestroyTimerOn = false;
                }
            }
        }

        if (finalMoveOn)
        {
            finalTimer += Time.deltaTime;
            // Spins at 30 × 12 = 360 degrees per second about z for the whole flight.
            transform.Rotate(0, 0, 30 * (Time.deltaTime * 12));
            if (finalMoveFirstOn)
            {
                // Leg 1 goes from the point set by FinalDestroyProc to (40.5, 1.5, -4). Legs 2 and
                // 3 go to (30, 3, -1) and (40.5, 3, 2). Each arrival snaps to the target, plays a
                // big explosion, and starts the next leg from there.
                transform.position = Vector3.Slerp(finalMoveFromPos, finalMoveToPos, finalTimer);
                if (!(finalTimer <= 1))
                {
                    finalMoveFirstOn = false;
                    transform.position = finalMoveToPos;
                    effectController.ExplosionBigBomb(transform.position);
                    finalMoveFromPos = transform.position;
                    finalMoveToPos = new Vector3(30, 3, -1);
                    finalTimer = 0;
                    finalMoveSecondOn = true;
                }
            }

            if (finalMoveSecondOn)
            {
                transform.position = Vector3.Slerp(finalMoveFromPos, finalMoveToPos, finalTimer);
                if (!(finalTimer <= 1))
                {
                    finalMoveSecondOn = false;
                    transform.position = finalMoveToPos;
                    effectController.ExplosionBigBomb(transform.position);
                    finalMoveFromPos = transform.position;
                    finalMoveToPos = new Vector3(40.5f, 3, 2);
                    finalTimer = 0;
                    finalMoveThirdOn = true;
                }
            }

            if (finalMoveThirdOn)
            {
                transform.position = Vector3.Slerp(finalMoveFromPos, finalMoveToPos, finalTimer);
                if (!(finalTimer <= 1))
                {
                    finalMoveThirdOn = false;
                    transform.position = finalMoveToPos;
                    effectController.ExplosionBigBomb(transform.position);
                    finalMoveFromPos = transform.position;
                    finalMoveToPos = new Vector3(36, 3, -6);
                    finalTimer = 0;
                    finalMoveFourthOn = true;
                }
            }

            if (finalMoveFourthOn)
            {
                transform.position = Vector3.Slerp(finalMoveFromPos, finalMoveToPos, finalTimer);
                // The last leg heads to (36, 3, -6) while scaling the boss from 1 to 4 over the
                // same second.
                transform.localScale = Vector3.Slerp(new Vector3(1, 1, 1), new Vector3(4, 4, 4), finalTimer);
                if (!(finalTimer <= 1))
                {
                    finalMoveFourthOn = false;
                    finalMoveOn = false;
                    // Tells the play controller the boss is gone before this object is destroyed,
                    // which ends the flight.
                    playController.LastBossDestroy();
                    UnityEngine.Object.Destroy(gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Both damage entry points lead to DestroyProc behind the same re-entry guard.
    /// </summary>
    public virtual void DestroyDamage()
    {
        if (!roboDestroyOn)
        {
            roboDestroyOn = true;
            DestroyProc();
        }
    }

    public virtual void BlastDamage()
    {
        if (!roboDestroyOn)
        {
            roboDestroyOn = true;
            DestroyProc();
        }
    }

    /// <summary>
    /// Ends the fight. It sets the play status to "Ending" and stops barrier growth and hovering,
    /// so they don't fight the explosion sequence for the transform.
    /// </summary>
    public virtual void FinalDestroyDamage()
    {
        StaticVar.playStatus = "Ending";
        sorpBarrierOn = false;
        sorpBarrierExpansionOn = false;
        fuwafuwaOn = false;
        firstDestroyOn = false;
        // The first clear is recorded only when the stored value is 1. It is moved to 2 and saved
        // under "LastBoss", and firstDestroyOn makes the ending show a 30-coin award.
        if (StaticVar.lastBossClear == 1)
        {
            firstDestroyOn = true;
            StaticVar.lastBossClear = 2;
            PlayerPrefs.SetInt("LastBoss", StaticVar.lastBossClear);
            PlayerPrefs.Save();
        }

        StartCoroutine(FinalDestroyProc());
    }

    /// <summary>
    /// Six small explosions go off around the boss at 2 units above its pivot, 0.5 seconds apart,
    /// about 3 seconds in all. Then the shadow is removed, the boss is shifted 30 units in x, and
    /// the flight in Update is started.
    /// </summary>
    public virtual IEnumerator FinalDestroyProc()
    {
        Vector3 finalBombPos;
        finalBombPos = new Vector3();
        // Hides the menu button. GameObject.Find must locate "MenuButtonWidget" in the scene, or
        // this line fails.
        GameObject.Find("MenuButtonWidget").SendMessage("HideMenuButton", SendMessageOptions.DontRequireReceiver);
        if (firstDestroyOn) messageController.UpdateMoveDispCoinProc(new Vector3(6, 2, -4.5f), 30, 0);
        finalBombPos = transform.position;
        finalBombPos.x = finalBombPos.x - 0.6f;
        finalBombPos.y = finalBombPos.y + 2;
        finalBombPos.z = finalBombPos.z + 0.6f;
        effectController.ExplosionBomb(finalBombPos);
        yield return new WaitForSeconds(0.5f);
        finalBombPos = transform.position;
        finalBombPos.x = finalBombPos.x + 0.9f;
        finalBombPos.y = finalBombPos.y + 2;
        finalBombPos.z = finalBombPos.z - 1f;
        effectController.ExplosionBomb(finalBombPos);
        yield return new WaitForSeconds(0.5f);
        finalBombPos = transform.position;
        finalBombPos.x = finalBombPos.x - 0.9f;
        finalBombPos.y = finalBombPos.y + 2;
        finalBombPos.z = finalBombPos.z - 0.8f;
        effectController.ExplosionBomb(finalBombPos);
        yield return new WaitForSeconds(0.5f);
        finalBombPos = transform.position;
        finalBombPos.x = finalBombPos.x + 1.2f;
        finalBombPos.y = finalBombPos.y + 2;
        finalBombPos.z = finalBombPos.z + 1;
        effectController.ExplosionBomb(finalBombPos);
        yield return new WaitForSeconds(0.5f);
        finalBombPos = transform.position;
        finalBombPos.x = finalBombPos.x - 1;
        finalBombPos.y = finalBombPos.y + 2;
        finalBombPos.z = finalBombPos.z + 0.9f;
        effectController.ExplosionBomb(finalBombPos);
        yield return new WaitForSeconds(0.5f);
        finalBombPos = transform.position;
        finalBombPos.x = finalBombPos.x + 0.7f;
        finalBombPos.y = finalBombPos.y + 2;
        finalBombPos.z = finalBombPos.z - 0.7f;
        effectController.ExplosionBomb(finalBombPos);
        yield return new WaitForSeconds(0.5f);
        UnityEngine.Object.Destroy(roboShadow);
        // The flight starts from the shifted position, and finalTimer is reset so leg 1 begins at
        // t = 0.
        transform.position = WithX(transform.position, transform.position.x + 30);
        finalMoveFromPos = transform.position;
        finalMoveToPos = new Vector3(40.5f, 1.5f, -4);
        finalTimer = 0;
        finalMoveFirstOn = true;
        finalMoveOn = true;
    }

    /// <summary>
    /// Called when a bubble at slot posNo goes away. Freeing the slot lets phase 1 spawn there
    /// again. posNo must be 0 to 2.
    /// </summary>
    public virtual void DestroyBubble(int posNo)
    {
        sorpTbl[posNo] = 0;
    }

    /// <summary>
    /// Applies one hit to the current phase. Phases 1 to 4 end on a single hit, each breaking a
    /// different part. Phase 5 needs three hits. Phase 6 has no case here; its end comes through
    /// OnCollisionEnter calling FinalDestroyProc's starter, FinalDestroyDamage.
    /// </summary>
    public virtual void DestroyProc()
    {
        bool barrierActive = true;
        // While the phase 2 barrier is up, a hit only shows the barrier effect and changes no
        // state.
        if (phaseNo == 2 && barrierOn == barrierActive) effectController.LastBossBarrier(transform.position);
        else
            switch (phaseNo)
            {
                case 1:
                {
                    // Phase 1 hit: stops bubble spawning and raises the barrier for phase 2. It
                    // plays "broken1" then "blow2", which phase 2 waits on, and tells every
                    // "Bubble" to end its blow.
                    phaseProcOn = false;
                    sorpBlowOn = false;
                    barrierOn = true;
                    ((Animation)gameObject.GetComponent(typeof(Animation))).Stop();
                    ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("broken1");
                    UnityEngine.Object.Destroy(bottle);
                    effectController.ExplosionRobo(transform.position);
                    ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("blow2");
                    sorpBubbleObject = GameObject.FindGameObjectsWithTag("Bubble");
                    i = 0;
                    while (i < sorpBubbleObject.Length)
                    {
                        sorpBubbleObject[i].SendMessage("EndBlowSorp", SendMessageOptions.DontRequireReceiver);
                        i++;
                    }

                    phaseChangeOn = true;
                    break;
                }

                case 2:
                {
                    // Phase 2 hit: removes the big bubble and the straw, and clears both flags so
                    // a pending spawn or growth doesn't resume.
                    phaseProcOn = false;
                    bigSorpBlowOn = false;
                    bigSorpScaleUpOn = false;
                    UnityEngine.Object.Destroy(blowSorpBubble);
                    ((Animation)gameObject.GetComponent(typeof(Animation))).Stop();
                    ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("broken2");
                    UnityEngine.Object.Destroy(straw);
                    effectController.ExplosionRobo(transform.position);
                    ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("idle");
                    phaseChangeOn = true;
                    break;
                }

                case 3:
                {
                    // Phase 3 hit: stops the angry marks, removes the right nail, and resets
                    // angryTurn for phase 4.
                    phaseProcOn = false;
                    angryOn = false;
                    if (angryMark != null)
                    {
                        UnityEngine.Object.Destroy(angryMark);
                    }

                    ((Animation)gameObject.GetComponent(typeof(Animation))).Stop();
                    ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("broken2");
                    UnityEngine.Object.Destroy(rightNail);
                    effectController.ExplosionRobo(transform.position);
                    ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("idle");
                    phaseChangeOn = true;
                    angryTurn = 1;
                    break;
                }

                case 4:
                {
                    // Phase 4 hit: removes both marks and the left nail, then plays "jitabata". It
                    // parents two effects 2 units left and right of the boss at height 4, and they
                    // stay until the third hit in phase 5.
                    phaseProcOn = false;
                    moreAngryOn = false;
                    if (angryMark != null)
                    {
                        UnityEngine.Object.Destroy(angryMark);
                    }

                    if (angryMark2 != null)
                    {
                        UnityEngine.Object.Destroy(angryMark2);
                    }

                    ((Animation)gameObject.GetComponent(typeof(Animation))).Stop();
                    ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("broken1");
                    UnityEngine.Object.Destroy(leftNail);
                    effectController.ExplosionRobo(transform.position);
                    ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("jitabata");
                    lastRoboAseRightEffect = (GameObject)UnityEngine.Object.Instantiate(lastRoboAseRightEffectPrefab, transform.position, Quaternion.Euler(0, -180, -180));
                    lastRoboAseRightEffect.transform.position = WithX(lastRoboAseRightEffect.transform.position, lastRoboAseRightEffect.transform.position.x - 2f);
                    lastRoboAseRightEffect.transform.position = WithY(lastRoboAseRightEffect.transform.position, 4f);
                    lastRoboAseRightEffect.transform.parent = transform;
                    lastRoboAseLeftEffect = (GameObject)UnityEngine.Object.Instantiate(lastRoboAseLeftEffectPrefab, transform.position, Quaternion.Euler(0, -180, -180));
                    lastRoboAseLeftEffect.transform.position = WithX(lastRoboAseLeftEffect.transform.position, lastRoboAseLeftEffect.transform.position.x + 2f);
                    lastRoboAseLeftEffect.transform.position = WithY(lastRoboAseLeftEffect.transform.position, 4f);
                    lastRoboAseLeftEffect.transform.parent = transform;
                    phaseChangeOn = true;
                    break;
                }

                case 5:
                {
                    phaseProcOn = false;
                    // Phase 5 counts hits. Only the third one arms the phase change to 6 and plays
                    // "finalattack". The first two leave the boss in phase 5.
                    jitabataCount++;
                    if (jitabataCount >= 3)
                    {
                        phaseChangeOn = true;
                        UnityEngine.Object.Destroy(lastRoboAseRightEffect);
                        UnityEngine.Object.Destroy(lastRoboAseLeftEffect);
                        ((Animation)gameObject.GetComponent(typeof(Animation))).Stop();
                        ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("finalattack");
                    }

                    break;
                }
            }

        roboDestroyOn = false;
    }

    /// <summary>
    /// Switches the eye to the red texture and starts the per-second deletion of all "Bubble"
    /// objects.
    /// </summary>
    public virtual void LastBossFinalOn()
    {
        ((Renderer)eyeObject.GetComponent(typeof(Renderer))).material.SetTexture("_MainTex", redEyeTexture);
        sorpBubbleDestroyTimer = 0;
        sorpBubbleDestroyTimerOn = true;
    }

    /// <summary>
    /// Two checks that are separate. A "Bomb" while lastBossAttackOn ends the fight in any phase.
    /// Then, in phases 3 and 4, ordinary bombs are knocked back and a "Bomb4" is caught in a hand.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collisionInfo)
    {
        if (StaticVar.lastBossAttackOn && collisionInfo.gameObject.tag == "Bomb") FinalDestroyDamage();
        if (phaseNo == 3)
        {
            if (collisionInfo.gameObject.tag == "Bomb" || collisionInfo.gameObject.tag == "Bomb1" || collisionInfo.gameObject.tag == "Bomb2" || collisionInfo.gameObject.tag == "Bomb6")
            {
                ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("repel1");
                ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("idle");
                // The bomb is pulled back 0.3 in z so it leaves the contact, then sent off at 10
                // units per second along +x.
                collisionInfo.gameObject.transform.position = WithZ(collisionInfo.gameObject.transform.position, collisionInfo.gameObject.transform.position.z - 0.3f);
                ((Rigidbody)collisionInfo.gameObject.GetComponent(typeof(Rigidbody))).velocity = new Vector3(10, 0, 0);
            }
            else if (collisionInfo.gameObject.tag == "Bomb4" && !unyaunyaOn)
            {
                // The "Bomb4" is placed at the right join point and parented to the right hand, so
                // it follows the "unya1" animation.
                collisionInfo.gameObject.transform.position = rightJoinPos;
                collisionInfo.gameObject.transform.parent = rightHand;
                ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("unya1");
            }
        }
        else if (phaseNo == 4)
            if (collisionInfo.gameObject.tag == "Bomb" || collisionInfo.gameObject.tag == "Bomb1" || collisionInfo.gameObject.tag == "Bomb2" || collisionInfo.gameObject.tag == "Bomb6")
            {
                ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("repel2");
                ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("idle");
                // Phase 4 mirrors phase 3: the knock-back goes along -x with "repel2", and the
                // else-if attaches to this tag test, so the left hand catches "Bomb4" only in
                // phase 4.
                collisionInfo.gameObject.transform.position = WithZ(collisionInfo.gameObject.transform.position, collisionInfo.gameObject.transform.position.z - 0.3f);
                ((Rigidbody)collisionInfo.gameObject.GetComponent(typeof(Rigidbody))).velocity = new Vector3(-10, 0, 0);
            }
            else if (collisionInfo.gameObject.tag == "Bomb4" && !unyaunyaOn)
            {
                collisionInfo.gameObject.transform.position = leftJoinPos;
                collisionInfo.gameObject.transform.parent = leftHand;
                ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("unya2");
            }
    }
}
