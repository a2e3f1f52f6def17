/*
 * Parents an upward-facing sprite 0.75 above the object, then in Start hides the sprite and
 * disables the collider when modeType is "Play", showing both in any other mode.
 */
using UnityEngine;

public class Blockf : MonoBehaviour{

  public GameObject blockfSpritePrefab;
  private GameObject blockfSprite;
  private Vector3 blockPos;

  void Awake () {
    blockPos = transform.position;
    blockPos.y+=0.75f;
    blockfSprite = (GameObject)Instantiate(blockfSpritePrefab, blockPos, Quaternion.Euler(90f,0,0));
    blockfSprite.transform.parent = transform;
  }

  void Start () {
    if(StaticVar.modeType == "Play"){
      blockfSprite.GetComponent<Renderer>().enabled = false;
      GetComponent<Collider>().enabled = false;  
    }else{
      blockfSprite.GetComponent<Renderer>().enabled = true;
      GetComponent<Collider>().enabled = true;
    }
  }

  void OnDelete () {
    Destroy (gameObject);
  }
}
