/// <summary>
/// Animation Button Class
/// </summary>
using UnityEngine;
[System.Serializable]
public class AnimationButton : MonoBehaviour
{
	/// <summary>
	/// Each flag turns on one scale stage, and a finished stage clears its flag and sets the next.
	/// </summary>
	private bool anime1On;
	private bool anime2On;
	private bool anime3On;
	private bool anime4On;
	private bool anime5On;
	private bool anime6On;
	/// <summary>
	/// The timer is the Lerp fraction of the current stage and runs from 0 to 1.
	/// </summary>
	private float timer;
	private float speed;

	// Use this for initialization
	public void Start () {
		this.anime1On = false;
		this.anime2On = false;
		this.anime3On = false;
		this.anime4On = false;
		this.anime5On = false;
		this.anime6On = false;
		// Speed is never set here and stays 0, so the timer does not advance until
		// OnStartAnimation sets it.
		this.timer = 0;
	}
	
	// Update is called once per frame
	public void FixedUpdate () {
		// At speed 3 a stage lasts about 1/3 second of fixed time, and at speed 6 about 1/6
		// second.
		this.timer += Time.deltaTime * this.speed;

		if (this.anime1On)
		{
			this.transform.localScale = Vector3.Lerp(new Vector3(1,1,1),new Vector3(0.6f,0.6f,1),this.timer);

			if (this.timer >= 1)
			{
				this.timer = 0;
				this.anime1On = false;
				this.anime2On = true;
			}
		}

		if (this.anime2On)
		{
			this.transform.localScale = Vector3.Lerp(new Vector3(0.6f,0.6f,1),new Vector3(1,1,1),this.timer);

			if (this.timer >= 1)
			{
				this.timer = 0;
				this.anime2On = false;
				this.anime3On = true;
			}
		}

		if (this.anime3On)
		{
			this.transform.localScale = Vector3.Lerp(new Vector3(1,1,1),new Vector3(0.8f,0.8f,1),this.timer);

			if (this.timer >= 1)
			{
				this.timer = 0;
				// From stage four on, the speed doubles to 6, so the later stages take half as
				// long.
				this.speed = 6;
				this.anime3On = false;
				this.anime4On = true;
			}
		}

		if (this.anime4On)
		{
			this.transform.localScale = Vector3.Lerp(new Vector3(0.9f,0.9f,1),new Vector3(1,1,1),this.timer);

			if (this.timer >= 1)
			{
				this.timer = 0;
				this.anime4On = false;
				this.anime5On = true;
			}
		}

		if (this.anime5On)
		{
			this.transform.localScale = Vector3.Lerp(new Vector3(1,1,1),new Vector3(0.8f,0.8f,1),this.timer);

			if (this.timer >= 1)
			{
				this.timer = 0;
				this.anime5On = false;
				this.anime6On = true;
			}
		}

		if (this.anime6On)
		{
			this.transform.localScale = Vector3.Lerp(new Vector3(0.9f,0.9f,1),new Vector3(1,1,1),this.timer);
			if (this.timer >= 1)
			{
				this.timer = 0;
				// The last stage sets no successor, which ends the sequence at scale 1.
				this.anime6On = false;
			}
		}
	}
		
	public void OnStartAnimation()
	{
		// A restart also puts the speed back to 3, because stage three left it at 6.
		this.timer = 0;
		this.speed = 3;
		this.anime1On = true;
	}
	public void Main(){
	}
}
