/*
 * Drives part of a Unity GUI screen for cars. It gathers the screen's labels, buttons and
 * containers into shared collections, keeps an image widget refreshed from a web download, and
 * prices and unlocks cars or car colours. Car_Color_Action and Car_Action each run in two modes.
 * One mode rewrites a button caption and sets its passive flag from the player's money and
 * counters. The other checks the same costs, deducts them, records the change in lis_CarData and
 * persists it with ES2.Save. Prices are underscore-separated integer strings from
 * XML_DB.g_lis_Car[g_nCarSel], and mode names and save keys are strings from
 * XML_DB.g_lis_BaseValue_S.
 */
using UnityEngine;
using System.Collections;
using System;
using iGUI;
//-------------------------------------------------------------- Please do not change this part
public partial class iGUICode_World : MonoBehaviour 
{
	//-------------------------------------------------------------- 
	void Add_Label_To_Bank()
	{

		// Appends each widget to g_lis_igui_lbl, g_lis_igui_btn and g_lis_igui_Container in the
		// order written. Nothing here clears those collections first, so a second call appends
		// every widget again. A number skipped in the sequence means that widget is not
		// registered.
		g_lis_igui_lbl.Add(label2);
		g_lis_igui_lbl.Add(label3);
		g_lis_igui_lbl.Add(label4);
		g_lis_igui_lbl.Add(label5);
		g_lis_igui_lbl.Add(label6);
		g_lis_igui_lbl.Add(label8);
		g_lis_igui_lbl.Add(label9);
		g_lis_igui_lbl.Add(label10);
		g_lis_igui_lbl.Add(label11);
		g_lis_igui_lbl.Add(label12);
		g_lis_igui_lbl.Add(label13);
		g_lis_igui_lbl.Add(label14);
		g_lis_igui_lbl.Add(label15);
		g_lis_igui_lbl.Add(label16);
		g_lis_igui_lbl.Add(label17);
		g_lis_igui_lbl.Add(label18);
		g_lis_igui_lbl.Add(label19);
		g_lis_igui_lbl.Add(label21);
		g_lis_igui_lbl.Add(label23);
		g_lis_igui_lbl.Add(label24);
		g_lis_igui_lbl.Add(label25);
		g_lis_igui_lbl.Add(label34);
		g_lis_igui_lbl.Add(label35);
		g_lis_igui_lbl.Add(label37);
		g_lis_igui_lbl.Add(label38);
		g_lis_igui_lbl.Add(label39);
		g_lis_igui_lbl.Add(label41);
		g_lis_igui_lbl.Add(label42);
		g_lis_igui_lbl.Add(label43);
		g_lis_igui_lbl.Add(label46);
		g_lis_igui_lbl.Add(label47);
		g_lis_igui_lbl.Add(label48);
		g_lis_igui_lbl.Add(label49);
		g_lis_igui_lbl.Add(label50);
		g_lis_igui_lbl.Add(label51);
		g_lis_igui_lbl.Add(label52);
		g_lis_igui_lbl.Add(label53);
		g_lis_igui_lbl.Add(label54);
		g_lis_igui_lbl.Add(label55);
		g_lis_igui_lbl.Add(label56);
		g_lis_igui_lbl.Add(label57);
		g_lis_igui_lbl.Add(label58);
		g_lis_igui_lbl.Add(label59);
		g_lis_igui_lbl.Add(label60);
		g_lis_igui_lbl.Add(label61);
		g_lis_igui_lbl.Add(label62);
		g_lis_igui_lbl.Add(label63);
		g_lis_igui_lbl.Add(label64);
		g_lis_igui_lbl.Add(label65);
		g_lis_igui_lbl.Add(label66);
		g_lis_igui_lbl.Add(label67);
		g_lis_igui_lbl.Add(label68);
		g_lis_igui_lbl.Add(label69);
		g_lis_igui_lbl.Add(label70);
		g_lis_igui_lbl.Add(label71);
		g_lis_igui_lbl.Add(label72);
		g_lis_igui_lbl.Add(label73);
		g_lis_igui_lbl.Add(label74);
		g_lis_igui_lbl.Add(label75);
		g_lis_igui_lbl.Add(label76);
		g_lis_igui_lbl.Add(label77);
		g_lis_igui_lbl.Add(label78);
		g_lis_igui_lbl.Add(label79);
		g_lis_igui_lbl.Add(label80);
		g_lis_igui_lbl.Add(label81);
		g_lis_igui_lbl.Add(label82);
		g_lis_igui_lbl.Add(label83);
		g_lis_igui_lbl.Add(label84);
		g_lis_igui_lbl.Add(label85);
		g_lis_igui_lbl.Add(label86);
		g_lis_igui_lbl.Add(label87);
		g_lis_igui_lbl.Add(label88);
		g_lis_igui_lbl.Add(label89);
		g_lis_igui_lbl.Add(label90);
		g_lis_igui_lbl.Add(label91);
		g_lis_igui_lbl.Add(label92);
		g_lis_igui_lbl.Add(label93);
		g_lis_igui_lbl.Add(label94);
		g_lis_igui_lbl.Add(label95);
		g_lis_igui_lbl.Add(label96);
		g_lis_igui_lbl.Add(label97);
		g_lis_igui_lbl.Add(label98);
		g_lis_igui_lbl.Add(label99);
		g_lis_igui_lbl.Add(label100);
		g_lis_igui_lbl.Add(label101);
		g_lis_igui_lbl.Add(label102);
		g_lis_igui_lbl.Add(label103);
		g_lis_igui_lbl.Add(label104);
		g_lis_igui_lbl.Add(label105);
		g_lis_igui_lbl.Add(label106);
		g_lis_igui_lbl.Add(label107);
		g_lis_igui_lbl.Add(label114);
		g_lis_igui_lbl.Add(label115);
		g_lis_igui_lbl.Add(label116);
		g_lis_igui_lbl.Add(label117);
		g_lis_igui_lbl.Add(label118);
		g_lis_igui_lbl.Add(label119);
		g_lis_igui_lbl.Add(label120);
		g_lis_igui_lbl.Add(label121);
		g_lis_igui_lbl.Add(label122);
		g_lis_igui_lbl.Add(label123);
		g_lis_igui_lbl.Add(label124);
		g_lis_igui_lbl.Add(label125);
		g_lis_igui_lbl.Add(label126);
		g_lis_igui_lbl.Add(label127);
		g_lis_igui_lbl.Add(label128);
		g_lis_igui_lbl.Add(label129);
		g_lis_igui_lbl.Add(label130);
		g_lis_igui_lbl.Add(label131);
		g_lis_igui_lbl.Add(label132);
		g_lis_igui_lbl.Add(label133);
		g_lis_igui_lbl.Add(label134);
		g_lis_igui_lbl.Add(label135);
		g_lis_igui_lbl.Add(label136);
		g_lis_igui_lbl.Add(label137);
		g_lis_igui_lbl.Add(label138);
		g_lis_igui_lbl.Add(label140);
		g_lis_igui_lbl.Add(label141);
		g_lis_igui_lbl.Add(label142);
		g_lis_igui_lbl.Add(label143);
		g_lis_igui_lbl.Add(label144);
		g_lis_igui_lbl.Add(label145);
		g_lis_igui_lbl.Add(label146);
		g_lis_igui_lbl.Add(label147);
		g_lis_igui_lbl.Add(label148);
		g_lis_igui_lbl.Add(label149);
		g_lis_igui_lbl.Add(label151);
		g_lis_igui_lbl.Add(label152);
		g_lis_igui_lbl.Add(label155);
		g_lis_igui_lbl.Add(label156);
		g_lis_igui_lbl.Add(label157);

		g_lis_igui_btn.Add(button1);
		g_lis_igui_btn.Add(button2);
		g_lis_igui_btn.Add(button3);
		g_lis_igui_btn.Add(button4);
		g_lis_igui_btn.Add(button5);
		g_lis_igui_btn.Add(button6);
		g_lis_igui_btn.Add(button7);
		g_lis_igui_btn.Add(button8);
		g_lis_igui_btn.Add(button9);
		g_lis_igui_btn.Add(button10);
		g_lis_igui_btn.Add(button11);
		g_lis_igui_btn.Add(button12);
		g_lis_igui_btn.Add(button13);
		g_lis_igui_btn.Add(button14);
		g_lis_igui_btn.Add(button15);
		g_lis_igui_btn.Add(button16);
		g_lis_igui_btn.Add(button17);
		g_lis_igui_btn.Add(button18);
		g_lis_igui_btn.Add(button19);
		g_lis_igui_btn.Add(button20);
		g_lis_igui_btn.Add(button21);
		g_lis_igui_btn.Add(button22);
		g_lis_igui_btn.Add(button23);
		g_lis_igui_btn.Add(button24);
		g_lis_igui_btn.Add(button25);
		g_lis_igui_btn.Add(button28);
		g_lis_igui_btn.Add(button29);
		g_lis_igui_btn.Add(button30);
		g_lis_igui_btn.Add(button31);
		g_lis_igui_btn.Add(button32);
		g_lis_igui_btn.Add(button33);
		g_lis_igui_btn.Add(button34);
		g_lis_igui_btn.Add(button35);
		g_lis_igui_btn.Add(button36);
		g_lis_igui_btn.Add(button37);
		g_lis_igui_btn.Add(button38);
		g_lis_igui_btn.Add(button39);
		g_lis_igui_btn.Add(button40);
		g_lis_igui_btn.Add(button41);
		g_lis_igui_btn.Add(button42);
		g_lis_igui_btn.Add(button43);
		g_lis_igui_btn.Add(button47);
		g_lis_igui_btn.Add(button48);
		g_lis_igui_btn.Add(button49);
		g_lis_igui_btn.Add(button50);
		g_lis_igui_btn.Add(button51);
		g_lis_igui_btn.Add(button52);
		g_lis_igui_btn.Add(button53);
		g_lis_igui_btn.Add(button54);
		g_lis_igui_btn.Add(button55);
		g_lis_igui_btn.Add(button57);
		g_lis_igui_btn.Add(button60);
		g_lis_igui_btn.Add(button61);
		g_lis_igui_btn.Add(button62);
		g_lis_igui_btn.Add(button63);
		g_lis_igui_btn.Add(button64);
		g_lis_igui_btn.Add(button66);
		g_lis_igui_btn.Add(button67);
		g_lis_igui_btn.Add(button68);
		g_lis_igui_btn.Add(button69);
		g_lis_igui_btn.Add(button70);
		g_lis_igui_btn.Add(button71);
		g_lis_igui_btn.Add(button72);
		g_lis_igui_btn.Add(button73);
		g_lis_igui_btn.Add(button74);
		g_lis_igui_btn.Add(button77);
		g_lis_igui_btn.Add(button78);
		g_lis_igui_btn.Add(button81);
		g_lis_igui_btn.Add(button82);
		g_lis_igui_btn.Add(button83);
		g_lis_igui_btn.Add(button84);
		g_lis_igui_btn.Add(button85);
		g_lis_igui_btn.Add(button87);
		g_lis_igui_btn.Add(button88);
		g_lis_igui_btn.Add(button90);
		g_lis_igui_btn.Add(button91);
		g_lis_igui_btn.Add(button92);
		g_lis_igui_btn.Add(button93);
		g_lis_igui_btn.Add(button94);
		g_lis_igui_btn.Add(button95);
		g_lis_igui_btn.Add(button96);
		g_lis_igui_btn.Add(button97);
		g_lis_igui_btn.Add(button98);
		g_lis_igui_btn.Add(button99);
		g_lis_igui_btn.Add(button100);
		g_lis_igui_btn.Add(button110);
		g_lis_igui_btn.Add(button111);
		g_lis_igui_btn.Add(button112);

		// Insertion order follows these lines rather than the numbers, so container34 is added
		// before container19.
		g_lis_igui_Container.Add(container3);
		g_lis_igui_Container.Add(container4);
		g_lis_igui_Container.Add(container5);
		g_lis_igui_Container.Add(container6);
		g_lis_igui_Container.Add(container7);
		g_lis_igui_Container.Add(container8);
		g_lis_igui_Container.Add(container9);
		g_lis_igui_Container.Add(container10);
		g_lis_igui_Container.Add(container11);
		g_lis_igui_Container.Add(container12);
		g_lis_igui_Container.Add(container15);
		g_lis_igui_Container.Add(container34);
		g_lis_igui_Container.Add(container19);
		g_lis_igui_Container.Add(container20);
		g_lis_igui_Container.Add(container21);
		g_lis_igui_Container.Add(container22);
		g_lis_igui_Container.Add(container23);
		g_lis_igui_Container.Add(container24);
		g_lis_igui_Container.Add(container25);
		g_lis_igui_Container.Add(container26);
		g_lis_igui_Container.Add(container27);
		g_lis_igui_Container.Add(container28);
		g_lis_igui_Container.Add(container29);
		g_lis_igui_Container.Add(container30);
	}
	//-------------------------------------------------------------- 
	System.Collections.IEnumerator Load_Facebook_Image()
	{
		print("aaaa");
		
		// One texture object is created once and reused for every download, so image5 keeps
		// referring to the same instance. LoadImageIntoTexture replaces its size and contents, so
		// the 4x4 size and format here are only starting values.
		Texx2D = new Texture2D(4, 4, TextureFormat.DXT1, false);

		string url = "http://graph.facebook.com/123456789012/picture?type=square";



		// The loop has no exit. Each pass issues a fresh request, waits for it to finish and
		// reloads the texture, so the image is fetched again as soon as the previous fetch
		// completes, for as long as the coroutine runs.
		while(true)
		{
			WWW www = new WWW(url);
			
			yield return www;
			
			www.LoadImageIntoTexture(Texx2D);
			image5.image = Texx2D; 
		}
	}
	
