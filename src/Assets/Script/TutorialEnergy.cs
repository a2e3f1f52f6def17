/*
 * Drives a ten-slot energy gauge under this object. Awake looks up the child slots. Each Update
 * subtracts StaticVar.bombEnergy from StaticVar.energy and pulses every slot at or past that
 * count, while the other slots stay at scale 0.8. One shared timer drives the pulse: the scale
 * rises from 0.8 toward 1.3 over a second, falls back over the next, and flips direction each time
 * the timer passes one second. SetEnergy is a separate public entry point that turns each slot's
 * Renderer on or off from StaticVar.energy alone.
 */
using UnityEngine;

[System.Serializable]
public class TutorialEnergy : MonoBehaviour
{
	//### 変数 ###//
	private GameObject energy1;			//ENERGY
	private GameObject energy2;			//ENERGY
	private GameObject energy3;			//ENERGY
	private GameObject energy4;			//ENERGY
	private GameObject energy5;			//ENERGY
	private GameObject energy6;			//ENERGY
	private GameObject energy7;			//ENERGY
	private GameObject energy8;			//ENERGY
	private GameObject energy9;			//ENERGY
	private GameObject energy10;		//ENERGY
	private float       timer;			//タイマー
	/// <summary>
	/// Energy minus bombEnergy. It can be zero or negative, and then every slot pulses because
	/// every check checkEnergy &lt;= n-1 holds.
	/// </summary>
	private int         checkEnergy;	//描写しているENERGYの数
	private float scaleValue;			//スケール
	/// <summary>
	/// The value reached in the last rising frame. The falling phase counts down from it, so it
	/// sits just under 1.3 depending on frame timing.
	/// </summary>
	private float scaleValueMax;		//スケール 最大値	
	/// <summary>
	/// True while the pulse is rising. Its default of false would make the first second compute 0 -
	/// timer/2, so Start has to set it.
	/// </summary>
	private bool  scaleUpOn;			//拡縮

	//### 関数 ###//
	//プリロード
	public virtual void Awake()
	{
		//ENERGY読み込み
		energy1 = transform.Find("Energy01").gameObject;
		// Like the line above, each lookup needs a direct child with this exact name.
		// transform.Find returns null for a missing one, and the .gameObject access then throws.
		energy2 = transform.Find("Energy02").gameObject;
		energy3 = transform.Find("Energy03").gameObject;
		energy4 = transform.Find("Energy04").gameObject;
		energy5 = transform.Find("Energy05").gameObject;
		energy6 = transform.Find("Energy06").gameObject;
		energy7 = transform.Find("Energy07").gameObject;
		energy8 = transform.Find("Energy08").gameObject;
		energy9 = transform.Find("Energy09").gameObject;
		energy10 = transform.Find("Energy10").gameObject;
	}
	
	//エネルギーゲージの初期化
	public virtual void Start()
	{
		// Start runs before the first Update, so the first pulse rises from 0.8 rather than
		// falling from the zero default of scaleValueMax.
		scaleUpOn = true;
	}

