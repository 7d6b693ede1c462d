// Stand-in for the game's web server (the app_db/fwhd/*.php pages, GameBase entries S[184..192]),
// which can't be had here. Written from what iGUICode_World posts (WWWForm fields named by
// XML_DB.BaseValue_2_Game) and from how it parses each reply. Keeps everything in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace GameServerStub
{
	public sealed class GameServer : IDisposable
	{
		class Record { public string Kind; public int Uid; public int Total; public int Daily; public long DailyTime; public int CarId; }

		// Ranking type asked by GetIndvDailyTotal (strType, S[132]) -> kind the posts store it under.
		static readonly Dictionary<string, string> RankKinds = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
			{ "DScore", "arcade" }, { "TScore", "arcade" }, { "DCareer", "career" }, { "TCareer", "career" },
			{ "D_AddCoin", "addcoins" }, { "AddCoins", "addcoins" }, { "D_AdvClick", "advclicks" }, { "nAdv", "advclicks" },
			{ "D_FBShare", "fbshares" }, { "nFB", "fbshares" }, { "D_Cars", "cars" }, { "TCars", "cars" },
			{ "D_Scene", "scenes" }, { "TScenes", "scenes" }, { "D_Gift", "gift" }, { "TGift", "gift" },
			{ "D_Multi", "multi" }, { "TMulti", "multi" } };

		readonly HttpListener listener = new HttpListener();
		readonly object gate = new object();
		readonly Dictionary<int, string> names = new Dictionary<int, string>();
		readonly Dictionary<string, Record> records = new Dictionary<string, Record>(); // key "kind/uid"
		int nextUid = 1;
		Thread loop;

		public int Port { get; private set; }
		/// <summary>Version sent to the start-up post; null answers the version the game posted (no update note).</summary>
		public string Version { get; set; }
		/// <summary>Status sent to the start-up post ("upgrade" forces the update dialog).</summary>
		public string Status { get; set; } = "normal";
		/// <summary>Server time in unix seconds (the game parses it with int.Parse and keeps the delta to its own clock).</summary>
		public Func<long> Clock { get; set; } = () => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

		public GameServer(int port)
		{
			Port = port;
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		}

		public void Start()
		{
			listener.Start();
			loop = new Thread(Serve) { IsBackground = true, Name = "GameServer" };
			loop.Start();
		}

		public void Stop()
		{
			if (!listener.IsListening) return;
			listener.Stop();
			loop.Join(2000);
		}

		public void Dispose() { Stop(); listener.Close(); }

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); } catch (Exception) { return; }
				try
				{
					string path = ctx.Request.Url.AbsolutePath;
					string page = path.StartsWith("/app_db/fwhd/") && path.EndsWith(".php") ? path.Substring(13, path.Length - 17) : "";
					string reply;
					lock (gate) reply = Answer(page, ReadForm(ctx.Request));
					ctx.Response.StatusCode = reply == null ? 404 : 200;
					byte[] body = Encoding.UTF8.GetBytes(reply ?? "no such page");
					ctx.Response.ContentType = "text/plain; charset=utf-8";
					ctx.Response.ContentLength64 = body.Length;
					ctx.Response.OutputStream.Write(body, 0, body.Length);
					ctx.Response.Close();
				}
				catch (Exception) { try { ctx.Response.Abort(); } catch (Exception) { } }
			}
		}

		/// <summary>The reply text for one page (the file name without ".php"), or null for an unknown page.</summary>
		public string Answer(string page, IDictionary<string, string> f)
		{
			switch (page)
			{
			case "postScoreT3": { // PostScoreT3: "done0" = known player; "done1_<uid>" = new uid, saved by the game
				int uid = Int(f, "UID"), total, daily, car;
				if (!TryInt(f, "TScore", out total) || !TryInt(f, "DScore", out daily) || !TryInt(f, "CarID", out car)) return "error";
				bool known = Register(ref uid, Get(f, "name"));
				Store(Int(f, "nType") == 1 ? "career" : "arcade", uid, total, daily, car);
				return known ? "done0" : "done1_" + uid;
			}
			case "postIndiv3": { // PostIndiv: "done0_<uid>", arr[1] is always read as the uid
				int uid = Int(f, "UID"), total, daily;
				string kind = Get(f, "strType").ToLowerInvariant();
				if (kind == "" || !TryInt(f, "nTotal", out total) || !TryInt(f, "nDaily", out daily)) return "error";
				Register(ref uid, Get(f, "name"));
				Store(kind, uid, total, daily, 0);
				return "done0_" + uid;
			}
			case "InitGameRun2": { // Post_GameInit splits on '_' and '\n': [1] time, [2] version, [4..7] Facebook, [8] coins to deduct, [10] status
				string ver = Clean(Version ?? Get(f, "Version"));
				string site = "http://127.0.0.1:" + Port + "/";
				return string.Join("_", "PassInit0", Clock().ToString(), ver == "" ? "1.0.0" : ver, Int(f, "UID").ToString(),
					site, "Battle Racing", site + "logo.jpg", "Race, shoot and win.", "0", "0", Clean(Status));
			}
			case "getIndvDailyTotal2": return Ranking(f);
			case "postAddCoins": case "postPurchased_T2": case "postText": case "postUDID_T2": return "done";
			default: return null;
			}
		}

		// GetIndvDailyTotal: rows "name\tscore\tcarId" joined by '\n', best first; "Empty" when none
		// (an empty body is the game's "server unreachable").
		string Ranking(IDictionary<string, string> f)
		{
			string type = Get(f, "strType"), kind;
			if (!RankKinds.TryGetValue(type, out kind)) kind = type.ToLowerInvariant();
			bool daily = Get(f, "strGet") == "Daily";
			long dayStart = Int(f, "BaseTimeStart"); // unix seconds of the game's day start
			int limit;
			if (!TryInt(f, "limit", out limit)) limit = 15;
			var rows = records.Values.Where(r => r.Kind == kind && (!daily || (r.DailyTime >= dayStart && r.DailyTime < dayStart + 86400)))
				.OrderByDescending(r => daily ? r.Daily : r.Total).ThenBy(r => r.Uid).Take(Math.Max(0, limit))
				.Select(r => names[r.Uid] + "\t" + (daily ? r.Daily : r.Total) + "\t" + r.CarId).ToList();
			return rows.Count == 0 ? "Empty" : string.Join("\n", rows);
		}

		// A posted uid above 0 is kept (also one from before a restart of this stand-in); 0 or -1 gets the next one.
		bool Register(ref int uid, string name)
		{
			bool known = uid > 0;
			if (!known) { while (names.ContainsKey(nextUid)) nextUid++; uid = nextUid++; }
			else if (uid >= nextUid) nextUid = uid + 1;
			name = name.Replace('\t', ' ').Replace('\n', ' ').Replace('\r', ' ');
			if (name != "" || !names.ContainsKey(uid)) names[uid] = name;
			return known;
		}

		void Store(string kind, int uid, int total, int daily, int carId)
		{
			records[kind + "/" + uid] = new Record { Kind = kind, Uid = uid, Total = total, Daily = daily, DailyTime = Clock(), CarId = carId };
		}

		static string Clean(string s) { return (s ?? "").Replace('_', '.').Replace('\n', ' ').Replace('\r', ' '); }
		static string Get(IDictionary<string, string> f, string key) { string v; return f.TryGetValue(key, out v) ? v : ""; }
		static int Int(IDictionary<string, string> f, string key) { int n; return TryInt(f, key, out n) ? n : 0; }
		static bool TryInt(IDictionary<string, string> f, string key, out int n) { return int.TryParse(Get(f, key).Trim(), out n); }

		// Form fields of the body (x-www-form-urlencoded, as WWWForm posts them).
		static Dictionary<string, string> ReadForm(HttpListenerRequest req)
		{
			var f = new Dictionary<string, string>();
			using (var reader = new StreamReader(req.InputStream, Encoding.UTF8)) AddEncoded(f, reader.ReadToEnd());
			return f;
		}

		static void AddEncoded(Dictionary<string, string> f, string text)
		{
			foreach (string pair in text.Split('&'))
			{
				if (pair == "") continue;
				int eq = pair.IndexOf('=');
				string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
				if (!f.ContainsKey(key)) f[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
			}
		}
	}
}
