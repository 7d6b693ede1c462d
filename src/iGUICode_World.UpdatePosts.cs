/*
 * Drives the World screen each frame and runs the web posts it starts. Update passes through a
 * chain of gates: data loaded, warm-up counter, forced-close state, dynamic UI built and opening
 * fade finished. Each gate returns early, so later steps wait on earlier ones. After the gates it
 * handles a pending game init and turns a returned race result (status 1) into either a scored
 * rank-entry board or the mode-selection screen. It then polls the purchase, ad and daily-reward
 * checks. The coroutines post forms to URLs read from XML_DB.g_lis_BaseValue_S, each signed with a
 * lowercase MD5 of chosen values plus a shared key, and update UID, time delta, version status and
 * money from replies split on '_' and newline.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;
using CodeStage.AntiCheat.Examples.MiniJSON;
using iGUI;

public partial class iGUICode_World : MonoBehaviour {
	// Code for container "World"
	private void Update(){
		// Nothing below can run until XML_DB has loaded, because every storage key, URL and form
		// field name is read from XML_DB.g_lis_BaseValue_S.
		if (XML_DB.g_bLoad_Done == false){
			return;
		}

		Test_Function();
		OneByFrame_Start();
		// Warm-up gate: the frame stops here until g_n_OneByFrame_Start reaches 1000.
		if (g_n_OneByFrame_Start < 1000){
			return;
		}

		//=================
		//stop all operation for minimum version 
		if (g_n_ForceClose == 2){ 
			return; 
		}

		// g_n_ForceClose only moves forward. At 1 it blocks every container, opens container24
		// with its texts and moves to 2. From then on the check above returns before any other
		// work each frame, so the game stays on that panel.
		if (g_n_ForceClose == 1){
			Set_All_Container_Passive (true);
			container24.passive = false;
			container24.setEnabled(true);
			label115.label.text = 	XML_Get_ITEM_Text( "LB_T_115", 2);
			label116.label.text = 	XML_Get_ITEM_Text( "LB_T_116", 2);
			g_n_ForceClose = 2;
		}
		//=================

		Create_Dynam_UI_One_Per_Frame();
		// Controls are built one per frame by the call above, and the rest of the frame is skipped
		// until g_b_DynamCreate is set.
		if (g_b_DynamCreate == false){
			return;
		}

		Opening_Show();
		// While the opening container1 is still shown, Opening_Show fades it and no menu logic
		// runs.
		if (container1.enabled == true) {
			return;
		}

		Update_version_status();
		check_Daily_Time_Start();
		Update_Daily_Remain_Hours ();

		//=================
		//language selection pop up
		if (XML_DB.g_b_req_lang_sel) {
			// The language popup waits until neither container24 nor container19 is open. The
			// request flag stays set meanwhile and is cleared only when the popup is actually
			// shown, so the check repeats every frame.
			if (container24.enabled == false) {
				if (container19.enabled == false) {
					XML_DB.g_b_req_lang_sel = false;
					Set_All_Container_Passive (true);
					container25.setEnabled (true);
					container25.passive = false;
				}
			} 
		}

		//==================
		//post game initiate to change last day time
		g_n_DeviceID_TimeCount++;	
		if (g_bReqGameInit){
			// Init goes ahead only when the device identifier contains at least one of the listed
			// characters; otherwise g_bReqGameInit stays set and the test repeats next frame.
			if ((SystemInfo.deviceUniqueIdentifier.Contains("a") == true) || (SystemInfo.deviceUniqueIdentifier.Contains("1") == true) || (SystemInfo.deviceUniqueIdentifier.Contains("f") == true) ||
				(SystemInfo.deviceUniqueIdentifier.Contains("5") == true) || (SystemInfo.deviceUniqueIdentifier.Contains("8") == true) || (SystemInfo.deviceUniqueIdentifier.Contains("c") == true)) {
				g_bReqGameInit = false;
				string sTempDeviceUDID = SystemInfo.deviceUniqueIdentifier;
				// Compares the stored UDID with the current device ID, so it must run before
				// g_strUDID is overwritten below.
				Check_Valid_File_UDID_2_Device_UDID(g_strUDID,sTempDeviceUDID,g_str_PlatformVer);
				g_strUDID = SystemInfo.deviceUniqueIdentifier;
				g_b_UDID = true;
				long now_seconds =  System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
				// Uses local seconds on the same clock that Post_GameInit stores, so an init is
				// posted at most once per 86400 seconds: with last 1000, now 87401 posts and now
				// 87400 does not.
				if (now_seconds > (g_nLastTime_GetServerInit + 86400)){
					g_b_DailyRewardFirstTime = false;
					StartCoroutine(Post_GameInit());
				}
			}
		}

		//==================
		//Test Function (development builds only)
		if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.K)){
			// Simulates a returned race: status 1, score 1000, and stored values 3 and 1 under
			// keys 87 and 214, which the result block below credits as a career race.
			g_n_WordGUIStatus = 1;
			g_n_tmp_Acc_Score_Battle_New = 1000;
			ES2.Save<int>(3,(string)XML_DB.g_lis_BaseValue_S[87].sValue);
			ES2.Save<int>(1,(string)XML_DB.g_lis_BaseValue_S[214].sValue);
		}
		if (Input.GetKeyDown(KeyCode.P)){
			if (1==1){
				int number = 8888;
				int level = 0; 
				int wave = 0;
				string salt = (string)XML_DB.g_lis_BaseValue_S[210].sValue;
				// number+level+wave are added as ints before the salt is appended, so the hashed
				// text is "8888" followed by the salt.
				string hash = Md5Sum(number+level+wave+salt).ToLower();
				print("8888 hash]]" + hash);
			}
		}

		//Test Gift Code (development builds only)
		if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.L)){
			// Raises the gift counters and, since the flag was just set, the block below opens
			// container19 as rank input type 7 at once.
			g_n_Gift_UploadReq = 1;
			g_nRec_GIFT_Total++;
			g_nRec_GIFT_Daily++;
			if (g_n_Gift_UploadReq == 1){
				SmartAd.Instance().HideBannerAd();
				g_n_Gift_UploadReq = 0;
				g_n_Rank_Input_Type = 7;
				Update_Rank_Input_UI();
				Set_All_Container_Passive (true);
				container19.passive = false;
				container19.setEnabled(true);
				container26.setEnabled(false);
			} 
		}
		//==================

		//Multi Platform Running
		if (g_n_WordGUIStatus == 1){
			// Only an arcade race and a completed career credit a score; any other return goes the zero-score way.
			if (g_n_tmp_Acc_Score_Battle_New > 0 && ES2.Load<int>((string)XML_DB.g_lis_BaseValue_S[87].sValue) != 2 && ES2.Load<int>((string)XML_DB.g_lis_BaseValue_S[214].sValue) != 1){
				g_n_tmp_Acc_Score_Battle_New = 0;
			}
			// Reached only when the check above kept the score. Status moves to 101 and is
			// persisted, so this block does not run again for the same result.
			if (g_n_tmp_Acc_Score_Battle_New > 0){				
				g_n_WordGUIStatus = 101;
				ES2.Save<int>(g_n_WordGUIStatus,(string)XML_DB.g_lis_BaseValue_S[86].sValue);
				g_nGameMode =  ES2.Load<int>((string)XML_DB.g_lis_BaseValue_S[87].sValue);
				// Career credit also needs the flag under key 214, which is reset to 0 here so the
				// same result cannot be credited twice.
				if (g_nGameMode == 3 && ES2.Load<int>((string)XML_DB.g_lis_BaseValue_S[214].sValue) == 1){
					ES2.Save<int>(0,(string)XML_DB.g_lis_BaseValue_S[214].sValue);
					int n_temp_RankBattle_S = (int)g_n_tmp_Acc_Score_Battle_New;
					label2.label.text = n_temp_RankBattle_S.ToString();
					// Accumulated and daily totals grow together. check_Daily_Time_Start runs
					// before the daily label is set, so the label shows the total as it is after
					// that call.
					g_nRec_Acc_Score_Career += n_temp_RankBattle_S;
					g_nRec_Daily_Score_Career += n_temp_RankBattle_S;
					label3.label.text = g_nRec_Acc_Score_Career.ToString();
					check_Daily_Time_Start();
					label52.label.text = g_nRec_Daily_Score_Career.ToString();
					//Rank Input UI
					g_n_Rank_Input_Type = 6;
					Update_Rank_Input_UI();
					g_n_tmp_Acc_Score_Battle_New = 0;
					// The pending score is zeroed in memory and under key 84, and then both totals
					// are stored as ints.
					ES2.Save<int>(g_n_tmp_Acc_Score_Battle_New,(string)XML_DB.g_lis_BaseValue_S[84].sValue);
					int nACII = (int)g_nRec_Acc_Score_Career;
					ES2.Save<int>(nACII,(string)XML_DB.g_lis_BaseValue_S[215].sValue);
					nACII = (int)g_nRec_Daily_Score_Career;
					ES2.Save<int>(nACII,(string)XML_DB.g_lis_BaseValue_S[216].sValue);
				}
				// Arcade results go to the arcade totals and keys 26 and 42, with rank input type
				// 0 where career uses 6.
				if (g_nGameMode == 2){
					g_n_Rank_Input_Type = 0;
					Update_Rank_Input_UI();
					int n_temp_ArcadeMode_S = (int)g_n_tmp_Acc_Score_Battle_New;
					label2.label.text = n_temp_ArcadeMode_S.ToString();
					g_nRec_Acc_Score_Arcade += n_temp_ArcadeMode_S;
					g_nRec_Daily_Score_Arcade += n_temp_ArcadeMode_S;
					label3.label.text = g_nRec_Acc_Score_Arcade.ToString();
					check_Daily_Time_Start();
					label52.label.text = g_nRec_Daily_Score_Arcade.ToString();
					int nACII = (int)g_nRec_Acc_Score_Arcade;
					ES2.Save<int>(nACII,(string)XML_DB.g_lis_BaseValue_S[26].sValue);
					nACII = (int)g_nRec_Daily_Score_Arcade;
					ES2.Save<int>(nACII,(string)XML_DB.g_lis_BaseValue_S[42].sValue);
					g_n_tmp_Acc_Score_Battle_New = 0;
					ES2.Save<int>(g_n_tmp_Acc_Score_Battle_New,(string)XML_DB.g_lis_BaseValue_S[84].sValue);
				}

				//Show Game Over Board
				container1.setEnabled(false);				
				container2.setEnabled(false);
				container3.setEnabled(false);
				container4.setEnabled(false);
				container5.setEnabled(false);
				container6.setEnabled(false);
				container7.setEnabled(false);
				container8.setEnabled(false);
				container9.setEnabled(false);
				container10.setEnabled(false);
				container12.setEnabled(false);
				container15.setEnabled(false);
				// container19 is the only container enabled in this list; textfield1 gets focus
				// and is prefilled with g_Rec_Name for the rank entry.
				container19.setEnabled(true);
				container26.setEnabled(false);
				//
				SmartAd.Instance().HideBannerAd();
				// Records that the banner is hidden; Opening_Show and PostIndiv set this back to
				// false when they show it again.
				g_b_Adv_Hide_Banner = true;
				//
				this.textfield1.focus();
				this.textfield1.value = g_Rec_Name;
			}
		}
		// This also runs in the same frame when the score was zeroed above, since status is still
		// 1 then. After a credited result status is 101, so this block is skipped.
		if (g_n_WordGUIStatus == 1 && g_n_tmp_Acc_Score_Battle_New == 0){
			container11.setEnabled(true); //to test car select page
			container1.setEnabled(false);				
			container2.setEnabled(false);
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
			// The stored game mode picks the screen: 1 shows container6, 2 the track selector with
			// its map and scene actions, 3 container34.
			g_nGameMode =  ES2.Load<int>((string)XML_DB.g_lis_BaseValue_S[87].sValue);
			//Show Standard mode / Arcade Mode / Classic Mode
			container6.setEnabled(false);
			if (g_nGameMode == 1){
				container6.setEnabled(true);
			}
			if (g_nGameMode == 2){
				container11.setEnabled(true);
				container12.setEnabled(true);
				sel_track_show_map();
				Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[80].sValue);
				Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[81].sValue);
			}
			if (g_nGameMode == 3){
				container34.setEnabled(true);
			}

			// A stored track choice overrides g_nTrackSel; if the key is missing, the current
			// value is kept.
			if (ES2.Exists((string)XML_DB.g_lis_BaseValue_S[88].sValue)){
				g_nTrackSel = ES2.Load<int>((string)XML_DB.g_lis_BaseValue_S[88].sValue);
			}
			sel_track_show_map();
			image108.setEnabled(true);
			image109.setEnabled(true);
			// Arrows hide at the ends of lis_SceneData. With 5 scenes, track 4 hides the next
			// arrow (4+1 >= 5) and track 0 hides the previous one (0-1 < 0).
			if ((g_nTrackSel + 1) >= lis_SceneData.Count){
				image109.setEnabled(false);
			}
			if ((g_nTrackSel - 1) < 0){
				image108.setEnabled(false);
			}
			// Status 11 is persisted under key 86, so this setup runs once per returned result.
			g_n_WordGUIStatus = 11; //go to select the road mode
			ES2.Save<int>(g_n_WordGUIStatus,(string)XML_DB.g_lis_BaseValue_S[86].sValue);
			//setup the soundStatus
			setup_message_sound_update();
		}
		//==================
		//IAB process
		Check_FB_Input_After_Battle ();
		// These polls run every frame once all the gates above have passed, in this order, ending
		// with Multi_Update.
		Check_Admob_Click();
		Check_IAB_Done();
		Check_IAP_IOS_Done();
		//==================
		//Daily Reward Mode
		Daily_Reward();
		//==================
		//Check Time Out for FB Connection
		Checking_FB_UserInfo();	
		//=================
		Multi_Update ();
	}

	//=========================
	private void OnSwipe(SwipeInfo sw){
		// Angles in [45,135) only log "up" and [225,315) only log "down". [135,225) is treated as
		// left, and every other angle, including below 45 and 315 or more, as right.
		if (sw.angle >= 45 && sw.angle < 135) {
			Debug.Log ("swipe up");
		} else if (sw.angle >= 135 && sw.angle < 225) {
			// Left and right swipes act only when none of containers 21, 19, 27, 28, 29 and 30 is
			// enabled.
			if (container21.enabled == false) {
				if (container19.enabled == false) {
					if (container27.enabled == false) {
						if (container28.enabled == false) {
							if (container29.enabled == false) {
								if (container30.enabled == false) {
									Debug.Log ("swipe left");
									// Steps to the next car only while container31 and container15
									// are enabled and image143 is visible.
									if (container31.enabled == true) {
										if (container15.enabled == true) {
											if (image143.enabled == true) {
												Car_Sel_Next();
											}
										}
									}
									// Tested independently of the car branch above, so one left
									// swipe can step both when both screens are enabled.
									if (container11.enabled == true) {
										if (image109.enabled == true) {
											Sel_Track_Next();
											// After a track change, the two scene actions on key
											// 79 with keys 80 and 81 refresh the scene, the same
											// as Update does.
											Scene_Action ((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
											Scene_Action ((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
										}
									}
								}
							}
						}
					}
				}
			}
		} else if (sw.angle >= 225 && sw.angle < 315) {
			Debug.Log ("swipe down");

		} else {
			if (container21.enabled == false) {
				if (container19.enabled == false) {
					if (container27.enabled == false) {
						if (container28.enabled == false) {
							if (container29.enabled == false) {
								if (container30.enabled == false) {
									// Unlike the left swipe, the track step here is an else
									// branch, so it runs only when the car picker condition is
									// false.
									if (container31.enabled == true && container15.enabled == true) {
										if (container15.enabled == true) {
											if (image142.enabled == true) {
												Car_Sel_Prev ();
											}
										}
									} else {
										if (container11.enabled == true) {
											if (image108.enabled == true) {
												Sel_Track_Prev ();
												Scene_Action ((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
												Scene_Action ((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
											}
										}
									}
									Debug.Log ("swipe right");
								}
							}
						}
					}
				}
			}
		}
	}
	private void OnEnable(){
		// Subscribing here and removing the handler in OnDisable keeps a single handler while the
		// component is active, so swipes are not handled twice or while disabled.
		Gesture.onSwipeE += this.OnSwipe;
	}
	private void OnDisable(){
		Gesture.onSwipeE -= this.OnSwipe;
	}
	private void OnOn ( Vector2 pos){
	}
	//=========================
	private void Opening_Show(){
		if (container1.enabled == false){
			return;
		}
		if (g_b_DynamCreate == false){
			return;
		}
		// Example: a rate of 1.0 at 60 frames per second drops about 0.0167 a frame, so container1
		// fades out in about 60 frames.
		g_f_Open_FadeOutRate = g_f_Open_FadeOutRate - UnityEngine.Time.deltaTime;
		container1.opacity = g_f_Open_FadeOutRate;
		// Once the value is below zero, container2 becomes interactive and the banner is shown.
		// With container1 disabled, the early return above stops further decrements.
		if (g_f_Open_FadeOutRate < 0){
			container1.setEnabled(false);				
			container2.passive = false;
			SmartAd.Instance().ShowBannerAd();
			g_b_Adv_Hide_Banner = false;
		}
	}
	//=========================
	//=========================
	public void button1_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		container6.setEnabled(true);
		container34.setEnabled(false);
	}
	//=========================
	public void button2_ClickUp(iGUIButton caller) {
		g_nTrackSel = 0;
		XML_DB.SndEffect_Play(0);
		g_str_last_page = "track";
		container34.setEnabled(false);
		container7.setEnabled(true);
		button29.setEnabled(true);
	}
	//=========================
	IEnumerator PostText(string strText) {
		string skey = (string)XML_DB.g_lis_BaseValue_S[212].sValue;
		// The hash covers only the key, not the text, so every PostText call sends the same hash.
		string hash = Md5Sum(skey).ToLower();
		WWWForm form = new WWWForm();
		form.AddField((string)XML_DB.g_lis_BaseValue_S[158].sValue, strText);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[146].sValue, hash);
		string strWeb = (string)XML_DB.g_lis_BaseValue_S[190].sValue;
		WWW www = new WWW(strWeb , form);
		yield return www;
	}
	//=========================
	IEnumerator PostAddCoins(string name,int _coins) {
		string skey = (string)XML_DB.g_lis_BaseValue_S[212].sValue;
		// _coins is an int joined to a string, so this is text concatenation: 50 coins gives "50"
		// followed by the key.
		string hash = Md5Sum(_coins + skey).ToLower();
		WWWForm form = new WWWForm();
		form.AddField((string)XML_DB.g_lis_BaseValue_S[93].sValue, (int)g_nRec_UID);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[94].sValue, (string)g_strUDID);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[95].sValue, g_Rec_Name);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[96].sValue, _coins);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[146].sValue, hash);
		string strWeb = (string)XML_DB.g_lis_BaseValue_S[186].sValue;
		WWW www = new WWW(strWeb , form);
		yield return www;

		print (www.text);
		if (www.text == "done"){
		}
	}
	//=========================
	IEnumerator PostPurchased(string _orderID,string _productID, string _strPTime){
		string skey = (string)XML_DB.g_lis_BaseValue_S [212].sValue;
		// Only the order ID and the key are hashed; the product, time and platform fields are sent
		// outside the hash.
		string hash = Md5Sum(_orderID + skey).ToLower();
		WWWForm form = new WWWForm ();
		form.AddField ((string)XML_DB.g_lis_BaseValue_S [93].sValue, (int)g_nRec_UID);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[94].sValue, (string)g_strUDID);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[98].sValue, _orderID);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[99].sValue, _productID);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[100].sValue, _strPTime);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[101].sValue, g_str_PlatformVer);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[146].sValue, hash);
		string strWeb = (string)XML_DB.g_lis_BaseValue_S[187].sValue;
		WWW www = new WWW (strWeb, form);
		yield return www;
		print (www.text);
		if (www.text == "done") {
		}
	}
	//=========================
	IEnumerator PostScoreT3(int _type ,int _UID,string _name,int TScore,int DScore,int ncarID){
		image203.setEnabled(false);
		string skey = (string)XML_DB.g_lis_BaseValue_S[212].sValue;
		// The hash order is UID, name, DScore, TScore, car ID, key, which differs from the field
		// order (TScore before DScore). The hash must follow this order if either side changes.
		string hash = Md5Sum(_UID + _name + DScore + TScore + ncarID + skey).ToLower();
		WWWForm form = new WWWForm ();
		form.AddField ((string)XML_DB.g_lis_BaseValue_S [93].sValue, _UID);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[94].sValue, (string)g_strUDID);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[95].sValue, _name);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[155].sValue, TScore);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[156].sValue, DScore);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[157].sValue, ncarID);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[136].sValue, g_str_PlatformVer);
		int n_money = (int)g_obs_nMoney;
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[151].sValue, n_money);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[113].sValue, _type);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[146].sValue, hash);
		string strWeb = (string)XML_DB.g_lis_BaseValue_S[184].sValue;
		WWW www = new WWW (strWeb, form);
		yield return www;
		print (strWeb);
		print (www.text);
		// A reply containing "done0" keeps the UID, "done1_<uid>" assigns a new one, and anything
		// else shows retry through image203 and button41.
		if (www.text.Contains("done0")){
			//show to connect the server
			image188.setEnabled(false);
			yield return new WaitForSeconds(1);
			// After a one-second pause, status returns to 1 and is persisted, so Update's result
			// block runs again and, with no pending score, opens mode selection.
			g_n_WordGUIStatus = 1;
			ES2.Save<int>(g_n_WordGUIStatus,(string)XML_DB.g_lis_BaseValue_S[86].sValue);

		} else {
			if (www.text.Contains("done1")){
				// Splitting "done1_42\n" on '_' and newline gives ["done1","42",""], so arr[1] is
				// "42"; int.Parse throws if that token is not a number.
				string[] arr = www.text.Split(new char[] {'_', '\n'});
				g_nRec_UID = int.Parse(arr[1]);
				print("New UID ___ " + g_nRec_UID);
				int nT = (int)g_nRec_UID;
				ES2.Save<int>(nT,(string)XML_DB.g_lis_BaseValue_S[34].sValue);
				image188.setEnabled(false);
				yield return new WaitForSeconds(1);
				g_n_WordGUIStatus = 1;
				ES2.Save<int>(g_n_WordGUIStatus,(string)XML_DB.g_lis_BaseValue_S[86].sValue);
			} else {
				image203.setEnabled(true);
				button41.setEnabled(true);
			}
		}
	}
	//=========================
	IEnumerator Post_DeviceFileUDID(string _file,string _device,string _appVersion) {
		string skey = (string)XML_DB.g_lis_BaseValue_S [212].sValue;
		string hash = Md5Sum(_file + _device + skey).ToLower();
		WWWForm form = new WWWForm ();
		form.AddField ((string)XML_DB.g_lis_BaseValue_S [93].sValue, (int)g_nRec_UID);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[152].sValue, _file);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[153].sValue, _device);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[154].sValue, _appVersion);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[146].sValue, hash);
		string strWeb = (string)XML_DB.g_lis_BaseValue_S[192].sValue;
		WWW www = new WWW (strWeb, form);
		yield return www;
		print (www.text);
		if (www.text == "done") {
		}
	}
	//=========================
	void Set_All_Container_Passive(bool _bPassive){
		// Only items whose runtime type is exactly iGUIContainer are changed, since subclasses
		// fail the == typeof test. Callers then clear passive on the one container they open.
		var GUI_blocks = root1.allItems;
		int nn;
		//for types
		List<iGUI.iGUIContainer> TypeCollectList = new List<iGUI.iGUIContainer>();
		foreach(var item in GUI_blocks) {
			if (item.GetType() == typeof(iGUIContainer)) {
				item.passive = _bPassive;
			}
		}
	}
	//=========================
	IEnumerator PostIndiv(int _nUID, string _Name,string _Type, int _Total_Value, int _Daily_Value){
		image203.setEnabled(false);
		string skey = (string)XML_DB.g_lis_BaseValue_S[212].sValue;
		string name = this.name;
		// The expression starts with an int plus a string, so everything concatenates: UID 7, name
		// "A", type "T", 10 and 2 give "7AT102" followed by the key.
		string hash = Md5Sum(_nUID + _Name + _Type + _Total_Value + _Daily_Value + skey).ToLower();
		WWWForm form = new WWWForm ();
		form.AddField ((string)XML_DB.g_lis_BaseValue_S [93].sValue, _nUID);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[94].sValue, (string)g_strUDID);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[95].sValue, _Name);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[132].sValue, _Type);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[144].sValue, _Total_Value);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[145].sValue, _Daily_Value);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[136].sValue, g_str_PlatformVer);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[146].sValue, hash);
		string strWeb = (string)XML_DB.g_lis_BaseValue_S[188].sValue;
		WWW www = new WWW (strWeb, form);
		yield return www;
		// On "done0", the second token replaces g_nRec_UID and is saved under key 34, the same key
		// PostScoreT3 uses. The board then closes and containers become interactive again.
		if (www.text.Contains("done0")){
			string[] arr = www.text.Split(new char[] {'_', '\n'});
			g_nRec_UID = int.Parse(arr[1]);
			
		
			int nT = (int)g_nRec_UID;
			ES2.Save<int>(nT,(string)XML_DB.g_lis_BaseValue_S[34].sValue);
			image188.setEnabled(false);
			Set_All_Container_Passive(false);
			container19.setEnabled(false);
			SmartAd.Instance().ShowBannerAd();
			g_b_Adv_Hide_Banner = false;

		} else {
			// On failure container19 stays open. image203 was hidden at the start of the call, so
			// it marks only the latest failure.
			image203.setEnabled(true);
			button41.setEnabled(true);
		}
	}	
	//=========================
	private void Update_Daily_Remain_Hours(){
		// Runs only while one of the two countdown labels is shown.
		if (label50.enabled == true || label51.enabled == true) {
			long now_seconds =  System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
			// g_nSysTimeDelta, set by Post_GameInit, shifts local seconds onto the server clock.
			long g_n_now_time = now_seconds + g_nSysTimeDelta;
			// Gives the seconds until the next multiple of 86400: at 86400*k + 50000, 36400
			// remain.
			long g_n_Next_SYS_Time = 86400 - (g_n_now_time % 86400);
			// Hours are shifted back by 8 and wrapped into 0..23. 36400 seconds is 10 hours,
			// giving 2; the remainder 400 gives 6 minutes and 40 seconds.
			int nHour = ((int)g_n_Next_SYS_Time / 3600 - 8 + 24) % 24;
			int nSec = (int)g_n_Next_SYS_Time % 3600;
			int nMin = (int)nSec / 60;
			nSec = (int)nSec % 60;
			g_str_Daily_Remain_Time = g_str_dailyTime_0 + nHour + " \" " + nMin + " \' " + nSec + g_str_dailyTime_1;
			label50.label.text = g_str_Daily_Remain_Time;
			label51.label.text = g_str_Daily_Remain_Time;
		}
	}
	//=========================
	private void Update_version_status(){
		// g_str_Version_Status comes from Post_GameInit's reply. The container24 check keeps this
		// from rerunning while the upgrade panel is open.
		if (g_str_Version_Status == "upgrade"){
			if (container24.enabled == false){
				label115.label.text = 	XML_Get_ITEM_Text( "LB_T_115", 1);
				label116.label.text = 	XML_Get_ITEM_Text( "LB_T_116", 1);
				button60.label.text = 	XML_Get_ITEM_Text( "button60", 1); 
				Set_All_Container_Passive(true);
				container24.passive = false;
				container24.setEnabled(true);
				container26.setEnabled(false);
			}
		}
	}
	//=========================
	IEnumerator Post_GameInit() {
		g_nRec_LastUpdateSystemTime = Get_Server_Time ();
		WWWForm form = new WWWForm ();
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[94].sValue, (string)g_strUDID);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S [93].sValue, (int)g_nRec_UID);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[136].sValue, g_str_PlatformVer);
		int nT = (int)g_obs_nMoney;
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[137].sValue, (int)nT);
		int nT2 = (int)g_obs_Now_nAdvClick;
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[138].sValue, (int)nT2);
		int nT3 = (int)g_obs_Now_nFBShare;
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[139].sValue, (int)nT3);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[140].sValue, g_s_InstallVersion);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[141].sValue, g_n_BattleCount);
		// The same sum is both sent and hashed, so both uses must change together.
		int nSum = g_n_Acc_AdvFBsCoins + (int)g_nRec_Acc_MoneyAdd;
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[142].sValue, (int)nSum);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[143].sValue, (int)g_nRec_Acc_Score_Arcade);
		int nT5 = g_n_Total2Money;
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[185].sValue, (int)nT5);
		string skey = (string)XML_DB.g_lis_BaseValue_S[212].sValue;
		// The expression starts with the UDID string, so every value is joined as text in this
		// order before the key. If a field is added or reordered, this hash must follow.
		string hash = Md5Sum((string)g_strUDID + g_nRec_UID +g_str_PlatformType + g_str_PlatformVer + nT + nT2 + nT3 + g_s_InstallVersion + g_n_BattleCount + nSum + g_nRec_Acc_Score_Arcade + nT5 + skey).ToLower();
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[146].sValue, hash);
		string strWeb = (string)XML_DB.g_lis_BaseValue_S[189].sValue;
		WWW www = new WWW (strWeb, form);
		yield return www;
		print(www.text);
		int nReduceCoins = 0;
		// "PassInit0_" and "PassInit1_" replies are handled the same way; any other reply changes
		// no state here.
		if (www.text.Contains("PassInit0_") || www.text.Contains("PassInit1_")) {
			//record time difference
			string[] arr = www.text.Split ( new char[] { '_', '\n' } );
			System.Int64 seconds =  System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
			// The delta is server seconds minus local seconds: server 1000 and local 400 give 600,
			// which Update_Daily_Remain_Hours adds back.
			g_nSysTimeDelta = long.Parse(arr[1]) - seconds;
			int nSecInOneDay = int.Parse(arr[1]) % 86400;
			int nHourNow = nSecInOneDay / 3600;
			int nSecNow = nSecInOneDay % 3600;

			string strVerServer = arr[2];
			// When NewVersionCome returns true, label57 shows the server version between two text
			// parts.
			if (NewVersionCome(g_str_PlatformVer,strVerServer) == true){
				label57.setEnabled(true);
				string sT0 = 	XML_Get_ITEM_Text( "LB_T_57", 0);
				string sT1 = 	XML_Get_ITEM_Text( "LB_T_57", 1);
				label57.label.text = sT0 + arr[2] + sT1;
			}

			//record the facebook user to game's FB page
			g_str_facebook_0 = arr[4];
			g_str_facebook_1 = arr[5];
			g_str_facebook_2 = arr[6];
			g_str_facebook_3 = arr[7];

			//check the reduce coins
			nReduceCoins = int.Parse(arr[8]);
			// The server's deduction is taken from g_obs_nMoney before DataSave persists it: 500
			// minus 20 gives 480.
			g_obs_nMoney = (int)g_obs_nMoney - nReduceCoins;			
			long now_seconds =  System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
			// Stamped with local time, not the server-adjusted time, because Update compares it
			// against local seconds.
			g_nLastTime_GetServerInit = now_seconds;

			//Force Update
			g_str_Version_Status = arr[10];

			DataSave();
			Update_Label_moeny_now();
			g_bReqGameInit = false;
		}
	}
}
