/*
 * Colours twelve named child parts black or white from StaticVar.roboInfo[22], plays the "idle"
 * clip and then keeps every clip's playback position tied to the real-time clock. Awake tints
 * first, Start caches the Animation component, and Update reads that cache each frame. Because the
 * time comes from realtimeSinceStartup rather than scaled game time, the loop keeps moving while
 * Time.timeScale is zero.
 */
using UnityEngine;

[System.Serializable]
public class PBRoboLastBoss : MonoBehaviour
{
	/// <summary>
	/// Set in Start and read every frame by Update; null until Start runs.
	/// </summary>
	private Animation anim;

	public virtual void  Awake()
	{
		// Zero paints all twelve parts black and any other value white; each Find must hit an
		// existing direct child, or the chained call throws and the remaining parts stay untinted.
		if (StaticVar.roboInfo[22] == 0) {
			this.transform.Find("Belly").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("Body").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("Bottle").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("Ear").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("Earhole").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("Eye").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("LeftNail").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("Leg").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("Mouth").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("Norse").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("RightNail").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
			this.transform.Find("Straw").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
		} else {
			this.transform.Find("Belly").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("Body").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("Bottle").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("Ear").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("Earhole").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("Eye").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("LeftNail").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("Leg").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("Mouth").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("Norse").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("RightNail").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			this.transform.Find("Straw").gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
		}
	}

	public virtual void Start()
	{
		// Play starts "idle" and stops other clips in the same layer on this component; Update
		// then overrides its time each frame.
		this.gameObject.GetComponent<Animation>().Play("idle");
		anim = this.GetComponent<Animation>();
	}

	public virtual void Update()
	{
		foreach (AnimationState a in anim) {
			// Modulo keeps the value inside [0, length), e.g. 10 s and a 3 s clip give 1 s.
			a.time = Time.realtimeSinceStartup % a.length;
		}
	}

	public virtual void Main()
	{
	}
}
