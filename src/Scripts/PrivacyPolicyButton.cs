/*
 * Relays three button events to the parent object with SendMessage: consent and cancel both send
 * OnYesButton, and mail sends OnMailButton. The parent is cached in Start, so the relays only work
 * after Start has run.
 */
using System;
using UnityEngine;
using Boo.Lang;

[System.Serializable]

public class PrivacyPolicyButton : MonoBehaviour
{
  private GameObject parent;

  virtual public void Start()
  {
    parent = this.gameObject.transform.parent.gameObject;
  }

  virtual public void OnConsentButton()
  {
    parent.SendMessage("OnYesButton", SendMessageOptions.DontRequireReceiver);
    return;
  }

  virtual public void OnCancelButton()
  {
    parent.SendMessage("OnYesButton", SendMessageOptions.DontRequireReceiver);
    return;
  }

  virtual public void OnMailButton()
  {
    parent.SendMessage("OnMailButton", SendMessageOptions.DontRequireReceiver);
    return;
  }
}
