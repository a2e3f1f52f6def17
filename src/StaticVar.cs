/*
 * Keeps shared game state in public static fields, so every script reads and writes one copy
 * without needing a reference to an instance. The other scripts here use it: the stage-select menu
 * reads and sets playStatus, callType and shopDirectOn, StaticCoin spends and saves coinCount and
 * buyCoinCount, and SetDispStageNo reads worldNo and stageNo. Apart from the field initializers,
 * Awake is the only code here that writes values. It resets playCount, sets the two probability
 * fields and fills the per-stage starScore table. Because the fields are static, each Awake run
 * overwrites them for all readers.
 */
using UnityEngine;											// namespace UnityEngine定義をインポート
using System.Collections;									// System.Collections定義をインポート

																		// クラス定義
public class StaticVar : MonoBehaviour{
	// 変数宣言
																		// 静的な（どのスクリプトからもアクセス可能な）変数を宣言
																		// 型 変数名
	public static float initialVelocity;								// 打ち出し速度を格納
	//	ここから　↓↓↓　ゲームの進行に必要な情報					//
																		// 宣言の振る舞い
 [System.NonSerialized]												// filedが直列化されないよう属性をフィールドにマークする
	public static int[] starScore = new int[126];						// ステージ最高得点を格納
	/// <summary>
	/// Allocated with 23 entries when the class loads. Awake never touches it, so every entry is 0
	/// until other code writes it.
	/// </summary>
	public static int[] roboInfo = new int[23];							// 配置ロボ
	/// <summary>
	/// Stage numbers run on across all worlds, and SetDispStageNo subtracts a per-world offset from
	/// this value. For example, worldNo 3 with stageNo 30 gives 30 - 25 = 5.
	/// </summary>
	public static int stageNo;											// ステージ番号
	public static int energy;											// 玉の数
	public static string modeType;										// ゲームモード
	/// <summary>
	/// The stage-select menu sets this to "StageSelect" just before it loads the Title scene,
	/// leaving the value for code in that scene to read.
	/// </summary>
	public static string callType;										// コールタイプ
	public static string objType;										// オブジェクトタイプ
	public static int bombType;											// 爆弾（Golem）の種類
	public static int gameScore;										// 得点
	/// <summary>
	/// Both empty-stage tables have 81 entries, the same length as blockStageData and
	/// roboStageData, so one index range covers all four.
	/// </summary>
	public static int[] emptyStagePosTbl = new int[81];					// 空ステージリストテーブル
	public static int[] emptyStatusTbl = new int[81];					// 空ステージステータステーブル
	public static int bombEnergy;										// 玉の数（爆弾＝Golemの数）
	//	ここまで　↑↑↑　ゲームの進行に必要な情報						//
	//	ここから　↓↓↓　タイトル画面のデータ							//
	public static int BGMOn;											// BGMフラグ
	public static int soundOn;											// 音フラグ
	public static int recOn;											// レコードフラグ
 	public static int turnCatapalt;										// カタパルト反転
	public static int reviewOn;											// レビューフラグ
 	/// <summary>
 	/// It is compared with ==, which for strings is an exact, case-sensitive match. The
 	/// stage-select handlers act only while it equals "Menu" and replace it with "Achiev",
 	/// "Setting", "Shop", "Book", "Mail" or "CatapaltMenu".
 	/// </summary>
 	public static string playStatus;									// プレイ状態
 	public static string oldPlayStatus;									// 前プレイ状態
	//	ここまで　↑↑↑　タイトル画面のデータ							//
	//	ここから　↓↓↓　アチーブメントのデータ							//
 	public static int playCount;										// プレイ回数
 	/// <summary>
 	/// StaticCoin takes from this count only the part of a cost that buyCoinCount cannot cover. It
 	/// saves the count under the PlayerPrefs key "Coin", and TotalCoin adds the two counts
 	/// together.
 	/// </summary>
 	public static int coinCount;										// コインカウント
	public static int shotCount;										// ショット数(球数)
	public static int chainCount;										// 連爆する回数
 	/// <summary>
 	/// This count is spent first. Example: coinCount 50, buyCoinCount 30 and a cost of 40 give
 	/// buyCoinCount -10. That shortfall is moved onto coinCount as 50 - 10 = 40, buyCoinCount is
 	/// reset to 0, and the result is saved under "BuyCoin". SubtractCoinBool returns false and
 	/// changes nothing when the sum of both counts is below the cost.
 	/// </summary>
 	public static int buyCoinCount;										// 購入コインカウント
	//	ここまで　↑↑↑　アチーブメントのデータ							//
	//	ここから　↓↓↓　タイマーのデータ								//
	public static int screenType;										// スクリーン種別
 	/// <summary>
 	/// MenuShopOn sets this to false right before sending DispShop. Because SendMessage runs the
 	/// receiver at once, the shop handler reads false when it is opened from that menu.
 	/// </summary>
 	public static bool shopDirectOn;									// ショップダイレクト
 	public static long diffTimer;										// 差分タイマー
 	public static long missionDiffTimer;								// 差分ミッションタイマー（何かを行った最後の時刻から変化時刻指定値を加算した値）
	/// <summary>
	/// 6 * 60 * 60 evaluates to 21600. The field is a plain static long rather than a const, so any
	/// script can reassign it.
	/// </summary>
	public static long constMissionTimerValue = 6 * 60 * 60;			// フェーズ時間(6時間)
	public static bool giveUpOn;										// ギブアップフラグ
	//	ここまで　↑↑↑　タイマーのデータ								//
	//	ここから　↓↓↓　その他のデータ 								//
	public static int pushTuchi;										// タッチカウント
 	public static string userKey;										// ユーザーキー
 	public static int userKeyStatus;									// ユーザーキーステータス
 	public static string userName;										// ユーザー名
 	public static bool newGameOn;										// 新規ゲームフラグ
	public static int emptyCount;										// 空ステージをカウント
	public static bool bomb8On;											// Bomb8_3の演出が終わったか
	public static int firstBomb8;										// Bomb8_4で獲得済みか
	public static bool catapaltShotOn;									// カタパルトショットフラグ
	public static bool missionOn;										// 特定パターンミッションフラグ
	public static int versionNo;										// バージョン番号
	public static bool debugOn;											// デバッグフラグ
	public static string debugStageGroup;								// デバッグ用ステージグループ
	public static int debugAdvent;										// デバッグ用出現設定
	//	ここまで　↑↑↑　その他のデータ 								//
	//	ここから　↓↓↓　達成度ランキング用のデータ						//
	public static int[] achievRankDataTbl = new int[11];				// 達成度ランキング用テーブル
	/// <summary>
	/// Holds 10 entries, one fewer than achievRankDataTbl's 11, so the two tables do not share an
	/// index range.
	/// </summary>
	public static int[] achievRankDataTbl2 = new int[10];				// 達成度ランキング用テーブル2（スコア）
																 
