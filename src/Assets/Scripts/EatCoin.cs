/*
 * Over half a second, a coin flies from the fixed point (40.3, 3, 1.4) to a spot 30 units right of
 * its spawn position at height 3. It then triggers the coin effect there and destroys itself.
 */
using UnityEngine;

public class EatCoin : MonoBehaviour{
	private float timer;
	EffectController effectController;
	Vector3 toPos;

	public void Awake(){
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
	}

	// Use this for initialization
	public void Start () {
		timer = 1;
		toPos = transform.position;
        toPos.x = toPos.x + 30;
		toPos.y =  3;
	}
	
	// Update is called once per frame
	public void Update () {
		transform.position = Vector3.Lerp(toPos,new Vector3(40.3F,3,1.4F), timer);
		timer -= Time.deltaTime * 2;

		if(timer <= 0){
            effectController.EatCoinEffect(toPos);
            transform.position = toPos;
			Destroy(this.gameObject);
		}
	}
}
