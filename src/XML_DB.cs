/*
 * Loads the game's static tables (cars, items, scenes, car detail entries and two lists of base
 * values) into public static lists when the component starts, then builds one AudioSource per
 * sound entry for playback by index. Start creates every list and fills the four record tables
 * from '#'-separated strings stored with ES2. It then loads the base values, reads saved settings
 * whose keys come from the base string list, and creates the sounds; only after all of that does
 * it set g_bLoad_Done. The ES2 loaders and CarDetail_XML_2_ES2 share one flat format: fields
 * joined by '#' in a fixed order, with a fixed count per record. The XML_LOAD methods read the
 * same kinds of records from XML text assets, while BaseValue_2_Game and BaseValue_Save rebuild
 * and store the base value lists.
 */
using UnityEngine;
using System.Collections.Generic;
using System;








using CodeStage.AntiCheat.ObscuredTypes;




public class XML_DB : MonoBehaviour
{
	/// <summary>
	/// Cleared at the start of Start and set only after every table and sound has been built.
	/// Because it is static, it can be read without a reference to this component.
	/// </summary>
	public static bool g_bLoad_Done =false ;
	/// <summary>
	/// Name of the sound table under Resources; Create_List_snd loads "xml/" plus this value as a
	/// TextAsset.
	/// </summary>
	public string g_snd_table_name = "SND_World";

	//---- audio

	public GameObject g_obj_camera;




	//------ DataBase ------

	//---------- objs -----
	public static List<clsBaseIntValue> g_lis_BaseValue_I = null;
	/// <summary>
	/// Base string values kept in stored order. Load_Data uses entries 7, 12, 246 and 247 as ES2
	/// keys, so the order in the stored string must not shift. Like every list here, it stays null
	/// until Start runs, and reading it earlier throws a NullReferenceException.
	/// </summary>
	public static List<clsBaseStringValue> g_lis_BaseValue_S = null;
	/// <summary>
	/// Filled by Create_List_snd in the order the SND entries appear; that position is the ID
	/// SndEffect_Play takes.
	/// </summary>
	public static List<AudioSource> g_audio = null;


	//---------- iap objs -----
	public static List<clsCars> g_lis_Car = null;
	public static List<clsItem> g_lis_Item = null;
	public static List<clsScene> g_lis_Scene = null;
	public static List<clsCarDetail> g_lis_cardetail = null;

	//ES2
	public static string g_str_Lang = "ENG";
	/// <summary>
	/// Starts true and is cleared by Load_Data only when a saved language value exists, so it stays
	/// true on a first run.
	/// </summary>
	public static bool g_b_req_lang_sel = true;

	/// <summary>
	/// Sound switch: SndEffect_Play plays only while this is 1, and Load_Data replaces it with the
	/// saved value when one exists.
	/// </summary>
	public static int g_nSet_SW_Snd = 1;
	public static string g_msg = "none";

	//=====================

	void CAR_ES2_LOAD()
	{
		// Clearing first makes a reload replace the table instead of appending to it; the list
		// must already exist, which Start ensures.
		g_lis_Car.Clear ();

		// The whole car table is one string; the query parts of the path select the ALL tag and
		// the resources save location.
		string sz = ES2.Load<string>("GBase_0.bytes?tag=ALL&savelocation=resources");
		char[]delimiterChars = {'#' };
		string[] words = sz.Split(delimiterChars);
		// Each car has exactly 16 fields, so integer division drops any incomplete tail: 33 tokens
		// give 2 cars and the last token is ignored. An empty string splits into one empty token,
		// which gives zero cars.
		int nNum = words.Length / 16;
		
		print ("car total  " + nNum);
		int i;
		for(i=0;i<nNum;i++)
		{
			clsCars clsData = new clsCars();
			// Record i starts at token 16*i. For i = 1, CarID is token 16, Price token 17 and
			// Price_PLAY token 31. A non-numeric token in an int field throws a FormatException
			// and stops the whole load.
			clsData.CarID =  int.Parse (words[0+16*i]);
			clsData.Price =  int.Parse (words[1+16*i]);
			clsData.nColor =  int.Parse (words[2+16*i]);
			clsData.strColor_P = words[3+16*i];
			
			clsData.Speed = int.Parse (words[4+16*i]);
			clsData.Acc = int.Parse (words[5+16*i]);
			clsData.Control = int.Parse (words[6+16*i]);
			
			// Parsed with the invariant culture so that a '.' decimal separator still works on
			// devices whose locale uses a comma.
			clsData.fHeadPoint =float.Parse (words[7+16*i], System.Globalization.CultureInfo.InvariantCulture);
			clsData.PreFabName =words[8+16*i];
			
			clsData.nam_eng =words[9+16*i];
			clsData.nam_big5 =words[10+16*i];
			clsData.nam_gb =words[11+16*i];
			
			clsData.PriceT0 =words[12+16*i];
			clsData.PriceT1 =words[13+16*i];
			
			clsData.Price_IOS =words[14+16*i];
			clsData.Price_PLAY =words[15+16*i];
			
			g_lis_Car.Add( clsData);
		}
	}
	void ITEM_ES2_LOAD()
	{
		g_lis_Item.Clear ();
		
		string sz = ES2.Load<string>("GBase_1.bytes?tag=ALL&savelocation=resources");
		char[]delimiterChars = {'#' };
		string[] words = sz.Split(delimiterChars);
		// Four fields per item in the order ItemID, Name, Price, Quantity; 9 tokens give 2 items,
		// with the ninth ignored.
		int nNum = words.Length / 4;
		
		print ("total item " + nNum);
		
		int i;
		for(i=0;i<nNum;i++)
		{
			clsItem clsData = new clsItem();
			clsData.ItemID = int.Parse (words[0+4*i]);
			clsData.Name = words[1+4*i];
			clsData.Price =  int.Parse (words[2+4*i]);
			clsData.Quantity = int.Parse (words[3+4*i]);

			g_lis_Item.Add( clsData);
		}
	}
	void SCENE_ES2_LOAD()
	{
		g_lis_Scene.Clear ();
		
		string sz = ES2.Load<string>("GBase_2.bytes?tag=ALL&savelocation=resources");
		char[]delimiterChars = {'#' };
		string[] words = sz.Split(delimiterChars);
		// Fourteen fields per scene. For scene i = 2 the fields are tokens 28 to 41, with
		// PosMapSize at token 36 and AntiSODir at token 37.
		int nNum = words.Length / 14;
		
		print ("total scene " + nNum);
		
		int i;
		for(i=0;i<nNum;i++)
		{
			clsScene clsData = new clsScene();
			clsData.SceneID = int.Parse (words[0+14*i]);
			clsData.Price =  int.Parse (words[1+14*i]);
			clsData.NPC_Car = words[2+14*i];
			clsData.Car_LineID = words[3+14*i];
			
			
			clsData.PrizeType0= words[4+14*i];
			clsData.PrizeType1= words[5+14*i];
			clsData.PrizeType2= words[6+14*i];
			clsData.PosMapName= words[7+14*i];
			// The invariant culture keeps '.' as the decimal separator regardless of device
			// locale, as in the car loader.
			clsData.PosMapSize = float.Parse ( words[8+14*i], System.Globalization.CultureInfo.InvariantCulture);
			
			clsData.AntiSODir = int.Parse ( words[9+14*i]);
			
			
			clsData.PriceT0= words[10+14*i];
			clsData.PriceT1= words[11+14*i];
			
			clsData.Price_IOS= words[12+14*i];
			clsData.Price_PLAY= words[13+14*i];
			
			g_lis_Scene.Add( clsData);
		}
	}
	void CarDetail_ES2_LOAD()
	{
		g_lis_cardetail.Clear ();
		
		string sz = ES2.Load<string>("GBase_3.bytes?tag=ALL&savelocation=resources");
		char[]delimiterChars = {'#' };
		string[] words = sz.Split(delimiterChars);
		// Five fields per detail in the order nT, strType, nLv, nP, strContent, which is the same
		// order CarDetail_XML_2_ES2 writes.
		int nNum = words.Length / 5;
		
		print ("total CarDetail " + nNum);
		int i;
		for(i=0;i<nNum;i++)
		{
			clsCarDetail clsData = new clsCarDetail();
			clsData.nT =  int.Parse (words[0+5*i]);
			clsData.strType= words[1+5*i];
			clsData.nLv =  int.Parse (words[2+5*i]);
			clsData.nP =  int.Parse (words[3+5*i]);
			clsData.strContent = words[4+5*i];

			g_lis_cardetail.Add( clsData);
		}
	}


