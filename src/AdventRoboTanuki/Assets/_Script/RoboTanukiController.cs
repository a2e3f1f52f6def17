/*
 * Runs a staged boss sequence: a first robot appears shortly after this object wakes, and each
 * DestroyRobo report advances phaseNo and arms one delayed action. Awake sets a one-shot flag, and
 * DestroyRobo sets the next flag and zeroes the shared timer. Update counts that timer up only
 * while a flag is set, fires the action once the timer passes the delay, and clears the flag.
 * Phases 1 to 4 each spawn a different robot. The report in phase 5 slows time, waits, restores
 * it, passes the last robot's position to the play controller, and removes both the robot and this
 * controller.
 */
using UnityEngine;

public class RoboTanukiController : MonoBehaviour
{
	public GameObject robo1TanukiPrefab;
	public GameObject robo2TanukiPrefab;
	public GameObject robo9TanukiPrefab;
	public GameObject roboTanukiStrongPrefab;
	public GameObject roboTanukiPrefab;
	
	int phaseNo;
	float timer;
	/// <summary>
	/// One-shot flags; each one that DestroyRobo sets also resets the single shared timer, so they
	/// run one after another rather than side by side.
	/// </summary>
	bool startOn, robo2On, robo9On, strongOn, tanukiOn, slowOn;
	
	Vector3 roboPos;
	GameObject roboTanuki;
	
	PlayModeController playController;
	EffectController effectController;
	MessageController messageController;