																	// 達成度ランキング用変数名
	public static int achievRoboDestroyCount;							// ロボ破壊数
	public static int achievBlockDestroyCount;							// ブロック破壊数
	public static int achievBombFireCount;								// 爆弾発射数
	public static int achievBakubomCount;								// 爆弾数
	public static int achievHatenaCount;								// ハテナ破壊数
	public static int achievSplitRoboCount;								// 分離ロボ破壊数
	public static int achievJewelCount;									// ジュエル獲得数
	public static int achievDarumaCount;								// 宝玉増加数
		//	ここまで　↑↑↑　達成度ランキング用のデータ					//
	public static bool bombCompOn;										// 爆弾コンプリートフラグ
	public static int missionNo;										// ミッション番号（0=初期値、1=1個、2＝2個、3＝3個、4＝4個、5＝5個）
	public static int missionRoboCount;									// 特定パターンロボカウント
	public static int[] missionStatusTbl = new int[5];					// ミッションステータステーブル
	public static int returnStageNo;									// 記録ステージ番号
	
	public static int scorePlayerIdx;									// スコアプレイヤーインデックス
	public static int bestTimePlayerIdx;								// ベストタイムインデックス
	
	public static bool canMakePayments;									// App内課金フラグ
	public static string googleProductId;								// Google Play.許諾確認用
	