	//================

	void Create_List_snd()
	{
		// Clearing drops only the list's references; AudioSource components added by an earlier
		// call stay on the GameObject.
		g_audio.Clear ();
		
		// If no TextAsset exists at that path, Resources.Load returns null and the ToString call
		// below throws.
		TextAsset txtAsset = (TextAsset)Resources.Load ("xml/" + g_snd_table_name, typeof(TextAsset));
		int nAddCount = 0;
		
		string text2 = txtAsset.ToString();
		
		XMLInStream xmlInStream2 = new XMLInStream(text2);
		
		// Each SND entry yields one AudioSource, so entry n of the table is the sound
		// SndEffect_Play(n) plays.
		xmlInStream2.List("SND", (XMLInStream entryStream) =>
		                  {
			string s_name;
			
			// читаем ссылку
			entryStream.Attribute("NAME", out s_name);

			// Each clip gets its own AudioSource on this GameObject, so different sounds can play
			// at the same time.
			AudioSource newAudio = (AudioSource)this.gameObject.AddComponent("AudioSource");
			// A missing clip leaves the clip null, but the source is still added, so the indices
			// of later entries stay aligned.
			AudioClip myClip = (AudioClip)Resources.Load ("snd/" + s_name, typeof(AudioClip));
			
			newAudio.clip = myClip;
			newAudio.minDistance = 5.0f;
			newAudio.maxDistance = 500.0f;
			// Full volume within 5 units, then logarithmic falloff until the 500-unit maximum
			// distance.
			newAudio.rolloffMode = AudioRolloffMode.Logarithmic;
			newAudio.volume = 1.0f;
			// A component's transform is its GameObject's transform, so this moves this whole
			// GameObject to the camera's position at load time. g_obj_camera must be assigned, or
			// this line throws.
			newAudio.transform.position = g_obj_camera.transform.position;
			
			
			g_audio.Add ( newAudio);
			
			nAddCount ++;
			
			print ("snd  " + s_name);
		});
	}

	//- - - - - - - - - - - - -
	void ES2_BaseValue_Load()
	{
		// Both lists are rebuilt from scratch, with one value per '#'-separated token.
		g_lis_BaseValue_I.Clear ();
		g_lis_BaseValue_S.Clear ();
		
		
		// Integers come from the TBV tag. An empty token, for example from a trailing '#', makes
		// int.Parse throw.
		string sz = ES2.Load<string>("GameBase.bytes?tag=TBV&savelocation=resources");
		char[]delimiterChars = {'#' };
		string[] words = sz.Split(delimiterChars);

		int i;
		for(i=0;i< words.Length;i++)
		{
			clsBaseIntValue clsData = new clsBaseIntValue();
			clsData.nValue = int.Parse (words[i]);
			g_lis_BaseValue_I.Add( clsData);
		}
		
		// Strings come from the TBT tag with no parsing. A value that contained '#' when saved
		// comes back as two entries and shifts every later index.
		sz = ES2.Load<string>("GameBase.bytes?tag=TBT&savelocation=resources");
		char[]delimiterChars2 = {'#' };
		string[] words2 = sz.Split(delimiterChars2);
		for(i=0;i< words2.Length;i++)
		{
			clsBaseStringValue clsData = new clsBaseStringValue();
			clsData.sValue = words2[i];
			g_lis_BaseValue_S.Add( clsData);
		} 
	}

	//====================

	public static void SndEffect_Play( int _ID )
	{
		// An ID at or past the sound count does nothing: with 10 sounds, ID 10 is skipped.
		// Playback is also skipped unless the sound switch is 1.
		if ( (_ID < g_audio.Count) && ( g_nSet_SW_Snd == 1 ) )
		{
			g_audio [_ID].Play ();
		}
	}

	void Load_Data()
	{
		// Must run after ES2_BaseValue_Load, because every key here is read from
		// g_lis_BaseValue_S. That list needs at least 248 entries, or the lookups at 246 and 247
		// throw. Each setting is loaded only when its key exists, so the defaults stay in place on
		// a first run.
		if ( ES2.Exists( g_lis_BaseValue_S[7].sValue) )
		{
			g_nSet_SW_Snd = ES2.Load<int>(g_lis_BaseValue_S[7].sValue);
		}
		if ( ES2.Exists( g_lis_BaseValue_S[12].sValue) )
		{
			g_str_Lang = ES2.Load<string>(g_lis_BaseValue_S[12].sValue);
			g_b_req_lang_sel = false;
		}
		if ( ES2.Exists( g_lis_BaseValue_S[246].sValue) )
		{
			// The saved values at keys 246 and 247 are copied into static fields on work_ggs.
			work_ggs.g_str_self_GooglePlusID = ES2.Load<string>(g_lis_BaseValue_S[246].sValue);
		}
		if ( ES2.Exists( g_lis_BaseValue_S[247].sValue) )
		{
			work_ggs.g_str_self_GooglePlus_Name = ES2.Load<string>(g_lis_BaseValue_S[247].sValue);
		}
	}

