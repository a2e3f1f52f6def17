/*
 * Spawns and positions visual effects and floating UI text for gameplay events, running as a
 * persistent singleton reached through GetInstance. Callers pass a world position. Most methods
 * copy it into the shared effectPos field, apply a fixed height or x offset, and then either spawn
 * from the PathologicalGames "Effect" pool or Instantiate a prefab. Text effects project the world
 * point through the main camera into the UI camera's space and parent the label under Panel0.
 * InitProc must run before these calls, because it caches the cameras, Panel0, the score label and
 * the SoundEffectController they rely on.
 */
using UnityEngine;
using System;
using PathologicalGames;

[Serializable]
public class EffectController : MonoBehaviour
{
    /// <summary>
    /// mCam is the main camera, used to project world positions to the viewport. mUICam turns that
    /// viewport point back into a position in UI space.
    /// </summary>
    private Camera mCam, mUICam;

    /// <summary>
    /// Floating score label prefab that ScoreEffect spawns and despawns through the "Effect" pool.
    /// Every ParticleSystem-typed prefab below is also spawned from that pool. The other GameObject
    /// prefabs are created with Instantiate, and apart from the chain, countdown and dummy objects
    /// nothing here destroys them.
    /// </summary>
    public GameObject effect;
    public ParticleSystem explosionBombPrefab;
    public ParticleSystem explosionBigBombPrefab;
    public GameObject explosionExtraBombPrefab;
    public ParticleSystem explosionRoboPrefab;
    public ParticleSystem block1ChipPrefab;
    public GameObject block2ChipPrefab;
    public GameObject heartEffectPrefab;
    public GameObject jewelEffectPrefab;
    public ParticleSystem energyEffectPrefab;
    public GameObject energyGetEffectPrefab;
    public GameObject energyBonusEffectPrefab;
    public ParticleSystem robocElectEffectPrefab;
    public GameObject hitElectricBallPrefab;
    public GameObject eatCoinEffectPrefab;
    public GameObject robodTideseaWaterPrefab;
    public GameObject ninjaBunshinEffectPrefab;
    public GameObject chainTextPrefab;
    public GameObject countDownTextPrefab;
    public GameObject starEffectPrefab;
    public GameObject robohBarrierPrefab;
    public GameObject angelRingBarrierPrefab;
    public GameObject lastBossBarrierPrefab;
    public GameObject tanukiDoronPrefab;
    public GameObject energyBonusPrefab;
    public GameObject dummyObjectPrefab;
    public GameObject coinGetEffectPrefab;
    public GameObject coinBurst1EffectPrefab;
    public GameObject coinBurst3EffectPrefab;
    public GameObject coinBurst5EffectPrefab;
    public GameObject coinBurst10EffectPrefab;
    public GameObject coinBurst100EffectPrefab;
    public GameObject confettiBurstEffectLRPrefab;
    public GameObject confettiBurstEffectRLPrefab;
    public GameObject breakSorpBubblePrefab;
    public GameObject breakLargeSorpBubblePrefab;
    public GameObject afterimagePrefab;
    public GameObject lastBossStarPrefab;
    public GameObject zzzEffectPrefab;

    /// <summary>
    /// Lift added to the world point before projecting text effects, so labels appear one unit
    /// above the object rather than at its base.
    /// </summary>
    private Vector3 offset = Vector3.up;

    /// <summary>
    /// Holds only the most recent dummyObjectPrefab instance; each explosion overwrites it and
    /// schedules its own destroy.
    /// </summary>
    private GameObject dummyObject;
    private GameObject panel0;
    private Transform scoreText;
    /// <summary>
    /// Scratch position shared by most effect methods; each overwrites it before use, so a value
    /// carries over between calls only through the star switches below.
    /// </summary>
    private Vector3 effectPos;
    private GameObject scoreGui;
    private UILabel scoreLabel;
    /// <summary>
    /// Scratch for the world-to-viewport-to-UI projection, reused by ScoreEffect, ChainEffect and
    /// CountDownEffect.
    /// </summary>
    private Vector3 mPos;
    private SoundEffectController soundEffectController;

    [NonSerialized]
    private static EffectController instance;
    /// <summary>
    /// Returns whichever instance Awake kept; null until an EffectController has woken in some
    /// scene.
    /// </summary>
    public static EffectController GetInstance() {
        return instance;
    }

