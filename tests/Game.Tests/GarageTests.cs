using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Garage, shop, tracks and race start, driven through the host as a user would.
public class GarageTests : Play
{
	// What the ad service reports after the user clicked an interstitial and came back 10 s later.
	void AdClick ()
	{
		SmartAdListener.g_l_time_app_pause = 0;
		SmartAdListener.g_l_time_app_resume = 10;
		SmartAdListener.g_nAdmob_InterAdvClick = 1;
		Frames (1);
		SmartAdListener.g_l_time_app_resume = 0;
	}

	static int Clicks { get { return Field<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> (World, "g_obs_Now_nAdvClick"); } }
	static iGUICode_World.clsCarData Car (int n) { return Field<List<iGUICode_World.clsCarData>> (World, "lis_CarData") [n]; }
	static int TrackLock (int n) { return Field<List<iGUICode_World.clsSceneData>> (World, "lis_SceneData") [n].nLock; }
	// A per-car or per-track save: S[13] + field prefix S[f] + index.
	static int SavedOf (int f, int n) { return ES2.Load<int> (S (13) + S (f) + n); }

	[Fact]
	public void ChooseCar_ShowsNameAndLock_RefusesLockedCar_SavesChoice ()
	{
		Home ();
		Run ("click button5");
		Assert.Equal ("1. Dust Runner", Text ("label47"));
		Run ("swipe 180");
		Assert.Equal ("2. Iron Boar", Text ("label47"));
		Assert.True (On ("image146"));
		Assert.Equal ("Unlock track 2 first.", Text ("label34"));
		Assert.StartsWith ("refused", Run ("click button30"));
		Run ("click image142");
		Assert.Equal ("1. Dust Runner", Text ("label47"));
		Assert.False (On ("image146"));
		Assert.Equal ("", Run ("click button30"));
		Assert.True (On ("container2"));
		Assert.False (On ("container15"));
		Assert.Equal (0, Saved<int> (45));
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void BuyCar_WithCoinsOrCoinsAndClicks_UnlocksAndSaves_AndSurvivesRestart ()
	{
		Home ();
		AdClick ();
		AdClick ();
		Assert.Equal (48888, Money);
		Assert.Equal (10, Clicks);
		Run ("click button98", "click button13", "click image109", "click button68", "click image188",
			"click image109", "click button68", "click image188", "click button15", "click button11");
		Assert.Equal (48888 - 5000 - 12000, Money);
		Run ("click button5", "click image143");
		Assert.Equal ("", Run ("click button67"));
		Assert.Equal (0, Car (1).nLock);
		Assert.Equal (31888 - 3000, Money);
		Assert.Equal (5, Clicks);
		Assert.True (On ("container19"));
		Run ("click image188", "click image143");
		Assert.Equal ("", Run ("click button66"));
		Assert.Equal (28888 - 15000, Money);
		Run ("click image188", "click image143");
		AdClick ();
		Assert.Equal ("", Run ("click button31"));
		Assert.Equal (33888 - 30000, Money);
		Run ("click image188", "click image142", "click image142", "click button30");
		Assert.Equal (1, Saved<int> (45));
		Assert.Empty (Engine.Errors);

		Boot ();
		Assert.Equal (3888, Money);
		Assert.Equal (10, Clicks);
		Assert.Equal (new[] { 0, 0, 0 }, new[] { Car (1).nLock, Car (2).nLock, Car (3).nLock });
		Assert.Equal ("2. Iron Boar", Text ("label47"));
		Assert.True (On ("button30"));
	}

	[Fact]
	public void PaintCar_PreviewsAndBuysColour_TakesCoinsAndClicks_AndSurvivesRestart ()
	{
		Home ();
		carSkin skin = GameObject.FindWithTag ("car0").GetComponent<carSkin> ();
		Run ("click button5", "click button74");
		Assert.True (On ("container33"));
		Assert.False (On ("button95"));
		Run ("click image97");
		Assert.Equal (2, skin.g_nColor);
		Assert.StartsWith ("refused", Run ("click button95"));
		AdClick ();
		Run ("click image97");
		Assert.Equal ("", Run ("click button95"));
		Assert.Equal (28888 - 3000, Money);
		Assert.Equal (5 - 3, Clicks);
		Assert.Equal (2, SavedOf (19, 0));
		Assert.False (On ("button95"));
		Run ("click image100", "click button94");
		Assert.True (On ("container31"));
		Assert.Equal (2, skin.g_nColor);
		Assert.Empty (Engine.Errors);

		Boot ();
		Assert.Equal (2, Car (0).nColor);
		Assert.Equal (2, GameObject.FindWithTag ("car0").GetComponent<carSkin> ().g_nColor);
		Assert.Equal (2, Clicks);
	}

	[Fact]
	public void UpgradeParts_AllSixBoughtAndSaved_EquipsOwnedLevel_RefusesLevelOfLockedCar ()
	{
		Home ();
		AdClick ();
		Run ("click button5", "click button74", "click button91", "click button100");
		Assert.Contains ("$1000 & ADc: 5", E ("button111").label.text);
		Assert.Equal ("", Run ("click button111"));
		Assert.Equal (28888 - 1000, Money);
		Assert.Equal (0, Clicks);
		int[] prices = { 1500, 1200, 1000, 800, 1000 };
		string[] tabs = { "button92", "button93", "button96", "button97", "button3" };
		for (int i = 0; i < tabs.Length; i++) {
			int before = Money;
			Run ("click " + tabs [i], "click button100");
			Assert.Equal ("", Run ("click button110"));
			Assert.Equal (before - prices [i], Money);
		}
		// Saved levels: engine, turbo, gears, wheels, brake, suspension (nL_ and nB_).
		int[] nL = { 21, 24, 20, 22, 23, 221 }, nB = { 230, 233, 229, 231, 232, 234 };
		for (int i = 0; i < 6; i++) {
			Assert.Equal (1, SavedOf (nL [i], 0));
			Assert.Equal (1, SavedOf (nB [i], 0));
		}
		// Level 3 (index 2) needs car 2 (index 1) unlocked.
		Run ("click button100");
		Assert.True (On ("label37"));
		Assert.StartsWith ("refused", Run ("click button110"));
		Assert.Equal (1, Car (0).nB_Susp);
		// Equip the owned level 1 of the engine again.
		Run ("click button91", "click button99");
		Assert.Equal ("", Run ("click button84"));
		Assert.Equal (0, SavedOf (21, 0));
		Assert.Contains ("Engine Lv. 1", Text ("label39"));
		Assert.Empty (Engine.Errors);

		Boot ();
		iGUICode_World.clsCarData car = Car (0);
		Assert.Equal (new[] { 0, 1, 1, 1, 1, 1 }, new[] { car.nL_Engine, car.nL_Turbo, car.nL_Gears, car.nL_Wheels, car.nL_Brake, car.nL_Susp });
		Assert.Equal (new[] { 1, 1, 1, 1, 1, 1 }, new[] { car.nB_Engine, car.nB_Turbo, car.nB_Gears, car.nB_Wheels, car.nB_Brake, car.nB_Susp });
		Assert.Equal (28888 - 6500, Money);
	}

	[Fact]
	public void ShopItems_BuyRaisesCountTakesCoins_CancelChangesNothing_AndSurvivesRestart ()
	{
		Home ();
		Run ("click button4", "click image66", "click image94", "click image94", "click image93");
		Assert.Equal ("6", Text ("label13"));
		Assert.Equal ("600", Text ("label14"));
		Run ("click button54");
		Assert.Equal ("11", Text ("label8"));
		Assert.Equal (8888 - 600, Money);
		Run ("click button53", "click button55");
		Assert.False (On ("container10"));
		Assert.Equal ("5", Text ("label11"));
		Assert.Equal (8288, Money);
		Assert.Empty (Engine.Errors);

		Boot ();
		Run ("click button4");
		Assert.Equal ("11", Text ("label8"));
		Assert.Equal (8288, Money);
	}

	[Fact]
	public void ChooseTrack_ShowsMapPrizesAndLock_RefusesLockedTrack ()
	{
		Home ();
		Run ("click button98", "click button13");
		Assert.True (On ("container11"));
		Assert.Equal ("1000$", Text ("label23"));
		Assert.Equal ("Not ranked yet", Text ("label21"));
		Assert.False (On ("image107"));
		Run ("swipe 180");
		Assert.Equal ("1500$", Text ("label23"));
		Assert.True (On ("image107"));
		Assert.StartsWith ("refused", Run ("click button16"));
		Run ("swipe 0");
		Assert.Equal ("1000$", Text ("label23"));
		Run ("click image109", "click image108");
		Assert.Equal ("", Run ("click button16"));
		Assert.True (On ("container7"));
		Assert.True (On ("button29"));
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void UnlockTrack_TakesCoinsOrClicks_UnlocksAndSaves_AndSurvivesRestart ()
	{
		Home ();
		AdClick ();
		Run ("click button98", "click button13", "click image109");
		Assert.Equal ("", Run ("click button69"));
		Assert.Equal (28888 - 2500, Money);
		Assert.Equal (0, Clicks);
		Assert.Equal (0, SavedOf (15, 1));
		Assert.True (On ("container19"));
		Run ("click image188", "click image109", "click button17");
		Assert.Equal (26388 - 12000, Money);
		Assert.Equal (0, SavedOf (15, 2));
		Run ("click image188", "click image109");
		Assert.True (E ("button68").passive);
		Assert.Equal (1, TrackLock (3));
		Assert.Empty (Engine.Errors);

		Boot ();
		Assert.Equal (new[] { 0, 0, 0, 1 }, new[] { TrackLock (0), TrackLock (1), TrackLock (2), TrackLock (3) });
		Assert.Equal (14388, Money);
	}

	[Fact]
	public void StartRace_EachModeSavesChoices_AndAsksForLevelTrackPlus2 ()
	{
		// Battle: a random unlocked car and track (only car 0 and track 0 are unlocked).
		Home ();
		Run ("click button98", "click button12");
		Assert.Equal (1, Saved<int> (108));
		Assert.Equal (0, Saved<int> (103));
		Assert.Equal (0, Saved<int> (104));
		Assert.Empty (Engine.Errors);
		Frames (1);
		Assert.Equal (2, Application.loadedLevel);

		// Time: chosen track 1 (bought) with engine level 2 on car 0.
		Home ();
		Run ("click button5", "click button74", "click button91", "click button100", "click button110", "click button94", "click button30");
		Run ("click button98", "click button13", "click image109", "click button68", "click image188", "click button16", "click button29");
		Assert.Equal (2, Saved<int> (108));
		Assert.Equal (new[] { 0, 1, 0, 1 }, new[] { Saved<int> (45), Saved<int> (88), Saved<int> (103), Saved<int> (104) });
		Assert.Equal (0, Saved<int> (222));
		Assert.Equal (1, Saved<int> (223));
		Assert.Equal (0, Saved<int> (228));
		Assert.Empty (Engine.Errors);
		Frames (1);
		Assert.Equal (3, Application.loadedLevel);

		// Career: starts on track 0.
		Home ();
		Run ("click button98", "click button14", "click button2", "click button29");
		Assert.Equal (3, Saved<int> (108));
		Assert.Equal (0, Saved<int> (104));
		Assert.Empty (Engine.Errors);
		Frames (1);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void TooFewCoinsOrClicks_CarTrackColourPartAndItemAreRefused ()
	{
		Home ();
		Run ("click button98", "click button13", "click image109", "click button68", "click image188");
		Assert.Equal (3888, Money);
		// Track 2 costs 12000.
		Run ("click image109");
		Assert.True (E ("button68").passive);
		Run ("click button17");
		Assert.Equal (1, TrackLock (2));
		// Car 1 costs 6000, or 3000 and 5 clicks.
		Run ("click button15", "click button11", "click button5", "click image143");
		Assert.StartsWith ("refused", Run ("click button66"));
		Assert.StartsWith ("refused", Run ("click button67"));
		Run ("click button31", "click image8");
		Assert.Equal (1, Car (1).nLock);
		Assert.Equal (3888, Money);
		// Colour needs 3 clicks; the half-price part needs 5.
		Run ("click image142", "click button74", "click image96");
		Assert.StartsWith ("refused", Run ("click button95"));
		Run ("click button91", "click button100", "click button111");
		Assert.Equal (0, Car (0).nB_Engine);
		// 39 nitro cost 3900.
		Run ("click button94", "click button11", "click button4", "click image66");
		for (int i = 0; i < 34; i++) Run ("click image94");
		Assert.Equal ("3900", Text ("label14"));
		Assert.StartsWith ("refused", Run ("click button54"));
		Assert.Equal (3888, Money);
		Assert.Equal (0, Car (0).nColor);
		Assert.Empty (Engine.Errors);
	}
}
