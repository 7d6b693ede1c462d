using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

// The race screen's work through outside services: Facebook (share the result picture, the profile
// picture) and Google Play (the multiplayer race, mode 10). The stand-ins never report success; each
// test sets the listener flag, fills the room or delivers the room's messages as the service would, and
// checks what the game made of it.
public class RaceServiceTests : Play
{
	int Said (string what) { return said.ToString ().Split ('\n').Count (l => l.Contains (what)); }

	// A battle race from the menu, driven to its result.
	void BattleResult ()
	{
		Home ();
		Run ("click button98", "click button12");
		Finish (160);
	}

	// A message from another member of the room, as the Google Play listener hands it on.
	static void Deliver (string cmd, string from, string data)
	{
		work_ggs.Net_Msg_Receive (Encoding.UTF8.GetBytes (work_ggs.Convert2JSON (cmd, "", from, data)));
	}

	// As the lobby does after a room is joined: the members, mode 10 saved, the track's level loaded.
	void MultiplayerRace (int host, params work_ggs.clsRoomMember[] members)
	{
		Home ();
		work_ggs.g_lis_RoomMemeber.AddRange (members);
		work_ggs.g_n_RoomHost = host;
		ES2.Save<int> (10, S (108));
		Application.LoadLevel (2);
		Frames (30);
	}

	static work_ggs.clsRoomMember Member (string id, int pos, int car = 0)
	{
		return new work_ggs.clsRoomMember { bUse = true, strStatus = "Fight", ParticipantId = id, strName = "Racer" + id, nCarPos = pos, nSelCar = car, Car_nEngine = 2, Car_nSusp = 1 };
	}

