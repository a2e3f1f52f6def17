/*
 * Runs an armoured robot that must be hit three times, each time with a bomb type that matches the
 * colour shown on its happa. Awake builds the shadow and happa, picks one of three rotations for
 * the required order, and colours the happa. Update switches a timed invincible state on and off.
 * Each damage path checks the current bombType against colorTbl and advances roboDurability, and
 * the third accepted hit reports to the controller and destroys this object.
 */
using UnityEngine;

public class RoboTanukiStrong : MonoBehaviour
{
	public GameObject roboShadowPrefab;
	public GameObject happaPrefab;
	
	GameObject roboShadow, happa;
	bool roboDestroyOn;
	
	int roboDurability = 0;
	int[] colorTbl = new int[3];
	int randomColor;
	bool invinOn;
	float timer;
	
	Transform rootBone;
	
    void Awake()
	{
	
		roboShadow = (GameObject)Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90,0,0));
		Vector3 shadowPos = roboShadow.transform.position;
		shadowPos.y = 0.3f;
		roboShadow.transform.position = shadowPos;
		shadowPos = roboShadow.transform.position;
		shadowPos.z = transform.position.z - 2.6f;
		roboShadow.transform.position = shadowPos;
		Vector3 shadowScale = roboShadow.transform.localScale;
		shadowScale.x = 2.4f;
		shadowScale.y = 0.5f;
		roboShadow.transform.localScale = shadowScale;
		roboShadow.transform.parent = transform;
		
		// happa is parented to the Armature/Root bone so it follows that bone's animation, which
		// means Awake needs this child to exist.
		rootBone = transform.Find("Armature/Root");

		happa = (GameObject)Instantiate(happaPrefab, rootBone.position, Quaternion.Euler(-90,50,0));
		Vector3 happaPos = happa.transform.position;
		happaPos.y = 4;
		happa.transform.position = happaPos;
		happaPos = happa.transform.position;
		happaPos.z = transform.position.z+4.2f;
		happa.transform.position = happaPos;
		happa.transform.parent = rootBone;
		
		// Random.Range with int bounds excludes 3, so case 0, case 1 or the default runs; for
		// randomColor 1 the accepted bombType order is 2, then 4, then 1.
		randomColor = Random.Range(0,3);
		switch(randomColor) {
			case 0:
				colorTbl[0] = 1; colorTbl[1] = 2; colorTbl[2] = 4;
				break;
			case 1:
				colorTbl[0] = 2; colorTbl[1] = 4; colorTbl[2] = 1;
				break;
			default:
				colorTbl[0] = 4; colorTbl[1] = 1; colorTbl[2] = 2;
				break;
		}
		SetHappaColor();
	}
	
	void SetHappaColor()
	{
		// roboDurability is 0 to 2 whenever this runs, so the happa shows the bomb type that the
		// next hit needs.
		switch(colorTbl[roboDurability]) {
			case 1:
				happa.GetComponent<Renderer>().material.SetColor("_Color",new Color32(0,102,254,255));
				break;
			case 2:
				happa.GetComponent<Renderer>().material.SetColor("_Color",new Color32(17,152,51,255));
				break;
			default:
				happa.GetComponent<Renderer>().material.SetColor("_Color",new Color32(254,152,237,255));
				break;
		}
	}

	void Start ()
	{
		gameObject.GetComponent<Animation>().CrossFade("idle");
		invinOn = false;
		roboDestroyOn = false;
		timer = 0;
	}
    
	void Update ()
	{
		timer += Time.deltaTime;
		if(invinOn==true) {
			// Outside invincibility, every three seconds a coin flip may start a five-second
			// invincible spell, which ends with endstrong and then queues idle.
			if(timer>5) {
				gameObject.GetComponent<Animation>().CrossFade("endstrong");
				gameObject.GetComponent<Animation>().CrossFadeQueued("idle", 0.5f);
				timer = 0;
				invinOn = false;
			}
		} else {
			if(timer>3) {
				if(Random.Range(0,2)==0) {
					gameObject.GetComponent<Animation>().CrossFade("strong");
					timer = 0;
					invinOn = true;
				} else {
					timer = 0;
				}
			}
		}
	}

    void OnCollisionEnter(Collision collisionInfo)
	{
		if(collisionInfo.gameObject.tag == "Bomb2") {
			collisionInfo.gameObject.SendMessage("HitRoboTanuki", SendMessageOptions.DontRequireReceiver);
			// A hit counts only when StaticVar.bombType equals the required value and invinOn is
			// false; the third accepted hit brings roboDurability to 3, and the latch allows just
			// one report.
			if(StaticVar.bombType==colorTbl[roboDurability]&&!invinOn) {
				roboDurability++;
				if(roboDurability>=3) {
					if(!roboDestroyOn) {
						roboDestroyOn = true;
						RoboDestroy();
					}
				} else {
					SetHappaColor();
				}
			}
		}
	}

	void DestroyDamage()
	{
		if(StaticVar.bombType==colorTbl[roboDurability]&&!invinOn) {
			roboDurability++;
			if(roboDurability>=3) {
				if(!roboDestroyOn) {
					roboDestroyOn = true;
					RoboDestroy();
				}
			} else {
				SetHappaColor();
			}
		}
	}

	void BlastDamage()
	{
		if(StaticVar.bombType==colorTbl[roboDurability]&&!invinOn) {
			roboDurability++;
			if(roboDurability>=3) {
				if(!roboDestroyOn) {
					roboDestroyOn = true;
					RoboDestroy();
				}
			} else {
				SetHappaColor();
			}
		}
	}
	
	void RoboDestroy()
	{
		GameObject.Find("RoboTanukiController(Clone)").SendMessage("DestroyRobo", transform.position, SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
	}

}
