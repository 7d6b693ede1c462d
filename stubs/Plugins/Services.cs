// Stand-ins for the outside services' plug-ins: ads (SmartAd), in-app purchases (SmartIAP), Facebook
// (FacebookSNS), Google Play games (GoogleGPGS) and the touch-gesture plug-in (Gesture). None of those
// services can be had here: each call prints what was asked, and nothing reports success by itself
// (no ad received or clicked, purchases unpaid, no sign-in, no room). Only a test's own code sets a
// listener's flags, as the service would.
using System;
using System.Collections.Generic;

public class SmartAd
{
	static readonly SmartAd instance = new SmartAd ();
	public static SmartAd Instance () { return instance; }
	public void LoadBannerAd () { Console.WriteLine ("[SmartAd] LoadBannerAd"); }
	bool bannerShown;
	public void ShowBannerAd () { if (!bannerShown) Console.WriteLine ("[SmartAd] ShowBannerAd: no ad received"); bannerShown = true; }
	public void HideBannerAd () { bannerShown = false; }
	public void LoadInterstitialAd (bool show) { Console.WriteLine ("[SmartAd] LoadInterstitialAd " + show); }
	public void ShowInterstitialAd () { Console.WriteLine ("[SmartAd] ShowInterstitialAd: no ad received"); }
}

public static class SmartAdListener
{
	public static bool g_b_receiveinterstitialAd;
	public static int g_nAdmob_Click;
	public static int g_nAdmob_InterAdvClick;
	public static long g_l_time_app_pause;
	public static long g_l_time_app_resume;
}

public class SmartIAP
{
	static readonly SmartIAP instance = new SmartIAP ();
	public static SmartIAP Instance () { return instance; }
	public void Purchase (string productId) { Console.WriteLine ("[SmartIAP] Purchase " + productId + ": unpaid"); }
}

public static class SmartIAPListener
{
	public static int g_n_complete;
	public static string g_itm_sku = string.Empty;
	public static string g_item_orderID = string.Empty;
	public static string g_item_purchaseTime = string.Empty;
	public static string g_item_payload = string.Empty;
	public static string g_str_server_verify = string.Empty;
}

public class FacebookSNS
{
	static readonly FacebookSNS instance = new FacebookSNS ();
	public static FacebookSNS Instance () { return instance; }
	public void Login () { Console.WriteLine ("[FacebookSNS] Login: not signed in"); }
	public void Logout () { Console.WriteLine ("[FacebookSNS] Logout"); }
	public void PostImage (byte[] image, string message)
	{
		Console.WriteLine ("[FacebookSNS] PostImage " + (image == null ? 0 : image.Length) + " bytes: not posted");
	}
	public void PostStoryWithFeedDialog (string to, string name, string caption, string description, string link, string picture, string source)
	{
		Console.WriteLine ("[FacebookSNS] PostStoryWithFeedDialog " + link + ": not posted");
	}
}

public static class FacebookSNSListener
{
	public static int g_n_UserInfoArrived;
	public static int g_n_loginFail;
	public static int g_n_storypost;
	public static int g_n_imagepost;
	public static int g_n_imagepostfail;
	public static string g_str_User_ID = string.Empty;
	public static string g_str_User_Name = string.Empty;
	public static string g_str_User_Profile = string.Empty;
}

public class GoogleRoom
{
	public string roomId = string.Empty;
}

public class GoogleGPGS
{
	static readonly GoogleGPGS instance = new GoogleGPGS ();
	public static GoogleGPGS Instance () { return instance; }
	// Not signed in: no participant id and no room.
	public string GetSelfParticipantId () { return string.Empty; }
	public GoogleRoom GetCurrentRoom () { return null; }
	// Sign-in comes first, so a quick game is never asked for.
	public bool QuickGame (int minOpponents, int maxOpponents) { Console.WriteLine ("[GoogleGPGS] QuickGame " + minOpponents + "-" + maxOpponents + " opponents: not signed in"); return false; }
	public void LeaveRoom (string roomId) { Console.WriteLine ("[GoogleGPGS] LeaveRoom " + roomId); }
	public void SendMessageToAll (bool reliable, byte[] data) { Console.WriteLine ("[GoogleGPGS] SendMessageToAll " + data.Length + " bytes: no room"); }
}

public static class GoogleGPGSListener
{
	public static int g_n_Allow2Room;
}

public class SwipeInfo
{
	public float angle;
}

public static class Gesture
{
	public static event Action<SwipeInfo> onSwipeE;
	// The host's "swipe <angle>" command.
	public static void Swipe (float angle)
	{
		if (onSwipeE != null) onSwipeE (new SwipeInfo { angle = angle });
	}
}

// Namespaces the game's files import without using anything from them.
namespace SmartLocalization { internal class _ { } }
namespace SimpleJSON { internal class _ { } }
namespace mxpAdSupport { internal class _ { } }
namespace CodeStage.AntiCheat.Common { internal class _ { } }
namespace CodeStage.AntiCheat.Storage { internal class _ { } }
namespace CodeStage.AntiCheat.ObscuredTypes.EditorDebug { internal class _ { } }
namespace CodeStage.AntiCheat.Examples.MiniJSON { internal class _ { } }
namespace com.shephertz.app42.paas.sdk.csharp { internal class _ { } }
namespace GoogleSMART.GooglePlay { internal class _ { } }
namespace AdmobSMART.Admob { internal class _ { } }
namespace AdmobSMART.SelfGUI { internal class _ { } }
