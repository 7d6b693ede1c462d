// The start: does Unity's part for the game's scripts. It builds each level's objects (what a Unity
// scene holds), runs frames on the engine stand-in and carries out typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using iGUI;
using UnityEngine;

public static class GameHost
{
	const int CellW = 32, CellH = 24;
	static int cell;

	static Dictionary<FieldInfo, object> statics;

	// A new start of the game, as a new process: a fresh engine, the game's statics back to their
	// first values, saves under dataDir, in level 1 (the menu).
	public static void Boot (string dataDir)
	{
		Engine.Reset ();
		RestoreStatics ();
		Application.persistentDataPath = dataDir;
		Engine.LevelLoader = LoadLevel;
		Application.LoadLevel (1);
		Engine.LoadNow ();
	}

	static void RestoreStatics ()
	{
		IEnumerable<FieldInfo> fields = typeof (XML_DB).Assembly.GetTypes ().Concat (typeof (Engine).Assembly.GetTypes ())
			.Where (t => !t.IsGenericTypeDefinition && t.Namespace != "UnityEngine")
			.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where (f => !f.IsLiteral && !f.IsInitOnly);
		if (statics == null) {
			statics = fields.ToDictionary (f => f, f => f.GetValue (null));
			return;
		}
		foreach (KeyValuePair<FieldInfo, object> kv in statics) {
			object v = kv.Value;
			// A collection made by an initializer starts empty again.
			if (v is System.Collections.IList) v = Activator.CreateInstance (v.GetType ());
			kv.Key.SetValue (null, v);
		}
	}

