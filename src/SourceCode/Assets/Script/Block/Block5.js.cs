/*
 * A block that cycles its sprite tint through red, yellow and blue while the game is in play mode,
 * and that spawns a result chosen by the current tint when it is destroyed. Awake builds two child
 * sprites above the block and caches the effect controller. Update advances a timer and records
 * the tint in colorTurn, and DestroyBlock reads that value later. The damage entry points update
 * shared counters in StaticVar before the block is removed. A red tint produces a block or a robo,
 * a yellow tint usually produces a score effect and sometimes a roboi, and a blue tint throws
 * eight pooled bombs outward.
 */
using System;
using Boo.Lang;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Block5 : MonoBehaviour {

	public GameObject block5SpritePrefab;
	public GameObject hatenaSpritePrefab;
	public GameObject expBombPrefab;
	public GameObject blockPrefab;
	public GameObject roboPrefab;
	public GameObject roboiPrefab;
	public GameObject roboigoldPrefab;
	/// <summary>
	/// Passed unchanged to EffectController.ScoreEffect whenever a yellow-tint destroy shows a
	/// score instead of spawning a roboi.
	/// </summary>
	public int scorePoint;
	public int scoreColor;

	private GameObject block5Sprite;
	private GameObject hatenaSprite;
	private float expBombX;
	private float expBombY;
	private float expBombZ;
	/// <summary>
	/// Distance from the block centre, on x and z, at which DiffuseBomb places its bombs. Awake
	/// sets it to 0.6.
	/// </summary>
	private float expBombMoveValue;
	private float explosionX;
	private float explosionY;
	private float explosionZ;
	private Vector3 expBombPos;
	private Vector3 explosionPos;
	private float timer;
	private Transform expBombTransform;
	/// <summary>
	/// Set to 1 for red, 2 for yellow and 3 for blue. It stays 0 until Update has run once in play
	/// mode, and a destroy while it is 0 spawns nothing.
	/// </summary>
	private int colorTurn;
	private int randomValue;
	/// <summary>
	/// Set by DestroyDamage and BlastDamage so that counters and spawning happen once, even when
	/// several hits arrive.
	/// </summary>
	private bool blockDestroyOn;
	private int goldProbability;
	private Vector3 blockPos;
	private SpriteRenderer blockSpriteRenderer;
	private EffectController effectController;
	private int roboiCount;

	public Block5 () {
	}

	public virtual void Awake () {
		// Looks up the controller by object name. If no object named EffectController exists,
		// GetComponent is called on null and Awake throws.
		effectController = ((EffectController)(GameObject.Find("EffectController").GetComponent(typeof(EffectController))));
		blockPos = this.transform.position;
		// The tint sprite sits 0.75 above the block and is rotated 90 degrees on x so that it lies
		// flat and faces up.
		blockPos.y = (blockPos.y + 0.75f);
		block5Sprite = ((GameObject)(Instantiate(block5SpritePrefab, blockPos, Quaternion.Euler(90, 0, 0))));
		block5Sprite.transform.parent = this.transform;
		blockSpriteRenderer = ((SpriteRenderer)(block5Sprite.GetComponent(typeof(SpriteRenderer))));
		// The hatena sprite goes a further 0.05 higher so that it draws above the tint sprite.
		blockPos.y = (blockPos.y + 0.05f);
		hatenaSprite = ((GameObject)(Instantiate(hatenaSpritePrefab, blockPos, Quaternion.Euler(90, 0, 0))));
		hatenaSprite.transform.parent = this.transform;
		// Bombs thrown by DiffuseBomb spawn at this height, which is the block's own y.
		expBombY = this.transform.position.y;
		expBombMoveValue = 0.6f;
		blockDestroyOn = false;
		// Each Block5 that wakes clears this shared flag, so another roboi may appear again.
		StaticVar.roboiArrivalOn = false;
	}

	public virtual void Update () {
		if (StaticVar.modeType == "Play") {
			// The timer only advances in "Play" mode, so the tint freezes in every other mode.
			timer += Time.deltaTime;
			// Each tint lasts 0.4 s. For example, timer 0.5 gives yellow with colorTurn 2. When
			// the timer reaches 1.2 or more, it resets to 0 and the blue tint and colorTurn 3 stay
			// for that frame.
			if (timer >= 0.0f && timer < 0.4f) {
				blockSpriteRenderer.color = new Color32(236, 47, 47, 180);
				colorTurn = 1;
			}
			else {
				if (timer >= 0.4f && timer < 0.8f) {
					blockSpriteRenderer.color = new Color32(240, 232, 120, 180);
					colorTurn = 2;
				}
				else {
					if (timer >= 0.8f && timer < 1.2f) {
						blockSpriteRenderer.color = new Color32(82, 141, 255, 180);
						colorTurn = 3;
					}
					else {
						timer = 0;
					}
				}
			}
		}
	}

	public virtual void DestroyDamage () {
		if (!blockDestroyOn) {
			blockDestroyOn = true;
			BlockDestroyCount();
			StaticVar.achievHatenaCount++;
			DestroyBlock();
		}
	}

	public virtual void BlockDestroyCount () {
		StaticVar.achievBlockDestroyCount++;
		if (!StaticVar.expertOn) {
			// The adventRoboCount[0] counter only drops outside expert mode.
			StaticVar.adventRoboCount[0] = StaticVar.adventRoboCount[0] - 1;
		}
	}

	/// <summary>
	/// The flag is set before the 0.2 s wait, so a second hit during the delay is ignored. The
	/// explosion effect comes before DestroyBlock reads colorTurn.
	/// </summary>
	public virtual IEnumerator BlastDamage () {
		if (!blockDestroyOn) {
			blockDestroyOn = true;
			BlockDestroyCount();
			StaticVar.achievHatenaCount++;
			yield return new WaitForSeconds(0.2f);
			effectController.ExplosionBomb(this.transform.position);
			DestroyBlock();
		}
	}

	/// <summary>
	/// This entry point counts the block and removes it after 0.2 s without calling DestroyBlock.
	/// As a result, no chain increment, spawn or score effect happens.
	/// </summary>
	public virtual IEnumerator ExtraBombDamage () {
		if (!blockDestroyOn) {
			BlockDestroyCount();
			StaticVar.achievHatenaCount++;
			yield return new WaitForSeconds(0.2f);
			GameObject.Destroy(this.gameObject);
		}
	}

	public virtual void DestroyBlock () {
		// Only used in the comparison with StaticVar.expertOn below.
		bool i = true;
		if (!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb) {
			// The chain count grows only when neither the rapid-fire bomb item nor the pin-point
			// bomb item is in use.
			StaticVar.chainCount++;
		}
		switch (colorTurn) {
			case 1:
				// The integer Range excludes its upper bound, so this gives 0 or 1, an even chance
				// between a block and a robo.
				randomValue = UnityEngine.Random.Range(0, 2);
				if (randomValue == 0) {
					Instantiate(blockPrefab, this.transform.position, Quaternion.Euler(0, 0, 180));
				}
				else {
					Instantiate(roboPrefab, this.transform.position, Quaternion.Euler(270, 180, 0));
					// The first robo spawn sets roboInfo[5] and saves it to PlayerPrefs so that it
					// persists.
					if (StaticVar.roboInfo[5] == 0) {
						StaticVar.roboInfo[5] = 1;
						PlayerPrefs.SetInt("RoboInfo5", StaticVar.roboInfo[5]);
						PlayerPrefs.Save();
					}
				}
				break;
			case 2:
				// This gives 0 to 8, so value 1 has a 1 in 9 chance once playCount is at least 3.
				// Before that, Range(0, 3) gives a 1 in 3 chance.
				if (StaticVar.playCount >= 3) {
					randomValue = UnityEngine.Random.Range(0, 9);
				}
				else {
					randomValue = UnityEngine.Random.Range(0, 3);
				}
				if (randomValue == 1) {
					// A score effect is shown instead when a roboi has already arrived or expert
					// mode is on.
					if (StaticVar.roboiArrivalOn || StaticVar.expertOn == i) {
						effectController.ScoreEffect(scorePoint, scoreColor, this.transform.position, 2);
					}
					else if (StaticCoin.TotalCoin() > 0) {
						// Range(0, 100) gives 0 to 99, and the test is <= 1, so 0 and 1 both spawn
						// the gold roboi, a 2 in 100 chance.
						randomValue = UnityEngine.Random.Range(0, 100);
						goldProbability = 1;
						if (randomValue <= goldProbability) {
							Instantiate(roboigoldPrefab, this.transform.position, Quaternion.Euler(270, 180, 0));
							StaticVar.roboiArrivalOn = true;
							// The first gold roboi sets help tip slot 4 and raises helpTipsOn. The
							// plain roboi uses slot 3 below.
							if (StaticVar.helpTipsDataTbl[4] == 0) {
								StaticVar.helpTipsDataTbl[4] = 1;
								StaticVar.helpTipsOn = true;
							}
						}
						else {
							Instantiate(roboiPrefab, this.transform.position, Quaternion.Euler(270, 180, 0));
							StaticVar.roboiArrivalOn = true;
							if (StaticVar.helpTipsDataTbl[3] == 0) {
								StaticVar.helpTipsDataTbl[3] = 1;
								StaticVar.helpTipsOn = true;
							}
						}
						// Set after either roboi spawn and saved like roboInfo[5].
						if (StaticVar.roboInfo[6] == 0) {
							StaticVar.roboInfo[6] = 1;
							PlayerPrefs.SetInt("RoboInfo6", StaticVar.roboInfo[6]);
							PlayerPrefs.Save();
						}
					}
					else {
						effectController.ScoreEffect(scorePoint, scoreColor, this.transform.position, 2);
					}
				}
				else {
					effectController.ScoreEffect(scorePoint, scoreColor, this.transform.position, 2);
				}
				break;
			case 3:
				DiffuseBomb();
				break;
			default:
				break;
		}
		// Runs after every branch, including the default, so the block is always removed here.
		GameObject.Destroy(this.gameObject);
	}

	/// <summary>
	/// Spawns eight bombs from the "Bomb" pool in a ring around the block, at N, NE, E, SE, S, SW,
	/// W and NW, each offset by expBombMoveValue on x and z. Each bomb gets a force of 250 per axis
	/// pointing away from the centre, plus torque of 100. For example, a block at (2, y, 3) puts
	/// its first bomb at (2, y, 3.6) and pushes it toward +z.
	/// </summary>
	public virtual void DiffuseBomb () {
		expBombX = this.transform.position.x;
		expBombZ = (this.transform.position.z + expBombMoveValue);
		expBombPos = new Vector3(expBombX, expBombY, expBombZ);
		// This requires a pool registered under the name "Bomb" in PoolManager.
		expBombTransform = (PathologicalGames.PoolManager.Pools["Bomb"].Spawn(expBombPrefab, expBombPos, this.transform.rotation));
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddTorque(Vector3.right * 100);
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddForce(new Vector3(0, 0, 250));
		expBombX = (this.transform.position.x + expBombMoveValue);
		expBombZ = (this.transform.position.z + expBombMoveValue);
		expBombPos = new Vector3(expBombX, expBombY, expBombZ);
		expBombTransform = (PathologicalGames.PoolManager.Pools["Bomb"].Spawn(expBombPrefab, expBombPos, this.transform.rotation));
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddTorque(Vector3.right * 100);
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddTorque(Vector3.back * 100);
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddForce(new Vector3(250, 0, 250));
		expBombX = (this.transform.position.x + expBombMoveValue);
		expBombZ = this.transform.position.z;
		expBombPos = new Vector3(expBombX, expBombY, expBombZ);
		expBombTransform = (PathologicalGames.PoolManager.Pools["Bomb"].Spawn(expBombPrefab, expBombPos, this.transform.rotation));
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddTorque(Vector3.back * 100);
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddForce(new Vector3(250, 0, 0));
		expBombX = (this.transform.position.x + expBombMoveValue);
		expBombZ = (this.transform.position.z - expBombMoveValue);
		expBombPos = new Vector3(expBombX, expBombY, expBombZ);
		expBombTransform = (PathologicalGames.PoolManager.Pools["Bomb"].Spawn(expBombPrefab, expBombPos, this.transform.rotation));
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddTorque(Vector3.back * 100);
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddTorque(Vector3.left * 100);
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddForce(new Vector3(250, 0, (0 - 250)));
		expBombX = this.transform.position.x;
		expBombZ = (this.transform.position.z - expBombMoveValue);
		expBombPos = new Vector3(expBombX, expBombY, expBombZ);
		expBombTransform = (PathologicalGames.PoolManager.Pools["Bomb"].Spawn(expBombPrefab, expBombPos, this.transform.rotation));
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddTorque(Vector3.left * 100);
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddForce(new Vector3(0, 0, (0 - 250)));
		expBombX = (this.transform.position.x - expBombMoveValue);
		expBombZ = (this.transform.position.z - expBombMoveValue);
		expBombPos = new Vector3(expBombX, expBombY, expBombZ);
		expBombTransform = (PathologicalGames.PoolManager.Pools["Bomb"].Spawn(expBombPrefab, expBombPos, this.transform.rotation));
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddTorque(Vector3.forward * 100);
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddTorque(Vector3.left * 100);
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddForce(new Vector3((0 - 250), 0, (0 - 250)));
		expBombX = (this.transform.position.x - expBombMoveValue);
		expBombZ = this.transform.position.z;
		expBombPos = new Vector3(expBombX, expBombY, expBombZ);
		expBombTransform = (PathologicalGames.PoolManager.Pools["Bomb"].Spawn(expBombPrefab, expBombPos, this.transform.rotation));
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddTorque(Vector3.forward * 100);
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddForce(new Vector3((0 - 250), 0, 0));
		expBombX = (this.transform.position.x - expBombMoveValue);
		expBombZ = (this.transform.position.z + expBombMoveValue);
		expBombPos = new Vector3(expBombX, expBombY, expBombZ);
		expBombTransform = (PathologicalGames.PoolManager.Pools["Bomb"].Spawn(expBombPrefab, expBombPos, this.transform.rotation));
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddTorque(Vector3.forward * 100);
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddTorque(Vector3.right * 100);
		((Rigidbody)(expBombTransform.gameObject.GetComponent(typeof(Rigidbody)))).AddForce(new Vector3((0 - 250), 0, 250));
	}

	/// <summary>
	/// Plays the explosion effect and removes the block without touching any counter or spawning
	/// anything.
	/// </summary>
	public virtual void AdventRobo () {
		effectController.ExplosionBomb(this.transform.position);
		GameObject.Destroy(this.gameObject);
	}

	/// <summary>
	/// Removes the block silently, with no effect, counter or spawn.
	/// </summary>
	public virtual void OnDelete () {
		GameObject.Destroy(this.gameObject);
	}
}
