using System;
using System.Collections.Generic;
using System.Linq;
using GameServerStub;
using iGUI;
using UnityEngine;
using Xunit;

// Record upload, ranking and the start-up check against the game-server stand-in on 127.0.0.1:18080.
public class ServerTests : Play
{
	// An arcade race ended as the race screen leaves it (button3: score, flag 86, mode), then the menu starts again.
	void BackFromRace (int score)
	{
		// The first boot creates the save file. Later calls keep it, so a name saved earlier is
		// still there.
		if (!System.IO.File.Exists (System.IO.Path.Combine (Data, "FWHD.DAT"))) Boot ();
		ES2.Save<int> (score, S (84));
		ES2.Save<int> (1, S (86));
		ES2.Save<int> (2, S (87));
		// This boot reads the three keys and opens the record dialog.
		Boot ();
	}

	static string[] Rows ()
	{
		iGUILabel[] names = Field<iGUILabel[]> (World, "g_rank_iGUI_Name"), values = Field<iGUILabel[]> (World, "g_rank_iGUI_Value");
		// Disabled rows are skipped, so an empty array means no ranking is shown.
		return Enumerable.Range (0, names.Length).Where (i => names [i].enabled).Select (i => names [i].label.text + " " + values [i].label.text).ToArray ();
	}

	static string TotalArcade (GameServer server)
	{
		// The reply is tab-separated, for example name, 1500 and 0.
		return server.Answer ("getIndvDailyTotal2", new Dictionary<string, string> { { "strType", "TScore" }, { "strGet", "Total" } });
	}

	[Fact]
	public void NameAndRecordUpload_PostsTheScore_SavesNameAndNewUid ()
	{
		using (GameServer server = Server ()) {
			BackFromRace (1500);
			Assert.True (On ("container19"));
			Assert.Equal ("1500", Text ("label2"));
			// A two-letter name is refused: the dialog stays open and key 25 is not written.
			Run ("type textfield1 Al", "click button41");
			Assert.True (On ("container19"));
			Assert.Equal ("", Saved<string> (25));
			Run ("type textfield1 Alice", "click button41");
			Frames (40);
			Assert.Equal ("Alice", Saved<string> (25));
			Assert.Equal (1, Saved<int> (34));
			Assert.False (On ("container19"));
			Assert.True (On ("container11"));
			Assert.Equal ("Alice\t1500\t0", TotalArcade (server));
			Assert.Empty (Engine.Errors);
		}
	}

	[Fact]
	public void NameAndRecordUpload_LongNameRefused_BadReplyRetried_SkipPostsNothing ()
	{
		BackFromRace (1500);
		Run ("type textfield1 ThirteenChars", "click button41");
		Assert.True (On ("container19"));
		Assert.True (On ("button41"));
		Assert.Equal ("", Saved<string> (25));
		Run ("type textfield1 Bob", "click button41");
		Frames (5);
		Assert.True (On ("image203"));
		Assert.True (On ("button41"));
		Assert.True (On ("container19"));
		using (GameServer server = Server ()) {
			Run ("click button41");
			Frames (40);
			Assert.False (On ("image203"));
			Assert.False (On ("container19"));
			Assert.Equal ("Bob\t1500\t0", TotalArcade (server));

			BackFromRace (700);
			// The saved name fills in the next dialog. image188 skips the upload, so the total
			// stays 1500.
			Assert.Equal ("Bob", ((iGUITextfield)E ("textfield1")).value);
			Run ("click image188");
			Frames (5);
			Assert.False (On ("container19"));
			Assert.True (On ("container11"));
			Assert.Equal ("Bob\t1500\t0", TotalArcade (server));
		}
	}

