/*
 * Menu-side logic for a Unity racing screen built on iGUI: track and car browsing, closing the
 * rank/input dialog (container19), daily counter resets, ad and share reward handling, UDID checks
 * and handing off to the multiplayer GUI. State lives in shared g_ fields and is written to ES2
 * under key strings read from XML_DB.g_lis_BaseValue_S by index, so every save and load of the
 * same value must use the same index. The Check_, Checking_ and Multi_Update methods poll flags
 * set by the ad, social and work_ggs classes. Each flag moves from 1 to 2 (or one stage to the
 * next) when handled, so each event is processed only once.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour {

	public void image108_Click (iGUI.iGUIImage caller){
		
		Sel_Track_Prev();
		// Scene_Action runs twice, with S[80] and then S[81] as the second argument, after the
		// selection changes; image109_Click and image188_Click use the same pair.
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[80].sValue);
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[81].sValue);

	}//^_^

	/// <summary>
	/// Moves the track index forward by one, clamped to the last entry of lis_SceneData. Example:
	/// Count 5, index 3 becomes 4, and since 4+1 &gt;= 5 the next button image109 is disabled; the
	/// previous button image108 is always re-enabled.
	/// </summary>
	void Sel_Track_Next(){
		XML_DB.SndEffect_Play(0); // UI 選項聲

		g_nTrackSel++;
		if(g_nTrackSel >= lis_SceneData.Count){
			g_nTrackSel = lis_SceneData.Count -1;
		}
		sel_track_show_map();

		print(g_nTrackSel);
		// Slides image99 in from one screen width to the right (fDir 1.0) back to the centre.
		ImageMove(image99, 1.0f);

		image108.setEnabled(true);
		if(g_nTrackSel+1 >= lis_SceneData.Count){
			image109.setEnabled(false);
		}
	}

	
	public void image109_Click (iGUI.iGUIImage caller){
		
		Sel_Track_Next();
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[80].sValue);
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[81].sValue);
	}//^_^

	/// <summary>
	/// Hides the current car, moves the index down with a floor of 0, shows the new car and
	/// refreshes its details and hint text. Reaching 0 disables the previous button image142, and
	/// the next button image143 is re-enabled.
	/// </summary>
	void Car_Sel_Prev(){
		XML_DB.SndEffect_Play(0); // UI 選項聲
		
		
		// Car objects are found by tag: the prefix in S[78] plus the index, e.g. prefix + "2" for
		// car 2. The old car must be hidden before g_nCarSel changes, or the wrong tag would be
		// built.
		string strTag =  (string)XML_DB.g_lis_BaseValue_S[78].sValue + g_nCarSel;
		Show_Car(strTag,false);
		
		
		g_nCarSel --;
		if(g_nCarSel <= 0){
			g_nCarSel = 0;
			
			image142.setEnabled(false);
		}
		
		string strTag_1 =  (string)XML_DB.g_lis_BaseValue_S[78].sValue + g_nCarSel;
		Show_Car(strTag_1,true);
		image143.setEnabled(true);
		
		sel_car();
		Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[80].sValue);
		Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[81].sValue);
		
		CarDetail_Display_FULL();
		
		//  顯示車子的提示文字
		int nCarNow = g_nCarSel;
		// label34 starts hidden and is shown only if one of the two lock checks below matches, so
		// an unlocked car shows no hint.
		label34.setEnabled(false);
		if(lis_SceneData[nCarNow].nLock == 1){
			// Only indices 1 to 3 have their own hint text; any other locked index keeps whatever
			// text label34 already had.
			switch(nCarNow){
			case 1:

				label34.label.text = XML_Get_ITEM_Text("label34",1);
				break;
			case 2:
				
				label34.label.text = XML_Get_ITEM_Text("label34",2);
				break;
			case 3:

				label34.label.text = XML_Get_ITEM_Text("label34",3);
				break;
			}
			
			button66.passive= true;
			button67.passive= true;
			label34.setEnabled(true);
		}
		
		// When the car before this one is locked, variant 0 of the hint replaces the text set
		// above, because this check runs second.
		if(nCarNow-1>=0 && lis_CarData[nCarNow- 1].nLock == 1){
			
			label34.label.text = XML_Get_ITEM_Text("label34",0);
			
			
			button66.passive= true;
			button67.passive= true;
			label34.setEnabled(true);
		}
	}//^_^
	
	public void image142_Click (iGUI.iGUIImage caller){
		
		Car_Sel_Prev();
		
	}//^_^

	/// <summary>
	/// Turns every Renderer under the tagged object on or off. The object stays active, so only its
	/// visibility changes. The tag must exist in the scene, since the result of FindWithTag is used
	/// without a check.
	/// </summary>
	void Show_Car(string strTag, bool _bEnable ){
		
		
		GameObject CarTarget = GameObject.FindWithTag (strTag);
		Component[] components = CarTarget.GetComponentsInChildren ( typeof ( Renderer ) );
		
		foreach ( Renderer co in components ) {
			
			co.enabled=_bEnable;
		}
		
		
	}
	
	/// <summary>
	/// Mirror of Car_Sel_Prev. The index stops at lis_CarData.Count-1, and image143 is disabled as
	/// soon as the index reaches it, not only when it would go past. Example: Count 4, index 2
	/// becomes 3, which equals Count-1, so next is disabled.
	/// </summary>
	void Car_Sel_Next(){
		XML_DB.SndEffect_Play(0); // UI 選項聲
		
		string strTag =  (string)XML_DB.g_lis_BaseValue_S[78].sValue + g_nCarSel;
		Show_Car(strTag,false);
		
		g_nCarSel ++;
		if(g_nCarSel >= lis_CarData.Count-1){
			g_nCarSel = (lis_CarData.Count-1);
			image143.setEnabled(false);
		}
		
		string strTag_1 =  (string)XML_DB.g_lis_BaseValue_S[78].sValue + g_nCarSel;
		Show_Car(strTag_1,true);
		
		image142.setEnabled(true);
		
		sel_car();
		Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[80].sValue);
		Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[81].sValue);
		
		CarDetail_Display_FULL();
		
		//  顯示車子的提示文字
		int nCarNow = g_nCarSel;
		label34.setEnabled(false);
		if(lis_SceneData[nCarNow].nLock == 1){
			switch(nCarNow){
			case 1:
				
				label34.label.text = XML_Get_ITEM_Text("label34",1);
				break;
			case 2:
				
				label34.label.text = XML_Get_ITEM_Text("label34",2);
				break;
			case 3:
				
				label34.label.text = XML_Get_ITEM_Text("label34",3);
				break;
			}
			
			button66.passive= true;
			button67.passive= true;
			label34.setEnabled(true);
		}
		
		if(nCarNow-1>=0 && lis_CarData[nCarNow- 1].nLock == 1){
			
			label34.label.text = XML_Get_ITEM_Text("label34",0);
			
			
			button66.passive= true;
			button67.passive= true;
			label34.setEnabled(true);
		}
	}//^_^
	
	public void image143_Click (iGUI.iGUIImage caller){
		
		Car_Sel_Next();
		
	}//^_^

	public void image177_Click (iGUI.iGUIImage caller){
		
		Application.OpenURL((string)XML_DB.g_lis_BaseValue_S[82].sValue );
		
		
	}//^_^
	
	public void image178_Click (iGUI.iGUIImage caller){
		
		// Clears g_b_Adv_Click_Down before leaving the app to open the page.
		g_b_Adv_Click_Down = false;

		Application.OpenURL("https://fanpage.example/FuriousWheelHD" );
		
		
	}//^_^

	/// <summary>
	/// Closes the input dialog. Which screen comes back depends on g_n_Rank_Input_Type. Types 1, 2
	/// and 3 make their own container interactive again and hide container19. Types 0 and 6 only
	/// set g_n_WordGUIStatus to 1 and save it under S[86]. Any other type unlocks all containers
	/// and hides container19.
	/// </summary>
	public void image188_Click (iGUI.iGUIImage caller){
		
		XML_DB.SndEffect_Play(0); // UI 選項聲
		
		if(g_n_Rank_Input_Type == 0){ // 刮刮樂改當成輸入文字
			g_n_WordGUIStatus = 1;
			ES2.Save<int> (g_n_WordGUIStatus,(string)XML_DB.g_lis_BaseValue_S[86].sValue);

		}
		else if(g_n_Rank_Input_Type == 1){ // 取得王冠改當成輸入文字
			container11.passive = false;
			container19.setEnabled(false);
		}

		else if(g_n_Rank_Input_Type == 2){ // 結束比賽改當成輸入文字
			container15.passive = false;
			container19.setEnabled(false);
		}

		else if(g_n_Rank_Input_Type == 3){ // 刪存檔
			container21.passive = false;
			container19.setEnabled(false);
		}
		else if(g_n_Rank_Input_Type == 6){ // 離開7遊戲
			g_n_WordGUIStatus = 1;
			ES2.Save<int> (g_n_WordGUIStatus,(string)XML_DB.g_lis_BaseValue_S[86].sValue);
			
		}
		else{
			Set_All_Container_Passive(false);
			container19.setEnabled(false);
		}

		Update_Label_moeny_now();
		
		// After the branch, every path refreshes the money label, replays the car and scene
		// actions, unlocks all containers, saves all data and brings the banner back.
		Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[80].sValue);
		Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[81].sValue);
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[80].sValue);
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[81].sValue);

		Set_All_Container_Passive(false);
		DataSave();

		
		SmartAd.Instance().ShowBannerAd();
		g_b_Adv_Hide_Banner = false;
		
		
	}//^_^

	/// <summary>
	/// Puts the image at the screen centre, offset sideways by fDir screen widths, then animates it
	/// back to the centre over 0.35 seconds. Example: an 800-wide screen and a 200-wide image give
	/// a centre x of 300, so with fDir 1.0 it starts at x 1100.
	/// </summary>
	void ImageMove(iGUI.iGUIImage ImgA, float fDir){
		
		Rect rectOri= ImgA.getAbsoluteRect();
		Vector2 vecScreen;
		vecScreen.x = Screen.width/2;
		vecScreen.y = Screen.height/2;
		
		Vector2 vecOri;
		vecOri.x = rectOri.x - Screen.width;
		vecOri.y = rectOri.y;
		
		vecOri.x = (Screen.width- rectOri.width) /2;
		vecOri.y = (Screen.height- rectOri.height) /2;
		
		Vector2 vecNew;
		vecNew.x = vecOri.x + Screen.width * fDir;
		vecNew.y = vecOri.y;
		// The image is disabled while it is repositioned and then re-enabled, so it reappears at
		// the start point before moveTo runs.
		ImgA.setEnabled(false);
		ImgA.setPosition(vecNew);
		ImgA.setEnabled(true);
		
		Rect rect_Target = new Rect();
		rect_Target.x = vecNew.x;
		rect_Target.y = vecNew.y;
		rect_Target.width = rectOri.width;
		rect_Target.height = rectOri.height;
		
		
		Rect rect_Dest= new Rect();
		rect_Dest.x = vecOri.x;
		rect_Dest.y = vecOri.y;
		rect_Dest.width = rectOri.width;
		rect_Dest.height = rectOri.height;
		
		ImgA.moveTo(rect_Target,   rect_Dest,   0.0f,   0.35f);
		
	}
	
	 /* 
	    * 功    能 :　取得手機的時間[增加效能用] 
	    * 傳回參數 : 系統目前時間 (long)  
	    */ 

	 int Get_Server_Time() {
		// Ticks are 100 ns units, so dividing by 10,000,000 gives seconds. g_nSysTimeDelta is
		// added to that, and a fixed offset of 28800 seconds (8 hours) is applied. The cast to int
		// happens before that final addition.
		long tt = System.DateTime.Now.Ticks /10000000;
		long nowTime = tt + g_nSysTimeDelta;
		return (int)nowTime + (8*60*60);
	} 

	/// <summary>
	/// Resets the daily counters when the current day boundary differs from the stored one.
	/// Example: time 100000 gives 100000 % 86400 = 13600, so the day starts at 86400. Any time
	/// until 172799 gives that same start and leaves the counters alone.
	/// </summary>
	void check_Daily_Time_Start(){
		
		int nTimeNow = Get_Server_Time();
		int nTimeStart = nTimeNow - nTimeNow % 86400;
		
		if((int)g_nRec_Daily_TimeStart != nTimeStart){ // 如果 開始時間不再今日的首次分數中時則 設定為本日的起始值(午夜零時)
			
			print("daily time reset");
			g_nRec_Daily_Score_Arcade =  0;
			g_nRec_Daily_Score_Career =  0;
			g_nRec_Daily_AddCoin =  0;
			g_nRec_Daily_AdvClick =  0;
			g_nRec_Daily_FBShare =  0;
			g_nRec_Daily_Cars =  0;
			g_nRec_Daily_Scene =  0;
			
			// The new day start is stored together with the zeroed counters, so the reset happens
			// once per day and not on every call.
			g_nRec_Daily_TimeStart =  nTimeStart;
			g_nRec_Daily_Score_Multi =  0;
			
			
			int n = (int) g_nRec_Daily_AddCoin;
			ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[37].sValue);
			
			n = (int) g_nRec_Daily_AdvClick;
			ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[38].sValue);
			
			n = (int) g_nRec_Daily_FBShare;
			ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[39].sValue);
			
			n = (int) g_nRec_Daily_Cars;
			ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[40].sValue);
			
			n = (int) g_nRec_Daily_Scene;
			ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[41].sValue);
			
			n = (int) g_nRec_Daily_Score_Arcade;
			ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[42].sValue);
			
			n = (int) g_nRec_Daily_TimeStart;
			ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[43].sValue);
			
			n = (int) g_nRec_Daily_Score_Multi;
			ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[248].sValue);
			

			// A new day also logs out of the social session, and the saved logon flag under S[235]
			// is set to 0.
			FacebookSNS.Instance().Logout();
			g_n_FB_Logon = 0;
			ES2.Save<int> (g_n_FB_Logon,(string)XML_DB.g_lis_BaseValue_S[235].sValue);
			
		}
		
	}

	
	/// <summary>
	/// Polled handler for ad and share events. It checks the interstitial cooldown, turns ad clicks
	/// that arrived from the ad listener into rewards, and opens the input dialog for rewards and
	/// shares. It does nothing while g_n_ForceClose is 2.
	/// </summary>
	void  Check_Admob_Click(){
		
		
		if(g_n_ForceClose == 2){ // 強制更新 跳出
			return;
		}
		
		

		
		
		// 檢查插頁廣告的等待時間
		if(g_n_InterAdv_Stage == 2){ // 有等待時間
			
			long  tt = System.DateTime.Now.Ticks /10000000;
			// The cooldown is 1800 seconds from g_l_interstitalAdv. Example: 100 s elapsed leaves
			// 1700, shown as "28'20" on button83 while container29 is visible. Once the result
			// goes negative, the stage moves to 3 and an interstitial is requested unless ads are
			// disabled.
			long ttDiff = 1800 - (tt - g_l_interstitalAdv) ;
			
			string m, s;
			
			m = (ttDiff/60).ToString();
			s = (ttDiff%60).ToString();;
			
			string strTime = m+"\'"+ s ;
			if(container29.enabled == true){
				button83.label.text = strTime +" "+
					XML_Get_ITEM_Text("button83",1);
			}
				

			if(ttDiff < 0 ){
				g_n_InterAdv_Stage = 3;
				
				if(g_b_Disable_Admob == false) {// 顯示插頁廣告
					SmartAd.Instance().LoadInterstitialAd(true);

				}
			}
			
			
		}// 檢查插頁廣告的等待時間

		if(g_b_InterAdvShowing == true){
			// If an interstitial was showing but the listener reports nothing received, label126
			// is shown and the showing flag is cleared.
			if(SmartAdListener.g_b_receiveinterstitialAd == false){ // 檢查失敗
				label126.setEnabled( true);

				g_b_InterAdvShowing = false;
			}
		}

		
		// Stage 3 is waiting for a load. Once the listener reports one, the stage becomes 1 and
		// button83 becomes clickable with its ready text.
		if(g_n_InterAdv_Stage == 3){
			if(SmartAdListener.g_b_receiveinterstitialAd == true){
				g_n_InterAdv_Stage = 1;
				button83.label.text =  XML_Get_ITEM_Text("button83",0);
				button83.passive = false;
			}
		}

		
		
		// 插頁式檢查 avd 廣告回傳
		if(SmartAdListener.g_nAdmob_InterAdvClick == 1
		   && g_str_Version_Status != "upgrade"
		   && container19.enabled == false){ // 已點擊 但是因該序號尚未更改
			// Setting the flag to 2 marks this click as handled, so the reward is granted once. It
			// is handled only when the version status isn't "upgrade" and the input dialog is
			// closed.
			SmartAdListener.g_nAdmob_InterAdvClick = 2; // 已處理 將序號重置
			int nAdvDurationTime = 10;
			if (g_nSel_PlatformID == (int)PlatformID.IOS) {
				nAdvDurationTime = 0;
			}
			
			// The reward needs the gap between the app's pause and resume times to be at least 10,
			// or 0 on the iOS platform id. A shorter gap shows message variant 4 instead.
			if(SmartAdListener.g_l_time_app_resume - SmartAdListener.g_l_time_app_pause
			   >= nAdvDurationTime){ // 確認用戶操作時間
				
				
				
				// The counters change only between SecureCheck_value(0), whose result gates the
				// update, and SecureCheck_value(2) after it. Click counts rise by base value I[10]
				// and the coin totals by I[11].
				if(SecureCheck_value(0)){
					
					g_obs_Now_nAdvClick += (int)XML_DB.g_lis_BaseValue_I[10].nValue;
					g_nRec_Acc_AdvClick +=  (int)XML_DB.g_lis_BaseValue_I[10].nValue;
					g_nRec_Daily_AdvClick +=  (int)XML_DB.g_lis_BaseValue_I[10].nValue;
					
					g_obs_nMoney +=  (int)XML_DB.g_lis_BaseValue_I[11].nValue;
					
					g_n_Acc_AdvFBsCoins += (int)XML_DB.g_lis_BaseValue_I[11].nValue;	
					g_n_Total2Money += (int)XML_DB.g_lis_BaseValue_I[11].nValue;
					
					SecureCheck_value(2);
					
				}
				
				// 文字顯示領取到的金錢
				label128.setEnabled( true);
				label126.label.text = XML_Get_ITEM_Text("label126",2);
				button71.setEnabled( false);
				
				// Restarting g_l_interstitalAdv here starts a new 1800-second cooldown. It is
				// saved under S[58] along with the counters below.
				g_l_interstitalAdv = System.DateTime.Now.Ticks /10000000;
				
				
				g_n_Gift_UploadReq = 1;
				g_nRec_GIFT_Total++;
				g_nRec_GIFT_Daily++;
				
				if(container33.enabled == true)
					Car_Color_Action(0);


				int n;
				n = (int) g_obs_nMoney;
				ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[0].sValue);
				
				n = (int) g_obs_Now_nAdvClick;
				ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[30].sValue);
				
				n = (int) g_nRec_Acc_AdvClick;
				ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[28].sValue);
				
				n = (int) g_nRec_Daily_AdvClick;
				ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[38].sValue);
				
				ES2.Save<int> (g_n_Acc_AdvFBsCoins,(string)XML_DB.g_lis_BaseValue_S[63].sValue); // save current self coins

				n = g_n_Total2Money;
				ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[217].sValue);

				n = g_nRec_GIFT_Total;
				ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[244].sValue);
				
				n = g_nRec_GIFT_Daily;
				ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[245].sValue);
				
				ES2.Save<long> (g_l_interstitalAdv,(string)XML_DB.g_lis_BaseValue_S[58].sValue);
				Update_Label_moeny_now();
				
			}
			else{
				label126.setEnabled( true);
				label126.label.text = XML_Get_ITEM_Text("label126",4);
				button71.setEnabled( false);
			}
			
		}

		// 關於遊戲中的 banner 廣告

		if(SmartAdListener.g_nAdmob_Click == 1
		   && g_str_Version_Status != "upgrade"
		   && container19.enabled == false){ // 已點擊 但是因該序號尚未更改
			// Banner clicks use a threshold of 5 (0 on iOS) and add one to each click counter. On
			// success, input type 4 is opened; otherwise message dialog container24 is shown.
			// Either way the banner is hidden.
			SmartAdListener.g_nAdmob_Click = 2; // 已處理 將序號重置
			
			int nAdvDurationTime = 5;
			if (g_nSel_PlatformID == (int)PlatformID.IOS) {
				nAdvDurationTime = 0;
			}
			
			if(SmartAdListener.g_l_time_app_resume - SmartAdListener.g_l_time_app_pause
			   >= nAdvDurationTime){ // 確認用戶操作時間
				
				
				
				if(SecureCheck_value(0)){
					
					g_obs_Now_nAdvClick ++;
					g_nRec_Acc_AdvClick ++;
					g_nRec_Daily_AdvClick ++;
					
					SecureCheck_value(2);
					
				}
				
				// Add AdvClick Value 
				g_n_Rank_Input_Type = 4;
				Update_Rank_Input_UI();
				Set_All_Container_Passive(true);
				container19.passive = false;
				container19.setEnabled(true);
				container26.setEnabled(false);

				if(container33.enabled == true)
					Car_Color_Action(0);


				int n;
				n = (int) g_obs_Now_nAdvClick;
				ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[30].sValue);
				
				n = (int) g_nRec_Acc_AdvClick;
				ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[28].sValue);
				
				n = (int) g_nRec_Daily_AdvClick;
				ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[38].sValue);

			}
			else{
				// Add message

				label115.label.text =  XML_Get_ITEM_Text("LB_T_115",0);
				label116.label.text =  XML_Get_ITEM_Text("LB_T_116",0);
				button60.label.text =  XML_Get_ITEM_Text("button60",0);

				Set_All_Container_Passive(true);
				container24.passive = false;
				container24.setEnabled(true);
				container26.setEnabled(false);
			}

			SmartAd.Instance().HideBannerAd();
			g_b_Adv_Hide_Banner = true;
		}

		



		// A confirmed share adds one to each share counter and to g_nFBNew, then opens input type
		// 5. g_nFBNew is not saved here.
		if (FacebookSNSListener.g_n_storypost == 1){ // FB share 確認
			FacebookSNSListener.g_n_storypost = 2;
			
			g_nRec_Acc_FBShare ++;
			g_nRec_Daily_FBShare ++;
			
			g_obs_Now_nFBShare ++;
			
			g_nFBNew ++;
			
			
			
			// add FB share Value 
			g_n_Rank_Input_Type = 5;
			Update_Rank_Input_UI();
			Set_All_Container_Passive(true);
			container19.passive = false;
			container19.setEnabled(true);
			container26.setEnabled(false);

			int n;
			n = (int) g_nRec_Acc_FBShare;
			ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[29].sValue);
			
			n = (int) g_nRec_Daily_FBShare;
			ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[39].sValue);
			
			n = (int) g_obs_Now_nFBShare;
			ES2.Save<int> (n,(string)XML_DB.g_lis_BaseValue_S[31].sValue);
			
			SmartAd.Instance().HideBannerAd();
			g_b_Adv_Hide_Banner = true;
			
		}
		


	}
	
	/// <summary>
	/// Checks the saved UDID against the device UDID. If the file UDID contains any of the listed
	/// characters and the two differ, all data is reset, the device UDID is adopted and saved, and
	/// both values are posted by coroutine.
	/// </summary>
	void Check_Valid_File_UDID_2_Device_UDID(string _strFileUDID,string _strDeviceUDID,string _appVersion){
		// ADD UDID 認證邏輯

		bool bInvalidInput = false;
		if(_strFileUDID.Contains("a")
		   ||_strFileUDID.Contains("1")
		   ||_strFileUDID.Contains("f")
		   ||_strFileUDID.Contains("5")
		   ||_strFileUDID.Contains("8")
		   ||_strFileUDID.Contains("c")){
			
			bInvalidInput = true;
		}
		
		if(_strFileUDID != _strDeviceUDID && bInvalidInput){
			
			DataReset();
			g_strUDID = _strDeviceUDID;
			DataSave();
			print("invliad udid");
			StartCoroutine(Post_DeviceFileUDID(_strFileUDID,_strDeviceUDID,_appVersion));
		}


	}

	/// <summary>
	/// Runs its main branch once per pending check (g_bCheck_FBNew), only after the new battle
	/// score is 0 and the input dialog is closed. A saved g_nFBNew above 0 opens input type 5, then
	/// the count is zeroed and saved under S[85] so it is not shown again.
	/// </summary>
	void Check_FB_Input_After_Battle() {
		
		if (g_n_tmp_Acc_Score_Battle_New == 0 &&
		    container19.enabled == false &&
		    g_bCheck_FBNew == true) { // 比賽成績發表之後第一幀
			
			g_bCheck_FBNew = false;
			
			if (ES2.Exists ((string)XML_DB.g_lis_BaseValue_S[85].sValue) == true) {
				g_nFBNew = ES2.Load<int> ((string)XML_DB.g_lis_BaseValue_S[85].sValue); 
			}
			
			if (g_nFBNew > 0) {
				
				SmartAd.Instance().HideBannerAd();
				g_b_Adv_Hide_Banner = true;
				g_n_Rank_Input_Type = 5;
				Update_Rank_Input_UI();
				Set_All_Container_Passive(true);
				container19.passive = false;
				container19.setEnabled(true);
				container26.setEnabled(false);
				g_nFBNew = 0;
				
				ES2.Save<int> (g_nFBNew,(string)XML_DB.g_lis_BaseValue_S[85].sValue);

			}
			
			
		}
		
		// g_nCheck_Run is set to 10 only when it is 0, so a non-zero value is left as it is.
		if (g_nCheck_Run == 0) {
			g_nCheck_Run = 10;
		}// 因facebook 會有切換視窗用，所以延遲校驗。
		
	}

	/// <summary>
	/// When user info has arrived (flag 1), it is copied from the listener, the logon flag is set,
	/// and everything is saved under S[235] to S[238]. Setting the flag to 2 keeps it from being
	/// copied again.
	/// </summary>
	void Checking_FB_UserInfo() {
		// 注入會員資訊
		if (FacebookSNSListener.g_n_UserInfoArrived == 1) {
			
			g_n_FB_Logon = 1;
			FacebookSNSListener.g_n_UserInfoArrived = 2;
			
			g_str_User_ID = FacebookSNSListener.g_str_User_ID;
			g_str_User_Name = FacebookSNSListener.g_str_User_Name;
			g_str_User_Profile = FacebookSNSListener.g_str_User_Profile;
			
			ES2.Save<int> (g_n_FB_Logon,(string)XML_DB.g_lis_BaseValue_S[235].sValue);

			ES2.Save<string> (g_str_User_ID,(string)XML_DB.g_lis_BaseValue_S[236].sValue);
			ES2.Save<string> (g_str_User_Name,(string)XML_DB.g_lis_BaseValue_S[237].sValue);
			ES2.Save<string> (g_str_User_Profile,(string)XML_DB.g_lis_BaseValue_S[238].sValue);
			
		}
		
	}

	void Update_IGUI_ITEMS() {
		
		
		int i;
		float fFontS;
		
		// Buttons and labels whose variableName has a text entry at index 0 get that text and its
		// dynamic font size; items without an entry keep their current text.
		for( i = 0 ; i < g_lis_igui_btn.Count; i ++){
			if(CHK_VAR_Exist(g_lis_igui_btn[i].variableName,0)){
				g_lis_igui_btn[i].label.text = Get_VAR_Text(g_lis_igui_btn[i].variableName,0);
				fFontS = Get_VAR_DFS(g_lis_igui_btn[i].variableName,0);
				g_lis_igui_btn[i].setDynamicFontSize(fFontS);
			}
		}
		for( i = 0 ; i < g_lis_igui_lbl.Count; i ++){
			if(CHK_VAR_Exist(g_lis_igui_lbl[i].variableName,0)){
				g_lis_igui_lbl[i].label.text = Get_VAR_Text(g_lis_igui_lbl[i].variableName,0);
				fFontS = Get_VAR_DFS(g_lis_igui_lbl[i].variableName,0);
				g_lis_igui_lbl[i].setDynamicFontSize(fFontS);
			}
		}
		
		// 設置timer 用文字
		g_str_dailyTime_0 = XML_Get_ITEM_Text("DailyTime",0);
		g_str_dailyTime_1 = XML_Get_ITEM_Text("DailyTime",1);
		
		g_str_LB_T_17_0 = XML_Get_ITEM_Text("LB_T_17",0);
		g_str_LB_T_17_1 = XML_Get_ITEM_Text("LB_T_17",1);
		g_str_LB_T_17_2 = XML_Get_ITEM_Text("LB_T_17",2);
		
		
		Change_Drop_Down_List_Text();
		
	}

	/// <summary>
	/// Moves work_ggs through its stages while the input dialog is closed: 2 to 3, 5 to 6 and 12 to
	/// 13. Each step hides root1 and the banner and shows root2 of iGUICode_ggs.
	/// </summary>
	void  Multi_Update() {
		
		if (container19.enabled == true ) { // 任何的輸入畫面出現時就停止
			return;
		}
		
		if (work_ggs.g_n_Stage_Game == 2) {
			work_ggs.g_n_Stage_Game = 3;
			iGUICode_ggs.root2.setEnabled(true);
			container2.setEnabled(false);
			container6.setEnabled(true);
			root1.setEnabled(false);
			
			SmartAd.Instance().HideBannerAd();
			
		}
		
		// A positive result score opens input type 10 showing the score and the multiplayer
		// totals, with the name field prefilled. Zeroing the score afterwards makes this branch
		// run once per result.
		if (work_ggs.g_Result_Score_Got > 0) { // 本次結算的分數
			
			
			g_n_Rank_Input_Type = 10;
			Update_Rank_Input_UI();
			label2.label.text = work_ggs.g_Result_Score_Got.ToString();
			label52.label.text = g_nRec_Daily_Score_Multi.ToString();
			label3.label.text = g_nRec_Acc_Score_Multi.ToString();
			
			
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
			
			
			
			container19.setEnabled(true);
			container26.setEnabled(false);
			SmartAd.Instance().HideBannerAd();
			g_b_Adv_Hide_Banner = true;
			
			textfield1.focus();
			textfield1.value = g_Rec_Name;
			
			work_ggs.g_Result_Score_Got = 0;
			
		}
		
		// Stages 5 and 12 advance only after the score has been consumed and the dialog closed, so
		// the result input is shown before the GUI switch.
		if (work_ggs.g_n_Stage_Game == 5 && work_ggs.g_Result_Score_Got == 0 && container19.enabled == false) {
			
			work_ggs.g_n_Stage_Game = 6;
			
			container2.setEnabled(false);
			container6.setEnabled(true);
			iGUICode_ggs.root2.setEnabled(true);
			root1.setEnabled(false);
			
			SmartAd.Instance().HideBannerAd();
			
		}
		
		// 遊戲結束
		
		if (work_ggs.g_n_Stage_Game == 12 && work_ggs.g_Result_Score_Got == 0 && container19.enabled == false) {
			
			work_ggs.g_n_Stage_Game = 13;
			
			container2.setEnabled(false);
			container6.setEnabled(true);
			iGUICode_ggs.root2.setEnabled(true);
			root1.setEnabled(false);
			
			SmartAd.Instance().HideBannerAd();
			
		}
		
	}
	
	
	
}
