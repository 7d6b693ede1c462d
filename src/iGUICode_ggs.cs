using UnityEngine;
using iGUI;

// The multiplayer lobby's screen; its root starts hidden and the menu shows it when the player opens multiplayer.
// Its texts come from the menu's language table.
public class iGUICode_ggs : MonoBehaviour
{
	public static iGUIRoot root2;

	public iGUIRoot root;
	public iGUIButton button113;	// quick game
	public iGUIButton button114;	// back to the menu
	public iGUILabel label158;		// Google Play's answer

	iGUICode_World world;

	void Awake ()
	{
		root2 = root;
		root.setEnabled (false);
	}

	void Start ()
	{
		world = FindObjectOfType<iGUICode_World> ();
	}

	void Update ()
	{
		if (!root.enabled) {
			return;
		}
		button113.label.text = world.XML_Get_ITEM_Text ("button113", 0);
		button114.label.text = world.XML_Get_ITEM_Text ("button114", 0);
	}

	// Google Play signs the player in before it looks for a quick game of 1 to 5 opponents.
	public void button113_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		if (!GoogleGPGS.Instance ().QuickGame (1, 5)) {
			label158.label.text = world.XML_Get_ITEM_Text ("label158", 0);
		}
	}

	// Back to the menu's home screen, with the banner that button112 hid.
	public void button114_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		root.setEnabled (false);
		world.container6.setEnabled (false);
		world.container2.setEnabled (true);
		world.root1.setEnabled (true);
		SmartAd.Instance ().ShowBannerAd ();
	}
}
