/*
 * A bomb piece with a burning fuse shown above it, which explodes about one second after it
 * starts, or at once on hitting a block or robot, sending DestroyDamage to the target. Start
 * creates the fuse object as a child, and AbsorbBubble removes it. While RoboDEatOn, AbsorbBubble
 * or CatchTongue holds the bomb, its body is kinematic and the countdown in Update stops.
 * RoboDEatOff releases it and launches it along world +Z. Every explosion goes through
 * DestroyBomb, which uses the EffectController reference set in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class BombCuttedU : MonoBehaviour
{
    // Fields
    public GameObject bombFirePrefab;
    private bool throughOn;
    private bool catchTongueOn;
    private float timer;
    private Vector3 firePos;
    private GameObject bombFire;
    private Vector3 direction;
    private EffectController effectController;

    // Methods
    public virtual void Awake()
    {
        // DestroyBomb depends on this reference, so a scene object named EffectController must
        // exist.
        this.effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
    }

    public virtual void Start()
    {
        this.throughOn = true;
        this.catchTongueOn = false;
        this.firePos.x = this.transform.position.x;
        // The fuse sits 0.6 units above the bomb's centre; for a bomb at (2, 1, 5) it is placed at
        // (2, 1.6, 5).
        this.firePos.y = this.transform.position.y + 0.6f;
        this.firePos.z = this.transform.position.z;
        this.bombFire = (GameObject)Instantiate(this.bombFirePrefab, this.firePos, Quaternion.Euler(0, 0, 0));
        // As a child, the fuse follows the bomb and is destroyed with it.
        this.bombFire.transform.parent = this.transform;
    }

    public virtual void Update()
    {
        if (!this.catchTongueOn)
        {
            // The time spent held is not counted, and the timer is not reset after release.
            this.timer += Time.deltaTime;
            if (this.timer > 1f)
            {
                this.DestroyBomb();
            }
        }
    }

    public virtual void OnCollisionEnter(Collision collisionInfo)
    {
        string tag = collisionInfo.gameObject.tag;
        if (tag == "Block" || tag == "Block1" || tag == "Block3" || tag == "Block5" || tag == "Block9" || tag == "DiceBlock" || tag == "Bomb2" || tag == "Robo" || tag == "Robo2" || tag == "Robo4" || tag == "Robo8" || tag == "RoboC" || tag == "RoboH")
        {
            // If the target has no DestroyDamage handler, the bomb still explodes; tags not listed
            // here are ignored.
            collisionInfo.gameObject.SendMessage("DestroyDamage", SendMessageOptions.DontRequireReceiver);
            this.DestroyBomb();
        }
        else if (tag == "RoboD" && StaticVar.useItemRapidFireBomb == true)
        {
            // RoboD counts as a target only while StaticVar.useItemRapidFireBomb is true.
            collisionInfo.gameObject.SendMessage("DestroyDamage", SendMessageOptions.DontRequireReceiver);
            this.DestroyBomb();
        }
    }

    public virtual void DestroyBomb()
    {
        this.effectController.ExplosionBomb(this.transform.position);
        Destroy(this.gameObject);
    }

    public virtual void RoboDEatOn()
    {
        this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        this.catchTongueOn = true;
    }

    public virtual void AbsorbBubble()
    {
        this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        this.catchTongueOn = true;
        // Only a bubble absorb removes the fuse; a RoboD or tongue catch leaves it burning.
        Destroy(this.bombFire);
    }

    public virtual void DestroyBubble()
    {
        // Bursting the bubble explodes the bomb rather than freeing it.
        this.DestroyBomb();
    }

    public virtual void RoboDEatOff()
    {
        this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        this.transform.rotation = Quaternion.identity;
        // Resetting the rotation first makes forward equal to (0, 0, 1), so the bomb leaves at 15
        // × 0.5 = 7.5 units per second while spinning around X.
        this.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.right * 100);
        this.direction = this.transform.forward;
        this.gameObject.GetComponent<Rigidbody>().velocity = this.direction * 15 * 0.5f;
        this.catchTongueOn = false;
    }

    public virtual void CatchTongue()
    {
        this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        this.catchTongueOn = true;
    }

    public virtual void Main()
    {
    }
}
