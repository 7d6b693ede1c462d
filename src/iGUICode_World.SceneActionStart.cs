/*
 * Drives the scene (map) unlock screen, the staged start-up of the world menu, and the labels that
 * show the player's money, promo clicks and share counts. Scene_Action works in two modes chosen
 * by its action string: one sets button labels and enabled or passive states for the selected
 * scene g_nTrackSel, the other spends resources to unlock that scene and then calls the first mode
 * again to refresh the buttons. OneByFrame_Start runs one numbered set-up step per call, driven by
 * the counter g_n_OneByFrame_Start, and shows its progress in progressBar2. Start prepares the
 * containers and the platform label. The other methods rebuild status text or credit coins, then
 * persist the changed values with ES2.Save.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using iGUI;

public partial class iGUICode_World : MonoBehaviour
{
    /// <summary>
    /// Both arguments are matched against entries of XML_DB.g_lis_BaseValue_S: _actType picks
    /// display (entry 79) or purchase (entry 114), and _PriceType picks one of four pricing schemes
    /// (entries 80, 81, 181, 182). A string that matches none of these entries changes nothing.
    /// </summary>
    private void Scene_Action(string _actType, string _PriceType)
    {
        // Display mode writes the price text onto button68 (schemes 181 and 80) or button69
        // (schemes 182 and 81). It then sets those buttons from the lock state of
        // lis_SceneData[g_nTrackSel].
        if ((ObscuredString)_actType == XML_DB.g_lis_BaseValue_S[79].sValue)
        {
            string[] pieces;

            string strBuyScene = XML_Get_ITEM_Text("button68", 0);
            if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue)
            {
                // PriceT0 must hold at least three '_'-separated fields: money, clicks and shares.
                // For example "500_2_1" splits to ["500","2","1"], giving "$500", then the
                // separator string from entry 70, then "2 FBs: 1". With fewer fields, pieces[2]
                // throws IndexOutOfRangeException.
                string sPrice = XML_DB.g_lis_Scene[g_nTrackSel].PriceT0;
                pieces = sPrice.Split('_');
                button68.label.text = strBuyScene + " $" + pieces[0] + (string)XML_DB.g_lis_BaseValue_S[70].sValue + pieces[1] + " FBs: " + pieces[2];
            }
            else if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue)
            {
                // PriceT1 needs only two '_'-separated fields, money and clicks. Any later field
                // is ignored.
                string sPrice = XML_DB.g_lis_Scene[g_nTrackSel].PriceT1;
                pieces = sPrice.Split('_');

                button69.label.text = strBuyScene + " $" + pieces[0] + (string)XML_DB.g_lis_BaseValue_S[70].sValue + pieces[1];
            }
            else if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue)
            {
                // "c0" formats the numeric Price as culture-specific currency with no decimals,
                // for example 1500 becomes "$1,500" under an en-US culture.
                button68.label.text = strBuyScene + " " + XML_DB.g_lis_Scene[g_nTrackSel].Price.ToString("c0");
            }
            else if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue)
            {
                // The first field of Price_PLAY is parsed to an int so it can be
                // currency-formatted. The click count in pieces[1] is appended as raw text. A
                // non-numeric first field makes int.Parse throw FormatException.
                string sPrice = XML_DB.g_lis_Scene[g_nTrackSel].Price_PLAY;
                pieces = sPrice.Split('_');
                int nMoney = int.Parse(pieces[0]);

                button69.label.text = strBuyScene + " " + nMoney.ToString("c0") + (string)XML_DB.g_lis_BaseValue_S[70].sValue + pieces[1];
            }

            ///////////////////////
            // Set lock status
            if (lis_SceneData[g_nTrackSel].nLock == 0)
            {
                // nLock 0 means the scene is already unlocked, so every purchase control is
                // switched off and only button16 stays enabled.
                button68.setEnabled(false);
                button69.setEnabled(false);
                label123.setEnabled(false);
                button18.setEnabled(false);
                button16.setEnabled(true);
            }

            if (lis_SceneData[g_nTrackSel].nLock == 1)
            {
                // For a locked scene, button18 is shown unless g_b_Hide_Add_Button is set. Step 13
                // of OneByFrame_Start and Start can set hidden-button flags.
                if (!g_b_Hide_Add_Button)
                {
                    button18.setEnabled(true);
                }
                button16.setEnabled(false);

                // Lock status by money
                if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue)
                {
                    // The button is enabled but starts passive. It is made non-passive only when
                    // the balance covers a positive Price, so a scene priced at 0 can never be
                    // bought this way.
                    button68.setEnabled(true);
                    button68.passive = true;
                    if (g_obs_nMoney >= XML_DB.g_lis_Scene[g_nTrackSel].Price && XML_DB.g_lis_Scene[g_nTrackSel].Price > 0)
                    {
                        button68.passive = false;
                    }
                }

                // Lock status by media
                if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue)
                {
                    // button69 and label123 are both enabled here. If the condition below fails,
                    // label123 stays enabled.
                    button69.passive = true;
                    button69.setEnabled(true);
                    label123.setEnabled(true);
                    string sPrice = XML_DB.g_lis_Scene[g_nTrackSel].Price_PLAY;
                    pieces = sPrice.Split('_');
                    int nMoney = int.Parse(pieces[0]);
                    int nClick = int.Parse(pieces[1]);
                    // All three tests must pass. With Price_PLAY "300_5", a balance of 300 and 4
                    // clicks leaves the button passive, and 5 clicks clears it. nMoney > 0 keeps a
                    // zero money price from ever becoming active.
                    if (g_obs_nMoney >= nMoney && g_obs_Now_nAdvClick >= nClick && nMoney > 0)
                    {
                        button69.passive = false;
                        // Once button69 is affordable, label123 follows whether button68 is
                        // enabled, so it shows only when both purchase buttons are on screen.
                        if (button68.enabled)
                        {
                            label123.setEnabled(true);
                        }
                        else
                        {
                            label123.setEnabled(false);
                        }
                    }
                }

                // Lock status by Four attribute
                if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue)
                {
                    button68.setEnabled(true);
                    button68.passive = true;
                    // The same three-field split as the label code above. The shares field is
                    // parsed here and also has to be met before the button becomes active.
                    string sPrice = XML_DB.g_lis_Scene[g_nTrackSel].PriceT0;
                    pieces = sPrice.Split('_');
                    int nMoney = int.Parse(pieces[0]);
                    int nClick = int.Parse(pieces[1]);
                    int nFB = int.Parse(pieces[2]);
                    if (g_obs_nMoney >= nMoney && g_obs_Now_nAdvClick >= nClick && g_obs_Now_nFBShare >= nFB && nMoney > 0)
                    {
                        button68.passive = false;
                    }
                }
                // This mirrors the Price_PLAY check but reads PriceT1. The label123 rule is the
                // same as in that branch.
                if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue)
                {
                    button69.passive = true;
                    button69.setEnabled(true);
                    label123.setEnabled(true);
                    string sPrice = XML_DB.g_lis_Scene[g_nTrackSel].PriceT1;
                    pieces = sPrice.Split('_');
                    int nMoney = int.Parse(pieces[0]);
                    int nClick = int.Parse(pieces[1]);

                    if (g_obs_nMoney >= nMoney && g_obs_Now_nAdvClick >= nClick && nMoney > 0)
                    {
                        button69.passive = false;
                        if (button68.enabled)
                        {
                            label123.setEnabled(true);
                        }
                        else
                        {
                            label123.setEnabled(false);
                        }
                    }
                }
            }
        }


        
        // Purchase mode acts only on a locked scene. Each scheme rechecks its cost, deducts it,
        // sets nLock to 0 and persists the result, and the display refresh at the end runs whether
        // or not anything was bought.
        if ((ObscuredString)_actType == XML_DB.g_lis_BaseValue_S[114].sValue)  // Set
        {
            if (lis_SceneData[g_nTrackSel].nLock == 1)
            {
                ////////////////////////////////////////////////////////////
                // By Money
                if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue)
                {
                    // The purchase needs SecureCheck_value(0) to return true as well as a
                    // sufficient balance. SecureCheck_value(2) is called only after the values
                    // have changed.
                    if (g_obs_nMoney >= XML_DB.g_lis_Scene[g_nTrackSel].Price && SecureCheck_value(0))
                    {
                        // A Price of 0 or below skips the whole purchase even when the earlier
                        // check passed.
                        if (XML_DB.g_lis_Scene[g_nTrackSel].Price > 0)
                        {
                            // g_obs_nMoney is deducted before it is saved, so the stored balance
                            // already excludes the price.
                            g_obs_nMoney -= XML_DB.g_lis_Scene[g_nTrackSel].Price;

                            // Clearing nLock here is what the display refresh at the end of this
                            // method reads to disable the purchase buttons.
                            lis_SceneData[g_nTrackSel].nLock = 0;

                            ////////////////////////////////
                            // For Daily Mission
                            g_nRec_Daily_Scene++;                      

                            /////////////////////////
                            // Show Select Map
                            sel_track_show_map();

                            /////////////////////////////////
                            // For Summit Rank score
                            g_n_Rank_Input_Type = 1;
                            // Rank input type 1 is set before Update_Rank_Input_UI so that the UI
                            // is built for a scene unlock. CoinsAdd_Update uses type 3.
                            Update_Rank_Input_UI();

                            ///////////////////////////
                            // Open Information Window
                            Set_All_Container_Passive(true);
                            // Every container is made passive, then container19 alone is made
                            // interactive and shown, so that only the information window takes
                            // input.
                            container19.passive = false;
                            container19.setEnabled(true);

                            container26.setEnabled(false);

                            //////////////////
                            int obsTmp = g_obs_nMoney;
                            // The obscured balance is first copied into a plain int, then written
                            // under the key held in entry 0.
                            ES2.Save(obsTmp, (string)XML_DB.g_lis_BaseValue_S[0].sValue);

                            // The per-scene lock key is entry 13 + entry 15 + the scene index. For
                            // scene 3 that is prefix13 + prefix15 + "3", so each scene's lock
                            // state is stored separately.
                            string sKey = (string)XML_DB.g_lis_BaseValue_S[15].sValue + g_nTrackSel.ToString();
                            ES2.Save(lis_SceneData[g_nTrackSel].nLock, (string)XML_DB.g_lis_BaseValue_S[13].sValue + sKey);

                            /////////////////////////////////////
                            //Save record
                            obsTmp = g_nRec_Daily_Scene;
                            ES2.Save(obsTmp, (string)XML_DB.g_lis_BaseValue_S[41].sValue);

                            ///////////////////////////////////
                            // Hide Banner
                            SmartAd.Instance().HideBannerAd();
                            g_b_Adv_Hide_Banner = true;

                            // In the money scheme, SecureCheck_value(2) runs after the saves. In
                            // the T0 scheme it runs before them.
                            SecureCheck_value(2);
                        }
                    }

                }


                ///////////////////////////////////////////////
                //  By avd and ADC
                if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue)
                {
                    string[] pieces;
                    string sPrice = XML_DB.g_lis_Scene[g_nTrackSel].Price_PLAY;
                    pieces = sPrice.Split('_');
                    int nMoney = int.Parse(pieces[0]);
                    int nClick = int.Parse(pieces[1]);

                    // Both money and ad clicks are checked and then deducted together. A
                    // Price_PLAY string with fewer than two fields throws before any state
                    // changes.
                    if (g_obs_nMoney >= nMoney && g_obs_Now_nAdvClick >= nClick && nMoney > 0 && SecureCheck_value(0))
                    {
                        g_obs_nMoney -= nMoney;
                        g_obs_Now_nAdvClick -= nClick;

                        lis_SceneData[g_nTrackSel].nLock = 0;

                        ////////////////////////////////
                        // For Daily Mission
                        g_nRec_Daily_Scene++;

                        /////////////////////////
                        // Show Select Map
                        sel_track_show_map();

                        /////////////////////////////////
                        // For Summit Rank score
                        g_n_Rank_Input_Type = 1;
                        Update_Rank_Input_UI();

                        ///////////////////////////
                        // Open Information Window
                        Set_All_Container_Passive(true);
                        container19.passive = false;
                        container19.setEnabled(true);

                        container26.setEnabled(false);

                        //////////////////
                        int obsTmp = g_obs_nMoney;
                        // Money is saved under entry 0 and clicks under entry 30. These are the
                        // same keys the T0 and T1 schemes use.
                        ES2.Save(obsTmp, (string)XML_DB.g_lis_BaseValue_S[0].sValue);
                        obsTmp = g_obs_Now_nAdvClick;
                        ES2.Save(obsTmp, (string)XML_DB.g_lis_BaseValue_S[30].sValue);

                        string sKey = (string)XML_DB.g_lis_BaseValue_S[15].sValue + g_nTrackSel.ToString();
                        ES2.Save(lis_SceneData[g_nTrackSel].nLock, (string)XML_DB.g_lis_BaseValue_S[13].sValue + sKey);

                        /////////////////////////////////////
                        //Save record
                        obsTmp = g_nRec_Daily_Scene;
                        ES2.Save(obsTmp, (string)XML_DB.g_lis_BaseValue_S[41].sValue);

                        SecureCheck_value(2);

                        ///////////////////////////////////
                        // Hide Banner
                        SmartAd.Instance().HideBannerAd();
                        g_b_Adv_Hide_Banner = true;

                    }

                }

                ////////////////////////////////////////////////////
                // Four Condition Button 0
                if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue)
                {
                    string[] pieces;
                    string sPrice = XML_DB.g_lis_Scene[g_nTrackSel].PriceT0;
                    pieces = sPrice.Split('_');
                    int nMoney = int.Parse(pieces[0]);
                    int nClick = int.Parse(pieces[1]);
                    int nFB = int.Parse(pieces[2]);
                    // Spending requires all three balances, a positive money price and a passing
                    // SecureCheck_value(0). For example "500_2_1" takes 500 money, 2 clicks and 1
                    // share.
                    if (g_obs_nMoney >= nMoney && g_obs_Now_nAdvClick >= nClick && g_obs_Now_nFBShare >= nFB && nMoney > 0 && SecureCheck_value(0))
                    {
                        g_obs_nMoney -= nMoney;
                        g_obs_Now_nAdvClick -= nClick;
                        g_obs_Now_nFBShare -= nFB;

                        lis_SceneData[g_nTrackSel].nLock = 0;

                        ////////////////////////////////
                        // For Daily Mission
                        g_nRec_Daily_Scene++;

                        /////////////////////////
                        // Show Select Map
                        sel_track_show_map();

                        /////////////////////////////////
                        // For Summit Rank score
                        g_n_Rank_Input_Type = 1;
                        Update_Rank_Input_UI();

                        // In this scheme, SecureCheck_value(2) is called before the balances are
                        // saved. The UI switch to container19 comes last, after all saves.
                        SecureCheck_value(2);

                        ////////////////////////
                        int obsTmp = g_obs_nMoney;
                        ES2.Save(obsTmp, (string)XML_DB.g_lis_BaseValue_S[0].sValue);
                        obsTmp = g_obs_Now_nAdvClick;
                        ES2.Save(obsTmp, (string)XML_DB.g_lis_BaseValue_S[30].sValue);
                        obsTmp = g_obs_Now_nFBShare;
                        // The share balance is saved under entry 31. Only this scheme changes it.
                        ES2.Save(obsTmp, (string)XML_DB.g_lis_BaseValue_S[31].sValue);

                        string sKey = (string)XML_DB.g_lis_BaseValue_S[15].sValue + g_nTrackSel.ToString();
                        ES2.Save(lis_SceneData[g_nTrackSel].nLock, (string)XML_DB.g_lis_BaseValue_S[13].sValue + sKey);
                        /////////////////////////////////////
                        //Save record
                        obsTmp = g_nRec_Daily_Scene;
                        ES2.Save(obsTmp, (string)XML_DB.g_lis_BaseValue_S[41].sValue);

                        ///////////////////////////
                        // Set All passive
                        Set_All_Container_Passive(true);
                        container19.passive = false;
                        container19.setEnabled(true);
                        container26.setEnabled(false);
                    }
                }

                ////////////////////////////////////////////////////
                // Four Condition Button 1
                if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue)
                {
                    string[] pieces;
                    string sPrice = XML_DB.g_lis_Scene[g_nTrackSel].PriceT1;
                    pieces = sPrice.Split('_');
                    int nMoney = int.Parse(pieces[0]);
                    int nClick = int.Parse(pieces[1]);

                    // Shares are not required or deducted here, only money and clicks from
                    // PriceT1.
                    if (g_obs_nMoney >= nMoney && g_obs_Now_nAdvClick >= nClick && nMoney > 0 && SecureCheck_value(0))
                    {
                        g_obs_nMoney -= nMoney;
                        g_obs_Now_nAdvClick -= nClick;

                        lis_SceneData[g_nTrackSel].nLock = 0;

                        ////////////////////////////////
                        // For Daily Mission
                        g_nRec_Daily_Scene++;

                        /////////////////////////
                        // Show Select Map
                        sel_track_show_map();

                        /////////////////////////////////
                        // For Summit Rank score
                        g_n_Rank_Input_Type = 1;
                        Update_Rank_Input_UI();

                        ////////////////////////
                        int obsTmp = g_obs_nMoney;
                        ES2.Save(obsTmp, (string)XML_DB.g_lis_BaseValue_S[0].sValue);
                        obsTmp = g_obs_Now_nAdvClick;
                        ES2.Save(obsTmp, (string)XML_DB.g_lis_BaseValue_S[30].sValue);

                        string sKey = (string)XML_DB.g_lis_BaseValue_S[15].sValue + g_nTrackSel.ToString();
                        ES2.Save(lis_SceneData[g_nTrackSel].nLock, (string)XML_DB.g_lis_BaseValue_S[13].sValue + sKey);
                        /////////////////////////////////////
                        //Save record
                        obsTmp = g_nRec_Daily_Scene;
                        ES2.Save(obsTmp, (string)XML_DB.g_lis_BaseValue_S[41].sValue);

                        // SecureCheck_value(2) follows the saves, as in the ad scheme.
                        SecureCheck_value(2);
                        //////////////////////////
                        // Set All passive
                        Set_All_Container_Passive(true);
                        container19.passive = false;
                        container19.setEnabled(true);

                        container26.setEnabled(false);
                    }
                }

                // The method calls itself in display mode with the same price type, so button text
                // and passive states reflect any unlock or deduction made above.
                Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, _PriceType);
                // The balance labels are refreshed last, so they show the balances after any
                // deduction.
                Update_Label_moeny_now();
            }
        }
    }

    // Use this for initialization
    void OneByFrame_Start()
    {
        // Each call performs one step, indexed by the counter. Once the counter passes 800, every
        // later call returns at once without touching the UI.
        if (g_n_OneByFrame_Start > 800)
        {
            return;
        }
        else
        {
            // Progress is twice the step number: step 10 shows 20, and step 21, the first default
            // step, shows 42.
            progressBar2.value = g_n_OneByFrame_Start * 2;
        }

        switch (g_n_OneByFrame_Start)
        {
            case 0:
                // When the reported OS string contains "Android OS 4.4", the AdMob flag is set,
                // and that flag suppresses the banner load below and the interstitial load in step
                // 9.
                if ((UnityEngine.SystemInfo.operatingSystem.Contains("Android OS 4.4")) )
                {
                    g_b_Disable_Admob = true;
                }

                if (!g_b_Disable_Admob)
                {
                    SmartAd.Instance().LoadBannerAd();
                }
                break;

            case 1:

                // Balances and item counts start from the integer defaults in
                // XML_DB.g_lis_BaseValue_I. These defaults are set before DataLoad is called later
                // in this step.
                g_obs_nMoney = XML_DB.g_lis_BaseValue_I[0].nValue;

                g_nRec_Item_Gun = XML_DB.g_lis_BaseValue_I[1].nValue;
                g_nRec_Item_Speed = XML_DB.g_lis_BaseValue_I[2].nValue;
                g_nRec_Item_Missile = XML_DB.g_lis_BaseValue_I[3].nValue;
                g_nRec_Item_Mine = XML_DB.g_lis_BaseValue_I[4].nValue;

                // This banner call is not gated by g_b_Disable_Admob, unlike the load in step 0.
                SmartAd.Instance().ShowBannerAd();
                g_b_Adv_Hide_Banner = false;

                //////////////////////////////////////////////
                // new car , map , rank
                lis_SceneData = new List<clsSceneData>();
                // The lists are rebuilt on every run of this step, so anything previously held in
                // them is dropped.
                lis_SceneData_tmp = new List<clsSceneData>();
                lis_CarData = new List<clsCarData>();
                lis_RankData = new List<clsRankData>();
                lis_SceneData.Clear();
                lis_SceneData_tmp.Clear();
                lis_CarData.Clear();
                lis_RankData.Clear();

                // The four rank UI arrays have a fixed 30 slots.
                g_rank_iGUImage = new iGUI.iGUIImage[30];
                g_rank_iGUI_Num = new iGUI.iGUILabel[30];
                g_rank_iGUI_Name = new iGUI.iGUILabel[30];
                g_rank_iGUI_Value = new iGUI.iGUILabel[30];

                // The rank list gets getLimitScore empty entries, each marked unused.
                for (int i = 0; i < getLimitScore; i++)
                {
                    clsRankData lis = new clsRankData();
                    lis.bUse = false;
                    lis_RankData.Add(lis);
                }
                // Default scenes cycle race types 1..3 and scene ids 0..3. For example, index 5
                // gets race type 3 and scene id 1. Every scene starts locked with rank 4.
                for (int i = 0; i < g_nMax_Scene; i++)
                {
                    clsSceneData tmp = new clsSceneData();
                    tmp.nID = i;
                    tmp.nRaceType = i % 3 + 1;
                    tmp.nSceneID = i % 4;
                    tmp.nRank = 4;
                    tmp.nLock = 1;
                    tmp.nTrial = 1;
                    lis_SceneData.Add(tmp);
                }
                // The first scene is unlocked by default, so a fresh player always has at least
                // one map.
                lis_SceneData[0].nLock = 0;

                ////////////////////////////////////////////
                // Add car
                for (int i = 0; i < g_nMax_Car; i++)
                {
                    // XML_DB.g_lis_Car must hold at least g_nMax_Car entries, or the index throws.
                    // Speed and Price are cast to int, which drops any fraction.
                    clsCarData tmp = new clsCarData();

                    tmp.nID = i;
                    tmp.nSpeed = (int)XML_DB.g_lis_Car[i].Speed;
                    tmp.nAcc = XML_DB.g_lis_Car[i].Acc;  // int
                    tmp.nControl = XML_DB.g_lis_Car[i].Control;  // int
                    tmp.nPrice = (int)XML_DB.g_lis_Car[i].Price;

                    tmp.nLock = 1;
                    tmp.nTrial = 1;
                    tmp.nColor = -1;


                    // First
                    tmp.nL_Gears = i;
                    tmp.nL_Engine = i;
                    tmp.nL_Wheels = i;
                    tmp.nL_Brake = i;
                    tmp.nL_Turbo = i;
                    tmp.nL_Susp = i;

                    // Best
                    tmp.nB_Gears = i;
                    tmp.nB_Engine = i;
                    tmp.nB_Wheels = i;
                    tmp.nB_Brake = i;
                    tmp.nB_Turbo = i;
                    tmp.nB_Susp = i;
                    lis_CarData.Add(tmp);

                }
                // Only the first car is unlocked by default. After this, DataLoad runs, then
                // sel_car, Car_Skin_Init and Add_Label_To_Bank, in that order.
                lis_CarData[0].nLock = 0;

                //////////////////////////////////////////////
                // load scene / car / info / ranking
                DataLoad();
                sel_car();

                //////////////////////////////////////////
                // Car skin init
                Car_Skin_Init();
                /////////////////////////////////////////
                //Bank
                Add_Label_To_Bank();

                break;

            case 2:
                // Every registered container is hidden, made interactive and fully opaque. This
                // relies on g_lis_igui_Container having been created in Start.
                for (int i = 0; i < g_lis_igui_Container.Count; i++)
                {
                    g_lis_igui_Container[i].enabled = false;
                    g_lis_igui_Container[i].passive = false;
                    g_lis_igui_Container[i].opacity = 1.0f;
                }
                // Banner ad
                SmartAd.Instance().ShowBannerAd();

                break;

            case 3:
                // The language comes from XML_DB before Language_Update, so the item text is
                // refreshed in the chosen language.
                g_str_Lang = XML_DB.g_str_Lang;
                Language_Update();
                Update_IGUI_ITEMS();
                label124.setEnabled(false);
                break;

            case 4:
                break;

            case 5:
                break;

            case 6:
                break;

            case 7:
                break;

            case 8:
                button83.passive = true;
                // Ticks are 100-nanosecond units, so dividing by 10,000,000 gives seconds. More
                // than 1800 seconds since g_l_interstitalAdv selects stage 1 and makes button83
                // active. Otherwise stage 2 keeps it passive.
                if ((DateTime.Now.Ticks / 10000000) - g_l_interstitalAdv > 1800)  // 30 min
                {
                    g_n_InterAdv_Stage = 1;
                    button83.passive = false;
                }
                else
                {
                    g_n_InterAdv_Stage = 2;
                    button83.passive = true;
                }
                break;

            case 9:
                ///////////////////
                // Interstitial ad
                if (g_n_InterAdv_Stage == 1 && !g_b_Disable_Admob)
                {
                    // The interstitial is loaded only when step 8 chose stage 1 and AdMob is not
                    // disabled.
                    SmartAd.Instance().LoadInterstitialAd(true);
                }
                label124.setEnabled(false);

                break;

            case 10:
                break;

            case 11:
                break;

            case 12:
                break;

            case 13:
                // When the add-button flag is set, the three extra buttons are hidden. button18
                // stays hidden because Scene_Action checks the same flag.
                if (g_b_Hide_Add_Button)
                {
                    button34.setEnabled(false);
                    button18.setEnabled(false);
                    button32.setEnabled(false);
                }
                SecureCheck_value(0);
                break;

            case 14:
                if (g_b_newbie)
                {
                    // Only a newbie run writes the freshly built defaults back to storage.
                    DataSave();
                }
                break;

            case 15:
                setup_message_sound_update();
                break;

            case 16:

                // The three hide flags are persisted under entries 218 to 220.
                ES2.Save(g_b_Hide_Add_Button, (string)XML_DB.g_lis_BaseValue_S[218].sValue);
                ES2.Save(g_b_Hide_ADC_Button, (string)XML_DB.g_lis_BaseValue_S[219].sValue);
                ES2.Save(g_b_Hide_FB_Button, (string)XML_DB.g_lis_BaseValue_S[220].sValue);

                break;

            case 17:
                // The platform id chosen for this build is stored under entry 239.
                ES2.Save(g_nSel_PlatformID, (string)XML_DB.g_lis_BaseValue_S[239].sValue);
                break;

            case 18:
                break;

            case 19:
                break;

            case 20:
                break;


            default:
                // The first unhandled step sets the counter to 1000. The increment below then
                // makes it 1001, and every later call returns early.
                g_n_OneByFrame_Start = 1000;
                break;
        }

        // The counter advances after every handled step, including the empty ones, so each empty
        // case still costs one call.
        g_n_OneByFrame_Start++;
    }

    /// <summary>
    /// The label, button and container lists are created here. OneByFrame_Start step 2 iterates
    /// g_lis_igui_Container, so this must run first.
    /// </summary>
    void Start()
    {
        /////////////////////////////////////
        // Language text init
        g_lis_Lang = new List<clsLang>();

        /////////////////////////////////////
        // iGUI init
        root1.setEnabled(true);
        g_lis_igui_lbl = new List<iGUILabel>();
        g_lis_igui_btn = new List<iGUIButton>();
        g_lis_igui_Container = new List<iGUI.iGUIContainer>();

        /////////////////////////////////////
        // Window set false, Win_maps true
        container1.setEnabled(true);
        // Only the first two containers remain visible at start-up. The listed containers 3 to 26
        // are hidden until a menu opens them.
        container2.setEnabled(true);

        container3.setEnabled(false);
        container4.setEnabled(false);
        container5.setEnabled(false);
        container6.setEnabled(false);
        container7.setEnabled(false);
        container8.setEnabled(false);
        container9.setEnabled(false);
        container10.setEnabled(false);
        container11.setEnabled(false);
        container12.setEnabled(false);

        container15.setEnabled(false);

        container19.setEnabled(false);
        container20.setEnabled(false);

        container21.setEnabled(false);
        container22.setEnabled(false);
        container23.setEnabled(false);
        container24.setEnabled(false);
        container25.setEnabled(false);
        container26.setEnabled(false);
        //////////////////////////
        // Dynamic Font Reseize
        root1.dynamicFontResizing = true;

        //////////////////////////
        // Version info
        switch (g_nSel_PlatformID)
        {
            // The platform id chooses the type name and version string. An id matching no case
            // leaves both fields as they were, and the label still shows them.
            case (int)PlatformID.GOOGLE:
                g_str_PlatformType = "google";
                g_str_PlatformVer = g_str_0_ver_platform_google;
                break;
            case (int)PlatformID.CHINA:
                g_str_PlatformType = "china";
                g_str_PlatformVer = g_str_1_ver_platform_china;
                break;
            case (int)PlatformID.IOS:
                g_str_PlatformType = "ios";
                g_str_PlatformVer = g_str_2_ver_platform_ios;
                break;
            case (int)PlatformID.WP:
                g_str_PlatformType = "wp";
                g_str_PlatformVer = g_str_3_ver_platform_wp;
                break;
            case (int)PlatformID.AMAZON:
                g_str_PlatformType = "amazon";
                g_str_PlatformVer = g_str_4_ver_platform_amazon;
                break;
            case (int)PlatformID.SAMSUNG:
                g_str_PlatformType = "samsung";
                g_str_PlatformVer = g_str_5_ver_platform_samsung;
                break;
        }
        // The version label is the platform version, two spaces, then the type name.
        label99.label.text = g_str_PlatformVer + "  " + g_str_PlatformType;

        ///////////////////
        // Facebook Button
        if (g_b_Hide_FB_Button)
        {
            // Hiding the share button and its image relies on g_b_Hide_FB_Button being set before
            // Start runs.
            button57.enabled = false;
            image178.enabled = false;
        }


    }

    /// <summary>
    /// Fills three status labels: lifetime totals, today's counts and current balances. Each string
    /// starts and ends with the same heading text, with three spaces between items.
    /// </summary>
    private void Update_RankShow_Total_Daily_Remain_Text()
    {
        ///////////////////////////////////
        // Count unlocked maps and cars
        int nTotalMap = 0;
        // A scene or car counts as available when its nLock is 0, so the totals include the ones
        // unlocked by default.
        for (int i = 0; i < lis_SceneData.Count; i++)
        {
            if (lis_SceneData[i].nLock == 0)
            {
                nTotalMap++;
            }
        }
        int nTotalCar = 0;
        for (int i = 0; i < lis_CarData.Count; i++)
        {
            if (lis_CarData[i].nLock == 0)
            {
                nTotalCar++;
            }
        }

        ///////////////////////////////////////////////////////
        // Total show   
        string strTmp = XML_Get_ITEM_Text("LB_T_18", 0) + g_nRec_Acc_Score_Arcade; //Score : 
        string strTmp2 = XML_Get_ITEM_Text("LB_T_18", 8) + g_nRec_Acc_Score_Career; //Score : 
        string strTmp3 = XML_Get_ITEM_Text("LB_T_18", 1) + nTotalCar;  //Cars Available: 
        string strTmp4 = XML_Get_ITEM_Text("LB_T_18", 2) + nTotalMap; //Maps Available: 
        string strTmp5 = XML_Get_ITEM_Text("LB_T_18", 3) + g_nRec_Acc_MoneyAdd.ToString("c0"); //Money added: 
        string strTmp6 = XML_Get_ITEM_Text("LB_T_18", 5) + g_nRec_Acc_AdvClick; //Promos clicked: 
        string strTmp7 = XML_Get_ITEM_Text("LB_T_18", 4) + g_nRec_Acc_FBShare; //Facebook shares: 
        string strTmp8 = XML_Get_ITEM_Text("LB_T_18", 7);

        // Career score is placed before arcade score, and the header strTmp8 is written at both
        // ends.
        label18.label.text = strTmp8 + "   " + strTmp2 + "   " + strTmp + "   " + strTmp3 + "   " + strTmp4 + "   " + strTmp5 + "   " + strTmp6 + "   " + strTmp7 + "   " + strTmp8;

        ///////////////////////////////////////////////////////
        // Daily show   
        strTmp = XML_Get_ITEM_Text("LB_T_18", 0) + g_nRec_Daily_Score_Arcade; //Score : 
        strTmp2 = XML_Get_ITEM_Text("LB_T_18", 8) + g_nRec_Daily_Score_Career; //Score : 
        strTmp3 = XML_Get_ITEM_Text("LB_T_18", 1) + g_nRec_Daily_Cars;  //Cars: 
        strTmp4 = XML_Get_ITEM_Text("LB_T_18", 2) + g_nRec_Daily_Scene; //Maps: 
        strTmp5 = XML_Get_ITEM_Text("LB_T_18", 3) + g_nRec_Daily_AddCoin.ToString("c0"); //Money added: 
        strTmp6 = XML_Get_ITEM_Text("LB_T_18", 5) + g_nRec_Daily_AdvClick; //Ad viewed: 
        strTmp7 = XML_Get_ITEM_Text("LB_T_18", 4) + g_nRec_Daily_FBShare; //Facebook shares: 
        strTmp8 = XML_Get_ITEM_Text("LB_T_43", 3);

        // Today's maps come from g_nRec_Daily_Scene, which Scene_Action increments on each unlock.
        label43.label.text = strTmp8 + "   " + strTmp2 + "   " + strTmp + "   " + strTmp3 + "   " + strTmp4 + "   " + strTmp5 + "   " + strTmp6 + "   " + strTmp7 + "   " + strTmp8;

        // The obscured balances are copied into plain ints before they are concatenated into the
        // text.
        int obsMoney = g_obs_nMoney;
        int obsClick = g_obs_Now_nAdvClick;
        int obsFB = g_obs_Now_nFBShare;
        strTmp6 = XML_Get_ITEM_Text("LB_T_18", 5) + obsClick;
        strTmp8 = XML_Get_ITEM_Text("LB_T_18", 4) + obsFB;
        strTmp3 = XML_Get_ITEM_Text("LB_T_18", 6) + obsMoney.ToString("c0");
        strTmp = XML_Get_ITEM_Text("LB_T_46", 1);
        // Clicks and shares are placed before money, and the heading from LB_T_46 frames both
        // ends.
        label46.label.text = strTmp + "   " + strTmp6 + "   " + strTmp8 + "   " + strTmp3 + "   " + strTmp;

    }

    ////////////////////////////////////////////////////////
    // update money float label
    private void Update_Label_moeny_now()
    {
        // The balances are read once into plain ints, so all five labels show the same snapshot.
        int obs1 = g_obs_nMoney;
        int obs2 = g_obs_Now_nAdvClick;
        int obs3 = g_obs_Now_nFBShare;

        label55.label.text = obs1.ToString("c0");

        // Each combined label is money, the separator from entry 179, clicks, the separator from
        // entry 71, then shares.
        label12.label.text = obs1.ToString("c0") + (string)XML_DB.g_lis_BaseValue_S[179].sValue + obs2 + (string)XML_DB.g_lis_BaseValue_S[71].sValue + obs3;
        label38.label.text = obs1.ToString("c0") + (string)XML_DB.g_lis_BaseValue_S[179].sValue + obs2 + (string)XML_DB.g_lis_BaseValue_S[71].sValue + obs3;
        label19.label.text = obs1.ToString("c0") + (string)XML_DB.g_lis_BaseValue_S[179].sValue + obs2 + (string)XML_DB.g_lis_BaseValue_S[71].sValue + obs3;
        label129.label.text = obs1.ToString("c0") + (string)XML_DB.g_lis_BaseValue_S[179].sValue + obs2 + (string)XML_DB.g_lis_BaseValue_S[71].sValue + obs3;
        label135.label.text = obs1.ToString("c0") + (string)XML_DB.g_lis_BaseValue_S[179].sValue + obs2 + (string)XML_DB.g_lis_BaseValue_S[71].sValue + obs3;
    }

    /// <summary>
    /// Credits _nValue coins, refreshes the displays, saves the counters and opens the information
    /// window.
    /// </summary>
    private void CoinsAdd_Update(int _nValue)
    {
        // The balance and all counters change only when SecureCheck_value(0) returns true.
        // Otherwise they stay as they were, but the labels, saves and window below still run.
        if (SecureCheck_value(0))
        {
            g_n_MoneyAdd_New = _nValue;
            g_obs_nMoney += _nValue;
            g_nRec_Acc_MoneyAdd += _nValue;
            g_nRec_Daily_AddCoin += _nValue;


            g_n_Total2Money += _nValue;
            SecureCheck_value(2);
        }

        int obsTmp = g_obs_nMoney;

        // The labels are rebuilt after the addition, so they show the new balance and totals.
        Update_Label_moeny_now();
        Update_RankShow_Total_Daily_Remain_Text();

        /////////////
        // for save
        obsTmp = g_obs_nMoney;
        // The balance, lifetime added, daily added and g_n_Total2Money are saved under entries 0,
        // 27, 37 and 217.
        ES2.Save(obsTmp, (string)XML_DB.g_lis_BaseValue_S[0].sValue);
        obsTmp = g_nRec_Acc_MoneyAdd;
        ES2.Save(obsTmp, (string)XML_DB.g_lis_BaseValue_S[27].sValue);
        obsTmp = g_nRec_Daily_AddCoin;
        ES2.Save(obsTmp, (string)XML_DB.g_lis_BaseValue_S[37].sValue);
        obsTmp = g_n_Total2Money;
        ES2.Save(obsTmp, (string)XML_DB.g_lis_BaseValue_S[217].sValue);


        // Rank input type 3 prepares the ranking input for a coin addition, where a scene unlock
        // uses type 1.
        g_n_Rank_Input_Type = 3;
        Update_Rank_Input_UI();

        ///////////////////////////
        // Open Information Window
        Set_All_Container_Passive(true);
        // The same window handling as a scene purchase: all containers become passive, container19
        // is made interactive and shown, and container26 is hidden.
        container19.passive = false;
        container19.setEnabled(true);
        container26.setEnabled(false);

        ///////////////////////////////////
        // Hide Banner
        SmartAd.Instance().HideBannerAd();
        g_b_Adv_Hide_Banner = true;
    }
}
