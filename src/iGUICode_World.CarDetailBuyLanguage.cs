/*
 * Runs the car upgrade screen and the text lookup for the current language, inside a partial
 * MonoBehaviour whose fields and controls are shared with other files. The arrow buttons move a
 * browse level for each part between 0 and 3, and a lock check turns the two buy buttons on or
 * off. A purchase costs coins at full price, or half price plus an ad-click count. It then saves
 * both the applied level and the bought level for that part through ES2, and recomputes and saves
 * a hash of money and two counters. The language side loads an XML resource into g_lis_Lang, which
 * the lookups scan for text or a float per entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;
using iGUI;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour
{
	//-----------------------------------------------------------------
	public class clsLang
	{
	  /// <summary>
	  /// XML_Get_ITEM_Text matches on this field and the static lookups match on VAR instead, each
	  /// together with SEQ.
	  /// </summary>
	  public string 		Name;
	  public int 			SEQ;
	  public string 		VAR;
	  /// <summary>
	  /// Read from the DFS attribute; Get_VAR_DFS returns it, or 0.5 when no entry matches.
	  /// </summary>
	  public float			fDFS;
	  /// <summary>
	  /// Stored with every '~' of the source already turned into a line break.
	  /// </summary>
	  public string 		sTEXT;
	}
    //--CAR
	public class clsSceneData
	{
	  public int nID;
	  public int nRaceType;
	  public int nSceneID;
	  public int nRank;
	  public int nLock;
	  public int nTrial;
	  public int nScore2;
	  public int nScore3;
	}

    /// <summary>
    /// One entry per car in lis_CarData, indexed by g_nCarSel; each upgrade part keeps three levels
    /// side by side.
    /// </summary>
    public class clsCarData
    {
        public int nID;
        public int nSpeed;
        public int nAcc;
        public int nControl;
        public int nPrice;
        public int nLock;
        public int nTrial;
        public int nColor;

        /// <summary>
        /// Set both by a purchase and by CarDetail_Select, and saved under the part's first key.
        /// </summary>
        public int nL_Engine;	    //LOCK SPEC ENG
        public int nL_Turbo;
        public int nL_Gears;
        public int nL_Wheels;
        public int nL_Brake;
        public int nL_Susp;

        /// <summary>
        /// Set only by a purchase; CarDetail_Select applies a browsed level only when it is at or
        /// below this one.
        /// </summary>
        public int nB_Engine;		//BUY SPEC ENG
        public int nB_Turbo;
        public int nB_Gears;
        public int nB_Wheels;
        public int nB_Brake;
        public int nB_Susp;

        /// <summary>
        /// Moved by the arrow buttons and kept within 0..3; this file never saves it.
        /// </summary>
        public int nSel_Engine;		//SELECT SPEC ENG
        public int nSel_Turbo;
        public int nSel_Gears;
        public int nSel_Wheels;
        public int nSel_Brake;
        public int nSel_Susp;
    }
	
	public class clsRankData
	{
	  public bool 		bUse;
	  public int 		nID;
	  public int 		nCarPicID;
	  public string		strName;
	  public int 		nScore;
	  public int 		nScenes;
	  public int 		nCars;
	  public int 		nAddCoins;
	}

	//------------------------------------------------
	bool SecureCheck_value(int _Type)
	{
		// Money and the two counters are added as integers before the key is appended, so money
		// 100, share 2 and clicks 3 give the text 105 followed by the key.
		int money = g_obs_nMoney;
		int fbsh = g_obs_Now_nFBShare;
		int advc = g_obs_Now_nAdvClick;
		string key = XML_DB.g_lis_BaseValue_S[210].sValue;
		string compose = (money) + (fbsh) + (advc) + key;
		string hash = Md5Sum(compose).ToLower();
		
		print("hash check");
		print(hash + "    " + g_str_hash);
		
		// Type 2 runs right after a purchase has saved new values, so the stored hash follows the
		// new money and ad-click counts.
		if(_Type == 2)
		{
			g_str_hash = hash;
			
			ES2.Save<string>(hash, XML_DB.g_lis_BaseValue_S[102].sValue);
			return true;
		}
			

		
		// Whether or not the hash matches, the new hash is stored and saved and the method returns
		// true.
		if(g_str_hash == hash)
			return true;
		else
		{
			g_str_hash = hash;
			ES2.Save<string>(hash, XML_DB.g_lis_BaseValue_S[102].sValue);
			return true;
		}
	}
	
	
	
	
	
	
	
	//---------------------------------------------------
	public void image102_Click (iGUIImage caller)
	{
		// Opens the store page for the selected platform; any platform other than the two checked
		// takes the last branch.
		if(g_nSel_PlatformID == (int)PlatformID.AMAZON)
			Application.OpenURL("http://www.amazon.com/gp/product/B00JIKF6HA");
		else if(g_nSel_PlatformID == (int)PlatformID.IOS)
			Application.OpenURL("https://itunes.apple.com/us/app/armored-car-hd-racing-game/id857594945?mt=8");
		else //ANDROID
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.armoredcarhd");
	}
	
	public void image103_Click (iGUIImage caller)
	{
		// Same three-way store choice as image102_Click.
		if(g_nSel_PlatformID == (int)PlatformID.AMAZON)
			Application.OpenURL("http://www.amazon.com/gp/product/B00JIKF6HA");
		else if(g_nSel_PlatformID == (int)PlatformID.IOS)
			Application.OpenURL("https://itunes.apple.com/us/app/armored-car-hd-racing-game/id857594945?mt=8");
		else //ANDROID
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.armoredcarhd");
	}

	//--
	void CarDetail_Grade_Arrow(int _dir)
	{
		string saveKey1 = string.Empty;
		string saveKey2 = string.Empty;
		
		// Holds the browse level of the part just changed; it stays 0 when g_n_Car_Detail_Sel is
		// outside 1..6, so for a non-negative g_nCarSel the else branch below runs.
		int lock_lv = 0;
		
		//---ENGINE
		switch(g_n_Car_Detail_Sel)
		{
		// Cases 1 to 6 map to engine, turbo, gears, wheels, brake and suspension, the same mapping
		// that CarDetail_buy and CarDetail_Select use; each press moves one level and clamps to
		// 0..3, so pressing right at 3 keeps 3.
		case 1:
			if(_dir == -1){
				lis_CarData[g_nCarSel].nSel_Engine--;
				if(lis_CarData[g_nCarSel].nSel_Engine < 0)
				lis_CarData[g_nCarSel].nSel_Engine = 0;
			}else if(_dir == 1){
				lis_CarData[g_nCarSel].nSel_Engine++;
				if(lis_CarData[g_nCarSel].nSel_Engine >= 4)
				lis_CarData[g_nCarSel].nSel_Engine = 3;
			}
			lock_lv = lis_CarData[g_nCarSel].nSel_Engine;
			break;
		
		case 2:
			if(_dir == -1){
				lis_CarData[g_nCarSel].nSel_Turbo--;
				if(lis_CarData[g_nCarSel].nSel_Turbo < 0)
				lis_CarData[g_nCarSel].nSel_Turbo = 0;
			}else if(_dir == 1){
				lis_CarData[g_nCarSel].nSel_Turbo++;
				if(lis_CarData[g_nCarSel].nSel_Turbo >= 4)
				lis_CarData[g_nCarSel].nSel_Turbo = 3;
			}
			lock_lv = lis_CarData[g_nCarSel].nSel_Turbo;
			break;
		//---GEARS
		case 3:
			if(_dir == -1){
				lis_CarData[g_nCarSel].nSel_Gears--;
				if(lis_CarData[g_nCarSel].nSel_Gears < 0)
				lis_CarData[g_nCarSel].nSel_Gears = 0;
			}else if(_dir == 1){
				lis_CarData[g_nCarSel].nSel_Gears++;
				if(lis_CarData[g_nCarSel].nSel_Gears >= 4)
				lis_CarData[g_nCarSel].nSel_Gears = 3;
			}	
			lock_lv = lis_CarData[g_nCarSel].nSel_Gears;
			break;
		//---WHEELS
		case 4:
			if(_dir == -1){
				lis_CarData[g_nCarSel].nSel_Wheels--;
				if(lis_CarData[g_nCarSel].nSel_Wheels < 0)
				lis_CarData[g_nCarSel].nSel_Wheels = 0;
			}else if(_dir == 1){
				lis_CarData[g_nCarSel].nSel_Wheels++;
				if(lis_CarData[g_nCarSel].nSel_Wheels >= 4)
				lis_CarData[g_nCarSel].nSel_Wheels = 3;
			}	
			lock_lv = lis_CarData[g_nCarSel].nSel_Wheels;
			break;
		//---BRAKE
		case 5:
			if(_dir == -1){
				lis_CarData[g_nCarSel].nSel_Brake--;
				if(lis_CarData[g_nCarSel].nSel_Brake < 0)
				lis_CarData[g_nCarSel].nSel_Brake = 0;
			}else if(_dir == 1){
				lis_CarData[g_nCarSel].nSel_Brake++;
				if(lis_CarData[g_nCarSel].nSel_Brake >= 4)
				lis_CarData[g_nCarSel].nSel_Brake = 3;
			}
			lock_lv = lis_CarData[g_nCarSel].nSel_Brake;
			break;
		//---SUSPENSION
		case 6:
			if(_dir == -1){
				lis_CarData[g_nCarSel].nSel_Susp--;
				if(lis_CarData[g_nCarSel].nSel_Susp < 0)
				lis_CarData[g_nCarSel].nSel_Susp = 0;
			}else if(_dir == 1){
				lis_CarData[g_nCarSel].nSel_Susp++;
				if(lis_CarData[g_nCarSel].nSel_Susp >= 4)
				lis_CarData[g_nCarSel].nSel_Susp = 3;
			}
			lock_lv = lis_CarData[g_nCarSel].nSel_Susp;
			break;
		}
		
		//---
		if(lock_lv >= (g_nCarSel+2))
		{
			// The browse level minus one serves as an index into lis_CarData, so with g_nCarSel 0
			// and level 2 the lock flag of lis_CarData[1] decides; a locked entry shows a message
			// and makes both buy buttons passive.
			if(lis_CarData[lock_lv-1].nLock == 1) //LOCK_STATE
			{
				switch(lock_lv)
				{
				// Levels 2, 3 and 4 select text entries 0, 1 and 2 for label37.
				case 2:
					label37.label.text = XML_Get_ITEM_Text("label37", 0);
					break;
				case 3:
					label37.label.text = XML_Get_ITEM_Text("label37", 1);
					break;
				case 4:
					label37.label.text = XML_Get_ITEM_Text("label37", 2);
					break;
				}
				
				button110.passive =true;
				button111.passive =true;
				label37.setEnabled(true);
			}
			else
			{
				button110.passive =false;
				button111.passive =false;
				label37.setEnabled(false);
			}
		}
		else
		{
			// Below the threshold both messages are hidden and both buy buttons become active
			// again.
			label37.setEnabled(false);
			label35.setEnabled(false);
			button110.passive =false;
			button111.passive =false;
		}
		// Redraws only the part currently chosen.
		CarDetail_Display_Update(g_n_Car_Detail_Sel);
	
	}
	
	/// <summary>
	/// Left arrow, which moves the current part one level down.
	/// </summary>
	public void button99_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		CarDetail_Grade_Arrow(-1);
	}

	/// <summary>
	/// Right arrow, which moves the current part one level up.
	/// </summary>
	public void button100_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		CarDetail_Grade_Arrow(1);
	}
	
	/// <summary>
	/// _buyT 0 pays the full amount in coins. _buyT 1 pays half the amount by integer division (75
	/// gives 37) and also spends the ad-click cost from base-value entry 10. Any other type, too
	/// little money or too few clicks returns false and leaves money and counters unchanged.
	/// </summary>
	bool CarDetail_Buying(int _buyT, int _Amount)
	{
		int money_2;
		
		if(_buyT == 0)
		{
			// The money test comes first, so the hash check runs only when there is enough money.
			if(g_obs_nMoney >= _Amount && SecureCheck_value(0) == true)
			{
				g_obs_nMoney -= _Amount;
				money_2 = g_obs_nMoney;
				// Money is written to ES2 before the hash is refreshed with type 2, so the saved
				// hash covers the new balance.
				ES2.Save<int>(money_2, XML_DB.g_lis_BaseValue_S[0].sValue);
				SecureCheck_value(2);
				
				Update_Label_moeny_now();
				return true;
			}
		}
		else if(_buyT == 1) //HEAVY AD STUFF
		{
			// Both the half price and the full ad-click cost must be available before anything is
			// deducted.
			if(g_obs_nMoney >= _Amount / 2 && g_obs_Now_nAdvClick >= XML_DB.g_lis_BaseValue_I[10].nValue && SecureCheck_value(0) == true)
			{
				g_obs_nMoney -= _Amount / 2; //- 50%
				g_obs_Now_nAdvClick -= XML_DB.g_lis_BaseValue_I[10].nValue;
				
				money_2 = g_obs_nMoney;
				ES2.Save<int>(money_2, XML_DB.g_lis_BaseValue_S[0].sValue);
				
				money_2 = g_obs_Now_nAdvClick;
				// The ad-click counter goes under its own save key, separate from money.
				ES2.Save<int>(money_2, XML_DB.g_lis_BaseValue_S[30].sValue);
				
				SecureCheck_value(2);
				
				Update_Label_moeny_now();
				return true;
			}
		}
		
		
		return false;
	}
	
	/// <summary>
	/// Buys the browsed level of the part given by _type and records it as both the applied and the
	/// bought level. Each save key joins base-value entry 13, a prefix for the part and the car
	/// index; for example, car 2's engine joins entry 13, entry 21 and "2".
	/// </summary>
	void CarDetail_buy(int _type, int _buyType) //0 = COIN , 1 = AD
	{
		string saveKey1 = string.Empty;
		
		//---ENGINE
		switch(_type)
		{
		case 1:
			// The && order calls CarDetail_Buying only for entries that match both type and level.
			// Each such table entry triggers its own purchase, because the loop does not stop
			// after one succeeds.
			for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
			{
				if(XML_DB.g_lis_cardetail[i].nT == _type && 
				   XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Engine &&
				   CarDetail_Buying(_buyType,XML_DB.g_lis_cardetail[i].nP) == true)
				{
					lis_CarData[g_nCarSel].nL_Engine = lis_CarData[g_nCarSel].nSel_Engine;
					lis_CarData[g_nCarSel].nB_Engine = lis_CarData[g_nCarSel].nSel_Engine;
					saveKey1 = XML_DB.g_lis_BaseValue_S[21].sValue + g_nCarSel.ToString();
					ES2.Save<int>(lis_CarData[g_nCarSel].nL_Engine , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
					saveKey1 = XML_DB.g_lis_BaseValue_S[230].sValue + g_nCarSel.ToString();
					ES2.Save<int>(lis_CarData[g_nCarSel].nB_Engine , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
				}
			}
			// The part button takes its hover background whether or not the purchase went through.
			button91.style.normal.background = button91.style.onHover.background;
			break;
		//---TURBO
		case 2:
			for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
			{
				if(XML_DB.g_lis_cardetail[i].nT == _type && 
				   XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Turbo &&
				   CarDetail_Buying(_buyType,XML_DB.g_lis_cardetail[i].nP) == true)
				{
					lis_CarData[g_nCarSel].nL_Turbo = lis_CarData[g_nCarSel].nSel_Turbo;
					lis_CarData[g_nCarSel].nB_Turbo = lis_CarData[g_nCarSel].nSel_Turbo;
					saveKey1 = XML_DB.g_lis_BaseValue_S[24].sValue + g_nCarSel.ToString();
					ES2.Save<int>(lis_CarData[g_nCarSel].nL_Turbo , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
					saveKey1 = XML_DB.g_lis_BaseValue_S[233].sValue + g_nCarSel.ToString();
					ES2.Save<int>(lis_CarData[g_nCarSel].nB_Turbo , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
				}
			}
			button92.style.normal.background = button92.style.onHover.background;
			break;
		//---GEARS
		case 3:
			button93.style.normal.background = button93.style.onHover.background;
			for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
			{
				if(XML_DB.g_lis_cardetail[i].nT == _type && 
				   XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Gears &&
				   CarDetail_Buying(_buyType,XML_DB.g_lis_cardetail[i].nP) == true)
				{
					lis_CarData[g_nCarSel].nL_Gears = lis_CarData[g_nCarSel].nSel_Gears;
					lis_CarData[g_nCarSel].nB_Gears = lis_CarData[g_nCarSel].nSel_Gears;
					saveKey1 = XML_DB.g_lis_BaseValue_S[20].sValue + g_nCarSel.ToString();
					ES2.Save<int>(lis_CarData[g_nCarSel].nL_Gears , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
					saveKey1 = XML_DB.g_lis_BaseValue_S[229].sValue + g_nCarSel.ToString();
					ES2.Save<int>(lis_CarData[g_nCarSel].nB_Gears , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
				}
			}
			break;
		//---WHEELS
		case 4:
			button96.style.normal.background = button96.style.onHover.background;
			for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
			{
				if(XML_DB.g_lis_cardetail[i].nT == _type && 
				   XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Wheels &&
				   CarDetail_Buying(_buyType,XML_DB.g_lis_cardetail[i].nP) == true)
				{
					lis_CarData[g_nCarSel].nL_Wheels = lis_CarData[g_nCarSel].nSel_Wheels;
					lis_CarData[g_nCarSel].nB_Wheels = lis_CarData[g_nCarSel].nSel_Wheels;
					saveKey1 = XML_DB.g_lis_BaseValue_S[22].sValue + g_nCarSel.ToString();
					ES2.Save<int>(lis_CarData[g_nCarSel].nL_Wheels , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
					saveKey1 = XML_DB.g_lis_BaseValue_S[231].sValue + g_nCarSel.ToString();
					ES2.Save<int>(lis_CarData[g_nCarSel].nB_Wheels , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
				}
			}
			break;
		//---BRAKE
		case 5:
			button97.style.normal.background = button97.style.onHover.background;
			for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
			{
				if(XML_DB.g_lis_cardetail[i].nT == _type && 
				   XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Brake &&
				   CarDetail_Buying(_buyType,XML_DB.g_lis_cardetail[i].nP) == true)
				{
					lis_CarData[g_nCarSel].nL_Brake = lis_CarData[g_nCarSel].nSel_Brake;
					lis_CarData[g_nCarSel].nB_Brake = lis_CarData[g_nCarSel].nSel_Brake;
					saveKey1 = XML_DB.g_lis_BaseValue_S[23].sValue + g_nCarSel.ToString();
					ES2.Save<int>(lis_CarData[g_nCarSel].nL_Brake , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
					saveKey1 = XML_DB.g_lis_BaseValue_S[232].sValue + g_nCarSel.ToString();
					ES2.Save<int>(lis_CarData[g_nCarSel].nB_Brake , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
				}
			}
			break;
		//---SUSPENSION
		case 6:
			button3.style.normal.background = button3.style.onHover.background;
			for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
			{
				if(XML_DB.g_lis_cardetail[i].nT == _type && 
				   XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Susp &&
				   CarDetail_Buying(_buyType,XML_DB.g_lis_cardetail[i].nP) == true)
				{
					lis_CarData[g_nCarSel].nL_Susp = lis_CarData[g_nCarSel].nSel_Susp;
					lis_CarData[g_nCarSel].nB_Susp = lis_CarData[g_nCarSel].nSel_Susp;
					saveKey1 = XML_DB.g_lis_BaseValue_S[221].sValue + g_nCarSel.ToString();
					ES2.Save<int>(lis_CarData[g_nCarSel].nL_Susp , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
					saveKey1 = XML_DB.g_lis_BaseValue_S[234].sValue + g_nCarSel.ToString();
					ES2.Save<int>(lis_CarData[g_nCarSel].nB_Susp , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
				}
			}
			break;
		}
		// Redraws the whole detail view after every attempt, successful or not.
		CarDetail_Display_FULL();
	}

	public void button110_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		// Pays with coins; CarDetail_buy has already redrawn the full view, and the current part
		// is then redrawn again.
		CarDetail_buy(g_n_Car_Detail_Sel,0);
		CarDetail_Display_Update(g_n_Car_Detail_Sel);
	}
	
	public void button111_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		// Pays with half the coins plus the ad-click cost.
		CarDetail_buy(g_n_Car_Detail_Sel,1);
		CarDetail_Display_Update(g_n_Car_Detail_Sel);
	}
	
	/// <summary>
	/// Applies a level already bought: the browsed level becomes the applied level only when it is
	/// not above the bought level, and only nL_ is saved, under the same key CarDetail_buy uses.
	/// </summary>
	void CarDetail_Select(int _type)
	{
		string saveKey1 = string.Empty;
		//---ENGINE
		switch(_type)
		{
		case 1:
			if(lis_CarData[g_nCarSel].nSel_Engine <= lis_CarData[g_nCarSel].nB_Engine)
			{
				lis_CarData[g_nCarSel].nL_Engine = lis_CarData[g_nCarSel].nSel_Engine;
				saveKey1 = XML_DB.g_lis_BaseValue_S[21].sValue + g_nCarSel.ToString();
				ES2.Save<int>(lis_CarData[g_nCarSel].nL_Engine , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
			}
			break;
		//---TURBO
		case 2:
			if(lis_CarData[g_nCarSel].nSel_Turbo <= lis_CarData[g_nCarSel].nB_Turbo)
			{
				lis_CarData[g_nCarSel].nL_Turbo = lis_CarData[g_nCarSel].nSel_Turbo;
				saveKey1 = XML_DB.g_lis_BaseValue_S[24].sValue + g_nCarSel.ToString();
				ES2.Save<int>(lis_CarData[g_nCarSel].nL_Turbo , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
			}
			break;
		//---GEARS
		case 3:
			if(lis_CarData[g_nCarSel].nSel_Gears <= lis_CarData[g_nCarSel].nB_Gears)
			{
				lis_CarData[g_nCarSel].nL_Gears = lis_CarData[g_nCarSel].nSel_Gears;
				saveKey1 = XML_DB.g_lis_BaseValue_S[20].sValue + g_nCarSel.ToString();
				ES2.Save<int>(lis_CarData[g_nCarSel].nL_Gears , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
			}
			break;
		//---WHEELS
		case 4:
			if(lis_CarData[g_nCarSel].nSel_Wheels <= lis_CarData[g_nCarSel].nB_Wheels)
			{
				lis_CarData[g_nCarSel].nL_Wheels = lis_CarData[g_nCarSel].nSel_Wheels;
				saveKey1 = XML_DB.g_lis_BaseValue_S[22].sValue + g_nCarSel.ToString();
				ES2.Save<int>(lis_CarData[g_nCarSel].nL_Wheels , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
			}
			break;
		//---BRAKE
		case 5:
			if(lis_CarData[g_nCarSel].nSel_Brake <= lis_CarData[g_nCarSel].nB_Brake)
			{
				lis_CarData[g_nCarSel].nL_Brake = lis_CarData[g_nCarSel].nSel_Brake;
				saveKey1 = XML_DB.g_lis_BaseValue_S[23].sValue + g_nCarSel.ToString();
				ES2.Save<int>(lis_CarData[g_nCarSel].nL_Brake , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
			}
			break;
		//---SUSPENSION
		case 6:
			if(lis_CarData[g_nCarSel].nSel_Susp <= lis_CarData[g_nCarSel].nB_Susp)
			{
				lis_CarData[g_nCarSel].nL_Susp = lis_CarData[g_nCarSel].nSel_Susp;
				saveKey1 = XML_DB.g_lis_BaseValue_S[221].sValue + g_nCarSel.ToString();
				ES2.Save<int>(lis_CarData[g_nCarSel].nL_Susp , XML_DB.g_lis_BaseValue_S[13].sValue + saveKey1);
			}
			break;
		}
		CarDetail_Display_FULL();
		// button84 is disabled even when the level was too high to apply.
		button84.setEnabled(false);
	}

	public void image174_Click (iGUIImage caller)
	{
		// Opens a link read from base-value entry 83.
		Application.OpenURL(XML_DB.g_lis_BaseValue_S[83].sValue);
	}
	
	public void image105_Click (iGUIImage caller)
	{
		// On iOS neither branch runs, so nothing opens.
		if(g_nSel_PlatformID == (int)PlatformID.AMAZON)
			Application.OpenURL("http://www.amazon.com/gp/product/B00N3M5ZNE");
		else 
			if(g_nSel_PlatformID != (int)PlatformID.IOS) //ANDROID OTHER
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.puppydozer2");
	}
	
	public void button112_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		// Switches to the other GUI root, hides this one and hides the banner ad.
		iGUICode_ggs.root2.setEnabled(true);
		root1.setEnabled(false);
		SmartAd.Instance().HideBannerAd();
	}
	//---LANG SETTING DB
	void Language_Update()
	{
		// Rebuilds g_lis_Lang for the language suffix in XML_DB.g_str_Lang.
		SQL_2_LANG();
	}
	
	void SQL_2_LANG()
	{
		// Clearing first makes a reload replace the entries instead of adding duplicates.
		g_lis_Lang.Clear();
		
	  	// The resource path is "xml/" plus the table name plus the language suffix; when no such
	  	// asset exists, Resources.Load returns null and the ToString call throws.
	  	TextAsset l_xml = (TextAsset)Resources.Load("xml/" + g_lang_table_name + XML_DB.g_str_Lang, typeof(TextAsset));
	  	string strXMLResults = l_xml.ToString();
		XMLInStream xmlStream = new XMLInStream(strXMLResults);
		// Each BTN element becomes one clsLang, with Var, SEQ and DFS read as string, int and
		// float.
		xmlStream.List("BTN", entryStream =>            
		{                  
			string l_ItemName;
			int l_nSeq;
			string l_sVar;
			float l_fDfs;
			string l_sTEXT; 
			
			entryStream.Attribute("Name", out l_ItemName).
						Attribute("Var", out l_sVar).
						Attribute("SEQ", out l_nSeq).
						Attribute("DFS", out l_fDfs).
						Attribute("TEXT", out l_sTEXT);	  

			clsLang l_ItemLang = new clsLang();
			l_ItemLang.Name = l_ItemName;
			l_ItemLang.SEQ = l_nSeq;
			l_ItemLang.VAR = l_sVar;
			l_ItemLang.fDFS = l_fDfs;

			l_ItemLang.sTEXT = XML_TO_STRING_ADD_LineBreak(l_sTEXT);
			g_lis_Lang.Add(l_ItemLang);	  
		});	  
	}
	
	/// <summary>
	/// Turns each '~' into a newline, so "A~B" gives "A\nB", while a string without '~', including
	/// an empty one, comes back unchanged.
	/// </summary>
	string XML_TO_STRING_ADD_LineBreak(string strSource)
	{
		string [] l_strTemp;
		// Split the string into pieces
		l_strTemp = strSource.Split(new char[] { '~' });
		
		string l_ItemTEXT = l_strTemp[0];
		for(int i=1;i<l_strTemp.Length;i++)
		{
			l_ItemTEXT += "\n" + l_strTemp[i];
		}
		return l_ItemTEXT;
	}
	
	/// <summary>
	/// Linear scan of g_lis_Lang that needs both VAR and SEQ to match; being static, it works
	/// without an instance of this component.
	/// </summary>
	public static bool CHK_VAR_Exist(string strVar, int nSeq)
	{
		for(int i=0;i<g_lis_Lang.Count;i++)
		{
			if(g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// The first match wins, and "none" comes back when no entry has this VAR and SEQ.
	/// </summary>
	public static string Get_VAR_Text(string strVar, int nSeq)
	{
		string l_ItemTEXT = "none";
		for(int i=0;i<g_lis_Lang.Count;i++)
		{
			if(g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
			{	
				return g_lis_Lang[i].sTEXT;
				
			}
		}
		return l_ItemTEXT;
	}
	
	/// <summary>
	/// Same search as Get_VAR_Text, returning the DFS value or 0.5 when nothing matches.
	/// </summary>
	public static float Get_VAR_DFS(string strVar, int nSeq)
	{
		float l_ItemTEXT = 0.5f;
		for(int i=0;i<g_lis_Lang.Count;i++)
		{
			if(g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
			{	
				return g_lis_Lang[i].fDFS;
				
			}
		}
		return l_ItemTEXT;
	}
	
	
	//---
	public string XML_Get_ITEM_Text(string strName, int nSeq)
	{
		// Matches by Name rather than VAR, as used with control names such as label37, and returns
		// "none" when nothing matches.
		string l_ItemTEXT = "none";
		for(int i=0;i<g_lis_Lang.Count;i++)
		{
			if(g_lis_Lang[i].Name == strName && g_lis_Lang[i].SEQ == nSeq)
			{	
				return g_lis_Lang[i].sTEXT;
				
			}
		}
		return l_ItemTEXT;
	}

	
	public void image56_Click (iGUIImage caller)
	{
		XML_DB.SndEffect_Play (0);
		// Plays the click sound first, then opens the store page for the selected platform.
		if(g_nSel_PlatformID == (int)PlatformID.AMAZON)
			Application.OpenURL("http://www.amazon.com/gp/product/B00ROZXY2K");
		else if(g_nSel_PlatformID == (int)PlatformID.IOS)
			Application.OpenURL("https://itunes.apple.com/us/app/armored-car-hd-racing-game/id857594945?mt=8");
		else //ANDROID
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.aircombatracing");
	}
	
}