	public static int angelBoxCount;									// エンジェルボックス出現回数
	
	public static string priceCoin100;									// コイン100App内課金
	public static string priceCoin550;									// コイン550App内課金
	public static string priceCoin1400;									// コイン1400App内課金
	public static string priceAllWorld;									// オールワールドApp内課金
	
	public static bool roboiArrivalOn;									// ロボイ連絡済みチェック機構
	public static int clearTime;										// ステージクリアタイム
	
	// サウンド処理
	public static string resourceName;                                  // リソース名
	/// <summary>
	/// This storage is separate from the same-named fields in StaticAudioClipInfo. Setting
	/// StaticVar.clip leaves StaticAudioClipInfo.clip unchanged, and the reverse is also true.
	/// </summary>
	public static string name;                          				// クリップ名
	public static AudioClip clip;                               		// AudioClip
	public static int[] bombPosTbl = new int[9];						// 爆弾配置テーブル
	public static int[] blockStageData = new int[81];					// ブロック配置テーブル
	public static int[] roboStageData = new int[81];					// ロボ配置テーブル
 	/// <summary>
 	/// highScore, bestTime, starData and getCoin share starScore's length of 126, so any stage
 	/// number from 1 to 125 is a valid index into each.
 	/// </summary>
 	public static int[] highScore = new int[126];						// ハイスコア記録配列
 	public static int[] bestTime = new int[126];						// ベストタイム記録配列
	public static int[] starData = new int[126];						// ヘルプ画面表示用データ
	public static int[] clearStageNo = new int[6];						// 空ステージ座標配列
	public static int[] getCoin = new int[126];							// ゲットコインステージ別情報
	public static int jewelProbability;									// 宝玉の確率CheckDarumaOn1
	public static int energyProbability;								// 支援玉の確率CheckDarumaOn2
	public static bool lastBossStageOn;									// ラスボスステージフラグ
	public static bool lastBossOn;										// ラスボスフラグ
	public static bool lastBossAttackOn;								// ラスボスアタックフラグ
	public static int lastBossClear;									// ラスボスクリアフラグ
	public static string[] unlockBombData = new string[7];				// 爆弾解放データ
	public static int catapaltSpeed;									// カタパルト予測ライン速度
	public static int laserSight;										// レーザーサイト
	/// <summary>
	/// Chooses the offset in SetDispStageNo: 1 uses 0, 2 uses 10, 3 uses 25, 4 uses 50, 5 uses 75
	/// and 6 uses 100. Any other value makes that method return 0.
	/// </summary>
	public static int worldNo;											// ワールド番号
	public static bool expertOn;										// エキスパートモード（1～125まで）
	public static int chargesOn;										// 課金型解放アンロック
	public static int giftScratchDay;									// ギフトスクラッチ
	public static int moviePlayCount;									// 動画再生回数
	public static int miniGamePlayCount;								// ミニゲームプレイ回数
	public static int giftCount;										// 獲得ギフト数
	public static long giftCoinTime;									// ギフトコイン時刻
	// ヘルプ情報
	public static int[] helpTipsDataTbl = new int[10];					// ヘルプ情報管理テーブル
	public static bool helpTipsOn;										// ヘルプ情報フラグ
	public static string[] jewelDataTbl = new string[5];				// ジュエルデータテーブル
	public static int itemJewelUp;										// アイテム使用状態：宝玉増加装置
	public static int itemEnergyUp;										// アイテム使用状態：支援玉増加装置
	public static int itemInfiniteEnergy;								// アイテム使用状態：整備要員
	public static int itemRapidFireBomb;								// アイテム使用状態：高熱制御装置
	public static int itemPinPointBomb;									// アイテム使用状態：着弾安定装置
	public static bool useItemJewelUp;									// アイテム使用フラグ
	public static bool useItemEnergyUp;									// アイテム使用フラグ
	public static bool useItemInfiniteEnergy;							// アイテム使用フラグ
	public static bool useItemRapidFireBomb;							// アイテム使用フラグ
	public static bool useItemPinPointBomb;								// アイテム使用フラグ
	/// <summary>
	/// The six ranking arrays each hold 5 entries, so the same index reads a matching rank, name
	/// and value across them.
	/// </summary>
	public static int[] rankingScoreRank = new int[5];					// ハイスコアランキング
	public static string[] rankingScoreName = new string[5];			// ハイスコアランキング
	public static int[] rankingScore = new int[5];						// ハイスコアランキング
	public static int[] rankingBestTimeRank = new int[5];				// ハイスコアランキング
	public static string[] rankingBestTimeName = new string[5];			// ハイスコアランキング
	public static int[] rankingBestTime = new int[5];					// ハイスコアランキング
	public static int trialLaserSight;									// お試し用レーザーサイト
	public static int trialBomb5;										// お試し用強化装置
	public static bool adventRoboOn;									// ロボ出現フラグ
	public static int adventRoboNo;										// ランダム出力用ロボNo.
	public static int[] adventRoboStatusTbl = new int[10];				// ロボ出現用テーブル
	public static int[] adventRoboCount = new int[3];					// ロボ出現数
	/// <summary>
	/// Both world tables have 11 entries, indices 0 to 10.
	/// </summary>
	public static string[] openWorld = new string[11];			 		// ステージオープン情報
	public static string[] clearWorld = new string[11];			 		// ステージクリア情報
	/// <summary>
	/// The five notice arrays all have 10 entries, so one index picks out a date, number, detail
	/// flag, title and message together.
	/// </summary>
	public static string[] noticeDate = new string[10];					// お知らせ日付情報
	public static string[] noticeNo = new string[10];					// お知らせNo.情報
	public static int[] noticeDetail = new int[10];						// 詳細お知らせフラグ
	public static string[] noticeTitle = new string[10];				// お知らせタイトル情報
	public static string[] noticeMessage = new string[10];				// お知らせメッセージ情報
	public static int lastMiniGameNo;									// 前ミニゲームNo.
	public static int shareCount;										// ソーシャル連携フラグ
	public static bool allNoticeOn;										// お知らせ受信フラグ
	public static bool noticeOn;										// お知らせ受信フラグ
	public static string allUserNoticeDate;								// お知らせ受信日付
	public static string allUserNoticeNo;								// お知らせ受信No.
	public static int allUserNoticeDetail;								// 詳細お知らせフラグ
	public static string allUserNoticeTitle;							// お知らせタイトル情報
	public static string allUserNoticeMessage;							// お知らせメッセージ情報
	public static string allNoticeDate;									// お知らせ受信日付
	public static string passCode;										// パスコード
	public static string language;										// 言語
	public static bool everyplayBonusOn;								// Everyplayボーナスフラグ
	public static bool initLoadOn;										// LocalNotificationインポートフラグ
	public static bool waitOnReview;									// Review用ウェイトフラグ
	public static bool waitOnShare;										// Share用ウェイトフラグ

