/*
 * Drives a ten-slot energy meter built from the children Energy01 to Energy10, reading the counts
 * held in StaticVar. Update pulses the empty slots, or all of them in infinite mode. InitEnergy
 * and SetEnergy switch each slot's renderer on once StaticVar.energy reaches its index, and
 * SetEnergy also plays effects. EnergyCharge starts a fixed-step refill that raises
 * StaticVar.energy by one every 0.1 s up to 10, calling SetEnergy each time. The pulse and the
 * refill share the timer field, and Awake must find all ten children and an object named
 * EffectController.
 */
using UnityEngine;

public class Energy : MonoBehaviour {
	/// <summary>
	/// Slot n (1 to 10) is lit when the energy count is at least n; Awake is the only place the
	/// slots are looked up by name.
	/// </summary>
	GameObject energy1;
	GameObject energy2;
	GameObject energy3;
	GameObject energy4;
	GameObject energy5;
	GameObject energy6;
	GameObject energy7;
	GameObject energy8;
	GameObject energy9;
	GameObject energy10;

	/// <summary>
	/// Shared clock: Update advances and resets it for the pulse while animeOn is set, and
	/// FixedUpdate advances and resets it for the refill, so when both run each sees the other's
	/// resets.
	/// </summary>
	float timer;

	/// <summary>
	/// Energy not reserved by StaticVar.bombEnergy, recomputed every frame; slots above this count
	/// pulse.
	/// </summary>
	int checkEnergy;

	/// <summary>
	/// Current pulse scale on x and y; scaleValueMax holds the peak reached in the rising half so
	/// the falling half starts from it.
	/// </summary>
	float scaleValue = 0;
	float scaleValueMax = 0;
	/// <summary>
	/// scaleUpOn picks the rising or falling half of the pulse, infiniteOn makes all ten slots
	/// pulse, and animeOn gates the whole pulse in Update.
	/// </summary>
	bool scaleUpOn = false;
	bool infiniteOn;
	bool animeOn;

	/// <summary>
	/// Set by EnergyCharge and cleared once StaticVar.energy reaches 10; while set, SetEnergy also
	/// plays an effect on the slot just filled.
	/// </summary>
	bool energyChargeOn;

	EffectController effectController;

	public void Awake () {
		energy1 = transform.Find("Energy01").gameObject;
		energy2 = transform.Find("Energy02").gameObject;
		energy3 = transform.Find("Energy03").gameObject;
		energy4 = transform.Find("Energy04").gameObject;
		energy5 = transform.Find("Energy05").gameObject;
		energy6 = transform.Find("Energy06").gameObject;
		energy7 = transform.Find("Energy07").gameObject;
		energy8 = transform.Find("Energy08").gameObject;
		energy9 = transform.Find("Energy09").gameObject;
		energy10 = transform.Find("Energy10").gameObject;

		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
	}

	/// <summary>
	/// The pulse runs at once in non-infinite mode; no refill runs until EnergyCharge is called.
	/// </summary>
	public void Start () {
		timer = 0;
		scaleUpOn = true;
		infiniteOn = false;
		animeOn = true;
		energyChargeOn = false;
	}

	public void Update () {
		if(animeOn) {
			timer += Time.deltaTime;
			// Each half of the pulse lasts one second of timer. Rising uses scale = 0.8 + timer/2,
			// so 0.5 s gives 1.05 and the scale nears 1.3. Falling subtracts timer/2 from that
			// peak, bringing it back to about 0.8.
			if(timer < 1) {
				if(scaleUpOn) {
					scaleValue = 0.8f + timer/2;
					scaleValueMax = scaleValue;
				}else {
					scaleValue = scaleValueMax - timer/2;
				}
			}else {
				// On the frame the timer passes 1, the scale keeps its previous value, the timer
				// restarts and the direction flips.
				timer = 0;
				if(scaleUpOn) {
					scaleUpOn = false;
				}else {
					scaleUpOn = true;
				}
			}

			// Only x and y pulse; z stays at 0.8.
			if(infiniteOn) {
				energy1.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				energy2.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				energy3.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				energy4.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				energy5.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				energy6.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				energy7.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				energy8.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				energy9.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				energy10.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
			}else {
				// Example: energy 7 with bombEnergy 3 gives 4, so slots 1 to 4 rest at 0.8 and
				// slots 5 to 10 pulse. A value of 0 or less makes all ten pulse.
				checkEnergy = StaticVar.energy - StaticVar.bombEnergy;
				if(checkEnergy < 1) {
					energy1.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				}else {
					energy1.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				}
				if(checkEnergy < 2) {
					energy2.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				}else {
					energy2.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				}
				if(checkEnergy < 3) {
					energy3.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				}else {
					energy3.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				}
				if(checkEnergy < 4) {
					energy4.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				}else {
					energy4.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				}
				if(checkEnergy < 5) {
					energy5.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				}else {
					energy5.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				}
				if(checkEnergy < 6) {
					energy6.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				}else {
					energy6.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				}
				if(checkEnergy < 7) {
					energy7.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				}else {
					energy7.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				}
				if(checkEnergy < 8) {
					energy8.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				}else {
					energy8.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				}
				if(checkEnergy < 9) {
					energy9.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				}else {
					energy9.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				}
				if(checkEnergy < 10) {
					energy10.transform.localScale = new Vector3(scaleValue, scaleValue, 0.8f);
				}else {
					energy10.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				}
			}
		}
	}

	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the refill pace follows
	/// physics steps rather than rendered frames.
	/// </summary>
	public void FixedUpdate () {
		if(energyChargeOn) {
			timer += Time.deltaTime;
			if(timer >= 0.1f) {
				// The increment comes before the cap test, so every step adds exactly one and the
				// refill stops on the step that reaches 10 or more. The timer is not reset at that
				// point.
				StaticVar.energy++;
				SetEnergy();
				if(StaticVar.energy >= 10) {
					energyChargeOn = false;
				}else {
					timer = 0;
				}
			}
		}
	}