    void Awake ()
	{
		playController = (PlayModeController)GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
		effectController = (EffectController)GameObject.Find("EffectController").GetComponent(typeof(EffectController));
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));

		effectController.TanukiDoron(new Vector3(6, 1, -3));
		effectController.TanukiDoron(new Vector3(7.5f, 1, -4.5f));
		effectController.TanukiDoron(new Vector3(6, 1, -6));
		effectController.TanukiDoron(new Vector3(4.5f, 1, -4.5f));
		
		phaseNo = 1;
		timer = 0;
		startOn = true; robo2On = false; robo9On = false; strongOn = false; tanukiOn = false; slowOn = false;
	}
    
	void Update ()
	{
		// startOn counts from the zero set in Awake, so the first robot appears after 0.3 seconds
		// of scaled time, and then the play controller is told the sequence is ready.
		if(startOn==true) {
			timer += Time.deltaTime;
			if(timer > 0.3f) {
				startOn = false;
				effectController.TanukiDoron(new Vector3(6, 1, -4.5f));
				Instantiate(robo1TanukiPrefab, new Vector3(6, 1, -4.5f), Quaternion.Euler(270,180,0));
				playController.AdventRoboReadyOK();
			}
		}
	
		if(robo2On==true) {
			timer += Time.deltaTime;
			if(timer > 0.3f) {
				robo2On = false;
				Instantiate(robo2TanukiPrefab, roboPos, Quaternion.Euler(270,180,0));
			}
		}
		if(robo9On==true) {
			timer += Time.deltaTime;
			if(timer > 0.3f) {
				robo9On = false;
				Instantiate(robo9TanukiPrefab, roboPos, Quaternion.Euler(270,180,0));
			}
		}
		
		if(strongOn==true) {
			timer += Time.deltaTime;
			// This stage waits 0.5 seconds instead of 0.3 and rings its spawn point with fifteen
			// TanukiDoron effects, the same set that DestroyRobo plays when this robot falls.
			if(timer > 0.5f) {
				strongOn = false;
				effectController.TanukiDoron(new Vector3(6, 2.5f, -6));
				effectController.TanukiDoron(new Vector3(6, 2.5f, -4.5f));
				effectController.TanukiDoron(new Vector3(6, 2.5f, -7.5f));
				effectController.TanukiDoron(new Vector3(7.5f, 2.5f, -6));
				effectController.TanukiDoron(new Vector3(4.5f, 2.5f, -6));
				effectController.TanukiDoron(new Vector3(4.5f, 2.5f, -4.5f));
				effectController.TanukiDoron(new Vector3(4.5f, 2.5f, -7.5f));
				effectController.TanukiDoron(new Vector3(7.5f, 2.5f, -4.5f));
				effectController.TanukiDoron(new Vector3(7.5f, 2.5f, -7.5f));
				effectController.TanukiDoron(new Vector3(3, 2.5f, -5));
				effectController.TanukiDoron(new Vector3(3, 2.5f, -7));
				effectController.TanukiDoron(new Vector3(5, 2.5f, -3));
				effectController.TanukiDoron(new Vector3(7, 2.5f, -3));
				effectController.TanukiDoron(new Vector3(9, 2.5f, -5));
				effectController.TanukiDoron(new Vector3(9, 2.5f, -7));
				Instantiate(roboTanukiStrongPrefab, new Vector3(6, 2.5f, -6), Quaternion.Euler(270,180,0));
			}
		}
		
		if(tanukiOn==true) {
			timer += Time.deltaTime;
			if(timer > 0.3f) {
				tanukiOn = false;
				effectController.TanukiDoron(new Vector3(6, 1, -6));
				roboTanuki = (GameObject)Instantiate(roboTanukiPrefab, new Vector3(6, 1, -6), Quaternion.Euler(270,180,0));
				// roboInfo[21] is written to PlayerPrefs under "RoboInfo21" only the first time,
				// when it changes from 0 to 1.
				if(StaticVar.roboInfo[21]==0) {
					StaticVar.roboInfo[21] = 1;
					PlayerPrefs.SetInt("RoboInfo21", StaticVar.roboInfo[21]);
					PlayerPrefs.Save();
				}
			}
		}
		
		if(slowOn==true) {
			timer += Time.deltaTime;
			// Time.deltaTime is scaled, so with timeScale at 0.3 this one-second wait lasts about
			// 1 / 0.3 ≈ 3.3 real seconds; destroying this object ends Update, so slowOn is never
			// cleared.
			if(timer > 1) {
				Time.timeScale=1;
				playController.ClearAdventRobo(roboTanuki.transform.position);
				Destroy(roboTanuki);
				effectController.ExplosionRobo(roboPos);
				Destroy(gameObject);
			}
		}
		
	}
	
	void DestroyRobo(Vector3 setPos)
	{
		// roboPos is stored because Update uses it for the delayed spawns and the final explosion
		// after this call returns.
		roboPos = setPos;
		
		switch(phaseNo) {
			case 1:
				effectController.TanukiDoron(roboPos);
				phaseNo = 2;
				timer = 0;
				robo2On = true;
				break;
			case 2:
				effectController.TanukiDoron(roboPos);
				phaseNo = 3;
				timer = 0;
				robo9On = true;
				break;
			case 3:
				effectController.TanukiDoron(roboPos);
				phaseNo = 4;
				timer = 0;
				strongOn = true;
				break;
			case 4:
				effectController.TanukiDoron(new Vector3(6, 2.5f, -6));
				effectController.TanukiDoron(new Vector3(6, 2.5f, -4.5f));
				effectController.TanukiDoron(new Vector3(6, 2.5f, -7.5f));
				effectController.TanukiDoron(new Vector3(7.5f, 2.5f, -6));
				effectController.TanukiDoron(new Vector3(4.5f, 2.5f, -6));
				effectController.TanukiDoron(new Vector3(4.5f, 2.5f, -4.5f));
				effectController.TanukiDoron(new Vector3(4.5f, 2.5f, -7.5f));
				effectController.TanukiDoron(new Vector3(7.5f, 2.5f, -4.5f));
				effectController.TanukiDoron(new Vector3(7.5f, 2.5f, -7.5f));
				effectController.TanukiDoron(new Vector3(3, 2.5f, -5));
				effectController.TanukiDoron(new Vector3(3, 2.5f, -7));
				effectController.TanukiDoron(new Vector3(5, 2.5f, -3));
				effectController.TanukiDoron(new Vector3(7, 2.5f, -3));
				effectController.TanukiDoron(new Vector3(9, 2.5f, -5));
				effectController.TanukiDoron(new Vector3(9, 2.5f, -7));
				phaseNo = 5;
				timer = 0;
				tanukiOn = true;
				break;
			// Reached in phase 5, by the report from the last robot: this marks playStatus, then
			// switches to slow motion until the slowOn branch in Update ends the sequence.
			default:
				StaticVar.playStatus = "AdventRobo";
				effectController.ExplosionExtraBomb(roboPos);
				Time.timeScale=0.3f;
				timer = 0;
				slowOn = true;
				break;
		}
	}

}
