/*
 * Handles the world screen's clicks for turning a stored share count into money, showing the daily
 * reward, browsing car part grades and previewing car colors. Each click handler first plays sound
 * effect 0, then switches containers on or off; Set_All_Container_Passive(true) with one container
 * left active keeps input on that dialog. Car views read lis_CarData[g_nCarSel], where nL_* is the
 * installed level, nSel_* the previewed level and nB_* the level the preview is compared with to
 * offer buying. Part text comes from XML_DB.g_lis_cardetail rows matched on type nT and level nLv,
 * split on '_'. Progress is saved with ES2 under key strings from XML_DB.g_lis_BaseValue_S.
 */
using UnityEngine;
using System;

using iGUI;

public partial class iGUICode_World : MonoBehaviour {

	/// <summary>
	/// Converts the number of shares typed in label132 into money. int.Parse throws if the label
	/// text is not a whole number. A value of zero or less returns before anything is saved. Each
	/// converted share adds g_lis_BaseValue_I[12].nValue to the money, the running total and the
	/// accumulated counter, and removes one share. For example, 3 shares at a rate of 10 add 30 to
	/// each sum and subtract 3 from g_obs_Now_nFBShare.
	/// </summary>
	public void button77_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play( 0 );
		int n_cost = int.Parse( label132.label.text );
		
		if( n_cost <= 0 )
			return;
		
		// Converting more shares than are held, or failing SecureCheck_value(0), skips the change.
		// The label refresh and all four saves below still run.
		if( n_cost > 0 && n_cost <= ( int )g_obs_Now_nFBShare && SecureCheck_value(0) ) 
		{			
			g_n_Acc_AdvFBsCoins += n_cost * ( int )XML_DB.g_lis_BaseValue_I[12].nValue;
			
			g_obs_nMoney		+= n_cost * (int)XML_DB.g_lis_BaseValue_I[12].nValue;
			g_n_Total2Money		+= n_cost * (int)XML_DB.g_lis_BaseValue_I[12].nValue;
			g_obs_Now_nFBShare	-= n_cost;
			
			// SecureCheck_value is called with 0 before the change and with 2 after it, so the
			// change sits between the two calls.
			SecureCheck_value(2);
		}
		
		Update_Label_moeny_now();
		
		// Every value is saved as int under the key string at its table index, so a later load
		// gets back what is on screen now.
		n_cost = (int)g_obs_nMoney;			ES2.Save<int>( n_cost , ( string )XML_DB.g_lis_BaseValue_S[0].sValue );
		ES2.Save<int>( g_n_Acc_AdvFBsCoins,	( string )XML_DB.g_lis_BaseValue_S[63].sValue );
		
		n_cost = (int)g_obs_Now_nFBShare;	ES2.Save<int>( n_cost , ( string )XML_DB.g_lis_BaseValue_S[31].sValue );
		n_cost = g_n_Total2Money;			ES2.Save<int>( n_cost , ( string )XML_DB.g_lis_BaseValue_S[217].sValue );

		// label136 is hidden by button85 when this dialog opens and shown again after any
		// conversion attempt.
		label136.setEnabled( true );
			
		// The dialog is refilled from the remaining share count. The second label shows that count
		// times 50000 in currency format with no decimals, so 2 shares display as 100000 in the
		// current culture's currency style.
		int var_Size = (int)g_obs_Now_nFBShare;

