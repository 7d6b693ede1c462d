/*
 * Resets and saves the player's progress for the world menu: settings, coins, item counts,
 * per-scene and per-car state, accumulated and daily counters, ad and login data. DataReset puts
 * the scene and car lists and the coin and counter fields back to a new-game state, then refreshes
 * the coin label. DataSave writes those fields, plus several others held by the class, through
 * ES2.Save. Every storage key is a string read by index from XML_DB.g_lis_BaseValue_S, so that
 * table must be loaded before DataSave runs. Many counters are ObscuredInt or ObscuredString and
 * are converted to plain int or string before each save.
 */
using UnityEngine;

using GoogleSMART.GooglePlay;


using AdmobSMART.Admob;
using AdmobSMART.SelfGUI;

using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour
{
	//----------------------------------
	// vars
	//----------------------------------
	private string g_lang_table_name = "Language_world_";
	
	/// <summary>
	/// A value of -1 matches the nColor that DataReset gives every car.
	/// </summary>
	private int g_n_Cur_Sel_Car_Color = -1;
	
	private bool g_b_DailyRewardFirstTime = true;
	
	private int g_n_InterAd_Mode = -1;//default -1

	private string g_s_InstallVersion = "0.0.0";

	private string g_str_User_ID = string.Empty;
	private string g_str_User_Name = string.Empty;
	private string g_str_User_Profile = string.Empty;
	
	private int g_n_Car_Detail_Sel = -1;
	
	//hash
	private string g_str_interstitalAdvHash = string.Empty;
	/// <summary>
	/// Converted to a plain string through str_Making before DataSave stores it, like g_strUDID.
	/// </summary>
	private ObscuredString g_str_hash = string.Empty;

	private bool g_b_BillReady = true;
	//----------------------------------
	// ui var
	//----------------------------------
	public int g_nMax_Scene = 4;
	/// <summary>
	/// Being public on a MonoBehaviour, this and the other public fields are serialized by Unity,
	/// so values set in the Inspector replace these initializers at runtime.
	/// </summary>
	public int g_nMax_Car = 4;	
	private int g_nLastClickImageID = -1; 
	private int g_nLastClickImageStage = -1; 	
	
	/// <summary>
	/// The three switches are written by DataSave under keys 7 to 9, and DataReset never touches
	/// them, so sound, music and vibration choices survive a progress reset.
	/// </summary>
	private int g_nSet_SW_Snd = 1;
	private int g_nSet_SW_Music = 1;
	private int g_nSet_SW_Vibra = 1;
	/// <summary>
	/// Coin balance. DataReset sets it to 0, and DataSave reads it through an implicit int
	/// conversion into _n before saving.
	/// </summary>
	private ObscuredInt g_obs_nMoney = 0;
	
	private int g_nRec_Sensitive = 2;
	
	private ObscuredInt g_obs_Now_nFBShare = 0;
	private ObscuredInt g_obs_Now_nAdvClick = 0;

	private string g_Rec_Name = string.Empty;
	/// <summary>
	/// Item counts, each zeroed by DataReset and saved under keys 1 to 4.
	/// </summary>
	private ObscuredInt g_nRec_Item_Gun = 0;
	private ObscuredInt g_nRec_Item_Speed = 0;
	private ObscuredInt g_nRec_Item_Missile = 0;
	private ObscuredInt g_nRec_Item_Mine = 0;
	/// <summary>
	/// The Acc_ counters and the Daily_ counters below are saved under separate keys, so each group
	/// is restored independently of the other.
	/// </summary>
	private ObscuredInt g_nRec_Acc_MoneyAdd = 0;
	private ObscuredInt g_nRec_Acc_Score_Arcade = 0;
	private ObscuredInt g_nRec_Acc_Score_Career = 0;
	private ObscuredInt g_nRec_Acc_Score_Multi = 0;
	private ObscuredInt g_nRec_Acc_AdvClick = 0;
	private ObscuredInt g_nRec_Acc_FBShare = 0;
	private bool g_bCheck_FBNew = true;
	private ObscuredInt g_nRec_Daily_AddCoin = 0;
	private ObscuredInt g_nRec_Daily_AdvClick = 0;
	private ObscuredInt g_nRec_Daily_FBShare = 0;
	private ObscuredInt g_nRec_Daily_Cars = 0;
	private ObscuredInt g_nRec_Daily_Scene = 0;
	private ObscuredInt g_nRec_Daily_Score_Arcade = 0;
	private ObscuredInt g_nRec_Daily_TimeStart = 0;
	private ObscuredInt g_nRec_Daily_Score_Career = 0;
	private ObscuredInt g_nRec_Daily_Score_Multi = 0;


	/// <summary>
	/// -1 serves as the unregistered default, and Register_UID returns early for any value above 0.
	/// </summary>
	private ObscuredInt g_nRec_UID = -1;
	private ObscuredString g_strUDID = string.Empty;
	
	
	private int g_n_Rank_Input_Type = -1;

	private int g_nRec_rank_sel_type = 1;//arcade first
	private bool g_bReqGameInit = true;

	private string g_str_last_page = string.Empty;
	
	public string g_str_Lang = "ENG"; 
	
	private string g_str_PlatformType = "google";
	private string g_str_PlatformVer = string.Empty;
	
	/// <summary>
	/// Public, so the per-platform version strings come from the serialized Inspector values rather
	/// than these literals.
	/// </summary>
	public string g_str_0_ver_platform_google = "1.1.5";
	public string g_str_1_ver_platform_china = "1.1.5";
	public string g_str_2_ver_platform_ios = "1.1.5";
	public string g_str_3_ver_platform_wp = "1.1.5";
	public string g_str_4_ver_platform_amazon = "1.1.5";
	public string g_str_5_ver_platform_samsung = "1.1.5";	
	
	public int getLimitScore = 15;
	
	//---------------------
	private string g_str_AddCoins_PrevMenu = string.Empty;
	
	private int g_nTrackTotal = 8; 	
	
	
	private string g_str_facebook_0 = "http://www.WellaDor.com";
	private string g_str_facebook_1 = "Armored Car HD (Racing Game)";
	private string g_str_facebook_2 = "http://www.wellador.com/logoacarhd2.jpg";
	private string g_str_facebook_3 = "The best battle racing game in the world.";
	
	/// <summary>
	/// Persisted under key 48 on every DataSave.
	/// </summary>
	private string g_str_Version_Status = "normal";
	
	private float g_f_Open_FadeOutRate = 1f;
	
	private int g_n_WordGUIStatus = -1;//0:open, 1:menu exit, 2:game ready, 3->start

	/// <summary>
	/// Persisted under key 46 on every DataSave.
	/// </summary>
	private int g_nAntiSO = 1;

	/// <summary>
	/// Static, so it is shared by every instance and is not serialized by Unity.
	/// </summary>
	public static string screenshotFilename = "someScreenshot.png";

	/// <summary>
	/// A positive g_nRec_UID counts as already registered, and the method returns at once.
	/// </summary>
	private void Register_UID()
	{
		if((int)g_nRec_UID > 0)
			return;
	}
	
	/// <summary>
	/// Sets a new-game state in place on the existing list items; it does not save anything, so
	/// DataSave must run afterwards for the reset to persist.
	/// </summary>
	private void DataReset ()
	{
		//1.scene all data		
		int intI = 0;		
		// Every scene becomes locked and in trial with rank 4 before the first one is reopened
		// below.
		for(intI=0;intI<lis_SceneData.Count;intI++)
		{
			lis_SceneData[intI].nRank = 4;
			lis_SceneData[intI].nLock = 1;
			lis_SceneData[intI].nTrial = 1;
		}		
		
		// Needs at least one scene; on an empty lis_SceneData this index throws, and the same
		// holds for lis_CarData[0] below.
		lis_SceneData[0].nLock = 0;//first open		
		
		//2.car all data
		intI = 0;		
		// Each car loses its colour (-1), and its nL_, nSel_ and nB_ values for all six parts go
		// back to 0.
		for(intI=0;intI<lis_CarData.Count;intI++)
		{			
			lis_CarData[intI].nLock = 1;
			lis_CarData[intI].nTrial = 1;
			lis_CarData[intI].nColor = -1;
			
			lis_CarData[intI].nL_Engine = 0;	
			lis_CarData[intI].nL_Turbo = 0;	
			lis_CarData[intI].nL_Gears = 0;
			
			lis_CarData[intI].nL_Wheels = 0;
			lis_CarData[intI].nL_Brake = 0;
			lis_CarData[intI].nL_Susp = 0;
			

			lis_CarData[intI].nSel_Engine = 0;
			lis_CarData[intI].nSel_Turbo = 0;
			lis_CarData[intI].nSel_Gears = 0;

			lis_CarData[intI].nSel_Wheels = 0;
			lis_CarData[intI].nSel_Brake = 0;
			lis_CarData[intI].nSel_Susp = 0;


			lis_CarData[intI].nB_Engine = 0;	
			lis_CarData[intI].nB_Turbo = 0;	
			lis_CarData[intI].nB_Gears = 0;
			
			lis_CarData[intI].nB_Wheels = 0;
			lis_CarData[intI].nB_Brake = 0;


			lis_CarData[intI].nB_Susp = 0;
		}
		
		// Only car 0 stays unlocked, so a reset player always has one car to drive.
		lis_CarData[0].nLock = 0;//first car
		
		//3.money
		g_nRec_Item_Gun = 0;
		g_nRec_Item_Speed = 0;
		g_nRec_Item_Missile = 0;
		g_nRec_Item_Mine = 0;
		g_obs_nMoney = 0;
		
		//4.add money
		g_obs_Now_nFBShare = 0;
		g_obs_Now_nAdvClick = 0;
		
		// Accumulated and daily counters go to zero along with the coins.
		g_nRec_Acc_AdvClick = 0;
		g_nRec_Acc_FBShare = 0;
		g_nRec_Acc_Score_Arcade = 0;
		g_nRec_Acc_Score_Career = 0;
		g_nRec_Acc_MoneyAdd = 0;
		g_nRec_Daily_AddCoin = 0;
		g_nRec_Daily_AdvClick = 0;
		g_nRec_Daily_FBShare = 0;
		g_nRec_Daily_Cars = 0;
		g_nRec_Daily_Scene = 0;
		g_nRec_Daily_Score_Arcade = 0;
		g_nRec_Daily_Score_Career = 0;
		
		// Runs last, after g_obs_nMoney is zeroed, so the label shows the reset balance.
		Update_Label_moeny_now();		
	}	
	
	/// <summary>
	/// Keys are joined from table strings at run time. A given field is found again on load only if
	/// the table holds the same strings at that index and the same list order is used.
	/// </summary>
	private void DataSave ()
	{
		// Runs before any value is written, so any effect it has on these fields comes first.
		SecureCheck_value(0);
	   
	   	string str_key = XML_DB.g_lis_BaseValue_S[77].sValue;
		
		// _n is reused as a plain-int buffer for each ObscuredInt, because ES2.Save<int> takes an
		// int.
		int _n = g_obs_nMoney; 
	   ES2.Save<int>( _n , XML_DB.g_lis_BaseValue_S[0].sValue);
	   
	   _n = g_nRec_Item_Gun; 
	   ES2.Save<int>(_n, XML_DB.g_lis_BaseValue_S[1].sValue);
	   
	   _n = g_nRec_Item_Speed; 
	   ES2.Save<int>(_n, XML_DB.g_lis_BaseValue_S[2].sValue);
	   
	   _n = g_nRec_Item_Missile; 
	   ES2.Save<int>(_n, XML_DB.g_lis_BaseValue_S[3].sValue);
	   
	   _n = g_nRec_Item_Mine; 
	   ES2.Save<int>(_n, XML_DB.g_lis_BaseValue_S[4].sValue);
	   
	   
	   // View, control, switch, fog and view-range settings go to keys 5 to 11.
	   ES2.Save<int>(g_nSet_View, XML_DB.g_lis_BaseValue_S[5].sValue);
	   
	   ES2.Save<int>(g_nSet_Ctrl, XML_DB.g_lis_BaseValue_S[6].sValue);
		
	   ES2.Save<int>(g_nSet_SW_Snd, XML_DB.g_lis_BaseValue_S[7].sValue);
	   ES2.Save<int>(g_nSet_SW_Music, XML_DB.g_lis_BaseValue_S[8].sValue);
	   ES2.Save<int>(g_nSet_SW_Vibra, XML_DB.g_lis_BaseValue_S[9].sValue);
	   
	   	
	   ES2.Save<int>(g_nSet_SW_fog, XML_DB.g_lis_BaseValue_S[10].sValue);
	   ES2.Save<int>(g_nSet_viewrange, XML_DB.g_lis_BaseValue_S[11].sValue);
	   
	   //1.scene all data	
	   int intI=0;
		string str_Making = string.Empty;		
		// Scene keys are prefix S[13] + field part + index. For scene 2, the rank key is S[13] +
		// S[14] + "2", and the lock and trial keys use S[15] and S[16].
		for(intI=0;intI<lis_SceneData.Count;intI++)
		{			
			str_Making = XML_DB.g_lis_BaseValue_S[14].sValue + intI.ToString();
			ES2.Save<int>(lis_SceneData[intI].nRank, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);	
			str_Making = XML_DB.g_lis_BaseValue_S[15].sValue + intI.ToString();
			ES2.Save<int>(lis_SceneData[intI].nLock, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
			str_Making = XML_DB.g_lis_BaseValue_S[16].sValue + intI.ToString();
			ES2.Save<int>(lis_SceneData[intI].nTrial, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
		}	
	   //2.car all data
		intI = 0;
		
		// Each car writes lock, trial and colour, then the nL_ values (keys 20–24 and 221) and the
		// nB_ values (keys 229–234). For car 1, the lock key is S[13] + S[17] + "1".
		for(intI=0;intI<lis_CarData.Count;intI++)
		{
			str_Making = XML_DB.g_lis_BaseValue_S[17].sValue + intI.ToString();		
			ES2.Save<int>(lis_CarData[intI].nLock, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
			str_Making = XML_DB.g_lis_BaseValue_S[18].sValue + intI.ToString();
			ES2.Save<int>(lis_CarData[intI].nTrial, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
			str_Making = XML_DB.g_lis_BaseValue_S[19].sValue + intI.ToString();
			ES2.Save<int>(lis_CarData[intI].nColor, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
			
			str_Making = XML_DB.g_lis_BaseValue_S[20].sValue+ intI.ToString();
			ES2.Save<int>(lis_CarData[intI].nL_Gears, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
			str_Making = XML_DB.g_lis_BaseValue_S[21].sValue + intI.ToString();
			ES2.Save<int>(lis_CarData[intI].nL_Engine, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
			str_Making = XML_DB.g_lis_BaseValue_S[22].sValue + intI.ToString();
			ES2.Save<int>(lis_CarData[intI].nL_Wheels, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
			str_Making = XML_DB.g_lis_BaseValue_S[23].sValue + intI.ToString();
			ES2.Save<int>(lis_CarData[intI].nL_Brake, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
			str_Making = XML_DB.g_lis_BaseValue_S[24].sValue + intI.ToString();
			ES2.Save<int>(lis_CarData[intI].nL_Turbo, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
			
			str_Making = XML_DB.g_lis_BaseValue_S[221].sValue + intI.ToString();
			ES2.Save<int>(lis_CarData[intI].nL_Susp, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
			
			
			str_Making = XML_DB.g_lis_BaseValue_S[229].sValue + intI.ToString();
			ES2.Save<int>(lis_CarData[intI].nB_Gears, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
			str_Making = XML_DB.g_lis_BaseValue_S[230].sValue + intI.ToString();
			ES2.Save<int>(lis_CarData[intI].nB_Engine, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
			str_Making = XML_DB.g_lis_BaseValue_S[231].sValue + intI.ToString();
			ES2.Save<int>(lis_CarData[intI].nB_Wheels, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
			str_Making = XML_DB.g_lis_BaseValue_S[232].sValue + intI.ToString();
			ES2.Save<int>(lis_CarData[intI].nB_Brake, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
			str_Making = XML_DB.g_lis_BaseValue_S[233].sValue + intI.ToString();
			ES2.Save<int>(lis_CarData[intI].nB_Turbo, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
			
			str_Making = XML_DB.g_lis_BaseValue_S[234].sValue + intI.ToString();
			ES2.Save<int>(lis_CarData[intI].nB_Susp, XML_DB.g_lis_BaseValue_S[13].sValue + str_Making);
		}	
	   //------------------	   
	   ES2.Save<string>(g_Rec_Name, XML_DB.g_lis_BaseValue_S[25].sValue);
	   // The accumulated totals follow, each converted to int through _n.
	   _n = g_nRec_Acc_Score_Arcade;	   
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[26].sValue);
	   
	   _n = g_nRec_Acc_Score_Career;
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[215].sValue);
	   
	   _n = g_nRec_Acc_MoneyAdd;
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[27].sValue);
	   
	   _n = g_nRec_Acc_AdvClick;
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[28].sValue);
	   
	   _n = g_nRec_Acc_FBShare;
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[29].sValue);
	   
	   _n = g_obs_Now_nAdvClick;
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[30].sValue);
	   
	   _n = g_obs_Now_nFBShare;
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[31].sValue);
	   
	   ES2.Save<int>( g_nRec_rank_sel_type, XML_DB.g_lis_BaseValue_S[32].sValue);
	   //-----------------------
	   str_Making = g_strUDID;	   
	   // The UDID is stored as a plain string taken from the ObscuredString field.
	   ES2.Save<string>(str_Making, XML_DB.g_lis_BaseValue_S[200].sValue);
	   _n = g_nRec_UID; 
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[34].sValue);
	   
	   // The time delta and the last server-init time are saved as long, unlike the int counters.
	   ES2.Save<long>( g_nSysTimeDelta, XML_DB.g_lis_BaseValue_S[35].sValue);
	   
	   ES2.Save<long>( g_nLastTime_GetServerInit, XML_DB.g_lis_BaseValue_S[36].sValue);
	   
	   _n = g_nRec_Daily_AddCoin;
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[37].sValue);
	   
	   _n = g_nRec_Daily_AdvClick;
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[38].sValue);
	   
	   _n = g_nRec_Daily_FBShare;
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[39].sValue);
	   
	   _n = g_nRec_Daily_Cars;
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[40].sValue);
	   
	   _n = g_nRec_Daily_Scene;
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[41].sValue);
	   
	   _n = g_nRec_Daily_Score_Arcade;
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[42].sValue);
	   
	   _n = g_nRec_Daily_Score_Career;
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[216].sValue);
	   _n = g_nRec_Daily_TimeStart;
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[43].sValue);	   
	   // Selection, warning level and version status are saved directly without conversion, since
	   // they are plain fields.
	   ES2.Save<int>( g_nRec_LastUpdateSystemTime, XML_DB.g_lis_BaseValue_S[44].sValue);	   	   
	   ES2.Save<int>( g_nCarSel, XML_DB.g_lis_BaseValue_S[45].sValue);	   
	   ES2.Save<int>( g_nAntiSO, XML_DB.g_lis_BaseValue_S[46].sValue);	   
	   ES2.Save<int>( g_nRec_Device_Warn_Level, XML_DB.g_lis_BaseValue_S[47].sValue);	   
	   ES2.Save<string>( g_str_Version_Status, XML_DB.g_lis_BaseValue_S[48].sValue);	   
	   // Stores a table string, not a field, under another table key, so the value written depends
	   // only on XML_DB.
	   str_Making = XML_DB.g_lis_BaseValue_S[203].sValue;
	   ES2.Save<string>(str_Making, XML_DB.g_lis_BaseValue_S[207].sValue);	   
	   
	   ES2.Save<string>(g_str_facebook_0, XML_DB.g_lis_BaseValue_S[49].sValue);
	   ES2.Save<string>(g_str_facebook_1, XML_DB.g_lis_BaseValue_S[50].sValue);
	   ES2.Save<string>(g_str_facebook_2, XML_DB.g_lis_BaseValue_S[51].sValue);
	   ES2.Save<string>(g_str_facebook_3, XML_DB.g_lis_BaseValue_S[52].sValue);
	   
	   // Copies table entry 202 into key 201. The same write is repeated after the daily rewards,
	   // and both store the same value.
	   str_Making = XML_DB.g_lis_BaseValue_S[202].sValue;	   		
	   ES2.Save<string>(str_Making, XML_DB.g_lis_BaseValue_S[201].sValue);
	   // The ad hash is a string, and the three ad timers are saved as long.
	   ES2.Save<string>( g_str_interstitalAdvHash , XML_DB.g_lis_BaseValue_S[57].sValue);
	   ES2.Save<long>( g_l_interstitalAdv , XML_DB.g_lis_BaseValue_S[58].sValue);
	   ES2.Save<long>( g_l_interstitalAdvVungle , XML_DB.g_lis_BaseValue_S[59].sValue);
	   ES2.Save<long>( g_l_interstitalAdvChartboost , XML_DB.g_lis_BaseValue_S[60].sValue);
	   ES2.Save<string>( g_s_InstallVersion, XML_DB.g_lis_BaseValue_S[61].sValue);
	   //------------
	   ES2.Save<int>( g_n_BattleCount, XML_DB.g_lis_BaseValue_S[62].sValue);	   	   
	   // Battle count, coin totals and the four daily-reward item amounts come next, then the last
	   // daily-reward time as a long.
	   ES2.Save<int>( g_n_Acc_AdvFBsCoins, XML_DB.g_lis_BaseValue_S[63].sValue);
	   
	   ES2.Save<int>( g_n_Total2Money, XML_DB.g_lis_BaseValue_S[217].sValue);		   
	   ES2.Save<int>( g_n_daily_reward_speed, XML_DB.g_lis_BaseValue_S[64].sValue);
	   ES2.Save<int>( g_n_daily_reward_mine, XML_DB.g_lis_BaseValue_S[65].sValue);
	   ES2.Save<int>( g_n_daily_reward_gun, XML_DB.g_lis_BaseValue_S[66].sValue);
	   ES2.Save<int>( g_n_daily_reward_missile, XML_DB.g_lis_BaseValue_S[67].sValue);
	   ES2.Save<long>(g_nLastTime_DailyReward, XML_DB.g_lis_BaseValue_S[68].sValue);		   	   
	   str_Making = XML_DB.g_lis_BaseValue_S[202].sValue;	   		
	   ES2.Save<string>(str_Making, XML_DB.g_lis_BaseValue_S[201].sValue);
	   	   
	   // The hash goes through str_Making to convert the ObscuredString before saving under key
	   // 102.
	   str_Making = g_str_hash;
	   ES2.Save<string>(str_Making, XML_DB.g_lis_BaseValue_S[102].sValue);
 	  // Login flag and user ID, name and profile are saved under keys 235 to 238.
 	  ES2.Save<int>( g_n_FB_Logon , XML_DB.g_lis_BaseValue_S[235].sValue);
	  
	  ES2.Save<string>( g_str_User_ID, XML_DB.g_lis_BaseValue_S[236].sValue);
	  ES2.Save<string>( g_str_User_Name, XML_DB.g_lis_BaseValue_S[237].sValue);
	  ES2.Save<string>( g_str_User_Profile, XML_DB.g_lis_BaseValue_S[238].sValue);
	  
	  
	  //v2.0 multi
	  
	   _n = g_nRec_Daily_Score_Multi;
	   // The daily and accumulated multiplayer scores use keys 248 and 249, written last.
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[248].sValue);	  
	   
	   _n = g_nRec_Acc_Score_Multi;
	   ES2.Save<int>( _n, XML_DB.g_lis_BaseValue_S[249].sValue);	    	    	  
	}
}
