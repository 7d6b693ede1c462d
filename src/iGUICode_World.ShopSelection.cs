/*
 * Handles the world menu's shop and selection screens: applying a finished in-app purchase, saving
 * settings, buying items and cars, showing car and track details, and driving the leaderboard and
 * rank-input panels. Persistent values are written through ES2.Save under keys read by index from
 * XML_DB.g_lis_BaseValue_S. Item buying is a two-step flow: setup_shop_item_detail_show fills
 * g_nItemTypeSel, g_nBuy_Qty, g_nBuy_SinglePrice and g_nBuy_Amount, the image93 and image94
 * handlers adjust the quantity, and Shop_Buy_Item then spends against g_obs_nMoney. Buy_Car
 * refreshes the car panel through sel_car and reports the result through Update_Rank_Input_UI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using iGUI;

public partial class iGUICode_World : MonoBehaviour
{
	/// <summary>
	/// Polls SmartIAPListener.g_n_complete; when it is 1, the purchase is consumed once by
	/// resetting the flag, posting the order details, crediting coins for the matching SKU and
	/// clearing the stored purchase fields. Any other flag value makes the call do nothing.
	/// </summary>
	private void Check_IAP_IOS_Done()
	{
		bool flag = SmartIAPListener.g_n_complete == 1;
		if (flag)
		{
			// The flag is reset before any other work, so a second call during this same purchase
			// does not credit coins again.
			SmartIAPListener.g_n_complete = 0;
			// PostPurchased runs as a coroutine, but its arguments are evaluated here, so it
			// receives the order ID, SKU and time before they are cleared below.
			base.StartCoroutine(this.PostPurchased(SmartIAPListener.g_item_orderID, SmartIAPListener.g_itm_sku, SmartIAPListener.g_item_purchaseTime));
			// Matching is by substring, checked in order against S[72] to S[76] and paired with
			// coin amounts I[5] to I[9]. The first match wins, so if one SKU text contains
			// another, the earlier entry takes it. A SKU that matches none adds no coins but is
			// still posted and cleared.
			bool flag2 = SmartIAPListener.g_itm_sku.Contains((string)XML_DB.g_lis_BaseValue_S[72].sValue);
			if (flag2)
			{
				this.CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[5].nValue);
			}
			else
			{
				bool flag3 = SmartIAPListener.g_itm_sku.Contains((string)XML_DB.g_lis_BaseValue_S[73].sValue);
				if (flag3)
				{
					this.CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[6].nValue);
				}
				else
				{
					bool flag4 = SmartIAPListener.g_itm_sku.Contains((string)XML_DB.g_lis_BaseValue_S[74].sValue);
					if (flag4)
					{
						this.CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[7].nValue);
					}
					else
					{
						bool flag5 = SmartIAPListener.g_itm_sku.Contains((string)XML_DB.g_lis_BaseValue_S[75].sValue);
						if (flag5)
						{
							this.CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[8].nValue);
						}
						else
						{
							bool flag6 = SmartIAPListener.g_itm_sku.Contains((string)XML_DB.g_lis_BaseValue_S[76].sValue);
							if (flag6)
							{
								this.CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[9].nValue);
							}
						}
					}
				}
			}
			// All purchase fields are emptied, including payload and server-verify text this
			// method never reads, so the listener starts empty for the next purchase.
			SmartIAPListener.g_item_purchaseTime = string.Empty;
			SmartIAPListener.g_item_orderID = string.Empty;
			SmartIAPListener.g_item_payload = string.Empty;
			SmartIAPListener.g_str_server_verify = string.Empty;
			SmartIAPListener.g_itm_sku = string.Empty;
		}
	}

	private void Check_IAB_Done()
	{
	}

	/// <summary>
	/// Stores this object as the shared instance that getInstance returns; a later Awake on another
	/// copy replaces it. A sleepTimeout of -1 is Unity's SleepTimeout.NeverSleep, which keeps the
	/// screen on, and the frame rate is capped at 30.
	/// </summary>
	private void Awake()
	{
		iGUICode_World.instance = this;
		Screen.sleepTimeout = -1;
		Application.targetFrameRate = 30;
	}

	public static iGUICode_World getInstance()
	{
		return iGUICode_World.instance;
	}

	private void setup_message_update()
	{
	}

	/// <summary>
	/// Refreshes the settings button captions from the current values, then persists nine setting
	/// values. These include control, 3D quality, g_nAntiSO, fog and view range, whose captions are
	/// not refreshed here.
	/// </summary>
	private void setup_message_sound_update()
	{
		this.button22.label.text = this.XML_Get_ITEM_Text("button22", this.g_nSet_SW_Snd);
		this.button25.label.text = this.XML_Get_ITEM_Text("button25", this.g_nSet_SW_Music);
		// A music value of 0 stops bgmMusic and 1 plays it; any other value leaves playback as it
		// is.
		switch (this.g_nSet_SW_Music)
		{
		case 0:
			this.bgmMusic.Stop();
			break;
		case 1:
			this.bgmMusic.Play();
			break;
		}
		this.button23.label.text = this.XML_Get_ITEM_Text("button23", this.g_nSet_SW_Vibra);
		this.button24.label.text = this.XML_Get_ITEM_Text("button24", this.g_nSet_View);
		this.button25.label.text = this.XML_Get_ITEM_Text("button25", this.g_nSet_SW_Music);
		this.button81.label.text = this.XML_Get_ITEM_Text("button81", this.g_nRec_Sensitive);
		ES2.Save<int>(this.g_nSet_View, (string)XML_DB.g_lis_BaseValue_S[5].sValue);
		ES2.Save<int>(this.g_nSet_Ctrl, (string)XML_DB.g_lis_BaseValue_S[6].sValue);
		ES2.Save<int>(this.g_nSet_SW_Snd, (string)XML_DB.g_lis_BaseValue_S[7].sValue);
		ES2.Save<int>(this.g_nSet_SW_Music, (string)XML_DB.g_lis_BaseValue_S[8].sValue);
		ES2.Save<int>(this.g_nSet_SW_Vibra, (string)XML_DB.g_lis_BaseValue_S[9].sValue);
		ES2.Save<int>(this.g_nSet_3D_Quality, (string)XML_DB.g_lis_BaseValue_S[69].sValue);
		ES2.Save<int>(this.g_nAntiSO, (string)XML_DB.g_lis_BaseValue_S[46].sValue);
		ES2.Save<int>(this.g_nSet_SW_fog, (string)XML_DB.g_lis_BaseValue_S[10].sValue);
		ES2.Save<int>(this.g_nSet_viewrange, (string)XML_DB.g_lis_BaseValue_S[11].sValue);
	}

	/// <summary>
	/// Spends g_nBuy_Amount from g_obs_nMoney and adds g_nBuy_Qty to the counter chosen by
	/// g_nItemTypeSel: 0 g_nRec_Item_Speed, 1 g_nRec_Item_Gun, 2 g_nRec_Item_Missile, 3
	/// g_nRec_Item_Mine. It then updates that counter's label and saves it. Relies on
	/// setup_shop_item_detail_show and the quantity handlers having set the buy fields first.
	/// </summary>
	private void Shop_Buy_Item()
	{
		// Equal funds are enough: with 500 money and an amount of 500, the purchase goes through
		// and money becomes 0. If funds are short, nothing is bought, but money is still saved and
		// the label refreshed.
		bool flag = (int)this.g_nBuy_Amount <= (int)this.g_obs_nMoney;
		if (flag)
		{
			this.g_obs_nMoney = (int)this.g_obs_nMoney - (int)this.g_nBuy_Amount;
			// A g_nItemTypeSel outside 0 to 3 still deducts the money but adds to no counter.
			switch (this.g_nItemTypeSel)
			{
			case 0:
				this.g_nRec_Item_Speed = this.g_nRec_Item_Speed + this.g_nBuy_Qty;
				this.label8.label.text = this.g_nRec_Item_Speed.ToString();
				ES2.Save<int>(this.g_nRec_Item_Speed, (string)XML_DB.g_lis_BaseValue_S[2].sValue);
				break;
			case 1:
				this.g_nRec_Item_Gun = this.g_nRec_Item_Gun + this.g_nBuy_Qty;
				this.label9.label.text = this.g_nRec_Item_Gun.ToString();
				ES2.Save<int>(this.g_nRec_Item_Gun, (string)XML_DB.g_lis_BaseValue_S[1].sValue);
				break;
			case 2:
				this.g_nRec_Item_Missile = this.g_nRec_Item_Missile + this.g_nBuy_Qty;
				this.label10.label.text = this.g_nRec_Item_Missile.ToString();
				ES2.Save<int>(this.g_nRec_Item_Missile, (string)XML_DB.g_lis_BaseValue_S[3].sValue);
				break;
			case 3:
				this.g_nRec_Item_Mine = this.g_nRec_Item_Mine + this.g_nBuy_Qty;
				this.label11.label.text = this.g_nRec_Item_Mine.ToString();
				ES2.Save<int>(this.g_nRec_Item_Mine, (string)XML_DB.g_lis_BaseValue_S[4].sValue);
				break;
			}
		}
		// Runs whether or not a purchase happened, so after this call the stored money matches
		// g_obs_nMoney.
		int value = this.g_obs_nMoney;
		ES2.Save<int>(value, (string)XML_DB.g_lis_BaseValue_S[0].sValue);
		this.Update_Label_moeny_now();
	}

	/// <summary>
	/// Prepares the item detail panel for nItemID. It loads the icon from Resources for 0 to 3,
	/// records the choice in g_nItemTypeSel for Shop_Buy_Item, takes the unit price and default
	/// quantity from XML_DB.g_lis_Item, and enables button54 only when the total is affordable. It
	/// also sets container9 passive.
	/// </summary>
	private void setup_shop_item_detail_show(int nItemID)
	{
		this.label13.label.text = "10";
		this.container9.passive = true;
		this.g_nItemTypeSel = nItemID;
		switch (nItemID)
		{
		case 0:
			this.image88.image = (Resources.Load("shop/bonus_nitro") as Texture);
			break;
		case 1:
			this.image88.image = (Resources.Load("shop/bonus_ammo") as Texture);
			break;
		case 2:
			this.image88.image = (Resources.Load("shop/bonus_rocket") as Texture);
			break;
		case 3:
			this.image88.image = (Resources.Load("shop/bonus_mine") as Texture);
			break;
		}
		// nItemID also indexes g_lis_Item, so it must be a valid index there, even though only 0
		// to 3 get an icon.
		this.g_nBuy_SinglePrice = (int)XML_DB.g_lis_Item[nItemID].Price;
		this.g_nBuy_Qty = XML_DB.g_lis_Item[nItemID].Quantity;
		this.label14.label.text = this.g_nBuy_Amount.ToString();
		this.label13.label.text = this.g_nBuy_Qty.ToString();
		// The total is quantity times unit price; for example, a default quantity of 10 at price
		// 50 gives 500.
		this.g_nBuy_Amount = this.g_nBuy_Qty * this.g_nBuy_SinglePrice;
		this.label14.label.text = this.g_nBuy_Amount.ToString();
		// Uses the same rule as Shop_Buy_Item (amount not above money), so the button state agrees
		// with what a purchase would do.
		bool flag = (int)this.g_nBuy_Amount <= (int)this.g_obs_nMoney;
		if (flag)
		{
			this.button54.setEnabled(true);
		}
		else
		{
			this.button54.setEnabled(false);
		}
	}

	/// <summary>
	/// Buys the car at g_nCarSel only when money is strictly greater than its price: with 1000
	/// money a car priced 1000 is not bought, while 1001 buys it and leaves 1. On success it
	/// unlocks and counts the car, refreshes the panel, saves money, lock state and the daily
	/// count, and opens container19 with rank input type 2 and the banner hidden. Otherwise nothing
	/// changes.
	/// </summary>
	private void Buy_Car()
	{
		bool flag = (int)this.g_obs_nMoney > (int)XML_DB.g_lis_Car[this.g_nCarSel].Price;
		if (flag)
		{
			this.g_obs_nMoney = (int)this.g_obs_nMoney - (int)XML_DB.g_lis_Car[this.g_nCarSel].Price;
			// An nLock of 0 means unlocked, which is how Get_Cars_unlock counts it.
			this.lis_CarData[this.g_nCarSel].nLock = 0;
			this.g_nRec_Daily_Cars++;
			// sel_car runs after the unlock and deduction, so the panel shows the car as owned and
			// the money label is current.
			this.sel_car();
			int value = this.g_obs_nMoney;
			ES2.Save<int>(value, (string)XML_DB.g_lis_BaseValue_S[0].sValue);
			// The lock key is the S[13] text followed by the S[17] text and the car index, which
			// gives each car its own stored key.
			string tagBuffer = (string)XML_DB.g_lis_BaseValue_S[17].sValue + this.g_nCarSel.ToString();
			ES2.Save<int>(this.lis_CarData[this.g_nCarSel].nLock, (string)XML_DB.g_lis_BaseValue_S[13].sValue + tagBuffer);
			value = this.g_nRec_Daily_Cars;
			ES2.Save<int>(value, (string)XML_DB.g_lis_BaseValue_S[40].sValue);
			// Type 2 makes the rank panel show the unlocked-car count before and after this
			// purchase.
			this.g_n_Rank_Input_Type = 2;
			this.Update_Rank_Input_UI();
			// Every container is made passive first, then container19 alone is made active and
			// enabled, so only the rank panel takes input.
			this.Set_All_Container_Passive(true);
			this.container19.passive = false;
			this.container19.setEnabled(true);
			this.container26.setEnabled(false);
			SmartAd.Instance().HideBannerAd();
			// Records that the banner was hidden here.
			this.g_b_Adv_Hide_Banner = true;
		}
	}

	/// <summary>
	/// For each of g_nMax_Car cars, uses the saved lis_CarData colour unless it is -1; in that case
	/// the XML default is copied in. Only colours 0 to 3 are applied, by calling Skin_Change on
	/// every carSkin under the object tagged with the S[78] text plus the car index.
	/// </summary>
	private void Car_Skin_Init()
	{
		for (int i = 0; i < this.g_nMax_Car; i++)
		{
			int num = 0;
			bool flag = this.lis_CarData[i].nColor != -1;
			if (flag)
			{
				num = this.lis_CarData[i].nColor;
			}
			else
			{
				num = XML_DB.g_lis_Car[i].nColor;
				this.lis_CarData[i].nColor = num;
			}
			// Example: a colour of 5, or a -1 taken from XML, skips the skin change for that car.
			bool flag2 = num >= 0 && num < 4;
			if (flag2)
			{
				string tag = (string)XML_DB.g_lis_BaseValue_S[78].sValue + i;
				GameObject gameObject = GameObject.FindWithTag(tag);
				Component[] componentsInChildren = gameObject.GetComponentsInChildren<carSkin>();
				Component[] array = componentsInChildren;
				for (int j = 0; j < array.Length; j++)
				{
					carSkin _skin = (carSkin)array[j];
					_skin.Skin_Change(i, num);
				}
			}
		}
	}

	/// <summary>
	/// Refreshes the car panel for g_nCarSel. Arrow images hide at either end of lis_CarData, and
	/// the label shows a 1-based number and a name chosen by g_str_Lang (BIG5, GB, otherwise
	/// English). Locked cars show image146 and disable button30 and button74.
	/// </summary>
	private void sel_car()
	{
		int b = this.g_nCarSel;
		this.image142.setEnabled(true);
		this.image143.setEnabled(true);
		// At index 0 the previous arrow image142 is hidden; at the last index, where g_nCarSel + 1
		// reaches the count, image143 is hidden. With a single car, both are hidden.
		bool flag = this.g_nCarSel <= 0;
		if (flag)
		{
			this.image142.setEnabled(false);
		}
		bool flag2 = this.g_nCarSel + 1 >= this.lis_CarData.Count;
		if (flag2)
		{
			this.image143.setEnabled(false);
		}
		// The display number is 1-based: index 2 shows as "3. " followed by the name.
		int num = this.g_nCarSel + 1;
		bool flag3 = this.g_str_Lang == "BIG5";
		if (flag3)
		{
			this.label47.label.text = string.Concat(new object[]
			{
				num,
				". ",
				XML_DB.g_lis_Car[b].nam_big5
			});
		}
		else
		{
			bool flag4 = this.g_str_Lang == "GB";
			if (flag4)
			{
				this.label47.label.text = string.Concat(new object[]
				{
					num,
					". ",
					XML_DB.g_lis_Car[b].nam_gb
				});
			}
			else
			{
				this.label47.label.text = string.Concat(new object[]
				{
					num,
					". ",
					XML_DB.g_lis_Car[b].nam_eng
				});
			}
		}
		bool flag5 = this.lis_CarData[b].nLock == 1;
		if (flag5)
		{
			this.button30.setEnabled(false);
			this.image146.setEnabled(true);
			this.button74.setEnabled(false);
			// For a locked car, label34 depends on lis_SceneData at the same index b. When that
			// scene is locked and b is 1, 2 or 3, text entry 1, 2 or 3 is used.
			bool flag6 = this.lis_SceneData[b].nLock == 1;
			if (flag6)
			{
				bool flag7 = b == 1;
				if (flag7)
				{
					this.label34.label.text = this.XML_Get_ITEM_Text("label34", 1);
				}
				else
				{
					bool flag8 = b == 2;
					if (flag8)
					{
						this.label34.label.text = this.XML_Get_ITEM_Text("label34", 2);
					}
					else
					{
						bool flag9 = b == 3;
						if (flag9)
						{
							this.label34.label.text = this.XML_Get_ITEM_Text("label34", 3);
						}
					}
				}
			}
			// Checked last, so it overrides the scene-based text: if the previous car is also
			// locked, label34 gets entry 0. Index 0 has no previous car and skips this check. If
			// neither check applies, label34 keeps its earlier text.
			bool flag10 = b - 1 >= 0 && this.lis_CarData[b - 1].nLock == 1;
			if (flag10)
			{
				this.label34.label.text = this.XML_Get_ITEM_Text("label34", 0);
			}
		}
		else
		{
			this.button30.setEnabled(true);
			this.image146.setEnabled(false);
			this.button74.setEnabled(true);
		}
		this.Update_Label_moeny_now();
	}

	/// <summary>
	/// Fills the track panel for g_nTrackSel. In game modes 1 and 2 it also shows the best rank
	/// (values below 4, otherwise fallback text), three prize labels and a label58 value chosen by
	/// track index. The map image always loads from track/map_&lt;nID&gt;_2, and lock state
	/// controls image107 and button16.
	/// </summary>
	private void sel_track_show_map()
	{
		this.lis_SceneData_tmp.Clear();
		int num = this.g_nTrackSel;
		bool flag = this.g_nGameMode == 1 || this.g_nGameMode == 2;
		if (flag)
		{
			bool flag2 = this.lis_SceneData[num].nRank < 4;
			if (flag2)
			{
				this.label21.label.text = this.XML_Get_ITEM_Text("label21", 0) + this.lis_SceneData[num].nRank;
			}
			else
			{
				this.label21.label.text = this.XML_Get_ITEM_Text("label21", 1);
			}
			// PrizeType0 needs at least four underscore-separated parts; fewer throws
			// IndexOutOfRangeException. The fourth part is appended to each of the first three, so
			// "100_50_20_x" gives 100x, 50x and 20x.
			string[] array = XML_DB.g_lis_Scene[num].PrizeType0.Split(new char[]
			{
				'_'
			});
			this.label23.label.text = array[0] + array[3];
			this.label24.label.text = array[1] + array[3];
			this.label25.label.text = array[2] + array[3];
			// Tracks 0 and 1 show 1, tracks 2 to 4 show 2, and tracks 5 to 7 show 3; any higher
			// index leaves label58 unchanged.
			switch (num)
			{
			case 0:
				this.label58.label.text = "1";
				break;
			case 1:
				this.label58.label.text = "1";
				break;
			case 2:
				this.label58.label.text = "2";
				break;
			case 3:
				this.label58.label.text = "2";
				break;
			case 4:
				this.label58.label.text = "2";
				break;
			case 5:
				this.label58.label.text = "3";
				break;
			case 6:
				this.label58.label.text = "3";
				break;
			case 7:
				this.label58.label.text = "3";
				break;
			}
		}
		string text = "track/map_" + this.lis_SceneData[num].nID.ToString() + "_2";
		this.image99.image = (Resources.Load(text) as Texture);
		bool flag3 = this.lis_SceneData[num].nRank < 4;
		bool flag4 = this.g_nGameMode == 1 || this.g_nGameMode == 2;
		// The track/rank_<n> image is shown only for a rank below 4 in modes 1 or 2; otherwise
		// image113 is hidden.
		if (flag3 && flag4)
		{
			text = "track/rank_" + this.lis_SceneData[num].nRank.ToString();
			this.image113.image = (Resources.Load(text) as Texture);
			this.image113.setEnabled(true);
		}
		else
		{
			this.image113.setEnabled(false);
		}
		num = this.g_nTrackSel;
		// A locked track shows image107 and disables button16.
		bool flag5 = this.lis_SceneData[num].nLock == 1;
		if (flag5)
		{
			this.image107.setEnabled(true);
		}
		else
		{
			this.image107.setEnabled(false);
		}
		num = this.g_nTrackSel;
		bool flag6 = this.lis_SceneData[num].nLock == 1;
		if (flag6)
		{
			this.button16.setEnabled(false);
		}
		else
		{
			this.button16.setEnabled(true);
		}
		this.Update_Label_moeny_now();
	}

	public void image5_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
	}

	public void image8_Click(iGUIImage caller)
	{
		this.Buy_Car();
	}

	/// <summary>
	/// Coroutine that loads scene _nLevel asynchronously, swaps container15 for container22, and
	/// each frame sets progressBar1 to the load progress as a whole percentage until the load is
	/// done. Example: progress 0.45 gives 45.
	/// </summary>
	private IEnumerator NewLevel(int _nLevel)
	{
		AsyncOperation async = Application.LoadLevelAsync(_nLevel);
		this.container15.setEnabled(false);
		this.container22.setEnabled(true);
		while (!async.isDone)
		{
			float fRate = async.progress * 100f;
			this.progressBar1.value = (int)fRate;
			yield return null;
		}
		yield break;
	}

	/// <summary>
	/// Resets the leaderboard view: makes the selectors passive, sets the title, scrolls to the top
	/// and hides all 30 rows. It then picks a header and starts GetIndvDailyTotal with keys for
	/// g_nRec_rank_sel_type 0 to 17. This method does not re-enable the rows, and label78 appears
	/// only for types 5, 6, 14 and 15.
	/// </summary>
	private void Update_Rank_Sel_Type_Image_data()
	{
		this.dropDownList1.passive = true;
		this.button47.passive = true;
		this.button48.passive = true;
		this.button49.passive = true;
		this.label17.label.text = this.g_str_LB_T_17_0;
		this.scrollView2.setVerticalScrollPosition(0f);
		// The count of 30 must not exceed the length of g_rank_iGUI_Name, g_rank_iGUImage or
		// g_rank_iGUI_Value.
		for (int i = 0; i < 30; i++)
		{
			this.g_rank_iGUI_Name[i].setEnabled(false);
			this.g_rank_iGUImage[i].setEnabled(false);
			this.g_rank_iGUI_Value[i].setEnabled(false);
		}
		this.label78.setEnabled(false);
		// Types 0 to 8 pass S[161] as the third argument and types 9 to 17 pass S[171]. The first
		// two arguments differ by type, and some are literal text.
		switch (this.g_nRec_rank_sel_type)
		{
		case 0:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 3);
			base.StartCoroutine(this.GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[159].sValue, (string)XML_DB.g_lis_BaseValue_S[160].sValue, (string)XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 1:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 4);
			base.StartCoroutine(this.GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[162].sValue, (string)XML_DB.g_lis_BaseValue_S[163].sValue, (string)XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 2:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 5);
			base.StartCoroutine(this.GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[164].sValue, (string)XML_DB.g_lis_BaseValue_S[165].sValue, (string)XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 3:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 2);
			base.StartCoroutine(this.GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[166].sValue, (string)XML_DB.g_lis_BaseValue_S[167].sValue, (string)XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 4:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 1);
			base.StartCoroutine(this.GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[168].sValue, (string)XML_DB.g_lis_BaseValue_S[169].sValue, (string)XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 5:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 0);
			this.label78.setEnabled(true);
			base.StartCoroutine(this.GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[156].sValue, (string)XML_DB.g_lis_BaseValue_S[173].sValue, (string)XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 6:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 0);
			this.label78.setEnabled(true);
			base.StartCoroutine(this.GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[106].sValue, (string)XML_DB.g_lis_BaseValue_S[173].sValue, (string)XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 7:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 6);
			base.StartCoroutine(this.GetIndvDailyTotal("D_Gift", "D_GiftTimeInt", (string)XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 8:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 0);
			base.StartCoroutine(this.GetIndvDailyTotal("D_Multi", "D_MultiTimeInt", (string)XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 9:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 3);
			base.StartCoroutine(this.GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[199].sValue, (string)XML_DB.g_lis_BaseValue_S[170].sValue, (string)XML_DB.g_lis_BaseValue_S[171].sValue));
			break;
		case 10:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 4);
			base.StartCoroutine(this.GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[149].sValue, (string)XML_DB.g_lis_BaseValue_S[170].sValue, (string)XML_DB.g_lis_BaseValue_S[171].sValue));
			break;
		case 11:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 5);
			base.StartCoroutine(this.GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[150].sValue, (string)XML_DB.g_lis_BaseValue_S[170].sValue, (string)XML_DB.g_lis_BaseValue_S[171].sValue));
			break;
		case 12:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 2);
			base.StartCoroutine(this.GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[172].sValue, (string)XML_DB.g_lis_BaseValue_S[170].sValue, (string)XML_DB.g_lis_BaseValue_S[171].sValue));
			break;
		case 13:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 1);
			base.StartCoroutine(this.GetIndvDailyTotal("TScenes", (string)XML_DB.g_lis_BaseValue_S[170].sValue, (string)XML_DB.g_lis_BaseValue_S[171].sValue));
			break;
		case 14:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 0);
			this.label78.setEnabled(true);
			base.StartCoroutine(this.GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[155].sValue, (string)XML_DB.g_lis_BaseValue_S[170].sValue, (string)XML_DB.g_lis_BaseValue_S[171].sValue));
			break;
		case 15:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 0);
			this.label78.setEnabled(true);
			base.StartCoroutine(this.GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[105].sValue, (string)XML_DB.g_lis_BaseValue_S[170].sValue, (string)XML_DB.g_lis_BaseValue_S[171].sValue));
			break;
		case 16:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 6);
			base.StartCoroutine(this.GetIndvDailyTotal("TGift", (string)XML_DB.g_lis_BaseValue_S[170].sValue, (string)XML_DB.g_lis_BaseValue_S[171].sValue));
			print("total gift");
			break;
		case 17:
			this.label79.label.text = this.XML_Get_ITEM_Text("LB_T_79", 0);
			base.StartCoroutine(this.GetIndvDailyTotal("TMulti", (string)XML_DB.g_lis_BaseValue_S[170].sValue, (string)XML_DB.g_lis_BaseValue_S[171].sValue));
			print("total gift");
			break;
		}
		// The type is saved even when it falls outside 0 to 17 and no request starts.
		ES2.Save<int>(this.g_nRec_rank_sel_type, (string)XML_DB.g_lis_BaseValue_S[32].sValue);
	}

	/// <summary>
	/// Counts scenes whose nLock is 0; an empty list gives 0.
	/// </summary>
	private int Get_Scenes_unlock()
	{
		int num = 0;
		for (int i = 0; i < this.lis_SceneData.Count; i++)
		{
			bool flag = this.lis_SceneData[i].nLock == 0;
			if (flag)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Counts cars whose nLock is 0; an empty list gives 0.
	/// </summary>
	private int Get_Cars_unlock()
	{
		int num = 0;
		for (int i = 0; i < this.lis_CarData.Count; i++)
		{
			bool flag = this.lis_CarData[i].nLock == 0;
			if (flag)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Sets up the rank input panel for g_n_Rank_Input_Type. Types 0, 6 and 10 show label68, 70,
	/// 72, 2, 3, 52 and 51; every other type shows the before/after pair label53 and label54 with
	/// label69 and label71. It also shows image188 and button41, fills textfield1 with g_Rec_Name
	/// and picks the label67 title.
	/// </summary>
	private void Update_Rank_Input_UI()
	{
		this.label68.setEnabled(false);
		this.label70.setEnabled(false);
		this.label72.setEnabled(false);
		this.label2.setEnabled(false);
		this.label3.setEnabled(false);
		this.label52.setEnabled(false);
		this.label69.setEnabled(false);
		this.label71.setEnabled(false);
		this.label53.setEnabled(false);
		this.label54.setEnabled(false);
		bool flag = this.g_n_Rank_Input_Type == 0 || this.g_n_Rank_Input_Type == 6 || this.g_n_Rank_Input_Type == 10;
		if (flag)
		{
			this.label68.setEnabled(true);
			this.label70.setEnabled(true);
			this.label72.setEnabled(true);
			this.label2.setEnabled(true);
			this.label3.setEnabled(true);
			this.label52.setEnabled(true);
			this.label51.setEnabled(true);
		}
		else
		{
			this.label69.setEnabled(true);
			this.label71.setEnabled(true);
			this.label53.setEnabled(true);
			this.label54.setEnabled(true);
			this.label51.setEnabled(false);
		}
		// For count types, the old value is the new one minus the change: with 5 unlocked cars
		// after a purchase, label53 shows 4 and label54 shows 5.
		int num = 0;
		int num2 = 0;
		this.image188.setEnabled(true);
		this.button41.setEnabled(true);
		this.textfield1.value = this.g_Rec_Name;
		switch (this.g_n_Rank_Input_Type)
		{
		case 0:
			this.label67.label.text = this.XML_Get_ITEM_Text("label67", 0);
			break;
		case 1:
			this.label67.label.text = this.XML_Get_ITEM_Text("label67", 3);
			num2 = this.Get_Scenes_unlock();
			num = num2 - 1;
			this.label53.label.text = num.ToString();
			this.label54.label.text = num2.ToString();
			break;
		case 2:
			this.label67.label.text = this.XML_Get_ITEM_Text("label67", 2);
			num2 = this.Get_Cars_unlock();
			num = num2 - 1;
			this.label53.label.text = num.ToString();
			this.label54.label.text = num2.ToString();
			break;
		case 3:
		{
			this.label67.label.text = this.XML_Get_ITEM_Text("label67", 1);
			// Type 3 uses g_n_MoneyAdd_New as the change: a total of 1200 with 200 new shows 1000
			// then 1200. The same 200 is passed to PostAddCoins with the player name.
			int num3 = this.g_nRec_Acc_MoneyAdd - this.g_n_MoneyAdd_New;
			this.label53.label.text = num3.ToString();
			this.label54.label.text = this.g_nRec_Acc_MoneyAdd.ToString();
			base.StartCoroutine(this.PostAddCoins(this.g_Rec_Name, this.g_n_MoneyAdd_New));
			break;
		}
		case 4:
			this.label67.label.text = this.XML_Get_ITEM_Text("label67", 4);
			this.label53.label.text = (this.g_nRec_Acc_AdvClick - 1).ToString();
			this.label54.label.text = this.g_nRec_Acc_AdvClick.ToString();
			break;
		case 5:
			this.label67.label.text = this.XML_Get_ITEM_Text("label67", 5);
			this.label53.label.text = (this.g_nRec_Acc_FBShare - this.g_nFBNew).ToString();
			this.label54.label.text = this.g_nRec_Acc_FBShare.ToString();
			// g_nFBNew is reset after display, so showing this type again reports no change.
			this.g_nFBNew = 0;
			break;
		case 6:
			this.label67.label.text = this.XML_Get_ITEM_Text("label67", 6);
			break;
		case 7:
			this.label67.label.text = this.XML_Get_ITEM_Text("label67", 7);
			this.label53.label.text = (this.g_nRec_GIFT_Total - 1).ToString();
			this.label54.label.text = this.g_nRec_GIFT_Total.ToString();
			break;
		// Types 8, 9 and any value above 10 have no case and keep the previous label67 text.
		case 10:
			this.label67.label.text = this.XML_Get_ITEM_Text("label67", 8);
			break;
		}
	}

	/// <summary>
	/// Each of the four item images opens container10 and calls setup_shop_item_detail_show with
	/// its index, 0 to 3.
	/// </summary>
	public void image66_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		this.container10.setEnabled(true);
		this.setup_shop_item_detail_show(0);
	}

	public void image67_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		this.container10.setEnabled(true);
		this.setup_shop_item_detail_show(1);
	}

	public void image68_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		this.container10.setEnabled(true);
		this.setup_shop_item_detail_show(2);
	}

	public void image69_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		this.container10.setEnabled(true);
		this.setup_shop_item_detail_show(3);
	}

	/// <summary>
	/// Lowers the quantity by one but never below 1, so a quantity of 1 stays 1. It then recomputes
	/// the total and re-checks affordability with the same rule as Shop_Buy_Item.
	/// </summary>
	public void image93_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		this.g_nBuy_Qty--;
		bool flag = this.g_nBuy_Qty < 1;
		if (flag)
		{
			this.g_nBuy_Qty = 1;
		}
		this.g_nBuy_Amount = this.g_nBuy_Qty * this.g_nBuy_SinglePrice;
		this.label14.label.text = this.g_nBuy_Amount.ToString();
		this.label13.label.text = this.g_nBuy_Qty.ToString();
		bool flag2 = (int)this.g_nBuy_Amount <= (int)this.g_obs_nMoney;
		if (flag2)
		{
			this.button54.setEnabled(true);
		}
		else
		{
			this.button54.setEnabled(false);
		}
	}

	/// <summary>
	/// Raises the quantity with no upper bound; once the total exceeds money, button54 is disabled.
	/// </summary>
	public void image94_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		this.g_nBuy_Qty++;
		this.g_nBuy_Amount = this.g_nBuy_Qty * this.g_nBuy_SinglePrice;
		this.label14.label.text = this.g_nBuy_Amount.ToString();
		this.label13.label.text = this.g_nBuy_Qty.ToString();
		bool flag = (int)this.g_nBuy_Amount <= (int)this.g_obs_nMoney;
		if (flag)
		{
			this.button54.setEnabled(true);
		}
		else
		{
			this.button54.setEnabled(false);
		}
	}

	/// <summary>
	/// Steps the selection back one track, clamped at 0, refreshes the panel, animates image99,
	/// shows image109 and hides image108 when the new index is 0. At index 0 the clamp keeps 0, but
	/// the refresh and animation still run.
	/// </summary>
	private void Sel_Track_Prev()
	{
		XML_DB.SndEffect_Play(0);
		this.g_nTrackSel--;
		bool flag = this.g_nTrackSel < 0;
		if (flag)
		{
			this.g_nTrackSel = 0;
		}
		this.sel_track_show_map();
		this.ImageMove(this.image99, -1f);
		this.image109.setEnabled(true);
		bool flag2 = this.g_nTrackSel - 1 < 0;
		if (flag2)
		{
			this.image108.setEnabled(false);
		}
	}
}
