/*
 * Drives a thrown bomb that explodes once more than one second of free flight has passed, or at
 * once on hitting a listed tag, to which it first sends DestroyDamage. RoboDEatOn, AbsorbBubble
 * and CatchTongue freeze it as kinematic and pause the fuse. RoboDEatOff relaunches it and
 * DestroyBubble detonates it. Every explosion uses the EffectController found by name in Awake.
 */
using UnityEngine;

public class Bomb1CuttedD : MonoBehaviour{
  private bool throughOn;
  private bool catchTongueOn;  
  private float timer;
  private Vector3 direction;
  private EffectController effectController; 

  void Awake () {
    effectController = (EffectController)GameObject.Find("EffectController").GetComponent("EffectController");
  }

  void Start () {
    throughOn = true;
    catchTongueOn = false;
  }

  void Update () {
    if(!catchTongueOn){
      // The timer is not reset while the bomb is held, so after release the fuse resumes where it
      // paused.
      timer += Time.deltaTime;
      if(timer > 1){
        DestroyBomb();
      }
   }
  }

  void OnCollisionEnter (Collision collisionInfo) {
    var effectOn = true;
    if(collisionInfo.gameObject.tag == "Block"
    || collisionInfo.gameObject.tag == "Block1"
    || collisionInfo.gameObject.tag == "Block3"
    || collisionInfo.gameObject.tag == "Block5"
    || collisionInfo.gameObject.tag == "Block9"
    || collisionInfo.gameObject.tag == "DiceBlock"
    || collisionInfo.gameObject.tag == "Bomb2"
    || collisionInfo.gameObject.tag == "Robo"
    || collisionInfo.gameObject.tag == "Robo2"
    || collisionInfo.gameObject.tag == "Robo4"
    || collisionInfo.gameObject.tag == "Robo8"
    || collisionInfo.gameObject.tag == "RoboBTop"
    || collisionInfo.gameObject.tag == "RoboC"
    || collisionInfo.gameObject.tag == "RoboH"){
      // DontRequireReceiver lets tags without a DestroyDamage handler pass silently; the bomb
      // explodes either way.
      collisionInfo.gameObject.SendMessage("DestroyDamage", SendMessageOptions.DontRequireReceiver);
      DestroyBomb();
    }else if(collisionInfo.gameObject.tag == "RoboD" && StaticVar.useItemRapidFireBomb == effectOn){
      collisionInfo.gameObject.SendMessage("DestroyDamage", SendMessageOptions.DontRequireReceiver);
      DestroyBomb();
    }
  }

  void DestroyBomb () {
    effectController.ExplosionBomb(transform.position);
    Destroy (gameObject);
  }

  void RoboDEatOn () {
    ((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).isKinematic = true;    
    catchTongueOn = true;
  }  

  void AbsorbBubble () {
    ((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).isKinematic = true;    
    catchTongueOn = true;
  }

  void DestroyBubble () {
    DestroyBomb ();
  }

  void RoboDEatOff () {
    ((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).isKinematic = false;
    // Resetting the rotation makes forward the world +z axis, so the relaunch moves at 15 * 0.5 =
    // 7.5 units per second along +z while spinning about x.
    transform.rotation = Quaternion.identity;
    ((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.right * 100);
    direction = transform.forward;
    ((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).velocity = direction * 15 * 0.5f;
    catchTongueOn = false;
  }

  void CatchTongue () {
    ((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).isKinematic = true;    
    catchTongueOn = true;
  }  
}
