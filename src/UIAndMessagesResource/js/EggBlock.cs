/*
 * A breakable block that takes two ordinary hits. The first hit swaps its main texture to
 * brokenTexture. The second spawns roboFPrefab just in front of it, sets StaticVar.roboInfo[4] to
 * 1 and saves it to PlayerPrefs the first time only, then destroys the block. Blast hits follow
 * the same path but wait 0.2 s before the spawn, and once destruction has begun roboDestroyOn
 * turns every later hit into a no-op.
 */
using UnityEngine;
using System.Collections;

public class EggBlock : MonoBehaviour {

	public int scorePoint = 0;
	public int scoreColor = 0;

	public Texture brokenTexture;

	public GameObject roboShadowPrefab;
	public GameObject roboFPrefab;

	int roboDurability;
	GameObject roboShadow;

	EffectController effectController;

	bool roboDestroyOn;

	Vector3 roboFposition;

	public void Awake () {
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));

		// The shadow is set at a fixed height of 0.3 and 0.6 behind the block on z, then parented
		// so it moves and is destroyed with the block.
		roboShadow = (GameObject)Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90, 0, 0));
		Vector3 shadowPos = roboShadow.transform.position;
		shadowPos.y = 0.3f;
		roboShadow.transform.position = shadowPos;
		shadowPos = roboShadow.transform.position;
		shadowPos.z = transform.position.z - 0.6f;
		roboShadow.transform.position = shadowPos;
		roboShadow.transform.parent = transform;
	}

	public void Start () {
		roboDurability = 2;
		roboDestroyOn = false;
	}

	public void DestroyDamage () {
		if(!roboDestroyOn) {
			roboDurability--;
			if(roboDurability <= 0) {
				roboDestroyOn = true;
				roboFposition = transform.position;
				roboFposition.z += 0.05f;
				Instantiate(roboFPrefab, roboFposition, Quaternion.Euler(270, 180, 0));
			
				if(StaticVar.roboInfo[4] == 0) {
					StaticVar.roboInfo[4] = 1;
					PlayerPrefs.SetInt("RoboInfo4", StaticVar.roboInfo[4]);
					PlayerPrefs.Save ();
				}
				Destroy (gameObject);
			}else {
				(gameObject.GetComponent(typeof(Renderer)) as Renderer).material.SetTexture("_MainTex", brokenTexture);
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine, so callers must start it with StartCoroutine. roboDestroyOn is set
	/// before the wait, so hits during the 0.2 s are ignored.
	/// </summary>
	public IEnumerator BlastDamage (){
		if(!roboDestroyOn) {
			roboDurability--;
			if(roboDurability <= 0) {
				roboDestroyOn = true;
				yield return new WaitForSeconds(0.2f);
				roboFposition = transform.position;
				roboFposition.z += 0.05f;
				Instantiate(roboFPrefab, roboFposition, Quaternion.Euler(270, 180, 0));
			
				if(StaticVar.roboInfo[4] == 0) {
					StaticVar.roboInfo[4] = 1;
					PlayerPrefs.SetInt("RoboInfo4", StaticVar.roboInfo[4]);
					PlayerPrefs.Save ();
				}
				Destroy (gameObject);
			}else {
				(gameObject.GetComponent(typeof(Renderer)) as Renderer).material.SetTexture("_MainTex", brokenTexture);
			}
		}
	}

	/// <summary>
	/// Skips durability, the spawn and the saved flag: the block simply vanishes 0.2 s later.
	/// </summary>
	public IEnumerator ExtraBombDamage (){
		if(!roboDestroyOn) {
			roboDestroyOn = true;
			yield return new WaitForSeconds(0.2f);
			Destroy (gameObject);
		}
	}

	public void OnDelete () {
		Destroy (gameObject);
	}
}
