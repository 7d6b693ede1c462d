using UnityEngine;
using System.Collections.Generic;

// The race level's data: which track this level is, the view setting, and the way points of the track
// (the objects named SB_000, SB_001, ...), ready once g_bLoad_Done is set.
public class gDat_Battle : MonoBehaviour
{
	public static int g_s_nSceneID = 0;
	public static int g_nSet_View = 0;
	public static bool g_bLoad_Done = false;
	public static List<Transform> lis_WayPoint = new List<Transform> ();

	void Awake ()
	{
		g_bLoad_Done = false;
	}

	void Start ()
	{
		g_s_nSceneID = Application.loadedLevel - 2;
		if (ES2.Exists (XML_DB.g_lis_BaseValue_S [5].sValue)) {
			g_nSet_View = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [5].sValue);
		}
		lis_WayPoint.Clear ();
		for (int n = 0; ; n++) {
			GameObject _gobj = GameObject.Find ("SB_" + n.ToString ("000"));
			if (_gobj == null) {
				break;
			}
			lis_WayPoint.Add (_gobj.transform);
		}
		g_bLoad_Done = true;
	}
}