	void Start ()
	{
		g_bLoad_Done = false;
		

		// The lists must exist before the loaders run, because every loader starts by calling
		// Clear on its list.
		g_audio = new List<AudioSource>();
		g_lis_Car =  new List<clsCars>();
		g_lis_Item =  new List<clsItem>();
		g_lis_Scene =  new List<clsScene>();
		g_lis_BaseValue_I = new List<clsBaseIntValue>();
		g_lis_BaseValue_S = new List<clsBaseStringValue>();
		g_lis_cardetail = new List<clsCarDetail>();

		// Order matters: the record tables first, then the base values, then Load_Data, which
		// reads its keys from the base strings, and the sounds last.
		CAR_ES2_LOAD ();
		ITEM_ES2_LOAD ();
		SCENE_ES2_LOAD ();
		CarDetail_ES2_LOAD ();
		ES2_BaseValue_Load ();
		Load_Data();

		Create_List_snd ();

		// Reached only if nothing above threw; an exception in any loader leaves the flag false.
		g_bLoad_Done = true;
		print ("XML_DB ok");
	}

	void Update ()
	{
		
	}
	void BaseValue_Save()
	{
		// int
		string sz = g_lis_BaseValue_I[0].nValue.ToString();
		int i ;
		// Writes exactly the first 13 ints, indices 0 to 12, which is the count BaseValue_2_Game
		// creates. A shorter list throws ArgumentOutOfRangeException.
		for(i=1;i< 13;i++)
		{
			sz = sz + "#" + g_lis_BaseValue_I[i].nValue.ToString ();
		}
		// Uses the format ES2_BaseValue_Load splits: values joined by '#' with no trailing
		// separator, such as "5#0#20000".
		ES2.Save<string>(sz, "GameBase.bytes?tag=TBV");

		print ( sz );

		// string
		sz = g_lis_BaseValue_S[0].sValue.ToString();
		// Joins every string value, however many there are, in the same way. Each value must be
		// free of '#' to reload at the same index.
		for(i=1;i< g_lis_BaseValue_S.Count;i++)
		{
			sz = sz + "#" + g_lis_BaseValue_S[i].sValue;
		}
		ES2.Save<string>(sz,  "GameBase.bytes?tag=TBT");
	}

