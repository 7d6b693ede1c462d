using UnityEngine;
using iGUI;

// The multiplayer lobby's screen; its root starts hidden and the menu shows it when the player opens multiplayer.
public class iGUICode_ggs : MonoBehaviour
{
	public static iGUIRoot root2;

	public iGUIRoot root;

	void Awake ()
	{
		root2 = root;
		root.setEnabled (false);
	}
}
