/*
 * Runs one robot enemy: it builds a ground shadow, animates a nine-segment tongue out and back,
 * and handles being destroyed. GrowTongue advances the tongue by one frame per call, using the
 * growOn and reduceOn flags and a shared timer as its state. The damage entry points are
 * DestroyDamage, the BlastDamage and ExtraBombDamage coroutines. Each damage entry point is
 * guarded by roboDestroyOn, so only the first hit updates the shared StaticVar counters. Removal
 * ends in Destroy(gameObject), with or without explosion and score effects.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RoboA : MonoBehaviour
{
    public int scorePoint;
    public int scoreColor;
    public GameObject tongueObjectPrefab;
    public GameObject roboShadowPrefab;
    GameObject roboShadow;
    PlayModeController playController;
    EffectController effectController;
    /// <summary>
    /// Set by the first damage call; later calls see it and do nothing, so the robot is counted and
    /// scored once.
    /// </summary>
    bool roboDestroyOn;
    bool initGrowOn;
    bool growTongueOn;
    bool growOn;
    bool reduceOn;
    bool bomb2EatOn;
    bool bombCatchOn;
    GameObject catchBombObject;
    GameObject tongue1Object;
    GameObject tongue2Object;
    GameObject tongue3Object;
    GameObject tongue4Object;
    GameObject tongue5Object;
    GameObject tongue6Object;
    GameObject tongue7Object;
    GameObject tongue8Object;
    GameObject tongue9Object;
    /// <summary>
    /// Shared progress for both tongue phases: it rises past 1 while extending and then falls below
    /// 0 while retracting.
    /// </summary>
    float timer;
    Vector3 toPos;
    Vector3 lastPos;
    Vector3 tonguePos;

    void  Awake (){
        playController=(PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
        effectController=(EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
        // The shadow is laid flat by the 90° X rotation, dropped to y=0.3 and moved 0.6 behind the
        // robot on Z.
        roboShadow=(GameObject)Instantiate(roboShadowPrefab,transform.position,Quaternion.Euler(90,0,0));
        Vector3 shadowPos=roboShadow.transform.position;
        shadowPos.y=0.3f;
        roboShadow.transform.position=shadowPos;
        shadowPos=roboShadow.transform.position;
        shadowPos.z=transform.position.z-0.6f;
        roboShadow.transform.position=shadowPos;
        // Parenting makes the shadow follow the robot and be destroyed along with it.
        roboShadow.transform.parent=transform;
    }

    void  Start (){
        ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("idle");
        roboDestroyOn=false;
        growTongueOn=false;
        growOn=false;
        reduceOn=false;
        bomb2EatOn=false;
        bombCatchOn=false;
    }

    /// <summary>
    /// Each call moves every segment one frame along a slerp from tonguePos to toPos, so it must be
    /// called every frame while the tongue is out.
    /// </summary>
    public void GrowTongue(){
        if(growOn){
            // Segment n lags the tip by 0.1·(n−1), and Slerp clamps t to 0..1. At timer=0.5,
            // segment 1 is halfway, segment 5 is at t=0.1, and segments 6–9 still sit at
            // tonguePos.
            tongue1Object.transform.position=Vector3.Slerp(tonguePos, toPos, timer);
            tongue2Object.transform.position=Vector3.Slerp(tonguePos, toPos, (timer-0.1f));
            tongue3Object.transform.position=Vector3.Slerp(tonguePos, toPos, (timer-0.2f));
            tongue4Object.transform.position=Vector3.Slerp(tonguePos, toPos, (timer-0.3f));
            tongue5Object.transform.position=Vector3.Slerp(tonguePos, toPos, (timer-0.4f));
            tongue6Object.transform.position=Vector3.Slerp(tonguePos, toPos, (timer-0.5f));
            tongue7Object.transform.position=Vector3.Slerp(tonguePos, toPos, (timer-0.6f));
            tongue8Object.transform.position=Vector3.Slerp(tonguePos, toPos, (timer-0.7f));
            tongue9Object.transform.position=Vector3.Slerp(tonguePos, toPos, (timer-0.8f));
            // Extension runs at 3×deltaTime, about a third of a second. Retraction below runs at
            // 1×, so pulling back takes about three times as long.
            if(timer>1){
                growOn=false;
                reduceOn=true;
            }else timer+=Time.deltaTime*3;
        }
        if(reduceOn){
            // A caught bomb rides on the tip position, so it is drawn back with the tongue.
            if(catchBombObject!=null)catchBombObject.transform.position=Vector3.Slerp(tonguePos, toPos, timer);
            tongue1Object.transform.position=Vector3.Slerp(tonguePos, toPos, timer);
            tongue2Object.transform.position=Vector3.Slerp(tonguePos, toPos, (timer-0.1f));
            tongue3Object.transform.position=Vector3.Slerp(tonguePos, toPos, (timer-0.2f));
            tongue4Object.transform.position=Vector3.Slerp(tonguePos, toPos, (timer-0.3f));
            tongue5Object.transform.position=Vector3.Slerp(tonguePos, toPos, (timer-0.4f));
            tongue6Object.transform.position=Vector3.Slerp(tonguePos, toPos, (timer-0.5f));
            tongue7Object.transform.position=Vector3.Slerp(tonguePos, toPos, (timer-0.6f));
            tongue8Object.transform.position=Vector3.Slerp(tonguePos, toPos, (timer-0.7f));
            tongue9Object.transform.position=Vector3.Slerp(tonguePos, toPos, (timer-0.8f));
            // After the timer drops below 0, every segment sits at tonguePos, so removing them and
            // returning to idle is not visible as a jump.
            if(timer<0){
                DeleteTongue();
                bombCatchOn=false;
                reduceOn=false;
                growTongueOn=false;
                ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("idle");
            }else timer-=Time.deltaTime;
        }
     }

    public void DestroyDamage(){
        if(!roboDestroyOn){
            roboDestroyOn=true;
            growTongueOn=false;
            DeleteTongue();
            RoboDestroyCount();
            RoboDestroy();
        }
    }

    public void RoboDestroyCount(){
        StaticVar.achievRoboDestroyCount++;
        // In non-expert play this lowers entry 1 of the adventure robot tally. Expert play only
        // counts the achievement.
        if(!StaticVar.expertOn)StaticVar.adventRoboCount[1]=StaticVar.adventRoboCount[1]-1;
    }

    public IEnumerator BlastDamage(){
        if(!roboDestroyOn){
            roboDestroyOn=true;
            growTongueOn=false;
            DeleteTongue();
            RoboDestroyCount();
            // The robot is already marked destroyed and its tongue is gone during this delay, so
            // further hits are ignored.
            yield return new WaitForSeconds(0.2f);
            effectController.ExplosionBomb(transform.position);
            RoboDestroy();
        }
    }

    /// <summary>
    /// This path gives no explosion or score effect and leaves the tongue objects in place.
    /// </summary>
    public IEnumerator ExtraBombDamage(){
        if(!roboDestroyOn){
            roboDestroyOn=true;
            growTongueOn=false;
            RoboDestroyCount();
            yield return new WaitForSeconds(0.2f);
            Destroy(gameObject);
        }
    }

    public void RoboDestroy(){
        // The chain counter only grows when neither the rapid-fire nor the pin-point bomb item is
        // active.
        if(!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb) StaticVar.chainCount++;
        effectController.ExplosionRobo(transform.position);
        effectController.ScoreEffect(scorePoint,scoreColor,transform.position,1);
        Destroy(gameObject);
    }

    public void DeleteTongue(){
        if(catchBombObject!=null){
            // DontRequireReceiver means a bomb object without a DespawnBomb handler raises no
            // error.
            catchBombObject.gameObject.SendMessage("DespawnBomb",SendMessageOptions.DontRequireReceiver);
            // The controller is told the bomb shot is over only when the caught bomb was flagged
            // as eaten. The flag is cleared first so this happens once.
            if(bomb2EatOn){
                bomb2EatOn=false;
                playController.BombShotEnd();
            }
        }
        // The null checks let this run before any tongue exists, and again after a previous
        // cleanup.
        if(tongue1Object!=null)Destroy(tongue1Object);
        if(tongue2Object!=null)Destroy(tongue2Object);
        if(tongue3Object!=null)Destroy(tongue3Object);
        if(tongue4Object!=null)Destroy(tongue4Object);
        if(tongue5Object!=null)Destroy(tongue5Object);
        if(tongue6Object!=null)Destroy(tongue6Object);
        if(tongue7Object!=null)Destroy(tongue7Object);
        if(tongue8Object!=null)Destroy(tongue8Object);
        if(tongue9Object!=null)Destroy(tongue9Object);
    }

    public void OnDelete(){
        Destroy(gameObject);
    }
}