	//===== set all to default ==========
	void BaseValue_2_Game()
	{
		
		// Rebuilds both base lists with default contents in memory; nothing here is saved until
		// BaseValue_Save runs.
		g_lis_BaseValue_I.Clear ();
		
		
		int i ;
		for(i=0;i< 13;i++)
		{
			clsBaseIntValue clsData = new clsBaseIntValue();
			
			g_lis_BaseValue_I.Add( clsData);
		}

		g_lis_BaseValue_I[ 0].nValue = 8888;
		g_lis_BaseValue_I[ 1].nValue = 0;
		g_lis_BaseValue_I[ 2].nValue = 0;
		g_lis_BaseValue_I[ 3].nValue = 0;
		g_lis_BaseValue_I[ 4].nValue = 0;
		g_lis_BaseValue_I[ 5].nValue = 50000;//50000;125000;300000;800000;1500000

		g_lis_BaseValue_I[ 6].nValue = 125000;
		g_lis_BaseValue_I[ 7].nValue = 300000;
		g_lis_BaseValue_I[ 8].nValue = 800000;
		g_lis_BaseValue_I[ 9].nValue = 1500000;
		g_lis_BaseValue_I[ 10].nValue = 5;
		g_lis_BaseValue_I[ 11].nValue = 20000;
		g_lis_BaseValue_I[ 12].nValue = 50000;

		//--------- s ----------------------
		g_lis_BaseValue_S.Clear ();
		
		
		// Creates 260 string slots, each preset to "none". Indices 0 to 249 are overwritten below,
		// so 250 to 259 keep "none".
		for(i=0;i< 260;i++)
		{
			clsBaseStringValue clsData = new clsBaseStringValue();
			
			clsData.sValue = "none";
			
			g_lis_BaseValue_S.Add( clsData);
		}

		// Entries that begin with FWHD.DAT?tag= are ES2 keys of the kind Load_Data passes to
		// ES2.Exists and ES2.Load. Index 7 is the sound switch key, 12 the language key, and 246
		// and 247 the values copied into work_ggs.
		g_lis_BaseValue_S[  0].sValue = "FWHD.DAT?tag=1";
		g_lis_BaseValue_S[  1].sValue = "FWHD.DAT?tag=2";
		g_lis_BaseValue_S[  2].sValue = "FWHD.DAT?tag=3";
		g_lis_BaseValue_S[  3].sValue = "FWHD.DAT?tag=4";
		g_lis_BaseValue_S[  4].sValue = "FWHD.DAT?tag=5";
		
		g_lis_BaseValue_S[  5].sValue = "FWHD.DAT?tag=100";
		g_lis_BaseValue_S[  6].sValue = "FWHD.DAT?tag=101";
		g_lis_BaseValue_S[  7].sValue = "FWHD.DAT?tag=102";
		g_lis_BaseValue_S[  8].sValue = "FWHD.DAT?tag=103";
		g_lis_BaseValue_S[  9].sValue = "FWHD.DAT?tag=104";
		
		
		g_lis_BaseValue_S[  10].sValue = "FWHD.DAT?tag=110";
		g_lis_BaseValue_S[  11].sValue = "FWHD.DAT?tag=111";
		g_lis_BaseValue_S[  12].sValue = "FWHD.DAT?tag=GLang";
		g_lis_BaseValue_S[  13].sValue = "FWHD.DAT?tag="; //-----------
		
		g_lis_BaseValue_S[ 14].sValue = "SR";
		g_lis_BaseValue_S[ 15].sValue = "SL";
		g_lis_BaseValue_S[ 16].sValue = "ST";
		g_lis_BaseValue_S[ 17].sValue = "CL";
		g_lis_BaseValue_S[ 18].sValue = "CT";
		g_lis_BaseValue_S[ 19].sValue = "CC";
		
		g_lis_BaseValue_S[ 20].sValue = "CnLG";
		g_lis_BaseValue_S[ 21].sValue = "CnLE";
		g_lis_BaseValue_S[ 22].sValue = "CnLW";
		g_lis_BaseValue_S[ 23].sValue = "CnLB";
		g_lis_BaseValue_S[ 24].sValue = "CnLN";
		
		
		g_lis_BaseValue_S[ 25].sValue = "FWHD.DAT?tag=PlayerName"; 
	
		
		g_lis_BaseValue_S[ 26].sValue = "FWHD.DAT?tag=RecScore"; 
	
		
		g_lis_BaseValue_S[ 27].sValue = "FWHD.DAT?tag=RecMoneyAdd";
		
		
		g_lis_BaseValue_S[ 28].sValue = "FWHD.DAT?tag=AdvClick"; 
		
		
		g_lis_BaseValue_S[ 29].sValue = "FWHD.DAT?tag=FBShare";
		
		g_lis_BaseValue_S[ 30].sValue = "FWHD.DAT?tag=NWAdvClick"; 
		
		g_lis_BaseValue_S[ 31].sValue = "FWHD.DAT?tag=NWFBShare"; 
		
		g_lis_BaseValue_S[ 32].sValue = "FWHD.DAT?tag=RankSelType"; 
		
		g_lis_BaseValue_S[ 33].sValue = "FWHD.DAT?tag=112"; 
		
		g_lis_BaseValue_S[ 34].sValue = "FWHD.DAT?tag=UID"; 
		
		g_lis_BaseValue_S[ 35].sValue = "FWHD.DAT?tag=SysTimeDelta";
		
		g_lis_BaseValue_S[ 36].sValue = "FWHD.DAT?tag=LastTimeServerInit";
		
		
		
		g_lis_BaseValue_S[ 37].sValue = "FWHD.DAT?tag=DailyAddCoin";
		
		g_lis_BaseValue_S[ 38].sValue = "FWHD.DAT?tag=DailyAdvClick";
		
		g_lis_BaseValue_S[ 39].sValue = "FWHD.DAT?tag=DailyFBShare";
		
		g_lis_BaseValue_S[ 40].sValue = "FWHD.DAT?tag=DailyCars";
		
		g_lis_BaseValue_S[ 41].sValue = "FWHD.DAT?tag=DailyScene";
		
		g_lis_BaseValue_S[ 42].sValue = "FWHD.DAT?tag=DailyScore";
		
		g_lis_BaseValue_S[ 43].sValue = "FWHD.DAT?tag=DailyTimeStart";
		
		
		g_lis_BaseValue_S[ 44].sValue = "FWHD.DAT?tag=LastUpdateSystemTime"; 
		
		g_lis_BaseValue_S[ 45].sValue = "FWHD.DAT?tag=CRSEL";
		
		g_lis_BaseValue_S[ 46].sValue = "FWHD.DAT?tag=ANTISO";
		
		g_lis_BaseValue_S[ 47].sValue = "FWHD.DAT?tag=DeviceWarn";
		
		g_lis_BaseValue_S[ 48].sValue = "FWHD.DAT?tag=VerStat";
		
		g_lis_BaseValue_S[ 49].sValue = "FWHD.DAT?tag=FaceBook0";
		
		g_lis_BaseValue_S[ 50].sValue = "FWHD.DAT?tag=FaceBook1";
		
		g_lis_BaseValue_S[ 51].sValue = "FWHD.DAT?tag=FaceBook2";
		
		g_lis_BaseValue_S[ 52].sValue = "FWHD.DAT?tag=FaceBook3";
		
		g_lis_BaseValue_S[ 53].sValue = "FWHD.DAT?tag=HKOTHER";
		
		g_lis_BaseValue_S[ 54].sValue = "FWHD.DAT?tag=HKFBS";
		
		g_lis_BaseValue_S[ 55].sValue = "FWHD.DAT?tag=HKITEM";
		
		g_lis_BaseValue_S[ 56].sValue = "FWHD.DAT?tag=HKTOTALDAILY";
		
		g_lis_BaseValue_S[ 57].sValue = "FWHD.DAT?tag=HKINTERADV";
		
		g_lis_BaseValue_S[ 58].sValue = "FWHD.DAT?tag=TimeInterAdv";
		
		g_lis_BaseValue_S[ 59].sValue = "FWHD.DAT?tag=TimeInterAdvV";
		
		g_lis_BaseValue_S[ 60].sValue = "FWHD.DAT?tag=TimeInterAdvC";
		
		g_lis_BaseValue_S[ 61].sValue = "FWHD.DAT?tag=TMP3"; 
	
		
		g_lis_BaseValue_S[ 62].sValue = "FWHD.DAT?tag=TMP4";//TMP4
		
		g_lis_BaseValue_S[ 63].sValue = "FWHD.DAT?tag=TMP5";
	
		
		g_lis_BaseValue_S[ 64].sValue = "FWHD.DAT?tag=DR0";
		
		g_lis_BaseValue_S[ 65].sValue = "FWHD.DAT?tag=DR1";
		
		g_lis_BaseValue_S[ 66].sValue = "FWHD.DAT?tag=DR2";
		
		g_lis_BaseValue_S[ 67].sValue = "FWHD.DAT?tag=DR3";
		
		g_lis_BaseValue_S[ 68].sValue = "FWHD.DAT?tag=DR4";
		
		g_lis_BaseValue_S[ 69].sValue = "FWHD.DAT?tag=105";
		
		g_lis_BaseValue_S[ 70].sValue = " ADc: ";
		
		g_lis_BaseValue_S[ 71].sValue = "  FBs: ";
		
		g_lis_BaseValue_S[ 72].sValue = "coins50k"; 
		
		g_lis_BaseValue_S[ 73].sValue = "coins125k"; 
		
		g_lis_BaseValue_S[ 74].sValue = "coins300k"; 
		
		g_lis_BaseValue_S[ 75].sValue = "coins800k"; 
		
		g_lis_BaseValue_S[ 76].sValue = "coins1500k"; 
		
		g_lis_BaseValue_S[ 77].sValue = "none"; 
		
		g_lis_BaseValue_S[ 78].sValue = "car"; 
		
		
		g_lis_BaseValue_S[ 79].sValue = "Show";
		
		g_lis_BaseValue_S[ 80].sValue = "PriceOnly";
		
		g_lis_BaseValue_S[ 81].sValue = "PricePlatform"; 
		
		
		
		g_lis_BaseValue_S[ 82].sValue = "http://www.studio.example/"; 
		
		g_lis_BaseValue_S[ 83].sValue = "https://www.facebook.com/pages/SampleStudio/100000000000000";
		
		
		g_lis_BaseValue_S[ 84].sValue = "FWHD.DAT?tag=PP0"; 
		
		g_lis_BaseValue_S[ 85].sValue = "FWHD.DAT?tag=FBNEW"; 
		
		g_lis_BaseValue_S[ 86].sValue = "FWHD.DAT?tag=PP1"; 
		
		g_lis_BaseValue_S[ 87].sValue = "FWHD.DAT?tag=PP2"; 
	
		
		g_lis_BaseValue_S[ 88].sValue = "FWHD.DAT?tag=201"; 
	
		
		g_lis_BaseValue_S[ 89].sValue = "FWHD.DAT?tag=PP3"; 
	
		
		g_lis_BaseValue_S[ 90].sValue = "FWHD.DAT?tag=PP4"; 
		
		g_lis_BaseValue_S[ 91].sValue = "FWHD.DAT?tag=PP5";
		
		g_lis_BaseValue_S[ 92].sValue = "FWHD.DAT?tag=PP6";
		
		g_lis_BaseValue_S[ 93].sValue = "UID"; 
		
		g_lis_BaseValue_S[ 94].sValue = "UDID"; 
	
		
		g_lis_BaseValue_S[ 95].sValue = "name"; 
	
		
		g_lis_BaseValue_S[ 96].sValue = "nCoins"; 
		
		g_lis_BaseValue_S[ 97].sValue = "Platform"; 
		
		g_lis_BaseValue_S[ 98].sValue = "orderID"; 
		
		g_lis_BaseValue_S[ 99].sValue = "productID"; 
		
		g_lis_BaseValue_S[ 100].sValue = "PurchaseTime"; 
		
		g_lis_BaseValue_S[ 101].sValue = "szVer"; 
		
		g_lis_BaseValue_S[ 102].sValue = "FWHD.DAT?tag=KH0"; 
		
		g_lis_BaseValue_S[ 103].sValue = "FWHD.DAT?tag=CRBAT"; 
		
		g_lis_BaseValue_S[ 104].sValue = "FWHD.DAT?tag=TKBAT"; 
		
		g_lis_BaseValue_S[ 105].sValue = "TCareer"; 
		
		g_lis_BaseValue_S[ 106].sValue = "DCareer"; 
		
		g_lis_BaseValue_S[ 107].sValue = "FWHD.DAT?tag=10"; 
		
		g_lis_BaseValue_S[ 108].sValue = "FWHD.DAT?tag=200"; 
		
		g_lis_BaseValue_S[ 109].sValue = " "; 
		
		g_lis_BaseValue_S[ 110].sValue = "FWHD.DAT?tag=lang"; 
		
		g_lis_BaseValue_S[ 111].sValue = "FWHD.DAT?tag=ShaderLevel"; 
		
		g_lis_BaseValue_S[ 112].sValue = " "; 
		
		g_lis_BaseValue_S[ 113].sValue = "nType"; 
		
		
		g_lis_BaseValue_S[ 114].sValue = "Buy"; 
		
		g_lis_BaseValue_S[ 115].sValue = "RankShow"; 
		
		g_lis_BaseValue_S[ 116].sValue = "Scenes"; 
		
		g_lis_BaseValue_S[ 117].sValue = "cars"; 
		
		g_lis_BaseValue_S[ 118].sValue = "addcoins"; 
		
		g_lis_BaseValue_S[ 119].sValue = "advclicks"; 
		
		g_lis_BaseValue_S[ 120].sValue = "fbshares"; 
		
		g_lis_BaseValue_S[ 121].sValue = "Shop"; 
		
		g_lis_BaseValue_S[ 122].sValue = "Track"; 
		
		g_lis_BaseValue_S[ 123].sValue = "Car"; 
		
		g_lis_BaseValue_S[ 124].sValue = "com.wellador.fwhd.coins1500k"; 
		
		g_lis_BaseValue_S[ 125].sValue = "com.wellador.fwhd.coins800k"; 
		
		g_lis_BaseValue_S[ 126].sValue = "com.wellador.fwhd.coins300k"; 
		
		g_lis_BaseValue_S[ 127].sValue = "com.wellador.fwhd.coins125k"; 
		
		g_lis_BaseValue_S[ 128].sValue = "com.wellador.fwhd.coins50k"; 
		
		g_lis_BaseValue_S[ 129].sValue = "main"; 
		
		g_lis_BaseValue_S[ 130].sValue = "limit"; 
		
		g_lis_BaseValue_S[ 131].sValue = "strGet"; 
		
		g_lis_BaseValue_S[ 132].sValue = "strType"; 
		
		g_lis_BaseValue_S[ 133].sValue = "strType2"; 
		
		g_lis_BaseValue_S[ 134].sValue = "strTypeTime"; 
		
		g_lis_BaseValue_S[ 135].sValue = "BaseTimeStart"; 
		
		g_lis_BaseValue_S[ 136].sValue = "Version"; 
		
		g_lis_BaseValue_S[ 137].sValue = "MY"; 
		
		g_lis_BaseValue_S[ 138].sValue = "AD"; 
		
		g_lis_BaseValue_S[ 139].sValue = "FB"; 
		
		g_lis_BaseValue_S[ 140].sValue = "V0"; 
		
		g_lis_BaseValue_S[ 141].sValue = "V1"; 
		
		g_lis_BaseValue_S[ 142].sValue = "V2"; 
		
		g_lis_BaseValue_S[ 143].sValue = "V3"; 
		
		g_lis_BaseValue_S[ 144].sValue = "nTotal"; 
		
		g_lis_BaseValue_S[ 145].sValue = "nDaily"; 
		
		g_lis_BaseValue_S[ 146].sValue = "hash"; 
		
		g_lis_BaseValue_S[ 147].sValue = "nScenes"; 
		
		g_lis_BaseValue_S[ 148].sValue = "nCars";
		
		g_lis_BaseValue_S[ 149].sValue = "nAdv"; 
		
		g_lis_BaseValue_S[ 150].sValue = "nFB"; 
		
		g_lis_BaseValue_S[ 151].sValue = "MoneyNow"; 
		
		g_lis_BaseValue_S[ 152].sValue = "FileUDID"; 
		
		g_lis_BaseValue_S[ 153].sValue = "DeviceUDID"; 
		
		g_lis_BaseValue_S[ 154].sValue = "AppVersion"; 
		
		g_lis_BaseValue_S[ 155].sValue = "TScore"; 
		
		g_lis_BaseValue_S[ 156].sValue = "DScore"; 
		
		g_lis_BaseValue_S[ 157].sValue = "CarID"; 
		
		g_lis_BaseValue_S[ 158].sValue = "strtext"; 
		
		g_lis_BaseValue_S[ 159].sValue = "D_AddCoin"; //159
		
		g_lis_BaseValue_S[ 160].sValue = "D_AddCoinTimeInt"; //160
		
		g_lis_BaseValue_S[ 161].sValue = "Daily"; //161
		
		g_lis_BaseValue_S[ 162].sValue = "D_AdvClick"; //162
		
		g_lis_BaseValue_S[ 163].sValue = "D_AdvClickTimeInt"; //163
		
		g_lis_BaseValue_S[ 164].sValue = "D_FBShare"; //164
		
		g_lis_BaseValue_S[ 165].sValue = "D_FBShareTimeInt"; //165
		
		g_lis_BaseValue_S[ 166].sValue = "D_Cars"; //166
		
		g_lis_BaseValue_S[ 167].sValue = "D_CarsTimeInt"; //167
		
		g_lis_BaseValue_S[ 168].sValue = "D_Scene"; //168
		
		g_lis_BaseValue_S[ 169].sValue = "D_SceneTimeInt"; //169
		
		g_lis_BaseValue_S[ 170].sValue = "szTimeInt"; //170
		
		g_lis_BaseValue_S[ 171].sValue = "Total"; //171
		
		g_lis_BaseValue_S[ 172].sValue = "TCars"; //172
		
		g_lis_BaseValue_S[ 173].sValue = "DScoreTimeInt"; //173
		
		g_lis_BaseValue_S[ 174].sValue = "shop/bonus_nitro"; //174
		
		g_lis_BaseValue_S[ 175].sValue = "shop/bonus_ammo"; //175
		
		g_lis_BaseValue_S[ 176].sValue = "shop/bonus_rocket"; //176
		
		g_lis_BaseValue_S[ 177].sValue = "shop/bonus_mine"; //177
		
		g_lis_BaseValue_S[ 178].sValue = "Add Coins: "; //178
		
		g_lis_BaseValue_S[ 179].sValue = "  ADc: "; //179
		
		g_lis_BaseValue_S[ 180].sValue = "YOUR_STORE_PUBLIC_KEY"; //180 public key
		
		
		g_lis_BaseValue_S[ 181].sValue = "PriceT0"; 
		
		g_lis_BaseValue_S[ 182].sValue = "PriceT1"; 
		
		g_lis_BaseValue_S[ 183].sValue = "PriceTOP"; 
		
		
		g_lis_BaseValue_S[ 184].sValue = "http://www.studio.example/app_db/fwhd/postScoreT3.php"; 
		
		g_lis_BaseValue_S[ 185].sValue = "V5"; 
		
		
		g_lis_BaseValue_S[ 186].sValue = "http://www.studio.example/app_db/fwhd/postAddCoins.php"; 
		
		
		g_lis_BaseValue_S[ 187].sValue = "http://www.studio.example/app_db/fwhd/postPurchased_T2.php"; 
		
		
		g_lis_BaseValue_S[ 188].sValue = "http://www.studio.example/app_db/fwhd/postIndiv3.php"; 
		
		
		g_lis_BaseValue_S[ 189].sValue = "http://www.studio.example/app_db/fwhd/InitGameRun2.php"; 
		
		
		g_lis_BaseValue_S[ 190].sValue = "http://www.studio.example/app_db/fwhd/postText.php"; 
		
		
		g_lis_BaseValue_S[ 191].sValue = "http://www.studio.example/app_db/fwhd/getIndvDailyTotal2.php"; 
		
		
		g_lis_BaseValue_S[ 192].sValue = "http://www.studio.example/app_db/fwhd/postUDID_T2.php"; 
		
		g_lis_BaseValue_S[ 193].sValue = "FWHD.DAT?tag=CarColor";
		
		g_lis_BaseValue_S[ 194].sValue = "FWHD.DAT?tag=SS3_";
		
		g_lis_BaseValue_S[ 195].sValue = "FWHD.DAT?tag=SS2_";
		
		g_lis_BaseValue_S[ 196].sValue = "FWHD.DAT?tag=SR";
		
		g_lis_BaseValue_S[ 197].sValue = "SS3_";
		
		g_lis_BaseValue_S[ 198].sValue = "SS2_";
		
		g_lis_BaseValue_S[ 199].sValue = "AddCoins";
		
		
		g_lis_BaseValue_S[ 200].sValue = "FWHD.DAT?tag=SV0"; //SV0
		
		g_lis_BaseValue_S[ 201].sValue = "FWHD.DAT?tag=SV1";
		
		g_lis_BaseValue_S[ 202].sValue = "FuriousWheelHD";
		
		g_lis_BaseValue_S[ 203].sValue = "fwhd";
		
		g_lis_BaseValue_S[ 204].sValue = "SECRET_KEY_1";
		
		g_lis_BaseValue_S[ 205].sValue = "SECRET_KEY_2";
		
		g_lis_BaseValue_S[ 206].sValue = "SECRET_KEY_3";
		
		g_lis_BaseValue_S[ 207].sValue = "FWHD.DAT?tag=GNT";//GNT
		
		g_lis_BaseValue_S[ 208].sValue = "SECRET_KEY_4";
		
		g_lis_BaseValue_S[ 209].sValue = "SECRET_KEY_5";
		
		g_lis_BaseValue_S[ 210].sValue = "SECRET_KEY_6";
		
		g_lis_BaseValue_S[ 211].sValue = "SECRET_KEY_7";
		
		g_lis_BaseValue_S[ 212].sValue = "SECRET_KEY_8";
		
		g_lis_BaseValue_S[ 213].sValue = "SECRET_HASH_KEY";
		
		g_lis_BaseValue_S[ 214].sValue = "FWHD.DAT?tag=GP0"; 
		
		g_lis_BaseValue_S[ 215].sValue = "FWHD.DAT?tag=RecScoreC"; 
		
		g_lis_BaseValue_S[ 216].sValue = "FWHD.DAT?tag=DailyScoreC"; 
		
		
		g_lis_BaseValue_S[ 217].sValue = "FWHD.DAT?tag=TMP6";
		
		g_lis_BaseValue_S[ 218].sValue = "FWHD.DAT?tag=SV2"; 
		
		g_lis_BaseValue_S[ 219].sValue = "FWHD.DAT?tag=SV3"; 
		
		g_lis_BaseValue_S[ 220].sValue = "FWHD.DAT?tag=SV4"; 
		
		g_lis_BaseValue_S[ 221].sValue = "CnLS";
		
		g_lis_BaseValue_S[ 222].sValue = "FWHD.DAT?tag=CS0"; 
		
		g_lis_BaseValue_S[ 223].sValue = "FWHD.DAT?tag=CS1"; 
		
		g_lis_BaseValue_S[ 224].sValue = "FWHD.DAT?tag=CS2"; 
		
		g_lis_BaseValue_S[ 225].sValue = "FWHD.DAT?tag=CS3"; 
		
		g_lis_BaseValue_S[ 226].sValue = "FWHD.DAT?tag=CS4"; 
		
		g_lis_BaseValue_S[ 227].sValue = "FWHD.DAT?tag=CS5"; 
		
		g_lis_BaseValue_S[ 228].sValue = "FWHD.DAT?tag=CS6"; 
		
		g_lis_BaseValue_S[ 229].sValue = "CnBG"; 
		
		g_lis_BaseValue_S[ 230].sValue = "CnBE"; 
		
		g_lis_BaseValue_S[ 231].sValue = "CnBW"; 
		
		g_lis_BaseValue_S[ 232].sValue = "CnBB"; 
		
		g_lis_BaseValue_S[ 233].sValue = "CnBN";
		
		g_lis_BaseValue_S[ 234].sValue = "CnBS";
	
		
		g_lis_BaseValue_S[ 235].sValue = "FWHD.DAT?tag=FB0";
		
		g_lis_BaseValue_S[ 236].sValue = "FWHD.DAT?tag=FB1";
		
		g_lis_BaseValue_S[ 237].sValue = "FWHD.DAT?tag=FB2";
		
		g_lis_BaseValue_S[ 238].sValue = "FWHD.DAT?tag=FB3";
		
		g_lis_BaseValue_S[ 239].sValue = "FWHD.DAT?tag=PLF";
		
		//伺服器回傳狀態
		g_lis_BaseValue_S[ 240].sValue = "good";
		g_lis_BaseValue_S[ 241].sValue = "12999763169054705758.";
		g_lis_BaseValue_S[ 242].sValue = "bad";
		g_lis_BaseValue_S[ 243].sValue = "error";
		
		g_lis_BaseValue_S[ 244].sValue = "FWHD.DAT?tag=GF0";
		g_lis_BaseValue_S[ 245].sValue = "FWHD.DAT?tag=GF1";

		g_lis_BaseValue_S[ 246].sValue = "FWHD.DAT?tag=GGP0";
		g_lis_BaseValue_S[ 247].sValue = "FWHD.DAT?tag=GGP1";
		g_lis_BaseValue_S[ 248].sValue = "FWHD.DAT?tag=MS0";
		g_lis_BaseValue_S[ 249].sValue = "FWHD.DAT?tag=MS1";


		//				       ~ 260 max

	}

