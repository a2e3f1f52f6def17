/*
 * Animates a missile object through one of two flights. RiseNinjinMissile sends it along z from an
 * offset start, with rising smoke, and removes it after about a second. SetEnergyPos sends it on a
 * curved path to one slot in a row. On arrival it uses up one energy, refreshes the Energy object,
 * sets off an explosion, tells PlayModeController the fire has ended and destroys itself. Both
 * flights share one timer advanced in Update.
 */
using System;
using UnityEngine;

[Serializable]
public class NinjinMissile : MonoBehaviour
{
    public GameObject ninjinSmokeUpPrefab;
    public GameObject ninjinSmokeDownPrefab;
    private Vector3 fromPos;
    private Vector3 toPos;
    /// <summary>
    /// Counts seconds since a flight began. It starts at zero and is not reset here, so each object
    /// makes one flight.
    /// </summary>
    private float timer;
    private bool upOn;
    private bool moveOn;
    private GameObject energyObject;
    private GameObject ninjinSmokeUp;
    private GameObject ninjinSmokeDown;
    private PlayModeController playController;
    private EffectController effectController;
    private SoundEffectController soundEffectController;
    
    public NinjinMissile () {}
    
    public virtual void Awake()
    {
        playController = (PlayModeController) GameObject.Find("GameController").GetComponent(typeof(PlayModeController));
        effectController = (EffectController) GameObject.Find("EffectController").GetComponent(typeof(EffectController));
        soundEffectController = (SoundEffectController) GameObject.Find("SoundEffectController").GetComponent(typeof(SoundEffectController));
        energyObject = GameObject.Find("Energy");
        upOn = false;
        moveOn = false;
    }
    public virtual void Update()
    {
        if(upOn){
            timer += Time.deltaTime;
            // Lerp clamps its factor at 1, so the position stops at toPos as the timer passes 1.
            // The first frame moves the object straight to fromPos, 30 on x and 1 on y from where
            // it stood.
            transform.position = Vector3.Lerp(fromPos, toPos, timer);
            if(timer > 1){
                upOn = false;
                Destroy(this.gameObject);
            }
        }
        if(moveOn){
            timer += Time.deltaTime;
            transform.position = Vector3.Slerp(fromPos, toPos, timer);
            if(timer > 1){
                // Setting toPos directly makes the end point exact whatever the last frame's step
                // was, so the explosion lands on the slot.
                transform.position = toPos;
                StaticVar.energy--;
                energyObject.SendMessage("SetEnergy", SendMessageOptions.DontRequireReceiver);
                effectController.ExplosionBomb(transform.position);
                playController.EndFireNinjinMissile();
                Destroy(this.gameObject);
            }
        }
    }
    public virtual void RiseNinjinMissile()
    {
        fromPos = transform.position;
        fromPos.x += 30;
        fromPos.y += 1;
        toPos = transform.position;
        toPos.x += 30;
        toPos.y += 1;
        toPos.z = 8;
        ninjinSmokeUp = (GameObject) Instantiate(ninjinSmokeUpPrefab, transform.position, Quaternion.Euler(-90, 0, 0));
        Vector3 smokeUpPos = ninjinSmokeUp.transform.position;
        smokeUpPos.z -= 0.5f;
        ninjinSmokeUp.transform.position = smokeUpPos;
        // As a child, the smoke follows the missile and is destroyed along with it.
        ninjinSmokeUp.transform.parent = transform;
        soundEffectController.PlaySoundEffect(10);
        upOn = true;
    }
    public virtual void SetEnergyPos(int energyNo)
    {
        ninjinSmokeDown = (GameObject) Instantiate(ninjinSmokeDownPrefab, transform.position, Quaternion.Euler(-90, 0, 0));
        Vector3 smokeDownPos = ninjinSmokeDown.transform.position;
        smokeDownPos.z += 0.8f;
        ninjinSmokeDown.transform.position = smokeDownPos;
        ninjinSmokeDown.transform.parent = transform;
        
        // The index is shifted by one, so index 0 maps to case 1. Slots step 0.4 on x from 30; for
        // example, index 2 becomes case 3 at x 30.8. Any result outside 1 to 9 takes the last slot
        // at x 33.6.
        energyNo += 1;
        fromPos = transform.position;
        fromPos.x += 30;
        fromPos.y += 1;
        switch(energyNo){
            case 1:
                toPos = new Vector3(30, 1.5f, -19.2f);
                break;
            case 2:
                toPos = new Vector3(30.4f, 1.5f, -19.2f);
                break;
            case 3:
                toPos = new Vector3(30.8f, 1.5f, -19.2f);
                break;
            case 4:
                toPos = new Vector3(31.2f, 1.5f, -19.2f);
                break;
            case 5:
                toPos = new Vector3(31.6f, 1.5f, -19.2f);
                break;
            case 6:
                toPos = new Vector3(32.0f, 1.5f, -19.2f);
                break;
            case 7:
                toPos = new Vector3(32.4f, 1.5f, -19.2f);
                break;
            case 8:
                toPos = new Vector3(32.8f, 1.5f, -19.2f);
                break;
            case 9:
                toPos = new Vector3(33.2f, 1.5f, -19.2f);
                break;
            default:
                toPos = new Vector3(33.6f, 1.5f, -19.2f);
                break;
        }
        soundEffectController.PlaySoundEffect(11);
        // moveOn starts the curved flight in Update; the timer it uses is the same field the
        // rising flight uses.
        moveOn = true;
    }
    
    public virtual void Main()
    {
    }
}