	[Fact]
	public void ShareResultPicture_UnpostedUntilFacebookSaysSo_ThenShareCountedAndSaved ()
	{
		BattleResult ();
		int coins = Saved<int> (0);
		Run ("click button16");
		Assert.Equal ("Capturing...", Text ("button16"));
		Frames (65);
		Assert.True (File.Exists (Path.Combine (Data, iGUICode_Scence0.screenshotFilename)));
		Assert.True (On ("image33"));
		Assert.Equal (Screen.width, ((iGUI.iGUIImage)E ("image33")).image.width);
		Assert.Equal ("Post Picture", Text ("button16"));

		Run ("click button16", "frames 30");
		Assert.Equal (1, Said ("[FacebookSNS] PostImage"));
		Assert.Equal ("Sending...", Text ("button16"));
		Assert.True (E ("button16").passive);
		Assert.Equal (0, Saved<int> (31));

		FacebookSNSListener.g_n_imagepost = 1;
		Frames (2);
		Assert.Equal (2, FacebookSNSListener.g_n_imagepost);
		Assert.Equal (new[] { 1, 1, 1, 1 }, new[] { Saved<int> (31), Saved<int> (29), Saved<int> (39), Saved<int> (85) });
		string hash = Convert.ToHexString (SHA256.HashData (Encoding.ASCII.GetBytes (coins + 1 + Saved<int> (30) + S (210))));
		Assert.Equal (hash.ToLowerInvariant (), ES2.Load<string> (S (102)));
		Assert.Equal ("Result shared. Thank you!", Text ("label23"));
		Frames (110);
		Assert.False (On ("label23"));
		Assert.False (E ("button16").passive);
		Assert.Equal ("Share Result", Text ("button16"));
		Assert.Equal (coins, Saved<int> (0));
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void ProfilePicture_LoginAsked_UserInfoSaved_OutsideHostRefused ()
	{
		BattleResult ();
		Run ("click button18", "frames 60");
		Assert.Equal (1, Said ("[FacebookSNS] Login: not signed in"));
		Assert.Equal ("Hide My Photo", Text ("button18"));
		Assert.False (On ("image34"));

		FacebookSNSListener.g_str_User_ID = "1234";
		FacebookSNSListener.g_str_User_Name = "Alice";
		FacebookSNSListener.g_n_UserInfoArrived = 1;
		Frames (2);
		Assert.Equal (1, Saved<int> (235));
		Assert.Equal ("1234", ES2.Load<string> (S (236)));
		Assert.Equal ("Alice", ES2.Load<string> (S (237)));
		// The graph address is not this machine: refused as an unreachable server, no picture.
		Assert.Equal (1, Said ("[WWW] http://graph.facebook.com/1234/picture?type=large: refused"));
		Assert.True (On ("image34"));
		Assert.Equal (4, ((iGUI.iGUIImage)E ("image34")).image.width);

		Run ("click button18");
		Assert.False (On ("image34"));
		Assert.Equal ("Show My Photo", Text ("button18"));
		Assert.Empty (Engine.Errors);
	}

	// Rules under the Facebook paths: a failed image post is posted again; the login wait gives up after
	// 120 frames, a second ask waits again, a failed login resets the button.
	[Fact]
	public void Facebook_FailedPostRetried_LoginWaitGivesUp_FailedLoginResets ()
	{
		BattleResult ();
		Run ("click button16", "frames 65", "click button16", "frames 2");
		FacebookSNSListener.g_n_imagepostfail = 1;
		Frames (2);
		Assert.Equal (2, Said ("[FacebookSNS] PostImage"));
		Assert.Equal (0, Saved<int> (31));

		Run ("click button18", "frames 119");
		Assert.Equal ("Hide My Photo", Text ("button18"));
		Frames (1);
		Assert.Equal ("Show My Photo", Text ("button18"));
		Run ("click button18", "frames 60");
		Assert.Equal (2, Said ("[FacebookSNS] Login"));
		Assert.Equal ("Hide My Photo", Text ("button18"));
		FacebookSNSListener.g_n_loginFail = 1;
		Frames (1);
		Assert.Equal ("Show My Photo", Text ("button18"));
		Assert.False (On ("image34"));
		Assert.Equal (0, Saved<int> (235));
	}

	[Fact]
	public void MultiplayerRace_CarsFromRoomMembers_HostSendsRanks_PrizeCreditedByTheMenu ()
	{
		MultiplayerRace (3, Member ("p1", 1), Member ("", 0), Member ("p2", 2));
		int coins = Saved<int> (0);
		Assert.Equal (10, Field<int> (Race, "g_nGameMode"));
		Assert.Equal (3, Field<int> (Race, "g_nTotalCar"));
		Assert.Equal (new[] { "", "p1", "p2" }, Enumerable.Range (0, 3).Select (n => Car (n).g_str_ParticipantId));
		Assert.True (Car (0).g_bPlayerControl);
		Assert.False (Car (1).g_bPlayerControl);
		Assert.Equal (GameObject.FindWithTag ("Pos2").transform.position.z, Car (2).transform.position.z);
		Assert.Equal (new[] { 2, 1, 1 }, new[] { Car (1).g_n_CS1_Engine, Car (1).g_n_CS6_susp, Car (1).g_nRace_TotalCircle });
		Assert.Same (Car (0), work_ggs.g_lis_RoomMemeber [1].CAR__AI);
		Assert.True (On ("image60"));
		Assert.False (On ("image61"));

		// The host starts the countdown for the room, then the race runs to the first car home.
		Assert.Equal (0, Car (0).g_nRunStage);
		Frames (200);
		Assert.Equal (1, Said ("[GoogleGPGS] SendMessageToAll"));
		// The back key opens the pause menu, but the room's race runs on.
		Run ("key Escape", "frames 1", "keyup Escape", "frames 1");
		Assert.True (On ("container3"));
		Assert.Equal (1f, Time.timeScale);
		Run ("key Escape", "frames 1", "keyup Escape", "frames 1");
		Assert.False (On ("container3"));
		Run ("key W");
		for (int i = 0; i < 2000 && Enumerable.Range (0, 3).All (n => Car (n).g_bRun); i++) Frames (1);
		Run ("keyup W");
		Assert.False (Car (0).g_bRun);
		Frames (10);
		Assert.True (On ("container5"));
		Assert.Equal ("Multiplayer Result", Text ("label28"));
		Assert.Equal (new[] { "Racer", "Racerp1", "Racerp2" }, new[] { Text ("label39"), Text ("label40"), Text ("label41") });
		Assert.Equal ("1", Text ("label6"));
		int ranks = Encoding.UTF8.GetByteCount (work_ggs.Convert2JSON ("110", "", "", "~p1~p2"));
		Assert.Equal (1, Said ("[GoogleGPGS] SendMessageToAll " + ranks + " bytes"));
		Assert.Equal (2000, work_ggs.g_Result_Score_Got);
		Assert.Equal (coins + 2000, Saved<int> (0));
		Assert.Equal (new[] { 2000, 2000 }, new[] { Saved<int> (248), Saved<int> (249) });

		Run ("click button3", "frames 200");
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (On ("container19"));
		Assert.Equal ("2000", Text ("label2"));
		Assert.Equal (0, work_ggs.g_Result_Score_Got);
		Assert.Equal (coins + 2000, Money);
		Assert.Empty (Engine.Errors);
	}

	// Rule: a room member that is not host waits for the room's countdown and takes its rank from the
	// host's message; the prize is the rank's prize times the opponents (cars - 1).
	[Fact]
	public void MultiplayerResultFromHost_PrizeTimesOpponents ()
	{
		MultiplayerRace (0, Member ("", 0), Member ("p1", 1), Member ("p2", 2), Member ("p3", 3));
		int coins = Saved<int> (0);
		Frames (200);
		Assert.Equal (0, Car (0).g_nRunStage);
		Deliver ("100", "p1", "");
		Frames (160);
		Assert.Equal (1, Car (0).g_nRunStage);

		Deliver ("110", "p1", "p1~~p2~p3");
		Frames (10);
		Assert.Equal ("2", Text ("label6"));
		Assert.Equal ("600", Text ("label8"));
		Assert.Equal (600 * 3, work_ggs.g_Result_Score_Got);
		Assert.Equal (coins + 1800, Saved<int> (0));
		Assert.Equal (1800, Saved<int> (248));
		Assert.Equal (0, Said ("[GoogleGPGS] SendMessageToAll"));
		// The player's own finish after the host's ranks pays nothing more.
		Run ("key W");
		for (int i = 0; i < 400 && Car (0).g_bRun; i++) Frames (10);
		Run ("keyup W");
		Assert.False (Car (0).g_bRun);
		Frames (20);
		Assert.Equal (coins + 1800, Saved<int> (0));
		Assert.Equal ("2", Text ("label6"));

		// The host went back to the room after the race.
		Deliver ("120", "p1", "complete");
		Assert.Equal (new[] { "Fight", "complete", "Fight", "Fight" }, work_ggs.g_lis_RoomMemeber.Select (m => m.strStatus));
		Assert.Empty (Engine.Errors);
	}
}
