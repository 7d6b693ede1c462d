using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	static readonly string[] Screens = { "container2", "container3", "container5", "container6", "container7", "container9", "container15", "container20", "container34" };

	// Boots, picks English in the first-run language dialog and closes the daily reward panel.
	void BootToHome ()
	{
		Home ();
		Frames (2);
	}

	static void OnlyScreen (string container)
	{
		foreach (string c in Screens) Assert.True (On (c) == (c == container), c + " should be " + (c == container ? "on" : "off"));
	}

	static string Table (string lang, string var, string seq = "0")
	{
		string file = Path.Combine (Resources.Root, "xml", "Language_world_" + lang + ".xml");
		return XDocument.Load (file).Root.Elements ("BTN").First (b => (string)b.Attribute ("Var") == var || (string)b.Attribute ("Name") == var && (string)b.Attribute ("SEQ") == seq).Attribute ("TEXT").Value;
	}

	[Fact]
	public void StartUp_LoadsTables_ShowsHomeWithStartingCoins_AndAsksForLanguage ()
	{
		Boot ();
		Assert.True (XML_DB.g_bLoad_Done);
		Assert.Equal (4, XML_DB.g_lis_Car.Count);
		Assert.True (On ("container2"));
		Assert.True (On ("container25"));
		Assert.Equal (8888, Money);
		Assert.Contains ("8,888", Text ("label55"));
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void StartUp_SecondStartOnSameFolder_LoadsTheSave ()
	{
		BootToHome ();
		Assert.True (Field<bool> (World, "g_b_newbie"));
		ES2.Save<int> (5000, S (0));
		Boot ();
		Assert.False (Field<bool> (World, "g_b_newbie"));
		Assert.Equal (5000, Money);
		Assert.Contains ("5,000", Text ("label55"));
		Assert.False (On ("container25"));
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void MoveBetweenScreens_EachButtonOpensItsScreen_AndBackReturnsHome ()
	{
		BootToHome ();
		OnlyScreen ("container2");
		foreach (var (open, screen, back) in new[] { ("button4", "container9", "button33"), ("button5", "container15", "button30"),
			("button6", "container20", "button42"), ("button7", "container7", "button28"), ("button8", "container3", "button19"),
			("button9", "container5", "button21"), ("button98", "container6", "button11") }) {
			Assert.Equal ("", Run ("click " + open));
			OnlyScreen (screen);
			Assert.Equal ("", Run ("click " + back));
			OnlyScreen ("container2");
		}
		Run ("click button98", "click button13");
		OnlyScreen (null);
		Assert.True (On ("container11") && On ("container12"));
		Run ("click button15");
		OnlyScreen ("container6");
		Assert.False (On ("container11") || On ("container12"));
		Run ("click button14");
		OnlyScreen ("container34");
		Run ("click button1");
		OnlyScreen ("container6");
		Run ("click button14", "click button2");
		OnlyScreen ("container7");
		Assert.True (On ("button29"));
		// Back from the track page goes to the career page, also after the News page (button7) was opened.
		Run ("click button28");
		OnlyScreen ("container34");
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void RulesPages_NextPageToggles_AndBackResets ()
	{
		BootToHome ();
		Run ("click button8");
		OnlyScreen ("container3");
		Run ("click button20");
		Assert.True (On ("container23"));
		Assert.False (On ("label62"));
		Run ("click button20");
		Assert.False (On ("container23"));
		Assert.True (On ("label62"));
		Run ("click button20", "click button19");
		OnlyScreen ("container2");
		Assert.False (On ("container23"));
		Assert.True (On ("label62"));
	}

	[Fact]
	public void Settings_ToggleTextsFromTable_SavedAndLoadedNextStart ()
	{
		BootToHome ();
		Run ("click button9", "click button22", "click button23", "click button24", "click button24", "click button25", "click button81");
		string[] texts = { Text ("button22"), Text ("button23"), Text ("button24"), Text ("button25"), Text ("button81") };
		Assert.Equal (new[] { "Sound: Off", "Vibration: Off", "View: 1st Person", "Music: Off", "Sensitivity: High" }, texts);
		Assert.Equal (new[] { 0, 0, 2, 0, 3 }, new[] { 7, 9, 5, 8, 33 }.Select (n => Saved<int> (n)));
		Assert.True (new[] { 6, 10, 11, 69 }.All (n => ES2.Exists (S (n))));
		Assert.Equal (0, XML_DB.g_nSet_SW_Snd);

		Boot ();
		Assert.Equal (texts, new[] { Text ("button22"), Text ("button23"), Text ("button24"), Text ("button25"), Text ("button81") });
		Assert.Equal (0, XML_DB.g_nSet_SW_Snd);
		Assert.Equal (2, Field<int> (World, "g_nSet_View"));
		Assert.Equal (3, Field<int> (World, "g_nRec_Sensitive"));
	}

	[Fact]
	public void Language_EveryFlagSwitchesTexts_SavedAndKeptAfterRestart ()
	{
		BootToHome ();
		foreach (var (flag, lang) in new[] { ("image44", "RUS"), ("image46", "IND"), ("image50", "GB"), ("image70", "SPA"),
			("image75", "KOR"), ("image76", "JAP"), ("image43", "ENG"), ("image47", "BIG5") }) {
			Run ("click button62");
			Assert.True (On ("container25"));
			Run ("click " + flag, "click button61");
			Assert.False (On ("container25"));
			Assert.Equal (lang, Saved<string> (12));
			Assert.Equal (1f, E (flag).opacity);
			Assert.Equal (Table (lang, "button5"), Text ("button5"));
			Assert.Equal (Table (lang, "button9"), Text ("button9"));
			Assert.Equal (Table (lang, "button22", "1"), Text ("button22"));
		}
		Assert.NotEqual (Table ("ENG", "button5"), Table ("BIG5", "button5"));

		Boot ();
		Assert.False (On ("container25"));
		Assert.Equal ("BIG5", XML_DB.g_str_Lang);
		Assert.Equal (Table ("BIG5", "button5"), Text ("button5"));
		Run ("click button5");
		Assert.Equal ("1. " + XML_DB.g_lis_Car [0].nam_big5, Text ("label47"));
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void ResultOnReturn_ArcadeScoreAddedToTotals_RecordDialogShown ()
	{
		BootToHome ();
		// What the race screen leaves when it goes back to the menu after an arcade (time) race.
		ES2.Save<int> (1, S (86));
		ES2.Save<int> (2, S (87));
		ES2.Save<int> (700, S (84));
		Boot ();
		Assert.True (On ("container19"));
		Assert.False (On ("container2"));
		Assert.Equal ("700", Text ("label2"));
		Assert.Equal ("700", Text ("label3"));
		Assert.Equal (Table ("ENG", "label67"), Text ("label67"));
		Assert.Equal (700, Saved<int> (26));
		Assert.Equal (700, Saved<int> (42));
		Assert.Equal (0, Saved<int> (84));
		Assert.Equal (101, Saved<int> (86));

		// Skipping the record upload goes on to the track choice of that mode.
		Run ("click image188", "frames 2");
		Assert.False (On ("container19"));
		Assert.True (On ("container11") && On ("container12"));
		Assert.Equal (11, Saved<int> (86));
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void ResultOnReturn_CareerScoreCreditedOnlyWhenCareerComplete ()
	{
		BootToHome ();
		ES2.Save<int> (300, S (215));
		ES2.Save<int> (1, S (86));
		ES2.Save<int> (3, S (87));
		ES2.Save<int> (400, S (84));
		ES2.Save<int> (0, S (214));
		Boot ();
		Assert.Equal (300, (int)Field<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> (World, "g_nRec_Acc_Score_Career"));
		Assert.Equal (300, Saved<int> (215));

		ES2.Save<int> (1, S (86));
		ES2.Save<int> (1, S (214));
		Boot ();
		Assert.True (On ("container19"));
		Assert.Equal ("400", Text ("label2"));
		Assert.Equal ("700", Text ("label3"));
		Assert.Equal ("400", Text ("label52"));
		Assert.Equal (700, Saved<int> (215));
		Assert.Equal (400, Saved<int> (216));
		Assert.Equal (0, Saved<int> (214));
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void DailyReward_OnceADay_ItemsGrantedSavedAndShown ()
	{
		Boot ();
		Assert.False (On ("container30"));
		Run ("click image43", "click button61", "frames 2");
		Assert.True (On ("container30"));
		int[] pack = XML_DB.g_lis_Item.Select (i => i.Quantity).ToArray ();
		Assert.Equal (new[] { "+" + pack [0], "+" + pack [3], "+" + pack [2], "+" + pack [1] }, new[] { Text ("label141"), Text ("label142"), Text ("label143"), Text ("label144") });
		Assert.Equal (new[] { pack [1], pack [0], pack [2], pack [3] }, new[] { Saved<int> (1), Saved<int> (2), Saved<int> (3), Saved<int> (4) });
		Run ("click button87");
		Assert.False (On ("container30"));
		Run ("click button4");
		Assert.Equal (pack [0].ToString (), Text ("label8"));

		Boot ();
		Assert.False (On ("container30"));
		Assert.Equal (pack [1], Saved<int> (1));
		Run ("click button88");
		Assert.True (On ("container30"));
		Assert.Equal ("+" + pack [1], Text ("label144"));
		Assert.Equal (pack [1], Saved<int> (1));

		ES2.Save<long> (Saved<long> (68) - 86401, S (68));
		Boot ();
		Assert.True (On ("container30"));
		Assert.Equal (2 * pack [1], Saved<int> (1));
		Assert.Equal (2 * pack [3], Saved<int> (4));
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void WebPages_EachLinkImagePrintsItsAddress ()
	{
		BootToHome ();
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			foreach (string image in new[] { "image56", "image102", "image103", "image105", "image174", "image177", "image178" })
				Assert.Equal ("", Run ("click " + image));
		} finally {
			Console.SetOut (old);
		}
		string[] urls = output.ToString ().Split ('\n').Where (l => l.StartsWith ("[Application] OpenURL ")).ToArray ();
		Assert.Equal (7, urls.Length);
		Assert.Contains (urls, l => l.EndsWith (S (82)));
		Assert.Contains (urls, l => l.EndsWith (S (83)));
	}

	[Fact]
	public void Quit_DialogCancelOrQuit_AndUpgradeNoticeQuits ()
	{
		BootToHome ();
		Run ("click button10");
		Assert.True (On ("container26"));
		Run ("click button64");
		Assert.False (On ("container26"));
		Assert.False (Engine.QuitRequested);
		Run ("click button10", "click button63");
		Assert.True (Engine.QuitRequested);

		// A save marked for a forced upgrade shows the notice; its OK button ends the game.
		ES2.Save<string> ("upgrade", S (48));
		ES2.Save<long> (DateTime.Now.Ticks / TimeSpan.TicksPerSecond, S (36));
		Boot ();
		Assert.False (Engine.QuitRequested);
		Assert.True (On ("container24"));
		Run ("click button60");
		Assert.True (Engine.QuitRequested);
	}
}