	void doLogic()
	{

		// Each call starts another independent download loop alongside any loop already running.
		StartCoroutine(Load_Facebook_Image());
	}
	/// <summary>
	/// _Act 0 refreshes button95's caption and passive flag from the colour price of the selected
	/// car, and _Act 1 buys that colour; any other value does nothing. The price string holds two
	/// parts, e.g. "5000_3" gives nPrice 5000 and nAdvClick 3. int.Parse throws if a part is
	/// missing or not an integer.
	/// </summary>
	void Car_Color_Action(int _Act)
	{			
		string st = "";
		string[] strarr;
		
		if(_Act == 0)
		{
			string str = XML_Get_ITEM_Text("button95", 0);
			st = XML_DB.g_lis_Car[g_nCarSel].strColor_P;
			strarr = st.Split('_');
	
		
			int nPrice = int.Parse(strarr[0]);
			int nAdvClick = int.Parse(strarr[1]);	
		
			// "c0" formats nPrice as currency with no decimals in the current culture, e.g. 5000
			// becomes "$5,000" under en-US. The second field is shown unformatted after the string
			// at index 70.
			button95.label.text = str + "\n" + nPrice.ToString("c0") + XML_DB.g_lis_BaseValue_S[70].sValue + strarr[1];
			// button95 is left non-passive only when both g_obs_nMoney and g_obs_Now_nAdvClick
			// cover their parts of the cost.
			if(g_obs_nMoney >= nPrice && g_obs_Now_nAdvClick >= nAdvClick)
			{
				button95.passive = false;
			}
			else
			{
				button95.passive = true;
			}
			
		
		}
		if(_Act == 1)
		{
			st = XML_DB.g_lis_Car[g_nCarSel].strColor_P;
			strarr = st.Split('_');
			
			int nPrice = int.Parse(strarr[0]);
			int nAdvClick = int.Parse(strarr[1]);	
			// Buying adds floors the display check lacks: the price must be at least 3000, the
			// counter cost at least 3, and SecureCheck_value(0) must return true. With "5000_3",
			// money 6000 and counter 4, the purchase goes through and leaves money 1000 and
			// counter 1.
			if(g_obs_nMoney >= nPrice && g_obs_Now_nAdvClick >= nAdvClick && nPrice >= 3000 && nAdvClick>= 3 && SecureCheck_value(0))
			{
				g_obs_nMoney -= nPrice;
				g_obs_Now_nAdvClick -= nAdvClick;
				// The colour stored is g_n_Cur_Sel_Car_Color, which is set elsewhere, not anything
				// parsed from the price string.
				lis_CarData[g_nCarSel].nColor = g_n_Cur_Sel_Car_Color;
				// Both balances are saved as int after the deduction. The colour is saved under a
				// key built from index 13, index 19 and the car index, so each car's colour has
				// its own key.
				ES2.Save((int)g_obs_nMoney,XML_DB.g_lis_BaseValue_S[0].sValue);
				ES2.Save((int)g_obs_Now_nAdvClick,XML_DB.g_lis_BaseValue_S[30].sValue);
				string str = XML_DB.g_lis_BaseValue_S[19].sValue + g_nCarSel.ToString();
				ES2.Save(g_n_Cur_Sel_Car_Color,XML_DB.g_lis_BaseValue_S[13].sValue + str);
				button95.setEnabled(false);
				
				// SecureCheck_value(2) is called only after the deductions and saves have run.
				SecureCheck_value(2);
			}
			
			
			// Runs on every _Act 1 call, whether or not the purchase happened.
			Update_Label_moeny_now();
			
		}
		
	}
	
