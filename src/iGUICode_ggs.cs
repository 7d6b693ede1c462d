using UnityEngine;
using iGUI;

// The multiplayer lobby's screen; the menu shows its root when the player opens multiplayer.
public class iGUICode_ggs : MonoBehaviour
{
	public static iGUIRoot root2;

	public iGUIRoot root;

	void Awake ()
	{
		root2 = root;
	}
}