    /// <summary>
    /// The first instance becomes the singleton and survives scene loads. Any later instance that
    /// differs from it destroys its own GameObject.
    /// </summary>
    public virtual void Awake() {
        if (instance != null && instance != this) {
            Destroy(gameObject);
        } else {
            instance = this;
        }
        DontDestroyOnLoad(gameObject);
    }
    
    /// <summary>
    /// Because the object persists across scenes, the cached scene references go stale on each load
    /// and are looked up again here.
    /// </summary>
    public virtual void OnLevelWasLoaded() {
        InitProc();
    }
                                                                        
    /// <summary>
    /// Start covers the first scene; OnLevelWasLoaded covers every later one.
    /// </summary>
    public virtual void Start() {
        InitProc();
    }
    
    /// <summary>
    /// Looks up scene objects by name and path, so the UI hierarchy must keep "UI Root/Camera" and
    /// "UI Root/Camera/Panel0" and contain a "SoundEffectController" object. "Score" is optional
    /// here, but ScoreEffect writes to scoreLabel, so it needs the Score label to exist.
    /// </summary>
    public virtual void InitProc() {
        mCam = Camera.main;
        mUICam =  (Camera)GameObject.Find("UI Root/Camera").GetComponent(typeof(Camera));
        panel0 = GameObject.Find("UI Root/Camera/Panel0");
        scoreGui = GameObject.Find("Score");
        if (scoreGui != null) {
            scoreLabel = (UILabel)scoreGui.GetComponent("UILabel");
        }
        soundEffectController = (SoundEffectController)GameObject.Find("SoundEffectController").GetComponent(typeof(SoundEffectController));
    }
    
    
    public virtual void Update() {

    }
    
    /// <summary>
    /// Spawns one of each common effect at the fixed point (4.5, 1, -4.5). ScoreEffect is called
    /// with score 0, so gameScore is unchanged while the score label is rewritten. That call also
    /// adds a second ChainEffect whenever StaticVar.chainCount is above 1.
    /// </summary>
    public virtual void EffectInitProc() {
        var createPos = new Vector3(4.5f, 1, -4.5f);
        ScoreEffect(0, 1, createPos, 1);
        ChainEffect(createPos);
        PoolManager.Pools["Effect"].Spawn(block1ChipPrefab, createPos, Quaternion.Euler(270, 0, 0));
        Instantiate(block2ChipPrefab, createPos, Quaternion.Euler(270, 0, 0));
        PoolManager.Pools["Effect"].Spawn(explosionBombPrefab, createPos, Quaternion.Euler(90, 0, 0));
        PoolManager.Pools["Effect"].Spawn(explosionRoboPrefab, createPos, Quaternion.Euler(0, 0, 0));
        HeartEffect(createPos);
        EnergyEffect(createPos);
        EnergyBonusEffect(createPos);
        CoinGetEffect(createPos);
        CoinBurst1Effect(createPos);
        JewelEffect(createPos);
        StarEffect(1);        
    }
    
    /// <summary>
    /// Same sequence as EffectInitProc minus the ScoreEffect call, so it neither touches the score
    /// label nor needs the Score object.
    /// </summary>
    public virtual void EffectInitProcFromMisson() {
        var createPos = new Vector3(4.5f, 1, -4.5f);
        ChainEffect(createPos);
        PoolManager.Pools["Effect"].Spawn(block1ChipPrefab, createPos, Quaternion.Euler(270, 0, 0));
        Instantiate(block2ChipPrefab, createPos, Quaternion.Euler(270, 0, 0));
        PoolManager.Pools["Effect"].Spawn(explosionBombPrefab,createPos, Quaternion.Euler(90, 0, 0));
        PoolManager.Pools["Effect"].Spawn(explosionRoboPrefab, createPos, Quaternion.Euler(0, 0, 0));
        HeartEffect(createPos);
        EnergyEffect(createPos);
        EnergyBonusEffect(createPos);
        CoinGetEffect(createPos);
        CoinBurst1Effect(createPos);
        JewelEffect(createPos);
        StarEffect(1);        
    }
    
