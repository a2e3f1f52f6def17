/*
 * Drives a robot model's look and idle animation. Awake colors its body, arm and leg from
 * StaticVar.roboInfo[1], Start plays idle and caches the Animation, and Update keeps every state's
 * time tied to real time.
 */
using UnityEngine;

[System.Serializable]
public class PBRobo1 : MonoBehaviour {

	private Animation anim;
	
	public void Awake () {
		// A value of 0 colors the parts black; any other value colors them white.
		if (StaticVar.roboInfo[1] == 0) {
			((Renderer)this.transform.Find("Body").gameObject.GetComponent(typeof(Renderer))).material.SetColor ("_Color", Color.black);
			((Renderer)this.transform.Find("Arm").gameObject.GetComponent(typeof(Renderer))).material.SetColor ("_Color", Color.black);
			((Renderer)this.transform.Find("Armature/Leg").gameObject.GetComponent(typeof(Renderer))).material.SetColor ("_Color", Color.black);
		}else{
			((Renderer)this.transform.Find("Body").gameObject.GetComponent(typeof(Renderer))).material.SetColor ("_Color", Color.white);
			((Renderer)this.transform.Find("Arm").gameObject.GetComponent(typeof(Renderer))).material.SetColor ("_Color", Color.white);
			((Renderer)this.transform.Find("Armature/Leg").gameObject.GetComponent(typeof(Renderer))).material.SetColor ("_Color", Color.white);
		}	
	}
	
	public void Start () {
		((Animation)this.gameObject.GetComponent(typeof(Animation))).Play("idle");
		anim = GetComponent<Animation>();
	}
	
	public void Update () {
	    foreach (AnimationState state in anim) {
	        // Real time since startup ignores Time.timeScale, so the loop keeps moving even at
	        // timeScale 0; for example, 7.5 s with a 2 s clip sets time 1.5.
	        state.time = Time.realtimeSinceStartup % state.length;
	    }
	}
		
}
