/*
 * Handles the world menu's click callbacks: starting a battle race, picking a car, the add-coins
 * purchase panel, uploading a ranking name, stepping the rank-type dropdown, the shop detail
 * panel, language flags, ad and share buttons, and a share-count counter. Values that must persist
 * go through ES2.Save, and every storage key here is read by index from XML_DB.g_lis_BaseValue_S
 * rather than written inline. Panels are shown with setEnabled, and the screens behind them are
 * frozen by setting passive, so the close handlers clear passive on whatever screen the open
 * handler froze. The coins panel stores its caller in g_str_AddCoins_PrevMenu so that button40 can
 * restore that screen.
 */
using UnityEngine;
public partial class iGUICode_World : MonoBehaviour
{
	/// <summary>
	/// Writes the battle car's colour and part levels, the item counts and several settings to
	/// storage, then loads the race level. It reads lis_CarData through g_nCarSel_battle, so that
	/// field must already be set, as button29 does first.
	/// </summary>
	private void Fight_Now()
	{
        container23.setEnabled(true);

        // The colour value is written under two keys, entries 193 and 222.
        ES2.Save<int>(lis_CarData[g_nCarSel_battle].nColor, (string)XML_DB.g_lis_BaseValue_S[193].sValue); //Score_Racing_L_Body 
        ES2.Save<int>(lis_CarData[g_nCarSel_battle].nColor, (string)XML_DB.g_lis_BaseValue_S[222].sValue); //Racing_L_Body 
        ES2.Save<int>(lis_CarData[g_nCarSel_battle].nL_Engine, (string)XML_DB.g_lis_BaseValue_S[223].sValue);	//Score_Racing_L_Engine	
        ES2.Save<int>(lis_CarData[g_nCarSel_battle].nL_Turbo, (string)XML_DB.g_lis_BaseValue_S[224].sValue);	//Score_Racing_L_Turbo 	
        ES2.Save<int>(lis_CarData[g_nCarSel_battle].nL_Gears,(string)XML_DB.g_lis_BaseValue_S[225].sValue);	//Score_Racing_L_Gears 	
        ES2.Save<int>(lis_CarData[g_nCarSel_battle].nL_Wheels, (string)XML_DB.g_lis_BaseValue_S[226].sValue);	//Score_Racing_L_Wheels	
        ES2.Save<int>(lis_CarData[g_nCarSel_battle].nL_Brake, (string)XML_DB.g_lis_BaseValue_S[227].sValue);	//Score_Racing_L_Brake 	
        ES2.Save<int>(lis_CarData[g_nCarSel_battle].nL_Susp, (string)XML_DB.g_lis_BaseValue_S[228].sValue);	//Score_Racing_L_Susp  

        ES2.Save<int>(g_nRec_Item_Gun, (string)XML_DB.g_lis_BaseValue_S[1].sValue);
        ES2.Save<int>(g_nRec_Item_Speed, (string)XML_DB.g_lis_BaseValue_S[2].sValue);
        ES2.Save<int>(g_nRec_Item_Missile, (string)XML_DB.g_lis_BaseValue_S[3].sValue);
        ES2.Save<int>(g_nRec_Item_Mine, (string)XML_DB.g_lis_BaseValue_S[4].sValue);
        // Entry 107 is written as 0 here and again a few lines below.
        ES2.Save<int>(0, (string)XML_DB.g_lis_BaseValue_S[107].sValue);    //Game_Continue
        ES2.Save<int>(g_nGameMode, (string)XML_DB.g_lis_BaseValue_S[108].sValue);        //Map_type
        ES2.Save<int>(g_nSet_3D_Quality, (string)XML_DB.g_lis_BaseValue_S[111].sValue);   //3D_Quality	
        ES2.Save<int>(g_nAntiSO, (string)XML_DB.g_lis_BaseValue_S[46].sValue);       //Anti-SO	
        ES2.Save<int>(0, (string)XML_DB.g_lis_BaseValue_S[84].sValue);       //1st_Play
        ES2.Save<int>(0, (string)XML_DB.g_lis_BaseValue_S[107].sValue); //Game_Continue
        ES2.Save<int>(0, (string)XML_DB.g_lis_BaseValue_S[214].sValue); //Power_Distrib

        // Level numbers are the selected track plus 2, so track 0 loads level 2. Every save above
        // has finished before the coroutine starts.
        StartCoroutine(NewLevel(g_nTrackSel_battle + 2));
	}
	/// <summary>
	/// Starts a battle from the current selection. The banner is hidden before the race loads, and
	/// the selection is copied into the battle fields before Fight_Now, which indexes lis_CarData
	/// by g_nCarSel_battle.
	/// </summary>
	public void button29_ClickUp(iGUI.iGUIButton caller)
	{
        SmartAd.Instance().HideBannerAd();
        g_b_Adv_Hide_Banner = true;
        XML_DB.SndEffect_Play(0);
        container7.setEnabled(false);

        g_nCarSel_battle = g_nCarSel;
        g_nTrackSel_battle = g_nTrackSel;
        // The same car and track are saved under two key pairs: the general selection (45, 88) and
        // the battle selection (103, 104).
        ES2.Save<int>(g_nCarSel, (string)XML_DB.g_lis_BaseValue_S[45].sValue);
        ES2.Save<int>(g_nTrackSel, (string)XML_DB.g_lis_BaseValue_S[88].sValue);

        ES2.Save<int>(g_nCarSel_battle, (string)XML_DB.g_lis_BaseValue_S[103].sValue);
        ES2.Save<int>(g_nTrackSel_battle, (string)XML_DB.g_lis_BaseValue_S[104].sValue);
        Fight_Now();
	}
	/// <summary>
	/// Confirms the car choice and returns home. A locked car (nLock == 1) makes the click do
	/// nothing at all, with no sound and no save.
	/// </summary>
	public void button30_ClickUp(iGUI.iGUIButton caller)
	{
        if (lis_CarData[g_nCarSel].nLock == 1)
            return;

        XML_DB.SndEffect_Play(0);
        ES2.Save<int>(g_nCarSel, (string)XML_DB.g_lis_BaseValue_S[45].sValue);
        container15.setEnabled(false); //sel car container
		container2.setEnabled(true);   //home container
	}
	public void button31_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        Buy_Car();
	}
	/// <summary>
	/// Opens the add-coins panel over the parking lot and records that screen as the one to return
	/// to. It is ignored while the device warning level is 2 or higher.
	/// </summary>
	public void button32_ClickUp(iGUI.iGUIButton caller)
	{
        if (g_nRec_Device_Warn_Level >= 2)
            return;

        XML_DB.SndEffect_Play(0);
        Update_Label_moeny_now();
        g_str_AddCoins_PrevMenu = (string)XML_DB.g_lis_BaseValue_S[78].sValue; //gsParkingLot
		container15.passive = true;
		container21.setEnabled(true);

        // All five purchase buttons are first made active and the notice label hidden. When
        // billing is not ready, they are made passive again and label125 is shown instead.
        button35.passive = false;
        button36.passive = false;
        button37.passive = false;
        button38.passive = false;
        button39.passive = false;
        label125.setEnabled(false);
        if (!g_b_BillReady)
        {
            button35.passive = true;
            button36.passive = true;
            button37.passive = true;
            button38.passive = true;
            button39.passive = true;
            label125.setEnabled(true);
        }
	}
	/// <summary>
	/// Returns home from the shop, closing both the shop screen and its item detail panel.
	/// </summary>
	public void button33_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        container2.setEnabled(true);
        container9.setEnabled(false);
		container10.setEnabled(false);
	}

	/// <summary>
	/// Same as button32, but opened from the upgrade screen (container9), which is also recorded as
	/// the return target.
	/// </summary>
	public void button34_ClickUp(iGUI.iGUIButton caller)
	{
        if (g_nRec_Device_Warn_Level >= 2)
            return;

        XML_DB.SndEffect_Play(0);
        Update_Label_moeny_now();
        g_str_AddCoins_PrevMenu = (string)XML_DB.g_lis_BaseValue_S[121].sValue; //gsMyUpgrade	
		container9.passive= true;
		container21.setEnabled(true);

        button35.passive = false;
        button36.passive = false;
        button37.passive = false;
        button38.passive = false;
        button39.passive = false;
        label125.setEnabled(false);
        if (!g_b_BillReady)
        {
            button35.passive = true;
            button36.passive = true;
            button37.passive = true;
            button38.passive = true;
            button39.passive = true;
            label125.setEnabled(true);
        }
	}
	/// <summary>
	/// Each of buttons 35 to 39 buys one product whose id is read from entries 128 down to 124.
	/// These return only when the warning level equals exactly 2, unlike the panel openers, which
	/// check for 2 or higher. g_b_AddValueNow is set before Purchase is called.
	/// </summary>
	public void button35_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        if (g_nRec_Device_Warn_Level == 2)
            return;
        g_b_AddValueNow = true;
        SmartIAP.Instance().Purchase((string)XML_DB.g_lis_BaseValue_S[128].sValue);
	}
	public void button36_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        if (g_nRec_Device_Warn_Level == 2)
            return;
        g_b_AddValueNow = true;
        SmartIAP.Instance().Purchase((string)XML_DB.g_lis_BaseValue_S[127].sValue);
	}
	public void button37_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        if (g_nRec_Device_Warn_Level == 2)
            return;
        g_b_AddValueNow = true;
        SmartIAP.Instance().Purchase((string)XML_DB.g_lis_BaseValue_S[126].sValue);
	}
	public void button38_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        if (g_nRec_Device_Warn_Level == 2)
            return;
        g_b_AddValueNow = true;
        SmartIAP.Instance().Purchase((string)XML_DB.g_lis_BaseValue_S[125].sValue);
	}
	public void button39_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        if (g_nRec_Device_Warn_Level == 2)
            return;
        g_b_AddValueNow = true;
        SmartIAP.Instance().Purchase((string)XML_DB.g_lis_BaseValue_S[124].sValue);
	}
	/// <summary>
	/// Closes the coins panel and unfreezes the screen recorded in g_str_AddCoins_PrevMenu by
	/// comparing it with the same keys the openers stored. The track and car screens are also
	/// redrawn. If the value matches none of the four keys, the panel closes and nothing is
	/// unfrozen.
	/// </summary>
	public void button40_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		container21.setEnabled(false);
        if (g_str_AddCoins_PrevMenu == (string)XML_DB.g_lis_BaseValue_S[115].sValue)  // gsBlackMarket
		{
			container20.passive = false; 
		}
        else if (g_str_AddCoins_PrevMenu == (string)XML_DB.g_lis_BaseValue_S[121].sValue)  // gsMyUpgrade
         { 
            container9.passive = false;     
         }
        else if (g_str_AddCoins_PrevMenu == (string)XML_DB.g_lis_BaseValue_S[122].sValue)  // sel_track
        {
            sel_track_show_map(); 
            container11.passive = false;
        }
        else if (g_str_AddCoins_PrevMenu == (string)XML_DB.g_lis_BaseValue_S[78].sValue) // gsParkingLot
        {
            sel_car(); 
            container15.passive = false;
        }
	}
	private void Test_Function()
	{
	}
	/// <summary>
	/// Saves the typed player name and uploads one ranking record chosen by g_n_Rank_Input_Type.
	/// image203 is hidden before the length check, so a rejected name still hides it.
	/// </summary>
	public void button41_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        image203.setEnabled(false);
        g_Rec_Name = (string)textfield1.value;
        print(g_Rec_Name.Length);
        // Names must be 3 to 12 characters long. A 2-character name returns here with nothing
        // saved or posted and the banner left as it was.
        if (g_Rec_Name.Length < 3 || g_Rec_Name.Length > 12)
        {
            return;
        }
        ES2.Save<string>(g_Rec_Name, (string)XML_DB.g_lis_BaseValue_S[25].sValue); //PlayerName
        Update_Label_moeny_now();
        Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
        Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
        Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
        Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);

        // Disabled before the upload starts, so the same name cannot be submitted twice while the
        // coroutine runs.
        button41.setEnabled(false);
        // Types 0 and 6 post a score through PostScoreT3 with mode 0 or 1. The other listed types
        // post a total and a daily value to PostIndiv under a category key. Any type not listed
        // posts nothing, but the banner, the flag and DataSave below still run.
        if (g_n_Rank_Input_Type == 0)
        {
            StartCoroutine(PostScoreT3(0, g_nRec_UID, g_Rec_Name, g_nRec_Acc_Score_Arcade, g_nRec_Daily_Score_Arcade, g_nCarSel));
        }
        else if (g_n_Rank_Input_Type == 1)
        {
            int scene_unlock_val = Get_Scenes_unlock();
            StartCoroutine(PostIndiv(g_nRec_UID, g_Rec_Name, (string)XML_DB.g_lis_BaseValue_S[116].sValue, scene_unlock_val, g_nRec_Daily_Scene));
        }
        else if (g_n_Rank_Input_Type == 2)
        {
            int cars_unlock_val = Get_Cars_unlock();
            StartCoroutine(PostIndiv(g_nRec_UID, g_Rec_Name, (string)XML_DB.g_lis_BaseValue_S[117].sValue, cars_unlock_val, g_nRec_Daily_Cars));
        }
        else if (g_n_Rank_Input_Type == 3)
        {
            StartCoroutine(PostIndiv(g_nRec_UID, g_Rec_Name, (string)XML_DB.g_lis_BaseValue_S[118].sValue, g_nRec_Acc_MoneyAdd, g_nRec_Daily_AddCoin));
        }
        else if (g_n_Rank_Input_Type == 4)
        {
            StartCoroutine(PostIndiv(g_nRec_UID, g_Rec_Name, (string)XML_DB.g_lis_BaseValue_S[119].sValue,g_nRec_Acc_AdvClick,g_nRec_Daily_AdvClick));
        }
        else if (g_n_Rank_Input_Type == 5)
        {
            StartCoroutine(PostIndiv(g_nRec_UID, g_Rec_Name, (string)XML_DB.g_lis_BaseValue_S[120].sValue, g_nRec_Acc_FBShare, g_nRec_Daily_FBShare));
        }
        else if (g_n_Rank_Input_Type == 6)
        {
            StartCoroutine(PostScoreT3(1, g_nRec_UID, g_Rec_Name, g_nRec_Acc_Score_Career, g_nRec_Daily_Score_Career, g_nCarSel));
        }
        else if (g_n_Rank_Input_Type == 7)
        {
            StartCoroutine(PostIndiv(g_nRec_UID, g_Rec_Name, "gift", g_nRec_GIFT_Total, g_nRec_GIFT_Daily));
        }
        else if(g_n_Rank_Input_Type == 10) //upload multiplayer record
        {
            StartCoroutine(PostIndiv(g_nRec_UID, g_Rec_Name, "multi", g_nRec_Acc_Score_Multi, g_nRec_Daily_Score_Multi));            
        }

        SmartAd.Instance().ShowBannerAd();
        g_b_Adv_Hide_Banner = false;
        DataSave();
	}
	/// <summary>
	/// Steps the rank-type dropdown back by one. At index 0 the decrement gives -1, which is
	/// clamped back to 0, and the back button is disabled.
	/// </summary>
	public void button47_ClickUp(iGUI.iGUIButton caller)
	{
        button48.setEnabled(true);
        dropDownList1.selectedIndex--;
        if (dropDownList1.selectedIndex < 0)
        {
            dropDownList1.selectedIndex = 0;
            button47.setEnabled(false);
            
        }
        XML_DB.SndEffect_Play(0);
        DropDownList_TriggerAction();
	}
	/// <summary>
	/// Steps the rank-type dropdown forward. 17 is the last of the 18 options filled by
	/// Change_Drop_Down_List_Text, so the index is clamped there and the forward button is
	/// disabled.
	/// </summary>
	public void button48_ClickUp(iGUI.iGUIButton caller)
	{
        button47.setEnabled(true);
        dropDownList1.selectedIndex++;
        if (dropDownList1.selectedIndex >= 17)
        {
            button48.setEnabled(false);
            dropDownList1.selectedIndex = 17;
        }

        XML_DB.SndEffect_Play(0);
        DropDownList_TriggerAction();
	}
	public void button49_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        DropDownList_TriggerAction();
	}
	/// <summary>
	/// Leaves the black-market screen for home.
	/// </summary>
	public void button42_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        container20.setEnabled(false);
        container2.setEnabled(true);
	}
	/// <summary>
	/// Same as button32, opened from the black-market screen (container20) with entry 115 as the
	/// return key.
	/// </summary>
	public void button43_ClickUp(iGUI.iGUIButton caller)
	{
        if (g_nRec_Device_Warn_Level >= 2)
            return;

        XML_DB.SndEffect_Play(0);
        Update_Label_moeny_now();
        g_str_AddCoins_PrevMenu = (string)XML_DB.g_lis_BaseValue_S[115].sValue;

		container20.passive = true;
		container21.setEnabled(true);

        button35.passive = false;
        button36.passive = false;
        button37.passive = false;
        button38.passive = false;
        button39.passive = false;
        label125.setEnabled(false);
        if (!g_b_BillReady)
        {
            button35.passive = true;
            button36.passive = true;
            button37.passive = true;
            button38.passive = true;
            button39.passive = true;
            label125.setEnabled(true);
        }
	}
	/// <summary>
	/// Buttons 50 to 53 open the shop detail panel for items 0 to 3.
	/// </summary>
	public void button50_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        container10.setEnabled(true);
        setup_shop_item_detail_show(0);
	}
	public void button51_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        container10.setEnabled(true);
        setup_shop_item_detail_show(1);
	}
	public void button52_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        container10.setEnabled(true);
        setup_shop_item_detail_show(2);
	}
	public void button53_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        container10.setEnabled(true);
        setup_shop_item_detail_show(3);
	}
	/// <summary>
	/// Buys the item shown in the detail panel, then closes the panel and unfreezes the upgrade
	/// screen.
	/// </summary>
	public void button54_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        Shop_Buy_Item();
    		container9.passive = false;
    		container10.setEnabled(false);
	}
	public void button55_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        container9.passive = false;
		container10.setEnabled(false);
	}
	/// <summary>
	/// Opens a social feed dialog whose store link depends on g_nSel_PlatformID. The IOS and AMAZON
	/// values get their own link, any other platform except SAMSUNG gets the third link, and
	/// SAMSUNG posts nothing.
	/// </summary>
	public void button57_ClickUp(iGUI.iGUIButton caller)
	{
        g_b_Adv_Click_Down = false;
        XML_DB.SndEffect_Play(0);
        if ( g_nSel_PlatformID == (int)PlatformID.IOS )
        {
            FacebookSNS.Instance().PostStoryWithFeedDialog(
                null,
                "Come play this game!",
                "This is really an awesome rally racing game",
                "Furious Wheel HD is a wonderful rally racing game. Using accelerometer to steer the car has more realistic driving experience. Detail and high quality picture definitely give the players an adrenalin-pumping, high-speed racing experience.",
                "https://itunes.apple.com/us/app/furious-wheel-hd/id905738286?l=zh&ls=1&mt=8",
                "http://www.studio.example/fwhd_logo.png",
                 null
            );
        }
        else if (g_nSel_PlatformID == (int)PlatformID.AMAZON)
        {
            FacebookSNS.Instance().PostStoryWithFeedDialog(
                null,
                "Come play this game!",
                "This is really an awesome rally racing game",
                "Furious Wheel HD is a wonderful rally racing game. Using accelerometer to steer the car has more realistic driving experience. Detail and high quality picture definitely give the players an adrenalin-pumping, high-speed racing experience.",
                "http://www.amazon.com/gp/product/B00MF2MOSC",
                "http://www.studio.example/fwhd_logo.png",
                 null
            );
        }
        else if (g_nSel_PlatformID != (int)PlatformID.SAMSUNG)
        {
            FacebookSNS.Instance().PostStoryWithFeedDialog(
                null, 
                "Come play this game!", 
                "This is really an awesome rally racing game", 
                "Furious Wheel HD is a wonderful rally racing game. Using accelerometer to steer the car has more realistic driving experience. Detail and high quality picture definitely give the players an adrenalin-pumping, high-speed racing experience.", 
                "https://play.google.com/store/apps/details?id=com.example.fwhd", 
                "http://www.studio.example/fwhd_logo.png",
                null
            );
        }
	}
	/// <summary>
	/// Loads the localized text for all 18 dropdown options from the "DDL_T_1" item, one index per
	/// option.
	/// </summary>
	private void Change_Drop_Down_List_Text()
	{
		for(int i = 0 ; i < 18 ; i ++)
		{
			dropDownList1.options[i].text = XML_Get_ITEM_Text("DDL_T_1",i);
		}
	}
	/// <summary>
	/// Stores the dropdown index as the rank type, refreshes its image and data, then sets the
	/// arrow buttons: both are enabled except at 0 (back disabled) and 17 (forward disabled).
	/// </summary>
	private void DropDownList_TriggerAction()
	{
        g_nRec_rank_sel_type = dropDownList1.selectedIndex;
        Update_Rank_Sel_Type_Image_data();
        button47.setEnabled(true);
        button48.setEnabled(true);
        if (dropDownList1.selectedIndex == 0)
        {
            button47.setEnabled(false);
            button48.setEnabled(true);
        }
        else if(dropDownList1.selectedIndex == 17)
        {
            button47.setEnabled(true);
            button48.setEnabled(false);
        }
	}
	/// <summary>
	/// The reverse of DropDownList_TriggerAction: pushes the stored rank type back into the
	/// dropdown.
	/// </summary>
	private void RankSelType_2_DropDownList()
	{
		dropDownList1.selectedIndex = g_nRec_rank_sel_type;
	}
	public void dropDownList1_ValueChange(iGUI.iGUIDropDownList caller)
	{
        XML_DB.SndEffect_Play(0);
        DropDownList_TriggerAction();       
	}
	/// <summary>
	/// Closes the version-notice panel. If g_n_ForceClose is 2 or the version status is "upgrade",
	/// the app quits instead and the menu stays blocked.
	/// </summary>
	public void button60_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        if (g_n_ForceClose == 2) //update only. not supported platform
        {
            Application.Quit();
            return;
        }
        else if (g_str_Version_Status == "upgrade") //force update now
        {
            Application.Quit();
            return;
        }

        Set_All_Container_Passive(false);
        container24.setEnabled(false);
        SmartAd.Instance().ShowBannerAd();
        g_b_Adv_Hide_Banner = false;
	}
	void OnApplicationPause(bool pauseStatus)
	{
	}
	/// <summary>
	/// Dims all eight flag images to 0.35 opacity, then restores full opacity on the one matching
	/// the code. An unknown code leaves all flags dimmed but is still applied as the language.
	/// </summary>
	private void Select_Flag_Lange(string _strLang)
	{
		image43.setOpacity(0.35f);
		image44.setOpacity(0.35f);
		image46.setOpacity(0.35f);
		image47.setOpacity(0.35f);
		image50.setOpacity(0.35f);
        image70.setOpacity(0.35f);

        image75.setOpacity(0.35f);
        image76.setOpacity(0.35f);

		g_str_Lang = _strLang;
		switch(_strLang)
		{
		case "ENG":
			image43.setOpacity(1.0f);
			break;
		case "RUS":
			image44.setOpacity(1.0f);
			break;
		case "IND":
			image46.setOpacity(1.0f);
			break;
		case "BIG5":
			image47.setOpacity(1.0f);
			break;
		case "GB":
			image50.setOpacity(1.0f);
			break;
        case "SPA":
            image70.setOpacity(1.0f);
            break;
        case "KOR":
            image75.setOpacity(1.0f);
            break;
        case "JAP":
            image76.setOpacity(1.0f);
            break;
		}
        // Both language fields are set before Language_Update and the item refreshes run, so those
        // calls read the new language.
        XML_DB.g_str_Lang = _strLang;
        Language_Update();
        Update_IGUI_ITEMS();
        setup_message_sound_update();
	}
	public void image43_Click(iGUI.iGUIImage caller)
	{
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("ENG");
	}
	public void image44_Click(iGUI.iGUIImage caller)
	{
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("RUS");
	}
	public void image46_Click(iGUI.iGUIImage caller)
	{
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("IND");
	}
	public void image47_Click(iGUI.iGUIImage caller)
	{
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("BIG5");
	}
	public void image50_Click(iGUI.iGUIImage caller)
	{
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("GB");
	}
    public void image70_Click(iGUI.iGUIImage caller)
    {
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("SPA");
    }

    public void image75_Click(iGUI.iGUIImage caller)
    {
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("KOR");
    }
    public void image76_Click(iGUI.iGUIImage caller)
    {
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("JAP");
    }
	/// <summary>
	/// Opens the language panel and freezes every other container. container25 is unfrozen because
	/// Set_All_Container_Passive(true) may also cover it.
	/// </summary>
	public void button62_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        Set_All_Container_Passive(true);
        container25.passive = false;
        container25.setEnabled(true);
	}
	/// <summary>
	/// Closes the language panel. The chosen language is saved to storage only here, so a flag
	/// click alone is not kept across restarts.
	/// </summary>
	public void button61_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        Set_All_Container_Passive(false);
        container25.setEnabled(false);
        ES2.Save<string>(XML_DB.g_str_Lang, (string)XML_DB.g_lis_BaseValue_S[12].sValue);
	}
	public void button63_ClickUp(iGUI.iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
        Application.Quit();
	}
	public void button64_ClickUp(iGUI.iGUIButton caller)
	{
        Set_All_Container_Passive(false);
        container26.setEnabled(false);
        XML_DB.SndEffect_Play(0);
	}
    private void completionHandler(string error, object result)
    {
    }
    /// <summary>
    /// Buttons 66 to 69 pass entry 114 with entry 80 or 81 to Car_Action or Scene_Action, and are
    /// ignored while the warning level is 2 or higher.
    /// </summary>
    public void button66_ClickUp(iGUI.iGUIButton caller)
    {
        if (g_nRec_Device_Warn_Level >= 2)
            return;
        XML_DB.SndEffect_Play(0);
        Car_Action((string)XML_DB.g_lis_BaseValue_S[114].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue); //gscarx
    }

    public void button67_ClickUp(iGUI.iGUIButton caller)
    {
        if (g_nRec_Device_Warn_Level >= 2)
            return;
        XML_DB.SndEffect_Play(0);
        Car_Action((string)XML_DB.g_lis_BaseValue_S[114].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue); //gscarx
    }
    public void button68_ClickUp(iGUI.iGUIButton caller)
    {
        if (g_nRec_Device_Warn_Level >= 2)
            return;
        XML_DB.SndEffect_Play(0);
        Scene_Action((string)XML_DB.g_lis_BaseValue_S[114].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue); //gscarx
    }
    public void button69_ClickUp(iGUI.iGUIButton caller)
    {
        if (g_nRec_Device_Warn_Level >= 2)
            return;
        XML_DB.SndEffect_Play(0);
        Scene_Action((string)XML_DB.g_lis_BaseValue_S[114].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);//gscarx
    }
    /// <summary>
    /// Opens container29 over frozen screens. button83 is hidden when either the hide flag or the
    /// AdMob disable flag is set.
    /// </summary>
    public void button70_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        Set_All_Container_Passive(true);
        container29.setEnabled(true);
        container29.passive = false;

        if (g_b_Hide_ADC_Button || g_b_Disable_Admob)
        {
            button83.enabled = false;
        }
    }
    /// <summary>
    /// Shows an interstitial ad only in mode 0 and only once one has been received. The label text
    /// is changed and the label and button hidden whether or not an ad is shown.
    /// </summary>
    public void button71_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        label126.label.text = XML_Get_ITEM_Text("label126", 1); 
        label126.setEnabled(false);
        button71.setEnabled(false);

        if (g_n_InterAd_Mode == 0) //AdMob surport ALL
        {
            if (SmartAdListener.g_b_receiveinterstitialAd)
            {
                SmartAd.Instance().ShowInterstitialAd();
                g_b_InterAdvShowing = true;
            }
        }
    }
    public void button72_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        container27.setEnabled(false);
        container29.passive = false;
        // Ticks count 100-nanosecond units, so dividing by 10,000,000 gives seconds. If fewer than
        // 1800 seconds (30 minutes) have passed since g_l_interstitalAdv, the stage is set to 2.
        if ((System.DateTime.Now.Ticks / 10000000) - g_l_interstitalAdv < 1800)
        {
            g_n_InterAdv_Stage = 2;
        }
            

        // A pending gift upload opens the name-entry panel with rank type 7, so button41 will post
        // the "gift" record.
        if (g_n_Gift_UploadReq == 1)
        {
            SmartAd.Instance().HideBannerAd();
            g_n_Gift_UploadReq = 0;
            g_n_Rank_Input_Type = 7;
            Update_Rank_Input_UI();
            Set_All_Container_Passive(true);
            container19.passive = false;
            container19.setEnabled(true);
            container26.setEnabled(false);
        }
    }
    /// <summary>
    /// Freezes all containers. container29 is reopened and unfrozen only when one of the two ad
    /// flags is set; otherwise everything stays passive.
    /// </summary>
    public void button73_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        Set_All_Container_Passive(true);
        if (g_b_Hide_ADC_Button || g_b_Disable_Admob)
        {
            container29.setEnabled(true);
            container29.passive = false;
        }
    }

    /// <summary>
    /// Switches to the colour screen, applies the car's saved colour unless it is -1, gives the
    /// first tab (button90) its hover background and the other three their on-normal background,
    /// and selects colour action 0.
    /// </summary>
    public void button74_ClickUp(iGUI.iGUIButton caller)
    {
        container31.setEnabled(false);
        container32.setEnabled(true);
        XML_DB.SndEffect_Play(0);

        if (lis_CarData[g_nCarSel].nColor != -1)
        {
            Change_Car_Skin(lis_CarData[g_nCarSel].nColor);
        }

        button90.style.normal.background = button90.style.onHover.background;
        button91.style.normal.background = button91.style.onNormal.background;
        button92.style.normal.background = button92.style.onNormal.background;
        button93.style.normal.background = button93.style.onNormal.background;

        container33.setEnabled(true);
        button95.setEnabled(false);
        Car_Color_Action(0);
    }
    /// <summary>
    /// Raises the share count shown in label132 by one, capped at g_obs_Now_nFBShare, and shows the
    /// price as the count times 50000 in currency format with no decimals; a count of 3 shows
    /// 150000. int.Parse throws if the label text is not an integer.
    /// </summary>
    public void image62_Click(iGUI.iGUIImage caller)
    {
        XML_DB.SndEffect_Play(0);
        int num = int.Parse(label132.label.text);
        num++;
        if (num > g_obs_Now_nFBShare)
        {
            num = g_obs_Now_nFBShare;
        }
        label132.label.text = num.ToString();
        label134.label.text = (num * 50000).ToString("c0");
        label136.setEnabled(false);
    }

    /// <summary>
    /// Lowers the same count by one, never below 0, and recomputes the price the same way.
    /// </summary>
    public void image63_Click(iGUI.iGUIImage caller)
    {
        XML_DB.SndEffect_Play(0);
        int num = int.Parse(label132.label.text);
        num--;
        if (num < 0)
        {
            num = 0;
        }
        label132.label.text = num.ToString();
        label134.label.text = (num * 50000).ToString("c0");        
        label136.setEnabled(false);
    }
}
