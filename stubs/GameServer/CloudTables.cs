// Stand-in for the game's cloud server (not rebuilt): the tables that the game kept in the cloud
// (AWS DynamoDB, reached through the AWS SDK) are kept here in memory, for this process only, or in the
// file named by BAKUROBO_SERVER, read before each call and written after each change, so that runs share them.
// Every query answers from what was stored; nothing is made up. Notices are written by the game's
// operators: into that file, or a test adds them with AddNotice; Clear forgets everything.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace GameServer
{
	/// <summary>A call the server could not answer (it is down, or the request is not valid).</summary>
	public class CloudException : Exception
	{
		public CloudException(string message) : base(message) { }
	}

	/// <summary>A ticket for moving a player's data to another device: status "0" issued, "1" used.</summary>
	public class Ticket
	{
		public string userKey;
		public string passCode;
		public string status;
		public string saveDate;
		public string inheritingDate;
		public Ticket Copy() => (Ticket)MemberwiseClone();
	}

	/// <summary>A player's record on one stage's ranking ("s1", "s2", ...): 0 means no score or no time.</summary>
	public class RankingRecord
	{
		public string stage;
		public string userKey;
		public string userName;
		public int highScore;
		public int bestTime;
		public int versionNo;
		public string testFlg;
		public RankingRecord Copy() => (RankingRecord)MemberwiseClone();
	}

	/// <summary>A notice from the operators: to one player (userKey), or to every player of a language (userKey empty).</summary>
	public class Notice
	{
		public string userKey;
		public string localCode;
		/// <summary>yyyyMMddHHmm, as the game writes its own notice dates.</summary>
		public string date;
		public string no;
		public int detail;
		public string title;
		public string message;
		public Notice Copy() => (Notice)MemberwiseClone();
	}

	public static class CloudTables
	{
		static readonly Dictionary<string, Dictionary<string, object>> userData = new Dictionary<string, Dictionary<string, object>>();
		static readonly Dictionary<string, Ticket> tickets = new Dictionary<string, Ticket>();
		static readonly List<RankingRecord> rankings = new List<RankingRecord>();
		static readonly List<Notice> notices = new List<Notice>();

		/// <summary>While true every call fails with CloudException, as when the server cannot be reached.</summary>
		public static bool down;

		static void Check(string key)
		{
			if (down) throw new CloudException("the server does not answer");
			if (string.IsNullOrEmpty(key)) throw new CloudException("a key is empty");
		}

		// ---- the file: {"userData": {key: {attribute: int or string}}, "tickets": [...], "rankings": [...], "notices": [...]} ----
		class Tables
		{
			public Dictionary<string, Dictionary<string, object>> userData;
			public List<Ticket> tickets;
			public List<RankingRecord> rankings;
			public List<Notice> notices;
		}
		static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		static string FilePath => Environment.GetEnvironmentVariable("BAKUROBO_SERVER");

		/// <summary>With a file named, the tables as the file stands (a missing file is an empty server), so every launch and run sees the others' changes.</summary>
		static void Read()
		{
			if (string.IsNullOrEmpty(FilePath)) return;
			Tables t = File.Exists(FilePath) ? JsonSerializer.Deserialize<Tables>(File.ReadAllText(FilePath), json) : new Tables();
			userData.Clear(); tickets.Clear(); rankings.Clear(); notices.Clear();
			foreach (var u in t.userData ?? new Dictionary<string, Dictionary<string, object>>())
				userData[u.Key] = u.Value.ToDictionary(a => a.Key, a => Value(a.Value));
			foreach (Ticket k in t.tickets ?? new List<Ticket>()) tickets[k.userKey] = k;
			rankings.AddRange(t.rankings ?? new List<RankingRecord>());
			notices.AddRange(t.notices ?? new List<Notice>());
		}

		/// <summary>A value read back keeps the type it was stored with: int or string.</summary>
		static object Value(object v) => v is JsonElement e ? (e.ValueKind == JsonValueKind.Number ? e.GetInt32() : e.GetString()) : v;

		/// <summary>With a file named, the tables written to it after a change.</summary>
		static void Write()
		{
			if (string.IsNullOrEmpty(FilePath)) return;
			File.WriteAllText(FilePath, JsonSerializer.Serialize(new Tables { userData = userData, tickets = tickets.Values.ToList(), rankings = rankings, notices = notices }, json));
		}

		/// <summary>Forgets every table and brings the server back up.</summary>
		public static void Clear()
		{
			userData.Clear(); tickets.Clear(); rankings.Clear(); notices.Clear();
			down = false;
		}

		// ---- user data: one item (attribute name to string or int) per user key ----
		public static void PutUserData(string userKey, IDictionary<string, object> item)
		{
			Check(userKey);
			Read();
			userData[userKey] = new Dictionary<string, object>(item);
			Write();
		}

		/// <summary>The stored item, or null if this user key has none.</summary>
		public static Dictionary<string, object> GetUserData(string userKey)
		{
			Check(userKey);
			Read();
			return userData.TryGetValue(userKey, out var item) ? new Dictionary<string, object>(item) : null;
		}

		// ---- tickets: one per user key, the last one issued ----
		public static void PutTicket(Ticket ticket)
		{
			Check(ticket?.userKey);
			Read();
			tickets[ticket.userKey] = ticket.Copy();
			Write();
		}

		/// <summary>The ticket of this user key, or null.</summary>
		public static Ticket GetTicket(string userKey)
		{
			Check(userKey);
			Read();
			return tickets.TryGetValue(userKey, out var t) ? t.Copy() : null;
		}

		// ---- rankings: one record per stage and user key, in the order first saved ----
		public static void PutRanking(RankingRecord record)
		{
			Check(record?.userKey);
			Check(record.stage);
			Read();
			int i = rankings.FindIndex(r => r.stage == record.stage && r.userKey == record.userKey);
			if (i >= 0) rankings[i] = record.Copy(); else rankings.Add(record.Copy());
			Write();
		}

		/// <summary>Every record of one stage, in the order first saved.</summary>
		public static List<RankingRecord> QueryRanking(string stage)
		{
			Check(stage);
			Read();
			return rankings.Where(r => r.stage == stage).Select(r => r.Copy()).ToList();
		}

		// ---- notices ----
		/// <summary>Adds an operator's notice (to one player if userKey is set, else to every player of its localCode).</summary>
		public static void AddNotice(Notice notice)
		{
			Read();
			notices.Add(notice.Copy());
			Write();
		}

		public static void AddNotice(string userKey, string localCode, string date, string no, int detail, string title, string message) =>
			AddNotice(new Notice { userKey = userKey, localCode = localCode, date = date, no = no, detail = detail, title = title, message = message });

		/// <summary>The notices to this user key, or to every player (userKey null or empty), in the order added.</summary>
		public static List<Notice> QueryNotices(string userKey)
		{
			if (down) throw new CloudException("the server does not answer");
			Read();
			bool toAll = string.IsNullOrEmpty(userKey);
			return notices.Where(n => toAll ? string.IsNullOrEmpty(n.userKey) : n.userKey == userKey).Select(n => n.Copy()).ToList();
		}
	}
}
