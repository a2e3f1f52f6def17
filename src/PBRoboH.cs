/*
 * Colours five named children black or white according to whether StaticVar.roboInfo[16] is zero,
 * then plays the "idle" clip. Start caches the Animation component, and Update, running after
 * Start, rewrites every clip's time each frame from the real-time clock, so objects whose clips
 * share a length show the same frame.
 */
using UnityEngine;

[System.Serializable]
public class PBRoboH : MonoBehaviour
{
	private Animation anim;

	public virtual void  Awake()
	{
		if (StaticVar.roboInfo[16] == 0) {
			this.transform.Find("Body").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("Eye").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("Ear").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("Hand").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("Pendulum").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
		} else {
			this.transform.Find("Body").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("Eye").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("Ear").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("Hand").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("Pendulum").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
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
			// E.g. 7.25 s since startup and a 2 s clip give time 1.25; the time never reaches the
			// clip length.
			a.time = Time.realtimeSinceStartup % a.length;
		}
	}

	public virtual void Main()
	{
	}
}