    /// <summary>
    /// Adds score to the global StaticVar.gameScore, refreshes the score label, then shows a pooled
    /// floating label near objPos. colorNo picks an NGUI colour tag prefix for the text, with
    /// unknown values falling back to case 1. tweenType 1 grows the label; any other value slides
    /// it down.
    /// </summary>
    public virtual void ScoreEffect(int score, int colorNo, Vector3 objPos, int tweenType) {
        string colorStr = null;
        UILabel effectLabel = null;
        // A chain count above 1 also shows the chain text at the same spot.
        if (StaticVar.chainCount > 1) ChainEffect(objPos);
        StaticVar.gameScore += score;	
	scoreLabel.text = String.Empty + StaticVar.gameScore;
        scoreText = PoolManager.Pools["Effect"].Spawn(effect); 
        scoreText.transform.parent = panel0.transform;
        // Large scores get a bigger start scale; for example 12000 starts at 0.8 and 9999 at 0.6.
        // Resetting the scale here matters because pooled labels come back with the scale the last
        // tween left on them.
        if (score >= 10000) {
            scoreText.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
        else {
            scoreText.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        }
        effectLabel = (UILabel)scoreText.gameObject.GetComponent("UILabel");
        switch (colorNo) {
            case 1:
                colorStr = "[00FF99]"; //ミント緑
                break;
            case 2:
                colorStr = "[0000FF]"; //青
                break;
            case 3:
                colorStr = "[FF9900]"; //オレンジ
                break;
            case 4:
                colorStr = "[FF0000]"; //赤
                break;
	    case 5:
                colorStr = "[D2691E]"; //チョコレート
                break;
	    case 6:
                colorStr = "[708090]"; //スレートグレー
                break;
	    case 7:
                colorStr = "[006400]"; //ダークグリーン
                break;
	    case 8:
                colorStr = "[FFC0CB]"; //ピンク
                break;
	    case 9:
                colorStr = "[87CEEB]"; //スカイブルー
                break;
	    case 10:
                colorStr = "[FFFFFF]"; //白
                break;
	default:
                colorStr = "[00FF99]"; //ミント緑
                break;
        }
        effectLabel.text = colorStr + score;
        // The world point plus offset goes to main-camera viewport coordinates, then to UI-camera
        // world space. Zeroing z keeps the label on the UI plane.
        mPos = mCam.WorldToViewportPoint(objPos + offset);
        mPos = mUICam.ViewportToWorldPoint(mPos);
        mPos.z = 0;
        scoreText.transform.position = mPos;
        // Clamps the label's local x to the range -135 to 125 so it stays inside the panel
        // horizontally; a label landing at x -200 is moved to -135.
        if (scoreText.transform.localPosition.x < -135) {
            int localPosX = -135;
            var pos = scoreText.transform.localPosition;
            pos.x = localPosX;
            scoreText.transform.localPosition = pos;        
        } else if (scoreText.transform.localPosition.x > 125) {
            int localPosX = 125;
            var pos = scoreText.transform.localPosition;
            pos.x = localPosX;
            scoreText.transform.localPosition = pos;        
        } 
        // Type 1 scales the label to 1 over 0.5 seconds. Otherwise it moves 60 local units down
        // over 1 second and sets z to -1.
        if (tweenType == 1) TweenScale.Begin(scoreText.gameObject, 0.5f, new Vector3(1, 1, 1));
        else TweenPosition.Begin(scoreText.gameObject, 1, new Vector3(scoreText.transform.localPosition.x, scoreText.transform.localPosition.y-60, -1));
        // Returns the label to the pool after 1 second rather than destroying it, so it can be
        // spawned again.
        PoolManager.Pools["Effect"].Despawn(scoreText, 1);
    }
    
    /// <summary>
    /// Shows the chain text prefab's own content; nothing here sets its text. It is placed with the
    /// same projection as ScoreEffect, fades to zero alpha while rising 60 local units over 1
    /// second, and is destroyed at the end of that second.
    /// </summary>
    public virtual void ChainEffect(Vector3 objPos) {
        GameObject chainText = null;
        chainText = (GameObject)Instantiate(chainTextPrefab);
        chainText.transform.parent = panel0.transform;
        chainText.transform.localScale =  new Vector3(1, 1, 1);
        mPos = mCam.WorldToViewportPoint(objPos + offset);
        mPos = mUICam.ViewportToWorldPoint(mPos);
        mPos.z = 0;
        chainText.transform.position = mPos;
        TweenAlpha.Begin(chainText, 1, 0);
        TweenPosition.Begin(chainText, 1, new Vector3(chainText.transform.localPosition.x, chainText.transform.localPosition.y+60, -1));
        Destroy(chainText, 1);
        
    }
    
    /// <summary>
    /// Works like ChainEffect but writes countDownTimer into the label and rises only 30 local
    /// units before being destroyed after 1 second.
    /// </summary>
    public virtual void  CountDownEffect(Vector3 objPos, int countDownTimer) {
        GameObject countDowneff = null;
        UILabel textLabel = null;
        countDowneff = (GameObject)Instantiate(countDownTextPrefab);
        countDowneff.transform.parent = panel0.transform;
        textLabel = (UILabel)countDowneff.GetComponent("UILabel");
        countDowneff.transform.localScale =  new Vector3(1, 1, 1);
        mPos = mCam.WorldToViewportPoint(objPos + offset);
        mPos = mUICam.ViewportToWorldPoint(mPos);
        mPos.z = 0;
        countDowneff.transform.position = mPos;
        textLabel.text = String.Empty + countDownTimer;
        TweenAlpha.Begin(countDowneff, 1, 0);
        TweenPosition.Begin(countDowneff, 1, new Vector3(countDowneff.transform.localPosition.x, countDowneff.transform.localPosition.y+30, -1));
        Destroy(countDowneff, 1);
    }
     
    /// <summary>
    /// Pooled chip effect rotated 270 degrees about x. The break sound is skipped while
    /// StaticVar.bomb8On is set.
    /// </summary>
    public virtual void BrokenBlock1(Vector3 objPos) {
        PoolManager.Pools["Effect"].Spawn(block1ChipPrefab, objPos, Quaternion.Euler(270, 0, 0));
	if (!StaticVar.bomb8On) soundEffectController.PlaySoundEffect(7); 
    }
        
    /// <summary>
    /// Same as BrokenBlock1, but this chip prefab is instantiated rather than pooled.
    /// </summary>
    public virtual void BrokenBlock2(Vector3 objPos){
        Instantiate(block2ChipPrefab, objPos, Quaternion.Euler(270, 0, 0));
	if (!StaticVar.bomb8On) soundEffectController.PlaySoundEffect(7); 
    }
    
    /// <summary>
    /// Spawns the pooled explosion at objPos. A dummyObjectPrefab instance is created at the origin
    /// and destroyed after 0.5 seconds, and sound 1 plays.
    /// </summary>
    public virtual void ExplosionBomb(Vector3 objPos) {
        effectPos = objPos;
        PoolManager.Pools["Effect"].Spawn(explosionBombPrefab, effectPos, Quaternion.Euler(90, 0, 0));
        dummyObject = (GameObject)Instantiate(dummyObjectPrefab, new Vector3(0, 0, 0), Quaternion.identity);
        Destroy(dummyObject, 0.5f); 
	soundEffectController.PlaySoundEffect(1);       
    }
    
    /// <summary>
    /// Identical to ExplosionBomb except that it uses the big-bomb particle prefab.
    /// </summary>
    public virtual void ExplosionBigBomb(Vector3 objPos) {
        effectPos = objPos;
        PoolManager.Pools["Effect"].Spawn(explosionBigBombPrefab, effectPos, Quaternion.Euler(90, 0, 0));
        dummyObject = (GameObject)Instantiate(dummyObjectPrefab, new Vector3(0, 0, 0), Quaternion.identity);
        Destroy(dummyObject, 0.5f);
	soundEffectController.PlaySoundEffect(1);       
    }

    /// <summary>
    /// Forces the height to 1 whatever y the caller passed, and instantiates the extra-bomb prefab
    /// instead of pooling it.
    /// </summary>
    public virtual void ExplosionExtraBomb(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = 1;
        Instantiate(explosionExtraBombPrefab, effectPos, Quaternion.Euler(90, 0, 0));
        dummyObject = (GameObject)Instantiate(dummyObjectPrefab, new Vector3(0, 0, 0), Quaternion.identity);
        Destroy(dummyObject, 0.5f); 
	soundEffectController.PlaySoundEffect(1);       
    }
    
    /// <summary>
    /// Fires five extra-bomb explosions at y 1: a centre at (6, -7) in x and z, and four corners 4
    /// units off in both axes, (2 or 10, -3 or -11). Only one dummy object and one sound are
    /// produced for all five.
    /// </summary>
    public virtual void ExplosionBomb8() {
        Instantiate(explosionExtraBombPrefab, new Vector3(6, 1, -7), Quaternion.Euler(90, 0, 0));
        Instantiate(explosionExtraBombPrefab, new Vector3(2, 1, -3), Quaternion.Euler(90, 0, 0));
        Instantiate(explosionExtraBombPrefab, new Vector3(2, 1, -11), Quaternion.Euler(90, 0, 0));
        Instantiate(explosionExtraBombPrefab, new Vector3(10, 1, -3), Quaternion.Euler(90, 0, 0));
        Instantiate(explosionExtraBombPrefab, new Vector3(10, 1, -11), Quaternion.Euler(90, 0, 0)); 
        dummyObject = (GameObject)Instantiate(dummyObjectPrefab, new Vector3(0, 0, 0), Quaternion.identity);
        Destroy(dummyObject, 0.5f); 
	soundEffectController.PlaySoundEffect(1);       
    }
            
    /// <summary>
    /// Fixes the height at 5. Only in the "GamePlay" scene it also sends TakeThumbnail to
    /// ApplicationController; DontRequireReceiver means no error is raised if nothing there handles
    /// that message.
    /// </summary>
    public virtual void ExplosionRobo(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = 5f;
        PoolManager.Pools["Effect"].Spawn(explosionRoboPrefab, effectPos, Quaternion.Euler(0, 0, 0));
        if (Application.loadedLevelName == "GamePlay") {
            GameObject.Find("ApplicationController").gameObject.SendMessage("TakeThumbnail", SendMessageOptions.DontRequireReceiver);
        }
    }
    
    /// <summary>
    /// Most effects from here on lift the spawn point by a fixed amount above objPos, here 0.5, and
    /// keep x and z.
    /// </summary>
    public virtual void HeartEffect(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = effectPos.y + 0.5f;
        Instantiate(heartEffectPrefab, effectPos, Quaternion.Euler(0, 0, 0));
    }

    public virtual void EnergyEffect(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = effectPos.y + 0.5f;
        PoolManager.Pools["Effect"].Spawn(energyEffectPrefab, effectPos, Quaternion.Euler(0, 0, 0));
    }
    
    /// <summary>
    /// objPos is a Vector3 copy, so setting its y to 3 does not affect the caller. The bonus prefab
    /// appears at height 3 and the get effect at the original height plus 0.5, followed by the same
    /// short-lived dummy object as the explosions.
    /// </summary>
    public virtual void EnergyGetEffect(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = effectPos.y + 0.5f;
        objPos.y = 3;
        Instantiate(energyBonusPrefab, objPos, Quaternion.Euler(90, 0, 0));
        Instantiate(energyGetEffectPrefab, effectPos, Quaternion.Euler(0, 0, 0));
        dummyObject = (GameObject)Instantiate(dummyObjectPrefab, new Vector3(0, 0, 0), Quaternion.identity);
        Destroy(dummyObject, 0.5f); 
    }

    public virtual void EnergyBonusEffect(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = effectPos.y + 0.5f;
        Instantiate(energyBonusEffectPrefab, effectPos, Quaternion.Euler(0, 0, 0));
    }

    public virtual void RobocElectEffect(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = effectPos.y + 0.5f;
        PoolManager.Pools["Effect"].Spawn(robocElectEffectPrefab, effectPos, Quaternion.Euler(0, 0, 0));
    }
    
    public virtual void HitElectricBallEffect(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = effectPos.y + 0.5f;
        Instantiate(hitElectricBallPrefab, effectPos, Quaternion.Euler(0, 0, 0));
    }
    
    public virtual void EatCoinEffect(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = effectPos.y + 0.5f;
        Instantiate(eatCoinEffectPrefab, effectPos, Quaternion.Euler(0, 0, 0));
    }
    
    public virtual void TideseaWaterEffect(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = effectPos.y + 0.5f;
        // Rotated 180 degrees about x, unlike the neighbouring effects, which use no rotation.
        Instantiate(robodTideseaWaterPrefab, effectPos, Quaternion.Euler(180, 0, 0));
    }
    
    
    public virtual void NinjaBunshinEffect(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = effectPos.y + 1f;
        Instantiate(ninjaBunshinEffectPrefab, effectPos, Quaternion.Euler(90, 0, 0));
    }
    
    public virtual void NinjaAfterImageEffect(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = effectPos.y + 2f;
        Instantiate(afterimagePrefab, effectPos, Quaternion.Euler(90, 0, 0));
    }
    
    /// <summary>
    /// RobohBarrier, AngelRingBarrier and LastBossBarrier share sound 14 and differ only in prefab
    /// and lift (1, 1 and 4).
    /// </summary>
    public virtual void RobohBarrier(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = effectPos.y + 1f;
        Instantiate(robohBarrierPrefab, effectPos, Quaternion.Euler(90, 0, 0));
        soundEffectController.PlaySoundEffect(14); 
    }

    public virtual void AngelRingBarrier(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = effectPos.y + 1f;
        Instantiate(angelRingBarrierPrefab, effectPos, Quaternion.Euler(90, 0, 0));
        soundEffectController.PlaySoundEffect(14); 
    }

    public virtual void TanukiDoron(Vector3 objPos) {
        effectPos = objPos;
        // Height is set to 5 outright rather than added to objPos.y.
        effectPos.y = 5f;
        Instantiate(tanukiDoronPrefab, effectPos, Quaternion.Euler(0 , 0, 0));
    }

    public virtual void LastBossBarrier(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = effectPos.y + 4f;
        Instantiate(lastBossBarrierPrefab, effectPos, Quaternion.Euler(90, 0, 0));
        soundEffectController.PlaySoundEffect(14); 
    }

    /// <summary>
    /// Both bubble-break variants lift by 4 and rotate -90 degrees about x, differing only in
    /// prefab.
    /// </summary>
    public virtual void BreakSorpBubble(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = effectPos.y + 4f;
        Instantiate(breakSorpBubblePrefab, effectPos, Quaternion.Euler(-90, 0, 0));
    }

    public virtual void LargeBreakSorpBubble(Vector3 objPos) {
        effectPos = objPos;
        effectPos.y = effectPos.y + 4f;
        Instantiate(breakLargeSorpBubblePrefab, effectPos, Quaternion.Euler(-90, 0, 0));
    }
    
    /// <summary>
    /// Shifts x by 30 instead of raising the point and reuses the pooled robo explosion prefab.
    /// JewelEffect applies the same +30 shift to its own prefab.
    /// </summary>
    public virtual void BonusScoreEffect(Vector3 objPos) {
        effectPos = objPos;
        effectPos.x = effectPos.x + 30;
        PoolManager.Pools["Effect"].Spawn(explosionRoboPrefab, effectPos, Quaternion.Euler(0, 0, 0));
    }

    /// <summary>
    /// All coin effects spawn exactly at objPos, rotated 90 degrees about z; the Burst variants
    /// differ only in prefab.
    /// </summary>
    public virtual void CoinGetEffect(Vector3 objPos) {
        effectPos = objPos;
        Instantiate(coinGetEffectPrefab, effectPos, Quaternion.Euler(0, 0,90));
    }
    
    public virtual void CoinBurst1Effect(Vector3 objPos) {
        effectPos = objPos;
        Instantiate(coinBurst1EffectPrefab, effectPos, Quaternion.Euler(0, 0,90));
    }
    
    public virtual void CoinBurst3Effect(Vector3 objPos) {
        effectPos = objPos;
        Instantiate(coinBurst3EffectPrefab, effectPos, Quaternion.Euler(0, 0, 90));
    }
        
    public virtual void CoinBurst5Effect(Vector3 objPos) {
        effectPos = objPos;
        Instantiate(coinBurst5EffectPrefab, effectPos, Quaternion.Euler(0, 0, 90));
    }
    
    public virtual void CoinBurst10Effect(Vector3 objPos) {
        effectPos = objPos;
        Instantiate(coinBurst10EffectPrefab, effectPos, Quaternion.Euler(0, 0, 90));
    }
	
    public virtual void CoinBurst100Effect(Vector3 objPos) {
        effectPos = objPos;
        Instantiate(coinBurst100EffectPrefab, effectPos, Quaternion.Euler(0, 0, 90));
    }
	
    /// <summary>
    /// Two emitters at x 30 and x 42 on the same row. The second is turned -180 degrees about y so
    /// that the two prefabs face each other.
    /// </summary>
    public virtual void ConfettiBurstEffect() {
        Instantiate(confettiBurstEffectLRPrefab, new Vector3(30, 0, -4), Quaternion.Euler(-90, 0, 0));
        Instantiate(confettiBurstEffectRLPrefab, new Vector3(42,0, -4), Quaternion.Euler(-90, -180, 0));
    }
    
    public virtual void JewelEffect(Vector3 objPos) {
        effectPos = objPos;
        effectPos.x = effectPos.x + 30;
        Instantiate(jewelEffectPrefab, effectPos, Quaternion.Euler(0, 0, 0));
    }
    
    /// <summary>
    /// posNo 1 to 3 place stars 2.45 units apart centred on x 36. Any other value leaves effectPos
    /// as the previous effect call left it.
    /// </summary>
    public virtual void  StarEffect(int posNo) {
        switch (posNo) {
            case 1:
		effectPos = new Vector3(33.55f, 0, -2.55f);
                break;

            case 2:
		effectPos = new Vector3(36, 0, -2.55f);
                break;

            case 3:
		effectPos = new Vector3(38.45f, 0, -2.55f);
                break;
        }
        Instantiate(starEffectPrefab, effectPos, Quaternion.Euler(0, 0,0));
    }

    /// <summary>
    /// Same layout as StarEffect with a wider 3.2 spacing and z -2.8. Again only 1 to 3 set a
    /// position.
    /// </summary>
    public virtual void MiniGameStarEffect(int posNo) {
        switch (posNo) {
            case 1:
		effectPos = new Vector3(32.8f, 0, -2.8f);
                break;

            case 2:
		effectPos = new Vector3(36f, 0, -2.8f);
                break;

            case 3:
		effectPos = new Vector3(39.2f, 0, -2.8f);
                break;
        }
        Instantiate(starEffectPrefab, effectPos, Quaternion.Euler(0, 0,0));
    }

    /// <summary>
    /// posNo indexes a 3-column by 4-row grid, with column = posNo % 3 and row = posNo / 3. x is
    /// 32.5 + 3.5 × column and z is -5.6 - 2.8 × row. For example, posNo 7 is row 2, column 1,
    /// giving (36, 0, -11.2). Values outside 0 to 11 keep the previous effectPos.
    /// </summary>
    public virtual void MiniGame2CorrectAnswerEffect(int posNo) {
        switch (posNo) {
            case 0:
		    effectPos = new Vector3(32.5f, 0, -5.6f);
                break;
            case 1:
		    effectPos = new Vector3(36f, 0, -5.6f);
                break;
            case 2:
		    effectPos = new Vector3(39.5f, 0, -5.6f);
                break;
            case 3:
		    effectPos = new Vector3(32.5f, 0, -8.4f);
                break;
            case 4:
		    effectPos = new Vector3(36f, 0, -8.4f);
                break;
            case 5:
		    effectPos = new Vector3(39.5f, 0, -8.4f);
                break;
            case 6:
		    effectPos = new Vector3(32.5f, 0, -11.2f);
                break;
            case 7:
		    effectPos = new Vector3(36f, 0, -11.2f);
                break;
            case 8:
		    effectPos = new Vector3(39.5f, 0, -11.2f);
                break;
            case 9:
		    effectPos = new Vector3(32.5f, 0, -14f);
                break;
            case 10:
		    effectPos = new Vector3(36f, 0, -14f);
                break;
            case 11:
		    effectPos = new Vector3(39.5f, 0, -14f);
                break;
                
        }
        PoolManager.Pools["Effect"].Spawn(explosionRoboPrefab, effectPos, Quaternion.Euler(0, 0, 0));
    }
    
    /// <summary>
    /// Height is forced to 2; the caller's own vector is unaffected because objPos is a copy.
    /// </summary>
    public virtual void LastBossStarEffect(Vector3 objPos) {
        objPos.y = 2;
        Instantiate(lastBossStarPrefab, objPos, Quaternion.Euler(-90, 0, 0));
    
    }
    /// <summary>
    /// The parameter shadows the effectPos field, so this uses the caller's position unchanged and
    /// leaves the field untouched.
    /// </summary>
    public virtual void ZzzEffect(Vector3 effectPos) {
        Instantiate(zzzEffectPrefab, effectPos, Quaternion.Euler(0, 0, 0));
    }
    public virtual void  Main() {
    }
}
