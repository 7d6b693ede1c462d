/*
 * Runs the heads-up display and race flow of one racing scene. Update polls every frame and does
 * nothing until XML_DB and gDat_Battle report that loading is done. After that it runs setup once
 * (InitG, the language table, widget text) and spawns the cars once through InitPlaySet. It then
 * steps the countdown, touch and keyboard input, minimap, meters and effects on every frame, and
 * race info, ranking and result screens on every tenth frame. Player input always acts on the
 * CarAI_CKIT of gobjs_Car[0]. Settings, items, score and award totals persist through ES2 under
 * keys read from XML_DB.g_lis_BaseValue_S, and game mode 10 is the multiplayer path built on
 * work_ggs room members and GoogleGPGS participant ids.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net;
using UnityEngine;
using iGUI;
using SmartLocalization;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;

public class iGUICode_Scence0 : MonoBehaviour
{
		/// <summary>
		/// iGUI widget references that are set in the scene and hidden from the Inspector. The rest
		/// of the class drives the HUD only through these fields, reading and writing their images,
		/// labels, scale, opacity and enabled state.
		/// </summary>
		[HideInInspector]
		public iGUILabel label53;
		[HideInInspector]
		public iGUIButton button21;
		[HideInInspector]
		public iGUILabel label52;
		[HideInInspector]
		public iGUILabel label51;
		[HideInInspector]
		public iGUIImage image73;
		[HideInInspector]
		public iGUIContainer container6;
		[HideInInspector]
		public iGUILabel label50;
		[HideInInspector]
		public iGUILabel label49;
		[HideInInspector]
		public iGUILabel label48;
		[HideInInspector]
		public iGUILabel label47;
		[HideInInspector]
		public iGUILabel label46;
		[HideInInspector]
		public iGUILabel label45;
		[HideInInspector]
		public iGUILabel label44;
		[HideInInspector]
		public iGUILabel label43;
		[HideInInspector]
		public iGUILabel label42;
		[HideInInspector]
		public iGUILabel label41;
		[HideInInspector]
		public iGUILabel label40;
		[HideInInspector]
		public iGUILabel label39;
		[HideInInspector]
		public iGUIImage image72;
		[HideInInspector]
		public iGUIImage image71;
		[HideInInspector]
		public iGUIImage image70;
		[HideInInspector]
		public iGUIImage image69;
		[HideInInspector]
		public iGUIImage image68;
		[HideInInspector]
		public iGUIImage image67;
		[HideInInspector]
		public iGUILabel label38;
		[HideInInspector]
		public iGUILabel label37;
		[HideInInspector]
		public iGUILabel label36;
		[HideInInspector]
		public iGUILabel label35;
		[HideInInspector]
		public iGUILabel label34;
		[HideInInspector]
		public iGUILabel label33;
		[HideInInspector]
		public iGUILabel label32;
		[HideInInspector]
		public iGUILabel label31;
		[HideInInspector]
		public iGUILabel label30;
		[HideInInspector]
		public iGUIImage image66;
		[HideInInspector]
		public iGUIContainer container5;
		[HideInInspector]
		public iGUIImage image65;
		[HideInInspector]
		public iGUIImage image64;
		[HideInInspector]
		public iGUIImage image63;
		[HideInInspector]
		public iGUIImage image62;
		[HideInInspector]
		public iGUIImage image61;
		[HideInInspector]
		public iGUIImage image60;
		[HideInInspector]
		public iGUIImage image59;
		[HideInInspector]
		public iGUIImage image58;
		[HideInInspector]
		public iGUIImage image57;
		[HideInInspector]
		public iGUIImage image56;
		[HideInInspector]
		public iGUIImage image55;
		[HideInInspector]
		public iGUIImage image54;
		[HideInInspector]
		public iGUIImage image53;
		[HideInInspector]
		public iGUIImage image52;
		[HideInInspector]
		public iGUIImage image51;
		[HideInInspector]
		public iGUIImage image50;
		[HideInInspector]
		public iGUIImage image49;
		[HideInInspector]
		public iGUIImage image48;
		[HideInInspector]
		public iGUIImage image47;
		[HideInInspector]
		public iGUIImage image46;
		[HideInInspector]
		public iGUIImage image45;
		[HideInInspector]
		public iGUIImage image44;
		[HideInInspector]
		public iGUIImage image43;
		[HideInInspector]
		public iGUIImage image42;
		[HideInInspector]
		public iGUIImage image41;
		[HideInInspector]
		public iGUIImage image40;
		[HideInInspector]
		public iGUIImage image39;
		[HideInInspector]
		public iGUIImage image38;
		[HideInInspector]
		public iGUIImage image37;
		[HideInInspector]
		public iGUIImage image36;
		[HideInInspector]
		public iGUIImage image35;
		[HideInInspector]
		public iGUIImage image34;
		[HideInInspector]
		public iGUIImage image33;
		[HideInInspector]
		public iGUIImage image32;
		[HideInInspector]
		public iGUIImage image31;
		[HideInInspector]
		public iGUIImage image30;
		[HideInInspector]
		public iGUIImage image29;
		[HideInInspector]
		public iGUIImage image28;
		[HideInInspector]
		public iGUIImage image27;
		[HideInInspector]
		public iGUIImage image26;
		[HideInInspector]
		public iGUIImage image25;
		[HideInInspector]
		public iGUIImage image24;
		[HideInInspector]
		public iGUIImage image23;
		[HideInInspector]
		public iGUIImage image22;
		[HideInInspector]
		public iGUIImage image21;
		[HideInInspector]
		public iGUIImage image20;
		[HideInInspector]
		public iGUIImage image19;
		[HideInInspector]
		public iGUIImage image18;
		[HideInInspector]
		public iGUIImage image17;
		[HideInInspector]
		public iGUIImage image16;
		[HideInInspector]
		public iGUIImage image15;
		[HideInInspector]
		public iGUIImage image14;
		[HideInInspector]
		public iGUIImage image13;
		[HideInInspector]
		public iGUIImage image12;
		[HideInInspector]
		public iGUIImage image11;
		[HideInInspector]
		public iGUIImage image10;
		[HideInInspector]
		public iGUIImage image9;
		[HideInInspector]
		public iGUIImage image8;
		[HideInInspector]
		public iGUIImage image7;
		[HideInInspector]
		public iGUIImage image6;
		[HideInInspector]
		public iGUIImage image5;
		[HideInInspector]
		public iGUIImage image4;
		[HideInInspector]
		public iGUIImage image3;
		[HideInInspector]
		public iGUIImage image2;
		[HideInInspector]
		public iGUIImage image1;
		[HideInInspector]
		public iGUILabel label29;
		[HideInInspector]
		public iGUILabel label28;
		[HideInInspector]
		public iGUILabel label27;
		[HideInInspector]
		public iGUILabel label26;
		[HideInInspector]
		public iGUILabel label25;
		[HideInInspector]
		public iGUILabel label24;
		[HideInInspector]
		public iGUILabel label23;
		[HideInInspector]
		public iGUILabel label22;
		[HideInInspector]
		public iGUILabel label21;
		[HideInInspector]
		public iGUILabel label20;
		[HideInInspector]
		public iGUILabel label19;
		[HideInInspector]
		public iGUILabel label18;
		[HideInInspector]
		public iGUILabel label17;
		[HideInInspector]
		public iGUILabel label16;
		[HideInInspector]
		public iGUILabel label15;
		[HideInInspector]
		public iGUILabel label14;
		[HideInInspector]
		public iGUILabel label13;
		[HideInInspector]
		public iGUILabel label12;
		[HideInInspector]
		public iGUILabel label11;
		[HideInInspector]
		public iGUILabel label10;
		[HideInInspector]
		public iGUILabel label9;
		[HideInInspector]
		public iGUILabel label8;
		[HideInInspector]
		public iGUILabel label7;
		[HideInInspector]
		public iGUILabel label6;
		[HideInInspector]
		public iGUILabel label5;
		[HideInInspector]
		public iGUILabel label4;
		[HideInInspector]
		public iGUILabel label3;
		[HideInInspector]
		public iGUILabel label2;
		[HideInInspector]
		public iGUILabel label1;
		[HideInInspector]
		public iGUIButton button20;
		[HideInInspector]
		public iGUIButton button19;
		[HideInInspector]
		public iGUIButton button18;
		[HideInInspector]
		public iGUIButton button17;
		[HideInInspector]
		public iGUIButton button16;
		[HideInInspector]
		public iGUIButton button15;
		[HideInInspector]
		public iGUIButton button14;
		[HideInInspector]
		public iGUIButton button13;
		[HideInInspector]
		public iGUIButton button12;
		[HideInInspector]
		public iGUIButton button11;
		[HideInInspector]
		public iGUIButton button10;
		[HideInInspector]
		public iGUIButton button9;
		[HideInInspector]
		public iGUIButton button8;
		[HideInInspector]
		public iGUIButton button7;
		[HideInInspector]
		public iGUIButton button6;
		[HideInInspector]
		public iGUIButton button5;
		[HideInInspector]
		public iGUIButton button4;
		[HideInInspector]
		public iGUIButton button3;
		[HideInInspector]
		public iGUIButton button2;
		[HideInInspector]
		public iGUIButton button1;
		[HideInInspector]
		public iGUIContainer container4;
		[HideInInspector]
		public iGUIContainer container3;
		[HideInInspector]
		public iGUIContainer container2;
		[HideInInspector]
		public iGUIContainer container1;
		[HideInInspector]
		public iGUISwitch switch1;
		[HideInInspector]
		public iGUIProgressBar progressBar2;
		[HideInInspector]
		public iGUIProgressBar progressBar1;
		[HideInInspector]
		public iGUIRoot root1;
		/// <summary>
		/// Started and set to loop at GO in CountDown, but only when the music switch
		/// g_nSet_SW_Music is 1. button14_ClickUp stops it before a restart.
		/// </summary>
		public AudioSource bgmMusic;
		/// <summary>
		/// Target texture for the downloaded profile picture. Load_Facebook_Image replaces it with
		/// a new 4x4 texture on every run, and the download then resizes it.
		/// </summary>
		Texture2D Texx2D;
		/// <summary>
		/// Prefix joined with g_str_Lang in SQL_2_LANG to form the Resources path. With the default
		/// "ENG" the path is xml/Language_game_ENG.
		/// </summary>
		string g_lang_table_name = "Language_game_";
		/// <summary>
		/// Static so that the static lookups XML_Get_ITEM_Text, Get_VAR_Text, Get_VAR_DFS and
		/// CHK_VAR_Exist can read it. It is null until Start creates it and stays empty until
		/// Language_Update fills it, so lookups made before then return their defaults.
		/// </summary>
		public static List<clsLang> g_lis_Lang;
		int g_n_Car_Color;
		/// <summary>
		/// Six result rows (avatar, name, score) wired in Start. Both multiplayer result methods
		/// rewrite strParticiptant and fRacLength in place.
		/// </summary>
		public static List<clsResultGUIItems> g_lis_ResultGUIItems; // multiplayer
		/// <summary>
		/// Six avatar images, indexed by room member index rather than by car index.
		/// Create_Cars_Mode10 and Multiplayer_Other_Pic_Pos_update both use the member index, so
		/// the two must stay in step.
		/// </summary>
		public static List<clsGGSGUIItems> g_lis_GGSGUIItems; // multiplayer
		int g_Rec_Now_nAdvClick = 0;
		/// <summary>
		/// Loaded from key 239. Selects which post text Publish_Image_On_Facebook sends; the
		/// SAMSUNG value sends nothing.
		/// </summary>
		int g_nSel_PlatformID = 0;
		/// <summary>
		/// Steering sensitivity step from 0 to 4. Create_Cars, Create_Cars_Mode10 and
		/// button20_ClickUp map the steps to 0.5, 0.75, 1, 1.25 and 1.5, and button20 wraps the
		/// step from 4 back to 0.
		/// </summary>
		private int g_nRec_Sensitive = 2; // 0 : low ~ 4 : Active
		private ObscuredInt g_Rec_nMoney = 0;
		
		
		/// <summary>
		/// Screen centre of the minimap image and pixels per world unit. Update_Image_PosMap
		/// computes these values and MapPos_update reads them every frame.
		/// </summary>
		private float g_fMap_Mid_X = 0;
		private float g_fMap_Mid_Y = 0;
		private float g_fMap_Mid_X_Ratio = 0;
		private float g_fMap_Mid_Y_Ratio = 0;
    
		/// <summary>
		/// Opacity of the opening overlay container4. Opening_Show lowers it by 0.01 per frame, so
		/// the overlay disappears after roughly 100 frames. button4 and button14 reset it to 1
		/// before a restart.
		/// </summary>
		private float g_f_Open_FadeOutRate = 1.0f;
    
		/// <summary>
		/// Frames the multiplayer host has waited in countdown stage 20. When the count passes 60
		/// the host calls Send2AllCountDown again and the count starts over, so the request repeats
		/// every 61 frames until the countdown starts.
		/// </summary>
		int g_nMultiplayer_Start_CountDownCount = 0;

		float g_f_prev_FOV;
		int g_n_Facebook_Stage = 0; // 0 : select, 1 capture screen and delay, 2 : is to reset label
		int g_n_Facebook_logon_status = 0; // 0 : null, 1 : logon, 2 : waiting
		int g_n_FB_wait_login_count = 0;
		string g_str_niceTime = "none";
		int g_n_facebook_wait_Count = 90;
        
		/// <summary>
		/// Widgets whose text and font size the language pass may rewrite; Add_LabBtn_To_Bank fills
		/// both lists. Widgets left out of the lists keep their scene text.
		/// </summary>
		List<iGUILabel> g_lis_igui_lbl;
		List<iGUIButton> g_lis_igui_btn;
		/// <summary>
		/// Makes Update run InitG and the language pass exactly once, on the first frame after both
		/// loaders are done.
		/// </summary>
		bool g_bReq_Init = true;
		/// <summary>
		/// Number of cars in the race. The create methods set it, and every per-car loop stops at
		/// it, so each index below it must hold a live car in gobjs_Car, which InitG allocates with
		/// seven slots.
		/// </summary>
		int g_nTotalCar = 6;
        
		int g_n_Show_FB_Profile_Pic = 0; // 0 : not show, 1 : downloading , 2: logging
		int g_n_Start_Screen_Capture = 0; // 0 : nothing, 1 : show icon + delay, 2 : show before take
		
		int g_nTestValue = 123;
		//Game Setting
		int g_nSet_SW_Snd = 1;
		int g_nSet_SW_Music = 1;
		int g_nSet_SW_Vibra = 1;
		/// <summary>
		/// Item counts and carried score, held as ObscuredInt. They are copied from the player car
		/// and saved under keys 1 to 4, and the score under keys 107 and 84, before a retry, a
		/// level change or a return to the menu.
		/// </summary>
		ObscuredInt g_nRec_Item_Speed = 0;
		ObscuredInt g_nRec_Item_Gun = 0;
		ObscuredInt g_nRec_Item_Missile = 0;
		ObscuredInt g_nRec_Item_Mine = 0;
		ObscuredInt g_nRec_Acc_Score_New = 0;
		/// <summary>
		/// Stays false until the player car's last passed block is beyond half the waypoint count.
		/// Until then Monitor_CPU_Car_Speed only checks this condition.
		/// </summary>
		bool g_b_Monitor_Speed_Start = false;
		/// <summary>
		/// Pace state of the AI cars, used with hysteresis in Monitor_CPU_Car_Speed: 1 when they
		/// run at full ratio and -1 after they were slowed. reStartGame resets it to -1.
		/// </summary>
		int g_n_CPU_CAR_Speed = -1;
		/// <summary>
		/// Consecutive frames the player car has run below 20 km/h. Once the count passes 30,
		/// Repos_icon shows the reposition button.
		/// </summary>
		int g_n_repos_time_count = 0;
		int g_nAntiSlipOut = 1; // 0 : off, 1 : on
		string g_str_Lang = "ENG";
		bool g_b_brake_sound_play = false;
		int g_n_FB_Logon = 0; // 0 : null / 1 : logged in before
		string g_str_User_ID;
		string g_str_User_Name;
		string g_str_User_Profile;
		/// <summary>
		/// Lets InitPlaySet create the cars on the first frame only. Later rebuilds go through
		/// reStartGame.
		/// </summary>
		bool g_nInitPlay = true;
		int g_Race_nLastSetBlock_scene;
		int g_Rec_Now_nFBShare = 0;
		int g_nRec_FBShare = 0;
		int g_nRec_Daily_FBShare = 0;
		// GameSet value
		int g_nGameMode = 1;// 1 : NPC Battle / 2 : Test Sleep / 3 : Test Race
		/// <summary>
		/// Opacity of the control hint arrows. It starts at 1.5 and drops by 0.04 per frame, so it
		/// reaches zero after about 38 frames and the arrows are then disabled.
		/// </summary>
		float g_fEduOpt = 1.5f;
		/// <summary>
		/// World width that the minimap image covers. Update_Image_PosMap replaces it with the
		/// scene's PosMapSize.
		/// </summary>
		float g_fMapWidth = 100f;
        
		/// <summary>
		/// Car objects for the race; index 0 is always the one the player's input reaches. InitG
		/// allocates seven slots, and reStartGame destroys the first g_nTotalCar of them before
		/// rebuilding.
		/// </summary>
		GameObject[] gobjs_Car;
		int g_nPlayerMoveDir = 0; // 0 : no , -1 : left , 1 : right
		bool g_bReqGotoTrackSel = false;
		bool g_b_Hide_Add_Button = false;
		bool g_b_Hide_ADC_Button = false;
		bool g_b_Hide_FB_Button = false;
		int g_nScreenCapture_TimeCount = 0;
        //Game Play
		bool g_b_AutoRun = false;
		int g_nSet_Ctrl=0;
		int g_nPlayer_Rank;
		int g_nPlayerControlType = 0;  // 0 : Touch Control Style, 1 : Steeling Style
		/// <summary>
		/// Set in Awake so that getInstance returns this component to other scripts.
		/// </summary>
		static iGUICode_Scence0 instance;
		int g_nGlobalRunCount = 0;
		int g_nBattleStart = 0;
		int g_nPopUpMenuStage = 0; // 0: playing, 1 : popup , 10 : escape stage of 00, 11 : escape stage of 01
		string g_strPlayer_Time;
        //Switch
		float g_f_FB_ShareDone_Opacity = 0;
		int g_nPrev_View_Type = 0;
		//Special Effect
		int g_nSpeedUpStage = 0; // 0:none, 1: brake, 2: info , 3 : finally
		int g_nFB_Share_Status = 0; // 0 : initial, 1 : sending... , 2 : message displaying ,3 : waiting back to 0
		float g_f_Anim_Opacity = 0;

		/// <summary>
		/// Frame counter that Update uses to run the ranking and result methods only on every tenth
		/// frame.
		/// </summary>
		int g_nRunCount = 0;
		/// <summary>
		/// Seconds since the countdown began, and its stage. Stages 0 to 3 show 3, 2 and 1, stage 8
		/// shows GO while racing, stage 9 is done, and stage 20 waits for the multiplayer start
		/// signal.
		/// </summary>
		float g_fBattleStartCountDown = 0;
		int g_nBattleStartCountDownStage = 0;
		int g_nCarSel = 0;
		int g_nTrackSel = 0;
        //TrapArea
		int g_nTg_Dist = 0;
		int g_nTg_Award = 0;
		
		/// <summary>
		/// Smoothed rotation of the anti-slip icon. Menu_Wheel_Anim eases it toward a target every
		/// frame.
		/// </summary>
		float g_f_Pic_tiring_angle = 0;
		bool g_bBrake = false;
		string g_strLabel4content;
		int g_nLang = 0; // 0: ENG, 1: TW, 2:CN
		int g_nLoadStep = 0; // 0: DB, 1:BasicRes
		bool g_bWin = false;
		/// <summary>
		/// One BTN row of the language XML. Name matches a widget's variableName or an item name,
		/// VAR matches a widget for font size only, SEQ picks the variant, fDFS is the base dynamic
		/// font size and sTEXT is the text after '~' is turned into line breaks.
		/// </summary>
		public class clsLang
		{
				public string Name;
				public int SEQ;
				public string VAR;
				public float fDFS;
				public string sTEXT;
		}
		/// <summary>
		/// One avatar image that floats over a remote car in multiplayer.
		/// </summary>
		public class clsGGSGUIItems
		{
				public iGUIImage img_Pic;
		}
		/// <summary>
		/// One row of the multiplayer result table. strParticiptant and fRacLength carry the
		/// ranking data, and the widgets display it.
		/// </summary>
		public class clsResultGUIItems
		{
				public iGUIImage img_Pic;
				public iGUILabel lblName;
				public iGUILabel lblScore;
				public string strParticiptant;
				public float fRacLength;
		}

		#region ScreenCapture

		/// <summary>
		/// Name used both to write the screenshot and to read it back. ResultMenu_Anim_Capture and
		/// Publish_Image_On_Facebook read it from Application.persistentDataPath under this name.
		/// </summary>
		public static string screenshotFilename = "FWHD_Screenshot.png";

		#endregion
    
		/// <summary>
		/// Loads the scene's minimap texture and works out the map centre and scale. For example, a
		/// 200-pixel-wide map image with a PosMapSize of 100 gives 2 pixels per world unit. Both
		/// ratios divide by the same g_fMapWidth. The loop then hides the icons for car slots from
		/// g_nTotalCar up to 5; with 4 cars, image19 and image20 are hidden. InitPlaySet calls this
		/// after the cars exist so that g_nTotalCar is final.
		/// </summary>
		void Update_Image_PosMap()
		{
				int nSceneID = gDat_Battle.g_s_nSceneID;
				image4.image = Resources.Load("map/" + XML_DB.g_lis_Scene[nSceneID].PosMapName) as Texture;
				g_fMapWidth = XML_DB.g_lis_Scene[nSceneID].PosMapSize;
				Rect r1 = image4.getAbsoluteRect ();
				g_fMap_Mid_X = r1.x + r1.width / 2f;
				g_fMap_Mid_Y = r1.y + r1.height / 2f;
				
				g_fMap_Mid_X_Ratio = r1.width / g_fMapWidth;
				g_fMap_Mid_Y_Ratio = r1.height / g_fMapWidth;
				for (int n = g_nTotalCar; n < 6; n++) {
						switch (n) {
						case 2:
								image17.setEnabled (false);
								break;
						case 3:
								image18.setEnabled (false);
								break;
						case 4:
								image19.setEnabled (false);
								break;
						case 5:
								image20.setEnabled (false);
								break;
						case 6:
								image21.setEnabled (false);
								break;
						}
				}
		}
		/// <summary>
		/// Swaps the anti-slip icon between green and grey and pushes the setting to the player car
		/// so that it applies at once. image29_Click calls this after toggling the value.
		/// </summary>
		void AntiSlipOut_Update ()
		{
				CarAI_CKIT _c_Kit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				if (g_nAntiSlipOut == 1) {
						image29.image = Resources.Load ("game/antislipout_green") as Texture;
				} else {
						image29.image = Resources.Load ("game/antislipout_grey") as Texture;
				}
				_c_Kit.g_n_AnitSlipOut = g_nAntiSlipOut;
				Rect _r1,_r2;
		}
		void Touch_Disp_Update ()
		{
				Rect _r1,_r2;
				Vector2 _v2_Pos,_v2_Size;
		}

		/// <summary>
		/// Sets the singleton before any Start or Update runs, keeps the screen from sleeping and
		/// caps the frame rate at 30. Several frame-count thresholds in this class assume roughly
		/// that rate.
		/// </summary>
		void Awake ()
		{
				instance = this;
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
				Application.targetFrameRate = 30;
		}
		
		// Singleton method
		public static iGUICode_Scence0 getInstance ()
		{
				return instance;
		}
		/// <summary>
		/// Cycles the camera view 0 → 1 → 2 → 0 and saves it under key 5, the key reStartGame
		/// reloads it from. The eye icon is then swapped to match the new view.
		/// </summary>
		public void image3_Click (iGUIImage caller)
		{
				if (g_nPopUpMenuStage == 1)
						return;
				gDat_Battle.g_nSet_View++;
				if (gDat_Battle.g_nSet_View > 2) { // 0: TPS , 1 : FPS Side View & Map , 2 : FPS Side View
						gDat_Battle.g_nSet_View = 0;
				}
				ES2.Save (gDat_Battle.g_nSet_View, XML_DB.g_lis_BaseValue_S [5].sValue);
				print ("setview save 1   " + gDat_Battle.g_nSet_View);
				if (gDat_Battle.g_nSet_View == 0) {
						image3.image = Resources.Load ("game/eye_3") as Texture;
				} else if (gDat_Battle.g_nSet_View == 1) {
						image3.image = Resources.Load ("game/eye_1_T0") as Texture;
				} else if (gDat_Battle.g_nSet_View == 2) {
						image3.image = Resources.Load ("game/eye_1_T1") as Texture;
				}
		}
		/// <summary>
		/// Opens the pause menu and labels the sensitivity button with the current step. Time is
		/// frozen in every mode except 10. g_nPopUpMenuStage becomes 1, which makes the other click
		/// and action handlers return early until the menu closes.
		/// </summary>
		public void image5_Click (iGUIImage caller)
		{
			if (g_nPopUpMenuStage == 1)
				return;
			button20.label.text = XML_Get_ITEM_Text ("button20", g_nRec_Sensitive);
			XML_DB.SndEffect_Play (4);

			container3.setEnabled (true);
			if (g_nGameMode != 10) {
					Time.timeScale = 0f;
			}
			g_nPopUpMenuStage = 1; // popping menu directly will get 00
			label29.label.text = XML_Get_ITEM_Text ("label29", g_nGameMode);
		}
		/// <summary>
		/// Toggles between touch (0) and steering (1) control. The value goes to the player car and
		/// is saved under key 6, the same key InitG reads into g_nSet_Ctrl on the next load.
		/// </summary>
		public void image37_Click (iGUIImage caller)
		{	
				// Control Type : [Touch Control = 0] [Steeling Control =1];
				if (g_nPopUpMenuStage == 1)
						return;
				XML_DB.SndEffect_Play (4);
				CarAI_CKIT _c_Kit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				if (g_nPlayerControlType == 0) {
						g_nPlayerControlType = 1;
				} else {
						g_nPlayerControlType = 0;
				}
				Touch_Disp_Update ();
				_c_Kit.g_PlayerControlType = g_nPlayerControlType;
				ES2.Save<int> (g_nPlayerControlType, XML_DB.g_lis_BaseValue_S [6].sValue);
		}
		/// <summary>
		/// Releasing left clears the direction only if it is still -1. A right press made while
		/// left was held is therefore not cancelled by the left release.
		/// </summary>
		void Act_Move_Left_KeyUp ()
		{
				if (g_nPopUpMenuStage == 1)
						return;
				if (g_nBattleStart == 0)
						return;
				if (g_nPlayerMoveDir == -1)
						g_nPlayerMoveDir = 0;
				image7.setScale (1.0f);
		}
		/// <summary>
		/// Holding left sets the direction that Car_Moving turns into control code 0 on every
		/// frame. Both the pause menu and the pre-race state block it.
		/// </summary>
		void Act_Move_Left_KeyDown ()
		{	
				if (g_nPopUpMenuStage == 1)
						return;
				if (g_nBattleStart == 0)
						return;
				g_nPlayerMoveDir = -1;
				image7.setScale (1.2f);
		}
		public void button1_ClickUp (iGUIButton caller)
		{

		}
		public void button1_ClickDown (iGUIButton caller)
		{
		
		}
		/// <summary>
		/// Same as the left release, but it has no g_nBattleStart check, so right can be set during
		/// the countdown; CountDown then forces the direction back to 0 on each frame.
		/// </summary>
		void Act_Move_Right_KeyUp ()
		{
				if (g_nPopUpMenuStage == 1)
						return;
				if (g_nPlayerMoveDir == 1)
						g_nPlayerMoveDir = 0;
				image6.setScale (1.0f);
		}
		void Act_Move_Right_KeyDown ()
		{
				if (g_nPopUpMenuStage == 1)
						return;
				g_nPlayerMoveDir = 1;
				image6.setScale (1.2f);
		}
		public void button2_ClickUp (iGUIButton caller)
		{
		
		}
		public void button2_ClickDown (iGUIButton caller)
		{
			
		}
		void Act_SpeedUp_KeyUp ()
		{
			if (g_nPopUpMenuStage == 1)
					return;
		}
		/// <summary>
		/// Fires the boost with control code 5 only while button10 is enabled. It then disables and
		/// blanks the button, and SpeedUP_Menu_Effect enables it again once the car reports
		/// g_turbo_b_allow.
		/// </summary>
		void Act_SpeedUp_KeyDown ()
		{
			if (g_nPopUpMenuStage == 1 || !button10.enabled)
					return;
			CarAI_CKIT _c_Kit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
			_c_Kit.Car_Touch_Ctrl (5);

			g_nSpeedUpStage = 1;
			g_nRec_Item_Speed = _c_Kit.g_nItem_Speed;
			button10.setEnabled (false);
			button10.label.text = string.Empty;
		}
		public void button10_ClickUp (iGUIButton caller)
		{

		}
		public void button10_ClickDown (iGUIButton caller)
		{
		
		}
		void Act_Gun_KeyUp ()
		{
				if (g_nPopUpMenuStage == 1)
						return;
		}
		/// <summary>
		/// Sends fire code 2 only while the car has gun ammo, then shows the car's own count on the
		/// button. The label therefore tracks the car even when it refuses to fire.
		/// </summary>
		void Act_Gun_KeyDown ()
		{
				if (g_nPopUpMenuStage == 1)
						return;
				CarAI_CKIT _c_Kit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				if (_c_Kit.g_nItem_Gun > 0) {
						_c_Kit.Car_Touch_Ctrl (2);
				}
				g_nRec_Item_Gun = _c_Kit.g_nItem_Gun;
				button11.label.text = g_nRec_Item_Gun.ToString ();
		}
		public void button11_ClickUp (iGUIButton caller)
		{
				Act_Gun_KeyUp ();
		}
		public void button11_ClickDown (iGUIButton caller)
		{
				Act_Gun_KeyDown ();
		}
		/// <summary>
		/// Accelerator press sends code 8 and enlarges button9; the release below sends code 9.
		/// Unlike the release, the press has no battle-started check.
		/// </summary>
		void Act_Speed_KeyDown ()
		{
				if (g_nPopUpMenuStage == 1)
						return;
				button9.setScale (1.2f);
				CarAI_CKIT _c_Kit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
                _c_Kit.Car_Touch_Ctrl (8);
		}
		void Act_Speed_KeyUp ()
		{
				if (g_nPopUpMenuStage == 1)
						return;
				if (g_nBattleStart == 0)
						return;
				button9.setScale (1f);
				CarAI_CKIT _c_Kit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				_c_Kit.Car_Touch_Ctrl (9);
		}
		/// <summary>
		/// Brake press sends code 6. g_b_brake_sound_play keeps the brake sound from replaying
		/// while the brake stays held; AndroidControlling calls this on every frame a touch is on
		/// the brake.
		/// </summary>
		void Act_Brake_KeyDown ()
		{
				if (g_nPopUpMenuStage == 1)
						return;
				if (g_nBattleStart == 0)
						return;
				if (!g_b_brake_sound_play) {
						g_b_brake_sound_play = true;
						XML_DB.SndEffect_Play (5);						
				}
				g_bBrake = true;
                
				button8.setScale (1.2f);
				CarAI_CKIT _c_Kit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				_c_Kit.Car_Touch_Ctrl (6);
		}
		/// <summary>
		/// Brake release sends code 7 and re-arms the brake sound for the next press.
		/// </summary>
		void Act_Brake_KeyUp ()
		{
				if (g_nPopUpMenuStage == 1)
						return;
				if (g_nBattleStart == 0)
						return;
				g_b_brake_sound_play = false;
				g_bBrake = false;
				button8.setScale (1f);
				CarAI_CKIT _c_Kit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				_c_Kit.Car_Touch_Ctrl (7);
		}
		public void button8_ClickUp (iGUIButton caller)
		{
		
		}
		public void button8_ClickDown (iGUIButton caller)
		{
			
		}
		/// <summary>
		/// Toggles the brake state. Brake and accelerator buttons grow to 1.2 in touch mode or 1.8
		/// in steering mode while braking and return to 1 or 1.5 when released, and codes 6 and 7
		/// go to the player car.
		/// </summary>
		void Act_Brake_Left ()
		{	
				bool _bPress;
				if (g_bBrake == false) {
						g_bBrake = true;
				} else {
						g_bBrake = false;
				}	
				if (g_bBrake) {
						if (g_nPlayerControlType == 0) {
								button8.setScale (1.2f);
								button9.setScale (1.2f);
						} else {
								button8.setScale (1.8f);
								button9.setScale (1.8f);
						}
						XML_DB.SndEffect_Play (5);
						CarAI_CKIT _c_Kit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
						_c_Kit.Car_Touch_Ctrl (6);
				} else {
						if (g_nPlayerControlType == 0) {
								button8.setScale (1f);
								button9.setScale (1f);
						} else {
								button8.setScale (1.5f);
								button9.setScale (1.5f);
						}
						CarAI_CKIT _c_Kit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
						_c_Kit.Car_Touch_Ctrl (7);
				}
		}
		public void button9_ClickUp (iGUIButton caller)
		{
		
		}
		public void button9_ClickDown (iGUIButton caller)
		{
		
		}
		void Act_Missile_KeyUp ()
		{
				if (g_nPopUpMenuStage == 1)
						return;
		}
		
		/// <summary>
		/// Sends missile code 3 only with missiles left, then refreshes button12 from the car's
		/// count.
		/// </summary>
		void Act_Missile_KeyDown ()
		{
				if (g_nPopUpMenuStage == 1)
						return;
				CarAI_CKIT _c_Kit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				if (_c_Kit.g_nItem_Missile > 0) {
						_c_Kit.Car_Touch_Ctrl (3);
				}
				g_nRec_Item_Missile = _c_Kit.g_nItem_Missile;
				button12.label.text = g_nRec_Item_Missile.ToString ();
		}
		public void button12_ClickUp (iGUIButton caller)
		{
				Act_Missile_KeyUp ();
		}
		public void button12_ClickDown (iGUIButton caller)
		{
				Act_Missile_KeyDown ();
		}
		void Act_Mine_KeyUp ()
		{
				if (g_nPopUpMenuStage == 1)
						return;
		}
		/// <summary>
		/// Sends mine code 4 only with mines left, then refreshes button13 from the car's count.
		/// </summary>
		void Act_Mine_KeyDown ()
		{
				if (g_nPopUpMenuStage == 1)
						return;
				CarAI_CKIT _c_Kit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				if (_c_Kit.g_nItem_Mine > 0) {
						_c_Kit.Car_Touch_Ctrl (4);
				}
				g_nRec_Item_Mine = _c_Kit.g_nItem_Mine;
				button13.label.text = g_nRec_Item_Mine.ToString ();
		}
		public void button13_ClickUp (iGUIButton caller)
		{
				Act_Mine_KeyUp ();
		}
		public void button13_ClickDown (iGUIButton caller)
		{
				Act_Mine_KeyDown ();
		}
		/// <summary>
		/// Rebuilds the race in place. It saves the carried score under keys 107 and 84, resets the
		/// camera, reloads the saved view and stops traps. It destroys the current cars before
		/// Create_Cars fills the same gobjs_Car slots again, then resets the countdown fields so
		/// that CountDown runs again from stage 0. Create_Cars returns at once in mode 10, so this
		/// path only rebuilds single-player races.
		/// </summary>
		void reStartGame ()
		{	
				int _nValue = (int)g_nRec_Acc_Score_New;
				ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [107].sValue);
				ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [84].sValue);
				g_n_Show_FB_Profile_Pic = 0;
				image34.setEnabled (false);
				button18.label.text = XML_Get_ITEM_Text ("button18", 0);
				camfollow.CamFOV = 60;
				camfollow.distance = 9f;
				gDat_Battle.g_nSet_View = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [5].sValue);
				print ("setview load 1   " + gDat_Battle.g_nSet_View);
				image13.setEnabled (false);
				image14.setEnabled (false);
				CreateTraps.g_b_Allow = false;
				for (int n = 0; n < g_nTotalCar; n++) {
						Destroy (gobjs_Car [n]);
				}
				g_n_Facebook_Stage = 0;
				button16.label.text = XML_Get_ITEM_Text ("button16", 0);
				Create_Cars (); // Remake and AIcar kit will also restart
				container1.setEnabled (true);
				container2.setEnabled (false);
				g_fBattleStartCountDown = 0;
				g_nBattleStart = 0;
				g_nBattleStartCountDownStage = 0;
				g_b_Monitor_Speed_Start = false;
				g_n_CPU_CAR_Speed = -1;
		}
		
		/// <summary>
		/// Spawns the multiplayer cars from the room members marked in use with status "Fight".
		/// When your own id is found after the first seat, it is swapped into seat 0. For example,
		/// fighting members 1, 3 and 4 with yourself at 4 give [1,3,4], then [4,3,1], so
		/// gobjs_Car[0] is your car. Each car starts at the spot tagged "Pos" plus the member's
		/// nCarPos and copies that member's car and parts. Remote cars get no gravity, no drag and
		/// frozen rotation.
		/// </summary>
		void Create_Cars_Mode10()
		{
				if (g_nGameMode != 10)
						return;
				int nSceneID = gDat_Battle.g_s_nSceneID;
				int nSel, _nCarCount;
				GameObject _gobj;
				int n, _nCount;
				
				int _nColor_pool, _nCarEngineId_pool, _nCarTurboId_pool, _nCarGearId_pool, _nCarWheelId_pool, _nCarBrakeId_pool, _nCarSuspId_pool;
				// Set Pos
				g_nTotalCar = 0;
				List<int> _SceneSeat = new List<int>();
				g_nTotalCar = 0;
				for (n = 0; n < work_ggs.g_lis_RoomMemeber.Count; n++) {
						if( work_ggs.g_lis_RoomMemeber[n].bUse && work_ggs.g_lis_RoomMemeber[n].strStatus == "Fight") {
								_SceneSeat.Add(n);
								if( work_ggs.g_lis_RoomMemeber[n].ParticipantId == GoogleGPGS.Instance().GetSelfParticipantId() && g_nTotalCar != 0) {
										int _pick = _SceneSeat[0];
										_SceneSeat[0] = _SceneSeat[g_nTotalCar];
										_SceneSeat[g_nTotalCar] = _pick;
								}
								g_lis_GGSGUIItems[n].img_Pic.image = work_ggs.g_lis_RoomMemeber[n].TexProfilePic;
								if (work_ggs.g_lis_RoomMemeber[n].ParticipantId != GoogleGPGS.Instance().GetSelfParticipantId()) {
										g_lis_GGSGUIItems[n].img_Pic.setEnabled (true);
								}
								g_nTotalCar++;
						}
				}
				

				// Car ID
				if (nSceneID >= 0 && nSceneID < XML_DB.g_lis_Scene.Count) {	
						for (n = 0; n < g_nTotalCar; n++) {
								int _nUserIndex = _SceneSeat[n];
								nSel = work_ggs.g_lis_RoomMemeber[_nUserIndex].nCarPos;
								_gobj = GameObject.FindWithTag ("Pos" + nSel.ToString ());
								Vector3 v3_Location = _gobj.transform.position;
								Vector3 _rot = new Vector3 (0, _gobj.transform.eulerAngles.y, 0);
								Vector3 v3_Rotation = new Vector3 (0, 0, 0);
								Quaternion _q4Rot = Quaternion.Euler (v3_Rotation);
								string _strNPCList;
								int _nSceneID = gDat_Battle.g_s_nSceneID;
								v3_Location.y++;
								_nCarCount = work_ggs.g_lis_RoomMemeber[_nUserIndex].nSelCar;
								GameObject obj = Resources.Load ("PreFab/" + XML_DB.g_lis_Car [_nCarCount].PreFabName, typeof(GameObject))as GameObject;
                        
								gobjs_Car [n] = Instantiate (obj, v3_Location, _q4Rot) as GameObject;
								int _nValue = 0;
								CarAI_CKIT _car = gobjs_Car [n].GetComponent<CarAI_CKIT> ();
								work_ggs.g_lis_RoomMemeber[_nUserIndex].CAR__AI = gobjs_Car [n].GetComponent<CarAI_CKIT> ();
								
								_car.g_str_ParticipantId = work_ggs.g_lis_RoomMemeber[_nUserIndex].ParticipantId;
								_car.g_n_GGS_id = _nUserIndex;
								_car.g_n_Car_Sel = _nCarCount;
								_car.g_n_CS0_Color = work_ggs.g_lis_RoomMemeber[_nUserIndex].Car_nColor;
								_car.g_n_CS1_Engine = work_ggs.g_lis_RoomMemeber[_nUserIndex].Car_nEngine;
								_car.g_n_CS2_Turbo = work_ggs.g_lis_RoomMemeber[_nUserIndex].Car_nTurbo;
								_car.g_n_CS3_Gear = work_ggs.g_lis_RoomMemeber[_nUserIndex].Car_nGears;
								_car.g_n_CS4_Wheel = work_ggs.g_lis_RoomMemeber[_nUserIndex].Car_nWheels;
								_car.g_n_CS5_brake = work_ggs.g_lis_RoomMemeber[_nUserIndex].Car_nBrake;
								_car.g_n_CS6_susp = work_ggs.g_lis_RoomMemeber[_nUserIndex].Car_nSusp;
								_car.g_n_AnitSlipOut = 1;
								if (n == 0) {
										_car.g_bPlayerControl = true;									
								} else {
										_car.g_bPlayerControl = false;
										_car.rigidbody.useGravity = false;
										_car.rigidbody.angularDrag = 0;
										_car.rigidbody.drag = 0;
										_car.rigidbody.freezeRotation = true;
								}
								
								_car.g_nGameMode = g_nGameMode;
								_car.Update_Inside_Property ();
								_car.g_v3_Start_Pos = v3_Location;
								_car.g_v3_Start_Rot = _rot;
								
								_car.Set_Init_Rot (_gobj.transform.eulerAngles.y);
								_car.nLine = n + 1;
								_car.g_nSet_SW_Snd = g_nSet_SW_Snd;
								_car.g_nSet_SW_Vibra = g_nSet_SW_Vibra;
								_car.SetCarKit_Sound_Flag (g_nSet_SW_Snd);
								_car.g_nRace_TotalCircle = 1;
								_car.nSpeed = (int)XML_DB.g_lis_Car [_nCarCount].Speed;
								if (n == 0) {
										_car.g_PlayerControlType = g_nPlayerControlType;
										switch (g_nRec_Sensitive) {
										case 0:
												_car.g_f_Sensitive = 0.5f;
												break;
										case 1:
												_car.g_f_Sensitive = 0.75f;
												break;
										case 2:
												_car.g_f_Sensitive = 1f;
												break;
										case 3:
												_car.g_f_Sensitive = 1.25f;
												break;
										case 4:
												_car.g_f_Sensitive = 1.5f;
												break;
										}
								}
								if (n == 0) {
										_car.g_PlayerControlType = g_nPlayerControlType;
										camfollow _camfollow = Camera.main.GetComponent (typeof(camfollow)) as camfollow;
										_camfollow.target = gobjs_Car [0].transform;
								}
						}
				}
		}

		/// <summary>
		/// Spawns the single-player field. The car count comes from the mode, and in modes 1 and 2
		/// the scene switch below runs after the autorun line, so there the scene count wins over
		/// autorun's 2. Car 0 is the player's chosen car with saved parts, and the others come from
		/// the scene's NPC list with random colour and parts. Lap count, items, life and lane data
		/// are then set per car.
		/// </summary>
		void Create_Cars ()
		{	
				// Only modes 1, 2 and 3 get past this guard, so the mode 10 count below never
				// applies here. Multiplayer cars come from Create_Cars_Mode10.
				if (g_nGameMode != 1 && g_nGameMode != 2 && g_nGameMode != 3)
						return;
				int nSceneID = gDat_Battle.g_s_nSceneID;
				int nSel, _nCarCount;
				GameObject _gobj;
				int n, _nCount;
				string[] strAPos, strAPos0;
				// Set Pos
				if (g_nGameMode == 10) {
						g_nTotalCar = 6;// 多人模式= FIX 6
				}
				if (g_nGameMode == 3) {
						g_nTotalCar = 6;
				}
				if (g_b_AutoRun) {
						g_nTotalCar = 2;
				}
				if (g_nGameMode == 1 || g_nGameMode == 2) {
						switch (gDat_Battle.g_s_nSceneID) {
						case 0:
								g_nTotalCar = 4;
								break;
						case 1:
								g_nTotalCar = 4;
								break;
						case 2:
								g_nTotalCar = 5;
								break;
						case 3:
								g_nTotalCar = 5;
								break;
						case 4:
								g_nTotalCar = 6;
								break;
						case 5:
								g_nTotalCar = 6;
								break;
						case 6:
								g_nTotalCar = 6;
								break;
						case 7:
								g_nTotalCar = 6;
								break;
						}
				}
				int _nColor_pool, _nCarEngineId_pool, _nCarTurboId_pool, _nCarGearId_pool, _nCarWheelId_pool, _nCarBrakeId_pool, _nCarSuspId_pool;
				// Car ID
				if (nSceneID >= 0 && nSceneID < XML_DB.g_lis_Scene.Count) {	
		
						for (n = 0; n < g_nTotalCar; n++) {
								_gobj = GameObject.FindWithTag ("Pos" + n.ToString ());
								Vector3 v3_Location = _gobj.transform.position;
								Vector3 _rot = new Vector3 (0, _gobj.transform.eulerAngles.y, 0);
								Vector3 v3_Rotation = new Vector3 (0, 0, 0);
								Quaternion _q4Rot = Quaternion.Euler (v3_Rotation);
								
								string[] _strNPCList;
								int _nSceneID = gDat_Battle.g_s_nSceneID;
								v3_Location.y++;
								// Opponent car types come from NPC_Car split on '_', with entry
								// n-1 used for car n. For example, "2_3_1" makes cars 1 to 3 of
								// types 2, 3 and 1.
								_strNPCList = XML_DB.g_lis_Scene [nSceneID].NPC_Car.Split ('_');
								if (n == 0) {
										_nCarCount = g_nCarSel;
								} else {
										string strcount_temp = _strNPCList [n - 1];
										_nCount = int.Parse (strcount_temp);
										_nCarCount = _nCount;
								}
								GameObject obj = Resources.Load ("PreFab/" + XML_DB.g_lis_Car [_nCarCount].PreFabName, typeof(GameObject))as GameObject;
                        
								gobjs_Car [n] = Instantiate (obj, v3_Location, _q4Rot) as GameObject;
								int _nValue = 0;
								CarAI_CKIT _car = gobjs_Car [n].GetComponent<CarAI_CKIT> ();
								_car.g_n_Car_Sel = _nCarCount;
								if (n == 0) {
										_car.g_n_CS0_Color = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [222].sValue);
										_car.g_n_CS1_Engine = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [223].sValue);
										_car.g_n_CS2_Turbo = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [224].sValue);
										_car.g_n_CS3_Gear = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [225].sValue);
										_car.g_n_CS4_Wheel = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [226].sValue);
										_car.g_n_CS5_brake = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [227].sValue);
										_car.g_n_CS6_susp = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [228].sValue);
								} else {
										// The integer Random.Range excludes its upper bound, so
										// the colour is 0 to 3 and the clamp below never fires.
										_nValue = Mathf.FloorToInt (UnityEngine.Random.Range (0, 4));
										if (_nValue >= 4)
												_nValue = 3;

										_car.g_n_CS0_Color = _nValue;
										int _max = XML_DB.g_lis_Car.Count;
										// AI part levels are drawn from [low, high), where low is
										// the car type minus 1 (at least 0) and high is the
										// smallest of type + 1, the car count and scene + 1. For
										// type 2 in scene 1: low 1, high 2, so every part is level
										// 1. When low equals high, Random.Range returns low.
										_nCarEngineId_pool = _nCarCount - 1;
										if (_nCarEngineId_pool < 0)
												_nCarEngineId_pool = 0;

										_nCarTurboId_pool = _nCarCount + 1;
										if (_nCarTurboId_pool >= XML_DB.g_lis_Car.Count)
												_nCarTurboId_pool = XML_DB.g_lis_Car.Count;
										if (_nCarTurboId_pool >= gDat_Battle.g_s_nSceneID + 1)
												_nCarTurboId_pool = gDat_Battle.g_s_nSceneID + 1;
										
										_car.g_n_CS1_Engine = Mathf.FloorToInt (UnityEngine.Random.Range (_nCarEngineId_pool, _nCarTurboId_pool));
										_car.g_n_CS2_Turbo = Mathf.FloorToInt (UnityEngine.Random.Range (_nCarEngineId_pool, _nCarTurboId_pool));				
										_car.g_n_CS3_Gear = Mathf.FloorToInt (UnityEngine.Random.Range (_nCarEngineId_pool, _nCarTurboId_pool));
										_car.g_n_CS4_Wheel = Mathf.FloorToInt (UnityEngine.Random.Range (_nCarEngineId_pool, _nCarTurboId_pool));
										_car.g_n_CS5_brake = Mathf.FloorToInt (UnityEngine.Random.Range (_nCarEngineId_pool, _nCarTurboId_pool));
										_car.g_n_CS6_susp = Mathf.FloorToInt (UnityEngine.Random.Range (_nCarEngineId_pool, _nCarTurboId_pool));
								}
								_car.Update_Inside_Property ();
								_car.g_v3_Start_Pos = v3_Location;
								_car.g_v3_Start_Rot = _rot;
								
								_car.Set_Init_Rot (_gobj.transform.eulerAngles.y);
								_car.nLine = n + 1;
								_car.g_bPlayerControl = false;
								_car.g_nSet_SW_Snd = g_nSet_SW_Snd;
								_car.g_nSet_SW_Vibra = g_nSet_SW_Vibra;
								_car.SetCarKit_Sound_Flag (g_nSet_SW_Snd);
								if (g_nGameMode == 10) {
										_car.g_nRace_TotalCircle = 3;
								}
								// Laps per scene in modes 1 and 2: one for scenes 0 and 1, two for
								// scenes 2 to 4, three for scenes 5 to 7. Mode 3 always runs three
								// laps, and autorun then forces one.
								if (g_nGameMode == 1 || g_nGameMode == 2) {
										_car.g_nRace_TotalCircle = 3;
										switch (gDat_Battle.g_s_nSceneID) {
										case 0:
												_car.g_nRace_TotalCircle = 1;
												break;
										case 1:
												_car.g_nRace_TotalCircle = 1;
												break;
										case 2:
												_car.g_nRace_TotalCircle = 2;
												break;
										case 3:
												_car.g_nRace_TotalCircle = 2;
												break;
										case 4:
												_car.g_nRace_TotalCircle = 2;
												break;
										case 5:
												_car.g_nRace_TotalCircle = 3;
												break;
										case 6:
												_car.g_nRace_TotalCircle = 3;
												break;
										case 7:
												_car.g_nRace_TotalCircle = 3;
												break;
										}
								} else if (g_nGameMode == 3) {
										_car.g_nRace_TotalCircle = 3;
								}
								
								if (g_b_AutoRun) {
										_car.g_nRace_TotalCircle = 1;
								}
								if (n == 0) {
										_car.nSpeed = (int)XML_DB.g_lis_Car [_nCarCount].Speed;
										_car.g_PlayerControlType = g_nPlayerControlType;
										switch (g_nRec_Sensitive) {
										case 0:
												_car.g_f_Sensitive = 0.5f;
												break;
										case 1:
												_car.g_f_Sensitive = 0.75f;
												break;
										case 2:
												_car.g_f_Sensitive = 1f;
												break;
										case 3:
												_car.g_f_Sensitive = 1.25f;
												break;
										case 4:
												_car.g_f_Sensitive = 1.5f;
												break;
										}
								} else {
										_car.nSpeed = (int)XML_DB.g_lis_Car [_nCarCount].Speed;
								}
								_car.g_nArmor = XML_DB.g_lis_Car [_nCarCount].Acc;
								_car.g_nControl = XML_DB.g_lis_Car [_nCarCount].Control;
								// Defaults for the AI cars. The player car's items are overwritten
								// below with the recorded counts.
								_car.g_nItem_Gun = 1000;
								_car.g_nItem_Speed = 100;
								_car.g_nItem_Missile = 100;
								_car.g_nItem_Mine = 100;
								_car.g_fRaceTrackLineID = 0f;
								_car.g_nGameMode = g_nGameMode;
								_car.g_nLife = 500;
								// Car_LineID split on '_' gives one entry per car. Entry 0 is
								// parsed with the invariant culture as the player's auto-slip
								// driving range, and entries 1 and up are each AI car's lane line
								// ID, applied through Init_Set_TargetPos.
								strAPos0 = XML_DB.g_lis_Scene [nSceneID].Car_LineID.Split ('_');
								string strctemp = strAPos0 [n];
								
								if (n > 0) {
										_nCount = int.Parse(strctemp);
										_car.g_fRaceTrackLineID = float.Parse(strAPos0[n]);
										_car.Init_Set_TargetPos ();
								} else {
										_car.g_f_AutoSlip_DrivingRange = float.Parse(strAPos0[0], System.Globalization.CultureInfo.InvariantCulture);
								}
								// Only the player car gets recorded items, the anti-slip setting
								// and the scene's AntiSODir. It is player-controlled unless
								// autorun is on, and the main camera is set to follow it.
								if (n == 0) {
										_car.g_nItem_Gun = g_nRec_Item_Gun;
										_car.g_nItem_Speed = g_nRec_Item_Speed;
										_car.g_nItem_Missile = g_nRec_Item_Missile;
										_car.g_nItem_Mine = g_nRec_Item_Mine;
										_car.g_n_AnitSlipOut = g_nAntiSlipOut;
										_car.g_nAntiSODir = XML_DB.g_lis_Scene [_nSceneID].AntiSODir;
										if (g_b_AutoRun) {
												_car.g_bPlayerControl = false;
										} else {
												_car.g_bPlayerControl = true;
										}
										_car.g_PlayerControlType = g_nPlayerControlType;
										camfollow _camfollow = Camera.main.GetComponent (typeof(camfollow)) as camfollow;
										_camfollow.target = gobjs_Car [0].transform;
								}
						}
				}
		}
		/// <summary>
		/// Registers the widgets the language pass may retitle. label26, label33 to label50,
		/// label53 and button19 are left out, so their text is set only by code or by the scene.
		/// </summary>
		void Add_LabBtn_To_Bank ()
		{
				g_lis_igui_lbl.Add (label1);
				g_lis_igui_lbl.Add (label2);
				g_lis_igui_lbl.Add (label3);
				g_lis_igui_lbl.Add (label4);
				g_lis_igui_lbl.Add (label5);
				g_lis_igui_lbl.Add (label6);
				g_lis_igui_lbl.Add (label7);
				g_lis_igui_lbl.Add (label8);
				g_lis_igui_lbl.Add (label9);
				g_lis_igui_lbl.Add (label10);
				g_lis_igui_lbl.Add (label11);
				g_lis_igui_lbl.Add (label12);
				g_lis_igui_lbl.Add (label13);
				g_lis_igui_lbl.Add (label14);
				g_lis_igui_lbl.Add (label15);
				g_lis_igui_lbl.Add (label16);
				g_lis_igui_lbl.Add (label17);
				g_lis_igui_lbl.Add (label18);
				g_lis_igui_lbl.Add (label19);
				g_lis_igui_lbl.Add (label20);
				g_lis_igui_lbl.Add (label21);
				g_lis_igui_lbl.Add (label22);
				g_lis_igui_lbl.Add (label23);
				g_lis_igui_lbl.Add (label24);
				g_lis_igui_lbl.Add (label25);
			
				g_lis_igui_lbl.Add (label27);
				g_lis_igui_lbl.Add (label28);
				g_lis_igui_lbl.Add (label29);
				g_lis_igui_lbl.Add (label30);
				g_lis_igui_lbl.Add (label31);
				g_lis_igui_lbl.Add (label32);
				g_lis_igui_lbl.Add (label51);
				g_lis_igui_lbl.Add (label52);
		
				g_lis_igui_btn.Add (button1);
				g_lis_igui_btn.Add (button2);
				g_lis_igui_btn.Add (button3);
				g_lis_igui_btn.Add (button4);
				g_lis_igui_btn.Add (button5);
				g_lis_igui_btn.Add (button6);
				g_lis_igui_btn.Add (button7);
				g_lis_igui_btn.Add (button8);
				g_lis_igui_btn.Add (button9);
				g_lis_igui_btn.Add (button10);
				g_lis_igui_btn.Add (button11);
				g_lis_igui_btn.Add (button12);
				g_lis_igui_btn.Add (button13);
				g_lis_igui_btn.Add (button14);
				g_lis_igui_btn.Add (button15);
				g_lis_igui_btn.Add (button16);
				g_lis_igui_btn.Add (button17);
				g_lis_igui_btn.Add (button18);
				g_lis_igui_btn.Add (button20);
				g_lis_igui_btn.Add (button21);
		}
		
		/// <summary>
		/// Loads each saved setting only when its key exists, so missing keys keep the field
		/// defaults above. It then sets the control and view icons, scales the HUD labels,
		/// allocates gobjs_Car (which InitPlaySet needs later in the same frame), fills item counts
		/// and status texts, and adds one to the counter under key 62 when that key exists. In mode
		/// 10 it parks the countdown at stage 20, which stops CountDown and Opening_Show until the
		/// start signal.
		/// </summary>
		void InitG ()
		{
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [103].sValue)) {
						g_nCarSel = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [103].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [1].sValue)) {
						g_nRec_Item_Gun = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [1].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [2].sValue)) {
						g_nRec_Item_Speed = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [2].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [3].sValue)) {
						g_nRec_Item_Missile = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [3].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [4].sValue)) {
						g_nRec_Item_Mine = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [4].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [193].sValue)) {
						g_n_Car_Color = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [193].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [6].sValue)) {
						g_nSet_Ctrl = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [6].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [7].sValue)) {
						g_nSet_SW_Snd = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [7].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [8].sValue)) {
						g_nSet_SW_Music = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [8].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [9].sValue)) {
						g_nSet_SW_Vibra = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [9].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [108].sValue)) {
						g_nGameMode = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [108].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [104].sValue)) {
						g_nTrackSel = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [104].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [12].sValue)) {
						g_str_Lang = ES2.Load<string> (XML_DB.g_lis_BaseValue_S [12].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [46].sValue)) {
						g_nAntiSlipOut = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [46].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [218].sValue)) {
						g_b_Hide_Add_Button = ES2.Load<bool> (XML_DB.g_lis_BaseValue_S [218].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [219].sValue)) {
						g_b_Hide_ADC_Button = ES2.Load<bool> (XML_DB.g_lis_BaseValue_S [219].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [220].sValue)) {
						g_b_Hide_FB_Button = ES2.Load<bool> (XML_DB.g_lis_BaseValue_S [220].sValue);
				}
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [33].sValue)) {
						g_nRec_Sensitive = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [33].sValue);
				}

				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [239].sValue)) {
						g_nSel_PlatformID = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [239].sValue);
				}
				print ("===========");
				print (g_str_Lang);
				print ("game mode   " + g_nGameMode);
				g_nPlayerControlType = g_nSet_Ctrl;
				if (g_nPlayerControlType == 1) {
						image37.image = Resources.Load ("game/zhongli") as Texture;
				} else {
						image37.image = Resources.Load ("game/chuping") as Texture;
				}
				Touch_Disp_Update ();
				// Set View Icon
				if (gDat_Battle.g_nSet_View == 0) {
						image3.image = Resources.Load ("game/eye_3") as Texture;
				} else if (gDat_Battle.g_nSet_View == 1) {
						image3.image = Resources.Load ("game/eye_1_T0") as Texture;
				} else if (gDat_Battle.g_nSet_View == 2) {
						image3.image = Resources.Load ("game/eye_1_T1") as Texture;
				}
				Application.targetFrameRate = 30;
				
				
				// Fit label size 
				int n;
				float _fScale = Screen.width / 800;
        
				float _yOffSet = 90 * Screen.width / 800;
				// The label scale grows by 0.5 for each 480 pixels of width beyond 800. For
				// example, 1280 wide gives 1.5 and 800 wide gives 1.
				_fScale = 1f + 0.5f * (Screen.width - 800) / 480f;
				label1.setScale (_fScale);
				label2.setScale (_fScale);
				label3.setScale (_fScale);
				label4.setScale (_fScale);
				label5.setScale (_fScale);
				label6.setScale (_fScale);
				label7.setScale (_fScale);
				label8.setScale (_fScale);
				label26.setScale (_fScale);
				label9.setScale (_fScale);
				label10.setScale (_fScale);
				label11.setScale (_fScale);
				label12.setScale (_fScale);
        
				gobjs_Car = new GameObject[7];
        
				button11.label.text = g_nRec_Item_Gun.ToString ();
				button12.label.text = g_nRec_Item_Missile.ToString ();
				button13.label.text = g_nRec_Item_Mine.ToString ();
        
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [107].sValue)) {
						g_nRec_Acc_Score_New = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [107].sValue);
						int _nValue = (int)g_nRec_Acc_Score_New;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [84].sValue);
				}
				if (g_nAntiSlipOut == 1) {
						image29.image = Resources.Load ("game/antislipout_green") as Texture;
				} else {
						image29.image = Resources.Load ("game/antislipout_grey") as Texture;
				}

				if (g_nGameMode == 1) {
						label18.label.text = XML_Get_ITEM_Text ("LB_T_18", 0);
				} else if (g_nGameMode == 2) {
						label18.label.text = XML_Get_ITEM_Text ("LB_T_18", 0);		
				} else if (g_nGameMode == 3) {

				}
		
				g_n_Facebook_Stage = 0;
				button16.label.text = XML_Get_ITEM_Text ("button16", 0);
				button18.label.text = XML_Get_ITEM_Text ("button18", 0);
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [62].sValue)) {
						int _n = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [62].sValue);
						_n++;
						ES2.Save<int> (_n, XML_DB.g_lis_BaseValue_S [62].sValue);
				}
				if( g_nGameMode == 10){
						g_nBattleStartCountDownStage = 20;	
				}
		}
		
		/// <summary>
		/// Creates the language and widget lists, then wires the six avatar images and six result
		/// rows to their widgets and hides them. g_lis_Lang stays empty here, so text lookups
		/// return "none" until the first ready Update runs Language_Update.
		/// </summary>
		void Start ()
		{
				g_lis_Lang = new List<clsLang> ();
        
				g_lis_igui_lbl = new List<iGUILabel> ();
				g_lis_igui_btn = new List<iGUIButton> ();
				Add_LabBtn_To_Bank ();
				root1.dynamicFontResizing = true;
				image13.setEnabled (false);
				image14.setEnabled (false);

				//GGS
				g_lis_GGSGUIItems = new List<clsGGSGUIItems>();
				int n;
				for (n = 0; n < 6; n++) {
						clsGGSGUIItems GGSItems = new clsGGSGUIItems();
						g_lis_GGSGUIItems.Add (GGSItems);
				}
				g_lis_GGSGUIItems [0].img_Pic = image60;
				g_lis_GGSGUIItems [1].img_Pic = image61;
				g_lis_GGSGUIItems [2].img_Pic = image62;
				g_lis_GGSGUIItems [3].img_Pic = image63;
				g_lis_GGSGUIItems [4].img_Pic = image64;
				g_lis_GGSGUIItems [5].img_Pic = image65;
				for (n = 0; n < g_lis_GGSGUIItems.Count; n++) {
						g_lis_GGSGUIItems[n].img_Pic.setEnabled (false);
				}
				
				n = 0;
				g_lis_ResultGUIItems = new List<clsResultGUIItems> ();
				for (n = 0; n < 6; n++) {
						clsResultGUIItems GGSItems = new clsResultGUIItems ();
						g_lis_ResultGUIItems.Add (GGSItems);
				}
				g_lis_ResultGUIItems [0].img_Pic = image67;
				g_lis_ResultGUIItems [1].img_Pic = image68;
				g_lis_ResultGUIItems [2].img_Pic = image69;
				g_lis_ResultGUIItems [3].img_Pic = image70;
				g_lis_ResultGUIItems [4].img_Pic = image71;
				g_lis_ResultGUIItems [5].img_Pic = image72;

				g_lis_ResultGUIItems [0].lblName = label39;
				g_lis_ResultGUIItems [1].lblName = label40;
				g_lis_ResultGUIItems [2].lblName = label41;
				g_lis_ResultGUIItems [3].lblName = label42;
				g_lis_ResultGUIItems [4].lblName = label43;
				g_lis_ResultGUIItems [5].lblName = label44;
				

				g_lis_ResultGUIItems [0].lblScore = label45;
				g_lis_ResultGUIItems [1].lblScore = label46;
				g_lis_ResultGUIItems [2].lblScore = label47;
				g_lis_ResultGUIItems [3].lblScore = label48;
				g_lis_ResultGUIItems [4].lblScore = label49;
				g_lis_ResultGUIItems [5].lblScore = label50;
				
				for (n = 0; n < g_lis_ResultGUIItems.Count; n++) {
						g_lis_ResultGUIItems [n].img_Pic.setEnabled (false);
						g_lis_ResultGUIItems [n].lblName.label.text = string.Empty;
						g_lis_ResultGUIItems [n].lblScore.label.text = string.Empty;
				}
				
		}

		/// <summary>
		/// Turns the rev needle to 58 degrees plus 0.03 times the absolute engine RPM. For example,
		/// 3000 RPM gives 148 degrees. Nothing happens when the car has no gcomp_JCtrl.
		/// </summary>
		void Meter_update ()
		{
				CarAI_CKIT _c_Kit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				if (_c_Kit.gcomp_JCtrl) {
						float f_EngRPM = Mathf.Abs (_c_Kit.gcomp_JCtrl.EngineRPM * 0.03f);
						image41.setRotation (58f + f_EngRPM);
				}

		}

		/// <summary>
		/// Places one minimap icon per car. World x is mirrored and z maps to screen y around the
		/// map centre, then half the icon size is taken off. With centre (300,200), ratio 2, a car
		/// at x 10 and z -5 and a 16-pixel icon, the icon lands at (272,182).
		/// </summary>
		void MapPos_update ()
		{
				// Car Position Icon 
				Rect r12 = new Rect ();
				float _x, _y;
				Vector2 _v2;
				_v2 = new Vector2();
				r12 = image15.getAbsoluteRect ();
				for (int n = 0; n < g_nTotalCar; n++) {
						switch (n) {
						case 0:
								r12 = image15.getAbsoluteRect ();
								break;
						case 1:
								r12 = image16.getAbsoluteRect ();
								break;
						case 2:
								r12 = image17.getAbsoluteRect ();
								break;
						case 3:
								r12 = image18.getAbsoluteRect ();
								break;
						case 4:
								r12 = image19.getAbsoluteRect ();
								break;
						case 5:
								r12 = image20.getAbsoluteRect ();
								break;
						case 6:
								r12 = image21.getAbsoluteRect ();
								break;
						}
						_x = gobjs_Car [n].transform.position.x * g_fMap_Mid_X_Ratio;
						_y = gobjs_Car [n].transform.position.z * g_fMap_Mid_Y_Ratio;
						
						r12.x = _x;
						r12.y = _y;
						_v2.x = -r12.x + g_fMap_Mid_X - r12.width / 2;
						_v2.y = r12.y + g_fMap_Mid_Y - r12.height / 2;
						switch (n) {
						case 0:
								image15.setPosition (_v2);
								break;
						case 1:
								image16.setPosition (_v2);
								break;
						case 2:
								image17.setPosition (_v2);
								break;
						case 3:
								image18.setPosition (_v2);
								break;
						case 4:
								image19.setPosition (_v2);
								break;
						case 5:
								image20.setPosition (_v2);
								break;
						case 6:
								image21.setPosition (_v2);
								break;
						}
				}

		}
		void Sim_Keyboard ()
		{
				if (Input.GetKeyDown (KeyCode.Q)) {
						Act_SpeedUp_KeyDown ();
				}
				if (Input.GetKeyUp (KeyCode.Q)) {
						Act_SpeedUp_KeyUp ();
				}
				if (Input.GetKeyDown (KeyCode.W)) {
						Act_Speed_KeyDown ();
				}
				if (Input.GetKeyUp (KeyCode.W)) {
						Act_Speed_KeyUp ();
				}
				if (Input.GetKeyDown (KeyCode.S)) {
						Act_Brake_KeyDown ();
				}
				if (Input.GetKeyUp (KeyCode.S)) {
						Act_Brake_KeyUp ();
				}
				if (Input.GetKeyDown (KeyCode.D)) {
						Act_Move_Right_KeyDown ();
				}
				if (Input.GetKeyUp (KeyCode.D)) {
						Act_Move_Right_KeyUp ();
				}
				if (Input.GetKeyDown (KeyCode.A)) {
						Act_Move_Left_KeyDown ();
				}
				if (Input.GetKeyUp (KeyCode.A)) {
						Act_Move_Left_KeyUp ();
				}
		}
		/// <summary>
		/// Adjusts the AI pace with hysteresis once the player has passed half the waypoints. In
		/// scene 0, leading (rank 1) sets the AI ratio to 1.0, and falling below 3rd sets 0.85. In
		/// other scenes, rank 1 or 2 sets 1.0 and falling below 4th sets 0.9. The ratio changes
		/// only when the state flips, so a player moving between those ranks leaves it as is.
		/// </summary>
		void Monitor_CPU_Car_Speed (int _PlayerRank)
		{
				if (!g_b_Monitor_Speed_Start) {
						CarAI_CKIT _CarKit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
						if (_CarKit.g_Race_nLastSetBlock > gDat_Battle.lis_WayPoint.Count / 2) {
								g_b_Monitor_Speed_Start = true;
						}
						return;
				}
				bool _bModify = false;
				float _fSpeedRat = 1.0f;
				if (gDat_Battle.g_s_nSceneID == 0) {
						if (g_n_CPU_CAR_Speed == -1 && _PlayerRank < 2) {
								g_n_CPU_CAR_Speed = 1;
								_bModify = true;
								_fSpeedRat = 1.0f;
						} else if (g_n_CPU_CAR_Speed == 1 && _PlayerRank > 3) {
								g_n_CPU_CAR_Speed = -1;
								_bModify = true;
								_fSpeedRat = 0.85f;
						}
				} else {
						if (g_n_CPU_CAR_Speed == -1 && _PlayerRank < 3) {
								g_n_CPU_CAR_Speed = 1;
								_bModify = true;
								_fSpeedRat = 1.0f;
						} else if (g_n_CPU_CAR_Speed == 1 && _PlayerRank > 4) {
								g_n_CPU_CAR_Speed = -1;
								_bModify = true;
								_fSpeedRat = 0.9f;
						}
				}
					if (_bModify == true) {
						for (int n = 1; n < g_nTotalCar; n++) {
								CarAI_CKIT _CarKit = gobjs_Car [n].GetComponent<CarAI_CKIT> ();
								_CarKit.g_f_CPU_Car_Speed_T2 = _fSpeedRat;
						}
				}
		}
		/// <summary>
		/// Advances the screenshot steps one frame at a time (1 → 2 → 3) and captures at step 3,
		/// then retries the image post when the listener reports a failure. On a posted image it
		/// adds one to the share counters, re-signs the saved totals and fades label23 in. The fade
		/// gains 0.02 per frame, so the label is fully visible after 50 frames and hidden again
		/// after about 100, when the status moves to 3.
		/// </summary>
		void Check_FB_Share ()
		{	
				if (g_n_Start_Screen_Capture == 1) {
						g_n_Start_Screen_Capture = 2;
						image27.setScale (1f);
				} else if (g_n_Start_Screen_Capture == 2) {
						g_n_Start_Screen_Capture = 3;
						image27.setScale (1f);
				} else if (g_n_Start_Screen_Capture == 3) {
						Application.CaptureScreenshot (screenshotFilename);
						g_n_Start_Screen_Capture = 0;
				}
				if (g_nFB_Share_Status == 1 && FacebookSNSListener.g_n_imagepostfail == 1) {
						FacebookSNSListener.g_n_imagepostfail = 0;
						Publish_Image_On_Facebook ();
				}
				if (g_nFB_Share_Status == 1 && FacebookSNSListener.g_n_imagepost == 1) {
						g_nFB_Share_Status = 2;
						FacebookSNSListener.g_n_imagepost = 2;
						
						// Anti Fraud
						int _nAdvClick = 0;
						if (ES2.Exists (XML_DB.g_lis_BaseValue_S [85].sValue)) {
								_nAdvClick = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [85].sValue);
						}
						if (ES2.Exists (XML_DB.g_lis_BaseValue_S [29].sValue)) {
								g_nRec_FBShare = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [29].sValue);
						}
						if (ES2.Exists (XML_DB.g_lis_BaseValue_S [31].sValue)) {
								g_Rec_Now_nFBShare = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [31].sValue);
						}
						if (ES2.Exists (XML_DB.g_lis_BaseValue_S [39].sValue)) {
								g_nRec_Daily_FBShare = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [39].sValue);
						}
						int _nRec_Version = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [0].sValue);
						int _nRec_nFBShare = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [31].sValue);
						int _npkage_ID = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [30].sValue);
						//-----------
						g_nRec_FBShare++;
						g_Rec_Now_nFBShare++;
						g_nRec_Daily_FBShare++;
						_nAdvClick++;
						//-----------
						_nRec_nFBShare++;
						ES2.Save<int> (_nRec_nFBShare, XML_DB.g_lis_BaseValue_S [31].sValue);
						//-----------
						string _strKey = (string)XML_DB.g_lis_BaseValue_S [210].sValue;
						// The three ints are added together as numbers before the key text is
						// appended, since C# evaluates + from left to right. For example, 1000 + 3
						// + 7 gives "1010" followed by the key text. The same input shape is used
						// in Get_Award, and both must match for the signature under key 102 to
						// agree.
						string _strSC22 = Md5Sum (_nRec_Version + _nRec_nFBShare + _npkage_ID + _strKey).ToLower ();
						ES2.Save<string> (_strSC22, XML_DB.g_lis_BaseValue_S [102].sValue);
						//-----------
						ES2.Save<int> (g_nRec_FBShare, XML_DB.g_lis_BaseValue_S [29].sValue);
						ES2.Save<int> (g_nRec_Daily_FBShare, XML_DB.g_lis_BaseValue_S [39].sValue);
						ES2.Save<int> (_nAdvClick, XML_DB.g_lis_BaseValue_S [85].sValue);
				
						//--------
						g_f_FB_ShareDone_Opacity = 0;
						label23.setOpacity (0);
						label23.setEnabled (true);
				} else if (g_nFB_Share_Status == 2) {
						g_f_FB_ShareDone_Opacity += 0.02f;
						if (g_f_FB_ShareDone_Opacity < 1) {
								label23.setOpacity (g_f_FB_ShareDone_Opacity);
						} else {
								label23.setOpacity (1);
						}
						if (g_f_FB_ShareDone_Opacity > 2) {
								g_nFB_Share_Status = 3;
								label23.setOpacity (0);
								label23.setEnabled (false);
								button16.passive = false;
						}
						button16.label.text = XML_Get_ITEM_Text ("button16", 0);
				}
		}
		void Editor_Input ()
		{
		}
		/// <summary>
		/// Spawns the cars on the first ready frame only. Create_Cars and Create_Cars_Mode10 each
		/// return unless their mode matches, so only one of them builds cars. The minimap update
		/// comes after them so that it uses the final g_nTotalCar.
		/// </summary>
		void InitPlaySet ()
		{
				if (g_nInitPlay == true) {
						g_nInitPlay = false;
						Create_Cars ();
						Create_Cars_Mode10 ();
						Update_Image_PosMap ();
						string strPlayerAct;
						int nSceneID = gDat_Battle.g_s_nSceneID;
						if (g_nPlayerControlType == 1) {
								Touch_Disp_Update (); // update 
						}
				}
		}
		void Arrow_Anim ()
		{
				if (g_fEduOpt > 0f) {
						g_fEduOpt -= 0.04f;
						if (g_nPlayerControlType == 0) {
								image8.setOpacity (g_fEduOpt);
								image9.setOpacity (g_fEduOpt);
								if (g_fEduOpt <= 0f) {
										image8.setEnabled (false);
										image9.setEnabled (false);
								}
						} else {
								image2.setOpacity (g_fEduOpt);
								if (g_fEduOpt <= 0f) {
										image2.setEnabled (false);
								}
						}
				}
		}
		/// <summary>
		/// Android Escape or Home handling, built as a four-state toggle. Pressing in stage 0 opens
		/// the menu and moves to 11, and releasing turns 11 into 1. Pressing in stage 1 closes the
		/// menu, restores time and moves to 10, and releasing turns 10 into 0. The middle stages
		/// stop a held key from reopening or reclosing the menu on every frame.
		/// </summary>
		void AndroidSpecKey ()
		{
				if (Application.platform == RuntimePlatform.Android) {
						if (!Input.GetKey (KeyCode.Escape) && !Input.GetKey (KeyCode.Home)) {        
								if (g_nPopUpMenuStage == 11) {
										g_nPopUpMenuStage = 1;
								} else if (g_nPopUpMenuStage == 10) {
										g_nPopUpMenuStage = 0;
								}
						}
						if (Input.GetKey (KeyCode.Escape) || Input.GetKey (KeyCode.Home)) {
								if (g_nPopUpMenuStage == 0) {
										XML_DB.SndEffect_Play (4);
										container3.setEnabled (true);
										button20.label.text = XML_Get_ITEM_Text ("button20", g_nRec_Sensitive);
										if (g_nGameMode != 10)
												Time.timeScale = 0f;
										g_nPopUpMenuStage = 11;
								} else if (g_nPopUpMenuStage == 1) {
										XML_DB.SndEffect_Play (4);
										container3.setEnabled (false);
										button20.label.text = XML_Get_ITEM_Text ("button20", g_nRec_Sensitive);
										Time.timeScale = 1f;
										g_nPopUpMenuStage = 10;
								}
						}
				}
		}
		/// <summary>
		/// While the result screen is up, it pulses image27's scale from 0.2 up to 1 in steps of
		/// 0.05, holds it until 2.5 and starts over, a cycle of about 46 frames. During a share it
		/// shows the capturing text at frame 15. After frame 60 it loads the saved screenshot into
		/// image33, moves the share to stage 2 and relabels button16 for sending.
		/// </summary>
		void ResultMenu_Anim_Capture ()
		{
				if (container2.enabled == true) {
						g_f_Anim_Opacity += 0.05f;
						if (g_f_Anim_Opacity > 2.5f) {
								g_f_Anim_Opacity = 0.2f;
						}
						if (g_n_Start_Screen_Capture == 0) {
								if (g_f_Anim_Opacity < 1) {
										image27.setScale (g_f_Anim_Opacity);
								} else {
										image27.setScale (1f);
								}
						} else {
								image27.setScale (1f);
						}
						if (g_n_Facebook_Stage == 1) {
								image27.setScale (1f);
						}
						g_nScreenCapture_TimeCount ++;
						if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount == 15) {
								label23.label.text = XML_Get_ITEM_Text ("label23", 1);
								label23.setOpacity (1f);
								label23.setEnabled (true);
						}
						if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount > 60) {
								label23.setOpacity (0f);
								label23.setEnabled (false);
								g_n_Facebook_Stage = 2;
								button16.passive = false;
								string _SC_Path = Application.persistentDataPath + "/" + screenshotFilename;
								byte[] bytes = File.ReadAllBytes (_SC_Path);
								print (bytes);
								
								image33.setEnabled (true);
								Texture2D tempSC2D = new Texture2D (4, 4);
								tempSC2D.LoadImage (bytes);
								image33.image = tempSC2D;						
								g_n_Facebook_logon_status = 1;
								button16.label.text = XML_Get_ITEM_Text ("button16", 5);
						}
				}
		}
		/// <summary>
		/// Runs while the race has not started and the stage is below 9, and keeps the player from
		/// steering. At 2 s it shows "3", from 3 to 4 s "2", and from 4 to 5 s "1". Between 5 and 6
		/// s it starts every car, allows traps and plays GO and the music. After 8 s the GO image
		/// is hidden and the stage set to 9. Each stage check keeps its step to a single frame.
		/// </summary>
		void CountDown ()
		{
				if (g_nBattleStart == 0 && g_nBattleStartCountDownStage < 9) {
						g_nPlayerMoveDir = 0;
						g_fBattleStartCountDown += Time.deltaTime;
						if (g_fBattleStartCountDown >= 2f && g_nBattleStartCountDownStage == 0) {
								image11.setEnabled (true);
								image11.setOpacity (1f);
								image11.image = Resources.Load ("game/CoutDown_3") as Texture;
								image11.fadeTo (0f, 1f);
								g_nBattleStartCountDownStage = 1;
								XML_DB.SndEffect_Play (0);
						}
						if (g_fBattleStartCountDown > 3f && g_fBattleStartCountDown < 4) {
								if (g_nBattleStartCountDownStage == 1) {
										image11.setOpacity (1f);
										image11.image = Resources.Load ("game/CoutDown_2") as Texture;
										image11.fadeTo (0f, 1f);
										g_nBattleStartCountDownStage = 2;
										XML_DB.SndEffect_Play (1);
								}
								image11.image = Resources.Load ("game/CoutDown_2") as Texture;
						} else if (g_fBattleStartCountDown > 4f && g_fBattleStartCountDown < 5) {
								if (g_nBattleStartCountDownStage == 2) {
										image11.setOpacity (1f);
										image11.image = Resources.Load ("game/CoutDown_1") as Texture;
										image11.fadeTo (0f, 1f);
										g_nBattleStartCountDownStage = 3;
										XML_DB.SndEffect_Play (2);
								}
						} else if (g_fBattleStartCountDown > 5f && g_fBattleStartCountDown < 6) {
								if (g_nBattleStartCountDownStage == 3) {
										g_nBattleStartCountDownStage = 8;
										for (int n = 0; n < g_nTotalCar; n++) {
												CarAI_CKIT _car = gobjs_Car [n].GetComponent<CarAI_CKIT> ();
												_car.RunStart (1);
												g_nBattleStart = 1;
										}
										CreateTraps.g_b_Allow = true;
										image11.setEnabled (false);
										image12.setEnabled (true);
										image12.setOpacity (1f);
										image12.setScale (1f);
										image12.fadeTo (0f, 1f);
										image12.scaleTo (3f, 1f);
										XML_DB.SndEffect_Play (3);
										if (g_nSet_SW_Music == 1) {
												bgmMusic.Play ();
												bgmMusic.loop = true;
										}
								}
						} else if (g_fBattleStartCountDown > 8f && g_nBattleStartCountDownStage == 8) {
								g_nBattleStartCountDownStage = 9;
								image12.setEnabled (false);
						}
				}
		}
		/// <summary>
		/// Skips while the pause menu is open. During a boost, image13 shows on frames where the
		/// count mod 6 is 0 and image14 where it is 3, so the two flash in turn every three frames.
		/// The cooling bar tracks the turbo cooldown count, and the boost button returns once the
		/// car allows turbo again.
		/// </summary>
		void SpeedUP_Menu_Effect ()
		{
				if (container3.enabled == true)
						return;
				CarAI_CKIT _CarKit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				if (_CarKit.g_b_SpeedUp == true) {
						g_nGlobalRunCount++;
						if (g_nGlobalRunCount % 6 == 0) {
								image13.setEnabled (true);
								image14.setEnabled (false);
						} else if (g_nGlobalRunCount % 6 == 3) {
								image13.setEnabled (false);
								image14.setEnabled (true);
						} else {
								image13.setEnabled (false);
								image14.setEnabled (false);
						}
				} else {
						g_nGlobalRunCount = 0;
						image13.setEnabled (false);
						image14.setEnabled (false);
				}
				if (_CarKit.g_turbo_n_coolingTime_Count != 0 && _CarKit.g_turbo_b_allow == false) { // STOP SPEED UP COOLING
						progressBar2.setEnabled (true);
						progressBar2.value = _CarKit.g_turbo_n_coolingTime_Count;
				}
				if (button10.enabled == false && _CarKit.g_turbo_b_allow == true) {
						button10.setEnabled (true);
						progressBar2.setEnabled (false);
				}
		}
		/// <summary>
		/// Speed is the rigidbody velocity in m/s times 3.6, rounded to km/h. After more than 30
		/// straight frames below 20 km/h (about one second at 30 fps) the reposition button
		/// appears, and any faster frame hides it and resets the count. Nothing happens before the
		/// car has set its first block.
		/// </summary>
		void Repos_icon ()
		{
				CarAI_CKIT _CarKit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				if(_CarKit.g_Race_nLastSetBlock == -1)
					return ;
				float _nKMH = Mathf.Round (_CarKit.rigidbody.velocity.magnitude * 3.6f);				
				if( _nKMH < 20){
						g_n_repos_time_count ++;
						if( g_n_repos_time_count > 30){ button19.setEnabled (true);}
				}else{
						g_n_repos_time_count = 0;
						if(button19.enabled)
							button19.setEnabled (false);
				}
		}
		/// <summary>
		/// In touch mode, it turns the held direction into steering codes 0 (left), 1 (right) or -1
		/// (none) on every frame. The wrong-way icon follows the car's flag while the racing HUD is
		/// shown.
		/// </summary>
		void Car_Moving ()
		{
				CarAI_CKIT _CarKit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				if (g_nPlayerControlType == 0) {
						if (g_nPlayerMoveDir == -1) {
								_CarKit.Car_Touch_Ctrl (0);
						}
						if (g_nPlayerMoveDir == 1) {
								_CarKit.Car_Touch_Ctrl (1);					
						}
						if (g_nPlayerMoveDir == 0) {
								_CarKit.Car_Touch_Ctrl (-1);
						}
				}
				if (container1.enabled == true) {
						if (_CarKit.g_b_WrongDir) {
								image35.setEnabled (true);
						} else {
								image35.setEnabled (false);
						}
				}
		}
		/// <summary>
		/// Refreshes the item counts only when the car asks for it, then shows lap, speed and lap
		/// time. The time is split into minutes, seconds and hundredths. For example, 83.456 s
		/// shows as 1:23:45, and the same string is stored for the result screen.
		/// </summary>
		void Racing_Menu_Info ()
		{
				CarAI_CKIT _CarKit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				if (_CarKit.g_bReqUIUpdate == true) {
						_CarKit.g_bReqUIUpdate = false;
						g_nRec_Item_Gun = _CarKit.g_nItem_Gun;
						g_nRec_Item_Speed = _CarKit.g_nItem_Speed;
						g_nRec_Item_Missile = _CarKit.g_nItem_Missile;
						g_nRec_Item_Mine = _CarKit.g_nItem_Mine;
						button11.label.text = g_nRec_Item_Gun.ToString ();
						button12.label.text = g_nRec_Item_Missile.ToString ();
						button13.label.text = g_nRec_Item_Mine.ToString ();
				}
				label1.label.text = _CarKit.g_nCircle.ToString () + "  /  " + _CarKit.g_nRace_TotalCircle.ToString ();
				label4.label.text = Mathf.Round (_CarKit.rigidbody.velocity.magnitude * 3.6f).ToString ();
				int _n_min = Mathf.FloorToInt (_CarKit.g_fCircleTime / 60f);
				int _n_sec = Mathf.FloorToInt (_CarKit.g_fCircleTime - _n_min * 60);
				int _n_centsec = Mathf.FloorToInt ((_CarKit.g_fCircleTime - _n_min * 60 - _n_sec) * 100f);
				g_str_niceTime = string.Format ("{0:0}:{1:00}:{2:00}", _n_min, _n_sec, _n_centsec);
				label3.label.text = g_str_niceTime;
		}
		/// <summary>
		/// Live rank while the player is racing: the car count minus the number of opponents the
		/// player is strictly ahead of on accumulated distance. With 6 cars and 3 opponents behind,
		/// the rank is 3. The rank also drives the AI pacing outside mode 10.
		/// </summary>
		void Running_diff_mode ()
		{

				g_bWin = false;
				CarAI_CKIT _CarKit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				if (_CarKit.g_bRun && container2.enabled == false) {
						int _nPlayerRank = g_nTotalCar;
						float _playerLength = _CarKit.g_Race_fAccDistance + _CarKit.g_Race_fRunLength;			
						if (g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3 || g_nGameMode == 10) {
								_nPlayerRank = g_nTotalCar;
		
								for (int n = 1; n < g_nTotalCar; n++) {// from secondplace
										_CarKit = gobjs_Car [n].GetComponent<CarAI_CKIT> ();
										float _length = _CarKit.g_Race_fAccDistance + _CarKit.g_Race_fRunLength;	
										if (_playerLength > _length) {
												_nPlayerRank--;
										}
								}
								label2.label.text = _nPlayerRank.ToString ();
								if (g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3) {
										Monitor_CPU_Car_Speed (_nPlayerRank);
								}
								g_nPlayer_Rank = _nPlayerRank;
						}

						g_strPlayer_Time = g_str_niceTime;
				}
		}
		
		/// <summary>
		/// Runs once the player car stops and the results are still hidden. In mode 10 it only
		/// flags the battle as finished for Result_Mode_Multiplayer. In modes 1 to 3 it swaps to
		/// the result screen, ranks the player, records the best rank per scene, pays the prize for
		/// the top three, carries the score and unlocks the next scene, then styles the outcome by
		/// mode and rank.
		/// </summary>
		void Result_Mode ()
		{
				int _nPlayerRank = g_nTotalCar;
				int n;
				CarAI_CKIT _CarKit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				if (_CarKit.g_bRun == false && container2.enabled == false) {
						if (g_nGameMode == 10) {
								work_ggs.g_n_Battle_Finish = 1;
						}
						if (g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3) {
								container1.setEnabled (false);
								container2.setEnabled (true);
								g_nPrev_View_Type = gDat_Battle.g_nSet_View;
								gDat_Battle.g_nSet_View = 3;
								if (g_b_Hide_FB_Button) {
										button16.setEnabled (false);
										button18.setEnabled (false);
								}
								// Ranks by accumulated race time: each opponent with a larger
								// g_faccRaceTime than the player counts as behind. Update keeps
								// adding time to cars still running, so the player's time is fixed
								// when they stop. For example, with player 90 and others 85, 95
								// and 120, the rank is 4 - 2 = 2.
								float _first_Length = _CarKit.g_faccRaceTime;
								_nPlayerRank = g_nTotalCar;
								
								for (n = 1; n < g_nTotalCar; n++) {// from secondplace
										_CarKit = gobjs_Car [n].GetComponent<CarAI_CKIT> ();
										float _length = _CarKit.g_faccRaceTime;
										if (_length > _first_Length) {
												_nPlayerRank--;
										}
								}
								g_nPlayer_Rank = _nPlayerRank;

								// The default of 8 is above any possible rank, so the first finish
								// on a scene is always stored. The key is base key 196 with the
								// scene ID appended.
								int _nBestTime = 8;
								if (ES2.Exists (XML_DB.g_lis_BaseValue_S [196].sValue + gDat_Battle.g_s_nSceneID)) {
										_nBestTime = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [196].sValue + gDat_Battle.g_s_nSceneID);
								}
								if (g_nPlayer_Rank < _nBestTime) {
										ES2.Save<int> (g_nPlayer_Rank, XML_DB.g_lis_BaseValue_S [196].sValue + gDat_Battle.g_s_nSceneID);
										_nBestTime = g_nPlayer_Rank;
								}
						
								
		
								//-------------------------------
								label5.label.text = _nBestTime.ToString ();

								//-------------------------------
								label6.label.text = g_nPlayer_Rank.ToString ();

								//-------------------------------
								label7.label.text = g_strPlayer_Time;
								
								
								if (g_nPlayer_Rank < 4) {
										// On Count Car Deduct
										string[] _AmountValue;
										
										int _n = 0;
										if (ES2.Exists (XML_DB.g_lis_BaseValue_S [62].sValue)) {
												_n = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [62].sValue);
										}
										_n++;
										ES2.Save<int> (_n, XML_DB.g_lis_BaseValue_S [62].sValue);
										// Prizes come from PrizeType0 split on '_', indexed by
										// rank - 1. For example, "300_200_100" at rank 2 pays 200.
										// The same amount is added to the carried score in modes 2
										// and 3.
										_AmountValue = XML_DB.g_lis_Scene [gDat_Battle.g_s_nSceneID].PrizeType0.Split ('_');
										label8.label.text = _AmountValue [g_nPlayer_Rank - 1];
										int _result = 0;
										_result = int.Parse (_AmountValue [g_nPlayer_Rank - 1]);
										//-- Save to player CASH set
										Get_Award (_result);
										if (g_nGameMode > 1) {
										
												//-------------------------------
												g_nRec_Acc_Score_New = g_nRec_Acc_Score_New + int.Parse (_AmountValue [g_nPlayer_Rank - 1]);
												label26.label.text = g_nRec_Acc_Score_New.ToString ();
												int _nValue = (int)g_nRec_Acc_Score_New;
												ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [107].sValue);
												ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [84].sValue);
										}
										button5.setEnabled (false);
										label22.setEnabled (false);
										// For every scene but the last, it enables Next. The flag
										// for the next scene, under key 13 joined with key 15 and
										// the scene number, counts as 1 when it is missing. While
										// it is 1, label22 is shown and the flag is set to 0, so
										// the label appears once; button5_ClickUp loads the next
										// level directly only once that flag is 0.
										if (gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count - 1) {
												button5.setEnabled (true);
												int _scene = gDat_Battle.g_s_nSceneID + 1;
												string _strKey = XML_DB.g_lis_BaseValue_S [15].sValue + _scene.ToString ();
												int _nV = 1;
												string _str = XML_DB.g_lis_BaseValue_S [13].sValue + _strKey;
												if (ES2.Exists(_str)) {
														_nV = ES2.Load<int> (_str);
												}
												if (_nV == 1) {
														label22.setEnabled (true);
														_nV = 0;
														ES2.Save<int>(_nV, _str);
												}
										}
		
										_CarKit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
										g_nRec_Item_Gun = _CarKit.g_nItem_Gun;
										g_nRec_Item_Speed = _CarKit.g_nItem_Speed;
										g_nRec_Item_Missile = _CarKit.g_nItem_Missile;
										g_nRec_Item_Mine = _CarKit.g_nItem_Mine;
										int _nValue_ = (int)g_nRec_Item_Gun;
										ES2.Save<int> (_nValue_, XML_DB.g_lis_BaseValue_S [1].sValue);
										_nValue_ = (int)g_nRec_Item_Speed;
										ES2.Save<int> (_nValue_, XML_DB.g_lis_BaseValue_S [2].sValue);
										_nValue_ = (int)g_nRec_Item_Missile;
										ES2.Save<int> (_nValue_, XML_DB.g_lis_BaseValue_S [3].sValue);
										_nValue_ = (int)g_nRec_Item_Mine;
										ES2.Save<int> (_nValue_, XML_DB.g_lis_BaseValue_S [4].sValue);
								}
								if (g_nGameMode == 1) {
										ES2.Save<int> (0, XML_DB.g_lis_BaseValue_S [84].sValue);
										button4.setEnabled (false);
										button5.setEnabled (false);					
										image38.setEnabled (false);
										label25.setEnabled (false);
										label26.setEnabled (false);
										label27.setEnabled (false);
		
										Color _color;
										_color = new Color ();
										_color.r = 0;
										_color.g = 255;
										_color.b = 255;
										_color.a = 255;
										label28.label.text = XML_Get_ITEM_Text ("label28", 1);
										label28.setColor (_color);
								} else if (g_nGameMode == 2) {
										Color _color;
										_color = new Color ();
										_color.r = 0;
										_color.g = 255;
										_color.b = 132 / 255f;
										_color.a = 255;
										label28.label.text = XML_Get_ITEM_Text ("label28", 2);
										label28.setColor (_color);
								} else if (g_nGameMode == 3) {
										button4.setEnabled (false);
										Color _color;
										_color = new Color ();
										_color.r = 255;
										_color.g = 128 / 255f;
										_color.b = 128 / 255f;
										_color.a = 255;
										label28.label.text = XML_Get_ITEM_Text ("label28", 3);
										label28.setColor (_color);
										// Finishing outside the top three in mode 3 clears the
										// carried score, in BaseValue 84 and for Menu (button3).
										if (g_nPlayer_Rank >= 4) {
												ES2.Save<int> (0, XML_DB.g_lis_BaseValue_S [84].sValue);
												g_nRec_Acc_Score_New = 0;
										}
										// Clearing the last scene in the top three in mode 3
										// stores 1 under key 214.
										if (gDat_Battle.g_s_nSceneID + 1 == XML_DB.g_lis_Scene.Count && g_nPlayer_Rank < 4) {
												ES2.Save<int> (1, XML_DB.g_lis_BaseValue_S [214].sValue);
										}
								}
								image27.setEnabled (true);
								// Result art uses the BIG5 or GB texture set when that language is
								// active and ENG for every other language.
								string strLang = "ENG";
								if (g_str_Lang == "BIG5" || g_str_Lang == "GB") {
										strLang = g_str_Lang;
								}
								switch (g_nPlayer_Rank) {
								case 1:
										// first place
										image27.image = Resources.Load ("game/over_ui_ordinary_" + strLang) as Texture;
										image28.image = Resources.Load ("track/rank_1") as Texture;
										break;
								case 2:
										image27.image = Resources.Load ("game/over_ui_perfect_" + strLang) as Texture;
										image28.image = Resources.Load ("track/rank_2") as Texture;
										break;
								case 3:
										image27.image = Resources.Load ("game/over_ui_good_" + strLang) as Texture;
										image28.image = Resources.Load ("track/rank_3") as Texture;
										break;
								}
								if (g_nPlayer_Rank > 3) {
										image27.image = Resources.Load ("game/over_ui_failure_" + strLang) as Texture;
										image28.setEnabled (false);
								}
						}
				}
		}
		/// <summary>
		/// Client side of the multiplayer result. It runs once the host's ranking has arrived and
		/// clears the arrival flag. The '~'-separated participant ids fill the rows in order, each
		/// row is matched to a room member for avatar and name, and your own row gives
		/// g_nPlayer_Rank. If your id is not in the ranking, g_nPlayer_Rank keeps its earlier
		/// value.
		/// </summary>
		void Result_Mode_Multiplayer_Come ()
		{
				if (work_ggs.g_Net_n_Result_Come == 1) {
						work_ggs.g_n_Battle_Finish = 2;
						container1.setEnabled (false);
						container2.setEnabled (true);
						container5.setEnabled (true);
						g_nPrev_View_Type = gDat_Battle.g_nSet_View;
						gDat_Battle.g_nSet_View = 3;
						image49.setEnabled (false);
						label19.setEnabled (false);
						label5.setEnabled (false);
						work_ggs.g_Net_n_Result_Come = 0;
						string _strFromHost = work_ggs.g_Net_str_Rank;
						string[] _RankSeat = _strFromHost.Split ('~');
						int n;
						for (n = 0; n < _RankSeat.Length && n < g_lis_ResultGUIItems.Count; n++) {
								g_lis_ResultGUIItems[n].strParticiptant = _RankSeat[n];
						}
						int j;
						string[] _AmountValue = XML_DB.g_lis_Scene [gDat_Battle.g_s_nSceneID].PrizeType0.Split ('_');
						
						for (n = 0; n < g_lis_ResultGUIItems.Count; n++) {
								if (n < g_nTotalCar) {
										for (j = 0; j < work_ggs.g_lis_RoomMemeber.Count; j++) {
												if (work_ggs.g_lis_RoomMemeber [j].bUse && g_lis_ResultGUIItems [n].strParticiptant == work_ggs.g_lis_RoomMemeber [j].ParticipantId) {
														g_lis_ResultGUIItems [n].img_Pic.image = work_ggs.g_lis_RoomMemeber [j].TexProfilePic;
														g_lis_ResultGUIItems [n].img_Pic.setEnabled (true);
														g_lis_ResultGUIItems [n].lblName.label.text = work_ggs.g_lis_RoomMemeber [j].strName;
														if (g_lis_ResultGUIItems [n].strParticiptant == GoogleGPGS.Instance ().GetSelfParticipantId ()) {
																g_nPlayer_Rank = n + 1;
														}
												}
										}
										
										// Show Res
										if (n < 3) {
												g_lis_ResultGUIItems [n].lblScore.label.text = _AmountValue [n];
										}
								}
						}
						if (g_nPlayer_Rank < 4 && g_nPlayer_Rank > 0) {
								// On Count Car Deduct
								int _n = 0;
								if (ES2.Exists (XML_DB.g_lis_BaseValue_S [62].sValue)) {
										_n = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [62].sValue);
								}
								_n++;
								ES2.Save<int> (_n, XML_DB.g_lis_BaseValue_S [62].sValue);

								label6.label.text = g_nPlayer_Rank.ToString ();
								label8.label.text = _AmountValue [g_nPlayer_Rank - 1];
								int _result = 0;
								// The multiplayer prize scales with the number of opponents. For
								// example, 4 cars and a 300 prize give 300 × 3 = 900, which is
								// also added to the totals under keys 248 and 249.
								_result = int.Parse (_AmountValue [g_nPlayer_Rank - 1]) * (g_nTotalCar - 1);
								work_ggs.g_Result_Score_Got = _result;
								//-- Save to player CASH set
								Get_Award (_result);
								
								int _nv = 0;
								if(ES2.Exists(XML_DB.g_lis_BaseValue_S [248].sValue))
										_nv = ES2.Load<int>( XML_DB.g_lis_BaseValue_S [248].sValue);
								_nv += _result;
								ES2.Save<int>(_nv, XML_DB.g_lis_BaseValue_S [248].sValue);// accm

								_nv = 0;
								if(ES2.Exists(XML_DB.g_lis_BaseValue_S [249].sValue))
										_nv = ES2.Load<int>( XML_DB.g_lis_BaseValue_S [249].sValue);
								_nv += _result;
								ES2.Save<int>(_nv, XML_DB.g_lis_BaseValue_S [249].sValue);// accm2

							
								button5.setEnabled (false);
								label22.setEnabled (false);
						}
		
						if (g_nGameMode == 10) {
								ES2.Save<int> (0, XML_DB.g_lis_BaseValue_S [84].sValue);
								button4.setEnabled (false);
								button5.setEnabled (false);					
								image38.setEnabled (false);
								label25.setEnabled (false);
								label26.setEnabled (false);
								label27.setEnabled (false);
				
								Color _color;
								_color = new Color ();
								_color.r = 255;
								_color.g = 128 / 255f;
								_color.b = 0;
								_color.a = 255;
								label28.label.text = XML_Get_ITEM_Text ("label28", 10);
								label28.setColor (_color);
						}		
								image27.setEnabled (true);
								string strLang = "ENG";
								if (g_str_Lang == "BIG5" || g_str_Lang == "GB") {
										strLang = g_str_Lang;
								}
								switch (g_nPlayer_Rank) {
								case 1:
										// first place
										image27.image = Resources.Load ("game/over_ui_ordinary_" + strLang) as Texture;
										image28.image = Resources.Load ("track/rank_1") as Texture;
										break;
								case 2:
										image27.image = Resources.Load ("game/over_ui_perfect_" + strLang) as Texture;
										image28.image = Resources.Load ("track/rank_2") as Texture;
										break;
								case 3:
										image27.image = Resources.Load ("game/over_ui_good_" + strLang) as Texture;
										image28.image = Resources.Load ("track/rank_3") as Texture;
										break;
								}
								if (g_nPlayer_Rank > 3) {
										image27.image = Resources.Load ("game/over_ui_failure_" + strLang) as Texture;
										image28.setEnabled (false);
								}
				}
		}
		
		/// <summary>
		/// Host-side result, triggered when Result_Mode flags the battle as finished in mode 10.
		/// Moving the flag to 2 makes it run once. It records each car's distance and participant
		/// id, sorts the rows by distance from largest down, and, when this device is the host
		/// (g_n_RoomHost 3), sends the '~'-joined ids as message "110". The display and award steps
		/// then mirror Result_Mode_Multiplayer_Come.
		/// </summary>
		void Result_Mode_Multiplayer ()
		{
				if (g_nGameMode == 10) {
						if (work_ggs.g_n_Battle_Finish == 1) {
								work_ggs.g_n_Battle_Finish = 2;
								int _nPlayerRank = g_nTotalCar;
								int n;
								work_ggs.g_n_Battle_Finish = 2;
								container1.setEnabled (false);
								container2.setEnabled (true);
								container5.setEnabled (true);
								g_nPrev_View_Type = gDat_Battle.g_nSet_View;
								gDat_Battle.g_nSet_View = 3;
								if (g_b_Hide_FB_Button) {
										button16.setEnabled (false);
										button18.setEnabled (false);
								}
								image49.setEnabled (false); // info bd
								label19.setEnabled (false);
								label5.setEnabled (false); // my rank
								int j;
								CarAI_CKIT _CarKit;
								for (n = 0; n < g_nTotalCar; n++) {
										_CarKit = gobjs_Car [n].GetComponent<CarAI_CKIT> ();
										g_lis_ResultGUIItems[n].fRacLength = _CarKit.g_Race_fAccDistance + _CarKit.g_Race_fRunLength;			
										g_lis_ResultGUIItems[n].strParticiptant = _CarKit.g_str_ParticipantId;
								}
								// Sort by distance
								n = 0;
								// Exchange sort over the first g_nTotalCar rows: each position n
								// swaps with any later row that went further. For example,
								// distances [50,80,70] become [80,50,70] and then [80,70,50].
								for (n = 0; n < g_nTotalCar - 1; n++) {
										j = n + 1;
										for (; j < g_nTotalCar; j++) {
												if (g_lis_ResultGUIItems [n].fRacLength < g_lis_ResultGUIItems [j].fRacLength) {
														float _length = g_lis_ResultGUIItems [n].fRacLength;
														string _ParticiptantId = g_lis_ResultGUIItems [n].strParticiptant;
														
														g_lis_ResultGUIItems [n].fRacLength = g_lis_ResultGUIItems [j].fRacLength;
														g_lis_ResultGUIItems [n].strParticiptant = g_lis_ResultGUIItems [j].strParticiptant;
														g_lis_ResultGUIItems [j].fRacLength = _length;
														g_lis_ResultGUIItems [j].strParticiptant = _ParticiptantId;
												}		
										}
								}
								
								// Send if only I am host
								if (work_ggs.g_n_RoomHost == 3) {
										string _strFromClient = string.Empty;
										n = 0;
										for (n = 0; n < g_nTotalCar; n++) {
												_strFromClient = _strFromClient + g_lis_ResultGUIItems [n].strParticiptant;
												if (n < g_nTotalCar - 1) {
														_strFromClient = _strFromClient + "~";
												}
										}
		
										string strMsg = work_ggs.Convert2JSON ("110", string.Empty, GoogleGPGS.Instance ().GetSelfParticipantId (), _strFromClient);
										work_ggs.Net_Msg_Send_Reliable (strMsg);
				
								}
								//image67 image68 image69 image70 image71 image72
								//label39 label40 label41 label42 label43 label44
								//label45 label46 label47 label48 label49 label50
				
								string[] _AmountValue = XML_DB.g_lis_Scene [gDat_Battle.g_s_nSceneID].PrizeType0.Split ('_');
								
								for (n = 0; n < g_lis_ResultGUIItems.Count; n++) {
										if (n < g_nTotalCar) {
												for (j = 0; j < work_ggs.g_lis_RoomMemeber.Count; j++) {
														if (work_ggs.g_lis_RoomMemeber [j].bUse && g_lis_ResultGUIItems [n].strParticiptant == work_ggs.g_lis_RoomMemeber [j].ParticipantId) {
																g_lis_ResultGUIItems [n].img_Pic.image = work_ggs.g_lis_RoomMemeber [j].TexProfilePic;
																g_lis_ResultGUIItems [n].img_Pic.setEnabled (true);
																g_lis_ResultGUIItems [n].lblName.label.text = work_ggs.g_lis_RoomMemeber [j].strName;
																if (g_lis_ResultGUIItems [n].strParticiptant == GoogleGPGS.Instance ().GetSelfParticipantId()) {
																		g_nPlayer_Rank = n + 1;
																}
														}
												}
										
												// Show Res
												if (n < 3) {
														g_lis_ResultGUIItems [n].lblScore.label.text = _AmountValue [n];
												}
										}
								}
						
								_CarKit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
								if (g_nPlayer_Rank < 4 && g_nPlayer_Rank > 0) {
										// On Count Car Deduct
										int _n = 0;
										if (ES2.Exists (XML_DB.g_lis_BaseValue_S [62].sValue)) {
												_n = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [62].sValue);
										}
										_n++;
										ES2.Save<int> (_n, XML_DB.g_lis_BaseValue_S [62].sValue);
										label6.label.text = g_nPlayer_Rank.ToString ();
										label8.label.text = _AmountValue [g_nPlayer_Rank - 1];
										int _result = 0;
										_result = int.Parse (_AmountValue [g_nPlayer_Rank - 1]) * (g_nTotalCar - 1);
										work_ggs.g_Result_Score_Got = _result;
										//-- Save to player CASH set
										Get_Award (_result);
										
										int _nv = 0;
										if(ES2.Exists(XML_DB.g_lis_BaseValue_S [248].sValue))
												_nv = ES2.Load<int>( XML_DB.g_lis_BaseValue_S [248].sValue);
										_nv += _result;
										ES2.Save<int>(_nv, XML_DB.g_lis_BaseValue_S [248].sValue);// accm
										
										_nv = 0;
										if(ES2.Exists(XML_DB.g_lis_BaseValue_S [249].sValue))
												_nv = ES2.Load<int>( XML_DB.g_lis_BaseValue_S [249].sValue);
										_nv += _result;
										ES2.Save<int>(_nv, XML_DB.g_lis_BaseValue_S [249].sValue);// accm2
										
										button5.setEnabled (false);										label22.setEnabled (false);
								}
				
								if (g_nGameMode == 10) {
										ES2.Save<int> (0, XML_DB.g_lis_BaseValue_S [84].sValue);
										button4.setEnabled (false);
										button5.setEnabled (false);					
										image38.setEnabled (false);
										label25.setEnabled (false);
										label26.setEnabled (false);
										label27.setEnabled (false);
						
										Color _color;
										_color = new Color ();
										_color.r = 255;
										_color.g = 128 / 255f;
										_color.b = 0;
										_color.a = 255;
										label28.label.text = XML_Get_ITEM_Text ("label28", 10);
										label28.setColor (_color);
								}		
								image27.setEnabled (true);
								string strLang = "ENG";
								if (g_str_Lang == "BIG5" || g_str_Lang == "GB") {
										strLang = g_str_Lang;
								}
								switch (g_nPlayer_Rank) {
								case 1:
										// first place
										image27.image = Resources.Load ("game/over_ui_ordinary_" + strLang) as Texture;
										image28.image = Resources.Load ("track/rank_1") as Texture;
										break;
								case 2:
										image27.image = Resources.Load ("game/over_ui_perfect_" + strLang) as Texture;
										image28.image = Resources.Load ("track/rank_2") as Texture;
										break;
								case 3:
										image27.image = Resources.Load ("game/over_ui_good_" + strLang) as Texture;
										image28.image = Resources.Load ("track/rank_3") as Texture;
										break;
								}
								if (g_nPlayer_Rank > 3) {
										image27.image = Resources.Load ("game/over_ui_failure_" + strLang) as Texture;
										image28.setEnabled (false);
								}
						}
				}
		}
		
		/// <summary>
		/// Eases the anti-slip icon's rotation 35% of the way to its target on each frame. With
		/// anti-slip on, the target is 10 times the auto-slip driving range; otherwise it is 30
		/// times the current steer angle.
		/// </summary>
		void Menu_Wheel_Anim ()
		{
				CarAI_CKIT _CarKit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				if (g_nAntiSlipOut == 1) {
						g_f_Pic_tiring_angle = Mathf.Lerp (g_f_Pic_tiring_angle, 10 * _CarKit.g_f_AutoSlip_DrivingRange, 0.35f);
				} else {
						g_f_Pic_tiring_angle = Mathf.Lerp (g_f_Pic_tiring_angle, 30 * _CarKit.g_fRT_SteerAngle, 0.35f);	
				}
				image29.setRotation (g_f_Pic_tiring_angle);
		}
		
		/// <summary>
		/// True only for points within 300 units of the main camera and less than 90 degrees off
		/// its forward direction, so anything behind the camera is hidden.
		/// </summary>
		bool Check_Visible_In_Camera(Vector3 vPosObj)
		{
				Vector3 _DiffV3 = vPosObj - UnityEngine.Camera.main.transform.position;
				float _Angle = Vector3.Angle(UnityEngine.Camera.main.transform.forward, _DiffV3);
				if(Vector3.Magnitude(_DiffV3) > 300f){
						return false;
				}
				if( _Angle < 90f ){
						return true;
				}
				return false;
		}
		
		/// <summary>
		/// In mode 10, it floats each remote player's avatar over their car. The avatar is raised
		/// by 5 × distance / 300 units, clamped to 1.5–5; a car 60 units away gets 1.5 and one 240
		/// away gets 4. Screen y is flipped because WorldToScreenPoint counts from the bottom.
		/// Avatars of cars out of view are hidden, and your own car never gets one.
		/// </summary>
		void Multiplayer_Other_Pic_Pos_update ()
		{
				if (g_nGameMode == 10) {
						int n;
						for (n = 0; n < g_nTotalCar; n++) {
								CarAI_CKIT _CarKit = gobjs_Car [n].GetComponent<CarAI_CKIT> ();
								if (_CarKit) {
										int j;
										for (j = 0; j < work_ggs.g_lis_RoomMemeber.Count; j++) {
												if (work_ggs.g_lis_RoomMemeber [j].bUse && work_ggs.g_lis_RoomMemeber [j].ParticipantId == _CarKit.g_str_ParticipantId && work_ggs.g_lis_RoomMemeber [j].ParticipantId != GoogleGPGS.Instance ().GetSelfParticipantId()) {
														Rect _r1 = new Rect ();
														Vector3 _MoverV3 = _CarKit.transform.position;
														if (Check_Visible_In_Camera (_MoverV3) == true) {
																float _dist = Vector3.Magnitude (_MoverV3 - UnityEngine.Camera.main.transform.position);
																float offsetY = 5 * _dist / 300f;
																offsetY = Mathf.Clamp (offsetY, 1.5f, 5);
																_MoverV3.y += offsetY;
																
																Vector3 _screenP = UnityEngine.Camera.main.WorldToScreenPoint (_MoverV3);
																if (g_lis_GGSGUIItems [j].img_Pic) {
																		_r1 = g_lis_GGSGUIItems [j].img_Pic.getAbsoluteRect ();
																		Vector2 _v2;
																		_v2.x = _screenP.x - _r1.width / 2f;
																		_v2.y = Screen.height - _screenP.y - _r1.height;
																		g_lis_GGSGUIItems [j].img_Pic.setPosition (_v2);
																		g_lis_GGSGUIItems [j].img_Pic.setEnabled (true);
																}
														} else {
																if (g_lis_GGSGUIItems [j].img_Pic) {
																		g_lis_GGSGUIItems [j].img_Pic.setEnabled (false);
																}
														}
												}
										}
								}
						}
				}
		}
		/// <summary>
		/// Main loop. It returns early until both loaders finish, runs setup once, and handles the
		/// multiplayer start signal and the host's repeated countdown requests. Then it calls the
		/// per-frame steps in a fixed order and adds frame time to each running car's race time.
		/// Every tenth frame it runs the ranking and result methods, whose order lets Result_Mode
		/// flag a multiplayer finish that Result_Mode_Multiplayer handles in the same call, and it
		/// closes the room on request.
		/// </summary>
		void Update ()
		{
				int n, _nCount;
				string strList = string.Empty;
				if (container2.enabled == true) {
						strList = string.Empty;
						for (n = 0; n < work_ggs.g_lis_RoomMemeber.Count; n++) {
								if (work_ggs.g_lis_RoomMemeber [n].bUse) {
										strList = strList + n.ToString () + " used " + work_ggs.g_lis_RoomMemeber [n].bUse.ToString ();
										strList = strList + " participant id " + work_ggs.g_lis_RoomMemeber [n].ParticipantId;
										strList = strList + " rank " + work_ggs.g_lis_RoomMemeber [n].nRank;
										strList = strList + " name " + work_ggs.g_lis_RoomMemeber [n].strName;
										strList = strList + "\n";
								}
						}
				}

				if (XML_DB.g_bLoad_Done == false || gDat_Battle.g_bLoad_Done == false)
						return;
				if (g_bReq_Init == true) {
						g_bReq_Init = false;
						InitG ();
						if (gDat_Battle.g_nSet_View == 0) {
								image3.image = Resources.Load ("game/eye_3") as Texture;
						} else if (gDat_Battle.g_nSet_View == 1) {
								image3.image = Resources.Load ("game/eye_1_T0") as Texture;
						} else if (gDat_Battle.g_nSet_View == 2) {
								image3.image = Resources.Load ("game/eye_1_T1") as Texture;
						}
						print ("set view  " + gDat_Battle.g_nSet_View);
						Language_Update ();
						Update_Direct_Button_Change ();
						Update_Direct_Label_Change ();
						
				}
				// A start signal from the room resets the stage to 0, which lets CountDown leave
				// stage 20 and begin at 2 s.
				if (work_ggs.g_n_CountDownStart == 1) {
						work_ggs.g_n_CountDownStart = 0;
						g_nBattleStartCountDownStage = 0;
				}

				if (g_nBattleStart == 0 && g_nGameMode == 10 && g_nBattleStartCountDownStage == 20 && work_ggs.g_n_RoomHost == 3 && work_ggs.g_n_CountDownStart == 0) {
						g_nMultiplayer_Start_CountDownCount ++;
						if (g_nMultiplayer_Start_CountDownCount > 60) {
								work_ggs.Send2AllCountDown();
								g_nMultiplayer_Start_CountDownCount = 0;
						}
				}
				Editor_Input ();
				Check_FB_Share ();
				Sim_Keyboard ();
				AndroidControlling ();
				InitPlaySet ();
				Arrow_Anim ();
				AndroidSpecKey ();
				ResultMenu_Anim_Capture ();
				CountDown ();
				MapPos_update ();
				Meter_update();
				SpeedUP_Menu_Effect ();
				Car_Moving ();
				Repos_icon ();
				Menu_Wheel_Anim ();
				Opening_Show ();
				Checking_FB_UserInfo ();

				Multiplayer_Other_Pic_Pos_update ();
				// Race time grows only for cars that are running in run stage 1. Result_Mode
				// compares these totals to rank the player.
				for (n = 0; n < g_nTotalCar; n++) {
						CarAI_CKIT _CarKit = gobjs_Car [n].GetComponent<CarAI_CKIT> ();
						if (_CarKit.g_bRun && _CarKit.g_nRunStage == 1) {
								_CarKit.g_faccRaceTime += Time.deltaTime;
						}
				}

				g_nRunCount++;
				if (g_nRunCount < 10) {
						return;
				} else {
						g_nRunCount = 0;
						Racing_Menu_Info ();
						Running_diff_mode ();
						Result_Mode ();
						Result_Mode_Multiplayer ();
						Result_Mode_Multiplayer_Come ();

						// On a room close request, it shows the closed notice, hides the pause
						// menu, leaves the current GoogleGPGS room if there is one and clears the
						// room permission flag.
						if (work_ggs.g_n_RoomCloseReq == 1) {
								g_nRunCount = 0;
								work_ggs.g_n_RoomCloseReq = 0;
								container6.setEnabled (true);
								container3.setEnabled (false);
								GoogleRoom gr = GoogleGPGS.Instance().GetCurrentRoom();
								if( gr != null){
										GoogleGPGS.Instance().LeaveRoom(gr.roomId);
								}
								GoogleGPGSListener.g_n_Allow2Room = 0;
						}
				}
		}
		/// <summary>
		/// Adds the award to the total under key 0, and also to key 217 when that key exists. It
		/// then re-signs the total with the same summed-int-plus-key hash used in Check_FB_Share.
		/// For example, a total of 1000 plus 200, with 3 under key 31 and 7 under key 30, saves
		/// 1200 and hashes "1210" followed by the key text.
		/// </summary>
		void Get_Award (int _Amount)
		{
				// record main
				int _nRec_Version = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [0].sValue);
				int _nRec_nFBShare = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [31].sValue);
				int _npkage_ID = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [30].sValue);
		
				_nRec_Version = _nRec_Version + _Amount;
				if (ES2.Exists (XML_DB.g_lis_BaseValue_S [217].sValue)) {
						int _nSave = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [217].sValue);
						_nSave += _Amount;
						ES2.Save<int> (_nSave, XML_DB.g_lis_BaseValue_S [217].sValue);
				}

				ES2.Save<int> (_nRec_Version, XML_DB.g_lis_BaseValue_S [0].sValue);
				string _strKey = (string)XML_DB.g_lis_BaseValue_S [210].sValue;
				string _strSC22 = Md5Sum (_nRec_Version + _nRec_nFBShare + _npkage_ID + _strKey).ToLower ();
				ES2.Save<string> (_strSC22, XML_DB.g_lis_BaseValue_S [102].sValue);
		}
		/// <summary>
		/// Writes a SCENE listing of track waypoints. It looks up objects named SB_ with the number
		/// padded to three digits (7 → SB_007, 42 → SB_042) up to 299. From 0.2 above each object
		/// it casts up to 1000 units along transform.right, stored as x1..z1, and along its
		/// opposite, stored as x2..z2, and writes one WAYPOINT line per object found.
		/// </summary>
		public void button7_ClickUp (iGUIButton caller)
		{
				// print Node to file ....	
				StreamWriter _SW = null;
				_SW = File.CreateText ("e:\\scene000.TXT");
				_SW.WriteLine ("<SCENE>");
				string _str_ = "aaaa";
				GameObject _gobj;
				Vector3 _v3;
				Quaternion _q4Rot;
				_q4Rot = new Quaternion ();
				Vector3 _v3Left;
				_v3Left = new Vector3 ();
				Vector3 _v3Right;
				_v3Right = new Vector3 ();
				Ray _ray;
				_ray = new Ray ();
				int n;
				for (n = 0; n < 300; n++) {
						if (n < 10) {
								_gobj = GameObject.Find ("SB_00" + n.ToString ());
						} else if (n >= 10 && n < 100) {
								_gobj = GameObject.Find ("SB_0" + n.ToString ());
						} else {
								_gobj = GameObject.Find ("SB_" + n.ToString ());
						}
						if (_gobj) {
								_v3 = _gobj.transform.position;
								_v3.y += 0.2f;
								_ray.origin = _v3;
								_ray.direction = _gobj.transform.right;
								RaycastHit hit;
								if (Physics.Raycast (_ray, out hit, 1000)) {
										_v3Left = hit.point;
								}
								_ray.direction = -_gobj.transform.right;
								if (Physics.Raycast (_ray, out hit, 1000)) {
										_v3Right = hit.point;
								}
								_str_ = string.Format ("<WAYPOINT ID=\"" + n.ToString () + "\" x0=\"" + _v3.x.ToString () + "\" y0=\"" + _v3.y.ToString () + "\" z0=\"" + _v3.z.ToString () + "\" x1=\"" + _v3Left.x.ToString () + "\" y1=\"" + _v3Left.y.ToString () + "\" z1=\"" + _v3Left.z.ToString () + "\" x2=\"" + _v3Right.x.ToString () + "\" y2=\"" + _v3Right.y.ToString () + "\" z2=\"" + _v3Right.z.ToString ()) + "\" >" + n.ToString () + "</WAYPOINT>";
								_SW.WriteLine (_str_);
						}
				}
				_SW.WriteLine ("</SCENE>");
				_SW.Close ();
		}
		

		/// <summary>
		/// Returns to level 1. Below mode 5 it first saves items, the carried score, the game mode
		/// and a return flag under key 86. In mode 10 it marks the game complete and tells the
		/// room.
		/// </summary>
		public void button3_ClickUp (iGUIButton caller)
		{
				XML_DB.SndEffect_Play (4);
		
				if (g_nGameMode < 5) {
						CarAI_CKIT _CarKit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
						g_nRec_Item_Gun = _CarKit.g_nItem_Gun;
						g_nRec_Item_Speed = _CarKit.g_nItem_Speed;
						g_nRec_Item_Missile = _CarKit.g_nItem_Missile;
						g_nRec_Item_Mine = _CarKit.g_nItem_Mine;
						g_nTestValue = 888;
						ES2.Save<int> (1, XML_DB.g_lis_BaseValue_S [86].sValue);
						ES2.Save<int> (g_nGameMode, XML_DB.g_lis_BaseValue_S [87].sValue);//  save gamemode
						int _nValue = (int)g_nRec_Acc_Score_New;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [84].sValue);
						_nValue = (int)g_nRec_Item_Gun;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [1].sValue);
						_nValue = (int)g_nRec_Item_Speed;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [2].sValue);
						_nValue = (int)g_nRec_Item_Missile;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [3].sValue);
						_nValue = (int)g_nRec_Item_Mine;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [4].sValue);
						g_bReqGotoTrackSel = true;
				}
				if (g_nGameMode == 10) {
						work_ggs.g_n_Stage_Game = 5;
						work_ggs.Send2All_Back2ChatRoom_CompleteGame ();
				}
				Application.LoadLevel (1);
		}
		/// <summary>
		/// Retry from the result screen. It saves the player's items, shows the opening overlay at
		/// full opacity and rebuilds the race through reStartGame.
		/// </summary>
		public void button4_ClickUp (iGUIButton caller)
		{
				XML_DB.SndEffect_Play (4);
				CarAI_CKIT _CarKit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				g_nRec_Item_Gun = _CarKit.g_nItem_Gun;
				g_nRec_Item_Speed = _CarKit.g_nItem_Speed;
				g_nRec_Item_Missile = _CarKit.g_nItem_Missile;
				g_nRec_Item_Mine = _CarKit.g_nItem_Mine;
				int _nValue = (int)g_nRec_Item_Gun;
				ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [1].sValue);
				_nValue = (int)g_nRec_Item_Speed;
				ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [2].sValue);
				_nValue = (int)g_nRec_Item_Missile;
				ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [3].sValue);
				_nValue = (int)g_nRec_Item_Mine;
				ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [4].sValue);
				_nValue = (int)g_nRec_Item_Gun;
				ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [1].sValue);
				_nValue = (int)g_nRec_Item_Speed;
				ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [2].sValue);
				_nValue = (int)g_nRec_Item_Missile;
				ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [3].sValue);
				_nValue = (int)g_nRec_Item_Mine;
				ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [4].sValue);
				g_f_Open_FadeOutRate = 1f;
				container4.setEnabled (true);
				reStartGame ();
		}
		/// <summary>
		/// Next track. The level index is the scene + 3, so scene 2 loads level 5, and the next
		/// scene number is clamped to the last scene. When the next scene's unlock flag is already
		/// 0, it saves items and score and loads that level; otherwise it saves progress and
		/// returns to level 1 for track selection.
		/// </summary>
		public void button5_ClickUp (iGUIButton caller)
		{
				XML_DB.SndEffect_Play (4);
				int _scene = gDat_Battle.g_s_nSceneID + 3;
				int _nSceneId = gDat_Battle.g_s_nSceneID + 1;
				if (_nSceneId >= XML_DB.g_lis_Scene.Count) {
						_nSceneId = XML_DB.g_lis_Scene.Count - 1;
				}
				CarAI_CKIT _CarKit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				g_nRec_Item_Gun = _CarKit.g_nItem_Gun;
				g_nRec_Item_Speed = _CarKit.g_nItem_Speed;
				g_nRec_Item_Missile = _CarKit.g_nItem_Missile;
				g_nRec_Item_Mine = _CarKit.g_nItem_Mine;
				string _strKey = XML_DB.g_lis_BaseValue_S[15].sValue + _nSceneId.ToString();
				int _nV = 1;
				if (ES2.Exists(XML_DB.g_lis_BaseValue_S[13].sValue + _strKey)) {
							_nV = ES2.Load<int>(XML_DB.g_lis_BaseValue_S[13].sValue + _strKey);
				}
				if (gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count && _nV == 0) {
					int _nValue = (int)g_nRec_Item_Gun;
					ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [1].sValue);
					_nValue = (int)g_nRec_Item_Speed;
					ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [2].sValue);
					_nValue = (int)g_nRec_Item_Missile;
					ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [3].sValue);
					_nValue = (int)g_nRec_Item_Mine;
					ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [4].sValue);
					_nValue = (int)g_nRec_Item_Gun;
					ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [1].sValue);
					_nValue = (int)g_nRec_Item_Speed;
					ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [2].sValue);
					_nValue = (int)g_nRec_Item_Missile;
					ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [3].sValue);
					_nValue = (int)g_nRec_Item_Mine;
					ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [4].sValue);
					_nValue = (int)g_nRec_Acc_Score_New;
					ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [107].sValue);
					ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [84].sValue);
					Application.LoadLevel (_scene);
					
				} else {
						g_nTestValue = 888;
						ES2.Save<int> (1, XML_DB.g_lis_BaseValue_S [86].sValue);
						ES2.Save<int> (g_nGameMode, XML_DB.g_lis_BaseValue_S [87].sValue);
						int _nValue = (int)g_nRec_Acc_Score_New;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [84].sValue);
						_nValue = (int)g_nRec_Item_Gun;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [1].sValue);
						_nValue = (int)g_nRec_Item_Speed;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [2].sValue);
						_nValue = (int)g_nRec_Item_Missile;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [3].sValue);
						_nValue = (int)g_nRec_Item_Mine;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [4].sValue);
						_nValue = (int)g_nRec_Item_Gun;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [1].sValue);
						_nValue = (int)g_nRec_Item_Speed;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [2].sValue);
						_nValue = (int)g_nRec_Item_Missile;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [3].sValue);
						_nValue = (int)g_nRec_Item_Mine;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [4].sValue);
						_nValue = (int)g_nRec_Acc_Score_New;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [107].sValue);
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [84].sValue);
						g_bReqGotoTrackSel = true;
						Application.LoadLevel (1);
				}
		}
		/// <summary>
		/// Resume: closes the pause menu, restores time and returns the menu state to playing.
		/// </summary>
		public void button6_ClickUp (iGUIButton caller)
		{
				g_nPopUpMenuStage = 0;
				XML_DB.SndEffect_Play (4);
				container3.setEnabled (false);
				Time.timeScale = 1f;
				g_nPopUpMenuStage = 0;
		}
		/// <summary>
		/// Restart from the pause menu. It stops the music and rebuilds the race, restoring time
		/// after reStartGame.
		/// </summary>
		public void button14_ClickUp (iGUIButton caller)
		{
				g_nPopUpMenuStage = 0;
				XML_DB.SndEffect_Play (4);
				bgmMusic.Stop ();
				container3.setEnabled (false);
				g_f_Open_FadeOutRate = 1f;
				container4.setEnabled (true);
				reStartGame ();
				Time.timeScale = 1f;
		}
		/// <summary>
		/// Quit to level 1 from the pause menu. Below mode 5 it saves items and a return flag. In
		/// mode 10 it marks the game unfinished and tells the room.
		/// </summary>
		public void button15_ClickUp (iGUIButton caller)
		{
				g_nPopUpMenuStage = 0;
				XML_DB.SndEffect_Play (4);
				container3.setEnabled (false);
				if (g_nGameMode < 5) {
						Time.timeScale = 1f;
						g_nTestValue = 888;
						ES2.Save<int> (1, XML_DB.g_lis_BaseValue_S [86].sValue);
						ES2.Save<int> (g_nGameMode, XML_DB.g_lis_BaseValue_S [87].sValue);
						CarAI_CKIT _CarKit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
						g_nRec_Item_Gun = _CarKit.g_nItem_Gun;
						g_nRec_Item_Speed = _CarKit.g_nItem_Speed;
						g_nRec_Item_Missile = _CarKit.g_nItem_Missile;
						g_nRec_Item_Mine = _CarKit.g_nItem_Mine;
						int _nValue = (int)g_nRec_Item_Gun;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [1].sValue);
						_nValue = (int)g_nRec_Item_Speed;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [2].sValue);
						_nValue = (int)g_nRec_Item_Missile;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [3].sValue);
						_nValue = (int)g_nRec_Item_Mine;
						ES2.Save<int> (_nValue, XML_DB.g_lis_BaseValue_S [4].sValue);
						g_bReqGotoTrackSel = true;
				}
				if (g_nGameMode == 10) {
						work_ggs.g_n_Stage_Game = 2;
						work_ggs.Send2All_Back2ChatRoom_UnfinishedGame ();
				}
				Application.LoadLevel (1);
		}
		/// <summary>
		/// Applies the language table to the banked buttons, for SEQ 0 rows only. A Name match sets
		/// both text and font size, and a VAR match sets font size only. Font size is scaled by the
		/// aspect ratio divided by 1.777; for example, 4:3 gives about 0.75, so a DFS of 1 becomes
		/// 0.75. When several rows match, the later row wins.
		/// </summary>
		void Update_Direct_Button_Change ()
		{
				int n, _nSeq;
				// ratio
				float _fRatio = (float)Screen.width / Screen.height / 1.777f;
				for (_nSeq = 0; _nSeq < g_lis_igui_btn.Count; _nSeq++) {
						if (g_lis_igui_btn [_nSeq]) {
								for (n = 0; n < g_lis_Lang.Count; n++) {
										if (g_lis_Lang [n].Name == g_lis_igui_btn [_nSeq].variableName && g_lis_Lang [n].SEQ == 0) {
												g_lis_igui_btn [_nSeq].label.text = g_lis_Lang [n].sTEXT;
												g_lis_igui_btn [_nSeq].setDynamicFontSize (g_lis_Lang [n].fDFS * _fRatio);
										}
										if (g_lis_Lang [n].VAR == g_lis_igui_btn [_nSeq].variableName && g_lis_Lang [n].SEQ == 0) {
												g_lis_igui_btn [_nSeq].setDynamicFontSize (g_lis_Lang [n].fDFS * _fRatio);
										}
								}
						}
				}

		}
		/// <summary>
		/// Same pass as for the buttons, applied to the banked labels.
		/// </summary>
		void Update_Direct_Label_Change ()
		{
				int n, _nSeq;
				// ratio
				float _fRatio = (float)Screen.width / Screen.height / 1.777f;
				for (_nSeq = 0; _nSeq < g_lis_igui_lbl.Count; _nSeq++) {
						if (g_lis_igui_lbl [_nSeq]) {
								for (n = 0; n < g_lis_Lang.Count; n++) {
										if (g_lis_Lang [n].Name == g_lis_igui_lbl [_nSeq].variableName && g_lis_Lang [n].SEQ == 0) {
												g_lis_igui_lbl [_nSeq].label.text = g_lis_Lang [n].sTEXT;
												g_lis_igui_lbl [_nSeq].setDynamicFontSize (g_lis_Lang [n].fDFS * _fRatio);
										}
										if (g_lis_Lang [n].VAR == g_lis_igui_lbl [_nSeq].variableName && g_lis_Lang [n].SEQ == 0) {
												g_lis_igui_lbl [_nSeq].setDynamicFontSize (g_lis_Lang [n].fDFS * _fRatio);
										}
								}
						}
				}
		}
		
		/// <summary>
		/// Toggles anti-slip, applies it to the player car and saves it under key 46, the key InitG
		/// reads on load. The pause menu blocks it.
		/// </summary>
		public void image29_Click (iGUIImage caller)
		{
				if (g_nPopUpMenuStage == 1)
						return;
				XML_DB.SndEffect_Play (4);
				if (g_nAntiSlipOut == 0) {
						g_nAntiSlipOut = 1;
				} else {	
						g_nAntiSlipOut = 0;
				}
				AntiSlipOut_Update ();
				ES2.Save<int> (g_nAntiSlipOut, XML_DB.g_lis_BaseValue_S [46].sValue);

		}
		/// <summary>
		/// Reads the saved screenshot and posts it with text chosen by the platform ID. For the
		/// SAMSUNG ID nothing is posted.
		/// </summary>
		private void Publish_Image_On_Facebook ()
		{
				string _SC_Path = Application.persistentDataPath + "/" + screenshotFilename;
				
				byte[] bytes = File.ReadAllBytes (_SC_Path);
				
				if (g_nSel_PlatformID == (int)PlatformID.IOS) {
						FacebookSNS.Instance().PostImage(bytes, "I am playing the [ Furious Wheel HD ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://apps.example/ios/furious-wheel-hd");
				} else if (g_nSel_PlatformID == (int)PlatformID.AMAZON) {
						FacebookSNS.Instance().PostImage(bytes, "I am playing the [ Furious Wheel HD ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://apps.example/amazon/furious-wheel-hd");
				} else if (g_nSel_PlatformID == (int)PlatformID.SAMSUNG){
				} else {
						FacebookSNS.Instance().PostImage(bytes, "I am playing the [ Furious Wheel HD ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://apps.example/android/furious-wheel-hd");
				}
		}
		
		/// <summary>
		/// Share button. With no network it only shows an offline notice. A first press starts the
		/// screenshot steps and makes the button passive. A second press posts the image, sets the
		/// share status to 1 for Check_FB_Share to follow, and resets the share stage.
		/// </summary>
		public void button16_ClickUp (iGUIButton caller)
		{
				XML_DB.SndEffect_Play (4);
				if (Application.internetReachability == NetworkReachability.NotReachable) {
						label23.opacity = 1;
						label23.setEnabled (true);
						label23.label.text = XML_Get_ITEM_Text ("label23", 2);
						return;
				}
				label23.setEnabled (false);
				if (g_n_Facebook_Stage == 0) {
						g_n_Start_Screen_Capture = 1;
						g_n_Facebook_Stage = 1;
						g_nScreenCapture_TimeCount = 0;
			
						button16.label.text = XML_Get_ITEM_Text ("button16", 1);
						button16.passive = true;
				} else { // send data 
						image33.setEnabled (false);
						button16.passive = true;
						Publish_Image_On_Facebook ();

						g_nFB_Share_Status = 1;
						button16.label.text = XML_Get_ITEM_Text ("button16", 6);

						g_n_Facebook_Stage = 0;
						label23.label.text = XML_Get_ITEM_Text ("label23", 0);
						g_n_Facebook_logon_status = 0;
				}
		}
		
		/// <summary>
		/// True when GetHtmlFromUri returns anything. That method catches its own failures and
		/// returns an empty string.
		/// </summary>
		public bool IsConnected (string hostedURL)
		{
				try {
						string htmlResult = GetHtmlFromUri (hostedURL);
						if (htmlResult == string.Empty)
								return false;
						else
								return true;
				} catch (IOException e) {
						return false;
				}
		}
		

		
		/// <summary>
		/// Returns up to the first 80 characters of a 2xx response. The whole buffer is appended,
		/// with unread slots as '\0', so any 2xx answer gives an 80-character string. Other status
		/// codes give an empty string, and any failure is caught and also gives an empty string.
		/// </summary>
		public string GetHtmlFromUri (string resource)
		{
				string html = string.Empty;
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create (resource);
				try {
						using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse()) {
								bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
								if (isSuccess) {
										using (StreamReader reader = new StreamReader (resp.GetResponseStream())) {
												char[] cs = new char[80];
												reader.Read (cs, 0, cs.Length);
												foreach (char ch in cs) {
														html += ch;
												}
										}
								}
						}
				} catch {
						return string.Empty;
				}
				return html;
		}
		
		public void button17_ClickUp (iGUIButton caller)
		{
		}
		
		/// <summary>
		/// Returns the SHA-256 of the input's ASCII bytes as 64 uppercase hex digits. Both callers
		/// lowercase the result before saving it.
		/// </summary>
		public string Md5Sum (string input)
		{	
				System.Security.Cryptography.HashAlgorithm algorithm = System.Security.Cryptography.SHA256.Create ();
				byte[] data = algorithm.ComputeHash (System.Text.Encoding.ASCII.GetBytes (input));
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				for (int i = 0; i < data.Length; i++) {
						sb.Append (data [i].ToString ("X2"));
				}
				return sb.ToString ();
		}
		
		/// <summary>
		/// Toggles the profile picture. While a login is pending (state 2), presses are ignored.
		/// Turning it on loads the picture right away when key 235 records an earlier login, using
		/// the id saved under key 236. Otherwise it starts a login and lets Checking_FB_UserInfo
		/// wait for the user info.
		/// </summary>
		public void button18_ClickUp (iGUIButton caller)
		{
				if (g_n_Show_FB_Profile_Pic == 2)
						return;
				XML_DB.SndEffect_Play (4);
				if (g_n_Show_FB_Profile_Pic == 0) {
						g_n_Show_FB_Profile_Pic = 1;
						button18.label.text = XML_Get_ITEM_Text ("button18", 1);
						if (ES2.Exists (XML_DB.g_lis_BaseValue_S [235].sValue)) {
								g_n_FB_Logon = ES2.Load<int> (XML_DB.g_lis_BaseValue_S [235].sValue);
						}
						if (g_n_FB_Logon == 1) { // had logged
								string _fbid = ES2.Load<string> (XML_DB.g_lis_BaseValue_S [236].sValue);
								StartCoroutine (Load_Facebook_Image (_fbid));
						} else {
								g_n_Show_FB_Profile_Pic = 2;
								g_n_FB_wait_login_count = 0;
								FacebookSNS.Instance ().Login ();
						}
				} else {
						button18.label.text = XML_Get_ITEM_Text ("button18", 0);
						g_n_Show_FB_Profile_Pic = 0;
						image34.setEnabled (false);
				}
		}
		/// <summary>
		/// Downloads the large profile picture for the given id once; the loop breaks after its
		/// first pass. The picture is loaded into Texx2D and shown in image34.
		/// </summary>
		IEnumerator Load_Facebook_Image (string _strFBID)
		{
				Texx2D = new Texture2D (4, 4);
				string url = "http://graph.facebook.com/" + _strFBID + "/picture?type=large";
				while (true) {
						WWW www = new WWW (url);
						yield return www;
						www.LoadImageIntoTexture (Texx2D);
						image34.image = Texx2D;
						image34.setEnabled (true);
						break;
				}
		}
		
		/// <summary>
		/// Touch input while racing with the results hidden. Touch y is flipped to top-origin to
		/// match the button rects. Each touch is tested against brake, accelerate, boost and
		/// reposition in that order. A brake touch suppresses accelerator handling. Because this
		/// runs after Sim_Keyboard, release codes 7 and 9 go out on any frame where no touch covers
		/// those buttons.
		/// </summary>
		void AndroidControlling ()
		{
				if (container2.enabled == true)
						return;
				if (gobjs_Car.Length <= 0)
						return;
				if (g_nBattleStart != 1)
						return;
				Vector3 _vTouch;
				bool _bTouch=false,_bBrake=false, _bAccel=false, _bRocket=false;
				bool _bRepos = false;
				foreach (Touch tcr in Input.touches) {


						_bTouch = true;
						_vTouch = tcr.position;
						
						_vTouch.y = Screen.height - _vTouch.y;
						
						if (button8.rect.Contains (_vTouch)) {
								_bBrake = true;
						} else if (button9.rect.Contains (_vTouch)) {
								_bAccel = true;
						} else if (button10.rect.Contains (_vTouch)) {
								_bRocket = true;
						} else if (button19.rect.Contains (_vTouch)) {
								_bRepos = true;
						}
				}
				if (_bBrake == true) {
						Act_Brake_KeyDown ();
				} else {
						Act_Brake_KeyUp ();
				}
				if (_bBrake != true) {
						if (_bAccel == true) {
								Act_Speed_KeyDown ();
						} else {
								Act_Speed_KeyUp ();
						}
				}
				if (_bRocket == true && button10.enabled == true) {
						Act_SpeedUp_KeyDown ();
				}
				if (_bRepos == true && button19.enabled == true) {
						CarAI_CKIT _CarKit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
						_CarKit.Reposition_ClosePoint ();
				}
		}
		public void button19_ClickUp (iGUIButton caller)
		{
		}
		/// <summary>
		/// Steps the sensitivity 0 to 4 and wraps back to 0. The new value is applied to the player
		/// car and saved under key 33.
		/// </summary>
		public void button20_ClickUp (iGUIButton caller)
		{
				XML_DB.SndEffect_Play (4);
				g_nRec_Sensitive ++;
				if (g_nRec_Sensitive > 4) {
						g_nRec_Sensitive = 0;
				}
				button20.label.text = XML_Get_ITEM_Text ("button20", g_nRec_Sensitive);
				CarAI_CKIT _CarKit = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				switch (g_nRec_Sensitive) {
				case 0:
						_CarKit.g_f_Sensitive = 0.5f;
						break;
				case 1:
						_CarKit.g_f_Sensitive = 0.75f;
						break;
				case 2:
						_CarKit.g_f_Sensitive = 1f;
						break;
				case 3:
						_CarKit.g_f_Sensitive = 1.25f;
						break;
				case 4:
						_CarKit.g_f_Sensitive = 1.5f;
						break;
				}
				
				ES2.Save<int> (g_nRec_Sensitive, XML_DB.g_lis_BaseValue_S [33].sValue);
		}
		
		/// <summary>
		/// Fades the opening overlay while it is shown. It is held in mode 10 while the countdown
		/// waits at stage 20, and disabled once its opacity drops below zero.
		/// </summary>
		void Opening_Show ()
		{
				if (container4.enabled == false)
						return;
				if (g_nBattleStartCountDownStage == 20)
						return;
				g_f_Open_FadeOutRate -= 0.01f;
				container4.opacity = g_f_Open_FadeOutRate;
				if (g_f_Open_FadeOutRate < 0f) {
						container4.setEnabled (false);
				}
		}
		
		/// <summary>
		/// Consumes user info that has arrived by moving the listener flag from 1 to 2, then saves
		/// the login state and user data under keys 235 to 238. While a login is pending it loads
		/// the picture once the info is in. It gives up after 120 frames, about four seconds at 30
		/// fps, or on a reported login failure.
		/// </summary>
		void Checking_FB_UserInfo ()
		{
				if (FacebookSNSListener.g_n_UserInfoArrived == 1) {
						g_n_FB_Logon = 1;
						FacebookSNSListener.g_n_UserInfoArrived = 2;
						g_str_User_ID = FacebookSNSListener.g_str_User_ID;
						g_str_User_Name = FacebookSNSListener.g_str_User_Name;
						g_str_User_Profile = FacebookSNSListener.g_str_User_Profile;
						ES2.Save<int> (g_n_FB_Logon, XML_DB.g_lis_BaseValue_S [235].sValue);
						ES2.Save<string> (g_str_User_ID, XML_DB.g_lis_BaseValue_S [236].sValue);
						ES2.Save<string> (g_str_User_Name, XML_DB.g_lis_BaseValue_S [237].sValue);
						ES2.Save<string> (g_str_User_Profile, XML_DB.g_lis_BaseValue_S [238].sValue);
				}
				if (g_n_Show_FB_Profile_Pic == 2) {
						if (FacebookSNSListener.g_n_UserInfoArrived == 2) {
								g_n_Show_FB_Profile_Pic = 1;
								button18.label.text = XML_Get_ITEM_Text ("button18", 1);
								StartCoroutine (Load_Facebook_Image (g_str_User_ID));
						}
						g_n_FB_wait_login_count++;
						int _n = 120 - g_n_FB_wait_login_count;
						if (g_n_FB_wait_login_count >= 120) {
								g_n_Show_FB_Profile_Pic = 0;
								button18.label.text = XML_Get_ITEM_Text ("button18", 0);
						}
						if (FacebookSNSListener.g_n_loginFail == 1) {
								FacebookSNSListener.g_n_loginFail = 0;
								g_n_Show_FB_Profile_Pic = 0;
								button18.label.text = XML_Get_ITEM_Text ("button18", 0);
						}
				}
		}
		/// <summary>
		/// Loads level 1 and then raises the room close flag. In mode 10 it first sets the game
		/// stage to 12.
		/// </summary>
		public void button21_ClickUp (iGUIButton caller)
		{
				if (g_nGameMode == 10) {
						work_ggs.g_n_Stage_Game = 12;
				}
				Application.LoadLevel (1);
				work_ggs.g_n_RoomCloseReq = 1;
		}
		
		#region Language UPdate
		void Language_Update ()
		{
				SQL_2_LANG ();
		}
				
		/// <summary>
		/// Rebuilds g_lis_Lang from the BTN rows of the current language's XML. Clearing first
		/// means calling it again after a language change leaves no rows from the old language.
		/// </summary>
		void SQL_2_LANG ()
		{
				g_lis_Lang.Clear ();
				TextAsset _txtAsset = (TextAsset)Resources.Load ("xml/" + g_lang_table_name + g_str_Lang, typeof(TextAsset));
				string _str = _txtAsset.ToString ();
				XMLInStream inStream = new XMLInStream (_str);
				inStream.List ("BTN", delegate(XMLInStream entryStream) {
						string _str_Name;
						string _str_VAR;
						string _str_TEXT;
						float _DFS;
						int _SEQ;
						
						entryStream
			            .Attribute("Name", out _str_Name)
							.Attribute("Var", out _str_VAR)
							.Attribute("SEQ", out _SEQ)
							.Attribute("DFS", out _DFS)
							.Attribute("TEXT", out _str_TEXT);
		
						// new command
						clsLang _Lang = new clsLang();
						_Lang.Name = _str_Name;
						_Lang.SEQ = _SEQ;
						_Lang.VAR = _str_VAR;
						_Lang.fDFS = _DFS;
						_Lang.sTEXT = XML_TO_STRING_ADD_LineBreak (_str_TEXT);
						g_lis_Lang.Add (_Lang);
				});
		}
		/// <summary>
		/// Splits on '~' and rejoins with newlines. For example, "Start~Race" becomes
		/// "Start\nRace"; text without '~' is returned as is.
		/// </summary>
		string XML_TO_STRING_ADD_LineBreak (string strSource)
		{
				string _strReturn = "";
				string[] strAR = strSource.Split ('~');
				_strReturn = strAR [0];
				for (int n = 1; n < strAR.Length; n++) {
						_strReturn = _strReturn + "\n" + strAR [n];
				}
				return _strReturn;
		}
		/// <summary>
		/// True when any row has this VAR and SEQ; the first match ends the search.
		/// </summary>
		public static bool CHK_VAR_Exist (string strVar, int nSeq)
		{
				for (int n = 0; n < g_lis_Lang.Count; n++) {
						if (g_lis_Lang [n].VAR == strVar && g_lis_Lang [n].SEQ == nSeq) {
								return true;
						}
				}
				return false;
		}
		/// <summary>
		/// Returns the text of the first row matching VAR and SEQ, or "none" when there is none.
		/// </summary>
		public static string Get_VAR_Text (string strVar, int nSeq)
		{
				string strReturn = "none";
				for (int n = 0; n < g_lis_Lang.Count; n++) {
						if (g_lis_Lang [n].VAR == strVar && g_lis_Lang [n].SEQ == nSeq) {
								return g_lis_Lang [n].sTEXT;
						}
				}
				return strReturn;
		}
		/// <summary>
		/// Returns the font size of the first row matching VAR and SEQ, or 0.5 when there is none.
		/// </summary>
		public static float Get_VAR_DFS (string strVar, int nSeq)
		{
				float nReturn = 0.5f;
				for (int n = 0; n < g_lis_Lang.Count; n++) {
						if (g_lis_Lang [n].VAR == strVar && g_lis_Lang [n].SEQ == nSeq) {
								return g_lis_Lang [n].fDFS;
						}
				}
				return nReturn;
		}
		/// <summary>
		/// Looks up by Name rather than VAR. Returns the first matching row's text, or "none" when
		/// there is no match or before the table is loaded.
		/// </summary>
		public static string XML_Get_ITEM_Text (string strName, int nSeq)
		{
				string strReturn = "none";
				for (int n = 0; n < g_lis_Lang.Count; n++) {
						if (g_lis_Lang [n].Name == strName && g_lis_Lang [n].SEQ == nSeq) {
								return g_lis_Lang [n].sTEXT;
						}
				}
				return strReturn;
		}
		#endregion
}
