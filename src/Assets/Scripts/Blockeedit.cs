/*
 * Destroys its own object whenever OnDelete is invoked.
 */
using UnityEngine;

public class Blockeedit : MonoBehaviour {
  void OnDelete () {
    Destroy (gameObject);
  }
}
