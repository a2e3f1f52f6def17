/*
 * Methods run one request at a time against CloudTables and leave results in static fields for the
 * caller to read. Most start by setting their status field to 0, set it to 9 at once when the
 * device is offline, and otherwise set it to 1, or 9 if the table call throws. SaveRanking is the
 * exception: it has no status at all. The save* fields must be filled before SaveUserData runs,
 * and the query* fields hold a fresh record only once queryUdStatus is 1. Ranking and notice
 * results are filtered, sorted and cut down in memory from whatever the table returns.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;

// サーバー（クラウドのテーブル）とのやり取り
// ユーザーデータ、機種変更チケット、ステージ別ランキング、お知らせ
// 呼び出し側は各ステータスをUpdateで監視する 0:処理中 1:成功 9:失敗（ユーザーデータ取得のみ 2:データなし）
[Serializable]
public class AWSController : MonoBehaviour
{
	// 機種変更チケット
	[Serializable]
	public class TicketData
	{
		public string myPassCode;
		/// <summary>
		/// Kept as a string: SaveTicketProc always writes "0" and UpdateTicketProc writes "1".
		/// </summary>
		public string myTicketStatus;		// 0:発行済み 1:引継ぎ済み
	}

	// ハイスコアランキング
	[Serializable]
	public class ScoreRanker
	{
		public string userkey;
		public string userName;
		/// <summary>
		/// Copied from the stored record; only records with a score above 0 reach topScoreRankers.
		/// </summary>
		public int highScore;
	}

	// ベストタイムランキング
	[Serializable]
	public class BestTimeRanker
	{
		public string bestTimeUserkey;
		public string bestTimeUserName;
		/// <summary>
		/// Copied from the stored record; only records with a time above 0 reach
		/// topBestTimeRankers.
		/// </summary>
		public int bestTime;
	}

	// 自分のランキングデータ
	[Serializable]
	public class MyRankingData
	{
		public int myRankingScore;
		/// <summary>
		/// 0 means no best time yet, because SaveRanking only ever stores a positive time.
		/// </summary>
		public int myRankingBtime;
	}

	// お知らせ
	[Serializable]
	public class NoticeMessageData
	{
		public string myNoticeDate;
		public string myNoticeNo;
		/// <summary>
		/// Copied as-is from Notice.detail by ToNoticeMessage.
		/// </summary>
		public int myNoticeDetail;
		public string myNoticeTitle;
		public string myNoticeMessage;
	}

	//---ステータス 0:処理中 1:成功 9:失敗-----
	public static int saveUserDataStatus;
	/// <summary>
	/// Each status is 0 only during its method's own call: the method sets 0 first and 1 or 9
	/// before it returns.
	/// </summary>
	public static int queryUserKeyStatus;
	/// <summary>
	/// Set to 2 when GetUserData returns null, which is kept apart from a failed call (9).
	/// </summary>
	public static int queryUdStatus;				// 2:データなし
	public static int saveTicketStatus;
	public static int queryTicketStatus;
	public static int updateTicketStatus;
	/// <summary>
	/// Belongs to GetRankingProc; queryRankingStatus below belongs to QueryMyRankingProc.
	/// </summary>
	public static int queryStatus;					// ランキング取得
	public static int queryRankingStatus;			// 自分のランキング取得
	public static int allNoticeQueryStatus;
	public static int noticeQueryStatus;

	//---問い合わせ結果-----
	public static int userdataCount;
	/// <summary>
	/// Replaced by a new list on every QueryTicketProc call, so a reference kept from an earlier
	/// call still holds the old contents.
	/// </summary>
	public static List<TicketData> queryTicketData = new List<TicketData>();
	public static List<ScoreRanker> topScoreRankers = new List<ScoreRanker>();
	public static List<BestTimeRanker> topBestTimeRankers = new List<BestTimeRanker>();
	/// <summary>
	/// Both ranks are reset to 0 at the start of GetRankingProc and stay 0 if it goes offline or
	/// fails.
	/// </summary>
	public static int myScoreRank;
	public static int myBestTimeRank;
	/// <summary>
	/// Holds one entry for each record in the stage that has the caller's key.
	/// </summary>
	public static List<MyRankingData> myRankingData = new List<MyRankingData>();
	/// <summary>
	/// Shared by both notice methods; each call replaces the list, so whichever method ran last
	/// decides its contents.
	/// </summary>
	public static List<NoticeMessageData> readNoticeMessage = new List<NoticeMessageData>();

	//---保存するユーザーデータ（ApplicationController.SaveUserDataProcが設定）-----
	//テスト用データか（1:デバッグビルド）
	public static string saveTestFlg;
	//保存時間
	public static string saveUserDataSaveTime;
	//クリアステージ
	public static int saveClearStage1;
	/// <summary>
	/// The numbered fields are written under keys with the same suffix, so Star3 goes to "Star3".
	/// </summary>
	public static int saveClearStage2;
	public static int saveClearStage3;
	public static int saveClearStage4;
	public static int saveClearStage5;
	//スター（25ステージずつ）
	public static string saveStar1;
	public static string saveStar2;
	public static string saveStar3;
	public static string saveStar4;
	public static string saveStar5;
	//ジュエル
	public static string saveJewel;
	//コイン
	public static int saveCoin;
	public static int saveBuyCoin;
	//ボム
	public static string saveBomb;
	//ミッションデータ
	public static string saveMission;
	//発掘コイン（25ステージずつ）
	public static string saveGetCoin1;
	public static string saveGetCoin2;
	public static string saveGetCoin3;
	public static string saveGetCoin4;
	public static string saveGetCoin5;
	//アチーブメント達成数カウント
	public static int saveAchievRobo;
	public static int saveAchievBlock;
	public static int saveAchievBomb;
	public static int saveAchievBakubom;
	public static int saveAchievHatena;
	public static int saveAchievSplitRobo;
	public static int saveAchievJewel;
	//アチーブメントランク達成状況
	public static string saveAchievRank;
	public static string saveAchievRank2;
	//Daruma
	public static int saveAchievDaruma;
	//操作説明
	public static string saveHelpTips;
	//ラストボス
	public static int saveLastBoss;
	//8番目のボム
	public static int saveFirstBomb8;
	//ゲームでの名前
	public static string saveUserName;
	//ロボ情報
	public static string saveRoboInfo;
	//カタパルトスピード
	public static int saveCatapaltSpeed;
	//カタパルト向き
	public static int saveTurnCatapalt;
	//レーザーサイト
	public static int saveLaserSight;
	//解放ワールド
	public static string saveOpenWorld;
	//クリアワールド
	public static string saveClearWorld;
	//アイテム
	public static int saveItemJewelUp;
	public static int saveItemEnergyUp;
	public static int saveItemInfiniteEnergy;
	public static int saveItemRapidFireBomb;
	public static int saveItemPinPointBomb;
	//トライアル
	public static int saveTrialLaserSight;
	public static int saveTrialBomb5;
	//検索キー
	public static int saveChargesOn;
	//レビュー済みかどうか
	public static int saveReviewOn;
	//アドベントロボ
	public static string saveAdventRobo;
	//アドベントロボカウント
	public static int saveAdventRoboCount1;
	public static int saveAdventRoboCount2;
	public static int saveAdventRoboCount3;
	//バージョンNo
	public static int saveVersionNo;
	//全ユーザーへの通知日付
	public static string saveAllNoticeDate;
	//言語コード
	public static string saveLocalCode;
	//機種
	public static string saveDevice;
	/// <summary>
	/// Device and DeviceName, like TestFlg and UserDataSaveTime, are written by SaveUserData but
	/// not read back by QueryUserDataProc.
	/// </summary>
	public static string saveDeviceName;

	//---取得したユーザーデータ（ApplicationController.ReplaceUserDataProcが読む）-----
	//クリアステージ
	public static int queryClearStage1;
	/// <summary>
	/// These keep their previous values after a failed or empty query, because only a found record
	/// overwrites them.
	/// </summary>
	public static int queryClearStage2;
	public static int queryClearStage3;
	public static int queryClearStage4;
	public static int queryClearStage5;
	//スター（25ステージずつ）
	public static string queryStar1;
	public static string queryStar2;
	public static string queryStar3;
	public static string queryStar4;
	public static string queryStar5;
	//ジュエル
	public static string queryJewel;
	//コイン
	public static int queryCoin;
	public static int queryBuyCoin;
	//ボム
	public static string queryBomb;
	//ミッションデータ
	public static string queryMission;
	//発掘コイン（25ステージずつ）
	public static string queryGetCoin1;
	public static string queryGetCoin2;
	public static string queryGetCoin3;
	public static string queryGetCoin4;
	public static string queryGetCoin5;
	//アチーブメント達成数カウント
	public static int queryAchievRobo;
	public static int queryAchievBlock;
	public static int queryAchievBomb;
	public static int queryAchievBakubom;
	public static int queryAchievHatena;
	public static int queryAchievSplitRobo;
	public static int queryAchievJewel;
	//アチーブメントランク達成状況
	public static string queryAchievRank;
	public static string queryAchievRank2;
	//Daruma
	public static int queryAchievDaruma;
	//操作説明
	public static string queryHelpTips;
	//ラストボス
	public static int queryLastBoss;
	//8番目のボム
	public static int queryFirstBomb8;
	//ゲームでの名前
	public static string queryUserName;
	//ロボ情報
	public static string queryRoboInfo;
	//カタパルトスピード
	public static int queryCatapaltSpeed;
	//カタパルト向き
	public static int queryTurnCatapalt;
	//レーザーサイト
	public static int queryLaserSight;
	//解放ワールド
	public static string queryOpenWorld;
	//クリアワールド
	public static string queryClearWorld;
	//アイテム
	public static int queryItemJewelUp;
	public static int queryItemEnergyUp;
	public static int queryItemInfiniteEnergy;
	public static int queryItemRapidFireBomb;
	public static int queryItemPinPointBomb;
	//トライアル
	public static int queryTrialLaserSight;
	public static int queryTrialBomb5;
	//検索キー
	public static int queryChargesOn;
	//レビュー済みかどうか
	public static int queryReviewOn;
	//アドベントロボ
	public static string queryAdventRobo;
	//アドベントロボカウント
	public static int queryAdventRoboCount1;
	public static int queryAdventRoboCount2;
	public static int queryAdventRoboCount3;
	//バージョンNo
	public static int queryVersionNo;
	//全ユーザーへの通知日付
	public static string queryAllNoticeDate;
	//言語コード
	public static string queryLocalCode;

	//---ランキング保存用-----
	public static int saveRankingVersionNo;

	// ランキング上位の表示件数
	private const int RANKER_COUNT = 5;

	//--ユーザーデータ------------
	// ユーザーデータ保存
	public static void SaveUserData(string userKey)
	{
		// Set before the reachability check, so even an offline call leaves a definite result (9)
		// rather than an old one.
		saveUserDataStatus = 0;
		if (NotReachable("SaveUserData")) { saveUserDataStatus = 9; return; }
		
		// The keys must match the names QueryUserDataProc reads; a key that differs between the
		// two reads back as 0 or null.
		Dictionary<string, object> item = new Dictionary<string, object>();
		// The key is stored inside the item and is also passed separately to PutUserData.
		item["UserKey"] = userKey;
		item["TestFlg"] = saveTestFlg;
		item["UserDataSaveTime"] = saveUserDataSaveTime;
		item["ClearStage1"] = saveClearStage1;
		item["ClearStage2"] = saveClearStage2;
		item["ClearStage3"] = saveClearStage3;
		item["ClearStage4"] = saveClearStage4;
		item["ClearStage5"] = saveClearStage5;
		item["Star1"] = saveStar1;
		item["Star2"] = saveStar2;
		item["Star3"] = saveStar3;
		item["Star4"] = saveStar4;
		item["Star5"] = saveStar5;
		item["Jewel"] = saveJewel;
		item["Coin"] = saveCoin;
		item["BuyCoin"] = saveBuyCoin;
		item["Bomb"] = saveBomb;
		item["Mission"] = saveMission;
		item["GetCoin1"] = saveGetCoin1;
		item["GetCoin2"] = saveGetCoin2;
		item["GetCoin3"] = saveGetCoin3;
		item["GetCoin4"] = saveGetCoin4;
		item["GetCoin5"] = saveGetCoin5;
		item["AchievRobo"] = saveAchievRobo;
		item["AchievBlock"] = saveAchievBlock;
		item["AchievBomb"] = saveAchievBomb;
		item["AchievBakubom"] = saveAchievBakubom;
		item["AchievHatena"] = saveAchievHatena;
		item["AchievSplitRobo"] = saveAchievSplitRobo;
		item["AchievJewel"] = saveAchievJewel;
		item["AchievRank"] = saveAchievRank;
		item["AchievRank2"] = saveAchievRank2;
		item["AchievDaruma"] = saveAchievDaruma;
		item["HelpTips"] = saveHelpTips;
		item["LastBoss"] = saveLastBoss;
		item["FirstBomb8"] = saveFirstBomb8;
		item["UserName"] = saveUserName;
		item["RoboInfo"] = saveRoboInfo;
		item["CatapaltSpeed"] = saveCatapaltSpeed;
		item["TurnCatapalt"] = saveTurnCatapalt;
		item["LaserSight"] = saveLaserSight;
		item["OpenWorld"] = saveOpenWorld;
		item["ClearWorld"] = saveClearWorld;
		item["ItemJewelUp"] = saveItemJewelUp;
		item["ItemEnergyUp"] = saveItemEnergyUp;
		item["ItemInfiniteEnergy"] = saveItemInfiniteEnergy;
		item["ItemRapidFireBomb"] = saveItemRapidFireBomb;
		item["ItemPinPointBomb"] = saveItemPinPointBomb;
		item["TrialLaserSight"] = saveTrialLaserSight;
		item["TrialBomb5"] = saveTrialBomb5;
		item["ChargesOn"] = saveChargesOn;
		item["ReviewOn"] = saveReviewOn;
		item["AdventRobo"] = saveAdventRobo;
		item["AdventRoboCount1"] = saveAdventRoboCount1;
		item["AdventRoboCount2"] = saveAdventRoboCount2;
		item["AdventRoboCount3"] = saveAdventRoboCount3;
		item["VersionNo"] = saveVersionNo;
		item["AllNoticeDate"] = saveAllNoticeDate;
		item["LocalCode"] = saveLocalCode;
		item["Device"] = saveDevice;
		item["DeviceName"] = saveDeviceName;
		try {
			// Status 1 only if PutUserData returns without throwing; an exception of any type
			// gives 9.
			CloudTables.PutUserData(userKey, item);
			saveUserDataStatus = 1;
		} catch (Exception e) {
			Failed("SaveUserData", e);
			saveUserDataStatus = 9;
		}
	}

	// ユーザーキーの存在チェック（userdataCount 0:未使用のキー）
	public static void QueryUserKeyProc(string userKey)
	{
		queryUserKeyStatus = 0;
		// Reset before the check, so an offline or failed call also leaves 0, which looks like an
		// unused key unless the status is checked first.
		userdataCount = 0;
		if (NotReachable("QueryUserKeyProc")) { queryUserKeyStatus = 9; return; }
		
		try {
			// Only whether a record exists is tested; its fields are not read.
			if (CloudTables.GetUserData(userKey) != null) userdataCount = 1;
			queryUserKeyStatus = 1;
		} catch (Exception e) {
			Failed("QueryUserKeyProc", e);
			queryUserKeyStatus = 9;
		}
	}

	// ユーザーデータ取得（1:取得 2:データなし 9:失敗）
	public static void QueryUserDataProc(string userKey)
	{
		Dictionary<string, object> item;
		
		queryUdStatus = 0;
		if (NotReachable("QueryUserDataProc")) { queryUdStatus = 9; return; }
		
		try {
			item = CloudTables.GetUserData(userKey);
		} catch (Exception e) {
			Failed("QueryUserDataProc", e);
			queryUdStatus = 9;
			return;
		}
		// No record gives status 2 and leaves every query* field as it was.
		if (item == null) {
			queryUdStatus = 2;
			return;
		}
		// A missing or null int field reads as 0 and a missing string field as null, through
		// ItemInt and ItemString.
		queryClearStage1 = ItemInt(item, "ClearStage1");
		queryClearStage2 = ItemInt(item, "ClearStage2");
		queryClearStage3 = ItemInt(item, "ClearStage3");
		queryClearStage4 = ItemInt(item, "ClearStage4");
		queryClearStage5 = ItemInt(item, "ClearStage5");
		queryStar1 = ItemString(item, "Star1");
		queryStar2 = ItemString(item, "Star2");
		queryStar3 = ItemString(item, "Star3");
		queryStar4 = ItemString(item, "Star4");
		queryStar5 = ItemString(item, "Star5");
		queryJewel = ItemString(item, "Jewel");
		queryCoin = ItemInt(item, "Coin");
		queryBuyCoin = ItemInt(item, "BuyCoin");
		queryBomb = ItemString(item, "Bomb");
		queryMission = ItemString(item, "Mission");
		queryGetCoin1 = ItemString(item, "GetCoin1");
		queryGetCoin2 = ItemString(item, "GetCoin2");
		queryGetCoin3 = ItemString(item, "GetCoin3");
		queryGetCoin4 = ItemString(item, "GetCoin4");
		queryGetCoin5 = ItemString(item, "GetCoin5");
		queryAchievRobo = ItemInt(item, "AchievRobo");
		queryAchievBlock = ItemInt(item, "AchievBlock");
		queryAchievBomb = ItemInt(item, "AchievBomb");
		queryAchievBakubom = ItemInt(item, "AchievBakubom");
		queryAchievHatena = ItemInt(item, "AchievHatena");
		queryAchievSplitRobo = ItemInt(item, "AchievSplitRobo");
		queryAchievJewel = ItemInt(item, "AchievJewel");
		queryAchievRank = ItemString(item, "AchievRank");
		queryAchievRank2 = ItemString(item, "AchievRank2");
		queryAchievDaruma = ItemInt(item, "AchievDaruma");
		queryHelpTips = ItemString(item, "HelpTips");
		queryLastBoss = ItemInt(item, "LastBoss");
		queryFirstBomb8 = ItemInt(item, "FirstBomb8");
		queryUserName = ItemString(item, "UserName");
		queryRoboInfo = ItemString(item, "RoboInfo");
		queryCatapaltSpeed = ItemInt(item, "CatapaltSpeed");
		queryTurnCatapalt = ItemInt(item, "TurnCatapalt");
		queryLaserSight = ItemInt(item, "LaserSight");
		queryOpenWorld = ItemString(item, "OpenWorld");
		queryClearWorld = ItemString(item, "ClearWorld");
		queryItemJewelUp = ItemInt(item, "ItemJewelUp");
		queryItemEnergyUp = ItemInt(item, "ItemEnergyUp");
		queryItemInfiniteEnergy = ItemInt(item, "ItemInfiniteEnergy");
		queryItemRapidFireBomb = ItemInt(item, "ItemRapidFireBomb");
		queryItemPinPointBomb = ItemInt(item, "ItemPinPointBomb");
		queryTrialLaserSight = ItemInt(item, "TrialLaserSight");
		queryTrialBomb5 = ItemInt(item, "TrialBomb5");
		queryChargesOn = ItemInt(item, "ChargesOn");
		queryReviewOn = ItemInt(item, "ReviewOn");
		queryAdventRobo = ItemString(item, "AdventRobo");
		queryAdventRoboCount1 = ItemInt(item, "AdventRoboCount1");
		queryAdventRoboCount2 = ItemInt(item, "AdventRoboCount2");
		queryAdventRoboCount3 = ItemInt(item, "AdventRoboCount3");
		queryVersionNo = ItemInt(item, "VersionNo");
		queryAllNoticeDate = ItemString(item, "AllNoticeDate");
		queryLocalCode = ItemString(item, "LocalCode");
		// Set only after every field is copied, so a caller that sees 1 can read all of them.
		queryUdStatus = 1;
	}

	//--機種変更チケット------------
	// チケット発行（パスコードを保存、ステータス0:未使用）
	public static void SaveTicketProc(string userKey, string passCode, string saveDate)
	{
		Ticket ticket = new Ticket();
		
		saveTicketStatus = 0;
		if (NotReachable("SaveTicketProc")) { saveTicketStatus = 9; return; }
		
		ticket.userKey = userKey;
		ticket.passCode = passCode;
		// A new ticket always starts at "0" together with the passcode and date given.
		ticket.status = "0";
		ticket.saveDate = saveDate;
		try {
			CloudTables.PutTicket(ticket);
			saveTicketStatus = 1;
		} catch (Exception e) {
			Failed("SaveTicketProc", e);
			saveTicketStatus = 9;
		}
	}

	// チケット取得（queryTicketData 0件:チケットなし）
	public static void QueryTicketProc(string userKey)
	{
		Ticket ticket;
		TicketData data;
		
		queryTicketStatus = 0;
		// Replaced before the reachability check, so offline, failure and no ticket all leave it
		// empty; only the status tells these cases apart.
		queryTicketData = new List<TicketData>();
		if (NotReachable("QueryTicketProc")) { queryTicketStatus = 9; return; }
		
		try {
			ticket = CloudTables.GetTicket(userKey);
		} catch (Exception e) {
			Failed("QueryTicketProc", e);
			queryTicketStatus = 9;
			return;
		}
		// GetTicket returns a single ticket, so the list ends with zero or one entries.
		if (ticket != null) {
			data = new TicketData();
			data.myPassCode = ticket.passCode;
			data.myTicketStatus = ticket.status;
			queryTicketData.Add(data);
		}
		queryTicketStatus = 1;
	}

	// チケット使用済み（ステータス1:引継ぎ済み）
	public static void UpdateTicketProc(string userKey, string inheritingDate)
	{
		Ticket ticket;
		
		updateTicketStatus = 0;
		if (NotReachable("UpdateTicketProc")) { updateTicketStatus = 9; return; }
		
		try {
			ticket = CloudTables.GetTicket(userKey);
			// A missing ticket is thrown as an exception so that it ends in status 9, the same way
			// as a table failure.
			if (ticket == null) throw new CloudException("no ticket for " + userKey);
			ticket.status = "1";
			ticket.inheritingDate = inheritingDate;
			// Writes back the ticket as read, with only status and inheritingDate changed;
			// passCode and saveDate are kept.
			CloudTables.PutTicket(ticket);
			updateTicketStatus = 1;
		} catch (Exception e) {
			Failed("UpdateTicketProc", e);
			updateTicketStatus = 9;
		}
	}

	//--ランキング------------
	// ランキング保存（stage:"s"+ステージ番号、ハイスコアは大きい方、ベストタイムは0以外の小さい方を残す）
	public static void SaveRanking(string userKey, string stage, int bestTime, int highScore, string userName, string testFlg)
	{
		RankingRecord record = null;
		
		// No status is kept: an offline call returns silently and a failure is only logged.
		if (NotReachable("SaveRanking")) return;
		
		try {
			// Reads the whole stage and picks the caller's record by key; if several match, the
			// last one seen is the one updated.
			foreach (RankingRecord r in CloudTables.QueryRanking(stage)) {
				if (r.userKey == userKey) record = r;
			}
			if (record == null) {
				record = new RankingRecord();
				record.stage = stage;
				record.userKey = userKey;
			}
			// Example: a stored score of 1200 stays when 900 is sent. With a stored time of 0,
			// sending 45 stores 45; later 50 is ignored and 40 replaces it.
			if (highScore > record.highScore) record.highScore = highScore;
			if (bestTime > 0 && (record.bestTime == 0 || bestTime < record.bestTime)) record.bestTime = bestTime;
			// Name, version and test flag are overwritten on every save, even when neither the
			// score nor the time improved.
			record.userName = userName;
			record.versionNo = saveRankingVersionNo;
			record.testFlg = testFlg;
			CloudTables.PutRanking(record);
		} catch (Exception e) {
			Failed("SaveRanking", e);
		}
	}

	// ランキング取得（上位5件と、渡したスコア・タイムの順位）
	// 0のスコア・タイムは記録なしとして順位に入れない
	public static void GetRankingProc(string stage, string score, string bestTime)
	{
		List<RankingRecord> records;
		int myScore;
		int myTime;
		ScoreRanker scoreRanker;
		BestTimeRanker timeRanker;
		
		queryStatus = 0;
		// The lists and ranks are cleared before the check, so an offline or failed call leaves
		// empty lists and ranks of 0.
		topScoreRankers = new List<ScoreRanker>();
		topBestTimeRankers = new List<BestTimeRanker>();
		myScoreRank = 0;
		myBestTimeRank = 0;
		if (NotReachable("GetRankingProc")) { queryStatus = 9; return; }
		
		try {
			records = CloudTables.QueryRanking(stage);
		} catch (Exception e) {
			Failed("GetRankingProc", e);
			queryStatus = 9;
			return;
		}
		// A null or non-numeric string parses to 0, which is then treated as no score or no time.
		int.TryParse(score, out myScore);
		int.TryParse(bestTime, out myTime);
		
		//ハイスコア（大きい順、同点は先に記録した順）
		foreach (RankingRecord r in records.Where(x => x.highScore > 0).OrderByDescending(x => x.highScore).Take(RANKER_COUNT)) {
			scoreRanker = new ScoreRanker();
			scoreRanker.userkey = r.userKey;
			scoreRanker.userName = r.userName;
			scoreRanker.highScore = r.highScore;
			topScoreRankers.Add(scoreRanker);
		}
		//ベストタイム（小さい順、同タイムは先に記録した順）
		foreach (RankingRecord r in records.Where(x => x.bestTime > 0).OrderBy(x => x.bestTime).Take(RANKER_COUNT)) {
			timeRanker = new BestTimeRanker();
			timeRanker.bestTimeUserkey = r.userKey;
			timeRanker.bestTimeUserName = r.userName;
			timeRanker.bestTime = r.bestTime;
			topBestTimeRankers.Add(timeRanker);
		}
		
		//自分の順位 = 自分より良い記録の数 + 1（同点は同順位）
		myScoreRank = records.Count(x => x.highScore > 0 && x.highScore > myScore) + 1;
		// Example: with stored times 30, 40 and 0, a time of 35 gives 1 + 1 = rank 2, and a time
		// of 0 falls to the else branch, giving 2 + 1 = 3.
		if (myTime > 0) myBestTimeRank = records.Count(x => x.bestTime > 0 && x.bestTime < myTime) + 1;
		else myBestTimeRank = records.Count(x => x.bestTime > 0) + 1;		//タイムなしは最下位
		
		queryStatus = 1;
	}

	// 自分のランキングデータ取得（myRankingData 0件:記録なし）
	public static void QueryMyRankingProc(string userKey, string stage)
	{
		List<RankingRecord> records;
		MyRankingData data;
		
		queryRankingStatus = 0;
		// Cleared before the check; an empty list can mean no record, offline or failure, so the
		// status decides which.
		myRankingData = new List<MyRankingData>();
		if (NotReachable("QueryMyRankingProc")) { queryRankingStatus = 9; return; }
		
		try {
			records = CloudTables.QueryRanking(stage);
		} catch (Exception e) {
			Failed("QueryMyRankingProc", e);
			queryRankingStatus = 9;
			return;
		}
		// Scans every record of the stage rather than asking the table for one key.
		foreach (RankingRecord r in records) {
			if (r.userKey != userKey) continue;
			data = new MyRankingData();
			data.myRankingScore = r.highScore;
			data.myRankingBtime = r.bestTime;
			myRankingData.Add(data);
		}
		queryRankingStatus = 1;
	}

	//--お知らせ------------
	// 全ユーザーへのお知らせ（言語が同じで、noticeDateより新しいもの。古い順）
	public static void GetAllUserNoticeMessage(string localCode, string noticeDate)
	{
		List<Notice> notices;
		
		allNoticeQueryStatus = 0;
		readNoticeMessage = new List<NoticeMessageData>();
		if (NotReachable("GetAllUserNoticeMessage")) { allNoticeQueryStatus = 9; return; }
		
		try {
			// All filtering and sorting by language and date is done below, on the list the table
			// returns.
			notices = CloudTables.QueryNotices(null);
		} catch (Exception e) {
			Failed("GetAllUserNoticeMessage", e);
			allNoticeQueryStatus = 9;
			return;
		}
		// Dates are compared as ordinal strings, so they order correctly only in a single
		// fixed-width format (for example "9" sorts after "10"). Null dates and a null noticeDate
		// become empty strings, so an empty noticeDate lets every notice with a non-empty date
		// through.
		foreach (Notice n in notices.Where(x => x.localCode == localCode && string.CompareOrdinal(x.date ?? string.Empty, noticeDate ?? string.Empty) > 0).OrderBy(x => x.date ?? string.Empty, StringComparer.Ordinal)) {
			readNoticeMessage.Add(ToNoticeMessage(n));
		}
		allNoticeQueryStatus = 1;
	}

	// 個別ユーザーへのお知らせ（新しい順）
	public static void GetNoticeMessageProc(string userKey)
	{
		List<Notice> notices;
		
		noticeQueryStatus = 0;
		readNoticeMessage = new List<NoticeMessageData>();
		if (NotReachable("GetNoticeMessageProc")) { noticeQueryStatus = 9; return; }
		
		try {
			// An empty key is thrown so that it ends in status 9 without a query being made.
			if (string.IsNullOrEmpty(userKey)) throw new CloudException("a key is empty");
			notices = CloudTables.QueryNotices(userKey);
		} catch (Exception e) {
			Failed("GetNoticeMessageProc", e);
			noticeQueryStatus = 9;
			return;
		}
		// Newest first by the same ordinal comparison; notices with a null date become empty
		// strings and so sort last.
		foreach (Notice n in notices.OrderByDescending(x => x.date ?? string.Empty, StringComparer.Ordinal)) {
			readNoticeMessage.Add(ToNoticeMessage(n));
		}
		noticeQueryStatus = 1;
	}

	//--共通------------
	private static NoticeMessageData ToNoticeMessage(Notice n)
	{
		// Field-by-field copy, shared by both notice methods so their entries have the same shape.
		NoticeMessageData data = new NoticeMessageData();
		data.myNoticeDate = n.date;
		data.myNoticeNo = n.no;
		data.myNoticeDetail = n.detail;
		data.myNoticeTitle = n.title;
		data.myNoticeMessage = n.message;
		return data;
	}

	// 端末がオフラインならサーバーに繋がない
	private static bool NotReachable(string proc)
	{
		// Only NotReachable stops the call; a carrier or local-network connection goes ahead, and
		// any failure after that is caught by the caller's try.
		if (Application.internetReachability != NetworkReachability.NotReachable) return false;
		// The offline message is logged only in debug builds, while Failed logs in every build.
		if (Debug.isDebugBuild) Debug.Log("AWSController." + proc + ": not reachable");
		return true;
	}

	private static void Failed(string proc, Exception e)
	{
		// Only the exception message is logged, not its stack trace.
		Debug.Log("AWSController." + proc + " failed: " + e.Message);
	}

	private static int ItemInt(Dictionary<string, object> item, string name)
	{
		object value;
		// A missing key and a null value both give 0, so a stored 0 cannot be told apart from an
		// absent field.
		if (!item.TryGetValue(name, out value) || value == null) return 0;
		// Convert.ToInt32 accepts boxed numbers and numeric strings; a non-numeric string throws
		// FormatException.
		return Convert.ToInt32(value);
	}

	private static string ItemString(Dictionary<string, object> item, string name)
	{
		object value;
		// Absent or null gives null; any other value is turned into text by Convert.ToString, so a
		// stored number comes back as its digits.
		if (!item.TryGetValue(name, out value) || value == null) return null;
		return Convert.ToString(value);
	}
}
