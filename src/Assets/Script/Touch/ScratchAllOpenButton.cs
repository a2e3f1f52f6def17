using UnityEngine;

[System.Serializable]
public class ScratchAllOpenButton : MonoBehaviour {
	private GameObject parent;
	
	// Use this for initialization
	public virtual void Start (){
		parent = this.gameObject.transform.parent.gameObject;
	}

	// All Open Button を押したときの処理
	public virtual void OnAllOpenButton (){
		parent.SendMessage("OnAllOpenButton", SendMessageOptions.DontRequireReceiver);
		Destroy (gameObject);
		
	}
}
