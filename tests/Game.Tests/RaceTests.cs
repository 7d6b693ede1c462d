/*
 * Each test plays the game the way a user would, through Run's scripted clicks, touches, key
 * presses and frame counts, then checks HUD texts, car fields and saved values. StartRace must
 * come first: it boots, picks a language flag, takes the daily reward and follows one of the three
 * mode paths into level 2. Go, Finish and the result buttons then move the race on, either back to
 * the menu (level 1) or on to the next track's level. Saves written in one step are read in later
 * ones, and one test boots a second time to check that they are reloaded.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

// The race level (track + 2) as a user gets there: from the menu, in battle (1), time (2) or career (3) mode.
public class RaceTests : Play
{
	/// <summary>
	/// Menu paths, one per mode: button98 is shared and the next button picks the mode; time and
	/// career pass two more screens.
	/// </summary>
	static readonly string[] Battle = { "click button98", "click button12" };
	static readonly string[] Timed = { "click button98", "click button13", "click button16", "click button29" };
	static readonly string[] Career = { "click button98", "click button14", "click button2", "click button29" };

	/// <summary>
	/// Car count of the loaded race; the tests expect 4 in battle and 6 in career.
	/// </summary>
	static int Cars { get { return Field<int> (Race, "g_nTotalCar"); } }
	/// <summary>
	/// Reads an int under a named tag of FWHD.DAT rather than a numbered key, as for SR0, SL1 and
	/// RecScore.
	/// </summary>
	static int Saved (string key) { return ES2.Load<int> ("FWHD.DAT?tag=" + key); }

	// Menu in the chosen language, the daily reward (5 nitro, 100 gun, 5 missile, 5 mine) taken, then the
	// mode's path to the race; the level is loaded and set up.
	void StartRace (string[] mode, string flag = "image43")
	{
		Boot ();
		// The flag picks the language: the default gives the English texts the other tests check,
		// image76 gives Japanese.
		Run ("click " + flag, "click button61", "frames 2", "click button87");
		Run (mode);
		// Thirty frames let the level load and set up its cars and HUD before the check.
		Frames (30);
		Assert.Equal (2, Application.loadedLevel);
	}

	// Up to the start signal (5 s after the level loaded).
	static void Go () { GameHost.Run ("frames 130"); }

	static string Hash (int coins, int shares, int package)
	{
		// C# adds the three ints before it reaches the string, so the hashed text is their decimal
		// sum followed by S(210): coins 1000, shares 0 and package 1 give "1001" plus that string.
		byte[] h = SHA256.HashData (Encoding.ASCII.GetBytes (coins + shares + package + S (210)));
		return Convert.ToHexString (h).ToLowerInvariant ();
	}

	[Fact]
	public void RaceStartUp_LoadsSaves_HudInChosenLanguage_CarsOnGrid ()
	{
		StartRace (Battle, "image76");
		Assert.Equal ("ラップ", Text ("label9"));
		Assert.Equal ("再開", Text ("button6"));
		Assert.Equal (1, Field<int> (Race, "g_nGameMode"));
		Assert.Equal ("100", Text ("button11"));
		// The player's engine equals the saved value, which shows that the saves are loaded at
		// start.
		Assert.Equal (Saved<int> (223), Car ().g_n_CS1_Engine);
		Assert.Equal (4, Cars);
		// Each car stands at the z of its grid slot Pos0, Pos1 and so on, and only car 0 is
		// player-driven.
		for (int n = 0; n < Cars; n++) {
			Vector3 grid = GameObject.FindWithTag ("Pos" + n).transform.position;
			Assert.Equal (grid.z, Car (n).transform.position.z);
			Assert.Equal (n == 0, Car (n).g_bPlayerControl);
		}
		Assert.Equal (Car ().transform, Camera.main.GetComponent<camfollow> ().target);
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void Countdown_ThreeTwoOne_ThenCarsStart ()
	{
		StartRace (Battle);
		// image11 appears after 40 frames while the cars wait at stage 0. By 130 frames, Go's
		// count, every car is at stage 1 and traps are allowed.
		Assert.False (On ("image11"));
		Frames (40);
		Assert.True (On ("image11"));
		Assert.Equal (0, Car ().g_nRunStage);
		Frames (90);
		Assert.True (Enumerable.Range (0, Cars).All (n => Car (n).g_nRunStage == 1));
		Assert.True (On ("image12"));
		Assert.False (On ("image11"));
		Assert.True (CreateTraps.g_b_Allow);
		Frames (30);
		Assert.True (Car (1).g_Race_fRunLength > 0);
	}

	[Fact]
	public void Drive_GasBrakeSteer_ByTouchAndKeys ()
	{
		StartRace (Battle);
		Go ();
		// button9 is the gas and button8 the brake. W and S do the same, and 60 frames of S stop
		// the car at exactly zero.
		Run ("touch button9", "frames 60", "release");
		float touched = Car ().rigidbody.velocity.magnitude;
		Assert.True (touched > 10f);
		Run ("touch button8", "frames 10", "release", "frames 1");
		Assert.True (Car ().rigidbody.velocity.magnitude < touched - 3f);
		Run ("key W", "frames 30");
		Assert.True (Car ().rigidbody.velocity.magnitude > touched);
		Run ("keyup W", "key S", "frames 60", "keyup S");
		Assert.Equal (0f, Car ().rigidbody.velocity.magnitude);
		// A gives negative steering, D positive, and with no key held the angle is back to zero
		// within two frames.
		Run ("key A", "frames 2");
		Assert.True (Car ().g_fRT_SteerAngle < 0);
		Run ("keyup A", "key D", "frames 2");
		Assert.True (Car ().g_fRT_SteerAngle > 0);
		Run ("keyup D", "frames 2");
		Assert.Equal (0f, Car ().g_fRT_SteerAngle);
	}

	[Fact]
	public void Items_NitroGunMissileMine_CountsFallAndShow ()
	{
		StartRace (Battle);
		Assert.Equal (new[] { "100", "5", "5" }, new[] { Text ("button11"), Text ("button12"), Text ("button13") });
		Go ();
		// Each press takes one item: 100 to 99, two presses 5 to 3, one press 5 to 4.
		Run ("down button11", "down button12", "down button12", "down button13", "frames 10");
		Assert.Equal (new[] { "99", "3", "4" }, new[] { Text ("button11"), Text ("button12"), Text ("button13") });
		// Q uses nitro (5 to 4). The nitro button stays hidden through the boost and its progress
		// bar, and it is back 270 frames later.
		Run ("key Q", "frames 1", "keyup Q");
		Assert.Equal (4, Car ().g_nItem_Speed);
		Assert.True (Car ().g_b_SpeedUp);
		Assert.False (On ("button10"));
		Run ("frames 120");
		Assert.True (On ("progressBar2"));
		Run ("frames 150");
		Assert.True (On ("button10"));
		Run ("touch button10", "frames 1", "release");
		Assert.Equal (3, Car ().g_nItem_Speed);
	}

	[Fact]
	public void Hud_ShowsLapSpeedTimePositionMeterAndMap ()
	{
		// Time mode has one lap. After 90 frames of gas the clock reads 2 or 3 seconds.
		StartRace (Timed);
		Go ();
		Vector2 icon = new Vector2 (E ("image15").rect.x, E ("image15").rect.y);
		Run ("key W", "frames 90");
		Assert.Equal ("1  /  1", Text ("label1"));
		Assert.True (int.Parse (Text ("label4")) > 30);
		Assert.Matches (@"^0:0[23]:\d\d$", Text ("label3"));
		Assert.Matches ("^[1-4]$", Text ("label2"));
		Assert.True (E ("image41").rotation > 58f);
		Assert.NotEqual (icon, new Vector2 (E ("image15").rect.x, E ("image15").rect.y));
	}

	[Fact]
	public void ViewControlAntiSlip_Toggles_AreSaved_AndLoadedNextStart ()
	{
		StartRace (Battle);
		// The three toggles are saved under keys 5, 6 and 46 and are applied to the player's car
		// straight away.
		Run ("click image3", "click image37", "click image29");
		Assert.Equal (1, Saved<int> (5));
		Assert.Equal (1, Saved<int> (6));
		Assert.Equal (0, Saved<int> (46));
		Assert.Equal (1, Car ().g_PlayerControlType);
		Assert.Equal (0, Car ().g_n_AnitSlipOut);
		// image3 does not just flip: from 1, two clicks bring key 5 back to 0 and a third click
		// sets 1 again.
		Run ("click image3", "click image3");
		Assert.Equal (0, Saved<int> (5));
		Run ("click image3");
		// A new boot with the same data skips the language and reward steps, and the battle path
		// alone must find the toggles reloaded.
		GameHost.Boot (Data);
		Run ("frames 200", "click button98", "click button12", "frames 30");
		Assert.Equal (1, gDat_Battle.g_nSet_View);
		Assert.Equal (1, Car ().g_PlayerControlType);
		Assert.Equal (0, Car ().g_n_AnitSlipOut);
	}

	[Fact]
	public void Reposition_WhenSlow_PutsCarBackOnLastWayPoint ()
	{
		StartRace (Battle);
		Go ();
		Run ("touch button9", "frames 90", "release");
		Assert.False (On ("button19"));
		// The repositioning button appears only after 90 frames of braking have slowed the car.
		Run ("touch button8", "frames 90", "release");
		Assert.True (On ("button19"));
		float run = Car ().g_Race_fRunLength;
		Run ("touch button19", "frames 1", "release");
		// Way points are named SB_ plus the block index in three digits, so block 7 gives SB_007.
		// The car is put exactly there and its run length falls back.
		Vector3 wp = GameObject.Find ("SB_" + Car ().g_Race_nLastSetBlock.ToString ("000")).transform.position;
		Assert.Equal (wp, Car ().transform.position);
		Assert.True (Car ().g_Race_fRunLength < run);
	}

	[Fact]
	public void Pause_ResumeAndSensitivity_ByMenuAndEscape ()
	{
		StartRace (Battle);
		Go ();
		// Pausing sets the time scale to 0, so the run length stays the same over 30 frames.
		Run ("key W", "frames 30", "click image5");
		Assert.True (On ("container3"));
		Assert.Equal (0f, Time.timeScale);
		float run = Car ().g_Race_fRunLength;
		Run ("frames 30");
		Assert.Equal (run, Car ().g_Race_fRunLength);
		// High is saved as 3 under key 33 and is applied as 1.25 on the car.
		Run ("click button20");
		Assert.Equal ("Sensitivity: High", Text ("button20"));
		Assert.Equal (3, Saved<int> (33));
		Assert.Equal (1.25f, Car ().g_f_Sensitive);
		Run ("click button6", "frames 5");
		Assert.False (On ("container3"));
		Assert.True (Car ().g_Race_fRunLength > run);
		// Escape toggles the pause menu, and each press needs its own key and keyup frames.
		Run ("key Escape", "frames 1", "keyup Escape", "frames 1");
		Assert.True (On ("container3"));
		Assert.Equal (0f, Time.timeScale);
		Run ("key Escape", "frames 1", "keyup Escape", "frames 1");
		Assert.False (On ("container3"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void Restart_FromPauseAndFromResult ()
	{
		StartRace (Timed);
		Go ();
		// Restarting from pause zeroes the run length and the battle start, and sets the time
		// scale back to 1 after the pause set it to 0.
		Run ("key W", "frames 60", "keyup W", "click image5", "click button14", "frames 1");
		Assert.Equal (0f, Car ().g_Race_fRunLength);
		Assert.Equal (0, Field<int> (Race, "g_nBattleStart"));
		Assert.True (On ("container4"));
		Assert.Equal (1f, Time.timeScale);
		Finish ();
		Run ("click button4", "frames 1");
		Assert.True (On ("container1"));
		Assert.False (On ("container2"));
		Assert.True (Car ().g_bRun);
		Assert.Equal (0f, Car ().g_faccRaceTime);
		// The won race's rival balancing is not kept: a late start is not helped before half the way points.
		Run ("frames 220");
		Assert.All (Enumerable.Range (1, Cars - 1), n => Assert.Equal (1f, Car (n).g_f_CPU_Car_Speed_T2));
	}

	[Fact]
	public void QuitToMenu_SavesAndShowsTheModePage ()
	{
		StartRace (Timed);
		Go ();
		// After quitting, key 87 holds 2, the time mode's number, and the menu opens on the mode
		// page.
		Run ("click image5", "click button15", "frames 200");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (2, Saved<int> (87));
		Assert.Equal (1f, Time.timeScale);
		Assert.True (On ("container11"));
		Assert.False (On ("container2"));
	}

	[Fact]
	public void Result_RankTimePrize_Saved_NextTrackUnlocked_PlayersItemsKept ()
	{
		StartRace (Timed);
		int coins = Saved<int> (0), total = Saved<int> (217);
		Finish ();
		// A first race gives rank 1, best rank 1 and the 1000 prize, which is added to both key 0
		// and key 217.
		Assert.Equal ("1", Text ("label6"));
		Assert.Equal ("1", Text ("label5"));
		Assert.Matches (@"^0:1\d:\d\d$", Text ("label7"));
		Assert.Equal ("1000", Text ("label8"));
		Assert.Equal (coins + 1000, Saved<int> (0));
		Assert.Equal (total + 1000, Saved<int> (217));
		Assert.Equal (Hash (coins + 1000, Saved<int> (31), Saved<int> (30)), ES2.Load<string> (S (102)));
		Assert.Equal (1, Saved ("SR0"));
		Assert.Equal (0, Saved ("SL1"));
		Assert.True (On ("label22"));
		// The player's items, not the last rival's placeholders (1000/100/100/100).
		Assert.Equal (new[] { 100, 5, 5, 5 }, new[] { Saved<int> (1), Saved<int> (2), Saved<int> (3), Saved<int> (4) });
	}

	[Fact]
	public void NextRace_ThenBackToMenu_MenuCreditsTheArcadeScore ()
	{
		StartRace (Timed);
		Finish ();
		// button5 loads the next track, level 3, and carries the 1000 score under key 107.
		Run ("click button5", "frames 1");
		Assert.Equal (3, Application.loadedLevel);
		Run ("frames 30");
		Assert.Equal (1, gDat_Battle.g_s_nSceneID);
		Assert.Equal (1000, Saved<int> (107));
		Finish ();
		// The score includes the first race's 1000. The record dialog saves it as RecScore, and
		// the money shown matches key 0.
		int score = int.Parse (Text ("label26"));
		Assert.True (score >= 1000);
		Run ("click button3", "frames 300");
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (On ("container19"));
		Assert.Equal (score, Saved ("RecScore"));
		Assert.Equal (Saved<int> (0), Money);
	}

	[Fact]
	public void CareerRace_SixCarsThreeLaps_ScoreCarried_MenuCreditsCoins ()
	{
		StartRace (Career);
		Assert.Equal (3, Field<int> (Race, "g_nGameMode"));
		Assert.Equal (6, Cars);
		Assert.Equal (3, Car ().g_nRace_TotalCircle);
		Finish ();
		Assert.Equal ("3  /  3", Text ("label1"));
		Assert.Equal ("Career Result", Text ("label28"));
		Assert.Equal ("1", Text ("label6"));
		// The career win carries 1000 under key 84, and the restart button is hidden.
		Assert.Equal (1000, Saved<int> (84));
		Assert.False (On ("button4"));
		Run ("click button3", "frames 300");
		Assert.Equal (1, Application.loadedLevel);
		// 9888 is 1000 more than the 8888 that a fresh start shows in the server tests.
		Assert.Equal (9888, Money);
		// The career is not complete, so nothing is credited: the career page, not the record dialog.
		Assert.False (On ("container19"));
		Assert.True (On ("container34"));
		Assert.Empty (Engine.Errors);
	}

	// Rule: a career race lost after a win clears the carried score, also for the menu.
	[Fact]
	public void CareerRace_LostAfterAWin_CarriesNoScoreToTheMenu ()
	{
		StartRace (Career);
		Finish ();
		Run ("click button5", "frames 30");
		// A 400-frame late start leaves the player fourth or lower.
		Finish (lateFrames: 400);
		Assert.True (int.Parse (Text ("label6")) >= 4);
		Run ("click button3", "frames 300");
		Assert.Equal (0, Saved<int> (84));
		Assert.True (On ("container34"));
	}

	[Fact]
	public void WaypointDump_WritesTheSceneFile ()
	{
		StartRace (Battle);
		string file = "e:\\scene000.TXT";
		try {
			// The finally block deletes the written file even when an assertion fails.
			Run ("click button7");
			string[] lines = File.ReadAllLines (file);
			Assert.Equal ("<SCENE>", lines [0]);
			Assert.Equal ("</SCENE>", lines [^1]);
			Assert.Equal (32, lines.Count (l => l.StartsWith ("<WAYPOINT ID=")));
		} finally {
			File.Delete (file);
		}
	}

	// Rules under the result: the prize follows the rank (none past third); the best rank is kept.
	[Fact]
	public void Prize_FollowsRank_BestRankKept ()
	{
		StartRace (Timed);
		int coins = Saved<int> (0);
		// A 150-frame late start finishes second: the prize is 600 and SR0 becomes 2.
		Finish (lateFrames: 150);
		Assert.Equal ("2", Text ("label6"));
		Assert.Equal ("600", Text ("label8"));
		Assert.Equal (coins + 600, Saved<int> (0));
		Assert.Equal (2, Saved ("SR0"));
		Run ("click button4", "frames 30");
		// A fourth place after a restart pays nothing, and the best rank stays 2 both on screen
		// and under SR0.
		Finish (lateFrames: 400);
		Assert.Equal ("4", Text ("label6"));
		Assert.Equal ("2", Text ("label5"));
		Assert.Equal (coins + 600, Saved<int> (0));
		Assert.Equal (2, Saved ("SR0"));
	}

	// Rule: a battle (mode 1) pays the prize but no score; the menu takes the coins and asks for no record.
	[Fact]
	public void BattleMode_PaysPrizeButNoScore ()
	{
		StartRace (Battle);
		Finish ();
		// Battle pays 1000 but leaves score keys 84 and 107 at 0, and it hides the restart and
		// next buttons.
		Assert.Equal ("1000", Text ("label8"));
		Assert.Equal (0, Saved<int> (84));
		Assert.Equal (0, Saved<int> (107));
		Assert.False (On ("button4"));
		Assert.False (On ("button5"));
		Run ("click button3", "frames 300");
		Assert.Equal (9888, Money);
		Assert.False (On ("container19"));
		Assert.True (On ("container6"));
	}
}