	//- - - - - - - - - - - - -

	void CAR_XML_2_ES2()
	{
	}
	void ITEM_XML_2_ES2()
	{
	}

	void SCENE_XML_2_ES2()
	{
	}

	
	void CarDetail_XML_2_ES2()
	{
		int i;
		// Record 0 is written first with no leading separator, and each later record is prefixed
		// with '#'. The list needs at least one record, or the index 0 access throws.
		string sz=	g_lis_cardetail[0].nT + "#" + g_lis_cardetail[0].strType + "#"+ g_lis_cardetail[0].nLv;

		sz = sz + "#" + g_lis_cardetail[0].nP + "#" + g_lis_cardetail[0].strContent ;


		// Two records (1, A, 2, 300, x) and (2, B, 1, 50, y) produce "1#A#2#300#x#2#B#1#50#y": ten
		// tokens, which CarDetail_ES2_LOAD reads back as two records.
		for (i=1;i<g_lis_cardetail.Count;i++)
		{
			sz += "#";

			sz = sz + g_lis_cardetail[i].nT + "#" + g_lis_cardetail[i].strType + "#"+ g_lis_cardetail[i].nLv;
			
			sz = sz + "#" + g_lis_cardetail[i].nP + "#" + g_lis_cardetail[i].strContent ;
		}
		print (sz);
		
		// Saved under GBase_3.bytes with the ALL tag, the name and tag CarDetail_ES2_LOAD reads.
		ES2.Save<string> (sz ,"GBase_3.bytes?tag=ALL");
	}



