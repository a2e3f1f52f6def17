using UnityEngine;						// namespace UnityEngine定義をインポート
using System.Collections;				// System.Collections定義をインポート

																 	// クラス定義
public class StaticCoin : MonoBehaviour {
																	// コインの著効処理
	public static void SubtractCoin(int setCoin) {						// 値Setと引数の差分を取る
		// Purchased coins are spent first and any shortfall comes from coinCount. Example: buy 30,
		// coin 100, cost 50 gives buy -20, then coin 80 and buy 0. Callers must keep setCoin
		// within TotalCoin(), or coinCount ends below zero.
		StaticVar.buyCoinCount -= setCoin;								// コイン数 = コイン数 - 引数の値
		if (StaticVar.buyCoinCount < 0) {								// バイコイン数<0の場合
			StaticVar.coinCount += StaticVar.buyCoinCount;					// デフォルトコイン数=デフォルトコイン数＋バイコイン数
			StaticVar.buyCoinCount = 0;										// バイコイン数=0
		}
		// Both counts are written and saved together so the split survives a restart.
		PlayerPrefs.SetInt("Coin", StaticVar.coinCount);					// コインセーブ
		PlayerPrefs.SetInt("BuyCoin", StaticVar.buyCoinCount);				// バイコインセーブ
		PlayerPrefs.Save();													// セーブ
	}
																	// SubtractCoin返値あり
	public static bool SubtractCoinBool(int setCoin) {
		var needCoin = 0;												// 必要コイン数
		needCoin = StaticVar.coinCount + StaticVar.buyCoinCount;		// 必要コイン数 = デフォルトコイン数＋バイコイン数
		// When the total falls short, nothing is deducted or saved. A cost equal to the total is
		// allowed and leaves both counts at 0.
		if (needCoin < setCoin) {										// 必要コイン数<Setと引数の差分　の場合
			return false;												// SubtractCoinnBoolを偽に設定
		}else{															// 以外の場合
			StaticVar.buyCoinCount -= setCoin;							// コイン数 = コイン数 - 引数の値
			if (StaticVar.buyCoinCount < 0) {							// バイコイン数<0の場合
				StaticVar.coinCount += StaticVar.buyCoinCount;				// デフォルトコイン数=デフォルトコイン数＋バイコイン数
				StaticVar.buyCoinCount = 0;									// バイコイン数=0
			}
			PlayerPrefs.SetInt("Coin", StaticVar.coinCount);				// コインセーブ
			PlayerPrefs.SetInt("BuyCoin", StaticVar.buyCoinCount);			// バイコインセーブ
			PlayerPrefs.Save();												// セーブ
			return true;												// SubtractCoinnBoolを真に設定
		}
	}
	//--------------------------------------
	// コインの所持数を取得
	//--------------------------------------
	public static int TotalCoin ()  {							// コインの所持数を取得
		var allCoin = 0;										// 変数宣言
		allCoin = StaticVar.coinCount + StaticVar.buyCoinCount;	// コイン数＋購入コイン数
		return allCoin;											// 合計コイン数を返す
	}
}
