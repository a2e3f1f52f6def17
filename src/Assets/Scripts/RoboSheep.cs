/*
 * Drives a large robot enemy that shrinks as it drops into the play area, then spreads its fifteen
 * child pieces into a ring and tells the game controller it is ready. Update runs one phase at a
 * time (fall, wait, spread out, angry mark, slow motion), switched by boolean flags that share a
 * single timer. Hits arrive through DestroyDamage or BlastDamage, which both use RoboDamageProc to
 * count down durability from 3. Each hit speeds up every "Block"-tagged object. The last hit slows
 * game time, and once the timer passes 1 the robot restores normal time, reports to the controller
 * and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class RoboSheep : MonoBehaviour
{
	public GameObject roboSheepMofuInsidePrefab;
	public GameObject roboSheepMofuOutsidePrefab;
	public GameObject angryMarkPrefab;

	/// <summary>
	/// Shared by every phase in Update. Each phase resets it to 0 when it hands over to the next,
	/// so only one phase should be advancing it at a time.
	/// </summary>
	private float timer;
	/// <summary>
	/// Fifteen pieces made in Awake. Indices 0–4 use the inside prefab and 5–14 use the outside
	/// prefab, and the spread and rotate steps rely on that split.
	/// </summary>
	private GameObject[] mofuMofu;

	private bool fallOn;
	private bool waitOn;
	private bool spreadOutOn;

	/// <summary>
	/// Field-level loop index reused by every tag-search loop below.
	/// </summary>
	private int i;
	/// <summary>
	/// Hits left before the robot is destroyed. Start sets it to 3, and RoboDamageProc reacts at 2,
	/// at 1 and at 0 or below.
	/// </summary>
	private int roboDurability;

	private GameObject[] mofuObject;
	private GameObject angryMark;

	private bool angryOn;
	/// <summary>
	/// Picks which of the two mark offsets the next flicker in the angry phase uses.
	/// </summary>
	private bool angryLeftOn;

	private bool slowOn;

	private GameObject leftHorn;
	private GameObject rightHorn;

	private PlayModeController playController;
	private EffectController effectController;
	private MessageController messageController;

	public void Awake()
	{
		// Looks up the controllers by scene object name. A missing object makes Find return null,
		// and the GetComponent call then throws.
		playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));

		leftHorn = transform.FindChild("LeftHorn").gameObject;
		rightHorn = transform.FindChild("RightHorn").gameObject;

		// The pieces are spawned around (36,?,-35.5), which is the fall's start point, and
		// parented to the robot so they follow its move and shrink during the fall.
		mofuMofu = new GameObject[15];
		mofuMofu[0] = (GameObject)Instantiate(roboSheepMofuInsidePrefab,
		new Vector3(36,2,-34.5f), Quaternion.Euler(0,0,0));
		mofuMofu[1] = (GameObject)Instantiate(roboSheepMofuInsidePrefab,
		new Vector3(37.5f,1.8f,-35.0f), Quaternion.Euler(0,0,0));
		mofuMofu[2] = (GameObject)Instantiate(roboSheepMofuInsidePrefab,
		new Vector3(37,2.2f,-37), Quaternion.Euler(0,0,0));
		mofuMofu[3] = (GameObject)Instantiate(roboSheepMofuInsidePrefab,
		new Vector3(35,2.2f,-37), Quaternion.Euler(0,0,0));
		mofuMofu[4] = (GameObject)Instantiate(roboSheepMofuInsidePrefab,
		new Vector3(34.5f,1.8f,-35.0f), Quaternion.Euler(0,0,0));

		// The outside pieces sit at y=1 in a ring around the inside cluster.
		mofuMofu[5] = (GameObject)Instantiate(roboSheepMofuOutsidePrefab,
		new Vector3(36,1,-33), Quaternion.Euler(0,0,0));
		mofuMofu[6] = (GameObject)Instantiate(roboSheepMofuOutsidePrefab,
		new Vector3(37.5f,1,-33.6f), Quaternion.Euler(0,0,0));
		mofuMofu[7] = (GameObject)Instantiate(roboSheepMofuOutsidePrefab,
		new Vector3(38.7f,1,-34.7f), Quaternion.Euler(0,0,0));
		mofuMofu[8] = (GameObject)Instantiate(roboSheepMofuOutsidePrefab,
		new Vector3(38.4f,1,-36.4f), Quaternion.Euler(0,0,0));
		mofuMofu[9] = (GameObject)Instantiate(roboSheepMofuOutsidePrefab,
		new Vector3(37.6f,1,-37.8f), Quaternion.Euler(0,0,0));
		mofuMofu[10] = (GameObject)Instantiate(roboSheepMofuOutsidePrefab,
		new Vector3(36,1,-38.2f), Quaternion.Euler(0,0,0));
		mofuMofu[11] = (GameObject)Instantiate(roboSheepMofuOutsidePrefab,
		new Vector3(34.4f,1,-37.8f), Quaternion.Euler(0,0,0));
		mofuMofu[12] = (GameObject)Instantiate(roboSheepMofuOutsidePrefab,
		new Vector3(33.6f,1,-36.4f), Quaternion.Euler(0,0,0));
		mofuMofu[13] = (GameObject)Instantiate(roboSheepMofuOutsidePrefab,
		new Vector3(33.3f,1,-34.7f), Quaternion.Euler(0,0,0));
		mofuMofu[14] = (GameObject)Instantiate(roboSheepMofuOutsidePrefab,
		new Vector3(34.5f,1,-33.6f), Quaternion.Euler(0,0,0));

		mofuMofu[0].transform.parent = transform;
		mofuMofu[1].transform.parent = transform;
		mofuMofu[2].transform.parent = transform;
		mofuMofu[3].transform.parent = transform;
		mofuMofu[4].transform.parent = transform;
		mofuMofu[5].transform.parent = transform;
		mofuMofu[6].transform.parent = transform;
		mofuMofu[7].transform.parent = transform;
		mofuMofu[8].transform.parent = transform;
		mofuMofu[9].transform.parent = transform;
		mofuMofu[10].transform.parent = transform;
		mofuMofu[11].transform.parent = transform;
		mofuMofu[12].transform.parent = transform;
		mofuMofu[13].transform.parent = transform;
		mofuMofu[14].transform.parent = transform;
	}

	public void Start()
	{
		// Awake runs before Start, so the pieces already exist when the fall begins on the first
		// Update.
		timer = 0;
		fallOn = true;
		waitOn = false;
		spreadOutOn = false;
		angryOn = false;
		slowOn = false;
		roboDurability = 3;
	}

	public void Update()
	{
		if(fallOn)
		{
			// The 0.5 factor makes the fall take about 2 seconds. Position goes from (36,3,-36) to
			// (6,3,-6) while scale goes from 15 to 1.
			timer += Time.deltaTime * 0.5f;
			
			this.transform.position = Vector3.Lerp
				(new Vector3(36,3,-36), new Vector3(6,3,-6), timer);
			this.transform.localScale = Vector3.Lerp
				(new Vector3(15,15,15), new Vector3(1,1,1), timer);

			// Vector3.Lerp clamps t, and the values are then set exactly so the end pose does not
			// depend on the last frame's overshoot.
			if(timer > 1)
			{
				fallOn = false;
				this.transform.position = new Vector3(6,3,-6);
				this.transform.localScale = new Vector3(1,1,1);
				// Detaches the pieces so they can later move on their own. Their world positions
				// are then set explicitly.
				mofuMofu[0].transform.parent = null;
				mofuMofu[1].transform.parent = null;
				mofuMofu[2].transform.parent = null;
				mofuMofu[3].transform.parent = null;
				mofuMofu[4].transform.parent = null;
				mofuMofu[5].transform.parent = null;
				mofuMofu[6].transform.parent = null;
				mofuMofu[7].transform.parent = null;
				mofuMofu[8].transform.parent = null;
				mofuMofu[9].transform.parent = null;
				mofuMofu[10].transform.parent = null;
				mofuMofu[11].transform.parent = null;

				// Each target is the spawn point shifted by (-30,0,+30), matching the robot's move
				// from (36,·,-36) to (6,·,-6). For example, piece 0 goes from (36,2,-34.5) to
				// (6,2,-4.5).
				mofuMofu[0].transform.position = new Vector3(6,2,-4.5f);
				mofuMofu[1].transform.position = new Vector3(7.5f,1.8f,-5.0f);
				mofuMofu[2].transform.position = new Vector3(7,2.2f,-7);
				mofuMofu[3].transform.position = new Vector3(5,2.2f,-7);
				mofuMofu[4].transform.position = new Vector3(4.5f,1.8f,-5.0f);
				
				mofuMofu[5].transform.position = new Vector3(6,1,-3);
				mofuMofu[6].transform.position = new Vector3(7.5f,1,-3.6f);
				mofuMofu[7].transform.position = new Vector3(8.7f,1,-4.7f);
				mofuMofu[8].transform.position = new Vector3(8.4f,1,-6.4f);
				mofuMofu[9].transform.position = new Vector3(7.6f,1,-7.8f);
				mofuMofu[10].transform.position = new Vector3(6,1,-8.2f);
				mofuMofu[11].transform.position = new Vector3(4.4f,1,-7.8f);
				mofuMofu[12].transform.position = new Vector3(3.6f,1,-6.4f);
				mofuMofu[13].transform.position = new Vector3(3.3f,1,-4.7f);
				mofuMofu[14].transform.position = new Vector3(4.5f,1,-3.6f);

				// Scale is set again because the pieces were shrunk along with their parent during
				// the fall.
				mofuMofu[0].transform.localScale = new Vector3(1.5f,1.5f,1.5f);
				mofuMofu[1].transform.localScale = new Vector3(1.5f,1.5f,1.5f);
				mofuMofu[2].transform.localScale = new Vector3(1.5f,1.5f,1.5f);
				mofuMofu[3].transform.localScale = new Vector3(1.5f,1.5f,1.5f);
				mofuMofu[4].transform.localScale = new Vector3(1.5f,1.5f,1.5f);

				mofuMofu[5].transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				mofuMofu[6].transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				mofuMofu[7].transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				mofuMofu[8].transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				mofuMofu[9].transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				mofuMofu[10].transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				mofuMofu[11].transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				mofuMofu[12].transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				mofuMofu[13].transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				mofuMofu[14].transform.localScale = new Vector3(1.2f,1.2f,1.2f);

				timer = 0;
				// The phases are separate ifs, so the wait block also runs in this same frame and
				// adds its first deltaTime.
				waitOn = true;
			}
		}

		//wait
		if(waitOn)
		{
			// This phase holds for 2 seconds of scaled time before the spread starts.
			timer += Time.deltaTime;
			if(timer > 2)
			{
				waitOn = false;
				timer = 0;
				spreadOutOn = true;
			}
		}

		//spread out
		if(spreadOutOn)
		{
			// This phase lasts 1 second. The robot sinks from y=3 to 1.5, the inside pieces move
			// outward and down to y=1.5, and the outside pieces widen the ring at y=1.
			timer += Time.deltaTime;
			this.transform.position = Vector3.Lerp
				(new Vector3(6,3,-6), new Vector3(6,1.5f,-6), timer);

			mofuMofu[0].transform.position = Vector3.Lerp
				(new Vector3(6,2,-4.5f), new Vector3(6,1.5f,-3), timer);
			mofuMofu[1].transform.position = Vector3.Lerp
				(new Vector3(7.5f,1.8f,-5.0f), new Vector3(8.9f,1.5f,-5.0f), timer);
			mofuMofu[2].transform.position = Vector3.Lerp
				(new Vector3(7,2.2f,-7), new Vector3(7.8f,1.5f,-8.5f), timer);
			mofuMofu[3].transform.position = Vector3.Lerp
				(new Vector3(5,2.2f,-7), new Vector3(4.2f,1.5f,-8.5f), timer);
			mofuMofu[4].transform.position = Vector3.Lerp
				(new Vector3(4.5f,1.8f,-5.0f), new Vector3(3.1f,1.5f,-5.0f), timer);
				
			mofuMofu[5].transform.position = Vector3.Lerp
				(new Vector3(6,1,-3), new Vector3(6,1,-0.25f), timer);
			mofuMofu[6].transform.position = Vector3.Lerp
				(new Vector3(7.5f,1,-3.6f), new Vector3(9.3f,1,-1.4f), timer);
			mofuMofu[7].transform.position = Vector3.Lerp
				(new Vector3(8.7f,1,-4.7f), new Vector3(11.4f,1,-4), timer);
			mofuMofu[8].transform.position = Vector3.Lerp
				(new Vector3(8.4f,1,-6.4f), new Vector3(11.5f,1,-7.5f), timer);
			mofuMofu[9].transform.position = Vector3.Lerp
				(new Vector3(7.6f,1,-7.8f), new Vector3(9.5f,1,-10.5f), timer);
			mofuMofu[10].transform.position = Vector3.Lerp
				(new Vector3(6,1,-8.2f), new Vector3(6,1,-11.7f), timer);
			mofuMofu[11].transform.position = Vector3.Lerp
				(new Vector3(4.4f,1,-7.8f), new Vector3(2.5f,1,-10.5f), timer);
			mofuMofu[12].transform.position = Vector3.Lerp
				(new Vector3(3.6f,1,-6.4f), new Vector3(0.5f,1,-7.5f), timer);
			mofuMofu[13].transform.position = Vector3.Lerp
				(new Vector3(3.3f,1,-4.7f), new Vector3(0.6f,1,-4), timer);
			mofuMofu[14].transform.position = Vector3.Lerp
				(new Vector3(4.5f,1,-3.6f), new Vector3(2.7f,1,-1.4f), timer);
			
			if(timer > 1)
			{
				// Snaps everything to the end pose so the rotation messages start from fixed
				// positions.
				this.transform.position = new Vector3(6,1.5f,-6);

				mofuMofu[0].transform.position = new Vector3(6,1.5f,-3);
				mofuMofu[1].transform.position = new Vector3(8.9f,1.5f,-5.0f);
				mofuMofu[2].transform.position = new Vector3(7.8f,1.5f,-8.5f);
				mofuMofu[3].transform.position = new Vector3(4.2f,1.5f,-8.5f);
				mofuMofu[4].transform.position = new Vector3(3.1f,1.5f,-5.0f);

				mofuMofu[5].transform.position = new Vector3(6,1,-0.25f);
				mofuMofu[6].transform.position = new Vector3(9.3f,1,-1.4f);
				mofuMofu[7].transform.position = new Vector3(11.4f,1,-4);
				mofuMofu[8].transform.position = new Vector3(11.5f,1,-7.5f);
				mofuMofu[9].transform.position = new Vector3(9.5f,1,-10.5f);
				mofuMofu[10].transform.position = new Vector3(6,1,-11.7f);
				mofuMofu[11].transform.position = new Vector3(2.5f,1,-10.5f);
				mofuMofu[12].transform.position = new Vector3(0.5f,1,-7.5f);
				mofuMofu[13].transform.position = new Vector3(0.6f,1,-4);
				mofuMofu[14].transform.position = new Vector3(2.7f,1,-1.4f);

				// Each piece receives the robot's centre. The inside pieces get StartRotate and
				// the outside pieces get StartReverseRotate. DontRequireReceiver keeps a piece
				// with no matching method from causing an error.
				mofuMofu[0].SendMessage("StartRotate", this.transform.position, SendMessageOptions.DontRequireReceiver);
				mofuMofu[1].SendMessage("StartRotate", this.transform.position, SendMessageOptions.DontRequireReceiver);
				mofuMofu[2].SendMessage("StartRotate", this.transform.position, SendMessageOptions.DontRequireReceiver);
				mofuMofu[3].SendMessage("StartRotate", this.transform.position, SendMessageOptions.DontRequireReceiver);
				mofuMofu[4].SendMessage("StartRotate", this.transform.position, SendMessageOptions.DontRequireReceiver);

				mofuMofu[5].SendMessage("StartReverseRotate", this.transform.position, SendMessageOptions.DontRequireReceiver);
				mofuMofu[6].SendMessage("StartReverseRotate", this.transform.position, SendMessageOptions.DontRequireReceiver);
				mofuMofu[7].SendMessage("StartReverseRotate", this.transform.position, SendMessageOptions.DontRequireReceiver);
				mofuMofu[8].SendMessage("StartReverseRotate", this.transform.position, SendMessageOptions.DontRequireReceiver);
				mofuMofu[9].SendMessage("StartReverseRotate", this.transform.position, SendMessageOptions.DontRequireReceiver);
				mofuMofu[10].SendMessage("StartReverseRotate", this.transform.position, SendMessageOptions.DontRequireReceiver);
				mofuMofu[11].SendMessage("StartReverseRotate", this.transform.position, SendMessageOptions.DontRequireReceiver);
				mofuMofu[12].SendMessage("StartReverseRotate", this.transform.position, SendMessageOptions.DontRequireReceiver);
				mofuMofu[13].SendMessage("StartReverseRotate", this.transform.position, SendMessageOptions.DontRequireReceiver);
				mofuMofu[14].SendMessage("StartReverseRotate", this.transform.position, SendMessageOptions.DontRequireReceiver);

				spreadOutOn = false;
				
				// Runs once, because spreadOutOn was cleared just above.
				playController.AdventRoboReadyOK();
			}
		}

		//angry
		if(angryOn)
		{
			// Runs only between the first and second hit. The mark is rebuilt every second.
			timer += Time.deltaTime;
			if(timer > 1)
			{
				// Removes the previous mark before making a new one, so only one mark is shown at
				// a time.
				if(angryMark != null) Destroy(angryMark);

				// The mark alternates between offset (-0.6,1.5,0.6) and (0.6,1.5,0.8).
				// RoboDamageProc starts it at the first offset with angryLeftOn false, so the next
				// flicker uses the second.
				if(angryLeftOn == true)
				{
					timer = 0;
					angryLeftOn = false;

					angryMark = (GameObject)Instantiate(angryMarkPrefab,
					transform.position, Quaternion.Euler (90,0,0));
					angryMark.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
					angryMark.transform.position = angryMark.transform.position
												   +new Vector3(-0.6f,1.5f,0.6f);
					// Parenting the mark makes it follow the robot, and it is destroyed along with
					// the robot.
					angryMark.transform.parent = transform;
				}
				else
				{
					timer = 0;
					angryLeftOn = true;

					angryMark = (GameObject)Instantiate(angryMarkPrefab,
					transform.position, Quaternion.Euler (90,0,0));
					angryMark.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
					angryMark.transform.position = angryMark.transform.position
												   +new Vector3(0.6f,1.5f,0.8f);
					angryMark.transform.parent = transform;
				}
			}
		}

		//slow motion
		if(slowOn)
		{
			// deltaTime is scaled, so at timeScale 0.3 this 1-second wait takes about 3.3 real
			// seconds.
			timer += Time.deltaTime;
			if(timer > 1)
			{
				// Normal time must be restored before this object is destroyed, because nothing
				// else shown here resets it.
				Time.timeScale = 1;
				playController.ClearAdventRobo(this.transform.position);
				effectController.ExplosionRobo(this.transform.position);
				Destroy(this.gameObject);
			}
		}
	}

	/// <summary>
	/// DestroyDamage and BlastDamage are two entry points that both apply a single hit.
	/// </summary>
	public void DestroyDamage()
	{
		RoboDamageProc();
	}

	public void RoboDamageProc()
	{
		// Every hit lowers durability by exactly 1, so from 3 the branches below fire in order: 2,
		// then 1, then 0.
		roboDurability--;

		if(roboDurability == 2)
		{
			effectController.ExplosionRobo(this.transform.position);
			Destroy(leftHorn);

			//mofu spped up
			mofuObject = GameObject.FindGameObjectsWithTag("Block");
			for(i=0; i<mofuObject.Length; i++)
			{
				mofuObject[i].SendMessage("RapidSpeedUp", SendMessageOptions.DontRequireReceiver);
			}

			// Starts the angry flicker. Resetting the shared timer gives the first mark a full
			// second before it is swapped.
			timer = 0;
			angryLeftOn = false;

			angryMark = (GameObject)Instantiate(angryMarkPrefab,
			transform.position, Quaternion.Euler (90,0,0));
			angryMark.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
			angryMark.transform.position = angryMark.transform.position
										   +new Vector3(-0.6f,1.5f,0.6f);
			angryMark.transform.parent = transform;
			angryOn = true;
		}
		if(roboDurability == 1)
		{
			effectController.ExplosionRobo(this.transform.position);
			Destroy(rightHorn);

			//mofu spped up
			mofuObject = GameObject.FindGameObjectsWithTag("Block");
			for(i=0; i<mofuObject.Length; i++)
			{
				mofuObject[i].SendMessage("RapidSpeedUp", SendMessageOptions.DontRequireReceiver);
			}

			// Stops the flicker and replaces it with a single larger mark at scale 2.5 that stays
			// in place.
			angryOn = false;
			if(angryMark != null) Destroy(angryMark);

			angryMark = (GameObject)Instantiate(angryMarkPrefab,
			transform.position, Quaternion.Euler (90,0,0));
			angryMark.transform.localScale = new Vector3(2.5f,2.5f,2.5f);
			angryMark.transform.position = angryMark.transform.position
										   +new Vector3(0.8f,1.5f,1.2f);
			angryMark.transform.parent = transform;
		}
		// Written as <= so that hits after durability reaches 0 still land here. Each such hit
		// resends DestroySheep and restarts the slow-motion timer.
		if(roboDurability <= 0)
		{
			//mofu destroy
			mofuObject = GameObject.FindGameObjectsWithTag("Block");
			for(i=0; i<mofuObject.Length; i++)
			{
				mofuObject[i].SendMessage("DestroySheep", SendMessageOptions.DontRequireReceiver);
			}
			
			effectController.ExplosionExtraBomb(this.transform.position);

			// Records the end state in a static shared with other scripts.
			StaticVar.playStatus = "AdventRobo";
			// Slows the whole game to 0.3 speed. The slow-motion phase in Update restores it.
			Time.timeScale = 0.3f;

			timer = 0;
			slowOn = true;
		}
	}

	public void BlastDamage()
	{
		RoboDamageProc();
	}

	/// <summary>
	/// Despite the name, this only sends SpeedUp to every "Block"-tagged object and destroys
	/// nothing here.
	/// </summary>
	public void DestroyMofuMofu()
	{
		mofuObject = GameObject.FindGameObjectsWithTag("Block");
		for(i=0; i<mofuObject.Length; i++)
		{
			mofuObject[i].SendMessage("SpeedUp", SendMessageOptions.DontRequireReceiver);
		}
	}
}
