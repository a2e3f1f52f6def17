/*
 * Spawns the fire prefab 0.6 units along z from the bomb on wake and parents it to the bomb, so
 * the flame moves with it.
 */
using UnityEngine;

[System.Serializable]
public class TutorialBomb : MonoBehaviour {
	public GameObject bombFirePrefab;
	private Vector3 firePos;
	private GameObject bombFire;
	
	public virtual void Awake () {
		firePos.x = transform.position.x;
		firePos.y = transform.position.y;
		firePos.z = transform.position.z + 0.6f;
		bombFire = (GameObject)Instantiate(bombFirePrefab,firePos,Quaternion.Euler(0,0,0));
		bombFire.transform.parent = transform;
	}

	public virtual void Update () {

	}
}
