using UnityEngine;

public class BombSprite : MonoBehaviour {

	public string bombSpliteType;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The bomb type's text form must equal bombSpliteType exactly; otherwise this object
		// removes itself.
		if (StaticVar.bombType.ToString() != bombSpliteType) {
			Destroy(this.gameObject);
		}
	}
}
