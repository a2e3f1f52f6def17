/*
 * Takes a screenshot and shares it, using a chain of flags that Update advances one stage at a
 * time. A press spawns a flash sprite and sets flashOn. After the flash wait the sprite is removed
 * and captureWaitOn is set; after that wait the screen is captured and deleteWaitOn is set.
 * Finally the image is shared and shutterOn is cleared. Each wait accumulates timer through
 * CalcRealDeltaTime, and each stage resets timer and lastRealTime before handing over.
 */
using UnityEngine;

[System.Serializable]
public class ShareCameraButton : MonoBehaviour
{
	public GameObject screenShotObjectPrefab;
	public GameObject flashSpritePrefab;
	private GameObject screenShotObject;
	private GameObject flashSprite;
	
	private string imagePath;
	private float timer;
	private float realDeltaTime;
	private float lastRealTime;
	
	/// <summary>
	/// True from a press until the final share, which blocks repeat presses.
	/// </summary>
	private bool shutterOn;
	private bool waitOn;
	private bool scaleDownOn;
	private bool deleteWaitOn;
	private bool flashOn;
	private bool captureWaitOn;
	private bool makeTexOn;
	
	private byte[] image;
	private Texture2D tex;
	private UITexture target;
	
	private GameObject panel5;
	private GameObject panel2;
	//サウンドエフェクト用
	private SoundEffectController soundEffectController;
	
	/*--------------------------------------------
	◆Start
	---------------------------------------------*/
	public void Start(){
		panel5 = GameObject.Find("Panel5");
		panel2 = GameObject.Find("Panel2");
		soundEffectController = (SoundEffectController)GameObject.Find ("SoundEffectController").GetComponent (typeof(SoundEffectController));
		shutterOn = false;
		waitOn = false;
		scaleDownOn = false;
		deleteWaitOn = false;
		flashOn = false;
		captureWaitOn = false;
		makeTexOn = false;
	}
	
