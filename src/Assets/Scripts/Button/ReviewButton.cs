/*
 * A review button for the clear and game-over screens. It swaps label text for English, opens a
 * store page once per button lifetime, and raises StaticVar.waitOnReview. FinishReview swaps in a
 * thank-you text.
 */
using UnityEngine;

[System.Serializable]
public class ReviewButton : MonoBehaviour {
	// ローカル変数
	private bool pushOn;
	private UILabel beforeLabel;
	private UILabel afterLabel;
	private UILabel labelENG;
	
	// 初期化
	public virtual void Awake() {
		// All three child labels must exist, because each lookup is chained into GetComponent.
		beforeLabel = (UILabel)this.transform.FindChild("BeforeLabel").GetComponent("UILabel");
		afterLabel = (UILabel)this.transform.FindChild("AfterLabel").GetComponent("UILabel");
		labelENG = (UILabel)this.transform.FindChild("LabelENG").GetComponent("UILabel");
		// 英語設定
		if (StaticVar.language == "ENG") {
			beforeLabel.text = "";
			labelENG.text = "Let's Cheer and review!";
		}
	}
	
	// 初期値
	public virtual void Start() {
		afterLabel.text = "";
		pushOn = false;
	}
	
	// Trigger処理
	public virtual void OnReviewButton() {
		if (StaticVar.playStatus == "Clear" || StaticVar.playStatus == "Over") {
			// pushOn is reset only in Start, so repeated presses open the page only once.
			if (!pushOn) {
				pushOn = true;
				StaticVar.waitOnReview = true;
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.milavo.bakubomb");
			}
		}
	}
	
	// Review完了処理
	public virtual void FinishReview() {
		// Any language value other than "JPN" takes the English branch.
		if (StaticVar.language == "JPN") {
			beforeLabel.text = "";
			afterLabel.text = "ありがとう！";
		} else {
			labelENG.text = "Thank you!";
		}
	}
}
