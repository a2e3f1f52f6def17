using UnityEngine;

public class DummyObject : MonoBehaviour {

	private float timer;

	// Use this for initialization
	public void Start () {
		timer = 0;
	}
	
	// Update is called once per frame
	public void Update () {
		timer += Time.deltaTime;
		if(timer > 0.5){ Destroy(this.gameObject); }
	}
}
