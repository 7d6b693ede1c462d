// The store platform ids that iGUICode_World.Start sets in g_nSel_PlatformID.
public enum PlatformID
{
	GOOGLE = 0,
	CHINA = 1,
	IOS = 2,
	WP = 3,
	AMAZON = 4,
	SAMSUNG = 5
}