	//==============

	void XML_LOAD_Car_T2()
	{
		// Each RECORD entry of xml/tlb_cars becomes one car appended to g_lis_Car. The list is not
		// cleared first, so running this after CAR_ES2_LOAD doubles the table.
		TextAsset txtAsset = (TextAsset) Resources.Load("xml/tlb_cars", typeof(TextAsset));
		
		string text2 = txtAsset.ToString();
		
		XMLInStream xmlInStream2 = new XMLInStream(text2);
		
		xmlInStream2.List("RECORD", (XMLInStream entryStream) =>
		                  {
			int id, CarID, Price, Color, Speed, Acc,Control;
			float HeadP;
			string s_PreFabName, nam_eng,nam_big5, nam_gb, color_p;

			// These four strings receive PriceT0, PriceT1, Price_IOS and Price_PLAY in that order,
			// as the Content calls below show, and are stored under those names.
			string scale, translate, rotate;
			string img_cut;
			
			
			
			
			// 读取属性
			entryStream
				.Content("ID", out id)
					.Content ("NAME_ENG", out nam_eng)
					.Content ("NAME_BIG5", out nam_big5)
					.Content ("NAME_GB", out nam_gb)
					.Content("CarID", out CarID)
					.Content("Price", out Price)
					.Content("Color", out Color)
					.Content("Color_P", out color_p)
					.Content("Speed", out Speed)
					.Content("Acc", out Acc) 
					.Content("Control", out Control)
					.Content("HeadPoint", out HeadP)
					.Content("PreFabName", out s_PreFabName)
					.Content("PriceT0", out scale)
					.Content("PriceT1", out translate)
					.Content("Price_IOS", out rotate)
					.Content("Price_PLAY", out img_cut);
			
			
			clsCars clsData = new clsCars();
			
			clsData .CarID =CarID;
			clsData .nam_eng= nam_eng;
			clsData .nam_big5= nam_big5;
			clsData .nam_gb= nam_gb;
			
			clsData .Price =Price;
			
			
			
			clsData .Speed =Speed;
			clsData .Acc =Acc;
			clsData .Control =Control;
			
			clsData .fHeadPoint=HeadP;
			
			clsData .PreFabName= s_PreFabName;
			
			clsData .nColor =Color;
			clsData .strColor_P = color_p;
			
			clsData. PriceT0 = scale;
			clsData. PriceT1 = translate;
			clsData .Price_IOS = rotate;
			clsData .Price_PLAY = img_cut;
			
			
			g_lis_Car.Add( clsData);
		});
	}

