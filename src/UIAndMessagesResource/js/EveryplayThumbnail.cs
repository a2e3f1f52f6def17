/*
 * Opens a sharing dialog when the pointer goes down on the child thumbnail's collider, and shows
 * or removes a coin badge under this object.
 */
using UnityEngine;

public class EveryplayThumbnail : MonoBehaviour {
	public GameObject coinSharePrefab;

	GameObject coinShare;
	Ray ray;
	RaycastHit hit;

	Camera effectCam;
	GameObject thumbnailObj;

	public void Awake () {
		effectCam = (Camera)GameObject.Find("EffectCamera").GetComponent(typeof(Camera));
		thumbnailObj = transform.FindChild("EveryplayThumbnailObject").gameObject;
	}
	
	public void Start () {
	}

	public void Update () {
		if(Input.GetMouseButtonDown(0)) {
			ray = effectCam.ScreenPointToRay(Input.mousePosition);
			Debug.DrawRay (ray.origin, ray.direction * 25, Color.red, 5);
			// Casts from EffectCamera up to 25 units; only a hit on the thumbnail's own collider
			// sends ShowSharingModal to ApplicationController. The debug ray stays drawn for 5 s.
			if(Physics.Raycast (ray, out hit, 25)) {
				if(hit.collider == (Collider)thumbnailObj.GetComponent(typeof(Collider))) {
					GameObject.Find ("ApplicationController").gameObject.SendMessage("ShowSharingModal", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public void DispBonusCoin () {
		// Only one coin exists at a time, placed at local position (1.2, 1, -2) at unit scale.
		if(coinShare == null) {
			coinShare = (GameObject)Instantiate(coinSharePrefab);
			coinShare.transform.parent = transform;
			coinShare.transform.localScale = new Vector3(1, 1, 1);
			coinShare.transform.localPosition = new Vector3(1.2f, 1, -2f);
		}
	}

	public void DeleteBonusCoin () {
		if(coinShare != null) {
			Destroy (coinShare);
		}
	}
}
