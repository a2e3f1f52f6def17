/*
 * Runs a robot that splits into three new robots after a delay unless it is destroyed in time.
 * Update drives two timers. One is a 12-second lifetime that triggers a split. The other is a
 * 5-second countdown, started by the first hit, that also ends in a split. A second hit during
 * that countdown destroys the robot for score instead. SplitRobo claims free stage slots from the
 * shared StaticVar tables, spawns the three prefabs there, and records the split in saved robot
 * info.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RoboB : MonoBehaviour
{
    public GameObject splitRobo1Prefab;
    public GameObject splitRobo2Prefab;
    public GameObject splitRobo3Prefab;
    public Texture redTexture;
    public int scorePoint;
    public int scoreColor;
    public GameObject roboShadowPrefab;
    GameObject roboShadow;
    /// <summary>
    /// Seconds since Start. Limits how long an untouched robot lives before splitting.
    /// </summary>
    float limitTimer;
    float timer;
    bool limitCountOn;
    bool splitCountOn;
    int i;
    EffectController effectController;
    int randomSpace;
    bool spaceSetOn;
    GameObject splitRobo;
    int roboPos;
    bool roboDestroyOn;
    GameObject eyeObject;
    Vector3 splitPos;
    Animation anim;

    void  Awake (){
        effectController=(EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
        eyeObject=transform.Find("Eye").gameObject;
        roboShadow=(GameObject)Instantiate(roboShadowPrefab,transform.position,Quaternion.Euler(90,0,0));
        Vector3 shadowPos=roboShadow.transform.position;
        shadowPos.y=0.3f;
        roboShadow.transform.position=shadowPos;
        shadowPos=roboShadow.transform.position;
        shadowPos.z=transform.position.z-0.7f;
        roboShadow.transform.position=shadowPos;
        // The shadow is flattened to 0.6 by 0.25 and placed 0.7 behind on Z, so it is narrower
        // than the other robot's.
        Vector3 shadowScale=roboShadow.transform.localScale;
        shadowScale.x=0.6f;
        roboShadow.transform.localScale=shadowScale;
        shadowScale=roboShadow.transform.localScale;
        shadowScale.y=0.25f;
        roboShadow.transform.localScale=shadowScale;
        roboShadow.transform.parent=transform;
    }

    void  Start (){
        ((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("idle");
        limitCountOn=true;
        splitCountOn=false;
        limitTimer=0;
        timer=0;
        roboDestroyOn=false;
        anim=GetComponent<Animation>();
    }

    void  Update (){
        if(limitCountOn){
            limitTimer+=Time.deltaTime;
            if(limitTimer>=12){
                limitCountOn=false;
                // If the first hit has already started the countdown, the lifetime limit does
                // nothing. The 5-second countdown below decides the split instead.
                if(!splitCountOn){
                    SplitRobo();
                    Destroy(gameObject);
                }
            }
        }
        if(splitCountOn){
            timer+=Time.deltaTime;
            // A first hit gives the player just over 5 seconds to land a second one before the
            // robot splits anyway.
            if(timer>5){
                SplitRobo();
                splitCountOn=false;
                Destroy(gameObject);
            }
        }
    }

    public void DestroyDamage(){
        // The second hit ends the countdown, so Update can no longer split the robot while it is
        // being destroyed.
        if(splitCountOn){
            splitCountOn=false;
            if(!roboDestroyOn){
                roboDestroyOn=true;
                RoboDestroyCount();
                RoboDestroy();
            }
        }else{
            // The first hit only arms the robot: the eye turns red and every animation state plays
            // at 4× speed as a warning.
            splitCountOn=true;
            ((Renderer)eyeObject.GetComponent(typeof(Renderer))).material.SetTexture("_MainTex",redTexture);
            foreach (AnimationState state in anim) state.speed = 4;
        }
    }

    public void RoboDestroyCount(){
        StaticVar.achievRoboDestroyCount++;
        if(!StaticVar.expertOn)StaticVar.adventRoboCount[1]=StaticVar.adventRoboCount[1]-1;
    }

    public IEnumerator BlastDamage(){
        // Same two-hit rule as DestroyDamage. Blast damage kills only after a 0.2 s delay with a
        // bomb explosion, and its warning animations run at 3× instead of 4×.
        if(splitCountOn){
            splitCountOn=false;
            if(!roboDestroyOn){
                roboDestroyOn=true;
                RoboDestroyCount();
                yield return new WaitForSeconds(0.2f);
                effectController.ExplosionBomb(transform.position);
                RoboDestroy();
            }
        }else{
            splitCountOn=true;
            ((Renderer)eyeObject.GetComponent(typeof(Renderer))).material.SetTexture("_MainTex",redTexture);
            foreach (AnimationState state in anim) state.speed = 3;
        }
    }

    public IEnumerator ExtraBombDamage(){
        // Skips the two-hit rule: one extra-bomb hit removes the robot without splitting,
        // explosion or score.
        if(!roboDestroyOn){
            roboDestroyOn=true;
            RoboDestroyCount();
            yield return new WaitForSeconds(0.2f);
            Destroy(gameObject);
        }
    }

    public void RoboDestroy(){
        if(!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb) StaticVar.chainCount++;
        effectController.ExplosionRobo(transform.position);
        effectController.ScoreEffect(scorePoint,scoreColor,transform.position,1);
        Destroy(gameObject);
    }

    public void SplitRobo(){
        StaticVar.achievSplitRoboCount++;
        // Draws random indices until it finds an unclaimed slot, then leaves the loop by clearing
        // spaceSetOn. Random.Range with ints excludes emptyCount, so indices stay in
        // 0..emptyCount−1.
        for (spaceSetOn = true; spaceSetOn ;){
            randomSpace=Random.Range(0,StaticVar.emptyCount);
            if(StaticVar.emptyStatusTbl[randomSpace]==0){
                // The slot is marked taken before spawning, so the next two draws cannot pick the
                // same place.
                StaticVar.emptyStatusTbl[randomSpace]=1;
                roboPos=StaticVar.emptyStagePosTbl[randomSpace];
                splitPos=transform.position;
                // Children appear 1.5 above the parent and receive their target stage position
                // through MoveStartProc.
                splitPos.y=splitPos.y+1.5f;
                splitRobo=(GameObject)Instantiate(splitRobo1Prefab,splitPos,transform.rotation);
                splitRobo.SendMessage("MoveStartProc",roboPos,SendMessageOptions.DontRequireReceiver);
                spaceSetOn=false;
            }
        }
        for (spaceSetOn = true; spaceSetOn ;){
            randomSpace=Random.Range(0,StaticVar.emptyCount);
            if(StaticVar.emptyStatusTbl[randomSpace]==0){
                StaticVar.emptyStatusTbl[randomSpace]=1;
                roboPos=StaticVar.emptyStagePosTbl[randomSpace];
                splitPos=transform.position;
                splitPos.y=splitPos.y+1.5f;
                splitRobo=(GameObject)Instantiate(splitRobo2Prefab,splitPos,transform.rotation);
                splitRobo.SendMessage("MoveStartProc",roboPos,SendMessageOptions.DontRequireReceiver);
                spaceSetOn=false;
            }
        }
        for (spaceSetOn = true; spaceSetOn ;){
            randomSpace=Random.Range(0,StaticVar.emptyCount);
            if(StaticVar.emptyStatusTbl[randomSpace]==0){
                StaticVar.emptyStatusTbl[randomSpace]=1;
                roboPos=StaticVar.emptyStagePosTbl[randomSpace];
                splitPos=transform.position;
                splitPos.y=splitPos.y+1.5f;
                splitRobo=(GameObject)Instantiate(splitRobo3Prefab,splitPos,transform.rotation);
                splitRobo.SendMessage("MoveStartProc",roboPos,SendMessageOptions.DontRequireReceiver);
                spaceSetOn=false;
            }
        }
        // The first split ever seen unlocks three robot info entries together and writes them to
        // PlayerPrefs at once, so the unlock persists across sessions.
        if(StaticVar.roboInfo[11]==0){
            StaticVar.roboInfo[11]=1;
            StaticVar.roboInfo[12]=1;
            StaticVar.roboInfo[13]=1;
            PlayerPrefs.SetInt("RoboInfo11",StaticVar.roboInfo[11]);
            PlayerPrefs.SetInt("RoboInfo12",StaticVar.roboInfo[12]);
            PlayerPrefs.SetInt("RoboInfo13",StaticVar.roboInfo[13]);
            PlayerPrefs.Save();
        }
        // Counted on every split, so the achievement check runs after the counter has already been
        // raised.
        GameObject.Find("AchievController").SendMessage("AchievCheckSplitRobo",SendMessageOptions.DontRequireReceiver);
    }

    public void OnDelete(){
        Destroy(gameObject);
    }
}