	public static void LoadLevel (int n)
	{
		cell = 0;
		Engine.BeginLoad ();
		Screen ("XML_DB", typeof (XML_DB));
		if (n == 1) {
			Screen ("iGUICode_World", typeof (iGUICode_World));
			for (int i = 0; i < 4; i++) {
				GameObject car = new GameObject ("car" + i);
				car.tag = "car" + i;
				car.AddComponent<Renderer> ();
				car.AddComponent<carSkin> ();
			}
			Screen ("iGUICode_ggs", typeof (iGUICode_ggs));
		} else {
			Screen ("gDat_Battle", typeof (gDat_Battle));
			Screen ("iGUICode_Scence0", typeof (iGUICode_Scence0));
			// As the race scene is laid out: the result, pause, multiplayer and room-closed panels, the
			// countdown signs, the next-race and reposition buttons, the photos, the unlock and share
			// notices and the nitro cool-down bar start hidden.
			foreach (string hidden in "container2 container3 container5 container6 image11 image12 button19 button5 image33 image34 label22 label23 progressBar2".Split (' '))
				Element (hidden).enabled = false;
			GameObject cam = new GameObject ("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera> ();
			cam.AddComponent<camfollow> ();
			// The track: a ring of way points, with the start grid on its first straight.
			const int points = 32;
			const float radius = 100f;
			for (int i = 0; i < points; i++) {
				double a = 2 * Math.PI * i / points;
				GameObject wp = new GameObject ("SB_" + i.ToString ("000"));
				wp.transform.position = new Vector3 ((float)(radius * Math.Sin (a)), 0, (float)(radius * Math.Cos (a)) - radius);
			}
			for (int i = 0; i < 6; i++) {
				GameObject pos = new GameObject ("Pos" + i);
				pos.tag = "Pos" + i;
				pos.transform.position = new Vector3 ((i % 2) * 4f - 2f, 0, -6f * (i / 2));
			}
			if (XML_DB.g_lis_Car != null) {
				foreach (XML_DB.clsCars car in XML_DB.g_lis_Car) {
					GameObject prefab = Engine.NewPrefab ("PreFab/" + car.PreFabName);
					prefab.AddComponent<Rigidbody> ();
					prefab.AddComponent<JCtrl> ();
					prefab.AddComponent<CarAI_CKIT> ();
					prefab.AddComponent<Renderer> ();
					prefab.AddComponent<carSkin> ();
				}
			}
		}
		Engine.EndLoad ();
	}

	// A screen object: the behaviour, with every public iGUI element, AudioSource and GameObject field
	// filled with a new object named after the field, each element in its own cell on the screen.
	static void Screen (string name, Type type)
	{
		GameObject go = new GameObject (name);
		Component screen = go.AddComponent (type);
		foreach (FieldInfo f in type.GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (typeof (iGUIElement).IsAssignableFrom (f.FieldType)) {
				iGUIElement e = (iGUIElement)new GameObject (f.Name).AddComponent (f.FieldType);
				e.variableName = f.Name;
				e.rect = new Rect (cell % (UnityEngine.Screen.width / CellW) * CellW, cell / (UnityEngine.Screen.width / CellW) * CellH, CellW, CellH);
				cell++;
				iGUIDropDownList list = e as iGUIDropDownList;
				if (list != null)
					for (int i = 0; i < 18; i++) list.options.Add (new iGUIDropDownListOption (i.ToString ()));
				f.SetValue (screen, e);
			} else if (f.FieldType == typeof (AudioSource)) {
				f.SetValue (screen, new GameObject (f.Name).AddComponent<AudioSource> ());
			} else if (f.FieldType == typeof (GameObject)) {
				f.SetValue (screen, new GameObject (f.Name));
			}
		}
	}

	static IEnumerable<MonoBehaviour> Screens ()
	{
		return Engine.Scene.ToList ().SelectMany (g => g.GetComponents<MonoBehaviour> ()).Where (m => !(m is iGUIElement));
	}

	public static iGUIElement Element (string name)
	{
		foreach (MonoBehaviour s in Screens ()) {
			FieldInfo f = s.GetType ().GetField (name, BindingFlags.Public | BindingFlags.Instance);
			if (f != null && typeof (iGUIElement).IsAssignableFrom (f.FieldType)) return (iGUIElement)f.GetValue (s);
		}
		return null;
	}

	public static T Find<T> () where T : Component { return UnityEngine.Object.FindObjectOfType<T> (); }

	static string Call (string element, params string[] handlers)
	{
		iGUIElement e = Element (element);
		if (e == null) return "no element " + element;
		if (!e.enabled || !e.gameObject.activeInHierarchy) return "refused: " + element + " is disabled";
		if (e.passive) return "refused: " + element + " is passive";
		foreach (MonoBehaviour s in Screens ()) {
			foreach (string h in handlers) {
				MethodInfo m = s.GetType ().GetMethod (element + h, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (m == null) continue;
				try {
					m.Invoke (s, new object[] { e });
				} catch (TargetInvocationException ex) {
					return element + h + ": " + ex.InnerException.GetType ().Name + ": " + ex.InnerException.Message;
				}
				return "";
			}
		}
		return "no handler for " + element;
	}

	// One typed command; gives back what it prints.
	public static string Run (string line)
	{
		string[] w = line.Trim ().Split (new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		string arg = w.Length > 1 ? w [1] : "";
		switch (w [0]) {
		case "click": return Call (arg, "_ClickUp", "_Click");
		case "down": return Call (arg, "_ClickDown");
		case "up": return Call (arg, "_ClickUp");
		case "key": Input.PressKey ((KeyCode)Enum.Parse (typeof (KeyCode), arg, true)); return "";
		case "keyup": Input.ReleaseKey ((KeyCode)Enum.Parse (typeof (KeyCode), arg, true)); return "";
		case "touch": {
				iGUIElement e = Element (arg);
				if (e == null) return "no element " + arg;
				Rect r = e.getAbsoluteRect ();
				Input.BeginTouch (new Vector2 (r.center.x, UnityEngine.Screen.height - r.center.y));
				return "";
			}
		case "release": Input.EndTouches (); return "";
		case "swipe": Gesture.Swipe (float.Parse (arg, System.Globalization.CultureInfo.InvariantCulture)); return "";
		case "type": {
				iGUITextfield t = Element (arg) as iGUITextfield;
				if (t == null) return "no text field " + arg;
				t.value = w.Length > 2 ? w [2] : "";
				return "";
			}
		case "select": {
				iGUIDropDownList d = Element (arg) as iGUIDropDownList;
				if (d == null) return "no list " + arg;
				if (d.passive || !d.enabled) return "refused: " + arg + " is " + (d.passive ? "passive" : "disabled");
				d.selectedIndex = int.Parse (w [2]);
				return Call (arg, "_ValueChange");
			}
		case "frames": Engine.Frames (int.Parse (arg)); return "";
		case "show": return Show ();
		case "quit": Engine.QuitRequested = true; return "";
		default: return "unknown command " + w [0];
		}
	}

	static string Show ()
	{
		StringBuilder sb = new StringBuilder ();
		sb.AppendLine ("level " + Application.loadedLevel);
		List<iGUIElement> shown = Engine.Scene.Where (g => g.activeInHierarchy)
			.SelectMany (g => g.GetComponents<iGUIElement> ()).Where (e => e.enabled).ToList ();
		sb.AppendLine ("containers: " + string.Join (" ", shown.Where (e => e is iGUIContainer || e is iGUIRoot).Select (e => e.variableName)));
		foreach (iGUIElement e in shown.Where (e => (e is iGUILabel || e is iGUIButton) && !string.IsNullOrEmpty (e.label.text)))
			sb.AppendLine (e.variableName + ": " + e.label.text.Replace ("\n", " / "));
		return sb.ToString ();
	}

}