	/// <summary>
	/// _actType selects the mode by matching the strings at index 79 (display) or index 114
	/// (purchase). _PriceType selects the price field of the selected car. Index 181 uses PriceT0
	/// (money_counter_share), 182 uses PriceT1 (money_counter), 81 uses Price_PLAY (money_counter),
	/// and 80 and 183 use the integer Price. Matching is plain string equality, so an unmatched
	/// value changes nothing.
	/// </summary>
	void Car_Action(string _actType,string _PriceType)
	{
		string st = "";
		string[] strarr;
		int nPrice,nAdvClick,nFBShare;
		
		if(_actType == XML_DB.g_lis_BaseValue_S[79].sValue)//action phase 1
		{
			// Captions for types 181 and 80 go to button66, and captions for 182, 183 and 81 go to
			// button67. Both buttons use the caption prefix read for button66.
			string str = XML_Get_ITEM_Text("button66", 0);
			
			if(_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue)
			{
				// PriceT0 must have at least three fields, or strarr[2] throws
				// IndexOutOfRangeException.
				st = XML_DB.g_lis_Car[g_nCarSel].PriceT0;
				strarr = st.Split('_');
				button66.label.text = str + " $" + strarr[0] + XML_DB.g_lis_BaseValue_S[70].sValue + strarr[1] + " FBs: " + strarr[2];	
				
			}
			else if(_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue)
			{
				st = XML_DB.g_lis_Car[g_nCarSel].PriceT1;
				strarr = st.Split('_');
				
				button67.label.text = str + " $" + strarr[0] + XML_DB.g_lis_BaseValue_S[70].sValue + strarr[1];
			}
			else if(_PriceType == XML_DB.g_lis_BaseValue_S[183].sValue)
			{
				button67.label.text = str + " $" + XML_DB.g_lis_Car[g_nCarSel].Price.ToString();
			}
			else if(_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue)
			{
				button66.label.text = str + " " + XML_DB.g_lis_Car[g_nCarSel].Price.ToString("c0");
			}
			else if(_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue)
			{
				st = XML_DB.g_lis_Car[g_nCarSel].Price_PLAY;
				strarr = st.Split('_');
				nPrice = int.Parse(strarr[0]);
				button67.label.text = str + " " + nPrice.ToString("c0") + XML_DB.g_lis_BaseValue_S[70].sValue + strarr[1];
			}
			
			
			// nLock 0 disables both price buttons, label122 and button32, and nLock 1 enables them
			// per price type. Any other value leaves enabled states untouched. After a purchase
			// sets nLock to 0, the re-entry from purchase mode lands in this first branch.
			if(lis_CarData[g_nCarSel].nLock == 0)
			{
				button66.setEnabled(false);
				button67.setEnabled(false);
				label122.setEnabled(false);
				button32.setEnabled(false);
			}
			else if(lis_CarData[g_nCarSel].nLock == 1)
			{
								
				if(!g_b_Hide_Add_Button)
				{
					button32.setEnabled(true);
				}
				
				// Each price type first forces its button passive, then clears that flag only when
				// the cost is covered and positive, so a price of 0 keeps the button passive. Type
				// 183 only sets a caption and has no enable or passive handling here.
				if(_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue)
				{
					button66.setEnabled(true);
					button66.passive = true;
					if(g_obs_nMoney >= XML_DB.g_lis_Car[g_nCarSel].Price && XML_DB.g_lis_Car[g_nCarSel].Price > 0)
					{
						button66.passive = false;
					}
				}
				if(_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue)
				{
					button67.passive = true;
					button67.setEnabled(true);
					label122.setEnabled(true);
					st = XML_DB.g_lis_Car[g_nCarSel].Price_PLAY;
					strarr = st.Split('_');
					nPrice = int.Parse(strarr[0]);
					nAdvClick = int.Parse(strarr[1]);
					// When the cost is covered, label122 ends up enabled only if button66 is
					// enabled at this moment, so the result depends on what earlier calls did to
					// button66. When the cost is not covered, label122 stays enabled from above.
					if(g_obs_nMoney >= nPrice && g_obs_Now_nAdvClick >= nAdvClick && nPrice > 0)
					{
						button67.passive = false;
						if(button66.enabled)
						{
							label122.setEnabled(true);
						}
						else
						{
							label122.setEnabled(false);
						}
					}
					
				}
				if(_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue)
				{
					button66.setEnabled(true);
					button66.passive = true;
					st = XML_DB.g_lis_Car[g_nCarSel].PriceT0;
					strarr = st.Split('_');
					nPrice = int.Parse(strarr[0]);
					nAdvClick = int.Parse(strarr[1]);
					// Type 181 also requires g_obs_Now_nFBShare to cover the third field.
					nFBShare = int.Parse(strarr[2]);
					if(g_obs_nMoney >= nPrice && g_obs_Now_nAdvClick >= nAdvClick && g_obs_Now_nFBShare >= nFBShare && nPrice > 0)
					{
						button66.passive = false;
					}
				}
				if(_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue)
				{
					button67.passive = true;
					button67.setEnabled(true);
					label122.setEnabled(true);
					st = XML_DB.g_lis_Car[g_nCarSel].PriceT1;
					strarr = st.Split('_');
					nPrice = int.Parse(strarr[0]);
					nAdvClick = int.Parse(strarr[1]);
					if(g_obs_nMoney >= nPrice && g_obs_Now_nAdvClick >= nAdvClick && nPrice > 0)
					{
						button67.passive = false;
						if(button66.enabled)
						{
							label122.setEnabled(true);
						}
						else
						{
							label122.setEnabled(false);
						}
					}
				}
				
			}	
			
		}
		// Purchase mode. button32 is re-enabled first unless g_b_Hide_Add_Button is set, whatever
		// the lock state; everything after it requires nLock 1.
		if(_actType == XML_DB.g_lis_BaseValue_S[114].sValue)//action phase 2
		{
			if(!g_b_Hide_Add_Button)
			{
				button32.setEnabled(true);
			}
			if(lis_CarData[g_nCarSel].nLock == 1)
			{
				if(_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue)
				{
					// SecureCheck_value(0) comes last in the && chain, so it is called only when
					// the money test passes. In the 181 branch it is called before any cost test,
					// and in the 182 branch it sits between the tests.
					if(g_obs_nMoney >= XML_DB.g_lis_Car[g_nCarSel].Price && XML_DB.g_lis_Car[g_nCarSel].Price > 0 && SecureCheck_value(0))
					{
						// Each successful branch deducts the costs, sets nLock to 0 and counts the
						// car in g_nRec_Daily_Cars. It then saves the money, any counters spent,
						// the lock flag under a per-car key (index 13, index 17 and the car index)
						// and the daily count.
						g_obs_nMoney -= XML_DB.g_lis_Car[g_nCarSel].Price;
						lis_CarData[g_nCarSel].nLock = 0;
						g_nRec_Daily_Cars ++;
						g_n_Rank_Input_Type = 2;
						this.Update_Rank_Input_UI();

						// container19 is set non-passive and enabled after the group call, so that
						// call cannot leave it passive. container26 is disabled.
						Set_All_Container_Passive(true);
						container19.passive = false;
						container19.setEnabled(true);
						
						container26.setEnabled(false);
						ES2.Save((int)g_obs_nMoney,XML_DB.g_lis_BaseValue_S[0].sValue);
						
						string str = XML_DB.g_lis_BaseValue_S[17].sValue + g_nCarSel.ToString();
						ES2.Save(lis_CarData[g_nCarSel].nLock,XML_DB.g_lis_BaseValue_S[13].sValue + str);
						ES2.Save((int)g_nRec_Daily_Cars,XML_DB.g_lis_BaseValue_S[40].sValue);
						
						// Only the 80 and 81 branches hide the banner ad and set
						// g_b_Adv_Hide_Banner; the 181 and 182 branches leave the banner as it is.
						SmartAd.Instance().HideBannerAd();
						g_b_Adv_Hide_Banner = true;
						
						SecureCheck_value(2);
						
					}
				}
				if(_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue)
				{
					st = XML_DB.g_lis_Car[g_nCarSel].Price_PLAY;
					strarr = st.Split('_');
					int nCostMoney = int.Parse(strarr[0]);
					int nCostAdvClick = int.Parse(strarr[1]);
					if(g_obs_nMoney >= nCostMoney && g_obs_Now_nAdvClick >= nCostAdvClick && nCostMoney > 0 && SecureCheck_value(0))
					{
						g_obs_nMoney -= nCostMoney;
						g_obs_Now_nAdvClick -= nCostAdvClick;
						lis_CarData[g_nCarSel].nLock = 0;
						g_nRec_Daily_Cars ++;
						g_n_Rank_Input_Type = 2;
						this.Update_Rank_Input_UI();


						Set_All_Container_Passive(true);
						container19.passive = false;
						container19.setEnabled(true);
						container26.setEnabled(false);
						ES2.Save((int)g_obs_nMoney,XML_DB.g_lis_BaseValue_S[0].sValue);
						ES2.Save((int)g_obs_Now_nAdvClick,XML_DB.g_lis_BaseValue_S[30].sValue);
						
						string str = XML_DB.g_lis_BaseValue_S[17].sValue + g_nCarSel.ToString();
						ES2.Save(lis_CarData[g_nCarSel].nLock,XML_DB.g_lis_BaseValue_S[13].sValue + str);
						ES2.Save((int)g_nRec_Daily_Cars,XML_DB.g_lis_BaseValue_S[40].sValue);
						SmartAd.Instance().HideBannerAd();
						g_b_Adv_Hide_Banner = true;
						SecureCheck_value(2);
					}
				}
				
				if(_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue)
				{
					st = XML_DB.g_lis_Car[g_nCarSel].PriceT0;
					strarr = st.Split('_');
					int nCostMoney = int.Parse(strarr[0]);
					int nCostAdvClick = int.Parse(strarr[1]);
					// The third field is the g_obs_Now_nFBShare cost, which is saved under the key
					// at index 31.
					int nCostFBShare = int.Parse(strarr[2]);
					if(SecureCheck_value(0))
					{
						if(g_obs_nMoney >= nCostMoney && g_obs_Now_nAdvClick >= nCostAdvClick && g_obs_Now_nFBShare >= nCostFBShare && nCostMoney > 0)
						{
							g_obs_nMoney -= nCostMoney;
							g_obs_Now_nAdvClick -= nCostAdvClick;
							g_obs_Now_nFBShare -= nCostFBShare;
							lis_CarData[g_nCarSel].nLock = 0;
							g_nRec_Daily_Cars ++;
							
							ES2.Save((int)g_obs_nMoney,XML_DB.g_lis_BaseValue_S[0].sValue);
							ES2.Save((int)g_obs_Now_nAdvClick,XML_DB.g_lis_BaseValue_S[30].sValue);
							ES2.Save((int)g_obs_Now_nFBShare,XML_DB.g_lis_BaseValue_S[31].sValue);
							
							string str = XML_DB.g_lis_BaseValue_S[17].sValue + g_nCarSel.ToString();
							ES2.Save(lis_CarData[g_nCarSel].nLock,XML_DB.g_lis_BaseValue_S[13].sValue + str);
							ES2.Save((int)g_nRec_Daily_Cars,XML_DB.g_lis_BaseValue_S[40].sValue);

							g_n_Rank_Input_Type = 2;
							this.Update_Rank_Input_UI();

							Set_All_Container_Passive(true);
							container19.passive = false;
							container19.setEnabled(true);
							container26.setEnabled(false);
							
							SecureCheck_value(2);
						}
					}
				}
				
				if(_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue)
				{
					st = XML_DB.g_lis_Car[g_nCarSel].PriceT1;
					strarr = st.Split('_');
					
					int nCostMoney = int.Parse(strarr[0]);
					int nCostAdvClick = int.Parse(strarr[1]);
					
					if(g_obs_nMoney >= nCostMoney && SecureCheck_value(0) && g_obs_Now_nAdvClick >= nCostAdvClick && nCostMoney > 0)
					{
						g_obs_nMoney -= nCostMoney;
						g_obs_Now_nAdvClick -= nCostAdvClick;
						
						lis_CarData[g_nCarSel].nLock = 0;
						g_nRec_Daily_Cars ++;
						
						ES2.Save((int)g_obs_nMoney,XML_DB.g_lis_BaseValue_S[0].sValue);
						ES2.Save((int)g_obs_Now_nAdvClick,XML_DB.g_lis_BaseValue_S[30].sValue);
						
						string str = XML_DB.g_lis_BaseValue_S[17].sValue + g_nCarSel.ToString();
						ES2.Save(lis_CarData[g_nCarSel].nLock,XML_DB.g_lis_BaseValue_S[13].sValue + str);
						ES2.Save((int)g_nRec_Daily_Cars,XML_DB.g_lis_BaseValue_S[40].sValue);
						
						
						g_n_Rank_Input_Type = 2;
						this.Update_Rank_Input_UI();

						Set_All_Container_Passive(true);
						container19.passive = false;
						container19.setEnabled(true);
						container26.setEnabled(false);
						SecureCheck_value(2);
						
					}
				}
				
				// Runs whenever nLock was 1 on entry, whether or not a purchase succeeded. Display
				// mode redraws the captions and, if nLock is now 0, disables the buttons. The
				// money label and sel_car then refresh the rest of the screen.
				Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue,_PriceType);
				Update_Label_moeny_now();
				sel_car();
				
			}
			
		}
		
	}
}
