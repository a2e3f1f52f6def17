/*
 * Plays the game's sound effects through one AudioSource held by a singleton that survives scene
 * loads. PlaySoundEffect maps a number to a clip and plays it only when StaticVar.soundOn is 1 to
 * 3, setting the volume from that level first. Sounds registered in the dictionary, currently only
 * bombExplosion, go through PlaySE. PlaySE loads the resource on first use and caps how many
 * copies overlap, while Update counts down each copy's remaining length so the cap frees up.
 * GetCoinSoundEffect is a coroutine that plays the coin clip up to ten times.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Per-sound record: playingList holds the seconds left for each copy still playing, and maxSENum
/// caps how many may overlap.
/// </summary>
public class AudioClipInfo : ScriptableObject {
	public string resourceName;
	public string callName;
	public AudioClip clip;
	public List<float> playingList;
	public int maxSENum;

	public AudioClipInfo() {
		playingList = new List<float>();
	}
}

public class SoundEffectController : MonoBehaviour {
	[System.NonSerialized]
	static SoundEffectController instance;
	public AudioClip bombExplosionAudioClip;
	public AudioClip shootBombAudioClip;
	public AudioClip getCoinAudioClip;
	public AudioClip startMissionAlarmAudioClip;
	public AudioClip pushButtonAudioClip;
	public AudioClip runawayDarumaAudioClip;
	public AudioClip blockCrashAudioClip;
	public AudioClip ninjinMissileUpAudioClip;
	public AudioClip ninjinMissileDownAudioClip;
	public AudioClip angelBombChargeAudioClip;
	public AudioClip usagiBarrierAudioClip;
	public AudioClip missionMissAudioClip;
	public AudioClip missionHitAudioClip;
	public AudioClip openIceroboShieldAudioClip;
	public AudioClip fireRobocEnergyboltAudioClip;
	public AudioClip clearAudioClip;
	public AudioClip achiev2AudioClip;
	public AudioClip achiev3AudioClip;
	public AudioClip missionFailAudioClip;
  public AudioClip cameraShutterAudioClip;
  
	private int i;
	private Dictionary<string, AudioClipInfo> audioClips = new Dictionary<string, AudioClipInfo>();
	private AudioSource source;
	private float clipLen;
	private float newLen;

	public static SoundEffectController GetInstance() {
		return instance;
	}

	public virtual void Awake() {
		// A later duplicate destroys its own GameObject, so instance keeps the first controller.
		if(instance != null && instance != this){
			Destroy(gameObject);
		} else {
	   		instance = this;
		}
		
		DontDestroyOnLoad(gameObject);
	}

	public virtual void Start() {
		source = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
		audioClips.Add("bombExplosion",(AudioClipInfo)AudioClipInfo.CreateInstance(typeof(AudioClipInfo)));
   	// The key must already be in audioClips, because SetAudioClipInfo indexes the dictionary
   	// directly; bombExplosion allows at most 3 overlapping copies.
   	SetAudioClipInfo("bombExplosion",  "bom36", "bombExplosion", 3 );
	}

	/// <summary>
	/// Fills an existing entry; an unregistered key throws KeyNotFoundException from the dictionary
	/// indexer.
	/// </summary>
	public virtual void SetAudioClipInfo(string key, string resourceName, string callName, int maxSENum) {
		audioClips[key].resourceName = resourceName;
		audioClips[key].callName = callName;
		audioClips[key].maxSENum = maxSENum;
	}

	public virtual void SetVolume() {
		// Levels map to volume as follows: 1 is 0.35, 2 is 0.65 and 3 is full; 0 and any other
		// value mute.
		switch(StaticVar.soundOn) {
			case 0:
			default:
				source.volume = 0;
				break;
			case 1:
				source.volume = 0.35f;
				break;
			case 2:
				source.volume = 0.65f;
				break;
			case 3:
				source.volume = 1;
				break;
		}
	}

	// 再生中のSEのリストを管理
	public virtual void Update() {
		// Example: a 1.5-second clip at 60 frames per second loses about 0.0167 each frame and
		// leaves the list after about 90 frames, freeing one slot.
		foreach(AudioClipInfo zInfo in audioClips.Values) {
			// A fresh list is built instead of editing playingList while it is being enumerated.
			List<float> newList = new List<float>();
			foreach(float zLen in zInfo.playingList) {
				newLen = zLen - Time.deltaTime;
				if(! (newLen <= 0)) {
					newList.Add(newLen);
				}
			}
			zInfo.playingList = newList;
		}
	}

	public virtual void PlaySoundEffect(int soundNo) {
		// Level 0 or any unknown level skips playback entirely, so SetVolume's mute branch is
		// never reached from here.
		if(StaticVar.soundOn==1 || StaticVar.soundOn==2 || StaticVar.soundOn==3) {
			SetVolume();
			// Numbers without a case, such as 3 or 9, play nothing; only case 1 goes through
			// PlaySE and its overlap cap.
			switch(soundNo) {
				// 内爆発
				case 1:
					PlaySE("bombExplosion");
					break;
				// 破壊クリック
				case 2:
					source.PlayOneShot(shootBombAudioClip);
					break;
				// ミッション開始
				case 4:
					source.PlayOneShot(startMissionAlarmAudioClip);
					break;
				// ボタンクリック
				case 5:
					source.PlayOneShot(pushButtonAudioClip);
					break;
				// ダルマノミニゲームの「鬼が来た音」
				case 6:
					source.PlayOneShot(runawayDarumaAudioClip);
					break;
				// ブロック消滅
				case 7:
					source.PlayOneShot(blockCrashAudioClip);
					break;

				// 電撃発射
				case 8:
					source.PlayOneShot(fireRobocEnergyboltAudioClip);
					break;

				// ニンジンミサイル上昇
				case 10:
					source.PlayOneShot(ninjinMissileUpAudioClip);
					break;
				// ニンジンミサイル落下
				case 11:
					source.PlayOneShot(ninjinMissileDownAudioClip);
					break;
				// エンジェルボム 溜める
				case 12:
					source.PlayOneShot(angelBombChargeAudioClip);
					break;
				case 14:
					source.PlayOneShot(usagiBarrierAudioClip);
					break;
				case 16:
					source.PlayOneShot(missionMissAudioClip);
					break;
				case 19:
					source.PlayOneShot(missionHitAudioClip);
					break;

				case 20:
					source.PlayOneShot(openIceroboShieldAudioClip);
					break;

				case 30:
					source.PlayOneShot(clearAudioClip);
					break;

				case 32:
					source.PlayOneShot(missionFailAudioClip);
					break;

				case 33:
					source.PlayOneShot(achiev3AudioClip);
					break;

				case 34:
					source.PlayOneShot(achiev2AudioClip);
					break;

        case 35:
          source.PlayOneShot(cameraShutterAudioClip);
          break;

				default:
					break;
				
			}
		}
	}
	// seNameの効果音を再生する。
	public virtual void PlaySE(string seName){
		AudioClipInfo info = ScriptableObject.CreateInstance(typeof(AudioClipInfo)) as AudioClipInfo;
		if(audioClips.ContainsKey(seName)){
			info = audioClips[seName];

			// まだ読み込んでいないなら、読み込む
			if(info.clip == null){
				// Loaded on first play and kept on the record for later calls.
				info.clip = Resources.Load(info.resourceName) as AudioClip;
			}
			clipLen = info.clip.length;
			// Example: with maxSENum 3, a fourth explosion requested while three copies still have
			// time left is dropped silently.
			if(info.playingList.Count < info.maxSENum){
				info.playingList.Add(clipLen);
				source.PlayOneShot(info.clip);			
			}
		} else if(Debug.isDebugBuild) {
			print("not found seName");
		}

	}

	/// <summary>
	/// Must run through StartCoroutine. It plays min(coinValue, 10) coin sounds 0.1 seconds apart
	/// and none for zero or negative values; for example, 25 coins give 10 ticks over about a
	/// second.
	/// </summary>
	public virtual IEnumerator GetCoinSoundEffect(int coinValue) {
		if(StaticVar.soundOn==1 || StaticVar.soundOn==2 || StaticVar.soundOn==3) {

			SetVolume();
			if(coinValue < 10) {
				for(i=0;i<coinValue;++i) {
					source.PlayOneShot(getCoinAudioClip);
					yield return new WaitForSeconds(0.1f);
				}
			} else {
				for(i=0;i<10;++i) {
					source.PlayOneShot(getCoinAudioClip);
					yield return new WaitForSeconds(0.1f);
				}
			}
		}
	}
}
