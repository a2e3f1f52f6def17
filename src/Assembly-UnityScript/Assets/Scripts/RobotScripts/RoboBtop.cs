/*
 * Drives one robot that hops between grid cells and reacts to bombs. MoveStartProc sets the start,
 * peak and shadow points and raises the flags that Update advances over about one second. That
 * happens in a rising phase that grows the robot, a falling phase that shrinks it, and a landing
 * that snaps it to the cell and records repelArea. OnCollisionEnter compares a bomb against
 * repelArea to decide whether the bomb is punched back or destroys the robot. DestroyDamage,
 * BlastDamage and ExtraBombDamage share roboDestroyOn so repeated calls count the robot once, and
 * every destruction path also destroys the separately created shadow.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RoboBtop : MonoBehaviour
{
    public int scorePoint;
    public int scoreColor;
    public GameObject roboShadowPrefab;
    /// <summary>
    /// Created in Awake as a separate object rather than a child, so Update has to move it and each
    /// destruction path has to destroy it explicitly.
    /// </summary>
    private GameObject roboShadow;
    private EffectController effectController;
    private bool roboDestroyOn;
    private float getPosX;
    private float getPosZ;
    private Vector3 fromPos;
    private Vector3 toPos;
    private Vector3 shadowFromPos;
    private Vector3 shadowToPos;
    /// <summary>
    /// Runs from 0 to just past 1 across both move phases and drives the position, the scale and
    /// the shadow together.
    /// </summary>
    private float timer;
    private bool startMoveOn;
    private bool startUpOn;
    private bool startDownOn;
    /// <summary>
    /// Set only when a move lands, and only its z is read, by OnCollisionEnter. Before the first
    /// landing it is the zero vector.
    /// </summary>
    private Vector3 repelArea;

    public RoboBtop()
    {
    }

    public virtual new void Awake()
    {
        this.effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
        // The 90 degree turn about x lays the shadow flat on the ground.
        this.roboShadow = (GameObject)UnityEngine.Object.Instantiate(this.roboShadowPrefab, this.transform.position, Quaternion.Euler(90f, 0f, 0f));
        Vector3 shadowScale = this.roboShadow.transform.localScale;
        shadowScale.x = 0.35f;
        this.roboShadow.transform.localScale = shadowScale;
        shadowScale = this.roboShadow.transform.localScale;
        shadowScale.y = 0.2f;
        this.roboShadow.transform.localScale = shadowScale;
    }

    public virtual new void Update()
    {
        if (this.startMoveOn)
        {
            if (this.startUpOn)
            {
                // Slerp treats both points as vectors from the origin, so the robot travels on an
                // arc rather than a straight line, and t is clamped to 0..1.
                this.transform.position = Vector3.Slerp(this.fromPos, this.toPos, this.timer);
                Vector3 scale = this.transform.localScale;
                // Scale tracks timer, starting at 1 and reaching about 1.5 when this phase ends at
                // timer 0.5.
                scale.x = 1 + this.timer;
                this.transform.localScale = scale;
                scale = this.transform.localScale;
                scale.y = 1 + this.timer;
                this.transform.localScale = scale;
                scale = this.transform.localScale;
                scale.z = 1 + this.timer;
                this.transform.localScale = scale;
                this.timer += Time.deltaTime;
                // There is no else below, so the falling block also runs in the same frame as this
                // switch.
                if (!(this.timer <= 0.5f))
                {
                    this.startUpOn = false;
                    this.startDownOn = true;
                }
            }
            if (this.startDownOn)
            {
                this.transform.position = Vector3.Slerp(this.fromPos, this.toPos, this.timer);
                Vector3 scale = this.transform.localScale;
                // Shrinks by elapsed time, so the roughly 0.5 seconds of this phase bring the
                // scale from about 1.5 back to about 1.
                scale.x -= Time.deltaTime;
                this.transform.localScale = scale;
                scale = this.transform.localScale;
                scale.y -= Time.deltaTime;
                this.transform.localScale = scale;
                scale = this.transform.localScale;
                scale.z -= Time.deltaTime;
                this.transform.localScale = scale;
                this.timer += Time.deltaTime;
                // On landing, scale and height are forced to fixed values, so frame-rate drift
                // from the incremental shrink does not carry over.
                if (!(this.timer <= 1f))
                {
                    scale = this.transform.localScale;
                    scale.x = 1.1f;
                    this.transform.localScale = scale;
                    scale = this.transform.localScale;
                    scale.y = 1.1f;
                    this.transform.localScale = scale;
                    scale = this.transform.localScale;
                    scale.z = 1.1f;
                    this.transform.localScale = scale;
                    this.transform.position = new Vector3(this.getPosX, 0.75f, this.getPosZ);
                    this.repelArea = this.transform.position;
                    // Example: landing at x 3, z -3 puts the repel line at z -2.08. The shifted x
                    // is never read.
                    this.repelArea.z = this.repelArea.z + 0.92f;
                    this.repelArea.x = this.repelArea.x - 1.5f;
                    this.startMoveOn = false;
                    this.startDownOn = false;
                }
            }
            // The shadow slides in a straight line at height 0.3 while the robot arcs. With Lerp
            // clamping timer, the shadow ends exactly on shadowToPos on the landing frame.
            this.roboShadow.transform.position = Vector3.Lerp(this.shadowFromPos, this.shadowToPos, this.timer);
        }
    }

    public virtual void MoveStartProc(int roboPos)
    {
        ((Animation)this.gameObject.GetComponent(typeof(Animation))).CrossFade("idle");
        // Fills getPosX and getPosZ, which the landing step in Update reuses.
        this.GetPos(roboPos);
        // The peak is 2.25 above the target cell, and the landing height is 0.75.
        this.toPos = new Vector3(this.getPosX, 2.25f, this.getPosZ);
        this.fromPos = this.transform.position;
        this.shadowToPos = this.toPos;
        // Both shadow points sit 0.4 lower in z than the robot's points, at height 0.3.
        this.shadowToPos.z = this.shadowToPos.z - 0.4f;
        this.shadowToPos.y = 0.3f;
        this.shadowFromPos = this.fromPos;
        this.shadowFromPos.z = this.shadowFromPos.z - 0.4f;
        this.shadowFromPos.y = 0.3f;
        this.timer = 0;
        // Re-arms the damage methods for the new position.
        this.roboDestroyOn = false;
        this.startMoveOn = true;
        this.startUpOn = true;
        this.startDownOn = false;
    }

    public virtual new void OnCollisionEnter(Collision collisionInfo)
    {
        // Only these four tags are handled, and any other collision is ignored.
        if (collisionInfo.gameObject.tag == "Bomb" || collisionInfo.gameObject.tag == "Bomb2" || collisionInfo.gameObject.tag == "Bomb4" || collisionInfo.gameObject.tag == "Bomb6")
        {
            // Bomb4 is punched back wherever it hits, without the repel-line check.
            if (collisionInfo.gameObject.tag == "Bomb4")
            {
                ((Animation)this.gameObject.GetComponent(typeof(Animation))).CrossFade("Punch");
                ((Animation)this.gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("idle", 0.5f);
                // The bomb is placed 1 unit toward negative z from the robot and then sent that
                // way at speed 14.
                float bombZ = this.transform.position.z - 1f;
                Vector3 bombPos = collisionInfo.gameObject.transform.position;
                bombPos.z = bombZ;
                collisionInfo.gameObject.transform.position = bombPos;
                ((Rigidbody)collisionInfo.gameObject.GetComponent(typeof(Rigidbody))).velocity = new Vector3(0f, 0f, -14f);
            }
            else if (!(collisionInfo.gameObject.transform.position.z >= this.repelArea.z))
            {
                ((Animation)this.gameObject.GetComponent(typeof(Animation))).CrossFade("Punch");
                ((Animation)this.gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("idle", 0.5f);
                // The same punch-back as Bomb4, used for the other tags while the bomb is short of
                // the repel line.
                float bombZ = this.transform.position.z - 1f;
                Vector3 bombPos = collisionInfo.gameObject.transform.position;
                bombPos.z = bombZ;
                collisionInfo.gameObject.transform.position = bombPos;
                ((Rigidbody)collisionInfo.gameObject.GetComponent(typeof(Rigidbody))).velocity = new Vector3(0f, 0f, -14f);
            }
            else if (collisionInfo.gameObject.tag != "Bomb2")
            {
                // Reached only by Bomb or Bomb6 at or past the repel line, while Bomb2 there does
                // nothing. The chain counter is raised here and again inside RoboDestroy, so this
                // path adds 2 unless a rapid-fire or pin-point item is active.
                collisionInfo.gameObject.SendMessage("DestroyBomb", SendMessageOptions.DontRequireReceiver);
                if (!StaticVar.useItemRapidFireBomb)
                    if (!StaticVar.useItemPinPointBomb)
                        StaticVar.chainCount++;
                this.RoboDestroyCount();
                this.RoboDestroy();
            }
        }
    }

    public virtual void RoboDestroyCount()
    {
        // Index 1 of adventRoboCount is decremented only outside expert mode.
        StaticVar.achievRoboDestroyCount++;
        if (!StaticVar.expertOn)
            StaticVar.adventRoboCount[1] = StaticVar.adventRoboCount[1] - 1;
    }

    public virtual void DestroyDamage()
    {
        // This guard is shared with BlastDamage and ExtraBombDamage and cleared only by
        // MoveStartProc.
        if (!this.roboDestroyOn)
        {
            this.roboDestroyOn = true;
            this.RoboDestroyCount();
            this.RoboDestroy();
        }
    }

    public virtual IEnumerator BlastDamage()
    {
        if (!this.roboDestroyOn)
        {
            // The flag is set before the 0.2 second wait, so calls arriving during the wait are
            // ignored.
            this.roboDestroyOn = true;
            this.RoboDestroyCount();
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
            // Removes the robot without the explosion, score effect or chain increment that
            // RoboDestroy adds.
            UnityEngine.Object.Destroy(this.roboShadow);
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
        // The shadow is not a child, so without this it would remain after the robot is gone.
        UnityEngine.Object.Destroy(this.roboShadow);
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void NoBomb()
    {
    }

    public virtual void GetPos(int posNo)
    {
        // Cells form rows of 9 spaced 1.5 apart, with rows stepping toward negative z. Values
        // under 9 are the first row, which the general formula would also give. Example: posNo 20
        // gives row 2 and column 2, so x 3 and z -3.
        if (posNo < 9)
        {
            this.getPosX = posNo * 1.5f;
            this.getPosZ = 0;
        }
        else
        {
            int row = posNo / 9;
            this.getPosX = (posNo - row * 9) * 1.5f;
            this.getPosZ = row * -1.5f;
        }
    }

    public virtual void Main()
    {
    }
}