	/// <summary>
	/// Restarts the shared timer so the first refill step comes 0.1 s later; this also restarts the
	/// current pulse half.
	/// </summary>
	public void EnergyCharge () {
		timer = 0;
		energyChargeOn = true;
	}

	/// <summary>
	/// Sets each slot's visibility directly from StaticVar.energy without effects. Unlike the pulse
	/// in Update, it ignores bombEnergy.
	/// </summary>
	public void InitEnergy () {
		if(StaticVar.energy < 1) {
			// A slot is switched off only when it is currently on, the same test SetEnergy uses to
			// decide whether an effect plays; the blocks below repeat this for slots 2 to 10.
			if((energy1.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy1.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
			}
		}else {
			(energy1.GetComponent(typeof(Renderer)) as Renderer).enabled = true;
		}
		if(StaticVar.energy < 2) {
			if((energy2.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy2.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
			}
		}else {
			(energy2.GetComponent(typeof(Renderer)) as Renderer).enabled = true;
		}
		if(StaticVar.energy < 3) {
			if((energy3.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy3.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
			}
		}else {
			(energy3.GetComponent(typeof(Renderer)) as Renderer).enabled = true;
		}
		if(StaticVar.energy < 4) {
			if((energy4.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy4.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
			}
		}else {
			(energy4.GetComponent(typeof(Renderer)) as Renderer).enabled = true;
		}
		if(StaticVar.energy < 5) {
			if((energy5.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy5.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
			}
		}else {
			(energy5.GetComponent(typeof(Renderer)) as Renderer).enabled = true;
		}
		if(StaticVar.energy < 6) {
			if((energy6.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy6.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
			}
		}else {
			(energy6.GetComponent(typeof(Renderer)) as Renderer).enabled = true;
		}
		if(StaticVar.energy < 7) {
			if((energy7.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy7.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
			}
		}else {
			(energy7.GetComponent(typeof(Renderer)) as Renderer).enabled = true;
		}
		if(StaticVar.energy < 8) {
			if((energy8.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy8.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
			}
		}else {
			(energy8.GetComponent(typeof(Renderer)) as Renderer).enabled = true;
		}
		if(StaticVar.energy < 9) {
			if((energy9.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy9.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
			}
		}else {
			(energy9.GetComponent(typeof(Renderer)) as Renderer).enabled = true;
		}
		if(StaticVar.energy < 10) {
			if((energy10.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy10.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
			}
		}else {
			(energy10.GetComponent(typeof(Renderer)) as Renderer).enabled = true;
		}
	}

	/// <summary>
	/// Works like InitEnergy but adds effects: a slot that goes from lit to unlit plays
	/// EnergyEffect at its position, so a drop from 6 to 3 plays three effects, at slots 4, 5 and
	/// 6.
	/// </summary>
	public void SetEnergy () {
		if(StaticVar.energy < 1) {
			if((energy1.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy1.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
				effectController.EnergyEffect(energy1.transform.position);
			}
		}else {
			(energy1.GetComponent(typeof(Renderer)) as Renderer).enabled = true;

			// Together with the enclosing else branch, this holds only when energy equals the slot
			// number. During a refill, exactly the slot just filled plays an effect; rising to 5
			// marks slot 5.
			if(energyChargeOn && StaticVar.energy <= 1) {
				effectController.EnergyEffect(energy1.transform.position);
			}
		}
		if(StaticVar.energy < 2) {
			if((energy2.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy2.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
				effectController.EnergyEffect(energy2.transform.position);
			}
		}else {
			(energy2.GetComponent(typeof(Renderer)) as Renderer).enabled = true;

			if(energyChargeOn && StaticVar.energy <= 2) {
				effectController.EnergyEffect(energy2.transform.position);
			}
		}
		if(StaticVar.energy < 3) {
			if((energy3.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy3.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
				effectController.EnergyEffect(energy3.transform.position);
			}
		}else {
			(energy3.GetComponent(typeof(Renderer)) as Renderer).enabled = true;

			if(energyChargeOn && StaticVar.energy <= 3) {
				effectController.EnergyEffect(energy3.transform.position);
			}
		}
		if(StaticVar.energy < 4) {
			if((energy4.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy4.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
				effectController.EnergyEffect(energy4.transform.position);
			}
		}else {
			(energy4.GetComponent(typeof(Renderer)) as Renderer).enabled = true;

			if(energyChargeOn && StaticVar.energy <= 4) {
				effectController.EnergyEffect(energy4.transform.position);
			}
		}
		if(StaticVar.energy < 5) {
			if((energy5.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy5.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
				effectController.EnergyEffect(energy5.transform.position);
			}
		}else {
			(energy5.GetComponent(typeof(Renderer)) as Renderer).enabled = true;

			if(energyChargeOn && StaticVar.energy <= 5) {
				effectController.EnergyEffect(energy5.transform.position);
			}
		}
		if(StaticVar.energy < 6) {
			if((energy6.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy6.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
				effectController.EnergyEffect(energy6.transform.position);
			}
		}else {
			(energy6.GetComponent(typeof(Renderer)) as Renderer).enabled = true;

			if(energyChargeOn && StaticVar.energy <= 6) {
				effectController.EnergyEffect(energy6.transform.position);
			}
		}
		if(StaticVar.energy < 7) {
			if((energy7.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy7.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
				effectController.EnergyEffect(energy7.transform.position);
			}
		}else {
			(energy7.GetComponent(typeof(Renderer)) as Renderer).enabled = true;

			if(energyChargeOn && StaticVar.energy <= 7) {
				effectController.EnergyEffect(energy7.transform.position);
			}
		}
		if(StaticVar.energy < 8) {
			if((energy8.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy8.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
				effectController.EnergyEffect(energy8.transform.position);
			}
		}else {
			(energy8.GetComponent(typeof(Renderer)) as Renderer).enabled = true;

			if(energyChargeOn && StaticVar.energy <= 8) {
				effectController.EnergyEffect(energy8.transform.position);
			}
		}
		if(StaticVar.energy < 9) {
			if((energy9.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy9.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
				effectController.EnergyEffect(energy9.transform.position);
			}
		}else {
			(energy9.GetComponent(typeof(Renderer)) as Renderer).enabled = true;

			if(energyChargeOn && StaticVar.energy <= 9) {
				effectController.EnergyEffect(energy9.transform.position);
			}
		}
		if(StaticVar.energy < 10) {
			if((energy10.GetComponent(typeof(Renderer)) as Renderer).enabled) {
				(energy10.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
				effectController.EnergyEffect(energy10.transform.position);
			}
		}else {
			(energy10.GetComponent(typeof(Renderer)) as Renderer).enabled = true;

			if(energyChargeOn && StaticVar.energy <= 10) {
				effectController.EnergyEffect(energy10.transform.position);
			}
		}
	}

	/// <summary>
	/// StaticVar.useItemInfiniteEnergy is read only here, so a later change to that flag takes
	/// effect only after another call.
	/// </summary>
	public void StartEnergyAnimation () {
		timer = 0;
		scaleUpOn = true;
		if(StaticVar.useItemInfiniteEnergy) {
			infiniteOn = true;
		}else {
			infiniteOn = false;
		}
		animeOn = true;
	}

	/// <summary>
	/// Stops the pulse and puts every slot back to its resting 0.8 scale so none is left frozen
	/// mid-pulse.
	/// </summary>
	public void StopEnergyAnimation () {
		animeOn = false;

		energy1.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		energy2.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		energy3.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		energy4.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		energy5.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		energy6.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		energy7.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		energy8.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		energy9.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		energy10.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
	}

	/// <summary>
	/// Hides all slots without effects; a later InitEnergy or SetEnergy turns the lit ones back on.
	/// </summary>
	public void HideEnergy () {
		(energy1.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
		(energy2.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
		(energy3.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
		(energy4.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
		(energy5.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
		(energy6.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
		(energy7.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
		(energy8.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
		(energy9.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
		(energy10.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
	}
}
