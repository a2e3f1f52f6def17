/*
 * Runs a destructible block. Awake finds the EffectController by name and parents an upward-facing
 * sprite 0.75 above the block. Each damage path counts the destruction once: DestroyDamage breaks
 * the block with score, effect and carrot, BlastDamage does the same after 0.2 s plus an
 * explosion, and ExtraBombDamage just removes it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Blocke :  MonoBehaviour{
  public GameObject blockCarrotPrefab;
  public int scorePoint = 0;
  public int scoreColor= 0;
  public GameObject block1SpritePrefab;
  private GameObject block1Sprite;
  private EffectController effectController; 
  /// <summary>
  /// Set by whichever damage path comes first, so later hits neither recount nor destroy the block
  /// again.
  /// </summary>
  private bool blockDestroyOn; 
  private Vector3 blockPos;
  private Vector3 carrotPos;

  public virtual void Awake () {
    effectController = (EffectController)GameObject.Find("EffectController").GetComponent("EffectController");
       
    blockPos = transform.position;
    blockPos.y+=0.75f;
    block1Sprite = (GameObject)Instantiate(block1SpritePrefab, blockPos, Quaternion.Euler(90f,0,0));
    block1Sprite.transform.parent = transform;
    blockDestroyOn = false;
  }

  public virtual void DestroyDamage(){
    if(!blockDestroyOn){
      blockDestroyOn = true;
      BlockDestroyCount();
      DestroyBlock();
    }  
  }

  public virtual void BlockDestroyCount(){
    StaticVar.achievBlockDestroyCount += 1; 
    if(!StaticVar.expertOn)StaticVar.adventRoboCount[0] = StaticVar.adventRoboCount[0] - 1;
  }

  /// <summary>
  /// Works only when started as a coroutine; the flag is set before the 0.2 s wait, so hits during
  /// the delay are ignored.
  /// </summary>
  public virtual IEnumerator BlastDamage(){
    if(!blockDestroyOn){
      blockDestroyOn = true;
      BlockDestroyCount();
      yield return new WaitForSeconds(0.2f);
      effectController.ExplosionBomb(transform.position);
      DestroyBlock();
    }
  }

  public virtual IEnumerator ExtraBombDamage(){
    if(!blockDestroyOn){
      blockDestroyOn = true;
      BlockDestroyCount();
      yield return new WaitForSeconds(0.2f);
      Destroy(gameObject);
    }
  }

  public virtual void DestroyBlock(){
    // Hits from the rapid-fire and pin-point bomb items add nothing to chainCount.
    if(!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb)StaticVar.chainCount += 1; 
    effectController.BrokenBlock1(transform.position);
    effectController.ScoreEffect(scorePoint, scoreColor, transform.position, 2);
    // The carrot drops 0.25 units lower on x and z, turned 45 degrees about y.
    carrotPos = transform.position;
    carrotPos.x -= 0.25f;
    carrotPos.z -= 0.25f;
    Instantiate(blockCarrotPrefab, carrotPos, Quaternion.Euler(0,45,0));
    Destroy(gameObject); 
   }

   /// <summary>
   /// Explodes and removes the block without setting the flag or counting a destruction.
   /// </summary>
   public virtual void AdventRobo(){
     effectController.ExplosionBomb(transform.position);
     Destroy(gameObject); 
   }

}
