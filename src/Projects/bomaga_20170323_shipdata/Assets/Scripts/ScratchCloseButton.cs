/*
 * Caches its parent in Start and forwards OnCloseButton to it by SendMessage, tolerating a parent
 * without a receiver.
 */
using UnityEngine;
using System;

[Serializable]
public class ScratchCloseButton : MonoBehaviour {
  private GameObject parent;
  
	// Use this for initialization
	public virtual void Start () {
    parent = gameObject.transform.parent.gameObject;
	}
  public virtual void OnCloseButton()
  {
    this.parent.SendMessage("OnCloseButton", SendMessageOptions.DontRequireReceiver);
  }
}
