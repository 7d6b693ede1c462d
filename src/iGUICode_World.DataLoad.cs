/*
 * Restores saved game state from Easy Save 2 keys, all named by entries of the XML_DB string
 * table, and splits on whether the money key exists. A first run gets default values, the rank
 * drop-down is built, and the method returns before any other key is read. A returning player
 * first has the save-format version checked, which may reset and re-save. Settings, per-scene and
 * per-car records, account and daily counters, ad timers and login state are then read one key at
 * a time. Last, the car models are switched so that only the selected one shows, and the rank list
 * and car selection are refreshed.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour
{
	/// <summary>
	/// Takes no input and returns nothing. Every result is written into fields of this partial
	/// class, into the entries of lis_SceneData and lis_CarData, and into work_ggs. Most reads are
	/// guarded by ES2.Exists, so a key that was never saved leaves its field at whatever value it
	/// held before the call.
	/// </summary>
	void		DataLoad( ) 
	{
		// The money key decides whether a save exists. Its presence alone marks the player as
		// returning, even if every other key is missing.
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[0].sValue))
		{
			// The value is a plain int loaded from the save. The local's name does not describe
			// its content.
			int _md5 = ES2.Load<int>( XML_DB.g_lis_BaseValue_S[0].sValue);
			
			g_obs_nMoney = _md5;
			
			g_b_newbie = false;
		}
		else
		{
			// First-run branch: nothing is read from disk here. Defaults come from XML_DB tables
			// instead.
			g_b_newbie = true;

			// For a new player the install version is the current platform version. A returning
			// player gets it from the key at index 61 further down.
			g_s_InstallVersion = g_str_PlatformVer;

			// new
			g_n_BattleCount = 0;

			// Starting money is the first integer in the base-value table rather than a literal.
			g_obs_nMoney	= XML_DB.g_lis_BaseValue_I[0].nValue;
			
			// The same field is later overwritten from the key at index 102 for returning players,
			// so each path fills it once.
			g_str_hash = XML_DB.g_lis_BaseValue_S[213].sValue;
			
			
			// The early return means a first run skips the version check, Show_Car and sel_car.
			// Only the drop-down refresh is shared with the returning path.
			RankSelType_2_DropDownList( );
			return;
		}


		
		// ========================================
		// ========================================
		//	檢查記錄版本
		// ========================================
		// ========================================
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[201].sValue))
		{
			// The stored save-format string is compared with the string the current tables expect
			// at index 202.
			string _s_rec_version = ES2.Load<string>(XML_DB.g_lis_BaseValue_S[201].sValue);
			
			if( _s_rec_version != XML_DB.g_lis_BaseValue_S[202].sValue)
			{
				// On a mismatch the state is reset and saved right away. All loads below therefore
				// run after that save, not against the older data.
				DataReset( );
				DataSave( );
			}
		}
		else
		{
			// A save that has money but no version key is treated the same as a version mismatch.
			DataReset( );
			DataSave( );
		}
		
		
		// The four item counters each load independently. Any one of them may be missing while the
		// others are present.
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[1].sValue))
		{
			g_nRec_Item_Gun	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[1].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[2].sValue))
		{
			g_nRec_Item_Speed	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[2].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[3].sValue))
		{
			g_nRec_Item_Missile	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[3].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[4].sValue))
		{
			g_nRec_Item_Mine = ES2.Load<int>( XML_DB.g_lis_BaseValue_S[4].sValue);
		}
		
		
		// Settings values (view, control, sound, music, vibration, quality, fog, view range) are
		// read before the check at index 207. A reset triggered by that check therefore runs after
		// they are already in the fields.
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[5].sValue))
		{
			g_nSet_View = ES2.Load<int>( XML_DB.g_lis_BaseValue_S[5].sValue);
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[6].sValue))
		{
			g_nSet_Ctrl = ES2.Load<int>( XML_DB.g_lis_BaseValue_S[6].sValue);
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[7].sValue))
		{
			g_nSet_SW_Snd	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[7].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[8].sValue))
		{
			g_nSet_SW_Music	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[8].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[9].sValue))
		{
			g_nSet_SW_Vibra	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[9].sValue);
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[69].sValue))
		{
			g_nSet_3D_Quality = ES2.Load<int>( XML_DB.g_lis_BaseValue_S[69].sValue);
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[10].sValue))
		{
			g_nSet_SW_fog	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[10].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[11].sValue))
		{
			g_nSet_viewrange	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[11].sValue);
		}
		

		
		// A second version-style check, against index 203. Unlike the check above, a mismatch here
		// resets without calling DataSave, and a missing key triggers nothing.
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[207].sValue))
		{
			string _rec = ES2.Load<string>( XML_DB.g_lis_BaseValue_S[207].sValue);
			
			if( _rec != XML_DB.g_lis_BaseValue_S[203].sValue)
			{
				
				
				DataReset( );
			}
		}
		
		// ========================================
		// Level Rec
		// ========================================
		for(int i = 0 ; i < lis_SceneData.Count ; ++i)
		{
			// Per-scene keys are built as prefix + field tag + scene index. For scene 3, the rank
			// key is S[13] + S[14] + "3". S[13] is the shared prefix for both the scene and car
			// loops.
			string _s1	= XML_DB.g_lis_BaseValue_S[14].sValue + i.ToString();
			string _s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				// Only scenes that have a saved key are changed. The loop covers
				// lis_SceneData.Count entries, whatever the number of saved scenes.
				lis_SceneData[i].nRank = ES2.Load<int>(_s2);
			}
			
			// The same variables are reused for each field. Only the tag index changes: 15 for
			// lock, 16 for trial, 198 and 197 for the two scores.
			_s1	= XML_DB.g_lis_BaseValue_S[15].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_SceneData[i].nLock = ES2.Load<int>(_s2);
			}
			
			_s1	= XML_DB.g_lis_BaseValue_S[16].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_SceneData[i].nTrial = ES2.Load<int>(_s2);
			}
			
			_s1	= XML_DB.g_lis_BaseValue_S[198].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_SceneData[i].nScore2 = ES2.Load<int>(_s2);
			}
			
			_s1	= XML_DB.g_lis_BaseValue_S[197].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_SceneData[i].nScore3 = ES2.Load<int>(_s2);
			}
			
		}
		// ========================================
		// ====================
		// Car Rec
		// ====================
		for(int i = 0 ; i < lis_CarData.Count ; ++i)
		{
			// Car keys follow the scene pattern with tags 17 to 24, 221 and 229 to 234. Car 2's
			// lock key is S[13] + S[17] + "2".
			string _s1	= XML_DB.g_lis_BaseValue_S[17].sValue + i.ToString();
			string _s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_CarData[i].nLock = ES2.Load<int>(_s2);
			}
			
			_s1	= XML_DB.g_lis_BaseValue_S[18].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_CarData[i].nTrial = ES2.Load<int>(_s2);
			}
			
			_s1	= XML_DB.g_lis_BaseValue_S[19].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_CarData[i].nColor = ES2.Load<int>(_s2);
			}
			
			_s1	= XML_DB.g_lis_BaseValue_S[20].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_CarData[i].nL_Gears = ES2.Load<int>(_s2);
				// The selected gear level starts equal to the loaded level. A car whose key is
				// absent keeps its previous nSel_Gears.
				lis_CarData[i].nSel_Gears = lis_CarData[i].nL_Gears;
			}
			
			_s1	= XML_DB.g_lis_BaseValue_S[21].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_CarData[i].nL_Engine = ES2.Load<int>(_s2);
				// The same copy into the matching nSel_ field is repeated for engine, wheels,
				// brake, turbo and suspension.
				lis_CarData[i].nSel_Engine = lis_CarData[i].nL_Engine;
			}
			
			_s1	= XML_DB.g_lis_BaseValue_S[22].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_CarData[i].nL_Wheels = ES2.Load<int>(_s2);
				lis_CarData[i].nSel_Wheels = lis_CarData[i].nL_Wheels;
			}
			
			_s1	= XML_DB.g_lis_BaseValue_S[23].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_CarData[i].nL_Brake = ES2.Load<int>(_s2);
				lis_CarData[i].nSel_Brake = lis_CarData[i].nL_Brake;
			}
			
			_s1	= XML_DB.g_lis_BaseValue_S[24].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_CarData[i].nL_Turbo = ES2.Load<int>(_s2);
				lis_CarData[i].nSel_Turbo = lis_CarData[i].nL_Turbo;
			}
			
			_s1	= XML_DB.g_lis_BaseValue_S[221].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_CarData[i].nL_Susp = ES2.Load<int>(_s2);
				lis_CarData[i].nSel_Susp = lis_CarData[i].nL_Susp;
			}
			
			
			
			
			_s1	= XML_DB.g_lis_BaseValue_S[229].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				// The nB_ values are loaded without touching any nSel_ field, unlike the nL_
				// values above.
				lis_CarData[i].nB_Gears = ES2.Load<int>(_s2);
			}
			
			_s1	= XML_DB.g_lis_BaseValue_S[230].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_CarData[i].nB_Engine = ES2.Load<int>(_s2);
			}
			
			_s1	= XML_DB.g_lis_BaseValue_S[231].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_CarData[i].nB_Wheels = ES2.Load<int>(_s2);
			}
			
			_s1	= XML_DB.g_lis_BaseValue_S[232].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_CarData[i].nB_Brake = ES2.Load<int>(_s2);
			}
			
			_s1	= XML_DB.g_lis_BaseValue_S[233].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_CarData[i].nB_Turbo = ES2.Load<int>(_s2);
			}
			
			
			
			_s1	= XML_DB.g_lis_BaseValue_S[234].sValue + i.ToString();
			_s2	= XML_DB.g_lis_BaseValue_S[13].sValue + _s1;
			
			if( ES2.Exists( _s2))
			{
				lis_CarData[i].nB_Susp = ES2.Load<int>(_s2);
			}
		}
		
		// ====================
		// ====================


		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[25].sValue))
		{
			g_Rec_Name		= ES2.Load<string>( XML_DB.g_lis_BaseValue_S[25].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[26].sValue))
		{
			g_nRec_Acc_Score_Arcade = ES2.Load<int>( XML_DB.g_lis_BaseValue_S[26].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[215].sValue))
		{
			g_nRec_Acc_Score_Career = ES2.Load<int>( XML_DB.g_lis_BaseValue_S[215].sValue);
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[27].sValue))
		{
			g_nRec_Acc_MoneyAdd = ES2.Load<int>( XML_DB.g_lis_BaseValue_S[27].sValue);
		}
		
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[28].sValue))
		{
			g_nRec_Acc_AdvClick = ES2.Load<int>( XML_DB.g_lis_BaseValue_S[28].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[29].sValue))
		{
			g_nRec_Acc_FBShare = ES2.Load<int>( XML_DB.g_lis_BaseValue_S[29].sValue);
		}
		
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[30].sValue))
		{
			// If this key is missing, the current ad-click count falls back to the accumulated
			// total loaded from index 28.
			int _nMD5	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[30].sValue);
			
			g_obs_Now_nAdvClick = _nMD5;
		}
		else
		{
			g_obs_Now_nAdvClick = g_nRec_Acc_AdvClick;
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[31].sValue))
		{
			// Same fallback for the share count, using the accumulated value from index 29.
			int _nMD5	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[31].sValue);
			
			g_obs_Now_nFBShare = _nMD5;
		}
		else
		{
			g_obs_Now_nFBShare = g_nRec_Acc_FBShare;
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[32].sValue))
		{
			g_nRec_rank_sel_type	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[32].sValue);
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[200].sValue))
		{
			string _s_udid	= ES2.Load<string>( XML_DB.g_lis_BaseValue_S[200].sValue);
			g_strUDID	= _s_udid;
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[34].sValue))
		{
			int _nMD5	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[34].sValue);
			
			g_nRec_UID = _nMD5;
		}

		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[35].sValue))
		{
			// Stored as a long, unlike most counters here, which are ints.
			long _nMD5	= ES2.Load<long>( XML_DB.g_lis_BaseValue_S[35].sValue);
			
			g_nSysTimeDelta = _nMD5;
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[37].sValue))
		{
			int _nMD5	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[37].sValue);
			
			g_nRec_Daily_AddCoin = _nMD5;
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[38].sValue))
		{
			int _nMD5	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[38].sValue);
			
			g_nRec_Daily_AdvClick = _nMD5;
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[39].sValue))
		{
			int _nMD5	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[39].sValue);
			
			g_nRec_Daily_FBShare = _nMD5;
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[40].sValue))
		{
			int _nMD5	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[40].sValue);
			
			g_nRec_Daily_Cars = _nMD5;
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[41].sValue))
		{
			int _nMD5	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[41].sValue);
			
			g_nRec_Daily_Scene = _nMD5;
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[42].sValue))
		{
			int _nMD5	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[42].sValue);
			
			g_nRec_Daily_Score_Arcade = _nMD5;
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[216].sValue))
		{
			int _nMD5	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[216].sValue);
			
			g_nRec_Daily_Score_Career = _nMD5;
		}
		
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[43].sValue))
		{
			int _nMD5	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[43].sValue);
			
			// Loaded as an int, while the server-init and daily-reward timestamps further down are
			// loaded as longs.
			g_nRec_Daily_TimeStart = _nMD5;
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[44].sValue))
		{
			g_nRec_LastUpdateSystemTime	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[44].sValue);
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[45].sValue))
		{
			// The selected car index read here is used below to name the car model to show.
			g_nCarSel = ES2.Load<int>( XML_DB.g_lis_BaseValue_S[45].sValue);
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[46].sValue))
		{
			int _nMD5	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[46].sValue);
			
			g_nAntiSO = _nMD5;
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[47].sValue))
		{
			int _nMD5	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[47].sValue);
			
			g_nRec_Device_Warn_Level = _nMD5;
		}
		
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[36].sValue))
		{
			// Another long timestamp. It is read only if it was saved before.
			g_nLastTime_GetServerInit	= ES2.Load<long>( XML_DB.g_lis_BaseValue_S[36].sValue);
		}

		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[49].sValue))
		{
			g_str_facebook_0	= ES2.Load<string>( XML_DB.g_lis_BaseValue_S[49].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[50].sValue))
		{
			g_str_facebook_1	= ES2.Load<string>( XML_DB.g_lis_BaseValue_S[50].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[51].sValue))
		{
			g_str_facebook_2	= ES2.Load<string>( XML_DB.g_lis_BaseValue_S[51].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[52].sValue))
		{
			g_str_facebook_3	= ES2.Load<string>( XML_DB.g_lis_BaseValue_S[52].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[48].sValue))
		{
			g_str_Version_Status	= ES2.Load<string>( XML_DB.g_lis_BaseValue_S[48].sValue);
		}
		
		
		
		
		// ================================
		// ================================
		// ====================
		// Show car
		// ====================
		for( int i = 0 ; i < XML_DB.g_lis_Car.Count ; ++i)
		{
			string _s = XML_DB.g_lis_BaseValue_S[78].sValue + i;
			
			Show_Car( _s, false);
		}
		// With g_nCarSel = 4, the name passed is S[78] + "4". If no selection was saved, the
		// field's earlier value is used.
		string _sCar	= XML_DB.g_lis_BaseValue_S[78].sValue + g_nCarSel;
		Show_Car( _sCar, true);
		// ====================
		// ================================
		// ================================





		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[31].sValue))
		{
			// Reads index 31 again, with the same fallback to the accumulated share count.
			int _nMD5	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[31].sValue);
			
			g_obs_Now_nFBShare = _nMD5;
		}
		else
		{
			g_obs_Now_nFBShare = g_nRec_Acc_FBShare;
		}


		
		// Three separate long timers, for indexes 58, 59 and 60, are each restored only if
		// present.
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[58].sValue))
		{
			g_l_interstitalAdv	= ES2.Load<long>( XML_DB.g_lis_BaseValue_S[58].sValue);
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[59].sValue))
		{
			g_l_interstitalAdvVungle	= ES2.Load<long>( XML_DB.g_lis_BaseValue_S[59].sValue);
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[60].sValue))
		{
			g_l_interstitalAdvChartboost	= ES2.Load<long>( XML_DB.g_lis_BaseValue_S[60].sValue);
		}
		
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[57].sValue))
		{
			string _s	= ES2.Load<string>( XML_DB.g_lis_BaseValue_S[57].sValue);
			g_str_interstitalAdvHash	= _s;
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[61].sValue))
		{
			g_s_InstallVersion	= ES2.Load<string>( XML_DB.g_lis_BaseValue_S[61].sValue);
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[62].sValue))
		{
			g_n_BattleCount	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[62].sValue);
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[63].sValue))
		{
			g_n_Acc_AdvFBsCoins	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[63].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[217].sValue))
		{
			g_n_Total2Money = ES2.Load<int>( XML_DB.g_lis_BaseValue_S[217].sValue);
		}
		
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[64].sValue))
		{
			// The existence of the daily-reward speed key alone clears the first-time flag. The
			// other three reward counts do not affect it.
			g_b_DailyRewardFirstTime = false;
			g_n_daily_reward_speed	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[64].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[65].sValue))
		{
			g_n_daily_reward_mine	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[65].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[66].sValue))
		{
			g_n_daily_reward_gun	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[66].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[67].sValue))
		{
			g_n_daily_reward_missile	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[67].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[68].sValue))
		{
			// Restores the last daily-reward time as a long.
			g_nLastTime_DailyReward	= ES2.Load<long>( XML_DB.g_lis_BaseValue_S[68].sValue);
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[84].sValue))
		{
			g_n_tmp_Acc_Score_Battle_New	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[84].sValue);
		}
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[86].sValue))
		{
			g_n_WordGUIStatus	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[86].sValue);
		}
		// Replaces the default hash that a first run takes from index 213.
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[102].sValue))
		{
			string _s = ES2.Load<string>( XML_DB.g_lis_BaseValue_S[102].sValue);
			
			g_str_hash = _s;
		}
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[33].sValue))
		{
			g_nRec_Sensitive	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[33].sValue);
		}
		
		
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[235].sValue))
		{
			// The user ID, name and profile are read without their own Exists checks. This branch
			// depends on them being present whenever the logon key is.
			g_n_FB_Logon	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[235].sValue);
			
			
			
			g_str_User_ID	= ES2.Load<string>( XML_DB.g_lis_BaseValue_S[236].sValue);
			g_str_User_Name	= ES2.Load<string>( XML_DB.g_lis_BaseValue_S[237].sValue);
			g_str_User_Profile	= ES2.Load<string>( XML_DB.g_lis_BaseValue_S[238].sValue);
		}
		else
		{
			
			// Without a saved logon value, any current Facebook session is logged out, so the
			// in-memory state matches a logged-out save.
			FacebookSNS.Instance().Logout( );

		}

		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[244].sValue))
		{
			g_nRec_GIFT_Total	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[244].sValue);
		}


		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[245].sValue))
		{
			g_nRec_GIFT_Daily	= ES2.Load<int>( XML_DB.g_lis_BaseValue_S[245].sValue);
		}
	
		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[248].sValue))
		{
			g_nRec_Daily_Score_Multi = ES2.Load<int>( XML_DB.g_lis_BaseValue_S[248].sValue);
			// The loaded value is copied into work_ggs with an int cast, so both places hold the
			// same number after loading.
			work_ggs.g_nRec_Daily_Score_Multi = (int)g_nRec_Daily_Score_Multi;
		}

		if( ES2.Exists( XML_DB.g_lis_BaseValue_S[249].sValue))
		{
			g_nRec_Acc_Score_Multi = ES2.Load<int>( XML_DB.g_lis_BaseValue_S[249].sValue);
			// Same mirroring for the accumulated multi score.
			work_ggs.g_nRec_Acc_Score_Multi = (int)g_nRec_Acc_Score_Multi;
		}
		
		// Both paths refresh the rank drop-down, but only a returning player reaches the sel_car
		// call. It runs after g_nCarSel and the car records have been loaded.
		RankSelType_2_DropDownList( );
		
		sel_car( );
		
		return;
	}
}