		label132.label.text = var_Size.ToString();
		label134.label.text = (var_Size * 50000).ToString( "c0" );
		
	}
	
	/// <summary>
	/// Closes the share dialog and gives input back to container29 only, not to every container.
	/// </summary>
	public void button78_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play( 0 );
		container28.setEnabled( false );
		container29.passive = false;
	}



	/// <summary>
	/// Closes container29 and clears the passive flag on all containers.
	/// </summary>
	public void button82_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play( 0 );
		Set_All_Container_Passive( false );
		container29.setEnabled( false );
	}	


	
	/// <summary>
	/// Always hides label128 and button71. They come back only when the interstitial stage is 1 and
	/// SmartAdListener reports a received interstitial. In that case container27 is reopened with
	/// its texts reloaded, button83 is made passive and g_n_InterAd_Mode is set to 0.
	/// </summary>
	public void button83_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play( 0 );
		
		label128.setEnabled( false );
		button71.setEnabled( false );
		
		if( g_n_InterAdv_Stage == 1 && SmartAdListener.g_b_receiveinterstitialAd ) {			
			label126.label.text		= XML_Get_ITEM_Text( "label126", 0 );
			button71.label.text		= XML_Get_ITEM_Text( "button71", 0 );
			button71.setEnabled( true );
			Set_All_Container_Passive( true );
			container27.setEnabled( true );
			container27.passive		= false;
			button83.passive		= true;
			g_n_InterAd_Mode		= 0;
		}
	}
	
	// Start Car Detail ------------------------------------------
	public void button84_ClickUp( iGUIButton caller ) {
		// Passes the part type last drawn by CarDetail_Display_Update to CarDetail_Select.
		// button84 is enabled only when the previewed grade differs from the installed one and no
		// buy offer is shown for it.
		XML_DB.SndEffect_Play( 0 );
		CarDetail_Select( g_n_Car_Detail_Sel );
	}

	public void button85_ClickUp( iGUIButton caller ) {
		// Opens the share dialog container28 on top of passive containers and fills it with the
		// current share count using the same formula as the refresh after a conversion.
		XML_DB.SndEffect_Play( 0 );
		label136.setEnabled( false );
		Set_All_Container_Passive( true );
		container28.setEnabled( true );
		container28.passive = false;
				
		int var_Size = (int)g_obs_Now_nFBShare;

		label132.label.text = var_Size.ToString();
		label134.label.text = (var_Size * 50000).ToString( "c0" );
	}
		
	public void button87_ClickUp( iGUIButton caller ) {
		// Closes the daily reward dialog and gives input back to every container.
		XML_DB.SndEffect_Play( 0 );
		Set_All_Container_Passive( false );
		container30.setEnabled( false );
	}

	public void button88_ClickUp( iGUIButton caller ) {
		// Fills the reward dialog from the g_n_daily_reward_* fields, which keep the last granted
		// amounts, so pressing it again shows the same numbers. Daily_Reward calls it directly
		// after granting. The labels run speed, mine, missile, gun, unlike the item order used
		// when granting.
		XML_DB.SndEffect_Play( 0 );
		
		label141.label.text = "+" + g_n_daily_reward_speed.ToString();
		label142.label.text = "+" + g_n_daily_reward_mine.ToString();
		label143.label.text = "+" + g_n_daily_reward_missile.ToString();
		label144.label.text = "+" + g_n_daily_reward_gun.ToString();
		
		Set_All_Container_Passive( true );
		container30.setEnabled( true );
		container30.passive = false;
	}
	
	// Checked once a start, after the start-up check has run and while no other dialog is up.
	// More than a day after the last reward, one shop pack of each item is granted, saved and shown.
	void Daily_Reward() {
		// A nonzero stage means this start has already run the check, and the first-time flag
		// suppresses the reward altogether.
		if( g_n_DailyReward_Stage != 0 || g_b_DailyRewardFirstTime )
			return;
		
		// While any of these three dialogs is open the method returns with the stage still 0, so a
		// later call tries again.
		if( container19.enabled || container24.enabled || container25.enabled )
			return;
		
		// The stage is set before the time test, so even when no reward is due the check is not
		// repeated this start.
		g_n_DailyReward_Stage = 1;
		
		// Whole seconds counted from DateTime's tick origin in local time, in the same unit as the
		// saved timestamp.
		long now_seconds = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
		// More than 86400 seconds must have passed since the last grant. With a last time of 1000,
		// a now of 87400 gives nothing and 87401 grants.
		if( now_seconds <= g_nLastTime_DailyReward + 86400 )
			return;
		
		// The clock restarts at the claim moment, so the next reward is due a day after this
		// claim, not a day after the previous due time.
		g_nLastTime_DailyReward		= now_seconds;
		// The amounts are the Quantity of the first four entries of XML_DB.g_lis_Item, read here
		// as speed, gun, missile, mine in that order.
		g_n_daily_reward_speed		= XML_DB.g_lis_Item[0].Quantity;
		g_n_daily_reward_gun		= XML_DB.g_lis_Item[1].Quantity;
		g_n_daily_reward_missile	= XML_DB.g_lis_Item[2].Quantity;
		g_n_daily_reward_mine		= XML_DB.g_lis_Item[3].Quantity;
		
		g_nRec_Item_Speed	+= g_n_daily_reward_speed;
		g_nRec_Item_Gun		+= g_n_daily_reward_gun;
		g_nRec_Item_Missile	+= g_n_daily_reward_missile;
		g_nRec_Item_Mine	+= g_n_daily_reward_mine;
		
		// New inventory totals are saved first, then the granted amounts and the timestamp (as
		// long), so the dialog contents survive a restart.
		ES2.Save<int>( ( int )g_nRec_Item_Gun,		( string )XML_DB.g_lis_BaseValue_S[1].sValue );
		ES2.Save<int>( ( int )g_nRec_Item_Speed,	( string )XML_DB.g_lis_BaseValue_S[2].sValue );
		ES2.Save<int>( ( int )g_nRec_Item_Missile,	( string )XML_DB.g_lis_BaseValue_S[3].sValue );
		ES2.Save<int>( ( int )g_nRec_Item_Mine,		( string )XML_DB.g_lis_BaseValue_S[4].sValue );
		
		ES2.Save<int>( g_n_daily_reward_speed,		( string )XML_DB.g_lis_BaseValue_S[64].sValue );
		ES2.Save<int>( g_n_daily_reward_mine,		( string )XML_DB.g_lis_BaseValue_S[65].sValue );
		ES2.Save<int>( g_n_daily_reward_gun,		( string )XML_DB.g_lis_BaseValue_S[66].sValue );
		ES2.Save<int>( g_n_daily_reward_missile,	( string )XML_DB.g_lis_BaseValue_S[67].sValue );
		ES2.Save<long>( g_nLastTime_DailyReward,	( string )XML_DB.g_lis_BaseValue_S[68].sValue );
		
		// Shows the dialog with the amounts just granted.
		button88_ClickUp( button88 );
	}
	
	/// <summary>
	/// Builds the summary of the installed levels (nL_*) of all six part types. It fills label39
	/// with engine, turbo and gears, and label5 with wheels, brake and suspension. Each type scans
	/// the whole table, and if several rows match, the last one wins. Grades are shown as level
	/// plus one, so level 0 reads as grade 1.
	/// </summary>
	void CarDetail_Display_FULL() {
		string strContent	= string.Empty;
		string strArea		= string.Empty;
		string[] arrPart;
		
		for( int i = 0; i < XML_DB.g_lis_cardetail.Count; i ++ ) {
			
			if( XML_DB.g_lis_cardetail[i].nT == 1 && XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nL_Engine ) {
				strContent	= XML_DB.g_lis_cardetail[i].strContent;
				arrPart		= strContent.Split('_');
				
				int n_grade	= lis_CarData[g_nCarSel].nL_Engine + 1;
				
				// The engine block assigns rather than appends, so it starts the first panel. If
				// no engine row matches, the turbo text starts an empty string.
				strArea  = XML_Get_ITEM_Text( "label6", 1 ) + " "	+ n_grade + "\n";
				// Engine content needs at least three '_' parts, otherwise indexing throws
				// IndexOutOfRangeException.
				strArea += " "				+ XML_Get_ITEM_Text( "label6", 2 ) + " "	+ arrPart[ 0 ] 	+ " km/h\n";
				strArea += " "				+ XML_Get_ITEM_Text( "label6", 3 ) + " "	+ arrPart[ 1 ]	+ "\n";
				strArea += " "				+ XML_Get_ITEM_Text( "label6", 4 ) + " "	+ arrPart[ 2 ]	+ "\n\n";
				
				// label42 gets the engine's first part alone as a speed in km/h.
				label42.label.text			= arrPart[ 0 ] + " km/h";
			}
		}
		
		for( int i = 0; i < XML_DB.g_lis_cardetail.Count; i ++ ) {
			if( XML_DB.g_lis_cardetail[i].nT == 2 && XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nL_Turbo ) {
				strContent	= XML_DB.g_lis_cardetail[i].strContent;
				arrPart		= strContent.Split( '_' );
				
				int n_grade	= lis_CarData[g_nCarSel].nL_Turbo + 1;
				
				strArea		+= XML_Get_ITEM_Text( "label6", 5 ) + " "	+ n_grade	+ "\n";
				// Turbo uses parts 0, 2 and 3, skipping part 1, so its content needs at least four
				// parts.
				strArea		+= " "				+ XML_Get_ITEM_Text( "label6", 6 ) + " "	+ arrPart[ 0 ] 	+ "%\n";
				strArea		+= " "				+ XML_Get_ITEM_Text( "label6", 7 ) + " "	+ arrPart[ 2 ] 	+ "\n";
				strArea		+= " "				+ XML_Get_ITEM_Text( "label6", 8 ) + " "	+ arrPart[ 3 ]	+ "\n\n";
			}
		}
		
		for( int i = 0; i < XML_DB.g_lis_cardetail.Count; i ++ ) {
			if( XML_DB.g_lis_cardetail[i].nT == 3 && XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nL_Gears ) {
				strContent	= XML_DB.g_lis_cardetail[i].strContent;
				arrPart		= strContent.Split( '_' );
				
				int n_grade	= lis_CarData[g_nCarSel].nL_Gears + 1;
				
				strArea		+= XML_Get_ITEM_Text( "label6", 9 ) + " "	+ n_grade	+ "\n";
				// Gears needs five parts, all written on one line separated by spaces.
				strArea		+= " "				+ XML_Get_ITEM_Text( "label6", 10 ) + " "	+ arrPart[ 0 ];
				strArea		+= " "				+ arrPart[ 1 ];
				strArea		+= " "				+ arrPart[ 2 ];
				strArea		+= " "				+ arrPart[ 3 ];
				strArea		+= " "				+ arrPart[ 4 ]	+ "\n\n";
			}
		}
		
		label39.label.text = strArea;
		
		for( int i = 0; i < XML_DB.g_lis_cardetail.Count; i ++ ) {
			if( XML_DB.g_lis_cardetail[i].nT == 4 && XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nL_Wheels ) {
				strContent	= XML_DB.g_lis_cardetail[i].strContent;
				arrPart		= strContent.Split( '_' );
				
				int n_grade	= lis_CarData[g_nCarSel].nL_Wheels + 1;
				
				// Assigning here starts the second panel. When no wheels row matches, strArea
				// still holds the label39 text and the brake and suspension lines are appended
				// after it.
				strArea  = XML_Get_ITEM_Text( "label6", 12 ) + " "	+ n_grade + "\n";
				strArea += " "				+ XML_Get_ITEM_Text( "label6", 13 ) + " "	+ arrPart[ 0 ]	+ "\n\n";
			}
		}

		for( int i = 0; i < XML_DB.g_lis_cardetail.Count; i ++ ) {
			if( XML_DB.g_lis_cardetail[i].nT == 5 && XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nL_Brake ) {
				strContent	= XML_DB.g_lis_cardetail[i].strContent;
				arrPart		= strContent.Split( '_' );
				
				int n_grade	= lis_CarData[g_nCarSel].nL_Brake + 1;
				
				strArea		+= XML_Get_ITEM_Text( "label6", 14 ) + " "	+ n_grade	+ "\n";
				strArea		+= " "				+ XML_Get_ITEM_Text( "label6", 15 ) + " "	+ arrPart[ 0 ]	+ "\n\n";
			}
		}
		
		for( int i = 0; i < XML_DB.g_lis_cardetail.Count; i ++ ) {
			if( XML_DB.g_lis_cardetail[i].nT == 6 && XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nL_Susp ) {
				strContent	= XML_DB.g_lis_cardetail[i].strContent;
				arrPart		= strContent.Split( '_' );
				
				int n_grade	= lis_CarData[g_nCarSel].nL_Susp + 1;
				
				strArea		+= XML_Get_ITEM_Text( "label6", 16 ) + " "	+ n_grade	+ "\n";
				strArea		+= " "				+ XML_Get_ITEM_Text( "label6", 17 ) + " "	+ arrPart[ 0 ]	+ "\n";
				strArea		+= " "				+ XML_Get_ITEM_Text( "label6", 18 ) + " "	+ arrPart[ 1 ]	+ "\n";
				strArea		+= " "				+ XML_Get_ITEM_Text( "label6", 19 ) + " "	+ arrPart[ 2 ]	+ "\n\n";
			}
		}
		
		label5.label.text	= strArea;
	}
	
	/// <summary>
	/// Copies every installed level of the current car into its preview level. Tab handlers call
	/// this after CarDetail_Display_Update, so that drawing reads the nSel_* values from before the
	/// reset.
	/// </summary>
	void CarDetail_Sel_Reset() {
		lis_CarData[g_nCarSel].nSel_Engine		= lis_CarData[g_nCarSel].nL_Engine;
		lis_CarData[g_nCarSel].nSel_Turbo		= lis_CarData[g_nCarSel].nL_Turbo;
		lis_CarData[g_nCarSel].nSel_Gears		= lis_CarData[g_nCarSel].nL_Gears;
		lis_CarData[g_nCarSel].nSel_Wheels		= lis_CarData[g_nCarSel].nL_Wheels;	
		lis_CarData[g_nCarSel].nSel_Brake		= lis_CarData[g_nCarSel].nL_Brake;
		lis_CarData[g_nCarSel].nSel_Susp		= lis_CarData[g_nCarSel].nL_Susp;
	}

	/// <summary>
	/// Draws one view of the detail screen: 0 for the full view, 1 to 6 for a single part shown at
	/// its previewed level. Any other value only resets the tabs, hides button84 and leaves both
	/// arrow buttons enabled.
	/// </summary>
	void CarDetail_Display_Update( int _type ) {
		// All display reset 
		button90.style.normal.background		= button90.style.onNormal.background;
		
		// Every tab's normal background is set back to its onNormal image; the chosen tab is then
		// given its onHover image inside the switch.
		button91.style.normal.background		= button91.style.onNormal.background;
		button92.style.normal.background		= button92.style.onNormal.background;
		button93.style.normal.background		= button93.style.onNormal.background;
		button96.style.normal.background		= button96.style.onNormal.background;
		button97.style.normal.background		= button97.style.onNormal.background;
		button3.style.normal.background			= button3.style.onNormal.background;	
		
		// Re-applying the saved color discards any color being previewed. -1 means no saved color.
		if( lis_CarData[g_nCarSel].nColor != -1 )
			Change_Car_Skin( lis_CarData[g_nCarSel].nColor );
		
		// Remembered so button84 knows which part to apply.
		g_n_Car_Detail_Sel = _type;
		
		if( _type >= 1 && _type <7 ) {
			container33.setEnabled( false );
			container35.setEnabled( true );
			button95.setEnabled( false );
		}
		
		string strContent	= string.Empty;
		string strArea		= string.Empty;
		string[] arrPart;
		int n_grade			= -1;
		// Disabled by default. Only the not-for-sale branch of a part case can turn it back on.
		button84.setEnabled( false );
		
		switch( _type ) {
		
		// Full
		case 0:
			container33.setEnabled( true );
			container35.setEnabled( false );
			button95.setEnabled( false );
			button90.style.normal.background = button90.style.onHover.background;
			break;
			
		// Car Parts Begin ( from 1 to 6 )
		// Engine
		case 1:
			// n_grade keeps the previewed level for the arrow checks at the end; for case 0 it
			// stays -1.
			n_grade = lis_CarData[g_nCarSel].nSel_Engine;
			
			for( int i = 0; i < XML_DB.g_lis_cardetail.Count; i ++ ) {
				if( XML_DB.g_lis_cardetail[i].nT == _type && XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Engine ) {
					strContent	= XML_DB.g_lis_cardetail[i].strContent;
					arrPart		= strContent.Split( '_' );
					
					int n_value  = lis_CarData[g_nCarSel].nSel_Engine + 1;
					strArea  = XML_Get_ITEM_Text( "label6", 0 ) + " " + n_value + "\n";
					strArea += XML_Get_ITEM_Text( "label6", 2 ) + " " + arrPart[ 0 ] + " km/h\n";
					strArea += XML_Get_ITEM_Text( "label6", 3 ) + " " + arrPart[ 1 ] + "\n";
					strArea += XML_Get_ITEM_Text( "label6", 4 ) + " " + arrPart[ 2 ];
					label6.label.text = strArea;
					// A preview above the nB_ level offers two ways to buy. button110 shows the
					// full price nP. button111 shows half of it, cut down by integer division
					// (1501 gives 750), together with the fixed number 5.
					if( lis_CarData[g_nCarSel].nSel_Engine > lis_CarData[g_nCarSel].nB_Engine ) {
						label35.setEnabled( true );
						button110.setEnabled( true );
						button111.setEnabled( true );
						button84.setEnabled( false );
						button110.label.text = XML_Get_ITEM_Text( "button110", 0 ) + "\n( $" + XML_DB.g_lis_cardetail[i].nP + " )";
						n_value = (int)XML_DB.g_lis_cardetail[i].nP / 2;
						button111.label.text = XML_Get_ITEM_Text( "button111", 0 ) + "\n( $" + n_value + " & ADc: " + 5 + " )";
					} else {
						label35.setEnabled( false );
						button110.setEnabled( false );
						button111.setEnabled( false );
						// Otherwise the buy options are hidden, and button84 is offered only if
						// the preview differs from what is installed.
						if( lis_CarData[g_nCarSel].nL_Engine != lis_CarData[g_nCarSel].nSel_Engine )
							button84.setEnabled( true );
					}
				}
			}
			button91.style.normal.background = button91.style.onHover.background;
			break;
			
		// Turbo
		case 2:
			// Same pattern as the engine, with turbo parts 0, 2 and 3.
			n_grade = lis_CarData[g_nCarSel].nSel_Turbo;
			for( int i = 0; i < XML_DB.g_lis_cardetail.Count; i ++ ) {
				if( XML_DB.g_lis_cardetail[i].nT == _type && XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Turbo ) {
					strContent	= XML_DB.g_lis_cardetail[i].strContent;
					arrPart		= strContent.Split( '_' );
					
					int n_value  = lis_CarData[g_nCarSel].nSel_Turbo + 1;
					strArea  = XML_Get_ITEM_Text( "label6", 0 ) + " " + n_value + "\n";
					strArea += XML_Get_ITEM_Text( "label6", 6 ) + " " + arrPart[ 0 ] + "%\n";
					strArea += XML_Get_ITEM_Text( "label6", 7 ) + " " + arrPart[ 2 ] + "\n";
					strArea += XML_Get_ITEM_Text( "label6", 8 ) + " " + arrPart[ 3 ];
					label6.label.text = strArea;
					if( lis_CarData[g_nCarSel].nSel_Turbo > lis_CarData[g_nCarSel].nB_Turbo ) {
						label35.setEnabled( true );
						button110.setEnabled( true );
						button111.setEnabled( true );
						button84.setEnabled( false );
						button110.label.text = XML_Get_ITEM_Text( "button110", 0 ) + "\n( $" + XML_DB.g_lis_cardetail[i].nP + " )";
						n_value = (int)XML_DB.g_lis_cardetail[i].nP / 2;
						button111.label.text = XML_Get_ITEM_Text( "button111", 0 ) + "\n( $" + n_value + " & ADc: " + 5 + " )";
					} else {
						label35.setEnabled( false );
						button110.setEnabled( false );
						button111.setEnabled( false );
						if( lis_CarData[g_nCarSel].nL_Turbo != lis_CarData[g_nCarSel].nSel_Turbo )
							button84.setEnabled( true );				
					}						
				}
			}
			button92.style.normal.background = button92.style.onHover.background;
			break;
			
		// Gears	
		case 3:
			// Same pattern. The gears rows print five values, each tagged with its index [0] to
			// [4].
			n_grade = lis_CarData[g_nCarSel].nSel_Gears;
			button93.style.normal.background = button93.style.onHover.background;
			for( int i = 0; i < XML_DB.g_lis_cardetail.Count; i ++ ) {
				if( XML_DB.g_lis_cardetail[i].nT == _type && XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Gears ) {
					strContent	= XML_DB.g_lis_cardetail[i].strContent;
					arrPart		= strContent.Split( '_' );
					
					int n_value  = lis_CarData[g_nCarSel].nSel_Gears + 1;
					strArea  = XML_Get_ITEM_Text( "label6", 0 ) + " " + n_value + "\n";
					strArea += XML_Get_ITEM_Text( "label6", 11 ) + "[0]: " + arrPart[ 0 ] + "\n";
					strArea += XML_Get_ITEM_Text( "label6", 11 ) + "[1]: " + arrPart[ 1 ] + "\n";
					strArea += XML_Get_ITEM_Text( "label6", 11 ) + "[2]: " + arrPart[ 2 ] + "\n";
					strArea += XML_Get_ITEM_Text( "label6", 11 ) + "[3]: " + arrPart[ 3 ] + "\n";
					strArea += XML_Get_ITEM_Text( "label6", 11 ) + "[4]: " + arrPart[ 4 ] + "\n";
					label6.label.text = strArea;
					if( lis_CarData[g_nCarSel].nSel_Gears > lis_CarData[g_nCarSel].nB_Gears ) {
						label35.setEnabled( true );
						button110.setEnabled( true );
						button111.setEnabled( true );
						button84.setEnabled( false );
						button110.label.text = XML_Get_ITEM_Text( "button110", 0 ) + "\n( $" + XML_DB.g_lis_cardetail[i].nP + " )";
						n_value = (int)XML_DB.g_lis_cardetail[i].nP / 2;
						button111.label.text = XML_Get_ITEM_Text( "button111", 0 ) + "\n( $" + n_value + " & ADc: " + 5 + " )";
					} else {
						label35.setEnabled( false );
						button110.setEnabled( false );
						button111.setEnabled( false );
						if( lis_CarData[g_nCarSel].nL_Gears != lis_CarData[g_nCarSel].nSel_Gears )
							button84.setEnabled( true );					
					}
				}
			}
			break;
			
		// Tires Wheels  
		case 4:
			// Same pattern with a single value; wheels and brake both use part 0 only.
			n_grade = lis_CarData[g_nCarSel].nSel_Wheels;
			button96.style.normal.background = button96.style.onHover.background;
			for( int i = 0; i < XML_DB.g_lis_cardetail.Count; i ++ ) {
				if( XML_DB.g_lis_cardetail[i].nT == _type && XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Wheels ) {
					strContent	= XML_DB.g_lis_cardetail[i].strContent;
					arrPart		= strContent.Split( '_' );
					
					int n_value  = lis_CarData[g_nCarSel].nSel_Wheels + 1;
					strArea  = XML_Get_ITEM_Text( "label6", 0 ) + " " + n_value + "\n";
					strArea += XML_Get_ITEM_Text( "label6", 13 ) + " " + arrPart[ 0 ] + "\n";
					label6.label.text = strArea;
					if( lis_CarData[g_nCarSel].nSel_Wheels > lis_CarData[g_nCarSel].nB_Wheels ) {
						label35.setEnabled( true );
						button110.setEnabled( true );
						button111.setEnabled( true );
						button84.setEnabled( false );
						button110.label.text = XML_Get_ITEM_Text( "button110", 0 ) + "\n( $" + XML_DB.g_lis_cardetail[i].nP + " )";
						n_value = (int)XML_DB.g_lis_cardetail[i].nP / 2;
						button111.label.text = XML_Get_ITEM_Text( "button111", 0 ) + "\n( $" + n_value + " & ADc: " + 5 + " )";
					} else {
						label35.setEnabled( false );
						button110.setEnabled( false );
						button111.setEnabled( false );		
						if( lis_CarData[g_nCarSel].nL_Wheels != lis_CarData[g_nCarSel].nSel_Wheels )
							button84.setEnabled( true );	
					}	
				}
			}
			break;
			
		// Brake
		case 5:
			n_grade = lis_CarData[g_nCarSel].nSel_Brake;
			button97.style.normal.background = button97.style.onHover.background;
			for( int i = 0; i < XML_DB.g_lis_cardetail.Count; i ++ ) {
				if( XML_DB.g_lis_cardetail[i].nT == _type && XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Brake ) {
					strContent	= XML_DB.g_lis_cardetail[i].strContent;
					arrPart		= strContent.Split( '_' );
					
					int n_value  = lis_CarData[g_nCarSel].nSel_Brake + 1;
					strArea  = XML_Get_ITEM_Text( "label6", 0 ) + " " + n_value + "\n";
					strArea += XML_Get_ITEM_Text( "label6", 15 ) + " " + arrPart[ 0 ] + "\n";
					label6.label.text = strArea;
					if( lis_CarData[g_nCarSel].nSel_Brake > lis_CarData[g_nCarSel].nB_Brake ) {
						label35.setEnabled( true );
						button110.setEnabled( true );
						button111.setEnabled( true );
						button84.setEnabled( false );
						button110.label.text = XML_Get_ITEM_Text( "button110", 0 ) + "\n( $" + XML_DB.g_lis_cardetail[i].nP + " )";
						n_value = (int)XML_DB.g_lis_cardetail[i].nP / 2;
						button111.label.text = XML_Get_ITEM_Text( "button111", 0 ) + "\n( $" + n_value + " & ADc: " + 5 + " )";
					} else {
						label35.setEnabled( false );
						button110.setEnabled( false );
						button111.setEnabled( false );	
						if( lis_CarData[g_nCarSel].nL_Brake != lis_CarData[g_nCarSel].nSel_Brake )
							button84.setEnabled( true );
					}
				}
			}
			break;
			
		// Suspension
		case 6:
			// Same pattern with three suspension values.
			n_grade = lis_CarData[g_nCarSel].nSel_Susp;
			button3.style.normal.background = button3.style.onHover.background;
			for( int i = 0; i < XML_DB.g_lis_cardetail.Count; i ++ ) {
				if( XML_DB.g_lis_cardetail[i].nT == _type && XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Susp ) {
					strContent	= XML_DB.g_lis_cardetail[i].strContent;
					arrPart		= strContent.Split( '_' );
					int n_value  = lis_CarData[g_nCarSel].nSel_Susp + 1;
					strArea  = XML_Get_ITEM_Text( "label6", 0 ) + " " + n_value + "\n";
					strArea += XML_Get_ITEM_Text( "label6", 17 ) + " " + arrPart[ 0 ] + "\n";
					strArea += XML_Get_ITEM_Text( "label6", 18 ) + " " + arrPart[ 1 ] + "\n";
					strArea += XML_Get_ITEM_Text( "label6", 19 ) + " " + arrPart[ 2 ] + "\n";
					label6.label.text = strArea;
					if( lis_CarData[g_nCarSel].nSel_Susp > lis_CarData[g_nCarSel].nB_Susp ) {
						label35.setEnabled( true );
						button110.setEnabled( true );
						button111.setEnabled( true );
						button84.setEnabled( false );
						button110.label.text = XML_Get_ITEM_Text( "button110", 0 ) + "\n( $" + XML_DB.g_lis_cardetail[i].nP + " )";
						n_value = (int)XML_DB.g_lis_cardetail[i].nP / 2;
						button111.label.text = XML_Get_ITEM_Text( "button111", 0 ) + "\n( $" + n_value + " & ADc: " + 5 + " )";
					} else {
						label35.setEnabled( false );
						button110.setEnabled( false );
						button111.setEnabled( false );		
						if( lis_CarData[g_nCarSel].nL_Susp != lis_CarData[g_nCarSel].nSel_Susp )
							button84.setEnabled( true );
					}	
				}							
			}
			break;				
		}
		
		// Both arrows are enabled first. Grade 0 then disables button99 and grade 3 disables
		// button100, so the arrows stop at levels 0 and 3. The full view's -1 leaves both enabled.
		button99.setEnabled( true );
		button100.setEnabled( true );
		if( n_grade == 0 )
			button99.setEnabled( false );
		else if( n_grade == 3 )
			button100.setEnabled( false );
	}
	
	/// <summary>
	/// Shows the full view and drops any part previews for the current car.
	/// </summary>
	public void button90_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play( 0 );
		
		if( lis_CarData[g_nCarSel].nColor != -1 )
			Change_Car_Skin( lis_CarData[g_nCarSel].nColor );
		
		CarDetail_Display_Update(0);
		CarDetail_Sel_Reset();
	}
	
	/// <summary>
	/// The tab handlers for types 1 to 6 all follow this order: draw the part, call
	/// CarDetail_Grade_Arrow(0), then reset the previews to the installed levels.
	/// </summary>
	public void button91_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play( 0 );
		CarDetail_Display_Update(1);
		CarDetail_Grade_Arrow(0);
		CarDetail_Sel_Reset();	
	}
	
	public void button92_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play( 0 );
		CarDetail_Display_Update(2);
		CarDetail_Grade_Arrow(0);
		CarDetail_Sel_Reset();	
	}
		
	public void button93_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play( 0 );
		CarDetail_Display_Update(3);
		CarDetail_Grade_Arrow(0);
		CarDetail_Sel_Reset();	
	}
	
	public void button96_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play( 0 );
		CarDetail_Display_Update(4);
		CarDetail_Grade_Arrow(0);
		CarDetail_Sel_Reset();
	}
	
	public void button97_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play( 0 );
		CarDetail_Display_Update(5);
		CarDetail_Grade_Arrow(0);
		CarDetail_Sel_Reset();	
	}
	
	public void button3_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play( 0 );
		CarDetail_Display_Update(6);
		CarDetail_Grade_Arrow(0);
		CarDetail_Sel_Reset();
	}
	
	/// <summary>
	/// Leaves the detail screen for container31, dropping part previews and any color preview by
	/// re-applying the saved skin.
	/// </summary>
	public void button94_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play( 0 );
		
		CarDetail_Sel_Reset();
		
		container32.setEnabled( false );
		container33.setEnabled( false );
		container35.setEnabled( false );
		container31.setEnabled( true );
		
		if( lis_CarData[g_nCarSel].nColor != -1 )
			Change_Car_Skin( lis_CarData[g_nCarSel].nColor );
			
	}
	
	/// <summary>
	/// Records the color in g_n_Cur_Sel_Car_Color and applies it to the current car's model. The
	/// model is found by the tag made from the string at g_lis_BaseValue_S[78] followed by the car
	/// index. If no active object carries that tag, target is null and GetComponentsInChildren
	/// throws. Every carSkin under the object receives Skin_Change with the car index and color.
	/// </summary>
	void Change_Car_Skin( int _nColor ) {
		g_n_Cur_Sel_Car_Color		= _nColor;
	
		string str_temp				= ( string )XML_DB.g_lis_BaseValue_S[78].sValue + g_nCarSel;
		
		var target = GameObject.FindWithTag( str_temp );
		
		carSkin[] target_script = target.GetComponentsInChildren<carSkin>();
		
		foreach( carSkin child in target_script )
			child.Skin_Change( g_nCarSel, _nColor );

	}
	
	/// <summary>
	/// Color swatches 0 to 3 preview a color on the model without saving it. button95 is offered
	/// only when the previewed color differs from the saved nColor.
	/// </summary>
	public void image95_Click( iGUIImage caller ) {
		Car_Color_Action( 0 );
		XML_DB.SndEffect_Play( 0 );
		Change_Car_Skin( 0 );
		
		if( lis_CarData[g_nCarSel].nColor != 0 )
			button95.setEnabled( true );
		else
			button95.setEnabled( false );
	}
		
	public void image96_Click( iGUIImage caller ) {
		Car_Color_Action( 0 );
		XML_DB.SndEffect_Play( 0 );
		Change_Car_Skin( 1 );
		
		if( lis_CarData[g_nCarSel].nColor != 1 )
			button95.setEnabled( true );
		else
			button95.setEnabled( false );		
	}
	
	public void image97_Click( iGUIImage caller ) {
		Car_Color_Action( 0 );
		XML_DB.SndEffect_Play( 0 );
		Change_Car_Skin( 2 );
		
		if( lis_CarData[g_nCarSel].nColor != 2 )
			button95.setEnabled( true );
		else
			button95.setEnabled( false );		
	}
	
	public void image100_Click( iGUIImage caller ) {
		Car_Color_Action( 0 );
		XML_DB.SndEffect_Play( 0 );
		Change_Car_Skin( 3 );
		
		if( lis_CarData[g_nCarSel].nColor != 3 )
			button95.setEnabled( true );
		else
			button95.setEnabled( false );		
	}
	
	/// <summary>
	/// Passes 1 to Car_Color_Action. The swatch handlers enable this button only while a color
	/// other than the saved one is previewed.
	/// </summary>
	public void button95_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play( 0 );
		Car_Color_Action( 1 );
	}
	// End Car Detail ------------------------------------------
}
