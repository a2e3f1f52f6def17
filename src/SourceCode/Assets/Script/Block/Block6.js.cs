/*
 * Runs a block that shrinks away when destroyed and comes back after five seconds. Direct hits
 * score and set off a chain blast that reaches colliders within 0.75 units. Blocks reached by the
 * blast go down half a second later in FixedUpdate and blast onward, without scoring. The
 * blockDestroyOn flag is shared by every path and keeps a block from being handled twice while it
 * is down.
 */
using System;
using Boo.Lang;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Block6 : MonoBehaviour {

	public int scorePoint;
	public int scoreColor;
	public GameObject iceBlockPrefab;

	private GameObject block6Zangai;
	private GameObject iceBlock;
	private Vector3 iceBlockPos;
	private int posX;
	private int posY;
	private int posNo;
	private EffectController effectController;
	private bool blockDestroyOn;
	private Collider[] blastCollider;
	private int i;
	private bool blastOn;
	private float blastTimer;
	private float timer;

	public Block6 () {
	}

	public virtual void Awake () {
		effectController = ((EffectController)(GameObject.Find("EffectController").GetComponent(typeof(EffectController))));
		blockDestroyOn = false;
		blastOn = false;
		((Collider)(GetComponent(typeof(Collider)))).enabled = true;
		iceBlockPos = this.transform.position;
		iceBlockPos.y = (iceBlockPos.y + 0.75f);
		// The ice block sits 0.75 above this block and is parented to it, so it shrinks and comes
		// back with the block.
		iceBlock = ((GameObject)(Instantiate(iceBlockPrefab, iceBlockPos, Quaternion.Euler(90, 0, 0))));
		iceBlock.transform.parent = this.transform;
	}

	public virtual void Update () {
		if (blockDestroyOn) {
			// Each axis shrinks by 0.01 per frame, so a scale of 1 takes about 100 frames. Once x
			// reaches zero, the scale is clamped to zero.
			if (this.transform.localScale.x > 0) {
				var scaleX = this.transform.localScale;
				scaleX.x = (this.transform.localScale.x - 0.01f);
				this.transform.localScale = scaleX;
				var scaleY = this.transform.localScale;
				scaleY.y = (this.transform.localScale.y - 0.01f);
				this.transform.localScale = scaleY;
				var scaleZ = this.transform.localScale;
				scaleZ.z = (this.transform.localScale.z - 0.01f);
				this.transform.localScale = scaleZ;
			}
			else {
				this.transform.localScale = new Vector3(0, 0, 0);
			}
			timer += Time.deltaTime;
			// Five seconds after going down, the full scale and the collider are restored. The
			// trigger paths reset timer, so this countdown starts when the block goes down.
			if (timer > 5.0f) {
				timer = 0;
				blockDestroyOn = false;
				this.transform.localScale = new Vector3(1, 1, 1);
				((Collider)(GetComponent(typeof(Collider)))).enabled = true;
			}
		}
	}

	public virtual void FixedUpdate () {
		if (blastOn) {
			blastTimer += Time.deltaTime;
			// The block blasts onward without scoring or adding to the counts.
			if (blastTimer >= 0.5f) {
				blastOn = false;
				blockDestroyOn = true;
				((Collider)(GetComponent(typeof(Collider)))).enabled = false;
				timer = 0;
				BlastRay();
			}
		}
	}

	public virtual void DestroyDamage () {
		if (!blockDestroyOn) {
			blockDestroyOn = true;
			BlockDestroyCount();
			DestroyBlock();
		}
	}

	public virtual void BlockDestroyCount () {
		StaticVar.achievBlockDestroyCount++;
		if (!StaticVar.expertOn) {
			StaticVar.adventRoboCount[0] = StaticVar.adventRoboCount[0] - 1;
		}
	}

	public virtual IEnumerator BlastDamage () {
		if (!blockDestroyOn) {
			blockDestroyOn = true;
			BlockDestroyCount();
			// blockDestroyOn is already set, so any hits during this 0.2-second wait are ignored.
			yield return new WaitForSeconds(0.2f);
			DestroyBlock();
		}
	}

	public virtual void DestroyBlock () {
		if (!StaticVar.useItemRapidFireBomb && !StaticVar.useItemPinPointBomb) {
			StaticVar.chainCount++;
		}
		effectController.ScoreEffect(scorePoint, scoreColor, this.transform.position, 2);
		((Collider)(GetComponent(typeof(Collider)))).enabled = false;
		timer = 0;
		BlastRay();
	}

	public virtual void ExtraBombDamage () {
		// Puts the block into its down state without scoring, counting or blasting.
		if (!blockDestroyOn) {
			blockDestroyOn = true;
			((Collider)(GetComponent(typeof(Collider)))).enabled = false;
			timer = 0;
		}
	}

	public virtual void BlastRay () {
		blastCollider = Physics.OverlapSphere (this.transform.position, 0.75f);
		for(i = 0;((i < blastCollider.Length));i++) {
			// Colliders with no Block6BlastDamage handler are skipped.
			blastCollider[i].SendMessage("Block6BlastDamage", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Block6BlastDamage () {
		// Blocks that are already down ignore the blast, so a chain cannot come back to them.
		if (!blockDestroyOn) {
			Block6BlastDamageProc();
		}
	}

	public virtual void Block6BlastDamageProc () {
		// A second blast before the delay ends restarts the 0.5-second wait.
		blastTimer = 0;
		blastOn = true;
	}

	public virtual void AdventRobo () {
		// Unlike the timed return, this removes the block for good.
		effectController.ExplosionBomb(this.transform.position);
		GameObject.Destroy(this.gameObject);
	}

	public virtual void OnDelete () {
		GameObject.Destroy(this.gameObject);
	}
}
