/*
 * A pooled bomb that explodes after a 3 second fuse or when it hits a block or robot, sending
 * DestroyDamage to what it hit. The first time it reaches z -13.5 it tells the border and changes
 * physics layer. In "MPlay" it stays on layer 20 until FixedUpdate finds no other collider nearby.
 * The catch and eat messages freeze it and pause the fuse, and RoboDEatOff throws it forward
 * again. Every path out ends in DespawnBomb, which returns it to the "Bomb" pool once per spawn.
 */
using UnityEngine;

public class Bomb : MonoBehaviour{
  public GameObject bombFirePrefab;
  public GameObject bombCuttedUPrefab; 
  public GameObject bombCuttedDPrefab;

 
  private bool throughOn;
  private bool catchTongueOn;  
  private bool destroyOn;
  private GameObject borderObject;
  private float timer;
  private Vector3 firePos;
  private GameObject bombFire;
  private Vector3 direction; 
  private GameObject bombCuttedU;
  private GameObject bombCuttedD; 
  private  Collider[] checkCollider;
  private  bool checkOn;
  private EffectController effectController; 

  /// <summary>
  /// This runs each time the pool hands the instance out, so the flags and timer are reset here
  /// rather than in Awake.
  /// </summary>
  void OnSpawned () {
    borderObject = GameObject.FindWithTag("Border");
    effectController = (EffectController)GameObject.Find("EffectController").GetComponent("EffectController");
    if(StaticVar.playStatus == "MPlay"){
      gameObject.layer = 21;
    }  else{
      gameObject.layer = 18;
    }
    throughOn = true;
    catchTongueOn = false;
    destroyOn = false;
    checkOn = false;
    timer = 0;
    firePos.x = transform.position.x; 
    firePos.y = transform.position.y + 0.6f;
    firePos.z = transform.position.z;
    // The fire sits 0.6 above the bomb and is parented to it so it follows the bomb; DespawnBomb
    // destroys it.
    bombFire = (GameObject)Instantiate(bombFirePrefab, firePos, Quaternion.Euler(0,0,0));
    bombFire.transform.parent = transform;
  }

  void Update () {
    var throughOnCheck = true;
    if(throughOn == throughOnCheck){
      // This runs only once per spawn, because throughOn is cleared after the first frame at or
      // past z -13.5.
      if(transform.position.z <= -13.5f){
        borderObject.SendMessage ("OnWall", SendMessageOptions.DontRequireReceiver);
        if(StaticVar.playStatus == "MPlay"){
          gameObject.layer = 20;
          checkOn = true;
        }else{gameObject.layer = 11;}
        throughOn = false;    
      }
    }
    // While the bomb is held, the timer pauses but keeps its value, so the fuse resumes where it
    // stopped.
    if(!catchTongueOn){
      timer += Time.deltaTime;
      if(timer > 3){
        DestroyBomb();
      }
    }
  }

  void FixedUpdate () {
    if(checkOn){
      // The sphere also finds the bomb's own collider, so a length of 1 means nothing else is
      // within 0.5 units.
      checkCollider = Physics.OverlapSphere(transform.position,0.5f);  
      if(checkCollider.Length == 1){
        checkOn = false;
        gameObject.layer = 11;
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
      collisionInfo.gameObject.SendMessage("DestroyDamage", SendMessageOptions.DontRequireReceiver);
      DestroyBomb();
    }else if(collisionInfo.gameObject.tag == "RoboD" && StaticVar.useItemRapidFireBomb == effectOn){
      collisionInfo.gameObject.SendMessage("DestroyDamage", SendMessageOptions.DontRequireReceiver);
      DestroyBomb();
    }
  }

  /// <summary>
  /// Spawns two halves 0.5 to either side on x, pushes them apart with opposite 250 forces and
  /// spins them opposite ways, then despawns without the explosion effect.
  /// </summary>
  void CutBomb () {
    Vector3 pos;
    pos = transform.position;
    pos.x += 0.5f;

    bombCuttedU = (GameObject)Instantiate(bombCuttedUPrefab, pos, Quaternion.Euler(0, 0, 0));
    ((Rigidbody)bombCuttedU.gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.back * 100);
    ((Rigidbody)bombCuttedU.gameObject.GetComponent(typeof(Rigidbody))).AddForce(new Vector3(250, 0, 0));

    pos = transform.position;
    pos.x -= 0.5f;
 
    bombCuttedD = (GameObject)Instantiate(bombCuttedDPrefab, pos, Quaternion.Euler(0, 0, 0));
    ((Rigidbody)bombCuttedD.gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.forward * 100);
    ((Rigidbody)bombCuttedD.gameObject.GetComponent(typeof(Rigidbody))).AddForce(new Vector3(-250, 0, 0));

    DespawnBomb ();
  }

  void DespawnBomb () {
    // destroyOn lets the despawn happen once per spawn even if a timer expiry and a collision both
    // call it; OnSpawned clears the flag.
    if(!destroyOn){
      destroyOn = true; 
      ((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).isKinematic = false;
      Destroy (bombFire);
      PathologicalGames.PoolManager.Pools["Bomb"].Despawn(transform);
    }
  }

  void DestroyBomb () {
    effectController.ExplosionBomb(transform.position);
    DespawnBomb();
  }

  void RoboDEatOn () {
    // The kinematic change is skipped once the bomb has been despawned.
    if(!destroyOn) ((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).isKinematic = true;    
    catchTongueOn = true;
  }  

  void AbsorbBubble () {
    if(!destroyOn) ((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).isKinematic = true;    
    catchTongueOn = true;
    Destroy (bombFire);
  }

  void DestroyBubble () {
    DestroyBomb ();
  }

  /// <summary>
  /// Resetting rotation makes transform.forward the world forward axis, so the bomb is thrown at
  /// 7.5 (15 * 0.5) along it with a spin, and its fuse runs again.
  /// </summary>
  void RoboDEatOff () {
    ((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).isKinematic = false;
    transform.rotation = Quaternion.identity;
    ((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).AddTorque(Vector3.right * 100);
    direction = transform.forward;
    ((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).velocity = direction * 15 * 0.5f;
    catchTongueOn = false;
  }

  void CatchTongue () {
    if(!destroyOn) ((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).isKinematic = true;     
    catchTongueOn = true;
  }  
}
