/*
 * Drives the game's coin paths from outside services through scripted clicks and frame steps. Each
 * test first runs the UI action. It then writes the static listener fields that a service callback
 * would fill, and advances frames so the game's own code reacts. The asserts check coins, saved
 * values, on-screen text and the service log in `said`. Tests that post results wrap a `Server ()`
 * in `using`, so it is disposed even when an assert fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameServerStub;
using UnityEngine;
using Xunit;

// The coin paths that go through outside services (ads, purchases, Facebook, Google Play). The
// stand-ins never report success; each test sets the listener flag as the service would, and
// checks what the game's own code made of it.
public class ServiceTests : Play
{
	static long Now { get { return DateTime.Now.Ticks / 10000000; } }

	// The player stayed away `seconds` after clicking an ad, as the ad service reports it.
	static void AdVisit (long seconds)
	{
		SmartAdListener.g_l_time_app_pause = Now;
		SmartAdListener.g_l_time_app_resume = Now + seconds;
	}

	/// <summary>
	/// Every test begins with a fresh boot followed by the same two clicks.
	/// </summary>
	void English ()
	{
		Boot ();
		Run ("click image43", "click button61", "frames 5");
	}

	[Fact]
	public void CoinsFromAds_InterstitialClick_AddsClicksAndCoins_Saves_ThenWaits30Minutes ()
	{
		English ();
		Run ("click button70", "click button83", "frames 5");
		Assert.True (On ("container29"));
		Assert.False (On ("container27"));
		// 8888 is the coin count every test starts from, and each later credit is checked as an
		// offset from it.
		Assert.Equal (8888, Money);

		SmartAdListener.g_b_receiveinterstitialAd = true;
		Run ("click button83");
		Assert.True (On ("container27"));
		Assert.Equal ("", Run ("click button71"));
		Frames (5);
		Assert.Contains ("[SmartAd] ShowInterstitialAd: no ad received", said.ToString ());
		Assert.Equal (8888, Money);

		AdVisit (12);
		SmartAdListener.g_nAdmob_InterAdvClick = 1;
		Frames (2);
		Assert.Equal (2, SmartAdListener.g_nAdmob_InterAdvClick);
		Assert.Equal (8888 + I (11), Money);
		// The saved copy matches `Money` straight after the credit, so the two frames were enough
		// for both the credit and the save.
		Assert.Equal (8888 + I (11), Saved<int> (0));
		Assert.Equal (I (10), Saved<int> (30));
		Assert.Equal (I (10), Saved<int> (28));
		// The stored wait start must fall within 0 to 5 seconds before `Now`.
		Assert.InRange (Now - Saved<long> (58), 0, 5);

		Run ("click button72", "frames 2");
		// Either 30'0 or 29'nn is accepted, because a second may roll over between the save and
		// this check.
		Assert.Matches ("^(30'0|29'[0-9]+) ", Text ("button83"));
		Assert.True (E ("button83").passive);
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void CoinsFromAds_ShortVisitRefused_BannerClickCounted_WaitKeptOnNextStart ()
	{
		English ();
		SmartAdListener.g_b_receiveinterstitialAd = true;
		Run ("click button70", "click button83", "click button71");
		AdVisit (3);
		SmartAdListener.g_nAdmob_InterAdvClick = 1;
		Frames (2);
		Assert.Equal (8888, Money);
		Assert.Contains ("too soon", Text ("label126"));
		Assert.True (On ("label126"));
		Assert.False (On ("button71"));
		// A refused visit counts nothing, and the saved value stays 0.
		Assert.Equal (0, Saved<int> (30));

		Run ("click button82");
		AdVisit (6);
		SmartAdListener.g_nAdmob_Click = 1;
		Frames (2);
		Assert.Equal (1, Saved<int> (30));
		Assert.Equal (1, Saved<int> (28));
		Assert.Equal (8888, Saved<int> (0));
		Assert.True (On ("container19"));

		// A wait start 600 seconds in the past, followed by a reboot, leaves button83 passive and
		// puts the stage at 2.
		ES2.Save<long> (Now - 600, S (58));
		Boot ();
		Assert.Equal (8888, Money);
		Assert.True (E ("button83").passive);
		Assert.Equal (2, Field<int> (World, "g_n_InterAdv_Stage"));
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void FacebookShare_StoryPostCounted_ConvertedToCoins_AndSaved ()
	{
		English ();
		Run ("click button57");
		// The failure flag is only set after the share click. The dialog is logged, but both saved
		// counters stay 0.
		FacebookSNSListener.g_n_loginFail = 1;
		Frames (5);
		Assert.Contains ("[FacebookSNS] PostStoryWithFeedDialog", said.ToString ());
		Assert.Equal (0, Saved<int> (31));
		Assert.Equal (0, Saved<int> (235));

		FacebookSNSListener.g_n_storypost = 1;
		Frames (2);
		Assert.Equal (2, FacebookSNSListener.g_n_storypost);
		Assert.Equal (1, Saved<int> (31));
		Assert.Equal (1, Saved<int> (29));
		Assert.Equal (1, Saved<int> (39));
		Assert.True (On ("container19"));
		Run ("click image188", "click button70", "click button85");
		Assert.Equal ("1", Text ("label132"));
		Run ("click image62");
		Assert.Equal ("1", Text ("label132"));
		Run ("click button77");
		Assert.Equal (8888 + I (12), Money);
		Assert.Equal (8888 + I (12), Saved<int> (0));
		Assert.Equal (0, Saved<int> (31));
		Assert.Equal ("0", Text ("label132"));
		// With the count already at 0, a second conversion adds nothing.
		Run ("click image62", "click button77");
		Assert.Equal (8888 + I (12), Money);
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void BuyCoins_AsksTheStoreUnpaid_CompletedPurchaseAddsCoins_SavesAndPosts ()
	{
		using (GameServer server = Server ()) {
			English ();
			Run ("click button4", "click button34");
			Assert.True (On ("container21"));
			Run ("click button35", "click button39", "frames 5");
			// Both purchase requests are logged as unpaid, and coins do not change.
			Assert.Contains ("[SmartIAP] Purchase " + S (128) + ": unpaid", said.ToString ());
			Assert.Contains ("[SmartIAP] Purchase " + S (124) + ": unpaid", said.ToString ());
			Assert.Equal (8888, Money);

			SmartIAPListener.g_itm_sku = S (125);
			SmartIAPListener.g_item_orderID = "order-1";
			SmartIAPListener.g_item_purchaseTime = "1700000000";
			// The product, order and time fields are written before the completion flag.
			SmartIAPListener.g_n_complete = 1;
			Frames (3);
			Assert.Equal (8888 + I (8), Money);
			Assert.Equal (8888 + I (8), Saved<int> (0));
			Assert.Equal (I (8), Saved<int> (27));
			// The product field is cleared once the purchase is credited.
			Assert.Equal ("", SmartIAPListener.g_itm_sku);
			Assert.True (On ("container19"));
			Assert.Contains ("\ndone\n", said.ToString ().Replace ("\r", ""));
			Assert.Empty (Engine.Errors);
		}
	}

	[Fact]
	public void BuyCoins_UnknownProductAddsNothing_DeviceWarningRefusesTheShop ()
	{
		English ();
		// A product name the game does not handle: the flag returns to 0, no coins are added and
		// container19 does not open.
		SmartIAPListener.g_itm_sku = "com.example.other";
		SmartIAPListener.g_n_complete = 1;
		Frames (3);
		Assert.Equal (0, SmartIAPListener.g_n_complete);
		Assert.Equal (8888, Money);
		Assert.False (On ("container19"));

		// After saving 2 and rebooting, the shop click neither shows container21 nor logs any
		// purchase.
		ES2.Save<int> (2, S (47));
		Boot ();
		Run ("click button4", "click button34", "click button35", "frames 3");
		Assert.False (On ("container21"));
		Assert.DoesNotContain ("[SmartIAP] Purchase", said.ToString ());
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void Multiplayer_LobbyShown_ResultCreditedByMultiUpdate_AndPosted ()
	{
		using (GameServer server = Server ()) {
			English ();
			Assert.False (iGUICode_ggs.root2.enabled);
			Run ("click button112", "frames 1");
			Assert.True (iGUICode_ggs.root2.enabled);
			Assert.False (On ("root1"));
			Assert.Equal ("Quick Game", Text ("button113"));
			// Google Play answers the quick game: not signed in; the lobby says so and stays.
			Run ("click button113");
			Assert.Contains ("[GoogleGPGS] QuickGame 1-5 opponents: not signed in", said.ToString ());
			Assert.Equal ("Not signed in to Google Play.", Text ("label158"));
			Assert.True (iGUICode_ggs.root2.enabled);
			Run ("click button114");
			Assert.False (iGUICode_ggs.root2.enabled);
			Assert.True (On ("root1") && On ("container2"));

			// Back from a won networked race: the race screen saved the totals (S[248], S[249]) and left
			// its prize in work_ggs; the menu starts again.
			ES2.Save<int> (6000, S (248));
			ES2.Save<int> (9000, S (249));
			// The menu scene is reloaded, and one frame passes before `work_ggs` is set, so the
			// new scene's code is the one that reads it.
			Application.LoadLevel (1);
			Frames (1);
			work_ggs.g_Result_Score_Got = 6000;
			work_ggs.g_n_Stage_Game = 5;
			Frames (200);
			Assert.True (On ("container19"));
			// The prize is cleared after crediting, so a later frame cannot add it again.
			Assert.Equal (0, work_ggs.g_Result_Score_Got);
			Assert.Equal ("6000", Text ("label2"));
			Assert.Equal ("6000", Text ("label52"));
			Assert.Equal ("9000", Text ("label3"));
			Assert.Equal (5, work_ggs.g_n_Stage_Game);

			Run ("type textfield1 Racer", "click button41", "frames 3");
			Assert.False (On ("container19"));
			Assert.Equal (6, work_ggs.g_n_Stage_Game);
			Assert.True (iGUICode_ggs.root2.enabled);
			// Submitting a name posts the saved total of 9000 under type TMulti, and the lobby
			// opens again with the stage at 6.
			Assert.Contains ("Racer\t9000", server.Answer ("getIndvDailyTotal2", new Dictionary<string, string> { { "strType", "TMulti" } }));
			Assert.Empty (Engine.Errors);
		}
	}
}
