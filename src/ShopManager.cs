/*
 * Runs the in-game shop screen. It has a currency tab (nTab 0, or 2 on the TYPE_CHN_UCGAME pay
 * channel) whose packs are bought through SMSIAPManager, and a weapon tab (nTab 1) whose four
 * weapons are bought from the Coins and Gems balances kept in PlayerPrefs. Button handlers set
 * nTab and nSeleted, then either open a confirmation panel or act at once; FreshUI redraws tabs,
 * balances, prices and equip markers from those two fields and PlayerPrefs. The bComfirming flag
 * makes the tab and item handlers return early while a confirmation is open. For currency packs
 * SMS_Stage goes from "Purchasing" to "Loading" on Yes, then to "PurchaseComplete" or
 * "PurchaseFailed", and back to "Null" when the panel is dismissed.
 */
using UnityEngine;

public class ShopManager : MonoBehaviour
{
	public GameObject LoadingGroup;
	public GameObject LoadingGroup_Loading;
	public GameObject LoadingGroup_Puchasing;

	public GameObject CoinsIcon;
	public GameObject GemsIcon;


	public GameObject GlodGruop;
	public GameObject WeaponGruop;
	public 	SpriteText PriceGem;
	public GameObject Equip;
	
	
	public GameObject ShopUI;
	public SpriteText ConisNumber;
	public SpriteText GemsNumber;
	
	public GameObject[] Tabs;
	public GameObject[] Tab_01;
	public GameObject[] Tab_02;
	/// <summary>
	/// Tab shown. 0 and 2 are the currency tab, picked by pay channel, and 1 is the weapon tab;
	/// FreshUI shows Tabs[nTab] and hides every other entry.
	/// </summary>
	private int nTab;
	/// <summary>
	/// Selected item in the current tab, read according to nTab. On tab 1 it is weapon slot 0 to 3,
	/// which also indexes GemWeaponPrice and Tab_02.
	/// </summary>
	private int nSeleted;
	/// <summary>
	/// Set while a confirmation panel is open; the item and tab handlers return early while it is
	/// true.
	/// </summary>
	private bool bComfirming;
	
	public GameObject ConfirmUI;
	public SpriteText ConfirmDescription;
	public GameObject ConfirmDescription_KR_Coins;
	public GameObject ConfirmDescription_KR_Meat;
	
	public SpriteText ConfirmNumber_Coins;
	public SpriteText ConfirmNumber_Meat;
	private int nNumber;
	
	public UIRadioBtn[] RadioBtn_Tab;
	
	public GameObject Coins_Discript_KR;
	public GameObject Meat_Discript_KR;
	
	public static  ShopManager m_pIns;

	/// <summary>
	/// Price per weapon slot. Slot 1 is paid in Coins and slots 0, 2 and 3 in Gems, which is why
	/// the buy code and FreshUI test nSeleted == 1 on its own.
	/// </summary>
	private int[] GemWeaponPrice = new int[4]{80,50000,150,300};

	private float PuchasingTime;

	void Start ()
	{
		// Exposes this instance through the static m_pIns.
		m_pIns = this;
	}

	/// <summary>
	/// Resets the shop to the currency tab for the pay channel, with item 2 selected and no
	/// confirmation open.
	/// </summary>
	void Init()
	{
		if(SMSIAPManager.m_pIns.payChannel == PAY_CHANNEL.TYPE_CHN_UCGAME) {
			nTab = 2; 
		}else{
			nTab = 0; 
		}

		
		nSeleted = 2;
		bComfirming = false;
		nNumber = 0;

		for(int i = 0;i < RadioBtn_Tab.Length;i++) {
			RadioBtn_Tab[i].Value = false;
		}
		RadioBtn_Tab[0].Value = true;
		FreshUI();
	}

	/// <summary>
	/// Opens the shop straight on the weapon tab, keeping whatever nSeleted held before; it is
	/// ignored while GameRunningData reports loading.
	/// </summary>
	void ShowWeaponShop()
	{
		if(GameRunningData.m_pIns.gLoading) {return;}
		ShopUI.SetActiveRecursively(true);

		nTab = 1;
		bComfirming = false;
		nNumber = 0;
		FreshUI();
		
		for(int i = 0;i < RadioBtn_Tab.Length;i++) {
			RadioBtn_Tab[i].Value = false;
		}
		RadioBtn_Tab[1].Value = true;
		
	}
	
