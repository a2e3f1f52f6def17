/*
 * Lives as a plain instance rather than a pooled one. Awake finds the border and the effect
 * controller, and Start attaches a fire and tips the object 90° about x. Update explodes it 1.5 s
 * later, sending BlastDamage to every collider within 2.5 units, then destroys it.
 */
using UnityEngine;

public class Bomb7Shadow : MonoBehaviour
{
	public GameObject bombFirePrefab;
	private bool throughOn;
	private GameObject borderObject;
	private int i;
	private float timer;
	private Collider[] blastCollider;
	private Vector3 firePos;
	private GameObject bombFire;
	private EffectController effectController;
	
	public virtual void Awake()
	{
		borderObject = GameObject.FindWithTag("Border");
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
	}
	
	public virtual void Start()
	{
		throughOn = true;
		timer = 0;
		
		//ばくだんにつける火の表示位置の計算
		firePos.x = transform.position.x;
		firePos.y = transform.position.y + 0.6f;
		firePos.z = transform.position.z;
		bombFire = (GameObject)Instantiate(bombFirePrefab, firePos, Quaternion.Euler(0, 0, 0));
		bombFire.transform.parent = transform;
		transform.rotation = Quaternion.Euler(90, 0, 0);
	}	
	
	public virtual void Update()
	{
		if (throughOn == true){
			if(transform.position.z <= -13.5f){
				borderObject.SendMessage("OnWall", SendMessageOptions.DontRequireReceiver);
				throughOn = false;
			}
		}	
		timer += Time.deltaTime;
		// Destroy takes effect at the end of the frame, so this block runs only once; the blast
		// uses the same 2.5-unit radius and effect as Bomb7.
		if(timer > 1.5f){
			effectController.ExplosionBomb(transform.position);
			blastCollider = Physics.OverlapSphere(transform.position, 2.5f);
			i = 0;
			while(i < blastCollider.Length){
				blastCollider[i].SendMessage("BlastDamage", transform.position.z, SendMessageOptions.DontRequireReceiver);
				i += 1;
			}
			Destroy(gameObject);
		}
	}
}