	//ゲームの更新処理
	public virtual void Update()
	{
		//エネルギーの更新
		checkEnergy = StaticVar.energy - StaticVar.bombEnergy;

		////エネルギーゲージの拡大縮小処理////
		timer += Time.deltaTime;			//経過時間
		// Rising: scaleValue = 0.8 + timer/2, so timer 0.5 gives 1.05 and timer near 1 gives
		// nearly 1.3. Falling mirrors this from scaleValueMax, e.g. 1.3 - 0.5/2 = 1.05, and ends
		// near 0.8.
		if(timer < 1.0f){					//経過時間が1秒未満なら
			if(scaleUpOn == true){
				scaleValue = 0.8f + (timer /2);
				// Record the latest rising value so the falling phase starts from the peak
				// actually reached.
				scaleValueMax = scaleValue;
			}else{
				scaleValue = scaleValueMax - (timer /2);
			}
		}else{								//経過時間が1秒以上なったら
			// On the frame the second elapses, scaleValue is left as it was, so the gauge holds
			// its last size for that frame before the direction flips.
			timer = 0;						//タイマーリセット
			if(scaleUpOn == true){			//ONの場合
				scaleUpOn = false;
			}else{							//OFFの場合
				scaleUpOn = true;
			}
		}
////////////////////////////////////

		//ENERGY1の拡大縮小  スケールの調整
		if(checkEnergy <= 0){
			// Slot n pulses when checkEnergy <= n-1. Example: energy 5 and bombEnergy 2 give
			// checkEnergy 3, so slots 1–3 stay at 0.8 and slots 4–10 pulse.
			SetScaleX(energy1, scaleValue);
			SetScaleY(energy1, scaleValue);
		}else{
			SetScaleX(energy1, 0.8f);
			SetScaleY(energy1, 0.8f);
		}
		//ENERGY2の拡大縮小  スケールの調整
		if(checkEnergy <= 1){
			SetScaleX(energy2, scaleValue);
			SetScaleY(energy2, scaleValue);
		}else{
			SetScaleX(energy2, 0.8f);
			SetScaleY(energy2, 0.8f);
		}
		//ENERGY3の拡大縮小  スケールの調整
		if(checkEnergy <= 2){
			SetScaleX(energy3, scaleValue);
			SetScaleY(energy3, scaleValue);
		}else{
			SetScaleX(energy3, 0.8f);
			SetScaleY(energy3, 0.8f);
		}
		//ENERGY4の拡大縮小  スケールの調整
		if(checkEnergy <= 3){
			SetScaleX(energy4, scaleValue);
			SetScaleY(energy4, scaleValue);
		}else{
			SetScaleX(energy4, 0.8f);
			SetScaleY(energy4, 0.8f);
		}
		//ENERGY5の拡大縮小  スケールの調整
		if(checkEnergy <= 4){
			SetScaleX(energy5, scaleValue);
			SetScaleY(energy5, scaleValue);
		}else{
			SetScaleX(energy5, 0.8f);
			SetScaleY(energy5, 0.8f);
		}
		//ENERGY6の拡大縮小  スケールの調整
		if(checkEnergy <= 5){
			SetScaleX(energy6, scaleValue);
			SetScaleY(energy6, scaleValue);
		}else{
			SetScaleX(energy6, 0.8f);
			SetScaleY(energy6, 0.8f);
		}
		//ENERGY7の拡大縮小  スケールの調整
		if(checkEnergy <= 6){
			SetScaleX(energy7, scaleValue);
			SetScaleY(energy7, scaleValue);
		}else{
			SetScaleX(energy7, 0.8f);
			SetScaleY(energy7, 0.8f);
		}
		//ENERGY8の拡大縮小  スケールの調整
		if(checkEnergy <= 7){
			SetScaleX(energy8, scaleValue);
			SetScaleY(energy8, scaleValue);
		}else{
			SetScaleX(energy8, 0.8f);
			SetScaleY(energy8, 0.8f);
		}
		//ENERGY9の拡大縮小  スケールの調整
		if(checkEnergy <= 8){
			SetScaleX(energy9, scaleValue);
			SetScaleY(energy9, scaleValue);
		}else{
			SetScaleX(energy9, 0.8f);
			SetScaleY(energy9, 0.8f);
		}
		//ENERGY10の拡大縮小  スケールの調整
		if(checkEnergy <= 9){
			SetScaleX(energy10, scaleValue);
			SetScaleY(energy10, scaleValue);
		}else{
			SetScaleX(energy10, 0.8f);
			SetScaleY(energy10, 0.8f);
		}

	}

