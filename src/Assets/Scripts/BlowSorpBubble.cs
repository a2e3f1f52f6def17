/*
 * Bursts with a large effect and destroys itself when a Bomb-tagged collider enters its trigger.
 * Once OnLastBubble marks it, a DestroyDamage message starts the boss's final phase and turns the
 * bubble red, each at most once.
 */
using UnityEngine;

public class BlowSorpBubble : MonoBehaviour{
  public Texture redTexture; 
  private bool lastBubbleOn;
  private bool changeColorOn;
  private EffectController effectController; 
  
  void Awake () {
    lastBubbleOn = false;
    changeColorOn = false;
    effectController = (EffectController)GameObject.Find("EffectController").GetComponent("EffectController");
  }

  void OnTriggerEnter (Collider other) {
    if(other.gameObject.tag == "Bomb"){
      effectController.LargeBreakSorpBubble(transform.position);
      Destroy (gameObject);
    }
  }

  void DestroyDamage () {
    if(lastBubbleOn){
      // The static flag stops the boss getting this message again, even from another marked
      // bubble.
      if(!StaticVar.lastBossOn){
        StaticVar.lastBossOn = true;
        GameObject.Find ("RoboLastBoss(Clone)").SendMessage ("LastBossFinalOn", SendMessageOptions.DontRequireReceiver);
      }
      if(!changeColorOn){
        changeColorOn = true; 
        gameObject.GetComponent<Renderer>().material.SetTexture ("_MainTex", redTexture);
      }
    }   
  }

  void OnLastBubble () {
    lastBubbleOn = true; 
  }
}
