/*
 * Drives the world screen's main menu. Button handlers switch which iGUI container is shown and
 * play a click sound. They also save choices such as game mode, track purchases and settings
 * through ES2, under keys read from XML_DB.g_lis_BaseValue_S. The ranking page gets its rows from
 * a web endpoint in the GetIndvDailyTotal coroutine and parses them into lis_RankData.
 * Update_SV_Content then copies that list into 30 pre-built rows of labels and images inside
 * scrollView2. Those rows must exist first, built either by Create_Dynam_UI or by
 * Create_Dynam_UI_One_Per_Frame, which share the g_b_DynamCreate flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System.IO;
using System.Xml.Serialization;

using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Common;
using CodeStage.AntiCheat.Storage;
using CodeStage.AntiCheat.ObscuredTypes.EditorDebug;

using System.Runtime.InteropServices;

using SmartLocalization;

using com.shephertz.app42.paas.sdk.csharp;

using System.Text; 
using System.Security.Cryptography; 
using System.Security.Cryptography.X509Certificates;


using iGUI;

public partial class iGUICode_World : MonoBehaviour {
	/// <summary>
	/// Returns true only when the server version is strictly newer than the program version. Each
	/// string needs at least three dot-separated numeric parts, or the array index or int.Parse
	/// throws; parts past the third are ignored.
	/// </summary>
	private bool NewVersionCome(string strVer_Prog,string strVer_Server)
	{
		string[] arrV_P = strVer_Prog.Split( new char[]{'.'} );
		string[] arrV_S = strVer_Server.Split( new char[]{'.'} );

		// Packs major, minor and patch into one int as major*10000 + minor*100 + patch. For
		// example "1.2.3" gives 10203 and "1.10.0" gives 11000, so the ordering holds only while
		// minor and patch stay below 100.
		int nVer_NOW  = int.Parse(arrV_P[0])*10000+int.Parse(arrV_P[1])*100+int.Parse(arrV_P[2]);
		int nVer_SERR = int.Parse(arrV_S[0])*10000+int.Parse(arrV_S[1])*100+int.Parse(arrV_S[2]);
		
		Debug.Log (nVer_NOW+" ============  "+nVer_SERR);

		// Equal versions give false.
		if(nVer_SERR>nVer_NOW)
		{
			return true;
		}
		else
		{
			return false;
		}
		
	}
	
	
	
	/// <summary>
	/// Returns the SHA-256 digest of the input as a 64-character uppercase hex string.
	/// </summary>
	public string Md5Sum(string input) 
	{ 
		// Use input string to calculate SHA256 hash 
		SHA256 md5 = SHA256.Create();
		
		// ASCII encoding turns each non-ASCII character into '?', so strings that differ only in
		// such characters hash alike.
		byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input); 
		byte[] hash = md5.ComputeHash(inputBytes); 
		
		// Convert the byte array to hexadecimal string 
		System.Text.StringBuilder sb = new System.Text.StringBuilder(); 
		for (int i = 0; i < hash.Length; i++) 
		{ 
			// "X2" writes each byte as two uppercase hex digits with a leading zero, e.g. 10
			// becomes "0A".
			sb.Append(hash[i].ToString("X2")); 
		} 
		
		return sb.ToString(); 
	}
	
	
	// --------------------------------------------- REST API -----------------------------------
	
	
	private IEnumerator GetIndvDailyTotal (string _Type, string _TypeTime, string _TypeGet)
	{
		// Coroutine that posts a ranking query and fills lis_RankData from the reply. image201 is
		// hidden while the request runs and shown again only when the reply body is empty.
		image201.GetComponent<iGUIImage>().setEnabled(false);
		
		
		// Subtract Local UTC
		int nBaseTimeStart = (int)g_nRec_Daily_TimeStart - 3600 * 8 ;
		
		
		// Every form key comes from the XML_DB string table, so the field names sent depend on
		// that data. The start time sent is g_nRec_Daily_TimeStart moved back 28800 seconds (eight
		// hours).
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[130].sValue,getLimitScore);
		
		form.AddField(XML_DB.g_lis_BaseValue_S[131].sValue,_TypeGet);	// survey get by user_id or user_name
		form.AddField(XML_DB.g_lis_BaseValue_S[132].sValue,_Type);    // Car Type
		form.AddField(XML_DB.g_lis_BaseValue_S[133].sValue,XML_DB.g_lis_BaseValue_S[157].sValue);		// which survey field to get
		form.AddField(XML_DB.g_lis_BaseValue_S[134].sValue,_TypeTime);  // time
		form.AddField(XML_DB.g_lis_BaseValue_S[135].sValue,nBaseTimeStart);
		
		
        // The endpoint URL also comes from table entry 191.
        string strWeb = XML_DB.g_lis_BaseValue_S[191].sValue;

		WWW www = new WWW(strWeb,form);
		
		// Yielding the WWW suspends the coroutine until the request completes.
		yield return www;
		
		// An empty body leaves lis_RankData and the displayed rows as they were.
		if(www.text == string.Empty)
		{
			image201.GetComponent<iGUIImage>().setEnabled(true);
		}
		else if(www.text == "Empty")
		{
			// The literal reply "Empty" only updates label17, so the previous ranking rows stay on
			// screen.
			label17.GetComponent<iGUILabel>().label.text = g_str_LB_T_17_2;
		}
		else
		{
			label17.GetComponent<iGUILabel>().label.text = g_str_LB_T_17_2;
			
			
			g_nCreateCount = 0;
			
			// The reply is read as rows of name, score and car id, separated by tabs and newlines.
			// Example: "a\t10\t2\nb\t7\t1\n" splits into 7 parts, because the trailing newline
			// adds an empty one; 7/3 gives 2 rows and the leftover part is dropped.
			string[] arr = www.text.Split( new char[]{'\t','\n'} );
			
			Rect v2SV_Rect = scrollView2.GetComponent<iGUIScrollView>().getAbsoluteRect();
			// Stores the scroll view's absolute rectangle in the shared field g_rect_ScrollView2.
			g_rect_ScrollView2 = scrollView2.GetComponent<iGUIScrollView>().getAbsoluteRect();
			
			int nCount = arr.Length/3;
			
			int i=0;
			// Clearing every bUse flag first keeps rows from an earlier, longer result from being
			// shown.
			while(i<lis_RankData.Count)
			{
				lis_RankData[i].bUse = false;
				i++;
			}
				
			i=0;
			// Needs lis_RankData to already hold at least nCount entries. int.Parse throws on a
			// non-numeric score or car id, which ends the coroutine before the controls below are
			// made clickable again.
			while(i<nCount)
			{
				// Name
				lis_RankData[i].strName = arr[3*i+0];
				
				// Score
				string sTT = arr[3*i+1];
				lis_RankData[i].nScore = int.Parse(sTT);
				
				
				// Car id
				sTT = arr[3*i+2];
				lis_RankData[i].nCarPicID = int.Parse(sTT);
				
				
				lis_RankData[i].bUse = true;

				i++;
			}
			
			
			// Redraws the rows for the rank type currently selected.
			Update_SV_Content(g_nRec_rank_sel_type);
			
		}
		
		
		
		// Reached by every path that finishes, so the dropdown and buttons 47 to 49 become
		// clickable after any reply.
		dropDownList1.GetComponent<iGUIDropDownList>().passive = false;
		button47.GetComponent<iGUIButton>().passive = false;
		button48.GetComponent<iGUIButton>().passive = false;
		button49.GetComponent<iGUIButton>().passive = false;
		
	}
	
	
	
	// -------------------------------------------
	
	private void Update_SV_Content(int _type)
	{
		iGUIElement[] iGuiaa = scrollView2.GetComponent<iGUIScrollView>().allItems;

		// Walks lis_RankData and writes into the row widgets at the same index. The widget arrays
		// must therefore have been filled by a Create method for at least lis_RankData.Count rows
		// (30 are built). Each row's car image is hidden first and turned on again only for used
		// rows; the rank number labels are never changed here.
		for( int i=0;i<lis_RankData.Count;i++)
		{
			g_rank_iGUImage[i].GetComponent<iGUIImage>().setEnabled( false );
			
			if(i<lis_RankData.Count)
			{
				if(lis_RankData[i].bUse)
				{
					g_rank_iGUI_Name[i].GetComponent<iGUILabel>().setEnabled( true );
					g_rank_iGUI_Name[i].GetComponent<iGUILabel>().label.text = lis_RankData[i].strName;
				
					
					// Only rank types 5, 6, 13 and 14 show a car picture; for other types the
					// image stays hidden while name and score show.
					if(_type==5||_type==6||_type==13||_type==14)
					{
						g_rank_iGUImage[i].GetComponent<iGUIImage>().setEnabled( true );
						int nCarID = lis_RankData[i].nCarPicID;
						// Loads the texture from Resources at "car/rank_car" plus the id, e.g. id
						// 4 loads "car/rank_car4". The as-cast yields null when no texture is
						// found there.
						g_rank_iGUImage[i].GetComponent<iGUIImage>().image = Resources.Load("car/rank_car"+nCarID.ToString()) as Texture;
					}
					
					
					g_rank_iGUI_Value[i].GetComponent<iGUILabel>().setEnabled( true );
					g_rank_iGUI_Value[i].GetComponent<iGUILabel>().label.text = lis_RankData[i].nScore.ToString();
				}
				else
				{
					// Unused rows hide their image, name and score, leaving only the rank number.
					g_rank_iGUImage[i].GetComponent<iGUIImage>().setEnabled( false );
					g_rank_iGUI_Name[i].GetComponent<iGUILabel>().setEnabled( false );
					g_rank_iGUI_Value[i].GetComponent<iGUILabel>().setEnabled( false );
				}
				
				
			}
			
		}
		
	}


	/// <summary>
	/// Builds the same 120 row widgets as Create_Dynam_UI, but one per call so the work can spread
	/// over frames. g_n_UI_CreateTypeCount picks the widget kind (0 number, 1 name, 2 car image, 3
	/// score) and g_n_UI_CreateCount picks the row. Once all four kinds are done, the progress bar
	/// is set to 100 and g_b_DynamCreate is turned on, after which calls return at once.
	/// </summary>
	void Create_Dynam_UI_One_Per_Frame ()
	{
		if(g_b_DynamCreate){return;}
		
		// The row index comes from the shared counter, so calls must keep coming until the flag is
		// set. Stopping early leaves later slots unfilled for Update_SV_Content.
		int i = g_n_UI_CreateCount;
		Rect v2SV_Rect = scrollView2.GetComponent<iGUIScrollView>().getAbsoluteRect();
		
		
		if(g_n_UI_CreateTypeCount==0)
		{
				// Rank Index
				g_rank_iGUI_Num[i] = scrollView2.GetComponent<iGUIScrollView>().addElement<iGUILabel>();
				g_rank_iGUI_Num[i].GetComponent<iGUILabel>().setVariableName("Seq_"+i.ToString());
				Vector2 v2_SeqPosi;
				// x positions and widths are fractions of the scroll view width: number at 1.9%
				// (10% wide), name at 13% (40%), car image at 60.9% (10%) and score at 66.09%
				// (30%).
				v2_SeqPosi.x = v2SV_Rect.width*0.019f;
				// Each row is one third of the scroll view's height, so three rows fit in view; a
				// widget starts 16.7% into its row and is 67% of a row high. With a height of 300,
				// a row is 100 tall, so row 2 sits at y 216.7 with height 67.
				v2_SeqPosi.y = 0.167f * (v2SV_Rect.height/3)+((v2SV_Rect.height/3)*i);
				// The number label text is fixed at creation as the 1-based rank, so row 0 reads
				// "1".
				g_rank_iGUI_Num[i].GetComponent<iGUILabel>().label.text = (i+1).ToString();
				g_rank_iGUI_Num[i].GetComponent<iGUILabel>().layer = 1;
				g_rank_iGUI_Num[i].GetComponent<iGUILabel>().setPosition(v2_SeqPosi);
				
				g_rank_iGUI_Num[i].GetComponent<iGUILabel>().style.alignment = TextAnchor.MiddleCenter;
				
				g_rank_iGUI_Num[i].GetComponent<iGUILabel>().setDynamicFontSize(0.8f); // adjust font size in Dynamic mode
				
				g_rank_iGUI_Num[i].GetComponent<iGUILabel>().setWidth(v2SV_Rect.width*0.1f);
				g_rank_iGUI_Num[i].GetComponent<iGUILabel>().setHeight((v2SV_Rect.height/3)*0.67f);
		}
		
		if(g_n_UI_CreateTypeCount==1)
		{
				// Rank Name
				g_rank_iGUI_Name[i] = scrollView2.GetComponent<iGUIScrollView>().addElement<iGUILabel>();
				g_rank_iGUI_Name[i].GetComponent<iGUILabel>().setVariableName("Name_"+i.ToString());
				Vector2 v2_NamePosi;
				v2_NamePosi.x = v2SV_Rect.width*0.13f;
				v2_NamePosi.y = 0.167f * (v2SV_Rect.height/3)+((v2SV_Rect.height/3)*i);
				g_rank_iGUI_Name[i].GetComponent<iGUILabel>().label.text = string.Empty;
				g_rank_iGUI_Name[i].GetComponent<iGUILabel>().layer = 1;
				g_rank_iGUI_Name[i].GetComponent<iGUILabel>().setPosition(v2_NamePosi);
				g_rank_iGUI_Name[i].GetComponent<iGUILabel>().style.alignment = TextAnchor.MiddleLeft;
				
				g_rank_iGUI_Name[i].GetComponent<iGUILabel>().setDynamicFontSize(0.6f);
				g_rank_iGUI_Name[i].GetComponent<iGUILabel>().setWidth(v2SV_Rect.width*0.4f);
				g_rank_iGUI_Name[i].GetComponent<iGUILabel>().setHeight((v2SV_Rect.height/3)*0.67f);
		}
		
		if(g_n_UI_CreateTypeCount==2)
		{
				// Rank Car Img
				g_rank_iGUImage[i] = scrollView2.GetComponent<iGUIScrollView>().addElement<iGUIImage>();
				// Every car image starts as rank_car0 until Update_SV_Content loads the real one.
				g_rank_iGUImage[i].GetComponent<iGUIImage>().image = Resources.Load("car/rank_car0") as Texture;
				g_rank_iGUImage[i].GetComponent<iGUIImage>().setVariableName("carpic"+i.ToString());
				Vector2 v2_CarpicPosi;
				v2_CarpicPosi.x = 0.609f*v2SV_Rect.width;
				v2_CarpicPosi.y = 0.167f * (v2SV_Rect.height/3)+((v2SV_Rect.height/3)*i);
				g_rank_iGUImage[i].GetComponent<iGUIImage>().scaleMode = ScaleMode.ScaleToFit;
				g_rank_iGUImage[i].GetComponent<iGUIImage>().setPosition(v2_CarpicPosi);
				g_rank_iGUImage[i].GetComponent<iGUIImage>().setWidth(v2SV_Rect.width*0.1f);
				g_rank_iGUImage[i].GetComponent<iGUIImage>().setHeight((v2SV_Rect.height/3)*0.67f);
		}
		
		
		if(g_n_UI_CreateTypeCount==3)
		{
				// Rank Score
				g_rank_iGUI_Value[i] = scrollView2.GetComponent<iGUIScrollView>().addElement<iGUILabel>();
				g_rank_iGUI_Value[i].GetComponent<iGUILabel>().setVariableName("Score_"+i.ToString());
				Vector2 v2_ValuePosi;
				v2_ValuePosi.x = v2SV_Rect.width*0.6609f;
				v2_ValuePosi.y = 0.167f * (v2SV_Rect.height/3)+((v2SV_Rect.height/3)*i);
				g_rank_iGUI_Value[i].GetComponent<iGUILabel>().label.text = string.Empty;
				g_rank_iGUI_Value[i].GetComponent<iGUILabel>().layer = 1;
				g_rank_iGUI_Value[i].GetComponent<iGUILabel>().setPosition(v2_ValuePosi);
				g_rank_iGUI_Value[i].GetComponent<iGUILabel>().style.alignment = TextAnchor.MiddleRight;
				
				g_rank_iGUI_Value[i].GetComponent<iGUILabel>().setDynamicFontSize(0.6f);
				g_rank_iGUI_Value[i].GetComponent<iGUILabel>().setWidth(v2SV_Rect.width*0.3f);
				g_rank_iGUI_Value[i].GetComponent<iGUILabel>().setHeight((v2SV_Rect.height/3)*0.67f);
		}
		
		
		g_n_UI_CreateCount++;
		// After the 30th row of a kind, the row counter resets and the kind advances; the fourth
		// advance ends the build.
		if(g_n_UI_CreateCount>=30)
		{
			g_n_UI_CreateTypeCount++;
			g_n_UI_CreateCount = 0;
			
			if(g_n_UI_CreateTypeCount>=4)
			{
				progressBar2.GetComponent<iGUIProgressBar>().value = 100;
				
				g_b_DynamCreate = true;
				
				return;
			}
			
		}
		
		// Progress starts at 45, adds 15 per finished kind and adds half the rows done using
		// integer division. For example, kind 2 with 10 rows gives 45 + 30 + 5 = 80.
		progressBar2.GetComponent<iGUIProgressBar>().value = 45+(g_n_UI_CreateTypeCount*15)+(g_n_UI_CreateCount/2);
		
	}


	/// <summary>
	/// Builds all 30 rows of the four widget kinds in one call, with the same layout as
	/// Create_Dynam_UI_One_Per_Frame. It then sets g_b_DynamCreate so neither builder runs again.
	/// </summary>
	void Create_Dynam_UI ()
	{
		if(g_b_DynamCreate){return;}
		
		
		Rect v2SV_Rect = scrollView2.GetComponent<iGUIScrollView>().getAbsoluteRect();
		
		int i;
		// Numbers come first, then names, images and scores, so each kind is added to the scroll
		// view as a block of 30.
		for( i=0;i<30;i++)
		{
			// Rank Index
			g_rank_iGUI_Num[i] = scrollView2.GetComponent<iGUIScrollView>().addElement<iGUILabel>();
			g_rank_iGUI_Num[i].GetComponent<iGUILabel>().setVariableName("Seq_"+i.ToString());
			Vector2 v2_SeqPosi;
			v2_SeqPosi.x = v2SV_Rect.width*0.019f;
			v2_SeqPosi.y = 0.167f * (v2SV_Rect.height/3)+((v2SV_Rect.height/3)*i);
			g_rank_iGUI_Num[i].GetComponent<iGUILabel>().label.text = (i+1).ToString();
			g_rank_iGUI_Num[i].GetComponent<iGUILabel>().layer = 1;
			g_rank_iGUI_Num[i].GetComponent<iGUILabel>().setPosition(v2_SeqPosi);
			
			g_rank_iGUI_Num[i].GetComponent<iGUILabel>().style.alignment = TextAnchor.MiddleCenter;
			
			g_rank_iGUI_Num[i].GetComponent<iGUILabel>().setDynamicFontSize(0.8f); // adjust font size in Dynamic mode
			
			g_rank_iGUI_Num[i].GetComponent<iGUILabel>().setWidth(v2SV_Rect.width*0.1f);
			g_rank_iGUI_Num[i].GetComponent<iGUILabel>().setHeight((v2SV_Rect.height/3)*0.67f);
		}
		for( i=0;i<30;i++)
		{
			// Rank Name
			g_rank_iGUI_Name[i] = scrollView2.GetComponent<iGUIScrollView>().addElement<iGUILabel>();
			g_rank_iGUI_Name[i].GetComponent<iGUILabel>().setVariableName("Name_"+i.ToString());
			Vector2 v2_NamePosi;
			v2_NamePosi.x = v2SV_Rect.width*0.13f;
			v2_NamePosi.y = 0.167f * (v2SV_Rect.height/3)+((v2SV_Rect.height/3)*i);
			g_rank_iGUI_Name[i].GetComponent<iGUILabel>().label.text = string.Empty;
			g_rank_iGUI_Name[i].GetComponent<iGUILabel>().layer = 1;
			g_rank_iGUI_Name[i].GetComponent<iGUILabel>().setPosition(v2_NamePosi);
			g_rank_iGUI_Name[i].GetComponent<iGUILabel>().style.alignment = TextAnchor.MiddleLeft;
			
			g_rank_iGUI_Name[i].GetComponent<iGUILabel>().setDynamicFontSize(0.6f);
			g_rank_iGUI_Name[i].GetComponent<iGUILabel>().setWidth(v2SV_Rect.width*0.4f);
			g_rank_iGUI_Name[i].GetComponent<iGUILabel>().setHeight((v2SV_Rect.height/3)*0.67f);
		}
		
		for( i=0;i<30;i++)
		{
			// Rank Car Img
			g_rank_iGUImage[i] = scrollView2.GetComponent<iGUIScrollView>().addElement<iGUIImage>();
			g_rank_iGUImage[i].GetComponent<iGUIImage>().image = Resources.Load("car/rank_car0") as Texture;
			g_rank_iGUImage[i].GetComponent<iGUIImage>().setVariableName("carpic"+i.ToString());
			Vector2 v2_CarpicPosi;
			v2_CarpicPosi.x = 0.609f*v2SV_Rect.width;
			v2_CarpicPosi.y = 0.167f * (v2SV_Rect.height/3)+((v2SV_Rect.height/3)*i);
			g_rank_iGUImage[i].GetComponent<iGUIImage>().scaleMode = ScaleMode.ScaleToFit;
			g_rank_iGUImage[i].GetComponent<iGUIImage>().setPosition(v2_CarpicPosi);
			g_rank_iGUImage[i].GetComponent<iGUIImage>().setWidth(v2SV_Rect.width*0.1f);
			g_rank_iGUImage[i].GetComponent<iGUIImage>().setHeight((v2SV_Rect.height/3)*0.67f);
		}
		
		
		for( i=0;i<30;i++)
		{
			// Rank Score
			g_rank_iGUI_Value[i] = scrollView2.GetComponent<iGUIScrollView>().addElement<iGUILabel>();
			g_rank_iGUI_Value[i].GetComponent<iGUILabel>().setVariableName("Score_"+i.ToString());
			Vector2 v2_ValuePosi;
			v2_ValuePosi.x = v2SV_Rect.width*0.6609f;
			v2_ValuePosi.y = 0.167f * (v2SV_Rect.height/3)+((v2SV_Rect.height/3)*i);
			g_rank_iGUI_Value[i].GetComponent<iGUILabel>().label.text = string.Empty;
			g_rank_iGUI_Value[i].GetComponent<iGUILabel>().layer = 1;
			g_rank_iGUI_Value[i].GetComponent<iGUILabel>().setPosition(v2_ValuePosi);
			g_rank_iGUI_Value[i].GetComponent<iGUILabel>().style.alignment = TextAnchor.MiddleRight;
			
			g_rank_iGUI_Value[i].GetComponent<iGUILabel>().setDynamicFontSize(0.6f);
			g_rank_iGUI_Value[i].GetComponent<iGUILabel>().setWidth(v2SV_Rect.width*0.3f);
			g_rank_iGUI_Value[i].GetComponent<iGUILabel>().setHeight((v2SV_Rect.height/3)*0.67f);
		}
		
		g_b_DynamCreate = true;
	}


	
	
	
	// -------------------------------------------------Button Function List Start -----------------------------------------------------------------------------
	
	public void button98_ClickUp(iGUIButton caller)
	{
		// Opens container6 from the main container2 and refreshes the interstitial-ad button
		// button83.
		XML_DB.SndEffect_Play(0);
		
		container2.GetComponent<iGUIContainer>().setEnabled( false );
		container6.GetComponent<iGUIContainer>().setEnabled( true );
		
		Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[80].sValue); // 讓正在捲動中停止捲動
		Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[81].sValue); // 讓正在捲動中停止捲動
		
		// Current local time in whole seconds counted from DateTime's tick origin, compared below
		// with g_l_interstitalAdv.
		long nCTime = System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond;
		
		// With an ad received, button83 shows its table text and is clickable only when
		// g_n_InterAdv_Stage is 1.
		if(SmartAdListener.g_b_receiveinterstitialAd)
		{
					button83.GetComponent<iGUIButton>().label.text = XML_Get_ITEM_Text("button83",0);
			
					button83.GetComponent<iGUIButton>().setEnabled(true);
					
					
					if(g_n_InterAdv_Stage == 1)
					{
						button83.GetComponent<iGUIButton>().passive = false;
					}
					else
					{
						button83.GetComponent<iGUIButton>().passive = true;
					}
		}
		else
		{
			// Without an ad, a last ad time under 1800 seconds (30 minutes) ago moves the stage to
			// 2; either way button83 is shown but stays passive.
			if(nCTime-g_l_interstitalAdv<1800)
			{
					g_n_InterAdv_Stage = 2;
			}
			
			
			button83.GetComponent<iGUIButton>().setEnabled(true);
			button83.GetComponent<iGUIButton>().passive = true;
			
		}
		
	}
	
	//][ PAGE1 ]
	
	public void button4_ClickUp(iGUIButton caller)
	{
		// Opens container9 and shows the current money and the four item counts on labels 8 to 11.
		XML_DB.SndEffect_Play(0);
		
		container2.GetComponent<iGUIContainer>().setEnabled( false );
		container9.GetComponent<iGUIContainer>().setEnabled( true );
		
		Update_Label_moeny_now();
		
		label8.GetComponent<iGUILabel>().label.text = g_nRec_Item_Speed.ToString();
		label9.GetComponent<iGUILabel>().label.text = g_nRec_Item_Gun.ToString();
		label10.GetComponent<iGUILabel>().label.text = g_nRec_Item_Missile.ToString();
		label11.GetComponent<iGUILabel>().label.text = g_nRec_Item_Mine.ToString();
		
    }
	
	/// <summary>
	/// Opens container15 for car selection and stops both car scrolls before running sel_car. It
	/// applies the same button83 ad rule as button98_ClickUp and shows the full car details last.
	/// </summary>
	public void button5_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		
		container2.GetComponent<iGUIContainer>().setEnabled( false );
		container15.GetComponent<iGUIContainer>().setEnabled( true );
		
		
		Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[80].sValue); // 讓正在捲動中停止捲動
		Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[81].sValue); // 讓正在捲動中停止捲動
		
		
		sel_car();
		
		
		long nCTime = System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond;
		
		
		
		if(SmartAdListener.g_b_receiveinterstitialAd)
		{
					button83.GetComponent<iGUIButton>().label.text = XML_Get_ITEM_Text("button83",0);
			
					
					button83.GetComponent<iGUIButton>().setEnabled(true);
					
					if(g_n_InterAdv_Stage == 1)
					{
						button83.GetComponent<iGUIButton>().passive = false;
					}
					else
					{
						button83.GetComponent<iGUIButton>().passive = true;
					}
						
		}
		else
		{
			if(nCTime-g_l_interstitalAdv<1800)
			{
					g_n_InterAdv_Stage = 2;
			}
			button83.GetComponent<iGUIButton>().setEnabled(true);
			button83.GetComponent<iGUIButton>().passive = true;
		}
		
		CarDetail_Display_FULL();
		
	}
	
	/// <summary>
	/// Opens the ranking page container20 after filling its labels and syncing the rank-type
	/// dropdown.
	/// </summary>
	public void button6_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		string strGetText = XML_Get_ITEM_Text("LB_T_56",0);
		string strUserNow = g_Rec_Name;
		label56.GetComponent<iGUILabel>().label.text = strUserNow;
		
		
		Update_RankShow_Total_Daily_Remain_Text();
		
		
		// The obscured money, ad-click and share counts are cast to int before formatting.
		int nUP_Money = (int)g_obs_nMoney;
		int nUP_Adv = (int)g_obs_Now_nAdvClick;
		int nUP_FB = (int)g_obs_Now_nFBShare;
		string strUP_Temp = XML_Get_ITEM_Text("LB_T_18",5) + nUP_Adv.ToString();
		string strFB_Temp = XML_Get_ITEM_Text("LB_T_18",4) + nUP_FB.ToString();
		// "c0" formats as currency with no decimals under the current culture, e.g. 1234 becomes
		// "$1,234" under en-US.
		string strMoney_Temp = XML_Get_ITEM_Text("LB_T_18",6) + nUP_Money.ToString("c0");
		
		string str46Temp = XML_Get_ITEM_Text("LB_T_46",1);
		
		// The scrolling line opens and closes with the same LB_T_46 text, with three spaces
		// between parts.
		label46.GetComponent<iGUILabel>().label.text = str46Temp+"   "+strMoney_Temp+"   "+strUP_Temp+"   "+strFB_Temp+"   "+str46Temp;
		
		
		// The dropdown is set from the stored rank type before DropDownList_TriggerAction runs, so
		// the triggered refresh uses that selection.
		RankSelType_2_DropDownList();
		
		DropDownList_TriggerAction();
		
		container2.GetComponent<iGUIContainer>().setEnabled( false );
		container20.GetComponent<iGUIContainer>().setEnabled( true );
		
		// When g_b_Hide_Add_Button is set, button43 stays hidden on this page.
		if(g_b_Hide_Add_Button){button43.GetComponent<iGUIButton>().setEnabled( false );}
		
    }
	
	//][ messageboard.fla ][
	
	
	public void button7_ClickUp(iGUIButton caller)
	{
		// Marks the message board as entered from the main page; button28_ClickUp compares against
		// this same table value to return to container2.
		g_str_last_page = XML_DB.g_lis_BaseValue_S[129].sValue;
		
		XML_DB.SndEffect_Play(0);
		
		setup_message_update();
		
		
		container2.GetComponent<iGUIContainer>().setEnabled( false );
		container7.GetComponent<iGUIContainer>().setEnabled( true );
	}
	
	/// <summary>
	/// Opens container3 from the main page; button19_ClickUp goes back.
	/// </summary>
	public void button8_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		container2.GetComponent<iGUIContainer>().setEnabled( false );
		container3.GetComponent<iGUIContainer>().setEnabled( true );
		
    }
	
	/// <summary>
	/// Opens container5 from the main page; button21_ClickUp goes back.
	/// </summary>
	public void button9_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		container2.GetComponent<iGUIContainer>().setEnabled( false );
		container5.GetComponent<iGUIContainer>().setEnabled( true );
		
    }
	
	//][ board_phbackground3.fla ][
	
	
	public void button10_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		// All containers are made passive first and container26's passive flag is cleared
		// afterwards, so it ends up taking input even if the blanket call covered it.
		Set_All_Container_Passive(true);
		
		container26.GetComponent<iGUIContainer>().setEnabled( true );
		container26.GetComponent<iGUIContainer>().passive = false;
    }
	
	//][ PAGE2.fla ][
	
	public void button11_ClickUp(iGUIButton caller)
	{
		// Returns from container6 to the main container2.
		XML_DB.SndEffect_Play(0);
		
		container2.GetComponent<iGUIContainer>().setEnabled( true );
		container6.GetComponent<iGUIContainer>().setEnabled( false );
    }
	
	/// <summary>
	/// Starts a single race (mode 1) at once with a random car and track, hiding the banner ad
	/// first.
	/// </summary>
	public void button12_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		g_nGameMode = 1;	// 開啟關閉game mode之單人對戰

		SmartAd.Instance().HideBannerAd();
		g_b_Adv_Hide_Banner = true;

		XML_DB.SndEffect_Play(0);
		container6.GetComponent<iGUIContainer>().setEnabled( false );

		g_nCarSel_battle = 0;
		g_nTrackSel_battle = 0;

		{// select rand car and track
			//-------------------- 再度::RANDOM ----------------------
			int nCarFind = 0;
			int i = 0;
			// Counts unlocked cars (nLock 0) to bound the random pick.
			while(i<lis_CarData.Count)
			{
				if(lis_CarData[i].nLock == 0)
				{nCarFind++;}
				i++;
			}
			
			
			if(nCarFind>0)
			{
				// The integer Random.Range excludes its upper bound, so the pick is 0 to
				// nCarFind-1. It is used as a direct list index, not as the n-th unlocked car, and
				// a locked entry there falls back to 0. Example: locks [0,1,0] give nCarFind 2;
				// picking 1 hits a locked car, so car 0 is used.
				g_nCarSel_battle = Mathf.FloorToInt((float)UnityEngine.Random.Range(0, nCarFind));
				
				if(g_nCarSel_battle<lis_CarData.Count)
				{
					i = g_nCarSel_battle;
							
					if(lis_CarData[i].nLock == 1)
					{
						g_nCarSel_battle = 0;
					}
				}
				else
				{
					g_nCarSel_battle = 0;
				}
			}
			else
			{
				g_nCarSel_battle = 0;
			}
			
			
			// The track is picked the same way from lis_SceneData.
			int nSceneFind = 0;
			i = 0;
			while(i<lis_SceneData.Count)
			{
				if(lis_SceneData[i].nLock == 0)
				{nSceneFind++;}
				i++;
			}
			
			if(nSceneFind>0)
			{
				g_nTrackSel_battle = Mathf.FloorToInt((float)UnityEngine.Random.Range(0, nSceneFind));
				
				
				if(g_nTrackSel_battle<lis_SceneData.Count)
				{
					i = g_nTrackSel_battle;
							
					if(lis_SceneData[i].nLock == 1)
					{
						g_nTrackSel_battle = 0;
					}
				}
				else
				{
					g_nTrackSel_battle = 0;
				}
			}
			else
			{
				g_nTrackSel_battle = 0;
			}
			
			//-------------------- 再度::RANDOM ----------------------
			
		}
		
		
		// The chosen car and track are saved under table keys 103 and 104 before Fight_Now is
		// called.
		ES2.Save<int>(g_nCarSel_battle, XML_DB.g_lis_BaseValue_S[103].sValue);
		
		ES2.Save<int>(g_nTrackSel_battle, XML_DB.g_lis_BaseValue_S[104].sValue);
		
		Fight_Now();
    }
	
	/// <summary>
	/// Enters time-battle mode 2: shows track selection containers 11 and 12, draws the current
	/// track map and saves the mode under table key 87.
	/// </summary>
	public void button13_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		g_nGameMode = 2;	// 開啟關閉game mode之time battle
		container6.GetComponent<iGUIContainer>().setEnabled( false );
		
		
		container11.GetComponent<iGUIContainer>().setEnabled( true );
		container12.GetComponent<iGUIContainer>().setEnabled( true );
		
		
		sel_track_show_map();
		ES2.Save<int>(g_nGameMode, XML_DB.g_lis_BaseValue_S[87].sValue);
    }
	
	
	/// <summary>
	/// Enters mode 3: shows container34 and saves the mode under the same key as button13_ClickUp.
	/// </summary>
	public void button14_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		g_nGameMode = 3;	// 開啟關閉game mode之繳費pk
		container6.GetComponent<iGUIContainer>().setEnabled( false );
		
		container34.GetComponent<iGUIContainer>().setEnabled( true );
		
		ES2.Save<int>(g_nGameMode, XML_DB.g_lis_BaseValue_S[87].sValue);
		
	}
	
	/// <summary>
	/// Leaves track selection and returns to container6.
	/// </summary>
	public void button15_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		container6.GetComponent<iGUIContainer>().setEnabled( true );
		container11.GetComponent<iGUIContainer>().setEnabled( false );
		container12.GetComponent<iGUIContainer>().setEnabled( false );
    }
	
	public void button16_ClickUp(iGUIButton caller)
	{
		// The lock check comes before the click sound, so a locked track gives neither sound nor
		// any change.
		if(lis_SceneData[g_nTrackSel].nLock==1){return;}	// 沒有解鎖的話不能進入
		
		XML_DB.SndEffect_Play(0);
		// button28_ClickUp compares g_str_last_page with table entry 129 to decide where the board
		// returns to.
		g_str_last_page = "track";
		
		container11.GetComponent<iGUIContainer>().setEnabled( false );
		container12.GetComponent<iGUIContainer>().setEnabled( false );
		
		container7.GetComponent<iGUIContainer>().setEnabled( true );
		button29.GetComponent<iGUIButton>().setEnabled( true );
		
    }
	
	/// <summary>
	/// Buys the track being viewed, but only when money is strictly greater than its price, so
	/// having exactly the price does nothing beyond the click sound.
	/// </summary>
	public void button17_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		// Check if Track Enough Money
		if((int)g_obs_nMoney>(int)XML_DB.g_lis_Scene[g_nTrackSel].Price)
		{
			// Current User Money
			g_obs_nMoney = (int)g_obs_nMoney-(int)XML_DB.g_lis_Scene[g_nTrackSel].Price;	// 減少自己擁有的金額
			
			
			lis_SceneData[g_nTrackSel].nLock = 0;	// 目前觀看的賽道，設為已解鎖
			
			
			// The daily purchase counter rises by one per purchase and is saved together with the
			// money and the lock state.
			g_nRec_Daily_Scene = (int)g_nRec_Daily_Scene+1;
			
			
			sel_track_show_map();
			
			// Save User Money
			int nTemp = (int)g_obs_nMoney;
			ES2.Save<int>(nTemp,XML_DB.g_lis_BaseValue_S[0].sValue);
			
			// save scene lock
			string ssceneloc = XML_DB.g_lis_BaseValue_S[15].sValue+g_nTrackSel.ToString();
			// The lock key joins the texts of table entries 13 and 15 with the track index, so
			// track 3 ends in "3".
			ES2.Save<int>(lis_SceneData[g_nTrackSel].nLock,XML_DB.g_lis_BaseValue_S[13].sValue+ssceneloc);
			
			nTemp = (int)g_nRec_Daily_Scene;
			ES2.Save<int>(nTemp,XML_DB.g_lis_BaseValue_S[41].sValue);
			
			
			// Open Rank Input
			g_n_Rank_Input_Type = 1;	// Map
			// After a purchase, the rank-input panel container19 opens with type 1 and alone takes
			// input while everything else is passive. container26 closes and the banner ad is
			// hidden.
			Update_Rank_Input_UI();
			Set_All_Container_Passive(true);
			container19.GetComponent<iGUIContainer>().passive = false;
			container19.GetComponent<iGUIContainer>().setEnabled( true );
			
			container26.GetComponent<iGUIContainer>().setEnabled( false );
			SmartAd.Instance().HideBannerAd();
			g_b_Adv_Hide_Banner = true;
		}
		
		
    }
	
	/// <summary>
	/// Opens the add-coins panel container21 over track selection; nothing happens when
	/// g_nRec_Device_Warn_Level is 2 or higher.
	/// </summary>
	public void button18_ClickUp(iGUIButton caller)
	{
		if(g_nRec_Device_Warn_Level>=2){return;}


		XML_DB.SndEffect_Play(0);
		
		Update_Label_moeny_now();
		
        // Remembers table entry 122 as the menu the coin panel returns to.
        g_str_AddCoins_PrevMenu = XML_DB.g_lis_BaseValue_S[122].sValue;
		
		container11.GetComponent<iGUIContainer>().passive = true;
		container21.GetComponent<iGUIContainer>().setEnabled( true );
		
		
		// SmartAd Version...
		button35.GetComponent<iGUIButton>().passive = false;
		// The five purchase buttons are made active first, then set passive again with label125
		// shown while g_b_BillReady is false. Each opening therefore reflects the current billing
		// state.
		button36.GetComponent<iGUIButton>().passive = false;
		button37.GetComponent<iGUIButton>().passive = false;
		button38.GetComponent<iGUIButton>().passive = false;
		button39.GetComponent<iGUIButton>().passive = false;

		// Initial Message
		label125.GetComponent<iGUILabel>().setEnabled( false );
		
		
		if(g_b_BillReady == false)	// Bill did not initial
		{
			// SmartAd Version...
			button35.GetComponent<iGUIButton>().passive = true;
			button36.GetComponent<iGUIButton>().passive = true;
			button37.GetComponent<iGUIButton>().passive = true;
			button38.GetComponent<iGUIButton>().passive = true;
			button39.GetComponent<iGUIButton>().passive = true;
			

			// Initial Message
			label125.GetComponent<iGUILabel>().setEnabled( true );
		}
		
    }
	
	//[rule_frame.fla]
	
	
	public void button19_ClickUp(iGUIButton caller)
	{
		// Leaves container3 for the main page and resets the rules view to its first page, so the
		// next visit starts there.
		XML_DB.SndEffect_Play(0);
		
		container2.GetComponent<iGUIContainer>().setEnabled( true );
		container3.GetComponent<iGUIContainer>().setEnabled( false );
		
		 image14.GetComponent<iGUIImage>().setEnabled( true );
		label62.GetComponent<iGUILabel>().setEnabled( true );
		container23.GetComponent<iGUIContainer>().setEnabled( false );
		
	}
	
	public void button20_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		// label62 being enabled marks the first view; each click swaps between the two views.
		if(label62.GetComponent<iGUILabel>().enabled)	//目前是roll顯示，要開啟第二個說明框
		{
			label62.GetComponent<iGUILabel>().setEnabled( false );
			image14.GetComponent<iGUIImage>().setEnabled( false );
			container23.GetComponent<iGUIContainer>().setEnabled( true );
		}
		else	//目前是第二個，要回到原本
		{
			 image14.GetComponent<iGUIImage>().setEnabled( true );
			label62.GetComponent<iGUILabel>().setEnabled( true );
			container23.GetComponent<iGUIContainer>().setEnabled( false );
		}
		
	}
	
	//][ PAGE3.fla ][
	
	
	public void button21_ClickUp(iGUIButton caller)
	{
		// Returns from container5 to the main page.
		XML_DB.SndEffect_Play(0);
		
		container2.GetComponent<iGUIContainer>().setEnabled( true );
		container5.GetComponent<iGUIContainer>().setEnabled( false );
		
    }
	
	/// <summary>
	/// Toggles the sound switch between 0 and 1 and copies it to XML_DB before the click sound is
	/// played.
	/// </summary>
	public void button22_ClickUp(iGUIButton caller)
	{
		g_nSet_SW_Snd++;
		if(g_nSet_SW_Snd>1){g_nSet_SW_Snd=0;}
		XML_DB.g_nSet_SW_Snd = g_nSet_SW_Snd;
		
		setup_message_sound_update();
		
		XML_DB.SndEffect_Play(0);
    }
	
	/// <summary>
	/// Toggles vibration between 0 and 1; the click sound plays before the change.
	/// </summary>
	public void button23_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		g_nSet_SW_Vibra++;
		if(g_nSet_SW_Vibra>1){g_nSet_SW_Vibra=0;}
		setup_message_sound_update();
    }
	
	/// <summary>
	/// Cycles the view setting through 0, 1 and 2.
	/// </summary>
	public void button24_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		g_nSet_View++;
		if(g_nSet_View > 2){g_nSet_View = 0;}
		setup_message_sound_update();
    }
	
	
	/// <summary>
	/// Toggles music between 0 and 1.
	/// </summary>
	public void button25_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		g_nSet_SW_Music++;
		if(g_nSet_SW_Music>1){g_nSet_SW_Music=0;}
		setup_message_sound_update();

    }
	
	/// <summary>
	/// Cycles sensitivity through 0 to 4, shows the matching button81 text and saves the value
	/// under table key 33.
	/// </summary>
	public void button81_ClickUp(iGUIButton caller)
	{
		g_nRec_Sensitive++;
		if(g_nRec_Sensitive>4){g_nRec_Sensitive=0;}
		
		button81.GetComponent<iGUIButton>().label.text = XML_Get_ITEM_Text("button81",g_nRec_Sensitive);
		
		XML_DB.SndEffect_Play(0);
		
		ES2.Save<int>(g_nRec_Sensitive,XML_DB.g_lis_BaseValue_S[33].sValue);
	}
	
	//][ container8 ][
	
	public void button28_ClickUp(iGUIButton caller)
	{
		// Closes the message board and goes back to the screen it was entered from.
		XML_DB.SndEffect_Play(0);
		
		// Set UI Hide
		container7.GetComponent<iGUIContainer>().setEnabled( false );
		button29.GetComponent<iGUIButton>().setEnabled( false );
		
		
		// A match with the table value set by button7_ClickUp means the board was opened from the
		// main page.
		if((ObscuredString)g_str_last_page == XML_DB.g_lis_BaseValue_S[129].sValue)
		{
			// Set UI Show
			container2.GetComponent<iGUIContainer>().setEnabled( true );
			return;
		}
		
		// Modes 1 and 2 return to track selection and mode 3 to container34; any other mode leaves
		// no container shown.
		switch( g_nGameMode )
		{
		case 1:	// **** 單人對戰
			container11.GetComponent<iGUIContainer>().setEnabled( true );
			container12.GetComponent<iGUIContainer>().setEnabled( true );
			break;
		
		case 2:	// **** time battle
			container11.GetComponent<iGUIContainer>().setEnabled( true );
			container12.GetComponent<iGUIContainer>().setEnabled( true );
			break;
			
		case 3:	// **** 繳費pk對戰
			container34.GetComponent<iGUIContainer>().setEnabled( true );
			break;
		}
		
    }
	
	
}