	/*--------------------------------------------
	◆Update
	---------------------------------------------*/
	public void Update(){
		//フラッシュウエイト
		if(flashOn){
			// The first CalcRealDeltaTime after a reset adds 0, so this wait takes at least three
			// frames. Timer reads 0, then about 0.016 after the next frame, and then the check
			// passes.
			if(timer >= 0.01f){
				flashOn = false;
				Destroy(flashSprite);
				//タイマークリア
				timer = 0;
				lastRealTime = 0;
				
				// captureWaitOn is checked below in this same Update, so the next stage starts
				// counting this frame.
				captureWaitOn = true;
			}else{
				CalcRealDeltaTime();
				timer += realDeltaTime;
			}
		}
		
		//キャプチャーウエイト
		if(captureWaitOn){
			if(timer >= 0.1f){
				captureWaitOn = false;
				
				//スクリーンキャプチャープロセス
				CaptureScreenShotProc();				
			}else{
				CalcRealDeltaTime();
				timer += realDeltaTime;
			}
		}
		
		//待機
		if(waitOn){
			if(timer >= 0.5f){
				waitOn = false;
				MakeTexture();
			}else{
				CalcRealDeltaTime();
				timer += realDeltaTime;
			}
		}
		
		//テクスチャ作成ウエイト
		if(makeTexOn){
			if(timer >= 1.0f){
				makeTexOn = false;
				
				// Decodes the PNG bytes read by MakeTexture into tex, which resizes it from its
				// 1×1 start.
				tex.LoadImage(image);
				
				screenShotObject = Instantiate(screenShotObjectPrefab);
				screenShotObject.transform.parent = panel5.transform;
				screenShotObject.transform.localPosition = new Vector3(0,-40,0);
				screenShotObject.transform.localRotation = Quaternion.identity;
				target = screenShotObject.GetComponent<UITexture>();
				target.mainTexture = tex;
				//タイマークリア
				timer = 0;
				lastRealTime = 0;		
				
				scaleDownOn = true;
			}else{
				CalcRealDeltaTime();
				timer += realDeltaTime;
			}
		}
		
		//拡大縮小イン
		if(scaleDownOn){
			if(timer >= 1.0f){
				scaleDownOn = false;
				//タイマークリア
				timer = 0;
				lastRealTime = 0;
				
				deleteWaitOn = true;
			}else{
				// Timer runs from 0 to 1 here, so the Lerp factor shrinks the image from full to
				// half size and turns it to -15 degrees over one real second.
				screenShotObject.transform.localScale = Vector3.Lerp(new Vector3(1,1,1),new Vector3(0.5f,0.5f,0.5f), timer);
				screenShotObject.transform.localRotation = Quaternion.Lerp(Quaternion.Euler(0,0,0),Quaternion.Euler(0,0,-15), timer);
				CalcRealDeltaTime();
				timer += realDeltaTime;
			}
		}
		
		//オブジェクト削除ウエイト
		if(deleteWaitOn){
			if(timer >= 1.0f){
				deleteWaitOn = false;
				//ソーシャルシェアプロセス
				Destroy(screenShotObject);
				// The third argument is the screenshot path, so the file must already be written;
				// the one-second wait after the capture call allows for that.
				SocialConnector.Share("「爆・ロボ」連鎖爆発で爽快ロボ退治！ #爆ロボ #BAKUROBOT ","iOS【dev-team.example/ios】Android【dev-team.example/android】", imagePath);
				
				
				//フラグおろす
				shutterOn = false;
			}else{
				CalcRealDeltaTime();
				timer += realDeltaTime;
			}
		}		
		
	}
	
	
	/*--------------------------------------------
	◆OnShareCameraButton
	---------------------------------------------*/
	public void OnShareCameraButton(){
		if(!shutterOn){
			shutterOn = true;
			
			flashSprite = (GameObject)Instantiate (flashSpritePrefab, new Vector3(0,0,0), Quaternion.identity);
			flashSprite.transform.parent = panel2.transform;
			flashSprite.transform.localPosition = new Vector3(0,-100,0);
			
			//フラグ初期化
			waitOn = false;
			scaleDownOn = false;
			deleteWaitOn = false;
			captureWaitOn = false;
			//タイマークリア
			timer = 0;
			lastRealTime = 0;
			flashOn = true;
			soundEffectController.PlaySoundEffect(35);
		}
	}
	
	/*--------------------------------------------
	◆CaptureScreenShotProc
	---------------------------------------------*/
	public void CaptureScreenShotProc(){
		//スクリーンキャプチャー保存
		Application.CaptureScreenshot("image.png");
		
		
		// Built from persistentDataPath and the same file name passed to CaptureScreenshot, so the
		// two must change together.
		imagePath = Application.persistentDataPath+"/image.png";
		
		//タイマークリア
		timer = 0;
		lastRealTime = 0;
		
		deleteWaitOn = true;
	}
	
	
	/*--------------------------------------------
	◆MakeTexture
	---------------------------------------------*/
	public void MakeTexture(){
   		// Reads the saved file. Tex starts as 1×1 and is filled by LoadImage only after the
   		// one-second makeTexOn wait.
   		image = System.IO.File.ReadAllBytes(imagePath);
   		tex = new Texture2D(1,1, TextureFormat.ARGB32 , false);
		tex.Apply();
	
		//タイマークリア
		timer = 0;
		lastRealTime = 0;
		
		makeTexOn = true;
		

	}	
	
	/*--------------------------------------------
	◆CalcRealDeltaTime
	---------------------------------------------*/
	public void CalcRealDeltaTime(){
		//初回判定
		if(lastRealTime == 0){
			// A lastRealTime of 0 marks a fresh measurement, so the first call yields 0 rather
			// than the whole time since startup. For example, calls at 12.30 and then 12.32 give 0
			// and then 0.02.
			lastRealTime = Time.realtimeSinceStartup;
		}
		//タイムスケールの影響を受けないDeltaTimeを計算
		realDeltaTime = Time.realtimeSinceStartup-lastRealTime;
		lastRealTime = Time.realtimeSinceStartup;
	}	

}