	void XML_LOAD_Item_T2()
	{
		// Appends one item for each RECORD in xml/tlb_items without clearing g_lis_Item first.
		TextAsset txtAsset = (TextAsset) Resources.Load("xml/tlb_items", typeof(TextAsset));

		string text2 = txtAsset.ToString();

		XMLInStream xmlInStream2 = new XMLInStream(text2);

		xmlInStream2.List("RECORD", (XMLInStream entryStream) =>
		                  {
			int id, ItemID;
			string s_Name;

			int Price, Quantity;
			// 读取属性
			entryStream
				.Content("ID", out id)
					.Content("ItemID", out ItemID)
					.Content("Name", out s_Name)
					.Content("Price", out Price)
					.Content("Quantity", out Quantity) ;

			
			clsItem clsData = new clsItem();

			clsData.ItemID =ItemID;
			clsData .Name= s_Name;
			clsData .Price = Price;
			clsData .Quantity =Quantity;


			g_lis_Item.Add( clsData);
		});
	}

	void XML_LOAD_Scene_T2()
	{
		// Appends one scene for each RECORD in xml/tlb_scenes without clearing g_lis_Scene first.
		TextAsset txtAsset = (TextAsset) Resources.Load("xml/tlb_scenes", typeof(TextAsset));
		
		string text2 = txtAsset.ToString();
		
		XMLInStream xmlInStream2 = new XMLInStream(text2);
		
		xmlInStream2.List("RECORD", (XMLInStream entryStream) =>
		                  {
			int id, SceneID, Price;

			string NPC_Car,Car_LineID;
			string PrizeType0, PrizeType1,PrizeType2;
			string PosMapName ;
			float PosMapSize;
			int AntiSODir;
			
			// As in the car reader, these four strings carry PriceT0, PriceT1, Price_IOS and
			// Price_PLAY in that order.
			string scale, translate, rotate;
			string img_cut;
			
			
			// 读取属性
			entryStream
				.Content("ID", out id)
					.Content ("SceneID", out SceneID)
					.Content("Price", out Price)
					.Content ("NPC_Car", out NPC_Car)
					.Content ("Car_LineID", out Car_LineID)
					.Content ("PrizeType0", out PrizeType0)
					.Content ("PrizeType1", out PrizeType1)
					.Content ("PrizeType2", out PrizeType2)
					.Content ("PosMapName", out PosMapName)
					.Content ("PosMapSize", out PosMapSize)
					.Content ("AntiSODir",  out AntiSODir) 
					.Content("PriceT0", out scale)
					.Content("PriceT1", out translate)
					.Content("Price_IOS", out rotate)
					.Content("Price_PLAY", out img_cut);
			
			
			clsScene clsData = new clsScene();
			
			clsData.SceneID =SceneID;
			clsData.Price =Price;
			
			clsData.NPC_Car = NPC_Car;
			clsData.Car_LineID = Car_LineID;
			
			clsData .PrizeType0 =PrizeType0;
			clsData .PrizeType1 = PrizeType1;
			clsData .PrizeType2 = PrizeType2;
			
			clsData .PosMapName =PosMapName;
			clsData .PosMapSize =PosMapSize;
			
			clsData .AntiSODir= AntiSODir;
			
			
			
			clsData. PriceT0 = scale;
			clsData. PriceT1 = translate;
			clsData .Price_IOS = rotate;
			clsData .Price_PLAY = img_cut;


			g_lis_Scene.Add( clsData);
		});
	}

