/*
 * OnWall turns collisions between layer 10 and layers 9, 11 and 16 on, and OffWall turns them off.
 * These are global physics settings.
 */
using UnityEngine;

public class BorderBlock : MonoBehaviour {

	void OnWall() {
		Physics.IgnoreLayerCollision(10, 9, false);
		Physics.IgnoreLayerCollision(10, 11, false);
		
		Physics.IgnoreLayerCollision(10, 16, false);
	}

	void OffWall() {
		Physics.IgnoreLayerCollision(10, 9, true);
		Physics.IgnoreLayerCollision(10, 11, true);
		
		Physics.IgnoreLayerCollision(10, 16, true);
	}
}
