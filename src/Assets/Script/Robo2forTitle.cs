/*
 * Title-screen pacing robot that keeps the walk, turn and random slip cycle, but with no mode or
 * play-status check and no collision handling. It paces between x 34 and 46, and DestroyRobo
 * removes it together with its shadow.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Robo2forTitle : MonoBehaviour
{
	public GameObject roboShadowPrefab;
	private GameObject roboShadow;
	private float moveX;
	private bool directionRight;
	private bool sliping;
	private int randomSlip;

	public virtual void Awake()
	{
		// The shadow sits at a height of 0.3, 0.7 behind in z, and is not parented, so FixedUpdate
		// moves it along with the robot.
		roboShadow = (GameObject)UnityEngine.Object.Instantiate(roboShadowPrefab, transform.position, Quaternion.Euler(90f, 0f, 0f));
		Vector3 shadowPosition = roboShadow.transform.position;
		shadowPosition.y = 0.3f;
		roboShadow.transform.position = shadowPosition;
		shadowPosition = roboShadow.transform.position;
		shadowPosition.z = transform.position.z - 0.7f;
		roboShadow.transform.position = shadowPosition;
	}

	public virtual void Start()
	{
		((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("Walk");
		moveX = 0.02f;
		directionRight = true;
		sliping = false;
	}

	public virtual void FixedUpdate()
	{
		if (!sliping)
		{
			// Values run from 0 to 999; only 0 starts a slip, which replaces that step's movement.
			randomSlip = UnityEngine.Random.Range(0, 1000);
			if (randomSlip == 0)
			{
				StartCoroutine_Auto(SlipAction());
			}
			else
			{
				Vector3 position = transform.position;
				position.x = transform.position.x + moveX;
				transform.position = position;
				Vector3 shadowPosition = roboShadow.transform.position;
				shadowPosition.x = roboShadow.transform.position.x + moveX;
				roboShadow.transform.position = shadowPosition;
				// These are the limits of the pacing range; reaching either flips moveX, so the
				// next step heads back inside.
				if (transform.position.x > 46 || transform.position.x <= 34)
				{
					TurnRobo();
				}
			}
		}
	}

	public virtual void TurnRobo()
	{
		if (directionRight)
		{
			transform.rotation = Quaternion.Euler(230f, 90f, 90f);
			directionRight = false;
		}
		else
		{
			transform.rotation = Quaternion.Euler(-40f, 90f, 90f);
			directionRight = true;
		}
		moveX *= -1;
	}

	public virtual IEnumerator SlipAction()
	{
		// Holds movement and further slip rolls until Walk is queued 3.5 seconds later.
		sliping = true;
		((Animation)gameObject.GetComponent(typeof(Animation))).CrossFade("Slip", 0.5f);
		((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("Struggle", 0.5f);
		((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("Stand", 0.5f);
		yield return new WaitForSeconds(3.5f);
		((Animation)gameObject.GetComponent(typeof(Animation))).CrossFadeQueued("Walk", 0.5f);
		sliping = false;
	}

	public virtual void DestroyRobo()
	{
		// The shadow is not a child, so it must be destroyed on its own.
		UnityEngine.Object.Destroy(roboShadow);
		UnityEngine.Object.Destroy(gameObject);
	}
}
