/*
 * When NoBomb is called, controls a stationary robot that removes one unit of StaticVar.energy by
 * flying an electric ball to a point at z -19.2. With energy above zero, AbsorbEnergy picks the
 * target from the current count and starts the flight. Update then moves the ball for one second,
 * decrements energy, messages the Energy object and calls SetRoboCstandby. With energy at zero or
 * below, SetRoboCstandby is called at once instead. The damage methods share roboDestroyOn so the
 * robot is counted once, and the shadow is a child that goes with the robot.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RoboC : MonoBehaviour
{
    public int scorePoint;
    public int scoreColor;
    public GameObject roboShadowPrefab;
    public GameObject electricBallPrefab;
    private GameObject roboShadow;
    private GameObject electricBall;
    /// <summary>
    /// Receives SetRoboCstandby once each NoBomb call is finished.
    /// </summary>
    private PlayModeController playController;
    private EffectController effectController;
    private SoundEffectController soundEffectController;
    private bool roboDestroyOn;
    /// <summary>
    /// True while a ball is in flight, which is the only time Update does work.
    /// </summary>
    private bool absorbOn;
    /// <summary>
    /// Computed once in Start, from the robot's position at that time, 3 high and 0.7 further along
    /// z.
    /// </summary>
    private Vector3 electEffectPos;
    private float timer;
    private Vector3 fromPos;
    private Vector3 toPos;
    private GameObject energyObject;

    public RoboC()
    {
    }

    public virtual new void Awake()
    {
        this.effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
        this.soundEffectController = (SoundEffectController)GameObject.Find("SoundEffectController").GetComponent(typeof(SoundEffectController));
        this.playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
        this.energyObject = GameObject.Find("Energy");
        this.roboShadow = (GameObject)UnityEngine.Object.Instantiate(this.roboShadowPrefab, this.transform.position, Quaternion.Euler(90f, 0f, 0f));
        Vector3 shadowPos = this.roboShadow.transform.position;
        shadowPos.y = 0.3f;
        this.roboShadow.transform.position = shadowPos;
        // The shadow sits 0.6 behind the robot at height 0.3. Parented below, it moves and is
        // destroyed with the robot.
        float shadowZ = this.transform.position.z - 0.6f;
        shadowPos = this.roboShadow.transform.position;
        shadowPos.z = shadowZ;
        this.roboShadow.transform.position = shadowPos;
        this.roboShadow.transform.parent = this.transform;
    }

    public virtual new void Start()
    {
        this.electEffectPos = this.transform.position;
        this.electEffectPos.y = 3f;
        this.electEffectPos.z = this.electEffectPos.z + 0.7f;
        ((Animation)this.gameObject.GetComponent(typeof(Animation))).CrossFade("idle");
        this.roboDestroyOn = false;
        this.absorbOn = false;
    }

    public virtual new void Update()
    {
        if (this.absorbOn)
        {
            this.electricBall.transform.position = Vector3.Lerp(this.fromPos, this.toPos, this.timer);
            // The flight lasts one second, and Lerp clamps any overshoot of timer past 1.
            this.timer += Time.deltaTime * 1;
            if (!(this.timer <= 1f))
            {
                this.absorbOn = false;
                this.effectController.HitElectricBallEffect(this.toPos);
                UnityEngine.Object.Destroy(this.electricBall);
                // Energy drops only when the ball arrives, so the target was chosen from the count
                // before this decrement.
                StaticVar.energy--;
                this.energyObject.SendMessage("SetEnergy", SendMessageOptions.DontRequireReceiver);
                // The controller is signalled only after the flight ends.
                this.playController.SetRoboCstandby();
            }
        }
    }

    public virtual void AbsorbEnergy()
    {
        ((Animation)this.gameObject.GetComponent(typeof(Animation))).CrossFade("absorb", 0.5f);
        ((Animation)this.gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("idle", 0.5f);
        this.effectController.RobocElectEffect(this.electEffectPos);
        this.electricBall = (GameObject)UnityEngine.Object.Instantiate(this.electricBallPrefab, this.electEffectPos, Quaternion.Euler(0f, 0f, 0f));
        this.soundEffectController.PlaySoundEffect(8);
        this.fromPos = this.electEffectPos;
        // Must run after fromPos is set and before absorbOn starts the flight, since Update reads
        // toPos on its next frame.
        this.GetToPos();
        this.timer = 0;
        this.absorbOn = true;
    }

    public virtual void DestroyDamage()
    {
        if (!this.roboDestroyOn)
        {
            this.roboDestroyOn = true;
            this.RoboDestroyCount();
            this.RoboDestroy();
        }
    }

    public virtual void RoboDestroyCount()
    {
        // Same bookkeeping as RoboBtop: the shared achievement count, plus index 1 of
        // adventRoboCount outside expert mode.
        StaticVar.achievRoboDestroyCount++;
        if (!StaticVar.expertOn)
            StaticVar.adventRoboCount[1] = StaticVar.adventRoboCount[1] - 1;
    }

    public virtual IEnumerator BlastDamage()
    {
        if (!this.roboDestroyOn)
        {
            this.roboDestroyOn = true;
            this.RoboDestroyCount();
            // The flag is already set, so calls during this 0.2 second wait are ignored.
            yield return new WaitForSeconds(0.2f);
            this.effectController.ExplosionBomb(this.transform.position);
            this.RoboDestroy();
        }
    }

    public virtual IEnumerator ExtraBombDamage()
    {
        if (!this.roboDestroyOn)
        {
            this.roboDestroyOn = true;
            this.RoboDestroyCount();
            yield return new WaitForSeconds(0.2f);
            // The shadow is a child, so it goes with the robot; no explosion, score or chain
            // increment happens here.
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }

    public virtual void RoboDestroy()
    {
        if (!StaticVar.useItemRapidFireBomb)
            if (!StaticVar.useItemPinPointBomb)
                StaticVar.chainCount++;
        this.effectController.ExplosionRobo(this.transform.position);
        this.effectController.ScoreEffect(this.scorePoint, this.scoreColor, this.transform.position, 1);
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void NoBomb()
    {
        // With no energy left, the controller is signalled immediately rather than after a flight.
        if (StaticVar.energy > 0)
        {
            this.AbsorbEnergy();
        }
        else
        {
            this.playController.SetRoboCstandby();
        }
    }

    public virtual void GetToPos()
    {
        var energy = StaticVar.energy;
        // Energy 1 to 9 maps to x = 0.4 × (energy − 1), so 4 gives 1.2. Any other value, including
        // 10, 0 or a negative count, uses 3.6.
        if (energy == 1)
        {
            this.toPos = new Vector3(0f, 3f, -19.2f);
        }
        else if (energy == 2)
        {
            this.toPos = new Vector3(0.4f, 3f, -19.2f);
        }
        else if (energy == 3)
        {
            this.toPos = new Vector3(0.8f, 3f, -19.2f);
        }
        else if (energy == 4)
        {
            this.toPos = new Vector3(1.2f, 3f, -19.2f);
        }
        else if (energy == 5)
        {
            this.toPos = new Vector3(1.6f, 3f, -19.2f);
        }
        else if (energy == 6)
        {
            this.toPos = new Vector3(2f, 3f, -19.2f);
        }
        else if (energy == 7)
        {
            this.toPos = new Vector3(2.4f, 3f, -19.2f);
        }
        else if (energy == 8)
        {
            this.toPos = new Vector3(2.8f, 3f, -19.2f);
        }
        else if (energy == 9)
        {
            this.toPos = new Vector3(3.2f, 3f, -19.2f);
        }
        else
        {
            this.toPos = new Vector3(3.6f, 3f, -19.2f);
        }
    }

    public virtual void Main()
    {
    }
}