	//エネルギーゲージメソッド
	public virtual void SetEnergy()
	{
		//ENERGY1
		if(StaticVar.energy < 1){ 					//エナジーの値が１未満なら
			// Slot n is shown only when StaticVar.energy >= n, and bombEnergy plays no part. For
			// example, energy 3 shows slots 1–3 and hides 4–10. The hide branch writes only when
			// the renderer is currently enabled.
			if(energy1.GetComponent<Renderer>().enabled == true) {	//ENERGY1が表示の場合
				energy1.GetComponent<Renderer>().enabled = false;	//非表示に変更
			}
		}else{										//エナジーの値が１以上なら
			energy1.GetComponent<Renderer>().enabled = true;		//ENERGY1を表示に変更
		}
		//ENERGY2
		if(StaticVar.energy < 2){ 					//エナジーの値が２未満なら
			if(energy2.GetComponent<Renderer>().enabled == true) {	//ENERGY2が表示の場合
				energy2.GetComponent<Renderer>().enabled = false;	//非表示に変更
			}
		}else{										//エナジーの値が２以上なら
			energy2.GetComponent<Renderer>().enabled = true;		//ENERGY2を表示に変更
		}
		//ENERGY3
		if(StaticVar.energy < 3){ 					//エナジーの値が３未満なら
			if(energy3.GetComponent<Renderer>().enabled == true) {	//ENERGY3が表示の場合
				energy3.GetComponent<Renderer>().enabled = false;	//非表示に変更
			}
		}else{										//エナジーの値が３以上なら
			energy3.GetComponent<Renderer>().enabled = true;		//ENERGY3を表示に変更
		}
		//ENERGY4
		if(StaticVar.energy < 4){ 					//エナジーの値が４未満なら
			if(energy4.GetComponent<Renderer>().enabled == true) {	//ENERGY4が表示の場合
				energy4.GetComponent<Renderer>().enabled = false;	//非表示に変更
			}
		}else{										//エナジーの値が４以上なら
			energy4.GetComponent<Renderer>().enabled = true;		//ENERGY4を表示に変更
		}
		//ENERGY5
		if(StaticVar.energy < 5){ 					//エナジーの値が５未満なら
			if(energy5.GetComponent<Renderer>().enabled == true) {	//ENERGY5が表示の場合
				energy5.GetComponent<Renderer>().enabled = false;	//非表示に変更
			}
		}else{										//エナジーの値が５以上なら
			energy5.GetComponent<Renderer>().enabled = true;		//ENERGY5を表示に変更
		}
		//ENERGY6
		if(StaticVar.energy < 6){ 					//エナジーの値が６未満なら
			if(energy6.GetComponent<Renderer>().enabled == true) {	//ENERGY6が表示の場合
				energy6.GetComponent<Renderer>().enabled = false;	//非表示に変更
			}
		}else{										//エナジーの値が６以上なら
			energy6.GetComponent<Renderer>().enabled = true;		//ENERGY6を表示に変更
		}
		//ENERGY7
		if(StaticVar.energy < 7){ 					//エナジーの値が７未満なら
			if(energy7.GetComponent<Renderer>().enabled == true) {	//ENERGY7が表示の場合
				energy7.GetComponent<Renderer>().enabled = false;	//非表示に変更
			}
		}else{										//エナジーの値が７以上なら
			energy7.GetComponent<Renderer>().enabled = true;		//ENERGY7を表示に変更
		}
		//ENERGY8
		if(StaticVar.energy < 8){ 					//エナジーの値が８未満なら
			if(energy8.GetComponent<Renderer>().enabled == true) {	//ENERGY8が表示の場合
				energy8.GetComponent<Renderer>().enabled = false;	//非表示に変更
			}
		}else{										//エナジーの値が８以上なら
			energy8.GetComponent<Renderer>().enabled = true;		//ENERGY8を表示に変更
		}
		//ENERGY9
		if(StaticVar.energy < 9){ 					//エナジーの値が９未満なら
			if(energy9.GetComponent<Renderer>().enabled == true) {	//ENERGY9が表示の場合
				energy9.GetComponent<Renderer>().enabled = false;	//非表示に変更
			}
		}else{										//エナジーの値が９以上なら
			energy9.GetComponent<Renderer>().enabled = true;		//ENERGY9を表示に変更
		}
		//ENERGY10
		if(StaticVar.energy < 10){ 					//エナジーの値が１０未満なら
			if(energy10.GetComponent<Renderer>().enabled == true) {	//ENERGY10が表示の場合
				energy10.GetComponent<Renderer>().enabled = false;	//非表示に変更
			}
		}else{										//エナジーの値が１０以上なら
			energy10.GetComponent<Renderer>().enabled = true;		//ENERGY10を表示に変更
		}
	}

	//X方向のスケール設定
	private static void SetScaleX(GameObject target, float value)
	{
		// localScale returns a Vector3 copy, so one component can't be assigned in place. Copy it,
		// change x, and write the whole vector back, leaving y and z unchanged.
		Vector3 scale = target.transform.localScale;
		scale.x = value;
		target.transform.localScale = scale;
	}

	//Y方向のスケール設定
	private static void SetScaleY(GameObject target, float value)
	{
		// Same copy-modify-write as SetScaleX. Calling both in turn changes x and y while z stays
		// untouched.
		Vector3 scale = target.transform.localScale;
		scale.y = value;
		target.transform.localScale = scale;
	}
}
