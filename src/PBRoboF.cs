/*
 * Spawns a copy of eggBlockBrokenPrefab under this object in Awake and colours it, along with four
 * named children, black or white from StaticVar.roboInfo[4]. Start plays "idle" and caches the
 * Animation component; Update then sets each clip's time from the real-time clock, so the loop
 * ignores Time.timeScale.
 */
using UnityEngine;

[System.Serializable]
public class PBRoboF : MonoBehaviour
{

	public GameObject eggBlockBrokenPrefab;
	private GameObject eggBlockBroken;
	private Vector3 eggBlockBrokenPos;

	private Animation anim;

	public virtual void  Awake()
	{
		eggBlockBrokenPos = this.transform.position;
		// The copy sits 0.06 units along negative world z from this object, flipped 180 degrees
		// about z.
		eggBlockBrokenPos.z -= 0.06f;
		eggBlockBroken = (GameObject)Instantiate(eggBlockBrokenPrefab, eggBlockBrokenPos, Quaternion.Euler(0, 0, 180));
		eggBlockBroken.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		// Setting parent keeps the world scale just set, so localScale is rescaled if this object
		// is scaled; the copy then follows and is destroyed with this object.
		eggBlockBroken.transform.parent = transform;
		if (StaticVar.roboInfo[4] == 0) {
			eggBlockBroken.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("beak").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("body").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("head").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("wing").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
		} else {
			eggBlockBroken.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("beak").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("body").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("head").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("wing").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
		}
	}

	public virtual void Start()
	{
		this.gameObject.GetComponent<Animation>().Play("idle");
		anim = this.GetComponent<Animation>();
	}

	public virtual void Update()
	{
		foreach (AnimationState a in anim) {
			a.time = Time.realtimeSinceStartup % a.length;
		}

	}

	public virtual void Main()
	{
	}
}
