/*
 * A six-sided die block that keeps re-rolling to a random face from 2 to 6 until it is hit, then
 * locks and flashes red. Each roll is animated: SetRotation fills toQuaternion with a chain of
 * quarter-turn orientations from the previous face to the new one, and Update slerps through them.
 * When the chain ends, Update calls EndRotateCheckProc, which either starts the next roll or
 * applies a pending hit. Once the die is locked, CatapaltShotOn lowers the face by one per call,
 * and the block is destroyed when the face would reach zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class DiceBlock : MonoBehaviour
{
	/// <summary>
	/// Score amount and colour index passed to EffectController.ScoreEffect when DestroyBlock
	/// removes the block.
	/// </summary>
	public int scorePoint;
	public int scoreColor;
	private EffectController effectController;
	private int randomDice;
	private int diceValue;
	/// <summary>
	/// Face shown before the current roll. SetRotation reads it to pick where the chain starts, so
	/// it must be updated before each SetRotation call.
	/// </summary>
	private int diceValueOld;
	/// <summary>
	/// Slerp progress for the current step. It grows by diceTurnSpeed per second, so one quarter
	/// turn takes about 1/3 s at speed 3 and 1/8 s at speed 8.
	/// </summary>
	private float timer;
	private Collider[] blastCollider;
	private int i;
	private Quaternion fromQuaternion;
	/// <summary>
	/// Targets for the current roll; only the first rotateValue entries belong to it, and there are
	/// at most six.
	/// </summary>
	private Quaternion[] toQuaternion;
	private int rotateValue;
	private int rotateCount;
	private float colorTimer;
	/// <summary>
	/// True while the die cycles through random faces; false once a hit has locked it.
	/// </summary>
	private bool randomDiceOn;
	private bool colorRedOn;
	private bool rotateDiceOn;
	private bool colorChangeOn;
	/// <summary>
	/// Set by DamageProc and consumed by the next EndRotateCheckProc.
	/// </summary>
	private bool bombHitOn;
	private int diceTurnSpeed;
	public DiceBlock()
	{
		toQuaternion = new Quaternion[6];
	}
	public virtual void Awake()
	{
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		// SetRotation plans the first roll from this value, and its chains to face 6 all end
		// unrotated, so the first roll starts as if from that face.
		diceValue = 6;
		diceTurnSpeed = 3;
		timer = 0;
		randomDiceOn = true;
		bombHitOn = false;
	}
	public virtual void Start()
	{
		((Renderer)gameObject.GetComponent(typeof(Renderer))).material.color = Color.white;
		SetRandomDice();
	}
	public virtual void Update()
	{
		if (StaticVar.modeType == "Play")
		{
			if (rotateDiceOn)
			{
				timer += Time.deltaTime * diceTurnSpeed;
				// Slerp clamps its parameter, so when the timer overshoots 1 for one frame the die
				// lands exactly on the target.
				transform.rotation = Quaternion.Slerp(fromQuaternion, toQuaternion[rotateCount], timer);
				// When a step completes, the reached target becomes the start of the next step.
				// The chain ends once rotateCount reaches rotateValue.
				if (!(timer <= 1f))
				{
					timer = 0;
					fromQuaternion = toQuaternion[rotateCount];
					rotateCount++;
					if (rotateCount >= rotateValue)
					{
						rotateDiceOn = false;
						// EndRotateCheckProc may start a new roll at once, resetting rotateCount
						// and timer for the next frame.
						EndRotateCheckProc();
					}
				}
			}
			if (colorChangeOn)
			{
				if (colorRedOn)
				{
					((Renderer)gameObject.GetComponent(typeof(Renderer))).material.color = Color.Lerp(new Color(1, 0.5f, 0.5f, 1), new Color(1, 0.8f, 0.8f, 1), colorTimer);
				}
				else
				{
					((Renderer)gameObject.GetComponent(typeof(Renderer))).material.color = Color.Lerp(new Color(1, 0.8f, 0.8f, 1), new Color(1, 0.5f, 0.5f, 1), colorTimer);
				}
				// colorTimer grows 1.2 per second, so each fade between the two pinks lasts about
				// 0.83 s before colorRedOn flips the direction.
				colorTimer += Time.deltaTime * 1.2f;
				if (!(colorTimer <= 1))
				{
					colorRedOn = !colorRedOn;
					colorTimer = 0;
				}
			}
		}
	}
	public virtual void SetRandomSeed(int seedValue)
	{
		// Sets Unity's global random seed, which affects every later UnityEngine.Random call,
		// including the rolls here.
		UnityEngine.Random.seed = seedValue;
	}
	/// <summary>
	/// Called when a roll chain ends, or directly from DamageProc when no roll is running. Without
	/// a pending hit it starts the next random roll while the die is cycling, which keeps the idle
	/// loop going. With a pending hit it toggles the die between locked and cycling.
	/// </summary>
	public virtual void EndRotateCheckProc()
	{
		int a = default(int);
		if (bombHitOn)
		{
			bombHitOn = false;
			diceTurnSpeed = 3;
			// On the first hit the die locks and its face is capped by energy. For example, energy
			// 4 gives a = 2, so a face of 5 is re-rolled to 1 or 2. Energy 8 gives a = 8, so the
			// current face stays and no further roll starts.
			if (randomDiceOn)
			{
				randomDiceOn = false;
				colorTimer = 0;
				colorChangeOn = true;
				colorRedOn = true;
				if (StaticVar.energy <= 5)
				{
					a = (int)(StaticVar.energy * 0.5f);
				}
				else
				{
					a = StaticVar.energy;
				}
				if (diceValue > a)
				{
					diceValueOld = diceValue;
					// With energy 1 or less, a is 0, so the face is forced to 1 instead of
					// rolling.
					if (StaticVar.energy <= 1)
					{
						diceValue = 1;
					}
					else
					{
						// Random.Range with int bounds excludes the upper bound, so this yields 1
						// to a.
						randomDice = UnityEngine.Random.Range(1, a + 1);
						diceValue = randomDice;
					}
					SetRotation(diceValue);
					rotateCount = 0;
					timer = 0;
					rotateDiceOn = true;
				}
			}
			else
			{
				// A hit on a locked die only reaches this branch in expert mode, since otherwise
				// DamageProc ignores locked dice. The branch clears the flashing and restarts
				// cycling.
				colorChangeOn = false;
				((Renderer)gameObject.GetComponent(typeof(Renderer))).material.color = Color.white;
				SetRandomDice();
				timer = 0;
				randomDiceOn = true;
			}
		}
		else if (randomDiceOn)
		{
			SetRandomDice();
		}
	}
	/// <summary>
	/// The upper bound is exclusive, giving faces 2 to 6. Repeating the previous face is possible
	/// and produces a full spin; 6 to 6, for example, makes four quarter turns about x.
	/// </summary>
	public virtual void SetRandomDice()
	{
		diceValueOld = diceValue;
		randomDice = UnityEngine.Random.Range(2, 7);
		diceValue = randomDice;
		rotateCount = 0;
		SetRotation(diceValue);
		timer = 0;
		rotateDiceOn = true;
	}
	/// <summary>
	/// Each call while the die is locked lowers the face by one and animates the change. Calls
	/// while the die is cycling are ignored.
	/// </summary>
	public virtual void CatapaltShotOn()
	{
		if (!randomDiceOn)
		{
			diceValueOld = diceValue;
			diceValue--;
			if (diceValue <= 0)
			{
				DestroyBlock();
			}
			else
			{
				SetRotation(diceValue);
				rotateCount = 0;
				timer = 0;
				rotateDiceOn = true;
			}
		}
	}
	public virtual void DestroyDamage()
	{
		DamageProc();
	}
	public virtual void BlastDamage()
	{
		DamageProc();
	}
	/// <summary>
	/// In expert mode every hit is queued, so a locked die can be unlocked again; in normal mode
	/// only a cycling die reacts. Speed 8 lasts until EndRotateCheckProc resets it to 3. If a roll
	/// is running, the hit waits until its chain finishes.
	/// </summary>
	public virtual void DamageProc()
	{
		if (StaticVar.expertOn)
		{
			bombHitOn = true;
			diceTurnSpeed = 8;
			if (!rotateDiceOn)
			{
				EndRotateCheckProc();
			}
		}
		else if (randomDiceOn)
		{
			bombHitOn = true;
			diceTurnSpeed = 8;
			if (!rotateDiceOn)
			{
				EndRotateCheckProc();
			}
		}
	}
	/// <summary>
	/// Coroutine that counts the block and removes it 0.2 s later, without DestroyBlock's
	/// explosion, score effect or blast. It must be run through StartCoroutine.
	/// </summary>
	public virtual IEnumerator ExtraBombDamage()
	{
		BlockDestroyCount();
		yield return new WaitForSeconds(0.2f);
		Destroy(gameObject);
	}
	public virtual void BlockDestroyCount()
	{
		StaticVar.achievBlockDestroyCount++;
		if (!StaticVar.expertOn)
		{
			// adventRoboCount is read as an untyped collection, hence the cast. In expert mode the
			// count is left alone.
			StaticVar.adventRoboCount[0] = (int)StaticVar.adventRoboCount[0] - 1;
		}
	}
	public virtual void DestroyBlock()
	{
		BlockDestroyCount();
		effectController.ExplosionBigBomb(transform.position);
		effectController.ScoreEffect(scorePoint, scoreColor, transform.position, 2);
		// Every collider within 2.5 units is sent BlastDamage with this block's z position as the
		// argument. Receivers without that method are skipped.
		blastCollider = Physics.OverlapSphere(transform.position, 2.5f);
		{
			for (i = 0; i < Extensions.get_length(blastCollider); i++)
			{
				blastCollider[i].SendMessage("BlastDamage", transform.position.z, SendMessageOptions.DontRequireReceiver);
			}
		}
		// Unity carries out the destruction at the end of the frame.
		Destroy(gameObject);
	}
	/// <summary>
	/// Chooses the quarter-turn chain from face diceValueOld to face spots and sets rotateValue to
	/// its length. Each chain ends on one fixed orientation per face: 1 at Euler(180,0,0), 2 at
	/// (0,0,90), 3 at (90,0,0), 4 at (270,0,0), 5 at (0,0,270), and 6 unrotated. For example, old 6
	/// to new 4 steps through x 90, 180 and 270. Values outside 1 to 6 give rotateValue 0.
	/// </summary>
	public virtual void SetRotation(int spots)
	{
		int a = diceValueOld;
		if (a == 1)
		{
			if (spots == 1)
			{
				rotateValue = 4;
				toQuaternion[0] = Quaternion.Euler(270, 0, 0);
				toQuaternion[1] = Quaternion.Euler(360, 0, 0);
				toQuaternion[2] = Quaternion.Euler(90, 0, 0);
				toQuaternion[3] = Quaternion.Euler(180, 0, 0);
			}
			else if (spots == 2)
			{
				rotateValue = 3;
				toQuaternion[0] = Quaternion.Euler(270, 0, 0);
				toQuaternion[1] = Quaternion.Euler(360, 0, 0);
				toQuaternion[2] = Quaternion.Euler(0, 0, 90);
			}
			else if (spots == 3)
			{
				rotateValue = 3;
				toQuaternion[0] = Quaternion.Euler(270, 0, 0);
				toQuaternion[1] = Quaternion.Euler(360, 0, 0);
				toQuaternion[2] = Quaternion.Euler(90, 0, 0);
			}
			else if (spots == 4)
			{
				rotateValue = 1;
				toQuaternion[0] = Quaternion.Euler(270, 0, 0);
			}
			else if (spots == 5)
			{
				rotateValue = 5;
				toQuaternion[0] = Quaternion.Euler(270, 0, 0);
				toQuaternion[1] = Quaternion.Euler(360, 0, 0);
				toQuaternion[2] = Quaternion.Euler(0, 0, 90);
				toQuaternion[3] = Quaternion.Euler(0, 0, 180);
				toQuaternion[4] = Quaternion.Euler(0, 0, 270);
			}
			else if (spots == 6)
			{
				rotateValue = 2;
				toQuaternion[0] = Quaternion.Euler(270, 0, 0);
				toQuaternion[1] = Quaternion.Euler(360, 0, 0);
			}
			else
			{
				rotateValue = 0;
			}
		}
		else if (a == 2)
		{
			if (spots == 1)
			{
				rotateValue = 5;
				toQuaternion[0] = Quaternion.Euler(0, 0, 180);
				toQuaternion[1] = Quaternion.Euler(0, 0, 270);
				toQuaternion[2] = Quaternion.Euler(0, 0, 360);
				toQuaternion[3] = Quaternion.Euler(90, 0, 0);
				toQuaternion[4] = Quaternion.Euler(180, 0, 0);
			}
			else if (spots == 2)
			{
				rotateValue = 4;
				toQuaternion[0] = Quaternion.Euler(0, 0, 180);
				toQuaternion[1] = Quaternion.Euler(0, 0, 270);
				toQuaternion[2] = Quaternion.Euler(0, 0, 360);
				toQuaternion[3] = Quaternion.Euler(0, 0, 90);
			}
			else if (spots == 3)
			{
				rotateValue = 4;
				toQuaternion[0] = Quaternion.Euler(0, 0, 180);
				toQuaternion[1] = Quaternion.Euler(0, 0, 270);
				toQuaternion[2] = Quaternion.Euler(0, 0, 360);
				toQuaternion[3] = Quaternion.Euler(90, 0, 0);
			}
			else if (spots == 4)
			{
				rotateValue = 6;
				toQuaternion[0] = Quaternion.Euler(0, 0, 180);
				toQuaternion[1] = Quaternion.Euler(0, 0, 270);
				toQuaternion[2] = Quaternion.Euler(0, 0, 360);
				toQuaternion[3] = Quaternion.Euler(90, 0, 0);
				toQuaternion[4] = Quaternion.Euler(180, 0, 0);
				toQuaternion[5] = Quaternion.Euler(270, 0, 0);
			}
			else if (spots == 5)
			{
				rotateValue = 2;
				toQuaternion[0] = Quaternion.Euler(0, 0, 180);
				toQuaternion[1] = Quaternion.Euler(0, 0, 270);
			}
			else if (spots == 6)
			{
				rotateValue = 3;
				toQuaternion[0] = Quaternion.Euler(0, 0, 180);
				toQuaternion[1] = Quaternion.Euler(0, 0, 270);
				toQuaternion[2] = Quaternion.Euler(0, 0, 360);
			}
			else
			{
				rotateValue = 0;
			}
		}
		else if (a == 3)
		{
			if (spots == 1)
			{
				rotateValue = 1;
				toQuaternion[0] = Quaternion.Euler(180, 0, 0);
			}
			else if (spots == 2)
			{
				rotateValue = 4;
				toQuaternion[0] = Quaternion.Euler(180, 0, 0);
				toQuaternion[1] = Quaternion.Euler(270, 0, 0);
				toQuaternion[2] = Quaternion.Euler(360, 0, 0);
				toQuaternion[3] = Quaternion.Euler(0, 0, 90);
			}
			else if (spots == 3)
			{
				rotateValue = 4;
				toQuaternion[0] = Quaternion.Euler(180, 0, 0);
				toQuaternion[1] = Quaternion.Euler(270, 0, 0);
				toQuaternion[2] = Quaternion.Euler(360, 0, 0);
				toQuaternion[3] = Quaternion.Euler(90, 0, 0);
			}
			else if (spots == 4)
			{
				rotateValue = 2;
				toQuaternion[0] = Quaternion.Euler(180, 0, 0);
				toQuaternion[1] = Quaternion.Euler(270, 0, 0);
			}
			else if (spots == 5)
			{
				rotateValue = 6;
				toQuaternion[0] = Quaternion.Euler(180, 0, 0);
				toQuaternion[1] = Quaternion.Euler(270, 0, 0);
				toQuaternion[2] = Quaternion.Euler(360, 0, 0);
				toQuaternion[3] = Quaternion.Euler(0, 0, 90);
				toQuaternion[4] = Quaternion.Euler(0, 0, 180);
				toQuaternion[5] = Quaternion.Euler(0, 0, 270);
			}
			else if (spots == 6)
			{
				rotateValue = 3;
				toQuaternion[0] = Quaternion.Euler(180, 0, 0);
				toQuaternion[1] = Quaternion.Euler(270, 0, 0);
				toQuaternion[2] = Quaternion.Euler(360, 0, 0);
			}
			else
			{
				rotateValue = 0;
			}
		}
		else if (a == 4)
		{
			if (spots == 1)
			{
				rotateValue = 3;
				toQuaternion[0] = Quaternion.Euler(0, 0, 0);
				toQuaternion[1] = Quaternion.Euler(90, 0, 0);
				toQuaternion[2] = Quaternion.Euler(180, 0, 0);
			}
			else if (spots == 2)
			{
				rotateValue = 2;
				toQuaternion[0] = Quaternion.Euler(0, 0, 0);
				toQuaternion[1] = Quaternion.Euler(0, 0, 90);
			}
			else if (spots == 3)
			{
				rotateValue = 2;
				toQuaternion[0] = Quaternion.Euler(0, 0, 0);
				toQuaternion[1] = Quaternion.Euler(90, 0, 0);
			}
			else if (spots == 4)
			{
				rotateValue = 4;
				toQuaternion[0] = Quaternion.Euler(0, 0, 0);
				toQuaternion[1] = Quaternion.Euler(90, 0, 0);
				toQuaternion[2] = Quaternion.Euler(180, 0, 0);
				toQuaternion[3] = Quaternion.Euler(270, 0, 0);
			}
			else if (spots == 5)
			{
				rotateValue = 4;
				toQuaternion[0] = Quaternion.Euler(0, 0, 0);
				toQuaternion[1] = Quaternion.Euler(0, 0, 90);
				toQuaternion[2] = Quaternion.Euler(0, 0, 180);
				toQuaternion[3] = Quaternion.Euler(0, 0, 270);
			}
			else if (spots == 6)
			{
				rotateValue = 1;
				toQuaternion[0] = Quaternion.Euler(360, 0, 0);
			}
			else
			{
				rotateValue = 0;
			}
		}
		else if (a == 5)
		{
			if (spots == 1)
			{
				rotateValue = 3;
				toQuaternion[0] = Quaternion.Euler(0, 0, 0);
				toQuaternion[1] = Quaternion.Euler(90, 0, 0);
				toQuaternion[2] = Quaternion.Euler(180, 0, 0);
			}
			else if (spots == 2)
			{
				rotateValue = 2;
				toQuaternion[0] = Quaternion.Euler(0, 0, 0);
				toQuaternion[1] = Quaternion.Euler(0, 0, 90);
			}
			else if (spots == 3)
			{
				rotateValue = 2;
				toQuaternion[0] = Quaternion.Euler(0, 0, 0);
				toQuaternion[1] = Quaternion.Euler(90, 0, 0);
			}
			else if (spots == 4)
			{
				rotateValue = 4;
				toQuaternion[0] = Quaternion.Euler(0, 0, 0);
				toQuaternion[1] = Quaternion.Euler(90, 0, 0);
				toQuaternion[2] = Quaternion.Euler(180, 0, 0);
				toQuaternion[3] = Quaternion.Euler(270, 0, 0);
			}
			else if (spots == 5)
			{
				rotateValue = 4;
				toQuaternion[0] = Quaternion.Euler(0, 0, 0);
				toQuaternion[1] = Quaternion.Euler(0, 0, 90);
				toQuaternion[2] = Quaternion.Euler(0, 0, 180);
				toQuaternion[3] = Quaternion.Euler(0, 0, 270);
			}
			else if (spots == 6)
			{
				rotateValue = 1;
				toQuaternion[0] = Quaternion.Euler(0, 0, 360);
			}
			else
			{
				rotateValue = 0;
			}
		}
		else if (a == 6)
		{
			if (spots == 1)
			{
				rotateValue = 2;
				toQuaternion[0] = Quaternion.Euler(90, 0, 0);
				toQuaternion[1] = Quaternion.Euler(180, 0, 0);
			}
			else if (spots == 2)
			{
				rotateValue = 1;
				toQuaternion[0] = Quaternion.Euler(0, 0, 90);
			}
			else if (spots == 3)
			{
				rotateValue = 1;
				toQuaternion[0] = Quaternion.Euler(90, 0, 0);
			}
			else if (spots == 4)
			{
				rotateValue = 3;
				toQuaternion[0] = Quaternion.Euler(90, 0, 0);
				toQuaternion[1] = Quaternion.Euler(180, 0, 0);
				toQuaternion[2] = Quaternion.Euler(270, 0, 0);
			}
			else if (spots == 5)
			{
				rotateValue = 3;
				toQuaternion[0] = Quaternion.Euler(0, 0, 90);
				toQuaternion[1] = Quaternion.Euler(0, 0, 180);
				toQuaternion[2] = Quaternion.Euler(0, 0, 270);
			}
			else if (spots == 6)
			{
				rotateValue = 4;
				toQuaternion[0] = Quaternion.Euler(90, 0, 0);
				toQuaternion[1] = Quaternion.Euler(180, 0, 0);
				toQuaternion[2] = Quaternion.Euler(270, 0, 0);
				toQuaternion[3] = Quaternion.Euler(360, 0, 0);
			}
			else
			{
				rotateValue = 0;
			}
		}
		else
		{
			rotateValue = 0;
		}
	}
	/// <summary>
	/// Removes the block with the ExplosionBomb effect, but without counting it, scoring or
	/// blasting its neighbours.
	/// </summary>
	public virtual void AdventRobo()
	{
		effectController.ExplosionBomb(transform.position);
		Destroy(gameObject);
	}
	/// <summary>
	/// Plain removal with no effects or counting.
	/// </summary>
	public virtual void OnDelete()
	{
		Destroy(gameObject);
	}
}