																 			// 外部からの呼び出し処理
																 			// 概　要：初期化・データセット
																 			// 関　数：Awake
	public void Awake (){										 		 	// 初期値設定
		// Awake runs for each StaticVar component as it loads. Because these fields are static,
		// every run resets the values for all scripts and discards anything written earlier.
		playCount = 0;										 				// プレイ回数=0
		jewelProbability = 10;												// 宝玉の確率=10%
		energyProbability = 5;												// 支援玉の確率=5%

// Only indices 1 to 125 are set, so index 0 keeps its default of 0. Each stage gets a fixed
// constant; for example, stage 98 gets 20000 and stage 112 gets 300000, the lowest and highest
// values in the table.
starScore[1] =  40000;				starScore[2] = 110000;
starScore[3] = 100000;				starScore[4] =  40000;
starScore[5] =  90000;				starScore[6] =  70000;
starScore[7] =  80000;				starScore[8] = 110000;
starScore[9] = 100000;				starScore[10] =  70000;
starScore[11] = 140000;				starScore[12] = 100000;
starScore[13] = 110000;				starScore[14] = 100000;
starScore[15] =  80000;				starScore[16] =  70000;
starScore[17] = 100000;				starScore[18] =  90000;

starScore[19] = 130000;				starScore[20] = 130000;
starScore[21] =  60000;				starScore[22] =  90000;
starScore[23] = 100000;				starScore[24] = 100000;
starScore[25] = 130000;				starScore[26] =  70000;
starScore[27] = 120000;				starScore[28] = 120000;
starScore[29] = 280000;				starScore[30] =  70000;
starScore[31] =  70000;				starScore[32] =  60000;
starScore[33] =  90000;				starScore[34] =  80000;
starScore[35] =  60000;				starScore[36] = 120000;
starScore[37] =  40000;				starScore[38] =  70000;
starScore[39] = 110000;				starScore[40] = 100000;
starScore[41] =  50000;				starScore[42] = 120000;
starScore[43] =  80000;				starScore[44] =  70000;
starScore[45] = 150000;				starScore[46] = 250000;
starScore[47] = 100000;				starScore[48] = 100000;
starScore[49] = 110000;				starScore[50] =  80000;

starScore[51] = 110000;				starScore[52] = 150000;
starScore[53] = 110000;				starScore[54] = 200000;
starScore[55] =  90000;				starScore[56] =  90000;
starScore[57] = 130000;				starScore[58] =  50000;
starScore[59] = 110000;				starScore[60] = 100000;
starScore[61] = 100000;				starScore[62] = 130000;
starScore[63] =  90000;				starScore[64] =  90000;
starScore[65] =  80000;				starScore[66] =  90000;
starScore[67] = 100000;				starScore[68] =  60000;
starScore[69] =  80000;				starScore[70] =  90000;
starScore[71] = 130000;				starScore[72] =  60000;
starScore[73] = 170000;				starScore[74] =  40000;
starScore[75] = 100000;				starScore[76] = 140000;
starScore[77] = 140000;				starScore[78] = 100000;
starScore[79] = 130000;				starScore[80] =  80000;

starScore[81] = 270000;				starScore[82] =  70000;
starScore[83] = 120000;				starScore[84] = 130000;
starScore[85] = 110000;				starScore[86] =  50000;
starScore[87] =  50000;				starScore[88] =  90000;
starScore[89] = 100000;				starScore[90] =  80000;
starScore[91] =  60000;				starScore[92] =  50000;
starScore[93] = 100000;				starScore[94] =  90000;
starScore[95] =  70000;				starScore[96] = 100000;
starScore[97] = 130000;				starScore[98] =  20000;
starScore[99] = 130000;				starScore[100] = 150000;
starScore[101] = 120000;			starScore[102] = 110000;
starScore[103] =  90000;			starScore[104] = 120000;
starScore[105] =  60000;			starScore[106] = 100000;
starScore[107] =  90000;			starScore[108] = 200000;
starScore[109] =  40000;			starScore[110] = 200000;

starScore[111] =  70000;			starScore[112] = 300000;
starScore[113] = 100000;			starScore[114] = 150000;
starScore[115] = 100000;			starScore[116] =  50000;
starScore[117] =  50000;			starScore[118] = 180000;
// 85000 for stage 120 is the only value in the table that is not a multiple of 10000.
starScore[119] = 100000;			starScore[120] =  85000;
starScore[121] = 160000;			starScore[122] =  50000;
starScore[123] = 140000;			starScore[124] = 120000;
// 125 is the last valid index of the 126-entry array. Writing starScore[126] would throw
// IndexOutOfRangeException.
starScore[125] = 200000;
	}																				// 処理終了	
																		// メイン処理
	public void Main (){												// 演算処理
	}																	// メソッド定義終了
}																	// クラス定義部終了
