// Stand-ins for three small plug-ins, with their real behaviour:
// ES2 (save storage: "FILE?tag=T" keys, one JSON file per FILE under Application.persistentDataPath,
// "&savelocation=resources" reads Resources/FILE), CodeStage.AntiCheat ObscuredInt/ObscuredString (values kept
// masked in memory), and XMLInStream (a small reader over System.Xml).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Xml;

/// <summary>
/// Values are kept in one plain JSON object per file, keyed by tag, unlike ES2, which writes its
/// own binary format, so save files made by the real plug-in are not read here.
/// </summary>
public static class ES2
{
	static void Parse (string key, out string path, out string tag)
	{
		string file = key, query = "";
		int q = key.IndexOf ('?');
		if (q >= 0) { file = key.Substring (0, q); query = key.Substring (q + 1); }
		tag = "";
		bool resources = false;
		foreach (string part in query.Split ('&')) {
			if (part.StartsWith ("tag=")) tag = part.Substring (4);
			if (part == "savelocation=resources") resources = true;
		}
		path = Path.Combine (resources ? UnityEngine.Resources.Root : UnityEngine.Application.persistentDataPath, file);
	}
	static JsonObject Read (string path)
	{
		return File.Exists (path) ? (JsonObject)JsonNode.Parse (File.ReadAllText (path)) : new JsonObject ();
	}
	public static bool Exists (string key)
	{
		string path, tag;
		Parse (key, out path, out tag);
		return Read (path).ContainsKey (tag);
	}
	public static T Load<T> (string key)
	{
		string path, tag;
		Parse (key, out path, out tag);
		JsonNode node;
		if (!Read (path).TryGetPropertyValue (tag, out node)) throw new InvalidOperationException ("ES2: no data for tag " + tag + " in " + path);
		return node.GetValue<T> ();
	}
	public static void Save<T> (T value, string key)
	{
		string path, tag;
		Parse (key, out path, out tag);
		JsonObject all = Read (path);
		all [tag] = JsonValue.Create (value);
		Directory.CreateDirectory (Path.GetDirectoryName (path));
		File.WriteAllText (path, all.ToJsonString ());
	}
	public static void Delete (string key)
	{
		string path, tag;
		Parse (key, out path, out tag);
		if (key.IndexOf ('?') < 0) { File.Delete (path); return; }
		JsonObject all = Read (path);
		if (all.Remove (tag)) File.WriteAllText (path, all.ToJsonString ());
	}
}

public class XMLInStream
{
	readonly XmlElement element;
	public XMLInStream (string text)
	{
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (text);
		element = doc.DocumentElement;
	}
	XMLInStream (XmlElement e) { element = e; }

	public XMLInStream List (string name, Action<XMLInStream> each)
	{
		foreach (XmlNode n in element.ChildNodes)
			if (n is XmlElement && n.Name == name) each (new XMLInStream ((XmlElement)n));
		return this;
	}
	string Attr (string name) { return element.HasAttribute (name) ? element.GetAttribute (name) : null; }
	string Child (string name) { XmlElement c = element [name]; return c == null ? null : c.InnerText; }

	public XMLInStream Attribute (string name, out string value) { value = Attr (name) ?? ""; return this; }
	public XMLInStream Attribute (string name, out int value) { value = ToInt (Attr (name)); return this; }
	public XMLInStream Attribute (string name, out float value) { value = ToFloat (Attr (name)); return this; }
	public XMLInStream Content (string name, out string value) { value = Child (name) ?? ""; return this; }
	public XMLInStream Content (string name, out int value) { value = ToInt (Child (name)); return this; }
	public XMLInStream Content (string name, out float value) { value = ToFloat (Child (name)); return this; }

	static int ToInt (string s) { return string.IsNullOrEmpty (s) ? 0 : int.Parse (s, CultureInfo.InvariantCulture); }
	static float ToFloat (string s) { return string.IsNullOrEmpty (s) ? 0f : float.Parse (s, CultureInfo.InvariantCulture); }
}

namespace CodeStage.AntiCheat.ObscuredTypes
{
	/// <summary>
	/// Only masks the value with XOR; unlike the real ObscuredInt, it keeps no fake copy and
	/// reports no memory edits to ObscuredCheatingDetector.
	/// </summary>
	public struct ObscuredInt : IEquatable<ObscuredInt>, IComparable<ObscuredInt>, IFormattable
	{
		static int cryptoKey = 444444;
		int hidden;
		ObscuredInt (int value) { hidden = value ^ cryptoKey; }
		int Plain { get { return hidden ^ cryptoKey; } }
		public static implicit operator ObscuredInt (int value) { return new ObscuredInt (value); }
		public static implicit operator int (ObscuredInt value) { return value.Plain; }
		public static ObscuredInt operator ++ (ObscuredInt v) { return v.Plain + 1; }
		public static ObscuredInt operator -- (ObscuredInt v) { return v.Plain - 1; }
		public bool Equals (ObscuredInt o) { return Plain == o.Plain; }
		public int CompareTo (ObscuredInt o) { return Plain.CompareTo (o.Plain); }
		public override bool Equals (object o) { return o is ObscuredInt && Equals ((ObscuredInt)o); }
		public override int GetHashCode () { return Plain.GetHashCode (); }
		public override string ToString () { return Plain.ToString (); }
		public string ToString (string format) { return Plain.ToString (format); }
		public string ToString (string format, IFormatProvider p) { return Plain.ToString (format, p); }
	}

	public sealed class ObscuredString
	{
		static readonly char[] key = "4441".ToCharArray ();
		readonly char[] hidden;
		ObscuredString (string value) { hidden = Mask (value.ToCharArray ()); }
		static char[] Mask (char[] c)
		{
			char[] r = new char[c.Length];
			for (int i = 0; i < c.Length; i++) r [i] = (char)(c [i] ^ key [i % key.Length]);
			return r;
		}
		string Plain { get { return new string (Mask (hidden)); } }
		public static implicit operator ObscuredString (string value) { return value == null ? null : new ObscuredString (value); }
		public static implicit operator string (ObscuredString value) { return ReferenceEquals (value, null) ? null : value.Plain; }
		public static bool operator == (ObscuredString a, ObscuredString b) { return (string)a == (string)b; }
		public static bool operator != (ObscuredString a, ObscuredString b) { return !(a == b); }
		public override bool Equals (object o) { return o is ObscuredString && this == (ObscuredString)o || o is string && Plain == (string)o; }
		public override int GetHashCode () { return Plain.GetHashCode (); }
		public override string ToString () { return Plain; }
		public int Length { get { return hidden.Length; } }
		public bool Contains (string s) { return Plain.Contains (s); }
		public string[] Split (params char[] c) { return Plain.Split (c); }
	}
}