	void ShowShop()
	{
		ShopUI.SetActiveRecursively(true);

		Init();
	}
		
	void HideShop()
	{
		ShopUI.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Starts a purchase from the Tab_03 buttons. On a currency tab it opens the confirmation panel
	/// through ShowShopComfirm. On the weapon tab it pays at once from PlayerPrefs, or switches to
	/// the currency tab when the balance is short.
	/// </summary>
	void Invoke_Buy()
	{

		PuchasingTime = Time.time;

		if(GameRunningData.m_pIns.gLoading) {return;}

		if(bComfirming == true) {return;}
		
		// Gems
		if(nTab == 0 || nTab == 2) {
			ConfirmUI.SetActiveRecursively(true);
			bComfirming = true;
			
			SoundController.m_pIns.PlaySoundByName("Button_Menu");
			
			// Looks up the pack amount. Tab-0 items below 4 use nSeleted as is, and every other
			// case is shifted down by one: tab 2 with nSeleted 1 reads GoldList[0], while tab 0
			// with nSeleted 2 reads GoldList[2].
			nNumber = GameRunningData.GoldList[(nTab == 0 && nSeleted < 4) ? nSeleted : nSeleted - 1];
			ShowShopComfirm(nSeleted);		

		}
		// Weapon
		else if(nTab == 1) {
			int Gems = PlayerPrefs.GetInt("Gems");
			int Coins = PlayerPrefs.GetInt("Coins");
			
			bool bGetedWeapon = false;
			
			// Slot 1 is checked against Coins and every other slot against Gems; a short balance
			// jumps to the currency tab instead of buying.
			if(nSeleted == 1) {
			if(Coins >= GemWeaponPrice[nSeleted]) {
					Coins -= GemWeaponPrice[nSeleted];
					PlayerPrefs.SetInt("Weapon_98_Level",1);
					SoundController.m_pIns.PlaySoundByName("Buy");
					PlayerPrefs.SetInt("Coins",Coins);
					bGetedWeapon = true;
				}else{
				
					for(int i = 0;i < RadioBtn_Tab.Length;i++) {
						RadioBtn_Tab[i].Value = false;
					}
					RadioBtn_Tab[0].Value = true;
					Invoke_Tab_01();
				}
			}else{
				
				if(Gems >= GemWeaponPrice[nSeleted]) {
					
					Gems -= GemWeaponPrice[nSeleted];
					if(nSeleted == 0) {
						PlayerPrefs.SetInt("Weapon_97_Level",1);
					}else if(nSeleted == 2) {
						PlayerPrefs.SetInt("Weapon_99_Level",1);
					}else if(nSeleted == 3) {
						PlayerPrefs.SetInt("Weapon_100_Level",1);
					}
					SoundController.m_pIns.PlaySoundByName("Buy");
					PlayerPrefs.SetInt("Gems",Gems);
					bGetedWeapon = true;
				}else{
				
					for(int i = 0;i < RadioBtn_Tab.Length;i++) {
						RadioBtn_Tab[i].Value = false;
					}
					RadioBtn_Tab[0].Value = true;
					Invoke_Tab_01();
				}
			
			}


			FreshUI();
		}

	}


	/// <summary>
	/// Result callbacks close ConfirmUI and clear bComfirming so the handlers accept input again;
	/// only success plays the sound and refreshes the balances.
	/// </summary>
	public void PurchaseSuccess()
	{
		bComfirming = false;
		ConfirmUI.SetActiveRecursively(false);
		
		SoundController.m_pIns.PlaySoundByName("Buy");
		FreshUI();
	}

	public void PurchaseFailed()
	{
		bComfirming = false;
		ConfirmUI.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Turns the current selection into a store product number. On tab 0, items 0, 1 and 2 become
	/// products 1, 2 and 3, and items 4 to 6 keep their number. Tab 2 passes nSeleted unchanged,
	/// and tab 1 goes to BuyWeapon_Yes instead. SMS_PurchaseComplete later picks its amounts from a
	/// product number.
	/// </summary>
	void Invoke_Yes()
	{
		if(GameRunningData.m_pIns.gLoading) {return;}
		// Gems
		if(nTab == 0) {
		
			if(nSeleted >= 4) {
				if(nSeleted == 4) {
					SMSIAPManager.m_pIns.BuyItemTrigger(4);
				}else if(nSeleted == 5) {
					SMSIAPManager.m_pIns.BuyItemTrigger(5);
				}else if(nSeleted == 6) {
					SMSIAPManager.m_pIns.BuyItemTrigger(6);
				}
			}else {

				if(nSeleted == 0) {
					SMSIAPManager.m_pIns.BuyItemTrigger(1);
				}else if(nSeleted == 1) {
					SMSIAPManager.m_pIns.BuyItemTrigger(2);
				}else if(nSeleted == 2) {
		
					SMSIAPManager.m_pIns.BuyItemTrigger(3);
				}

			}

		}
		// Weapon
		else if(nTab == 1) {
			BuyWeapon_Yes();
		}
		// Coins
		else if(nTab == 2) {
			
			SMSIAPManager.m_pIns.BuyItemTrigger(nSeleted);
			
		}
	}



	/// <summary>
	/// Shows description _index with the Yes and No buttons, after CloseAllDiscript has hidden
	/// every description.
	/// </summary>
	void BuyWeapon_NotEnoughMoneyTip(int _index)
	{
		CloseAllDiscript();
		ComfirmButton_Yes.SetActive(true);
		ComfirmButton_No.SetActive(true);
		ComfirmButton_Comfirm.SetActive(false);
		ComfirmDiscriptGroup[_index].SetActive(true);
	}
	
	/// <summary>
	/// Closes the weapon confirmation and switches to the currency tab. bComfirming is cleared
	/// first because Invoke_Tab_01 returns early while it is set.
	/// </summary>
	void BuyWeapon_GotoShop()
	{
		ConfirmUI.SetActive(false);
		bComfirming = false;
		for(int i = 0;i < RadioBtn_Tab.Length;i++) {
			RadioBtn_Tab[i].Value = false;
		}
		RadioBtn_Tab[0].Value = true;
		Invoke_Tab_01();
	}
	
	/// <summary>
	/// Runs on Yes in the weapon confirmation. The price comes off the matching balance, the slot's
	/// Weapon_*_Level key is set to 1 and the weapon is equipped at once; with too little money it
	/// moves to the currency tab. For example, slot 2 with 200 Gems leaves 50 Gems and sets
	/// Weapon_99_Level.
	/// </summary>
	void BuyWeapon_Yes()
	{
		ConfirmUI.SetActive(false);
		bComfirming = false;
		int Gems = PlayerPrefs.GetInt("Gems");
		int Coins = PlayerPrefs.GetInt("Coins");
		
		bool bGetedWeapon = false;
		
		if(nSeleted == 1) {
			if(Coins >= GemWeaponPrice[nSeleted]) {
				Coins -= GemWeaponPrice[nSeleted];
				PlayerPrefs.SetInt("Weapon_98_Level",1);
				SoundController.m_pIns.PlaySoundByName("Buy");
				PlayerPrefs.SetInt("Coins",Coins);
				bGetedWeapon = true;
				Invoke_Equip();
			}else{
				
				BuyWeapon_GotoShop();
				
			}
		}else{
			
			if(Gems >= GemWeaponPrice[nSeleted]) {
				
				Gems -= GemWeaponPrice[nSeleted];
				if(nSeleted == 0) {
					PlayerPrefs.SetInt("Weapon_97_Level",1);
				}else if(nSeleted == 2) {
					PlayerPrefs.SetInt("Weapon_99_Level",1);
				}else if(nSeleted == 3) {
					PlayerPrefs.SetInt("Weapon_100_Level",1);
				}
				SoundController.m_pIns.PlaySoundByName("Buy");
				PlayerPrefs.SetInt("Gems",Gems);
				bGetedWeapon = true;
				Invoke_Equip();
				
				
			}else{
				
				BuyWeapon_GotoShop();
			}
			
		}
		
		
		FreshUI();
	}
	
	void FinishPuchasing()
	{
		
	}


	void Invoke_No()
	{
		if(GameRunningData.m_pIns.gLoading) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		bComfirming = false;
		ConfirmUI.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Redraws the screen from nTab, nSeleted and PlayerPrefs. It also closes ConfirmUI when
	/// active, so the Tab_02 item handlers call it before BuyWeapon may reopen the panel.
	/// </summary>
	void FreshUI()
	{
		Coins_Discript_KR.SetActiveRecursively(false);
		Meat_Discript_KR.SetActiveRecursively(false);
		

		for(int i = 0;i < RadioBtn_Tab.Length;i++) {
			RadioBtn_Tab[i].Value = false;
		}
		
		// Tab 2 shares radio button 0 with tab 0, so both currency tabs highlight the same button.
		int index = nTab;
		if(nTab == 2) {
			index = 0;
		}
		
		RadioBtn_Tab[index].Value = true;
		
		
		
		ConisNumber.Text = PlayerPrefs.GetInt("Coins")  + "";
		GemsNumber.Text  = PlayerPrefs.GetInt("Gems") + "";

	
	
		CoinsIcon.active = false;
		GemsIcon.active = false;


		if(ConfirmUI.active) {
			ConfirmUI.SetActiveRecursively(false);
		}
		
		for(int i  = 0;i < Tabs.Length;i++) {
			if(i == nTab) {
				Tabs[i].SetActiveRecursively(true);
			}
			else {
				Tabs[i].SetActiveRecursively(false);
			}
		}
		
		if(nTab == 0) {	
			WeaponGruop.SetActiveRecursively(false);
			PriceGem.Text = "";
			Equip.active = false;
				
			GlodGruop.SetActiveRecursively(true);
			WeaponGruop.SetActiveRecursively(false);
			
			// Items 4 and up show the Meat description, and lower items the Coins one.
			if(nSeleted >= 4 ) {
				Meat_Discript_KR.SetActiveRecursively(true);
			}else {
				Coins_Discript_KR.SetActiveRecursively(true);
			}
			
		}else if(nTab == 1) {
			
			for(int i = 0;i < Tab_02.Length;i++) {
				Tab_02[i].SendMessage("HideE");
			}
			
			// CurrentEquip stores slot + 19, so 21 marks slot 2; values below 19 leave every
			// marker hidden.
			int eqquip = PlayerPrefs.GetInt("CurrentEquip");
			if(eqquip >= 19) {
				Tab_02[eqquip - 19].SendMessage("ShowE");
			}
			
			GlodGruop.SetActiveRecursively(false);
			WeaponGruop.SetActiveRecursively(true);
			// Each slot shows either its price and currency icon or, once its level key is 1, the
			// Equip button instead.
			if(nSeleted == 0) {
				if(PlayerPrefs.GetInt("Weapon_97_Level") == 1) {
					WeaponGruop.SetActiveRecursively(false);
					PriceGem.Text = "";
					Equip.active = true;
				}else{
					WeaponGruop.SetActiveRecursively(true);
					PriceGem.Text = "" + GemWeaponPrice[nSeleted];
					Equip.active = false;
				
					CoinsIcon.active = false;
					GemsIcon.active = true;

					Debug.Log(":  CoinsIcon.active  " + CoinsIcon.active);
					Debug.Log(":  GemsIcon.active  " + GemsIcon.active);

				}
				
			}else if(nSeleted == 1) {
				if(PlayerPrefs.GetInt("Weapon_98_Level") == 1) {
					WeaponGruop.SetActiveRecursively(false);
					PriceGem.Text = "";
					Equip.active = true;
				}else{
					WeaponGruop.SetActiveRecursively(true);
					PriceGem.Text = "" + GemWeaponPrice[nSeleted];
					Equip.active = false;
					
					CoinsIcon.active = true;
					GemsIcon.active = false;

				}
			}else if(nSeleted == 2) {
				
				if(PlayerPrefs.GetInt("Weapon_99_Level") == 1) {
					WeaponGruop.SetActiveRecursively(false);
					PriceGem.Text = "";
					Equip.active = true;
				}else{
					WeaponGruop.SetActiveRecursively(true);
					PriceGem.Text = "" + GemWeaponPrice[nSeleted];
					Equip.active = false;
				
					CoinsIcon.active = false;
					GemsIcon.active = true;
				}
			}else if(nSeleted == 3) {

				if(PlayerPrefs.GetInt("Weapon_100_Level") == 1) {
					WeaponGruop.SetActiveRecursively(false);
					PriceGem.Text = "";
					Equip.active = true;
				}else{
					WeaponGruop.SetActiveRecursively(true);
					PriceGem.Text = "" + GemWeaponPrice[nSeleted];
					Equip.active = false;
				
					CoinsIcon.active = false;
					GemsIcon.active = true;
				}
			}
			
			// Keeps the Equip button hidden for the weapon already equipped.
			if((eqquip - 19) == nSeleted) {
				Equip.active = false;
			}
			
			// Owned weapons lose their price icon in the slot list.
			if(PlayerPrefs.GetInt("Weapon_97_Level") == 1) {
				Tab_02[0].SendMessage("HideGemIcon");
			}
			if(PlayerPrefs.GetInt("Weapon_98_Level") == 1) {
				Tab_02[1].SendMessage("HideGemIcon");
			}
			if(PlayerPrefs.GetInt("Weapon_99_Level") == 1) {
				Tab_02[2].SendMessage("HideGemIcon");
			}
			if(PlayerPrefs.GetInt("Weapon_100_Level") == 1) {
				Tab_02[3].SendMessage("HideGemIcon");
			}
	
		}
		
		
	}
	
	/// <summary>
	/// PuchasingTime is set by each Invoke_Buy. FinishPuchasing runs on every frame in which a
	/// confirmation has stayed open more than 60 seconds past that time.
	/// </summary>
	void Update() {
		if(bComfirming && Time.time > PuchasingTime + 60) {
			FinishPuchasing();
		}
	}
	

	/// <summary>
	/// Tab_01 buttons set the item and call Invoke_Yes directly, starting the store purchase
	/// without the confirmation panel. Items 4 to 6 are the Gem buttons and 0 to 2 the Gold ones.
	/// </summary>
	void Tab_01_Gem_01()
	{
		if(bComfirming == true) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 4;
		Invoke_Yes();
	}
	
	void Tab_01_Gem_02()
	{
		if(bComfirming == true) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		nSeleted = 5;
		Invoke_Yes();
	}
	
	void Tab_01_Gem_03()
	{
		if(bComfirming == true) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		nSeleted = 6;
		Invoke_Yes();
	}
	
	
	void Tab_01_Gold_01()
	{
		if(bComfirming == true) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		nSeleted = 0;
		Invoke_Yes();
	}
	
	
	void Tab_01_Gold_02()
	{
		if(bComfirming == true) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		nSeleted = 1;
		Invoke_Yes();
	}
	
	void Tab_01_Gold_03()
	{
		Debug.Log(":  Tab_01_Gold_03  " + bComfirming);
		if(bComfirming == true) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		nSeleted = 2;
		Invoke_Yes();
	}

	/// <summary>
	/// Weapon slot buttons call FreshUI first because it closes ConfirmUI, then BuyWeapon, which
	/// may open it again.
	/// </summary>
	void Tab_02_Item_01()
	{
		if(bComfirming == true) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		nSeleted = 0;
		FreshUI();
		BuyWeapon();
	}
	
	void Tab_02_Item_02()
	{
		if(bComfirming == true) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		nSeleted = 1;
		FreshUI();
		BuyWeapon();
	}
	
	void Tab_02_Item_03()
	{
		if(bComfirming == true) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		nSeleted = 2;
		FreshUI();
		BuyWeapon();
	}
	
	void Tab_02_Item_04()
	{
		if(bComfirming == true) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		nSeleted = 3;
		FreshUI();
		BuyWeapon();
	}

	/// <summary>
	/// Tab_03 buttons go through Invoke_Buy, which opens the confirmation panel on the currency
	/// tabs.
	/// </summary>
	void Tab_03_Gold_01()
	{
		if(bComfirming == true) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		nSeleted = 1;
		Invoke_Buy();
	}
	
	void Tab_03_Gold_02()
	{
		if(bComfirming == true) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		nSeleted = 2;
		Invoke_Buy();
	}

	void Tab_03_Gem_01()
	{
		if(bComfirming == true) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		
		nSeleted = 4;
		Invoke_Buy();
	}
	
	void Tab_03_Gem_02()
	{
		if(bComfirming == true) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		
		
		nSeleted = 5;
		Invoke_Buy();
	}
	
	/// <summary>
	/// Opens the weapon confirmation. It shows description nSeleted + 11 when the slot is
	/// affordable (slots 0 to 3 use entries 11 to 14), otherwise entry 15 for too few Coins or 16
	/// for too few Gems. Yes then reaches BuyWeapon_Yes through Shop_Yes.
	/// </summary>
	void ReayToBuyWeapon()
	{
		ConfirmUI.SetActiveRecursively(true);
		CloseAllDiscript();
		ComfirmButton_Yes.SetActive(true);
		ComfirmButton_No.SetActive(true);
		int Gems = PlayerPrefs.GetInt("Gems");
		int Coins = PlayerPrefs.GetInt("Coins");
		if(nSeleted == 1) {
			if(Coins >= GemWeaponPrice[nSeleted]) {
				ComfirmDiscriptGroup[nSeleted + 11].SetActive(true);
			}else {
				ComfirmDiscriptGroup[15].SetActive(true);
			}
		}else{
			
			if(Gems >= GemWeaponPrice[nSeleted]) {
				ComfirmDiscriptGroup[nSeleted + 11].SetActive(true);
			}else {
				ComfirmDiscriptGroup[16].SetActive(true);
			}
			
		}
		bComfirming = true;
	}
	
	/// <summary>
	/// An owned slot (level key 1) is equipped directly, and an unowned one opens the purchase
	/// confirmation.
	/// </summary>
	void BuyWeapon()
	{
		if(nSeleted == 0) {
			if(PlayerPrefs.GetInt("Weapon_97_Level") == 1) {
				Invoke_Equip();
			}else {
				ReayToBuyWeapon();
			}
		}else if(nSeleted == 1) {
			if(PlayerPrefs.GetInt("Weapon_98_Level") == 1) {
				Invoke_Equip();
			}else {
				ReayToBuyWeapon();
			}
		}else if(nSeleted == 2) {
			if(PlayerPrefs.GetInt("Weapon_99_Level") == 1) {
				Invoke_Equip();
			}else {
				ReayToBuyWeapon();
			}
		}else if(nSeleted == 3) {
			if(PlayerPrefs.GetInt("Weapon_100_Level") == 1) {
				Invoke_Equip();
			}else {
				ReayToBuyWeapon();
			}
		}
	}


	/// <summary>
	/// Switches to the currency tab for the pay channel, with item 2 selected.
	/// </summary>
	void Invoke_Tab_01()
	{
		if(bComfirming == true) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		if(SMSIAPManager.m_pIns.payChannel == PAY_CHANNEL.TYPE_CHN_UCGAME) {
			
			nTab = 2; 
			
			
		}else{
			nTab = 0; 
		}
		
		
		nSeleted = 2;
		FreshUI();
	}
	
	void Invoke_Tab_02()
	{
		if(bComfirming == true) {return;}
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nTab = 1;
		nSeleted = 3;
		FreshUI();
	}
	
	/// <summary>
	/// Unlike the other tab handlers, tabs 3 and 4 play no sound.
	/// </summary>
	void Invoke_Tab_03()
	{
		if(bComfirming == true) {return;}
		nTab = 2;
		nSeleted = 0;
		FreshUI();
	}
	
	void Invoke_Tab_04()
	{
		if(bComfirming == true) {return;}
		nTab = 3;
		nSeleted = 0;
		FreshUI();
	}
	
	/// <summary>
	/// Equips the selected slot. It stores the slot in CurrentEquip and shows the E marker on that
	/// slot only, hiding it on every other one.
	/// </summary>
	void Invoke_Equip() 
	{
		SoundController.m_pIns.PlaySoundByName("Equip");
		Equip.active = false;
		PlayerPrefs.SetInt("CurrentEquip",nSeleted + 19);
		
		for(int i = 0;i < Tab_02.Length;i++) {
			if(i != nSeleted) {
				Tab_02[i].SendMessage("HideE");
			}else {
				Tab_02[i].SendMessage("ShowE");
			}
		}
		
		
		if(nSeleted >= 0) {
			Tab_02[nSeleted].SendMessage("ShowE");
		}
	}



	public GameObject ComfirmGroup;
	public 	GameObject ComfirmButton_Yes;
	public GameObject ComfirmButton_No;
	public GameObject ComfirmButton_Comfirm;
	public GameObject[] ComfirmDiscriptGroup;
	public GameObject ConfirmDiscript2000CoinsBy2Yuan;


	/// <summary>
	/// Dismisses the result panel after a store purchase. SMS_Stage returns to "Null" only from a
	/// finished or failed purchase, so a pending one keeps its stage.
	/// </summary>
	void Shop_Comfirm()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		if(SMS_Stage == "PurchaseComplete" || SMS_Stage == "PurchaseFailed") {
			SMS_Stage = "Null";
		}
		ComfirmGroup.SetActive(false);
		FreshUI();
	}
	
	/// <summary>
	/// Yes on the confirmation panel. For currency packs it acts only in stage "Purchasing", so a
	/// second press during "Loading" does nothing. Hiding all three buttons leaves the panel
	/// without input until a result arrives.
	/// </summary>
	void Shop_Yes()
	{
		Debug.Log(": Shop_Yes   ");
		// Gems
		if(nTab == 0 || nTab == 2) {
			if(SMS_Stage == "Purchasing") {
				SMS_Stage = "Loading";
				ComfirmButton_Yes.SetActive(false);
				ComfirmButton_No.SetActive(false);
				ComfirmButton_Comfirm.SetActive(false);
				
				Invoke_Yes();
				
				
			}
		}
		// Weapon
		else if(nTab == 1) {
			
			BuyWeapon_Yes();
			
		}
	}
	
	/// <summary>
	/// No closes the panel and drops any pending stage.
	/// </summary>
	void Shop_No()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		bComfirming = false;
		ComfirmGroup.SetActive(false);
		SMS_Stage = "Null";
	}
	
	/// <summary>
	/// Stage of the store purchase flow: "Null", "Purchasing", "Loading", "PurchaseComplete" or
	/// "PurchaseFailed".
	/// </summary>
	public string SMS_Stage;
	public string BuyWeaponState;
	
	/// <summary>
	/// Opens the currency confirmation and sets stage "Purchasing". The description shown is
	/// indexed by nSeleted, remapped on tab 2.
	/// </summary>
	void ShowShopComfirm(int nPurduct)
	{
		SMS_Stage = "Purchasing";
		ComfirmGroup.SetActive(true);
		CloseAllDiscript();
		
		int index = nSeleted;
		
		// Tab 2 remaps items 1 to 0, 2 to 3, 4 to 4 and 5 to 7; any other item keeps its own
		// index.
		if(nTab == 2) {
			if(nSeleted == 1) {
				index = 0;
			}else if(nSeleted == 2) {
				index = 3;
			}else if(nSeleted == 4) {
				index = 4;
			}else if(nSeleted == 5) {
				index = 7;
			}
		}
		
		// Index 0 on the TYPE_CHN_UCGAME channel shows ConfirmDiscript2000CoinsBy2Yuan instead of
		// the group entry.
		if(index == 0 && SMSIAPManager.m_pIns.payChannel == PAY_CHANNEL.TYPE_CHN_UCGAME) {
			ConfirmDiscript2000CoinsBy2Yuan.SetActive(true);
		}else{
			ComfirmDiscriptGroup[index].SetActive(true);
		}
		
		
		ComfirmButton_Yes.SetActive(true);
		ComfirmButton_No.SetActive(true);
		ComfirmButton_Comfirm.SetActive(false);
	
	}
	
	/// <summary>
	/// Hides every description and all three buttons; callers then turn on the one description and
	/// the buttons they need.
	/// </summary>
	void CloseAllDiscript()
	{
		for(int i = 0;i < ComfirmDiscriptGroup.Length;i++) {
			ComfirmDiscriptGroup[i].SetActive(false);
		}
		
		ConfirmDiscript2000CoinsBy2Yuan.SetActive(false);
		
		ComfirmButton_Yes.SetActive(false);
		ComfirmButton_No.SetActive(false);
		ComfirmButton_Comfirm.SetActive(false);
	}
	
	/// <summary>
	/// Credits a finished store purchase. nPurduct 1 to GoldList.Length selects entry nPurduct − 1
	/// in GoldList and GoldListOther, and any other value logs an error and credits 0. Products 4
	/// and up add Number to Gems and Number_Meat to Coins, and lower ones the other way round:
	/// product 2 adds GoldList[1] Coins and GoldListOther[1] Gems. Only the Comfirm button is left
	/// to close the panel.
	/// </summary>
	void SMS_PurchaseComplete(int nPurduct)
	{
		SoundController.m_pIns.PlaySoundByName("Buy");
		bComfirming = false;
		SMS_Stage = "PurchaseComplete";
		CloseAllDiscript();
		
		ComfirmButton_Yes.SetActive(false);
		ComfirmButton_No.SetActive(false);
		ComfirmButton_Comfirm.SetActive(true);
		
		int Number = 0;
		int Number_Meat = 0;
		if(nPurduct > 0 && nPurduct <= GameRunningData.GoldList.Length) {
			Number = GameRunningData.GoldList[nPurduct - 1];
			Number_Meat = GameRunningData.GoldListOther[nPurduct - 1];
		}else {
			Debug.LogError("SMS_PurchaseComplete >>> nPurduct is error!!!! nPurduct = " + nPurduct);
		}
		
		// On this channel, products 2 and 5 override the listed amount.
		if(SMSIAPManager.m_pIns.payChannel == PAY_CHANNEL.TYPE_CHN_UCGAME) {
			if(nPurduct == 2) {
				Number = 70000;
			}else if(nPurduct == 5) {
				Number = 50;
			}
		}
		
		// The amount is reported to both analytics calls under the same event name before it is
		// credited.
		System.Collections.Generic.Dictionary<string, string> articleParams = new System.Collections.Generic.Dictionary<string, string>
		{
			{ "Gold Number", Number.ToString()}
		};
		FlurryManager.m_pIns.LogEventWithParameters("PurchaseSuperBomb", articleParams);
		MobclickAgent.onEvent("PurchaseSuperBomb",articleParams);
		
		if(nPurduct >= 4) {
			ComfirmDiscriptGroup[9].SetActive(true);
			PlayerPrefs.SetInt("Gems",PlayerPrefs.GetInt("Gems") + Number);
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") + Number_Meat);
			Debug.Log(":  SMS_Stage " + SMS_Stage + ", Add Coins:" +Number_Meat + ", Gems:" + Number);
			
		}else{
			ComfirmDiscriptGroup[8].SetActive(true);
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") + Number);
			PlayerPrefs.SetInt("Gems",PlayerPrefs.GetInt("Gems") + Number_Meat);
			Debug.Log(":  SMS_Stage " + SMS_Stage + ", Add Coins:" +Number + ", Gems:" + Number_Meat);
		}
		
		FreshUI();
	}
	
	/// <summary>
	/// Shows failure description 10 with only the Comfirm button, which sets the stage back to
	/// "Null" through Shop_Comfirm.
	/// </summary>
	void SMS_PurchaseFailed()
	{
		bComfirming = false;
		SMS_Stage = "PurchaseFailed";
		CloseAllDiscript();
		ComfirmButton_Yes.SetActive(false);
		ComfirmButton_No.SetActive(false);
		ComfirmButton_Comfirm.SetActive(true);
		ComfirmDiscriptGroup[10].SetActive(true);
	}
	
	/// <summary>
	/// Clears the flag and the descriptions, then PurchaseFailed hides ConfirmUI.
	/// </summary>
	void PurchaseCancel()
	{
		bComfirming = false;
		CloseAllDiscript();
		PurchaseFailed();
	}
}
