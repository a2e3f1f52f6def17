/*
 * Writes a fixed console message for each Unity mouse event on this object's collider, one per
 * callback. Start and Update are empty, so the class keeps no state.
 */
using UnityEngine;

[System.Serializable]
public class LotButton : MonoBehaviour {

	public void Start () {
	}
	
	public void Update (){
	}

  public void OnMouseEnter () {
  Debug.Log("*** OnMouseEnter ***");
  }
  
  public void OnMouseOver () {
  Debug.Log("*** OnMouseOver ***");
  }
  
  public void OnMouseExit () {
  Debug.Log("*** OnMouseExit ***");
  }
  
  public void OnMouseDown () {
  Debug.Log("*** OnMouseDown ***");
  }
  
  public void OnMouseUp () {
  Debug.Log("*** OnMouseUp ***");
  }
  
  public void OnMouseUpAsButton () {
  Debug.Log("*** OnMouseUpAsButton ***");
  }
}