	[Fact]
	public void Ranking_ShowsTheRowsPostedBefore_OnALaterStart ()
	{
		using (GameServer server = Server ()) {
			// These rows are posted before Alice's, so the ranking shows three rows sorted by
			// score.
			server.Answer ("postScoreT3", new Dictionary<string, string> { { "UID", "0" }, { "name", "Cara" }, { "TScore", "2000" }, { "DScore", "2000" }, { "CarID", "2" }, { "nType", "0" } });
			server.Answer ("postScoreT3", new Dictionary<string, string> { { "UID", "0" }, { "name", "Dan" }, { "TScore", "900" }, { "DScore", "900" }, { "CarID", "1" }, { "nType", "0" } });
			BackFromRace (1500);
			Run ("type textfield1 Alice", "click button41");
			Frames (40);

			Boot ();
			Run ("click button6");
			Assert.True (On ("container20"));
			Run ("select dropDownList1 5");
			Assert.Equal (new[] { "Cara 2000", "Alice 1500", "Dan 900" }, Rows ());
			Assert.False (On ("image201"));
			// button48 empties the list. Choosing entry 14 and pressing button49 fills it again
			// and saves 14 under key 32.
			Run ("click button48");
			Assert.Empty (Rows ());
			Assert.Equal (Field<string> (World, "g_str_LB_T_17_2"), Text ("label17"));
			Run ("select dropDownList1 14", "click button49");
			Assert.Equal (new[] { "Cara 2000", "Alice 1500", "Dan 900" }, Rows ());
			Assert.False (E ("button48").passive);
			Assert.Equal (14, Saved<int> (32));
			Assert.Empty (Engine.Errors);
		}
	}

	[Fact]
	public void Ranking_ServerDown_ShowsErrorImage_MenuKeepsWorking ()
	{
		Boot ();
		Run ("click button6");
		Assert.True (On ("container20"));
		// With no server, image201 marks the failure, no rows appear, and the list can still be
		// used.
		Assert.True (On ("image201"));
		Assert.Empty (Rows ());
		Assert.False (E ("dropDownList1").passive);
		Run ("click button42", "click button5");
		Assert.True (On ("container15"));
		Assert.False (On ("container20"));
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void StartUpCheck_AppliesServerTimeAndVersionNote ()
	{
		using (GameServer server = Server ()) {
			server.Version = "2.0.0";
			// 20:30 UTC: 3 h 30 min to the end of the UTC day; the server's day ends 8 hours earlier, so 19 h are left.
			server.Clock = () => DateTimeOffset.UtcNow.ToUnixTimeSeconds () / 86400 * 86400 + 73800;
			Boot ();
			Assert.Contains ("2.0.0", Text ("label57"));
			Assert.StartsWith ("Daily ranking: 19 \"", Text ("label50"));
			long local = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
			// Key 35 holds the server-minus-local offset, key 36 the local start time, and key 200
			// this device's id.
			Assert.InRange (server.Clock () - local - Saved<long> (35), -5, 5);
			Assert.InRange (local - Saved<long> (36), 0, 60);
			Assert.Equal (SystemInfo.deviceUniqueIdentifier, Saved<string> (200));
			Assert.Empty (Engine.Errors);
		}
	}

	[Fact]
	public void DeviceCheck_SameDeviceKept_NoPostWithinADay_OtherDeviceSaveReset ()
	{
		using (GameServer server = Server ()) {
			Boot ();
			Assert.Equal (8888, Money);
			server.Version = "3.0.0";
			// A second start keeps the money and does not show the new version.
			Boot ();
			Assert.Equal (8888, Money);
			Assert.DoesNotContain ("3.0.0", Text ("label57"));
			// A save that carries another device's id is reset to 0 coins on the next start.
			ES2.Save<string> ("5f0c-another-device", S (200));
			Boot ();
			Assert.Equal (0, Money);
			Assert.Equal (0, Saved<int> (0));
			// The reset's save carries this device's id, so the next start keeps what was won since.
			ES2.Save<int> (600, S (0));
			Boot ();
			Assert.Equal (600, Money);
			Assert.Empty (Engine.Errors);
		}
	}
}