	void XML_LOAD_Car_Detail()
	{
		TextAsset txtAsset = (TextAsset) Resources.Load("xml/car_detail", typeof(TextAsset));
		
		string text2 = txtAsset.ToString();
		
		XMLInStream xmlInStream2 = new XMLInStream(text2);
		
		xmlInStream2.List("DETAIL", (XMLInStream entryStream) =>
		                  {
			string type;
			int lv,p,t;
			string content;
			
			
			
			// Detail fields come from attributes of each DETAIL element rather than from child
			// elements as in the other XML readers.
			entryStream
				.Attribute("TYPE", out type)
					.Attribute("LV", out lv)
					.Attribute("nT", out t)
					.Attribute("PRICE", out p)
					.Attribute("CONTENT", out content);
			

			clsCarDetail clsData = new clsCarDetail();
			
			clsData .strType =type;
			clsData .nLv= lv;
			clsData .nP= p;
			clsData .nT= t;
			
			clsData .strContent= content;
			
			
			g_lis_cardetail.Add( clsData);
			
			print ( clsData .nT + "  " +clsData .strType + "  " + clsData .nLv+ "   " + clsData .nP+ "   " + clsData .strContent );
		});
	}

	//===================


	public class clsBaseIntValue
	{
		/// <summary>
		/// ObscuredInt keeps the value encoded in memory and converts implicitly to and from int,
		/// so int.Parse results can be assigned to it directly.
		/// </summary>
		public ObscuredInt nValue;
	}
	public class clsBaseStringValue
	{
		public ObscuredString sValue;
	}

	/// <summary>
	/// One car row. The ES2 loader fills it from tokens 0 to 15 in the order CarID, Price, nColor,
	/// strColor_P, Speed, Acc, Control, fHeadPoint, PreFabName, the three names, PriceT0, PriceT1,
	/// Price_IOS and Price_PLAY.
	/// </summary>
	public class clsCars
	{
		public int CarID;
		public ObscuredInt Price;
		public int nColor;
		public string strColor_P;
		public ObscuredInt Speed;
		public int Acc;
		public int Control;
		public float fHeadPoint;
		public string PreFabName;
		
		public string nam_eng;
		public string nam_big5;
		public string nam_gb;
		
		public ObscuredString PriceT0;
		public ObscuredString PriceT1;
		public ObscuredString Price_IOS;
		public ObscuredString Price_PLAY;
	}
	/// <summary>
	/// One item row, filled from four tokens in the order ItemID, Name, Price, Quantity.
	/// </summary>
	public class clsItem
	{
		public int ItemID;
		public string Name;
		public ObscuredInt Price;
		public int Quantity;
	}
	/// <summary>
	/// One scene row, filled from fourteen tokens in declaration order, starting with SceneID and
	/// ending with Price_PLAY.
	/// </summary>
	public class clsScene
	{
		public int SceneID;
		public ObscuredInt Price;
		public string NPC_Car;
		public string Car_LineID;
		public string PrizeType0;
		public string PrizeType1;
		public string PrizeType2;
		public string PosMapName;
		public float PosMapSize;
		public int AntiSODir;
		
		public ObscuredString PriceT0;
		public ObscuredString PriceT1;
		public ObscuredString Price_IOS;
		public ObscuredString Price_PLAY;
	}
	/// <summary>
	/// One detail row. The ES2 loader reads it in the order nT, strType, nLv, nP, strContent, which
	/// differs from the declaration order here.
	/// </summary>
	public class clsCarDetail
	{
		
		public ObscuredString strType;
		public ObscuredInt nLv;
		public ObscuredInt nP;
		public ObscuredInt nT;
		public ObscuredString strContent;
	}
}
