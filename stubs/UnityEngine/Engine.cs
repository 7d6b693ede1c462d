// Stand-in for the Unity engine's player loop: the scene's objects, messages by name, coroutines,
// level loading handed to the host, time, input, screen, application, resources and the web (WWW).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> Scene = new List<GameObject> ();
		internal static readonly List<Coroutine> Routines = new List<Coroutine> ();
		// While true, added behaviours wait for Engine.EndLoad to get Awake, as a scene's objects do.
		public static bool Loading;
		// The host's level loader: builds the objects of level n.
		public static Action<int> LevelLoader;
		public static readonly Dictionary<string, Object> Prefabs = new Dictionary<string, Object> ();
		public static bool QuitRequested;
		public static int LoadedLevel = -1;
		public static TextWriter Log = Console.Error;
		public static readonly List<string> Errors = new List<string> ();
		static int pendingLevel = -1;
		static AsyncOperation pendingOp;

		public static void BeginLoad () { Loading = true; }
		// An object kept out of the scene, that Resources.Load hands out and Instantiate copies.
		public static GameObject NewPrefab (string path)
		{
			GameObject go = new GameObject (path.Substring (path.LastIndexOf ('/') + 1));
			Scene.Remove (go);
			go.inScene = false;
			Prefabs [path] = go;
			return go;
		}
		public static void EndLoad ()
		{
			Loading = false;
			foreach (GameObject go in Scene.ToList ())
				if (go.activeInHierarchy)
					foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour> ().ToList ()) Wake (mb);
		}
		internal static void Wake (MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			mb.SendMessageByName ("Awake");
			if (mb.enabled && !mb.destroyed) mb.SendMessageByName ("OnEnable");
		}
		internal static Type FindType (string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies ()) {
				Type t = a.GetTypes ().FirstOrDefault (x => x.Name == name && typeof (Component).IsAssignableFrom (x));
				if (t != null) return t;
			}
			return null;
		}
		internal static void ReportException (MonoBehaviour mb, string method, Exception e)
		{
			string msg = mb.GetType ().Name + "." + method + ": " + e.GetType ().Name + ": " + e.Message;
			bool first = !Errors.Any (x => x.StartsWith (msg));
			Errors.Add (msg + "\n" + e.StackTrace);
			Log.WriteLine ("Exception in " + msg + (first ? "\n" + e.StackTrace : ""));
		}

		// Everything the engine keeps between levels goes; statics of the game's classes stay.
		public static void Reset ()
		{
			foreach (GameObject go in Scene.ToList ()) go.DestroyAll ();
			Scene.Clear ();
			Routines.Clear ();
			Prefabs.Clear ();
			Errors.Clear ();
			pendingLevel = -1;
			pendingOp = null;
			QuitRequested = false;
			Time.Reset ();
			Input.Reset ();
		}

		static IEnumerable<MonoBehaviour> Live ()
		{
			foreach (GameObject go in Scene.ToList ())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour> ().ToList ())
						if (mb.awoken && mb.enabled && !mb.destroyed) yield return mb;
		}

		public static void Frame ()
		{
			foreach (MonoBehaviour mb in Live ().ToList ())
				if (!mb.started) { mb.started = true; mb.SendMessageByName ("Start"); }
			foreach (MonoBehaviour mb in Live ().ToList ()) if (mb.started) mb.SendMessageByName ("Update");
			foreach (Coroutine c in Routines.ToList ()) StepRoutine (c);
			Routines.RemoveAll (c => c.done);
			foreach (MonoBehaviour mb in Live ().ToList ()) if (mb.started) mb.SendMessageByName ("LateUpdate");
			Time.Advance ();
			Input.EndFrame ();
			if (pendingLevel >= 0) LoadNow ();
		}

		public static void Frames (int n) { for (int i = 0; i < n && !QuitRequested; i++) Frame (); }

		public static void SendToAll (string message, params object[] args)
		{
			foreach (MonoBehaviour mb in Live ().ToList ()) mb.SendMessageByName (message, args);
		}

		internal static void RequestLevel (int n, AsyncOperation op) { pendingLevel = n; pendingOp = op; }

		public static void LoadNow ()
		{
			int n = pendingLevel;
			AsyncOperation op = pendingOp;
			pendingLevel = -1;
			pendingOp = null;
			foreach (GameObject go in Scene.ToList ()) if (!go.keepOnLoad && go.transform.parent == null) go.DestroyAll ();
			Routines.RemoveAll (c => c.owner.gameObject.destroyed);
			Prefabs.Clear ();
			LoadedLevel = n;
			if (LevelLoader == null) throw new InvalidOperationException ("no level loader for level " + n);
			LevelLoader (n);
			if (op != null) op.isDone = true;
		}

		internal static void StepRoutine (Coroutine c)
		{
			while (!c.done) {
				if (c.owner.destroyed || c.owner.gameObject.destroyed) { c.done = true; return; }
				object w = c.wait;
				if (w is WaitForSeconds && Time.time - c.waitStart < ((WaitForSeconds)w).seconds) return;
				// A WWW being waited on is finished here by blocking on its request, so the
				// routine goes on within the same frame; Unity instead keeps frames running and
				// resumes the routine in a later frame once the download ends.
				if (w is WWW) ((WWW)w).Finish ();
				if (w is AsyncOperation && !((AsyncOperation)w).isDone) return;
				if (w is Coroutine && !((Coroutine)w).done) return;
				bool more;
				IEnumerator top = c.stack.Peek ();
				try {
					more = top.MoveNext ();
				} catch (Exception e) {
					ReportException (c.owner, "coroutine", e);
					c.done = true;
					return;
				}
				if (!more) {
					c.stack.Pop ();
					c.wait = null;
					if (c.stack.Count == 0) c.done = true;
					continue;
				}
				c.wait = top.Current;
				c.waitStart = Time.time;
				if (c.wait is IEnumerator) { c.stack.Push ((IEnumerator)c.wait); c.wait = null; continue; }
				if (c.wait == null || c.wait is WaitForSeconds || c.wait is AsyncOperation || c.wait is Coroutine) return;
				if (c.wait is WWW) continue;
				return;
			}
		}
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : 0.9f; } }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// Every frame counts as a thirtieth of a second times timeScale, whatever the wall clock
		/// or Application.targetFrameRate, whereas Unity measures the real time between frames; so
		/// 30 calls of Engine.Frame at timeScale 1 move Time.time on by one second.
		/// </summary>
		public static float deltaTime { get { return timeScale / 30f; } }
		public static float time { get; private set; }
		internal static void Advance () { time += deltaTime; }
		internal static void Reset () { timeScale = 1f; time = 0; }
	}

	public enum KeyCode
	{
		/// <summary>
		/// Members count up from zero, unlike Unity, which gives keys their character or key codes
		/// (KeyCode.A is 97 there), so an int cast to or from KeyCode means something else here.
		/// </summary>
		None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Escape, Home, Menu, Space, Return, Backspace, Tab, UpArrow, DownArrow, LeftArrow, RightArrow
	}
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode> (), down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();
		static readonly List<Touch> touchList = new List<Touch> ();
		public static bool GetKey (KeyCode k) { return held.Contains (k); }
		public static bool GetKeyDown (KeyCode k) { return down.Contains (k); }
		public static bool GetKeyUp (KeyCode k) { return up.Contains (k); }
		public static Touch[] touches { get { return touchList.ToArray (); } }

		// Host side: typed keys and touches.
		public static void PressKey (KeyCode k) { if (held.Add (k)) down.Add (k); }
		public static void ReleaseKey (KeyCode k) { if (held.Remove (k)) up.Add (k); }
		// A touch at a screen point (origin bottom-left, as Unity's touches).
		public static void BeginTouch (Vector2 pos)
		{
			Touch t = new Touch ();
			t.fingerId = touchList.Count;
			t.position = pos;
			t.phase = TouchPhase.Began;
			t.tapCount = 1;
			touchList.Add (t);
		}
		public static void EndTouches ()
		{
			for (int i = 0; i < touchList.Count; i++) { Touch t = touchList [i]; t.phase = TouchPhase.Ended; touchList [i] = t; }
		}
		internal static void EndFrame ()
		{
			down.Clear ();
			up.Clear ();
			touchList.RemoveAll (t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touchList.Count; i++) { Touch t = touchList [i]; t.phase = TouchPhase.Stationary; touchList [i] = t; }
		}
		internal static void Reset () { held.Clear (); down.Clear (); up.Clear (); touchList.Clear (); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 unless the host sets them, where Unity reports the device's screen.
		/// </summary>
		public static int width = 1280, height = 720;
		/// <summary>
		/// Setting it changes nothing here, while Unity uses it to keep the display on.
		/// </summary>
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public enum RuntimePlatform { Android, IPhonePlayer, WindowsPlayer, OSXPlayer, LinuxPlayer, WindowsEditor, OSXEditor }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>
		/// A fixed folder in the user's home, unlike Unity's per-application data folder.
		/// </summary>
		public static string persistentDataPath = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".game-data");
		/// <summary>
		/// Fixed to Android here, where Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate = -1;
		public static int loadedLevel { get { return Engine.LoadedLevel; } }
		public static void LoadLevel (int n) { Engine.RequestLevel (n, null); }
		public static AsyncOperation LoadLevelAsync (int n) { AsyncOperation op = new AsyncOperation (); Engine.RequestLevel (n, op); return op; }
		/// <summary>
		/// Only sets a flag that Engine.Frames checks before each frame; Unity ends the player
		/// instead.
		/// </summary>
		public static void Quit () { Engine.QuitRequested = true; Console.WriteLine ("[Application] Quit"); }
		/// <summary>
		/// Only prints the address, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("[Application] OpenURL " + url); }
		// There is no renderer: the screenshot is a blank placeholder PNG of the screen's size.
		public static void CaptureScreenshot (string filename)
		{
			Directory.CreateDirectory (persistentDataPath);
			File.WriteAllBytes (Path.Combine (persistentDataPath, filename), BlankPng.Make (Screen.width, Screen.height));
			Console.WriteLine ("[Application] CaptureScreenshot " + filename);
		}
	}

	static class BlankPng
	{
		internal static byte[] Make (int w, int h)
		{
			MemoryStream ms = new MemoryStream ();
			ms.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] ihdr = new byte[13];
			Be (ihdr, 0, w); Be (ihdr, 4, h);
			ihdr [8] = 8; ihdr [9] = 0;
			Chunk (ms, "IHDR", ihdr);
			MemoryStream raw = new MemoryStream ();
			using (var z = new System.IO.Compression.ZLibStream (raw, System.IO.Compression.CompressionLevel.Optimal, true))
				for (int y = 0; y < h; y++) z.Write (new byte[w + 1]);
			Chunk (ms, "IDAT", raw.ToArray ());
			Chunk (ms, "IEND", new byte[0]);
			return ms.ToArray ();
		}
		static uint Crc (byte[] d)
		{
			uint c = 0xFFFFFFFF;
			foreach (byte x in d) { c ^= x; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
			return c ^ 0xFFFFFFFF;
		}
		static void Be (byte[] b, int o, int v) { b [o] = (byte)(v >> 24); b [o + 1] = (byte)(v >> 16); b [o + 2] = (byte)(v >> 8); b [o + 3] = (byte)v; }
		static void Chunk (Stream s, string type, byte[] data)
		{
			byte[] len = new byte[4]; Be (len, 0, data.Length); s.Write (len);
			byte[] td = System.Text.Encoding.ASCII.GetBytes (type).Concat (data).ToArray ();
			s.Write (td);
			byte[] crc = new byte[4]; Be (crc, 0, (int)Crc (td)); s.Write (crc);
		}
	}

	public static class SystemInfo
	{
		// Stable for this machine: derived from its machine id (or its name where there is none).
		public static string deviceUniqueIdentifier
		{
			get
			{
				string src = File.Exists ("/etc/machine-id") ? File.ReadAllText ("/etc/machine-id").Trim () : Environment.MachineName;
				byte[] h = System.Security.Cryptography.SHA1.HashData (System.Text.Encoding.UTF8.GetBytes (src));
				return BitConverter.ToString (h).Replace ("-", "").ToLowerInvariant ();
			}
		}
		public static string operatingSystem { get { return Environment.OSVersion.ToString (); } }
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Log.WriteLine (message); }
		// The game runs as a release build on a device.
		public static bool isDebugBuild;
	}

	public static class Resources
	{
		public static string Root = Path.Combine (AppContext.BaseDirectory, "Resources");
		public static Object Load (string path) { return Load (path, typeof (Object)); }
		public static Object Load (string path, Type type)
		{
			Object prefab;
			if (Engine.Prefabs.TryGetValue (path, out prefab)) return type.IsInstanceOfType (prefab) ? prefab : null;
			// Only text assets are read from disk; any other type not registered as a prefab gives
			// null, where Unity would load textures, sounds and other assets.
			if (type != typeof (TextAsset) && type != typeof (Object)) return null;
			string dir = Path.GetDirectoryName (Path.Combine (Root, path));
			if (!Directory.Exists (dir)) return null;
			string file = Directory.GetFiles (dir).FirstOrDefault (f => Path.GetFileNameWithoutExtension (f) == Path.GetFileName (path)
				&& new [] { ".xml", ".txt", ".bytes", ".json" }.Contains (Path.GetExtension (f)));
			if (file == null) return null;
			TextAsset t = new TextAsset ();
			t.name = Path.GetFileName (path);
			t.bytes = File.ReadAllBytes (file);
			t.text = File.ReadAllText (file);
			return t;
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>> ();
		public void AddField (string name, string value) { fields.Add (new KeyValuePair<string, string> (name, value ?? "")); }
		public void AddField (string name, int value) { AddField (name, value.ToString ()); }
	}

	// Real HTTP through the framework's HttpClient; text is empty when the server can't be reached.
	// Only this machine (127.0.0.1, localhost) is reached: any other host is refused as unreachable.
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		readonly Task<byte[]> task;
		byte[] body = new byte[0];
		public string url { get; private set; }
		public string error { get; private set; }
		public WWW (string url) : this (url, null) { }
		public WWW (string url, WWWForm form)
		{
			this.url = url;
			task = Send (url, form);
		}
		async Task<byte[]> Send (string url, WWWForm form)
		{
			Uri u;
			if (!Uri.TryCreate (url, UriKind.Absolute, out u) || (u.Host != "127.0.0.1" && u.Host != "localhost")) {
				Console.WriteLine ("[WWW] " + url + ": refused, not this machine");
				throw new HttpRequestException ("unreachable: " + url);
			}
			HttpResponseMessage r = form == null ? await client.GetAsync (url)
				: await client.PostAsync (url, new FormUrlEncodedContent (form.fields));
			r.EnsureSuccessStatusCode ();
			return await r.Content.ReadAsByteArrayAsync ();
		}
		internal void Finish ()
		{
			try { task.Wait (); body = task.Result; }
			catch (AggregateException e) { error = e.InnerException.Message; body = new byte[0]; }
		}
		public bool isDone { get { return task.IsCompleted; } }
		public string text { get { Finish (); return System.Text.Encoding.UTF8.GetString (body); } }
		public byte[] bytes { get { Finish (); return body; } }
		public void LoadImageIntoTexture (Texture2D tex) { tex.LoadImage (bytes); }
		public void Dispose () { }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}
	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
	}
	public static class Physics
	{
		// No colliders without the engine's physics: rays hit nothing.
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance) { hit = new RaycastHit (); return false; }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public class GUIStyleState { public Texture2D background; }
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState (), onNormal = new GUIStyleState (), onHover = new GUIStyleState ();
		public TextAnchor alignment;
	}
	public class GUIContent
	{
		public string text = "";
		public Texture image;
	}
}
