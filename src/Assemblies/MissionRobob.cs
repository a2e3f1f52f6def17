/*
 * Plays a robot's escape. StartEscapeRobo records the start, and Update then hops the robot 1.5
 * forward on z and back down, each in about a third of a second, slides it 15 left on x over one
 * second, and destroys it.
 */
using UnityEngine;

[System.Serializable]
public class MissionRobob : MonoBehaviour {
	
	private float timer;
	private bool jumpOn;
	private bool fallOn;
	private bool escapeOn;
	private Vector3 fromPos;
	private Vector3 toPos;
	
	public virtual void Awake(){
		jumpOn = false;
		fallOn = false;
		escapeOn = false;
	}
	
	public virtual void Update(){
		if( jumpOn ){
			transform.position = Vector3.Lerp( fromPos, toPos, timer);
			timer += Time.deltaTime * 3;
			if(timer > 1 ){
				transform.position = toPos;
				jumpOn = false;
				fallOn = true;
				timer = 0;
			}
		}
		if( fallOn ){
			transform.position = Vector3.Lerp( toPos, fromPos , timer);
			timer += Time.deltaTime * 3;
			if(timer > 1 ){
				transform.position = fromPos;
				fallOn = false;
				escapeOn = true;
				timer = 0;
				// The slide target is measured from fromPos, where the fall ended.
				toPos = fromPos;
				toPos.x -= 15;
			}
		}
		if( escapeOn ){
			transform.position = Vector3.Lerp( fromPos, toPos, timer);
			timer += Time.deltaTime ;
			if(timer > 1 ){
				escapeOn = false;
				Destroy(gameObject);			// 破壊
			}
		}
	}
	
	public virtual void StartEscapeRobo(){
		jumpOn = true;
		timer = 0;
		fromPos = transform.position;
		toPos = transform.position;
		toPos.z += 1.5f;
	}
	
	public virtual void Main(){}
}
