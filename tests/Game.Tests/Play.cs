/*
 * Gives xUnit tests a host that boots on a temporary save folder and is driven by typed commands
 * through GameHost.Run, with helpers that read screen elements, base values, saved values and
 * fields by reflection. The constructor routes Console output and Engine.Log into one capture;
 * Dispose restores both, resets the Engine and deletes the folder. Parallel runs are turned off
 * because Console.Out is shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using iGUI;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Boots the host on a fresh save folder and drives it with typed commands, as a user would.
public abstract class Play : IDisposable
{
	// What the stand-ins and the game printed.
	protected readonly StringWriter said = new StringWriter ();
	/// <summary>
	/// Taken before the constructor swaps in the capture, so that Dispose can restore them.
	/// </summary>
	readonly TextWriter stdout = Console.Out, log = Engine.Log;
	/// <summary>
	/// The Guid gives each test instance its own save folder.
	/// </summary>
	protected readonly string Data = Path.Combine (Path.GetTempPath (), "game-test-" + Guid.NewGuid ().ToString ("N"));

	protected Play ()
	{
		Console.SetOut (said);
		Engine.Log = said;
	}

	protected void Boot (int frames = 200)
	{
		GameHost.Boot (Data);
		Frames (frames);
	}

	// The game-server stand-in on the port GameBase.bytes names.
	protected static GameServerStub.GameServer Server ()
	{
		// Returned already started; the caller owns it and disposes it to free the port.
		GameServerStub.GameServer server = new GameServerStub.GameServer (18080);
		server.Start ();
		return server;
	}

	// The menu in English, with the daily reward (5 nitro, 100 gun, 5 missile, 5 mine) taken.
	protected void Home ()
	{
		Boot ();
		Run ("click image43", "click button61", "frames 2", "click button87");
	}

	protected static iGUICode_Scence0 Race { get { return GameHost.Find<iGUICode_Scence0> (); } }
	protected static CarAI_CKIT Car (int n = 0) { return Field<GameObject[]> (Race, "gobjs_Car") [n].GetComponent<CarAI_CKIT> (); }

	// Drives the player's car, from lateFrames on, until the race's result shows.
	protected void Finish (int lateFrames = 0)
	{
		Frames (lateFrames);
		Run ("key W");
		// Polls every 10 frames, up to 400 times (4000 frames), and stops as soon as container2 is
		// on; W is released either way, and the assert fails if the result never showed.
		for (int i = 0; i < 400 && !On ("container2"); i++) Frames (10);
		Run ("keyup W");
		Assert.True (On ("container2"));
	}

	protected void Frames (int n) { GameHost.Run ("frames " + n); }

	protected string Run (params string[] lines)
	{
		string last = "";
		// Only the reply to the last command is returned.
		foreach (string l in lines) last = GameHost.Run (l);
		return last;
	}

	protected static iGUIElement E (string name) { return GameHost.Element (name); }
	protected static string Text (string name) { return E (name).label.text; }
	protected static bool On (string name) { return E (name).enabled; }
	protected static int I (int n) { return XML_DB.g_lis_BaseValue_I [n].nValue; }
	protected static string S (int n) { return XML_DB.g_lis_BaseValue_S [n].sValue; }
	/// <summary>
	/// The ES2 key is the base string at index n, so Saved&lt;int&gt;(0) loads under the key S(0).
	/// </summary>
	protected static T Saved<T> (int n) { return ES2.Load<T> (S (n)); }
	protected static iGUICode_World World { get { return GameHost.Find<iGUICode_World> (); } }
	protected static T Field<T> (object o, string name)
	{
		// Searches only the runtime type's instance fields, so a wrong name leaves GetField with
		// null and fails here.
		return (T)o.GetType ().GetField (name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue (o);
	}
	protected static void SetField (object o, string name, object value)
	{
		o.GetType ().GetField (name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue (o, value);
	}
	protected static int Money { get { return Field<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> (World, "g_obs_nMoney"); } }

	public void Dispose ()
	{
		Console.SetOut (stdout);
		Engine.Log = log;
		Engine.Reset ();
		try { Directory.Delete (Data, true); } catch (IOException) { }
	}
}
