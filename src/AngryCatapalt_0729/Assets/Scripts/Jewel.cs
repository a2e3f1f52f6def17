/*
 * Plays the animation of a collected jewel: it grows from 0.8 to 1.6 scale over about one second.
 * It then either flies to a slot while shrinking, or waits one more second and is destroyed.
 * MoveJewel or DontMoveJewel starts it, and Update moves through the phases with flags, using one
 * timer that is reset between phases. On arrival it shows an effect and reports the jewel number
 * and slot to PlayModeController.
 */
using UnityEngine;

public class Jewel : MonoBehaviour
{
	public int jewelNo;
	
	private float timer;
	private Vector3 toPos;
	private bool scaleUpOn;
	private bool moveOn;
	private bool moveStartOn;
	private bool deleteOn;
	private PlayModeController controller;
	private EffectController effectController;
	
	// Use this for initialization
	public void Awake ()
	{
		controller = (PlayModeController)GameObject.Find ("GameController").GetComponent (typeof(PlayModeController));
		effectController = (EffectController)GameObject.Find ("EffectController").GetComponent (typeof(EffectController));
		scaleUpOn = false;
		moveOn = false;
		moveStartOn = false;
		deleteOn = false;
		timer = 0;
	}
	
	public void Start ()
	{
	
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(scaleUpOn == true)
		{
			// Vector3.Slerp clamps its factor to 0..1, so the scale holds at 1.6 once the timer
			// passes 1.
			transform.localScale = Vector3.Slerp (new Vector3 (0.8f, 0.8f, 0.8f), new Vector3 (1.6f, 1.6f, 1.6f), timer);
			timer += Time.deltaTime;
			if(timer > 1.0f)
			{
				scaleUpOn = false;
				timer = 0;
				if(moveOn == true) moveStartOn = true;
				else deleteOn = true;
			}
		}
		
		if(moveStartOn == true)
		{
			// Each frame moves from the current position rather than the start, so the jewel
			// closes in faster than a straight timed blend.
			transform.position = Vector3.Slerp (transform.position, toPos, timer);
			transform.localScale = Vector3.Slerp (new Vector3 (1.6f, 1.6f, 1.6f), new Vector3 (0.8f, 0.8f, 0.8f), timer);
			timer += Time.deltaTime;
			if(timer > 1.0f)
			{
				moveOn = false;
				effectController.JewelEffect (toPos);
				transform.position = toPos;
				transform.localScale = new Vector3 (1, 1, 1);
				controller.JewelMoveEnd (jewelNo, toPos);
				Destroy (gameObject);
			}
		}
		
		if(deleteOn == true)
		{
			timer += Time.deltaTime;
			if(timer > 1.0f) Destroy (gameObject);
		}
	}

	public void MoveJewel (int jewelCount)
	{
		// Slots step 0.8 to the left per count, from x 12 for the first jewel to x 8.8 for the
		// fifth; counts above 5 start no animation.
		if(jewelCount <= 5)
		{
			switch (jewelCount)
			{
			case 1:
				toPos = new Vector3 (12, 1.5f, -19);
				break;
			case 2:
				toPos = new Vector3 (11.2f, 1.5f, -19);
				break;
			case 3:
				toPos = new Vector3 (10.4f, 1.5f, -19);
				break;
			case 4:
				toPos = new Vector3 (9.6f, 1.5f, -19);
				break;
			case 5:
				toPos = new Vector3 (8.8f, 1.5f, -19);
				break;
			}
			scaleUpOn = true;
			moveOn = true;
			timer = 0;
		}
	}
	
	public void DontMoveJewel ()
	{
		scaleUpOn = true;
		moveOn = false;
		timer = 0;
	}
}
