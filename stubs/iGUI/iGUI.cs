// Stand-in for the iGUI screen toolkit: element state only (enabled, passive, opacity, caption, value,
// rect, style, list items); no drawing. Moves, fades and scales set their end state at once.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace iGUI
{
	public class iGUIElement : MonoBehaviour
	{
		public GUIContent label = new GUIContent ();
		public GUIStyle style = new GUIStyle ();
		public Rect rect = new Rect (0, 0, 100, 40);
		public bool passive;
		public float opacity = 1f;
		public float scale = 1f;
		public float rotation;
		public Color color = Color.white;
		public float dynamicFontSize = 0.5f;
		public int layer;
		public string variableName = "";
		public iGUIElement container;
		internal readonly List<iGUIElement> items = new List<iGUIElement> ();

		public void setEnabled (bool value) { enabled = value; }
		public void setOpacity (float value) { opacity = value; }
		public void setPosition (Vector2 pos) { rect.x = pos.x; rect.y = pos.y; }
		public void setWidth (float w) { rect.width = w; }
		public void setHeight (float h) { rect.height = h; }
		public void setScale (float value) { scale = value; }
		public void setRotation (float value) { rotation = value; }
		public void setColor (Color value) { color = value; }
		public void setDynamicFontSize (float value) { dynamicFontSize = value; }
		public void setVariableName (string value) { variableName = value; }
		public void fadeTo (float value, float time) { opacity = value; }
		public void scaleTo (float value, float time) { scale = value; }
		public void moveTo (Rect from, Rect to, float delay, float time) { rect = to; }
		public void focus () { }
		// The element's rect on the screen: its own rect moved by its containers'.
		public Rect getAbsoluteRect ()
		{
			Rect r = rect;
			for (iGUIElement c = container; c != null; c = c.container) { r.x += c.rect.x; r.y += c.rect.y; }
			return r;
		}
		public iGUIElement[] allItems
		{
			get { List<iGUIElement> all = new List<iGUIElement> (); foreach (iGUIElement e in items) { all.Add (e); all.AddRange (e.allItems); } return all.ToArray (); }
		}
		public T addElement<T> () where T : iGUIElement, new ()
		{
			GameObject go = new GameObject (typeof (T).Name);
			T e = go.AddComponent<T> ();
			e.container = this;
			items.Add (e);
			return e;
		}
	}

	public class iGUIRoot : iGUIElement
	{
		public bool dynamicFontResizing;
	}
	public class iGUIContainer : iGUIElement { }
	public class iGUIButton : iGUIElement { }
	public class iGUILabel : iGUIElement { }
	public class iGUIImage : iGUIElement
	{
		public Texture image;
		public ScaleMode scaleMode;
	}
	public class iGUIProgressBar : iGUIElement { public float value; }
	public class iGUIScrollView : iGUIElement
	{
		public float verticalScrollPosition;
		public void setVerticalScrollPosition (float value) { verticalScrollPosition = value; }
	}
	public class iGUITextfield : iGUIElement { public string value = ""; }
	public class iGUISwitch : iGUIElement { public bool value; }
	public class iGUIDropDownListOption
	{
		public string text = "";
		public iGUIDropDownListOption (string text) { this.text = text; }
	}
	public class iGUIDropDownList : iGUIElement
	{
		public List<iGUIDropDownListOption> options = new List<iGUIDropDownListOption> ();
		public int selectedIndex;
	}
}
