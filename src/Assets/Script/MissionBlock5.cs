/*
 * A shootable block: when DestroyDamage runs, it either spawns a hidden robot part, tells it to
 * escape and reports a hit, or reports a missed shot to MissionController, and then destroys
 * itself. HideRobo must run first to mark the block as hiding a robot and to choose the part.
 */
using UnityEngine;

[System.Serializable]
public class MissionBlock5 : MonoBehaviour {

	public GameObject roboTopPrefab;
	public GameObject roboMiddlePrefab;
	public GameObject roboBottomPrefab;
	
	
	private Vector3 explosionPos;
	private Color originalColor;
	private float timer = 0;
	private string colorTurn;
	
	private GameObject roboObject; 
	
	
	private MissionController missionController;
	private EffectController effectController;
	
	private bool hideRoboOn;
	private int roboNo;

	// Use this for initialization
	public virtual void Awake () {
	// Both controllers are found by object name, so each must exist in the scene when Awake runs.
	missionController = (MissionController)GameObject.Find("MissionController").GetComponent(typeof(MissionController));
	effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
	
	hideRoboOn = false;
	}
	
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	
	
	public virtual void DestroyDamage (){
	
		if(hideRoboOn == true){
			// roboNo picks the prefab: 1 is top, 2 is middle, 3 is bottom; for example,
			// HideRobo(2) spawns the middle part.
			switch(roboNo){
			case 1:
				roboObject = (GameObject)Instantiate(roboTopPrefab, transform.position, Quaternion.Euler(270, 180, 0));
				break;
			case 2:
				roboObject = (GameObject)Instantiate(roboMiddlePrefab, transform.position, Quaternion.Euler(270, 180, 0));
				break;
			case 3:
				roboObject = (GameObject)Instantiate(roboBottomPrefab, transform.position, Quaternion.Euler(270, 180, 0));
				break;
			}
			roboObject.SendMessage("StartEscapeRobo", SendMessageOptions.DontRequireReceiver);	

			missionController.HitHideRobo();
		}else{
			missionController.FailShoot();
		}
		
		
		
		
		Destroy(gameObject);
	}
	
	public virtual void HideRobo (int missionTurn){
		roboNo = missionTurn;
		hideRoboOn = true;
	}
	public virtual void Main () {
	}
}
