/*
 * Runs the upgrade screen for talents, weapons and magic: it tracks the open tab (nTab) and
 * selected slot (nSeleted), spends coins or gems kept in PlayerPrefs and writes the resulting
 * combat values into GameRunningData.m_pIns. Start casts fixed positions of the TalentData lists
 * to typed fields, opens the talent tab and schedules the daily-reward check. Selection handlers
 * set nSeleted and call ProcessLogic, which applies tutorial redirects and calls the tab's
 * FreshUI_ method; FreshState adds level badges, stat totals and tip counts. While bConfirming or
 * gLoading is set most handlers return at once, and Update only drags the active table.
 */
using UnityEngine;

using System.Collections.Generic;

public class TalentManager : MonoBehaviour {
	
	/// <summary>
	/// Receives the Load2MainMenu message from DeleteAllData and the TalentBackToMenu message from
	/// ReTeach.
	/// </summary>
	public GameObject GameUIController;
	/// <summary>
	/// Receives the tutorial Start and Finish messages; the current tutorial step is read from
	/// GameRunningData.m_pIns.g_TeachStep_Talent, not from this object.
	/// </summary>
	public GameObject TutorialManager;
	
	/// <summary>
	/// Opened by Invoke_CheckCanShowDailyReward and closed again by Invoke_DayliyDone.
	/// </summary>
	public GameObject DailyGroup;
	
	/// <summary>
	/// The talent and magic tip groups are shown with a count sent through FreshTipsNumber;
	/// CheckTips only switches the weapon group on or off.
	/// </summary>
	public GameObject TalentTipsGroup;
	public GameObject WeaponTipsGroup;
	public GameObject MagicTipsGroup;
	
	
	/// <summary>
	/// CoinsIcon and GemsIcon are shared by the weapon, talent and magic panels, so each refresh
	/// sets both of them explicitly rather than relying on the previous panel's state.
	/// </summary>
	public GameObject CoinsIcon;
	public GameObject CostGroupCoins;
	public GameObject GemsIcon;
	/// <summary>
	/// Shown when the selected entry is at its level cap; FreshState, ProcessLogic and
	/// CloseAllTable hide it again before each redraw.
	/// </summary>
	public GameObject MaxGroup;
	public GameObject WeaponBuyGroup;
	public SpriteText WeaponGemsNumber;
	public SpriteText WeaponCoinssNumber;
	/// <summary>
	/// Shown only when the selected weapon is owned and is not the one stored under CurrentEquip.
	/// </summary>
	public GameObject EquipGroup;
	/// <summary>
	/// Offered on the magic tab when the selected skill is not the tier equipped for its element;
	/// Invoke_MagicEquip hides it after equipping.
	/// </summary>
	public GameObject MagicEquip;
	
	public Camera CameraObject;
	public GameObject TagetObject;
	
	/// <summary>
	/// Display prices for weapon slots 19 to 22, read as GemWeaponPrice[nSeleted - 19];
	/// FreshUI_Weapon shows the second entry with the coin icon and the other three with the gem
	/// icon.
	/// </summary>
	int[] GemWeaponPrice={80,50000,150,300};
	
	public GameObject ShopManager;
	
	/// <summary>
	/// Prompt raised when a purchase or upgrade cannot be paid; Invoke_Yes sends the player to the
	/// shop and Invoke_No just closes it.
	/// </summary>
	public GameObject ConfrimUI;
	/// <summary>
	/// True while ConfrimUI is open. UpgradeButton, ProcessLogic, MoveTable, Invoke_BuyWeapon and
	/// most selection handlers return at once while it is set; Invoke_Yes, Invoke_No and InitUI
	/// clear it.
	/// </summary>
	bool bConfirming;
	
	/// <summary>
	/// Each entry's animation is played by BackToMenu just before the scene changes.
	/// </summary>
	public GameObject[] TalentAnimation;


	/// <summary>
	/// Exactly one of these two is active in the prompt: Confirm_Coins for coin prices (talents,
	/// coin-priced weapons) and Confirm_Meat for gem prices (magic, gem-priced weapons).
	/// </summary>
	public GameObject Confirm_Coins;
	public GameObject Confirm_Meat;


	public SpriteText LevelNumber;
	/// <summary>
	/// Holds the price of the selected upgrade; on the magic tab it shows a gem cost while
	/// CostGroupCoins is hidden.
	/// </summary>
	public SpriteText CostCoinsNumber;
	public SpriteText GemsNumber;
	public SpriteText CoinsNumber;
	
	public GameObject Group_Cost;
	public GameObject Btn_Upgrade;
	
	/// <summary>
	/// The table root that MoveTable drags; ShowTable points it at Classify[nTab].
	/// </summary>
	GameObject MovementTable;
	
	/// <summary>
	/// Start replaces any assigned value with Camera.mainCamera.
	/// </summary>
	public Camera m_Camera;
	
	/// <summary>
	/// MoveTable ignores input while this object is inactive.
	/// </summary>
	public GameObject TalentUI;
	/// <summary>
	/// One table root per tab, indexed by nTab; ShowTable activates and positions the entry for the
	/// open tab and CloseAllTable deactivates all of them.
	/// </summary>
	public GameObject[] Classify;
	/// <summary>
	/// Talent slots, indexed by the same nSeleted values as the talent list; its length is also the
	/// offset from a magic slot to its talent-list index in FreshUI_Tab03.
	/// </summary>
	public GameObject[] Classify_01;
	/// <summary>
	/// Weapon slots indexed by weapon-list position: 0 to 18 for Weapon_00 to Weapon_18 and 19 to
	/// 22 for Weapon_97 to Weapon_100.
	/// </summary>
	public GameObject[] Classify_02;
	/// <summary>
	/// Magic slots: 0 is Mana_01, then fire, ice and thunder columns at 1, 2, 3 for tier one, 4, 5,
	/// 6 for tier two and 7, 8, 9 for tier three.
	/// </summary>
	public GameObject[] Classify_03;
	
	/// <summary>
	/// Talent list positions: 0 to 8 are Strength, Agility, PowerShot, FatalBlow, PenetrateShot,
	/// StrikeShot, MultiArrow, ExtraEXP, ExtraGold; 9 is Mana_01; 10 to 18 are the magic skills in
	/// the order of the magic slots 1 to 9.
	/// </summary>
	private List<TalentBase> m_TalentList;
	/// <summary>
	/// Weapon list positions double as slot numbers in Classify_02 and as the value stored under
	/// CurrentEquip.
	/// </summary>
	private List<WeaponBase> m_WeaponList;
	Vector3 m_ScreenCameraPosition;

	Vector3 offset;
	/// <summary>
	/// The TalentData singleton; it owns the lists and is asked to load, save and reset them.
	/// </summary>
	TalentData m_TalentData;
	/// <summary>
	/// Typed views of fixed talent-list entries, assigned once in Start; ShowTable, ResetTalent and
	/// ShowTab_ refresh only the two list fields, not these.
	/// </summary>
	Talent_Strength m_TalentStrength;
	Talent_Agility m_TalentAgility;
	Talent_PowerShot m_TalentPowerShot;
	Talent_FatalBlow m_TalentFatalBlow;
	Talent_PenetrateShot m_TalentPenetrateShot;
	Talent_StrikeShot m_TalentStrikeShot;
	Talent_ExtraGold m_TalentExtraGold;
	Talent_ExtraEXP m_TalentExtraEXP;
	Talent_MultiArrow m_TalentMultiArrow;
	
	Mana_01 m_Mana_01;
	
	Fire_01 m_Fire_01;
	Fire_02 m_Fire_02;
	Fire_03 m_Fire_03;
	
	Ice_01 m_Ice_01;
	Ice_02 m_Ice_02;
	Ice_03 m_Ice_03;
	
	Thunder_01 m_Thunder_01;
	Thunder_02 m_Thunder_02;
	Thunder_03 m_Thunder_03;
	
	
	Weapon_00 m_Weapon_00;
	Weapon_01 m_Weapon_01;
	Weapon_02 m_Weapon_02;
	Weapon_03 m_Weapon_03;
	Weapon_04 m_Weapon_04;
	Weapon_05 m_Weapon_05;
	Weapon_06 m_Weapon_06;
	Weapon_07 m_Weapon_07;
	Weapon_08 m_Weapon_08;
	Weapon_09 m_Weapon_09;
	Weapon_10 m_Weapon_10;
	Weapon_11 m_Weapon_11;
	Weapon_12 m_Weapon_12;
	Weapon_13 m_Weapon_13;
	Weapon_14 m_Weapon_14;
	Weapon_15 m_Weapon_15;
	Weapon_16 m_Weapon_16;
	Weapon_17 m_Weapon_17;
	Weapon_18 m_Weapon_18;
	Weapon_97 m_Weapon_97;
	Weapon_98 m_Weapon_98;
	Weapon_99 m_Weapon_99;
	Weapon_100 m_Weapon_100;

	/// <summary>
	/// Selected slot within the open tab, or -1 for none; its meaning depends on nTab.
	/// </summary>
	int  nSeleted;
	/// <summary>
	/// Open tab: 0 talents, 1 weapons, 2 magic; ShowTab_04 to ShowTab_06 set 3, 4 and 5, which
	/// MoveTable ignores.
	/// </summary>
	int nTab;


	
	public SpriteText Tittle;
	public SpriteText Discrition;
	
	public SpriteText CurrentValue;
	public SpriteText NextValue;
	
	/// <summary>
	/// Filled with the weapon's m_precondition text for a locked weapon; every panel refresh blanks
	/// it first.
	/// </summary>
	public SpriteText Precondition;
	public GameObject Precondition_CN;
	
	/// <summary>
	/// Current and next value display; most refreshes hide it, and only the Strength, Agility and
	/// other talent branches that can still upgrade, plus Mana_01, write values into it.
	/// </summary>
	public GameObject CurrentAndNext;
	
	public GameObject DiscritionUI;
	
	/// <summary>
	/// Scales the drag: the per-frame table shift is the pointer's x change times Time.deltaTime
	/// times this value.
	/// </summary>
	public float TabMoveSpeed;
	
	/// <summary>
	/// Tab buttons; state 0 marks the active tab and state 1 the others, as set by InitUI and the
	/// Teach helpers.
	/// </summary>
	public UIRadioBtn[] RadioBtn_Tab;
	
	/// <summary>
	/// Prerequisite icons for locked talents, indexed 0 to 5; refreshes hide all of them and the
	/// selected talent's branch shows one.
	/// </summary>
	public GameObject[] TalentPreIcons;
	/// <summary>
	/// Prerequisite icons for tier two and tier three magic, indexed by nSeleted - 4, so slots 4 to
	/// 9 use entries 0 to 5.
	/// </summary>
	public GameObject[] MagicPreIcons;
	
	
	/// <summary>
	/// Per-slot description objects for each tab, indexed by nSeleted; HideDiscription_CN hides all
	/// three arrays before one entry is shown.
	/// </summary>
	public GameObject[] Tab_01_Discript_KR;
	public GameObject[] Tab_02_Discript_KR;
	public GameObject[] Tab_03_Discript_KR;



	/* 每日系统 */
	public GiftPackSysUIController m_GiftSysUIController;		//GiftUIController物体脚本	
	public System.DateTime m_currentDateTime;			//玩家当前时间
	public System.DateTime m_lastLoginDateTime;			//玩家上次登陆时间
	/// <summary>
	/// True when the stored bExchange value is nonzero, that is after Invoke_DayliyDone recorded a
	/// claim; the reward panel opens only while this is false.
	/// </summary>
	public bool m_bExchange;						//可否领取
	
	// Use this for initialization
	void Awake () {
		
	}

	/// <summary>
	/// Builds the screen once per scene load. The typed fields must be assigned before anything
	/// reads them, and ShowTalent runs last so the talent tab is drawn with every field in place.
	/// </summary>
	private void Start()
	{		
		// Cleared first because ShowTalent, ProcessLogic and the other handlers return early while
		// gLoading is true; a value left set by an earlier scene would leave the screen
		// unresponsive.
		GameRunningData.m_pIns.gLoading = false;
		TalentData.GetSingleton().GetTalentData();
		EquipGroup.SetActiveRecursively(false);
		
		
		CoinsNumber.Text = "" + PlayerPrefs.GetInt("Coins");
		GemsNumber.Text = "" + PlayerPrefs.GetInt("Gems");
		
		// -1 means no selection: FreshState and FreshUI_Tab03 return at once and ProcessLogic only
		// resets shared widgets.
		nSeleted = -1;
		m_TalentList = new List<TalentBase>();
		
		m_TalentData = TalentData.GetSingleton();
		// Replaces the empty list created just above with the singleton's own list, so edits to
		// levels here change the objects TalentData saves.
		m_TalentList = m_TalentData.GetTalentList();
		
		
		m_WeaponList = new List<WeaponBase>();
		m_WeaponList = m_TalentData.GetWeaponList();
		
		// The casts rely on the fixed list order; if TalentData ordered its entries differently
		// each cast would throw InvalidCastException.
		m_TalentStrength = (Talent_Strength)m_TalentList[0];
		m_TalentAgility = (Talent_Agility)m_TalentList[1];
		m_TalentPowerShot = (Talent_PowerShot)m_TalentList[2];
		m_TalentFatalBlow = (Talent_FatalBlow)m_TalentList[3];
		m_TalentPenetrateShot = (Talent_PenetrateShot)m_TalentList[4];
		m_TalentStrikeShot = (Talent_StrikeShot)m_TalentList[5];
		
		// ExtraGold is entry 8 and ExtraEXP entry 7, matching the nSeleted values set by
		// Table_01_ExtraGold (8) and Table_01_ExtraEXP (7).
		m_TalentExtraGold = (Talent_ExtraGold)m_TalentList[8];
		m_TalentExtraEXP = (Talent_ExtraEXP)m_TalentList[7];
		
		
		m_TalentMultiArrow = (Talent_MultiArrow)m_TalentList[6];
		
		// Magic entries start at 9, so a magic slot s maps to talent index s + 9; for example slot
		// 4 maps to entry 13, Fire_02.
		m_Mana_01 = (Mana_01)m_TalentList[9];
		
		m_Fire_01 = (Fire_01)m_TalentList[10];
		m_Ice_01 = (Ice_01)m_TalentList[11];
		m_Thunder_01 = (Thunder_01)m_TalentList[12];
		
		m_Fire_02 = (Fire_02)m_TalentList[13];
		m_Ice_02 = (Ice_02)m_TalentList[14];
		m_Thunder_02 = (Thunder_02)m_TalentList[15];
		
		m_Fire_03 = (Fire_03)m_TalentList[16];
		m_Ice_03 = (Ice_03)m_TalentList[17];
		m_Thunder_03 = (Thunder_03)m_TalentList[18];
		
		// Weapon slots 19 to 22 hold Weapon_97 to Weapon_100, so slot numbers and class numbers
		// differ from 19 onward.
		m_Weapon_00 = (Weapon_00)m_WeaponList[0];
		m_Weapon_01 = (Weapon_01)m_WeaponList[1];
		m_Weapon_02 = (Weapon_02)m_WeaponList[2];
		m_Weapon_03 = (Weapon_03)m_WeaponList[3];
		m_Weapon_04 = (Weapon_04)m_WeaponList[4];
		m_Weapon_05 = (Weapon_05)m_WeaponList[5];
		m_Weapon_06 = (Weapon_06)m_WeaponList[6];
		m_Weapon_07 = (Weapon_07)m_WeaponList[7];
		m_Weapon_08 = (Weapon_08)m_WeaponList[8];
		m_Weapon_09 = (Weapon_09)m_WeaponList[9];
		m_Weapon_10 = (Weapon_10)m_WeaponList[10];
		m_Weapon_11 = (Weapon_11)m_WeaponList[11];
		m_Weapon_12 = (Weapon_12)m_WeaponList[12];
		m_Weapon_13 = (Weapon_13)m_WeaponList[13];
		m_Weapon_14 = (Weapon_14)m_WeaponList[14];
		m_Weapon_15 = (Weapon_15)m_WeaponList[15];
		m_Weapon_16 = (Weapon_16)m_WeaponList[16];
		m_Weapon_17 = (Weapon_17)m_WeaponList[17];
		m_Weapon_18 = (Weapon_18)m_WeaponList[18];
		m_Weapon_97 = (Weapon_97)m_WeaponList[19];
		m_Weapon_98 = (Weapon_98)m_WeaponList[20];
		m_Weapon_99 = (Weapon_99)m_WeaponList[21];
		m_Weapon_100 = (Weapon_100)m_WeaponList[22];
		
		// nSeleted is still -1 here, so this call returns at its first check and changes nothing.
		FreshState();
		
		bMoving = false;
		m_Camera = Camera.mainCamera;
		// Gives MoveTable a target before ShowTable first sets one.
		MovementTable = Classify[0];
		
		nSeleted = -1;
		
		// With no selection this only performs the tutorial redirect check and the widget reset.
		ProcessLogic();
		// ShowTalent reaches ShowTab_01 through InitTalent, which selects slot 0 and draws the
		// talent tab.
		ShowTalent();
		
		// Runs after the talent tab is drawn, because the lesson it may start works on that tab.
		CheckTalentTeach();
		
		Time.timeScale = 1.0f;
		
		GameRunningData.m_pIns.ShowDailyBonus = false;
		// ShowDailyBonus is cleared just above so the flag stays false until the panel is really
		// shown.
		CheckDailySystem();
	}
	
	//每日系统,初始化
	public void CheckDailySystem()
	{
		// Invoke looks the method up by its name string, so renaming
		// Invoke_CheckCanShowDailyReward would stop the check without a compile error.
		Invoke("Invoke_CheckCanShowDailyReward",2.0f);
	}
	
	/// <summary>
	/// Decides whether to open the daily-reward panel. Without network time it runs again every two
	/// seconds; once time is available it runs once, and if the panel is not shown because of the
	/// tutorial, the shop or the prompt, no further check is queued.
	/// </summary>
	public void Invoke_CheckCanShowDailyReward()
	{
		// Returns without scheduling another check, so a check that lands while gLoading is set
		// ends the polling for this scene.
		if(GameRunningData.m_pIns.gLoading == true)
		{
			return;
		}
		
		//链接网络获取时间
		if(DailyTime.m_pIns.m_getInternetTimeResult == 1)
		{
			// When the key is missing the default text is parsed instead, which makes the elapsed
			// time below very large and clears the claim flag.
			string strTime = PlayerPrefs.GetString("LastLoginDateTime","01/01/0001");
			// For an empty stored string m_lastLoginDateTime keeps its existing value,
			// DateTime.MinValue on a fresh component.
			if(strTime != "")
			{
				m_lastLoginDateTime = DailyTime.m_pIns.StringToDateTime(strTime);			//获取从网络链接获取时间
			}
			
			Debug.Log(":  m_bExchange  " + m_bExchange);
			
			m_currentDateTime=DailyTime.m_pIns.m_currentDateTime;
			
			// Elapsed time from the recorded claim to the current network time.
			System.TimeSpan ts=m_currentDateTime-m_lastLoginDateTime;
			
			Debug.Log(":   ts " + ts);
			
			
			// TimeSpan.Days counts whole days and truncates: a claim at 10:00 and a check at 09:00
			// the next day give 23 hours, Days 0, so the reward stays claimed until a full 24
			// hours have passed.
			if(ts.Days>=1)//每日礼包是否可领取
			{
				PlayerPrefs.SetInt("bExchange", 0);
			}
			
			//每日系统,初始化
			int nDailyEXChange = PlayerPrefs.GetInt("bExchange", 0);
			// Any nonzero stored value counts as already claimed.
			if(nDailyEXChange == 0)
			{
				m_bExchange = false;
			}
			else
			{
				m_bExchange = true;
			}
			
			
			// Opening the panel sets gLoading, which blocks the other handlers until
			// Invoke_DayliyDone clears it.
			if(m_bExchange == false && !GameRunningData.m_pIns.g_IsTutorial && GameRunningData.m_pIns.m_State != UI_STATE.UI_SHOP && !bConfirming)
			{
				GameRunningData.m_pIns.gLoading = true;
				DailyGroup.SetActive(true);
				GameRunningData.m_pIns.ShowDailyBonus = true;
			}
		}
		else
		{
			//非联网状态
			Invoke("Invoke_CheckCanShowDailyReward",2.0f);			
		}		
	}

	/// <summary>
	/// Completes the daily claim: grants 2 gems, closes the panel, clears gLoading and records the
	/// claim so the next panel needs another full day.
	/// </summary>
	void Invoke_DayliyDone()
	{
		SoundController.m_pIns.PlaySoundByName("Buy");
		PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 2);
		// FreshState redraws the gem counter only when a slot is selected.
		FreshState();
		DailyGroup.SetActive(false);
		GameRunningData.m_pIns.gLoading = false;
		GameRunningData.m_pIns.ShowDailyBonus = false;
		
		//领取过礼包后,把每日系统,初始化
		PlayerPrefs.SetInt("bExchange", 1);
		
		// The claim time is the network time captured by the check, not the moment of claiming, so
		// the next 24-hour window starts when the panel was offered.
		m_lastLoginDateTime = m_currentDateTime;
		// DateTime.ToString() uses the current culture's format; the text is read back through
		// DailyTime.m_pIns.StringToDateTime on the next check.
		PlayerPrefs.SetString("LastLoginDateTime",m_lastLoginDateTime.ToString());
		
	}
	
	/// <summary>
	/// Resets the prompt state and the header counters; InitTalent calls it after ShowTab_01, so
	/// bConfirming is cleared once the first tab is built.
	/// </summary>
	void InitUI()
	{
		bConfirming = false;
		ConfrimUI.SetActiveRecursively(false);
		
		GameRunningData.m_pIns.m_CurrentStage = PlayerPrefs.GetInt("Level");
		
		LevelNumber.Text = GameRunningData.m_pIns.m_CurrentStage + "";
		CoinsNumber.Text = "" + PlayerPrefs.GetInt("Coins");
		GemsNumber.Text = "" + PlayerPrefs.GetInt("Gems");
		
		// Every tab button is set to state 1 and then the first to 0, leaving the talent tab
		// marked as active.
		for(int i = 0; i < RadioBtn_Tab.Length; i++)
		{
			RadioBtn_Tab[i].SetState(1);
		}
		
		RadioBtn_Tab[0].SetState(0);
	}
	
	/// <summary>
	/// Redraws the weapon panel for nSeleted: equipped marks, gray and lock overlays, description,
	/// and the buy or equip controls with their prices.
	/// </summary>
	void FreshUI_Weapon()
	{
		// Reloads weapon data through TalentData before the lock and level fields are read below.
		m_TalentData.GetWeaponData();
		
		Precondition.Text = "";
		Precondition_CN.SetActive(false);
		WeaponGemsNumber.Text = "";
		WeaponCoinssNumber.Text = "";
		CoinsIcon.active = false;
		GemsIcon.active = false;
		WeaponBuyGroup.SetActiveRecursively(false);
		
		// Slot index of the equipped weapon; used both for the equipped mark and to decide whether
		// the equip button is offered.
		int nSeletetdWeapon = PlayerPrefs.GetInt("CurrentEquip");
		
		// All equipped marks are cleared first so that only the stored slot ends up marked.
		for(int i = 0; i < Classify_02.Length; i++)
		{
			if(Classify_02[i] != null)
			{
				Classify_02[i].SendMessage("HideE");
			}
		}
		
		if(Classify_02[nSeletetdWeapon] != null)
		{
			Classify_02[nSeletetdWeapon].SendMessage("ShowE");			
		}
		
		
		
		// Tab_02_Discript_KR needs an entry for every weapon slot that can be selected.
		if(nSeleted >= 0 && m_WeaponList[nSeleted] != null)
		{
			Tittle.Text = m_WeaponList[nSeleted].m_name + "";
			Discrition.Text = m_WeaponList[nSeleted].m_description + "";
			
			DiscritionUI.SetActiveRecursively(true);
			
			// Hides every description entry of all three tabs so only the selected weapon's entry
			// is visible afterwards.
			HideDiscription_CN();
			Tab_02_Discript_KR[nSeleted].SetActiveRecursively(true);
			
			CurrentAndNext.SetActiveRecursively(false);
		}
		else
		{
			DiscritionUI.SetActiveRecursively(false);
			CurrentAndNext.SetActiveRecursively(false);
		}
		
		
		// Slot 1 is handled outside the loop below; only its lock flag is checked.
		if(m_Weapon_01.m_bLock == false)
		{
			Classify_02[1].SendMessage("HideGrayBackground");
		}
		
		// The bound stops four short of the end, so with 23 slots i runs from 2 to 18 and the gem
		// slots 19 to 22 are handled separately. An unlocked weapon with level 0 or less gets its
		// gray background back, so gray marks an unowned weapon.
		for(int i = 2; i < Classify_02.Length - 4; i++)
		{
			if(m_WeaponList[i].m_bLock == false)
			{
				Classify_02[i].SendMessage("HideGrayBackground");
				
				if(m_WeaponList[i].m_level <= 0)
				{
					Classify_02[i].SendMessage("ShowGrayBackground");
				}
			}
		}
		
		
		// The gem slots are grayed by level alone; their lock flag is not consulted.
		if(m_Weapon_97.m_level > 0)
		{
			Classify_02[19].SendMessage("HideGrayBackground");
		}
		else
		{
			Classify_02[19].SendMessage("ShowGrayBackground");
		}
		
		
		if(m_Weapon_98.m_level > 0)
		{
			Classify_02[20].SendMessage("HideGrayBackground");
		}
		else
		{
			Classify_02[20].SendMessage("ShowGrayBackground");
		}
		if(m_Weapon_99.m_level > 0)
		{
			Classify_02[21].SendMessage("HideGrayBackground");
		}
		else
		{
			Classify_02[21].SendMessage("ShowGrayBackground");
		}
		if(m_Weapon_100.m_level > 0)
		{
			Classify_02[22].SendMessage("HideGrayBackground");
		}
		else
		{
			Classify_02[22].SendMessage("ShowGrayBackground");
		}
		
		// During the tutorial only slot 1 gets buy or equip controls; the marks and overlays above
		// are still refreshed.
		if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && nSeleted != 1)
		{
			return;
		}
		
		
		// Slot 0 is treated as always owned: its level is raised to 1 in memory whenever it is
		// viewed.
		if(nSeleted == 0)
		{
			if(m_Weapon_00.m_level <= 0)
			{
				m_Weapon_00.m_level = 1;
			}
			
			if(m_Weapon_00.m_level > 0)
			{
				// The equip button is hidden when the selected weapon is already the equipped one.
				if(nSeletetdWeapon != nSeleted)
				{
					EquipGroup.SetActiveRecursively(true);
				}
				else
				{
					EquipGroup.SetActiveRecursively(false);
				}
				WeaponGemsNumber.Text = "";
				WeaponCoinssNumber.Text = "";
				WeaponBuyGroup.SetActiveRecursively(false);
			}
		}
		else if(nSeleted > 0 && nSeleted < 19)
		{
			// m_bLock is maintained by FreshWeaponLevel from PlayerLevel.
			if(m_WeaponList[nSeleted].m_bLock == false)
			{
				if(m_WeaponList[nSeleted].m_level > 0)
				{
					if(nSeletetdWeapon != nSeleted)
					{
						EquipGroup.SetActiveRecursively(true);
					}
					else
					{
						EquipGroup.SetActiveRecursively(false);
					}
					
					Classify_02[nSeleted].SendMessage("HideGrayBackground");
					
					WeaponGemsNumber.Text = "";
					WeaponBuyGroup.SetActiveRecursively(false);
				}
				else
				{
					EquipGroup.SetActiveRecursively(false);
					
					// Slots 1, 4, 7, 10, 13 and 16 never show a buy group; FreshWeaponLevel sets
					// those slots to level 1 whenever their tier unlocks.
					if(nSeleted != 1 && nSeleted != 4 && nSeleted != 7 && nSeleted != 10 && nSeleted != 13 && nSeleted != 16)
					{
						WeaponBuyGroup.SetActiveRecursively(true);
						
						// Both icons may show when a weapon has a coin price and a gem price;
						// Invoke_BuyWeapon charges both in that case.
						if(m_WeaponList[nSeleted].m_CoinsRequires > 0)
						{
							CoinsIcon.active = true;
							WeaponCoinssNumber.Text = m_WeaponList[nSeleted].m_CoinsRequires + "";
						}
						else
						{
							CoinsIcon.active = false;
						}
						
						if(m_WeaponList[nSeleted].m_GemsRequires > 0)
						{
							GemsIcon.active = true;
							WeaponCoinssNumber.Text = m_WeaponList[nSeleted].m_GemsRequires + "";
						}
						else
						{
							GemsIcon.active = false;
						}
					}
				}
			}
			else
			{
				// A locked weapon gets no buy or equip controls, only its precondition text.
				EquipGroup.SetActiveRecursively(false);
				WeaponGemsNumber.Text = m_WeaponList[nSeleted].m_CoinsRequires + "";
				WeaponBuyGroup.SetActiveRecursively(false);
				
				Precondition.Text = m_WeaponList[nSeleted].m_precondition + "";
				Precondition_CN.SetActive(true);
			}
		}
		else if(nSeleted == 19)
		{
			// Slot 19 uses GemWeaponPrice[0] with the gem icon; the buy button for this slot opens
			// the weapon shop instead of charging here.
			if (m_Weapon_97.m_level > 0)
			{
				if(nSeletetdWeapon != nSeleted)
				{
					EquipGroup.SetActiveRecursively(true);
				}
				else
				{
					EquipGroup.SetActiveRecursively(false);
				}
				Classify_02[nSeleted].SendMessage("HideGrayBackground");
				WeaponGemsNumber.Text = "";
				WeaponBuyGroup.SetActiveRecursively(false);
				
			}
			else
			{
				EquipGroup.SetActiveRecursively(false);
				WeaponGemsNumber.Text = GemWeaponPrice[0] + "";
				WeaponBuyGroup.SetActiveRecursively(true);
				CoinsIcon.active = false;
				GemsIcon.active = true;
			}
		}
		else if(nSeleted == 20)
		{
			// Slot 20 shows GemWeaponPrice[1] with the coin icon, matching the coin check
			// Invoke_BuyWeapon makes for this slot.
			if (m_Weapon_98.m_level >0)
			{
				if(nSeletetdWeapon != nSeleted)
				{
					EquipGroup.SetActiveRecursively(true);
				}
				else
				{
					EquipGroup.SetActiveRecursively(false);
				}
				Classify_02[nSeleted].SendMessage("HideGrayBackground");
				WeaponGemsNumber.Text = "";
				WeaponBuyGroup.SetActiveRecursively(false);
			}
			else
			{
				EquipGroup.SetActiveRecursively(false);
				
				WeaponGemsNumber.Text = GemWeaponPrice[1] + "";
				WeaponBuyGroup.SetActiveRecursively(true);
				CoinsIcon.active = true;
				GemsIcon.active = false;
			}
		}
		else if(nSeleted == 21)
		{
			// Slot 21 shows GemWeaponPrice[2] with the gem icon.
			if (m_Weapon_99.m_level > 0)
			{
				if(nSeletetdWeapon != nSeleted)
				{
					EquipGroup.SetActiveRecursively(true);
				}
				else
				{
					EquipGroup.SetActiveRecursively(false);
				}
				Classify_02[nSeleted].SendMessage("HideGrayBackground");
				WeaponGemsNumber.Text = "";
				WeaponBuyGroup.SetActiveRecursively(false);
			}
			else
			{
				EquipGroup.SetActiveRecursively(false);
				WeaponGemsNumber.Text = GemWeaponPrice[2] + "";
				WeaponBuyGroup.SetActiveRecursively(true);
				CoinsIcon.active = false;
				GemsIcon.active = true;
			}
		}
		else if(nSeleted == 22)
		{
			// Slot 22 shows GemWeaponPrice[3] with the gem icon.
			if (m_Weapon_100.m_level > 0)
			{
				if(nSeletetdWeapon != nSeleted)
				{
					EquipGroup.SetActiveRecursively(true);
				}
				else
				{
					EquipGroup.SetActiveRecursively(false);
				}
				WeaponGemsNumber.Text = "";
				WeaponBuyGroup.SetActiveRecursively(false);
			}
			else
			{
				EquipGroup.SetActiveRecursively(false);
				WeaponGemsNumber.Text = GemWeaponPrice[3] + "";
				WeaponBuyGroup.SetActiveRecursively(true);
				CoinsIcon.active = false;
				GemsIcon.active = true;
			}
		}
	}
	
	/// <summary>
	/// Sets m_loaded on the six tier-two and tier-three magic entries from their prerequisites:
	/// false once they are met, true otherwise. CheckTips counts only entries whose m_loaded is
	/// false, and calls this first.
	/// </summary>
	void FreshMagicLevel()
	{
		// Fire tier two (entry 13) needs Mana_01 and Fire_01 at level 3 or more; with Mana_01 at 3
		// and Fire_01 at 2 the entry stays flagged and no tip is counted for it.
		if(m_TalentList[9].m_level >= 3 && m_TalentList[10].m_level >= 3)
		{
			m_TalentList[13].m_loaded = false;
		}
		else
		{
			m_TalentList[13].m_loaded = true;
		}
		
		// Fire tier three (entry 16) needs Mana_01 at 5 or more and Fire_02 at 2 or more.
		if(m_TalentList[9].m_level >= 5 && m_TalentList[13].m_level >= 2)
		{
			m_TalentList[16].m_loaded = false;
		}
		else
		{
			m_TalentList[16].m_loaded = true;
		}
		
		
		
		
		
		
		
		// Ice follows the same rules with entries 11, 14 and 17.
		if(m_TalentList[11].m_level >= 3 && m_TalentList[9].m_level >= 3)
		{
			m_TalentList[14].m_loaded = false;
		}
		else
		{
			m_TalentList[14].m_loaded = true;
		}
		
		if(m_TalentList[14].m_level >= 2 && m_TalentList[9].m_level >= 5)
		{
			m_TalentList[17].m_loaded = false;
		}
		else
		{
			m_TalentList[17].m_loaded = true;
		}
		
		
		
		
		
		
		// Thunder follows the same rules with entries 12, 15 and 18.
		if(m_TalentList[12].m_level >= 3 && m_TalentList[9].m_level >= 3)
		{
			m_TalentList[15].m_loaded = false;
		}
		else
		{
			m_TalentList[15].m_loaded = true;
		}
		
		if(m_TalentList[15].m_level >= 2 && m_TalentList[9].m_level >= 5)
		{
			m_TalentList[18].m_loaded = false;
		}
		else
		{
			m_TalentList[18].m_loaded = true;
		}
	}
	
	/// <summary>
	/// Redraws the magic panel for nSeleted: equipped marks per element, gray overlays, description
	/// and the gem-priced upgrade controls, then writes every magic value into GameRunningData.
	/// </summary>
	void FreshUI_Tab03()
	{
		Precondition.Text = "";
		Precondition_CN.SetActive(false);
		// Prerequisite icons are cleared before the selection check, so they are hidden even when
		// nothing is selected.
		for(int i = 0; i < MagicPreIcons.Length; i++)
		{
			MagicPreIcons[i].SetActiveRecursively(false);
		}
		
		if(nSeleted < 0)
		{
			return;
		}
		
		GemsIcon.active = false;
		CoinsIcon.active = false;
		Btn_Upgrade.SetActiveRecursively(false);
		
		
		MagicEquip.active = false;
		
		
		
		
		//装备技能状态显示
		for(int i = 0; i < Classify_03.Length; i++)
		{
			if(Classify_03[i] != null)
			{
				Classify_03[i].SendMessage("HideE");
			}
		}
		
		// Each element's stored value is its equipped tier, 0 to 2, and the marked slot is the
		// element's column plus three per tier: fire 1, 4, 7; ice 2, 5, 8; thunder 3, 6, 9. A
		// value outside 0 to 2, such as a negative one, leaves that element unmarked.
		if(PlayerPrefs.GetInt("CurrentMagicEquip_Fire") == 0)
		{
			if(Classify_03[1] != null)
			{
				Classify_03[1].SendMessage("ShowE");
			}
		}
		else if(PlayerPrefs.GetInt("CurrentMagicEquip_Fire") == 1)
		{
			if(Classify_03[4] != null)
			{
				Classify_03[4].SendMessage("ShowE");
			}
		}
		else if(PlayerPrefs.GetInt("CurrentMagicEquip_Fire") == 2)
		{
			if(Classify_03[7] != null)
			{
				Classify_03[7].SendMessage("ShowE");
			}
		}
		
		
		// Ice column: stored tier 1, for example, marks slot 5.
		if(PlayerPrefs.GetInt("CurrentMagicEquip_Ice") == 0)
		{
			if(Classify_03[2] != null)
			{
				Classify_03[2].SendMessage("ShowE");
			}
		}
		else if(PlayerPrefs.GetInt("CurrentMagicEquip_Ice") == 1)
		{
			if(Classify_03[5] != null)
			{
				Classify_03[5].SendMessage("ShowE");
			}
		}
		else if(PlayerPrefs.GetInt("CurrentMagicEquip_Ice") == 2)
		{
			if(Classify_03[8] != null)
			{
				Classify_03[8].SendMessage("ShowE");
			}
		}
		
		
		if(PlayerPrefs.GetInt("CurrentMagicEquip_Thunder") == 0)
		{
			if(Classify_03[3] != null)
			{
				Classify_03[3].SendMessage("ShowE");
			}
		}
		else if(PlayerPrefs.GetInt("CurrentMagicEquip_Thunder") == 1)
		{
			if(Classify_03[6] != null)
			{
				Classify_03[6].SendMessage("ShowE");
			}
		}
		else if(PlayerPrefs.GetInt("CurrentMagicEquip_Thunder") == 2)
		{
			if(Classify_03[9] != null)
			{
				Classify_03[9].SendMessage("ShowE");
			}
		}
		
		
		
		
		//执行灰图显示检查-----------------------------------
		if(m_TalentList[9].m_level >= 3 && m_TalentList[10].m_level >= 3)
		{
			// Same prerequisite tests as FreshMagicLevel, plus lifting the gray background; this
			// method only ever hides the gray, it never shows it again.
			if(Classify_03[4] != null)
			{
				Classify_03[4].SendMessage("HideGrayBackground");
			};
			
			
			m_TalentList[13].m_loaded = false;
		}
		else
		{
			m_TalentList[13].m_loaded = true;
		}
		
		if(m_TalentList[9].m_level >= 5 && m_TalentList[13].m_level >= 2)
		{
			if(Classify_03[7] != null)
			{
				Classify_03[7].SendMessage("HideGrayBackground");
			};
			m_TalentList[16].m_loaded = false;
		}
		else
		{
			m_TalentList[16].m_loaded = true;
		}
		
		
		
		
		if(m_TalentList[11].m_level >= 3 && m_TalentList[9].m_level >= 3)
		{
			if(Classify_03[5] != null)
			{
				Classify_03[5].SendMessage("HideGrayBackground");
			}			
			m_TalentList[14].m_loaded = false;
		}
		else
		{
			m_TalentList[14].m_loaded = true;
		}
		
		
		if(m_TalentList[14].m_level >= 2 && m_TalentList[9].m_level >= 5)
		{
			if(Classify_03[8] != null)
			{
				Classify_03[8].SendMessage("HideGrayBackground");
			};
			m_TalentList[17].m_loaded = false;
		}
		else
		{
			m_TalentList[17].m_loaded = true;
		}
		
		if(m_TalentList[12].m_level >= 3 && m_TalentList[9].m_level >= 3)
		{
			if(Classify_03[6] != null)
			{
				Classify_03[6].SendMessage("HideGrayBackground");
			};
			m_TalentList[15].m_loaded = false;
		}
		else
		{
			m_TalentList[15].m_loaded = true;
		}
		
		if(m_TalentList[15].m_level >= 2 && m_TalentList[9].m_level >= 5)
		{
			if(Classify_03[9] != null)
			{
				Classify_03[9].SendMessage("HideGrayBackground");
			};
			m_TalentList[18].m_loaded = false;
		}
		else
		{
			m_TalentList[18].m_loaded = true;
		}
		//执行灰图显示检查-----------------------------------
		
		
		
		
		if(m_TalentList[nSeleted + Classify_01.Length] != null)
		{
			// The talent entry for a magic slot sits Classify_01.Length places further on; with
			// nine talent slots, magic slot 2 maps to entry 11, Ice_01.
			Tittle.Text = m_TalentList[nSeleted + Classify_01.Length].m_name + "";
			Discrition.Text = m_TalentList[nSeleted + Classify_01.Length].m_description + "";
			
			DiscritionUI.SetActiveRecursively(true);
			
			HideDiscription_CN();
			// The magic description entry is indexed by the magic slot, not by the talent-list
			// index.
			Tab_03_Discript_KR[nSeleted].active = true;
		}
		else 
		{
			DiscritionUI.SetActiveRecursively(false);
		}
		
		
		
		// During the tutorial only slot 1 gets upgrade controls; the stat writes at the end are
		// skipped as well.
		if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && nSeleted != 1)
		{
			return;
		}
		
		
		if(nSeleted == 0)//魔法恢复
		{
			// Magic levels stop at MaxLevel - 1: with MaxLevel 5, the upgrade is offered at levels
			// 0 to 3 and level 4 shows MaxGroup.
			if(m_Mana_01.m_level < m_Mana_01.MaxLevel - 1)
			{
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				CoinsIcon.active = false;
				GemsIcon.active = true;
				
				CostGroupCoins.active = false;
				// Reuses the coin cost label for the gem price while the coin group is hidden and
				// the gem icon shown.
				CostCoinsNumber.Text = "" + m_Mana_01.Require();
				
				// Mana_01 is the only magic entry whose current and next values are displayed.
				CurrentValue.Text = m_Mana_01.Value(m_Mana_01.m_level) + "";
				NextValue.Text = m_Mana_01.Value(m_Mana_01.m_level + 1) + "";
			}
			else
			{
				Group_Cost.SetActive(false);
				
				// MaxGroup appears only when the level is exactly MaxLevel - 1.
				if(m_Mana_01.m_level == m_Mana_01.MaxLevel-1)
				{
					MaxGroup.SetActiveRecursively(true);
				}
				
				CurrentAndNext.SetActiveRecursively(false);
			}
		}
		else if(nSeleted == 1)//火球
		{
			// This test reads only the stored fire tier; the ice and thunder tier-one slots also
			// require a level above 0.
			if(PlayerPrefs.GetInt("CurrentMagicEquip_Fire") != 0)
			{
				MagicEquip.active = true;
			}
			
			if(m_Fire_01.m_level < m_Fire_01.MaxLevel - 1)
			{
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				CoinsIcon.active = false;
				GemsIcon.active = true;
				
				CostGroupCoins.active = false;
				CostCoinsNumber.Text = "" + m_Fire_01.Require();
			}
			else
			{
				Group_Cost.SetActive(false);
				
				if(m_Fire_01.m_level == m_Fire_01.MaxLevel-1)
				{
					MaxGroup.SetActiveRecursively(true);
				}
			}
			
			CurrentAndNext.SetActiveRecursively(false);
		}
		else if(nSeleted == 2)//冰球
		{
			// The equip button is offered when Ice_01 is owned and the stored ice tier is any
			// value other than 0, including a negative one for nothing equipped.
			if(m_Ice_01.m_level > 0 && PlayerPrefs.GetInt("CurrentMagicEquip_Ice") != 0)
			{
				MagicEquip.active = true;
			}
			
			
			
			if(m_Ice_01.m_level < m_Ice_01.MaxLevel - 1)
			{
				Btn_Upgrade.SetActiveRecursively(true);
				
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				CoinsIcon.active = false;
				GemsIcon.active = true;
				
				CostGroupCoins.active = false;
				CostCoinsNumber.Text = "" + m_Ice_01.Require();
			}
			else
			{
				Group_Cost.SetActive(false);
				
				if(m_Ice_01.m_level == m_Ice_01.MaxLevel-1)
				{
					MaxGroup.SetActiveRecursively(true);
				}
			}
			
			CurrentAndNext.SetActiveRecursively(false);
		}
		else if(nSeleted == 3)//雷之魔法球
		{
			if(m_Thunder_01.m_level > 0 && PlayerPrefs.GetInt("CurrentMagicEquip_Thunder") != 0)
			{
				MagicEquip.active = true;
			}
			
			
			if(m_Thunder_01.m_level < m_Thunder_01.MaxLevel - 1)
			{
				Btn_Upgrade.active = true;
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				CoinsIcon.active = false;
				GemsIcon.active = true;
				
				CostGroupCoins.active = false;
				CostCoinsNumber.Text = "" + m_Thunder_01.Require();
			}
			else
			{
				Group_Cost.SetActive(false);
				
				if(m_Thunder_01.m_level == m_Thunder_01.MaxLevel-1)
				{
					MaxGroup.SetActiveRecursively(true);
				}
			}
			
			CurrentAndNext.SetActiveRecursively(false);
		}
		else if(nSeleted == 4)//爆炸火球
		{
			// A tier-two skill can be equipped once owned unless its tier is already stored for
			// the element.
			if(m_Fire_02.m_level > 0 && PlayerPrefs.GetInt("CurrentMagicEquip_Fire") != 1)
			{
				MagicEquip.active = true;
			}
			
			
			
			// Upgrading also needs the prerequisites FreshMagicLevel tests; when they are missing
			// and the skill is not maxed, the matching prerequisite icon is shown.
			if(m_Fire_02.m_level < m_Fire_02.MaxLevel - 1 && m_Fire_01.m_level >= 3 && m_Mana_01.m_level >= 3)
			{
				Btn_Upgrade.active = true;
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				CoinsIcon.active = false;
				GemsIcon.active = true;
				
				CostGroupCoins.active = false;
				CostCoinsNumber.Text = "" + m_Fire_02.Require();
			}
			else
			{
				Group_Cost.SetActive(false);
				GemsIcon.active = false;
				
				if(m_Fire_02.m_level == m_Fire_02.MaxLevel-1)
				{
					MaxGroup.SetActiveRecursively(true);
				}
				else
				{
					// Slots 4 to 9 use MagicPreIcons 0 to 5; slot 4 uses entry 0.
					MagicPreIcons[nSeleted-4].SetActiveRecursively(true);
				}
			}
			
			CurrentAndNext.SetActiveRecursively(false);
		}
		else if(nSeleted == 5)//冰刺
		{
			if(m_Ice_02.m_level > 0 && PlayerPrefs.GetInt("CurrentMagicEquip_Ice") != 1)
			{
				MagicEquip.active = true;
			}
			
			
			if(m_Ice_02.m_level < m_Ice_02.MaxLevel - 1 && m_Ice_01.m_level >= 3 && m_Mana_01.m_level >= 3)
			{
				Btn_Upgrade.active = true;
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				CoinsIcon.active = false;
				GemsIcon.active = true;
				
				CostGroupCoins.active = false;
				CostCoinsNumber.Text = "" + m_Ice_02.Require();
			}
			else
			{
				Group_Cost.SetActive(false);
				GemsIcon.active = false;
				
				if(m_Ice_02.m_level == m_Ice_02.MaxLevel-1)
				{
					MaxGroup.SetActiveRecursively(true);
				}
				else
				{
					MagicPreIcons[nSeleted-4].SetActiveRecursively(true);
				}
			}
			
			CurrentAndNext.SetActiveRecursively(false);
		}
		else if(nSeleted == 6)//龙卷风魔法球
		{
			if(m_Thunder_02.m_level > 0 && PlayerPrefs.GetInt("CurrentMagicEquip_Thunder") != 1)
			{
				MagicEquip.active = true;
			}
			
			
			if(m_Thunder_02.m_level < m_Thunder_02.MaxLevel - 1 && m_Thunder_01.m_level >= 3 && m_Mana_01.m_level >= 3)
			{
				Btn_Upgrade.active = true;
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				CoinsIcon.active = false;
				GemsIcon.active = true;
				
				CostGroupCoins.active = false;
				CostCoinsNumber.Text = "" + m_Thunder_02.Require();
			}
			else
			{
				Group_Cost.SetActive(false);
				GemsIcon.active = false;
				
				if(m_Thunder_02.m_level == m_Thunder_02.MaxLevel-1)
				{
					MaxGroup.SetActiveRecursively(true);
				}
				else
				{
					MagicPreIcons[nSeleted-4].SetActiveRecursively(true);
				}
			}
			
			CurrentAndNext.SetActiveRecursively(false);
		}
		else if(nSeleted == 7)//全屏火焰
		{
			if(m_Fire_03.m_level > 0 && PlayerPrefs.GetInt("CurrentMagicEquip_Fire") != 2)
			{
				MagicEquip.active = true;
			}
			
			
			// Tier three needs its element's tier two at 2 or more and Mana_01 at 5 or more.
			if(m_Fire_03.m_level < m_Fire_03.MaxLevel - 1 && m_Fire_02.m_level >= 2 && m_Mana_01.m_level >= 5)
			{
				Btn_Upgrade.active = true;
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				CoinsIcon.active = false;
				GemsIcon.active = true;
				
				CostGroupCoins.active = false;
				CostCoinsNumber.Text = "" + m_Fire_03.Require();
			}
			else
			{
				Group_Cost.SetActive(false);
				GemsIcon.active = false;
				
				if(m_Fire_03.m_level == m_Fire_03.MaxLevel-1)
				{
					MaxGroup.SetActiveRecursively(true);
				}
				else
				{
					MagicPreIcons[nSeleted-4].SetActiveRecursively(true);
				}
			}
			
			CurrentAndNext.SetActiveRecursively(false);
		}
		else if(nSeleted == 8)//全屏冰霜
		{
			if(m_Ice_03.m_level > 0 && PlayerPrefs.GetInt("CurrentMagicEquip_Ice") != 2)
			{
				MagicEquip.active = true;
			}
			
			if(m_Ice_03.m_level < m_Ice_03.MaxLevel - 1 && m_Ice_02.m_level >= 2 && m_Mana_01.m_level >= 5)
			{
				Btn_Upgrade.active = true;
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				CoinsIcon.active = false;
				GemsIcon.active = true;
				
				CostGroupCoins.active = false;
				CostCoinsNumber.Text = "" + m_Ice_03.Require();
			}
			else
			{
				Btn_Upgrade.active = false;
				Group_Cost.SetActive(false);
				GemsIcon.active = false;
				
				if(m_Ice_03.m_level == m_Ice_03.MaxLevel-1)
				{
					MaxGroup.SetActiveRecursively(true);
				}
				else
				{
					MagicPreIcons[nSeleted-4].SetActiveRecursively(true);
				}
			}
			
			CurrentAndNext.SetActiveRecursively(false);
		}
		else if(nSeleted == 9)//全屏龙卷风
		{
			if(m_Thunder_03.m_level > 0 && PlayerPrefs.GetInt("CurrentMagicEquip_Thunder") != 2)
			{
				MagicEquip.active = true;
			}
			
			if(m_Thunder_03.m_level < m_Thunder_03.MaxLevel - 1 && m_Thunder_02.m_level >= 2 && m_Mana_01.m_level >= 5)
			{
				Btn_Upgrade.active = true;
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				CoinsIcon.active = false;
				GemsIcon.active = true;
				
				CostGroupCoins.active = false;
				CostCoinsNumber.Text = "" + m_Thunder_03.Require();
			}
			else
			{
				Btn_Upgrade.active = false;
				Group_Cost.SetActive(false);
				GemsIcon.active = false;
				
				if(m_Thunder_03.m_level == m_Thunder_03.MaxLevel-1)
				{
					MaxGroup.SetActiveRecursively(true);
				}
				else
				{
					MagicPreIcons[nSeleted-4].SetActiveRecursively(true);
				}
			}
			
			CurrentAndNext.SetActiveRecursively(false);
		}
		else
		{
			// Any other slot value hides the upgrade controls.
			Btn_Upgrade.active = false;
			Group_Cost.SetActive(false);
			CurrentAndNext.SetActiveRecursively(false);
			GemsIcon.active = false;
		}
		
		// Every magic value is written regardless of the selected slot, so the game data tracks
		// all levels after any magic refresh.
		GameRunningData.m_pIns.Mana = m_Mana_01.Value(m_Mana_01.m_level);
		
		GameRunningData.m_pIns.Fire_01 = m_Fire_01.Value(m_Fire_01.m_level);
		GameRunningData.m_pIns.Ice_01 = m_Ice_01.Value(m_Ice_01.m_level);
		GameRunningData.m_pIns.Thunder_01 = m_Thunder_01.Value(m_Thunder_01.m_level);
		
		GameRunningData.m_pIns.Fire_01_DeltaTime = m_Fire_01.RealValue(m_Fire_01.m_level);
		GameRunningData.m_pIns.Ice_01_DeltaTime = m_Ice_01.RealValue(m_Ice_01.m_level);
		GameRunningData.m_pIns.Thunder_01_DeltaTime = m_Thunder_01.RealValue(m_Thunder_01.m_level);
		
		
		
		
		GameRunningData.m_pIns.Fire_02 = m_Fire_02.Value(m_Fire_02.m_level);
		GameRunningData.m_pIns.Ice_02 = m_Ice_02.Value(m_Ice_02.m_level);
		GameRunningData.m_pIns.Thunder_02 = m_Thunder_02.Value(m_Thunder_02.m_level);
		
		GameRunningData.m_pIns.Fire_02_DeltaTime = m_Fire_02.RealValue(m_Fire_02.m_level);
		GameRunningData.m_pIns.Ice_02_DeltaTime = m_Ice_02.RealValue(m_Ice_02.m_level);
		GameRunningData.m_pIns.Thunder_02_DeltaTime = m_Thunder_02.RealValue(m_Thunder_02.m_level);
		
		
		GameRunningData.m_pIns.Fire_03 = m_Fire_03.Value(m_Fire_03.m_level);
		GameRunningData.m_pIns.Ice_03 = m_Ice_03.Value(m_Ice_03.m_level);
		GameRunningData.m_pIns.Thunder_03 = m_Thunder_03.Value(m_Thunder_03.m_level);
		
		GameRunningData.m_pIns.Fire_03_DeltaTime = m_Fire_03.RealValue(m_Fire_03.m_level);
		GameRunningData.m_pIns.Ice_03_DeltaTime = m_Ice_03.RealValue(m_Ice_03.m_level);
		GameRunningData.m_pIns.Thunder_03_DeltaTime = m_Thunder_03.RealValue(m_Thunder_03.m_level);
	}
	
	/// <summary>
	/// Redraws the talent panel for nSeleted: prerequisite overlays and flags for all talents, then
	/// the selected talent's cost, current and next values, and finally the combat stats from
	/// talent levels plus the equipped weapon's bonuses.
	/// </summary>
	void FreshUI_Tab01()
	{
		Precondition.Text = "";
		Precondition_CN.SetActive(false);
		
		for(int i = 0; i < TalentPreIcons.Length; i++)
		{
			TalentPreIcons[i].SetActiveRecursively(false);
		}
		
		// Talent upgrades are priced in coins, so the coin group and icon are switched on here and
		// the gem icon off.
		CostGroupCoins.active = true;
		CoinsIcon.active = true;
		GemsIcon.active = false;
		
		
		
		int nSeletetdWeapon = PlayerPrefs.GetInt("CurrentEquip");
		Btn_Upgrade.SetActiveRecursively(false);
		if(nSeleted >= 0 && nTab == 0)
		{
			// Strength at 5 or more unlocks PowerShot and FatalBlow: the gray background is lifted
			// and m_loaded cleared so CheckTips may count them.
			if(m_TalentList[0].m_level >= 5)
			{
				if(Classify_01[2] != null && nTab == 0)
				{
					Classify_01[2].SendMessage("HideGrayBackground");
				}
				
				if(Classify_01[3] != null && nTab == 0)
				{
					Classify_01[3].SendMessage("HideGrayBackground");
				}
				
				
				m_TalentList[2].m_loaded = false;
				m_TalentList[3].m_loaded = false;
			}
			else
			{
				m_TalentList[2].m_loaded = true;
				m_TalentList[3].m_loaded = true;
			}
			
			
			
			// Agility at 5 or more unlocks PenetrateShot and StrikeShot.
			if(m_TalentList[1].m_level >= 5)
			{
				if(Classify_01[4] != null)
				{
					Classify_01[4].SendMessage("HideGrayBackground");
				}
				
				if(Classify_01[5] != null)
				{
					Classify_01[5].SendMessage("HideGrayBackground");
				}
				
				m_TalentList[4].m_loaded = false;
				m_TalentList[5].m_loaded = false;
			}
			else
			{
				m_TalentList[4].m_loaded = true;
				m_TalentList[5].m_loaded = true;
			}
			
			
			
			// MultiArrow needs either PowerShot or FatalBlow at 5 or more.
			if(m_TalentList[2].m_level >= 5 || m_TalentList[3].m_level >= 5)
			{
				if(Classify_01[6] != null)
				{
					Classify_01[6].SendMessage("HideGrayBackground");
				}
				
				m_TalentList[6].m_loaded = false;
			}
			else
			{
				m_TalentList[6].m_loaded = true;
			}
			
			
			
			// ExtraEXP needs either PenetrateShot or StrikeShot at 5 or more.
			if(m_TalentList[4].m_level >= 5 || m_TalentList[5].m_level >= 5)
			{
				if(Classify_01[7] != null)
				{
					Classify_01[7].SendMessage("HideGrayBackground");
				}
				
				m_TalentList[7].m_loaded = false;
			}
			else
			{
				m_TalentList[7].m_loaded = true;
			}
			
			
			// ExtraGold needs MultiArrow or ExtraEXP at 5 or more; only its gray background is
			// changed here, not its m_loaded flag.
			if(m_TalentList[6].m_level >= 5 || m_TalentList[7].m_level >= 5)
			{
				if(Classify_01[8] != null)
				{
					Classify_01[8].SendMessage("HideGrayBackground");
				}
			}
		}
		
		
		// During the tutorial only Strength gets a description and upgrade controls; the stat
		// writes at the end are skipped too.
		if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && nSeleted != 0)
		{
			return;
		}
		
		
		if(nSeleted >= 0 && m_TalentList[nSeleted] != null)
		{
			Tittle.Text = m_TalentList[nSeleted].m_name + "";
			Discrition.Text = m_TalentList[nSeleted].m_description + "";
			
			DiscritionUI.SetActiveRecursively(true);
			
			HideDiscription_CN();
			Tab_01_Discript_KR[nSeleted].active = true;
		}
		else
		{
			DiscritionUI.SetActiveRecursively(false);
		}
		
		
		
		// GetValue is called on the equipped weapon before its m_Talent bonus fields are read
		// below.
		m_WeaponList[nSeletetdWeapon].GetValue();
		
		if(nSeleted == 0)//力量
		{
			// Talents stop at MaxLevel itself, one level higher than the magic skills, which stop
			// at MaxLevel - 1.
			if(m_TalentStrength.m_level < m_TalentStrength.MaxLevel)
			{
				Btn_Upgrade.active = true;
				
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				CostCoinsNumber.Text = "" + m_TalentStrength.Require();
				
				// The weapon bonus counts as extra levels: Strength level 3 with a weapon bonus of
				// 2 shows Value(5) as current and Value(6) as next.
				CurrentValue.Text = m_TalentStrength.Value(m_TalentStrength.m_level + m_WeaponList[nSeletetdWeapon].m_TalentStrength) + "";
				NextValue.Text = m_TalentStrength.Value(m_TalentStrength.m_level + 1 + m_WeaponList[nSeletetdWeapon].m_TalentStrength) + "";
			}
			else
			{
				Btn_Upgrade.active = false;
				Group_Cost.SetActive(false);
				
				if(m_TalentStrength.m_level >= m_TalentStrength.MaxLevel)
				{
					MaxGroup.SetActiveRecursively(true);
				}
				
				CurrentAndNext.SetActiveRecursively(false);
			}
		}
		else if(nSeleted == 1)//敏捷
		{
			// The cost text is written before the level check, so it is set even when Group_Cost
			// is then hidden at the cap.
			CostCoinsNumber.Text = "" + m_TalentAgility.Require();
			
			if(m_TalentAgility.m_level < m_TalentAgility.MaxLevel)
			{
				Btn_Upgrade.active = true;
				
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				CurrentValue.Text = m_TalentAgility.Value(m_TalentAgility.m_level + m_WeaponList[nSeletetdWeapon].m_TalentAgility) + "";
				NextValue.Text =  m_TalentAgility.Value(m_TalentAgility.m_level + 1 + m_WeaponList[nSeletetdWeapon].m_TalentAgility) + "";
			}
			else
			{
				Btn_Upgrade.active = false;
				Group_Cost.SetActive(false);
				
				Debug.Log(":  m_TalentAgility.m_level  " + m_TalentAgility.m_level);
				if(m_TalentAgility.m_level >= m_TalentAgility.MaxLevel)
				{
					MaxGroup.SetActiveRecursively(true);
				}
				
				CurrentAndNext.SetActiveRecursively(false);
			}
		}
		else if(nSeleted == 2)//冲击
		{
			CostCoinsNumber.Text = "" + m_TalentPowerShot.Require();
			
			// PowerShot also needs Strength at 5 or more; when it is missing and the talent is not
			// maxed, TalentPreIcons[0] is shown.
			if(m_TalentPowerShot.m_level < m_TalentPowerShot.MaxLevel && m_TalentStrength.m_level >= 5)
			{
				Btn_Upgrade.active = true;
				
				
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				
				CurrentValue.Text = m_TalentPowerShot.Value(m_TalentPowerShot.m_level + m_WeaponList[nSeletetdWeapon].m_TalentPowerShot) + "";
				NextValue.Text =  m_TalentPowerShot.Value(m_TalentPowerShot.m_level + m_WeaponList[nSeletetdWeapon].m_TalentPowerShot + 1) + "";
			}
			else
			{
				Btn_Upgrade.active = false;
				
				Group_Cost.SetActive(false);
				CurrentAndNext.SetActiveRecursively(false);
				
				if(m_TalentPowerShot.m_level >= m_TalentPowerShot.MaxLevel)
				{
					MaxGroup.SetActiveRecursively(true);
				}
				else
				{
					TalentPreIcons[nSeleted - 2].SetActiveRecursively(true);
				}
			}
		}
		else if(nSeleted == 3)//致命
		{
			CostCoinsNumber.Text = "" + m_TalentFatalBlow.Require();
			
			if(m_TalentFatalBlow.m_level < m_TalentFatalBlow.MaxLevel &&  m_TalentStrength.m_level >= 5)
			{
				Btn_Upgrade.active = true;
				
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				// FatalBlow values are shown with a percent sign and include the weapon bonus.
				CurrentValue.Text = m_TalentFatalBlow.Value(m_TalentFatalBlow.m_level + m_WeaponList[nSeletetdWeapon].m_TalentFatalBlow) + "%";
				NextValue.Text =  m_TalentFatalBlow.Value(m_TalentFatalBlow.m_level + 1 + m_WeaponList[nSeletetdWeapon].m_TalentFatalBlow) + "%";
			}
			else
			{
				Btn_Upgrade.active = false;
				Group_Cost.SetActive(false);
				CurrentAndNext.SetActiveRecursively(false);
				
				if(m_TalentFatalBlow.m_level >= m_TalentFatalBlow.MaxLevel)
				{
					MaxGroup.SetActiveRecursively(true);
				}
				else
				{
					TalentPreIcons[nSeleted - 2].SetActiveRecursively(true);
				}
			}
		}
		else if(nSeleted == 4)//防护
		{
			CostCoinsNumber.Text = "" + m_TalentPenetrateShot.Require();
			
			if(m_TalentPenetrateShot.m_level < m_TalentPenetrateShot.MaxLevel && m_TalentAgility.m_level >= 5)
			{
				Btn_Upgrade.active = true;
				
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				// PenetrateShot and StrikeShot values use the talent level alone, with no weapon
				// bonus.
				CurrentValue.Text = m_TalentPenetrateShot.Value(m_TalentPenetrateShot.m_level) + "";
				NextValue.Text =  m_TalentPenetrateShot.Value(m_TalentPenetrateShot.m_level + 1) + "";
			}
			else
			{
				Btn_Upgrade.active = false;
				Group_Cost.SetActive(false);
				CurrentAndNext.SetActiveRecursively(false);
				
				if(m_TalentPenetrateShot.m_level >= m_TalentPenetrateShot.MaxLevel)
				{
					MaxGroup.SetActiveRecursively(true);
				}
				else
				{
					TalentPreIcons[nSeleted - 2].SetActiveRecursively(true);
				}
			}
		}
		else if(nSeleted == 5)//感应
		{
			CostCoinsNumber.Text = "" + m_TalentStrikeShot.Require();
			
			if(m_TalentStrikeShot.m_level < m_TalentStrikeShot.MaxLevel && m_TalentAgility.m_level >= 5)
			{
				Btn_Upgrade.active = true;
				
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				CurrentValue.Text = m_TalentStrikeShot.Value(m_TalentStrikeShot.m_level) + "";
				NextValue.Text =  m_TalentStrikeShot.Value(m_TalentStrikeShot.m_level + 1) + "";
			}
			else
			{
				Btn_Upgrade.active = false;
				Group_Cost.SetActive(false);
				CurrentAndNext.SetActiveRecursively(false);
				
				if(m_TalentStrikeShot.m_level >= m_TalentStrikeShot.MaxLevel)
				{
					MaxGroup.SetActiveRecursively(true);
				}
				else
				{
					TalentPreIcons[nSeleted - 2].SetActiveRecursively(true);
				}
			}
		}
		else if(nSeleted == 8)//金币丰收
		{
			
			CostCoinsNumber.Text = "" + m_TalentExtraGold.Require();
			
			// ExtraGold is offered when ExtraEXP or MultiArrow has reached 5 and ExtraGold is
			// below its cap.
			if((m_TalentExtraEXP.m_level >= 5 || m_TalentMultiArrow.m_level >= 5) && m_TalentExtraGold.m_level < m_TalentExtraGold.MaxLevel)
			{
				Btn_Upgrade.active = true;
				
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				CurrentValue.Text = m_TalentExtraGold.Value(m_TalentExtraGold.m_level) + "";
				NextValue.Text = m_TalentExtraGold.Value(m_TalentExtraGold.m_level + 1) + "";
			}
			else
			{
				Btn_Upgrade.active = false;
				Group_Cost.SetActive(false);
				CurrentAndNext.SetActiveRecursively(false);
				
				if(m_TalentExtraGold.m_level >= m_TalentExtraGold.MaxLevel)
				{
					MaxGroup.SetActiveRecursively(true);
				}
				else
				{
					TalentPreIcons[5].SetActiveRecursively(true);
				}
			}
		}
		else if(nSeleted == 7)//经验强化
		{
			CostCoinsNumber.Text = "" + m_TalentExtraEXP.Require();
			
			if(m_TalentExtraEXP.m_level < m_TalentExtraEXP.MaxLevel && (m_TalentPenetrateShot.m_level >= 5 || m_TalentStrikeShot.m_level >= 5))
			{
				Btn_Upgrade.active = true;
				
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				// The value is multiplied by 5 for display only; a Value of 3 is shown as 15%.
				CurrentValue.Text = m_TalentExtraEXP.Value(m_TalentExtraEXP.m_level) * 5 + "%";
				NextValue.Text =  m_TalentExtraEXP.Value(m_TalentExtraEXP.m_level + 1) * 5+ "%";
			}
			else
			{
				Btn_Upgrade.active = false;
				Group_Cost.SetActive(false);
				CurrentAndNext.SetActiveRecursively(false);
				
				if(m_TalentExtraEXP.m_level >= m_TalentExtraEXP.MaxLevel )
				{
					MaxGroup.SetActiveRecursively(true);
				}
				else
				{
					TalentPreIcons[4].SetActiveRecursively(true);
				}
			}
		}
		else if(nSeleted == 6)//多重箭矢
		{
			CostCoinsNumber.Text = "" + m_TalentMultiArrow.Require();
			
			// MultiArrow is offered when FatalBlow or PowerShot has reached 5.
			if(m_TalentMultiArrow.m_level < m_TalentMultiArrow.MaxLevel && (m_TalentFatalBlow.m_level >= 5 || m_TalentPowerShot.m_level >= 5))
			{
				Btn_Upgrade.active = true;
				
				Btn_Upgrade.SetActiveRecursively(true);
				Group_Cost.SetActive(true);
				
				// Shown as arrow count, an x, then damage percent; a count of 3 and damage of 60
				// reads 3x60%.
				CurrentValue.Text = m_TalentMultiArrow.GetArrowNumber(m_TalentMultiArrow.m_level + m_WeaponList[nSeletetdWeapon].m_TalentMultiArrow) + "x" 
					+ m_TalentMultiArrow.GetArrowDamage(m_TalentMultiArrow.m_level + m_WeaponList[nSeletetdWeapon].m_TalentMultiArrow) + "%";
				NextValue.Text =  m_TalentMultiArrow.GetArrowNumber(m_TalentMultiArrow.m_level + 1 + m_WeaponList[nSeletetdWeapon].m_TalentMultiArrow) + "x" 
					+ m_TalentMultiArrow.GetArrowDamage(m_TalentMultiArrow.m_level + 1 + m_WeaponList[nSeletetdWeapon].m_TalentMultiArrow) + "%";
			}
			else
			{
				Btn_Upgrade.active = false;
				Group_Cost.SetActive(false);
				
				if(m_TalentMultiArrow.m_level >= m_TalentMultiArrow.MaxLevel )
				{
					MaxGroup.SetActiveRecursively(true);
				}
				else
				{
					TalentPreIcons[3].SetActiveRecursively(true);
				}
				
				CurrentAndNext.SetActiveRecursively(false);
			}
		}
		else
		{
			Btn_Upgrade.active = false;
			Group_Cost.SetActive(false);
			CurrentAndNext.SetActiveRecursively(false);	
		}
		
		// The stats below combine the talent levels with the equipped weapon's bonuses, the same
		// way FreshState, Invoke_Equip and ApplyTalentData compute them.
		m_WeaponList[nSeletetdWeapon].GetValue();
		
		// TalentHP comes from the PenetrateShot talent level.
		GameRunningData.m_pIns.TalentHP = m_TalentPenetrateShot.Value(m_TalentPenetrateShot.m_level);
		
		GameRunningData.m_pIns.WeaponAP = m_TalentStrength.Value(m_TalentStrength.m_level + m_WeaponList[nSeletetdWeapon].m_TalentStrength);
		
		GameRunningData.m_pIns.WeaponRate = m_TalentAgility.RealValue(m_TalentAgility.m_level + m_WeaponList[nSeletetdWeapon].m_TalentAgility);
		
		GameRunningData.m_pIns.CriticalRate = m_TalentFatalBlow.Value(m_TalentFatalBlow.m_level + m_WeaponList[nSeletetdWeapon].m_TalentFatalBlow);
		
		GameRunningData.m_pIns.JiTuiTime = m_TalentPowerShot.RealValue(m_TalentPowerShot.m_level + m_WeaponList[nSeletetdWeapon].m_TalentPowerShot);
		
		GameRunningData.m_pIns.MultiArrowNumber = m_TalentMultiArrow.GetArrowNumber(m_TalentMultiArrow.m_level + m_WeaponList[nSeletetdWeapon].m_TalentMultiArrow);
		GameRunningData.m_pIns.MultiArrowDamage = m_TalentMultiArrow.GetArrowDamage(m_TalentMultiArrow.m_level + m_WeaponList[nSeletetdWeapon].m_TalentMultiArrow);
		
		GameRunningData.m_pIns.extraEXP = m_TalentExtraEXP.Value(m_TalentExtraEXP.m_level);
		GameRunningData.m_pIns.extraGold = m_TalentExtraGold.Value(m_TalentExtraGold.m_level);
	}
	
	/// <summary>
	/// Full refresh after any change: counters, the open tab's panel and badges, every combat value
	/// in GameRunningData, and the tip counts. It does nothing while no slot is selected.
	/// </summary>
	void FreshState()
	{
		if(nSeleted < 0)
		{
			return;
		}
		
		MaxGroup.SetActiveRecursively(false);
		
		CoinsNumber.Text = "" + PlayerPrefs.GetInt("Coins");
		GemsNumber.Text = "" + PlayerPrefs.GetInt("Gems");
		
		int nSeletetdWeapon = PlayerPrefs.GetInt("CurrentEquip");
		
		
		
		// Level badges on the talent tab: FreshLevel_A gets the talent level and FreshLevel_B the
		// weapon bonus, sent only for the five talents whose values include a weapon bonus (slots
		// 0, 1, 2, 3, 6).
		if(nTab == 0)
		{
			FreshUI_Tab01();
			m_WeaponList[nSeletetdWeapon].GetValue();
			
			Classify_01[0].SendMessage("FreshLevel_A", m_TalentStrength.m_level);
			Classify_01[0].SendMessage("FreshLevel_B", m_WeaponList[nSeletetdWeapon].m_TalentStrength);
			
			Classify_01[1].SendMessage("FreshLevel_A", m_TalentAgility.m_level);
			Classify_01[1].SendMessage("FreshLevel_B", m_WeaponList[nSeletetdWeapon].m_TalentAgility);
			
			Classify_01[2].SendMessage("FreshLevel_A", m_TalentPowerShot.m_level);
			Classify_01[2].SendMessage("FreshLevel_B", m_WeaponList[nSeletetdWeapon].m_TalentPowerShot);
			
			Classify_01[3].SendMessage("FreshLevel_A", m_TalentFatalBlow.m_level);
			Classify_01[3].SendMessage("FreshLevel_B", m_WeaponList[nSeletetdWeapon].m_TalentFatalBlow);
			
			Classify_01[6].SendMessage("FreshLevel_A", m_TalentMultiArrow.m_level);
			Classify_01[6].SendMessage("FreshLevel_B", m_WeaponList[nSeletetdWeapon].m_TalentMultiArrow);
			
			Classify_01[4].SendMessage("FreshLevel_A", m_TalentPenetrateShot.m_level);
			Classify_01[8].SendMessage("FreshLevel_A", m_TalentExtraGold.m_level);
			Classify_01[7].SendMessage("FreshLevel_A", m_TalentExtraEXP.m_level);
		}
		else if(nTab == 2)
		{
			// The magic badges get levels only, since magic values have no weapon bonus.
			FreshUI_Tab03();
			Classify_03[0].SendMessage("FreshLevel_A", m_Mana_01.m_level);
			
			Classify_03[1].SendMessage("FreshLevel_A", m_Fire_01.m_level);
			Classify_03[2].SendMessage("FreshLevel_A", m_Ice_01.m_level);
			Classify_03[3].SendMessage("FreshLevel_A", m_Thunder_01.m_level);
			
			Classify_03[4].SendMessage("FreshLevel_A", m_Fire_02.m_level);
			Classify_03[5].SendMessage("FreshLevel_A", m_Ice_02.m_level);
			Classify_03[6].SendMessage("FreshLevel_A", m_Thunder_02.m_level);
			
			Classify_03[7].SendMessage("FreshLevel_A", m_Fire_03.m_level);
			Classify_03[8].SendMessage("FreshLevel_A", m_Ice_03.m_level);
			Classify_03[9].SendMessage("FreshLevel_A", m_Thunder_03.m_level);
		}
		else if(nTab == 3)
		{
			GemsIcon.active = false;
			
		}
		
		// The combat values are recomputed for every tab, including the weapon tab, which has no
		// branch above.
		m_WeaponList[nSeletetdWeapon].GetValue();
		
		
		GameRunningData.m_pIns.WeaponAP = m_TalentStrength.Value(m_TalentStrength.m_level + m_WeaponList[nSeletetdWeapon].m_TalentStrength);
		
		GameRunningData.m_pIns.WeaponRate = m_TalentAgility.RealValue(m_TalentAgility.m_level + m_WeaponList[nSeletetdWeapon].m_TalentAgility);
		
		GameRunningData.m_pIns.CriticalRate = m_TalentFatalBlow.Value(m_TalentFatalBlow.m_level + m_WeaponList[nSeletetdWeapon].m_TalentFatalBlow);
		
		GameRunningData.m_pIns.JiTuiTime = m_TalentPowerShot.RealValue(m_TalentPowerShot.m_level + m_WeaponList[nSeletetdWeapon].m_TalentPowerShot);
		
		GameRunningData.m_pIns.MultiArrowNumber = m_TalentMultiArrow.GetArrowNumber(m_TalentMultiArrow.m_level + m_WeaponList[nSeletetdWeapon].m_TalentMultiArrow);
		GameRunningData.m_pIns.MultiArrowDamage = m_TalentMultiArrow.GetArrowDamage(m_TalentMultiArrow.m_level + m_WeaponList[nSeletetdWeapon].m_TalentMultiArrow);
		
		GameRunningData.m_pIns.extraEXP = m_TalentExtraEXP.Value(m_TalentExtraEXP.m_level); 
		GameRunningData.m_pIns.extraGold = m_TalentExtraGold.Value(m_TalentExtraGold.m_level); 
		
		GameRunningData.m_pIns.TalentHP = m_TalentPenetrateShot.Value(m_TalentPenetrateShot.m_level);
		
		
		GameRunningData.m_pIns.Mana = m_Mana_01.Value(m_Mana_01.m_level);
		
		GameRunningData.m_pIns.Fire_01 = m_Fire_01.Value(m_Fire_01.m_level);
		GameRunningData.m_pIns.Ice_01 = m_Ice_01.Value(m_Ice_01.m_level);
		GameRunningData.m_pIns.Thunder_01 = m_Thunder_01.Value(m_Thunder_01.m_level);
		
		GameRunningData.m_pIns.Fire_01_DeltaTime = m_Fire_01.RealValue(m_Fire_01.m_level);
		GameRunningData.m_pIns.Ice_01_DeltaTime = m_Ice_01.RealValue(m_Ice_01.m_level);
		GameRunningData.m_pIns.Thunder_01_DeltaTime = m_Thunder_01.RealValue(m_Thunder_01.m_level);
		
		
		
		
		GameRunningData.m_pIns.Fire_02 = m_Fire_02.Value(m_Fire_02.m_level);
		GameRunningData.m_pIns.Ice_02 = m_Ice_02.Value(m_Ice_02.m_level);
		GameRunningData.m_pIns.Thunder_02 = m_Thunder_02.Value(m_Thunder_02.m_level);
		
		GameRunningData.m_pIns.Fire_02_DeltaTime = m_Fire_02.RealValue(m_Fire_02.m_level);
		GameRunningData.m_pIns.Ice_02_DeltaTime = m_Ice_02.RealValue(m_Ice_02.m_level);
		GameRunningData.m_pIns.Thunder_02_DeltaTime = m_Thunder_02.RealValue(m_Thunder_02.m_level);
		
		
		GameRunningData.m_pIns.Fire_03 = m_Fire_03.Value(m_Fire_03.m_level);
		GameRunningData.m_pIns.Ice_03 = m_Ice_03.Value(m_Ice_03.m_level);
		GameRunningData.m_pIns.Thunder_03 = m_Thunder_03.Value(m_Thunder_03.m_level);
		
		GameRunningData.m_pIns.Fire_03_DeltaTime = m_Fire_03.RealValue(m_Fire_03.m_level);
		GameRunningData.m_pIns.Ice_03_DeltaTime = m_Ice_03.RealValue(m_Ice_03.m_level);
		GameRunningData.m_pIns.Thunder_03_DeltaTime = m_Thunder_03.RealValue(m_Thunder_03.m_level);
		
		
		// CheckTips runs last because the talent refresh above may have changed the m_loaded flags
		// it counts.
		CheckTips();
	}
	
	/// <summary>
	/// Spends coins (talent tab) or gems (magic tab) to raise the selected entry by one level, or
	/// raises the currency prompt when the balance is short. No cap or prerequisite is tested here;
	/// those are applied by hiding Btn_Upgrade in FreshUI_Tab01 and FreshUI_Tab03.
	/// </summary>
	void UpgradeButton()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		if(GameRunningData.m_pIns.gLoading == true)
		{
			return;
		}
		
		// strEquip and nLevel carry the upgraded entry's label and new level into the event sent
		// after the branch.
		bool bUpgraded = false;
		string EventName;
		string strEquip = "";
		int nLevel = 0;
		
		//升级天赋.
		if(nTab == 0)
		{
			// At tutorial step 1 the tutorial is told the upgrade happened and the selection is
			// forced to Strength, whatever was selected.
			if(GameRunningData.m_pIns.g_TeachStep_Talent == 1)
			{
				TutorialManager.SendMessage("FinishUpgradeTalent");
				nSeleted = 0;
			}
			
			if(nSeleted == 0)
			{
				// Every Require() call in this branch runs before m_level is raised, so the check,
				// the charge and the MoneyEarned total all use the same price.
				if(PlayerPrefs.GetInt("Coins") >= m_TalentStrength.Require())
				{
					// MoneyEarned accumulates coins spent on talents and weapons.
					PlayerPrefs.SetInt("MoneyEarned", PlayerPrefs.GetInt("MoneyEarned") + m_TalentStrength.Require());
					PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - m_TalentStrength.Require());
					// Keeps the in-memory coin total equal to the stored balance after the charge.
					GameRunningData.m_pIns.m_GlobleCoins = PlayerPrefs.GetInt("Coins");
					m_TalentStrength.m_level += 1;
					SoundController.m_pIns.PlaySoundByName("Buy");
					bUpgraded = true;
					strEquip = "Strength";
					nLevel = m_TalentStrength.m_level;
				}
				else
				{
					// A short balance opens the prompt in coin mode and sets bConfirming, which
					// blocks further presses until the prompt is answered.
					ConfrimUI.SetActiveRecursively(true);
					Confirm_Coins.active = true;
					Confirm_Meat.active = false;
					bConfirming = true;
				}
			}
			else if(nSeleted == 1)
			{
				if(PlayerPrefs.GetInt("Coins") >= m_TalentAgility.Require())
				{
					bUpgraded = true;
					
					PlayerPrefs.SetInt("MoneyEarned", PlayerPrefs.GetInt("MoneyEarned") + m_TalentAgility.Require());
					PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - m_TalentAgility.Require());
					GameRunningData.m_pIns.m_GlobleCoins = PlayerPrefs.GetInt("Coins");
					m_TalentAgility.m_level += 1;
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "Agility";
					nLevel = m_TalentAgility.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = true;
					Confirm_Meat.active = false;
				}
			}
			else if(nSeleted == 2)
			{
				if(PlayerPrefs.GetInt("Coins") >= m_TalentPowerShot.Require())
				{
					PlayerPrefs.SetInt("MoneyEarned", PlayerPrefs.GetInt("MoneyEarned") + m_TalentPowerShot.Require());
					PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - m_TalentPowerShot.Require());
					GameRunningData.m_pIns.m_GlobleCoins = PlayerPrefs.GetInt("Coins");
					m_TalentPowerShot.m_level += 1;
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "Bash";
					nLevel = m_TalentPowerShot.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = true;
					Confirm_Meat.active = false;
				}
			}
			else if(nSeleted == 3)
			{
				if(PlayerPrefs.GetInt("Coins") >= m_TalentFatalBlow.Require())
				{
					PlayerPrefs.SetInt("MoneyEarned", PlayerPrefs.GetInt("MoneyEarned") + m_TalentFatalBlow.Require());
					PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - m_TalentFatalBlow.Require());
					GameRunningData.m_pIns.m_GlobleCoins = PlayerPrefs.GetInt("Coins");
					m_TalentFatalBlow.m_level += 1;
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "Critical";
					nLevel = m_TalentFatalBlow.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = true;
					Confirm_Meat.active = false;
				}
			}
			else if(nSeleted == 4)
			{
				if(PlayerPrefs.GetInt("Coins") >= m_TalentPenetrateShot.Require())
				{
					PlayerPrefs.SetInt("MoneyEarned", PlayerPrefs.GetInt("MoneyEarned") + m_TalentPenetrateShot.Require());
					PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - m_TalentPenetrateShot.Require());
					GameRunningData.m_pIns.m_GlobleCoins = PlayerPrefs.GetInt("Coins");
					m_TalentPenetrateShot.m_level += 1;
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "Rampart";
					nLevel = m_TalentPenetrateShot.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = true;
					Confirm_Meat.active = false;
				}
			}
			else if(nSeleted == 5)
			{
				if(PlayerPrefs.GetInt("Coins") >= m_TalentStrikeShot.Require())
				{
					PlayerPrefs.SetInt("MoneyEarned", PlayerPrefs.GetInt("MoneyEarned") + m_TalentStrikeShot.Require());
					PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - m_TalentStrikeShot.Require());
					GameRunningData.m_pIns.m_GlobleCoins = PlayerPrefs.GetInt("Coins");
					m_TalentStrikeShot.m_level += 1;
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "StrikeShot";
					nLevel = m_TalentStrikeShot.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = true;
					Confirm_Meat.active = false;
				}
			}
			else if(nSeleted == 8)
			{
				if(PlayerPrefs.GetInt("Coins") >= m_TalentExtraGold.Require())
				{
					PlayerPrefs.SetInt("MoneyEarned", PlayerPrefs.GetInt("MoneyEarned") + m_TalentExtraGold.Require());
					PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - m_TalentExtraGold.Require());
					m_TalentExtraGold.m_level += 1;
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "ExtraGold";
					nLevel = m_TalentExtraGold.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = true;
					Confirm_Meat.active = false;
				}
			}
			else if(nSeleted == 7)
			{
				if(PlayerPrefs.GetInt("Coins") >= m_TalentExtraEXP.Require())
				{
					PlayerPrefs.SetInt("MoneyEarned", PlayerPrefs.GetInt("MoneyEarned") + m_TalentExtraEXP.Require());
					PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - m_TalentExtraEXP.Require());
					m_TalentExtraEXP.m_level += 1;
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "ExtraEXP";
					nLevel = m_TalentExtraEXP.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = true;
					Confirm_Meat.active = false;
				}
			}
			else if(nSeleted == 6)
			{
				if(PlayerPrefs.GetInt("Coins") >= m_TalentMultiArrow.Require())
				{
					PlayerPrefs.SetInt("MoneyEarned", PlayerPrefs.GetInt("MoneyEarned") + m_TalentMultiArrow.Require());
					PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - m_TalentMultiArrow.Require());
					m_TalentMultiArrow.m_level += 1;
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "MultiArrow";
					nLevel = m_TalentMultiArrow.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = true;
					Confirm_Meat.active = false;
				}
			}
			
			// The event value joins label, new level and stage, for example Strength_4_7 for
			// Strength raised to 4 at stage 7.
			if(bUpgraded == true)
			{
				EventName = "UpgradeTalent";
				Dictionary<string, string> dic = new Dictionary<string, string>();
				dic.Add("Talent_TalentLv_Stage",strEquip + "_" + nLevel.ToString() + "_" + PlayerPrefs.GetInt("Level").ToString());
				MobclickAgent.onEvent(EventName, dic);
			}
		}
		else if(nTab == 2)
		{
			// Set when the tutorial forces the ice upgrade, which then skips both the gem check
			// and the charge.
			bool w = false;
			// At tutorial step 5 the selection is forced to Ice_01 and its upgrade is free.
			if(GameRunningData.m_pIns.g_TeachStep_Talent == 5)
			{
				TutorialManager.SendMessage("FinishUpgradeMagic");
				nSeleted = 2;
				w = true;
			}
			
			// Magic upgrades are paid in gems and raise the prompt in its gem mode when short.
			if(nSeleted == 0)//魔法研究
			{
				if(PlayerPrefs.GetInt("Gems") >= m_Mana_01.Require())
				{
					PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") - m_Mana_01.Require());
					
					m_Mana_01.m_level += 1;
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "ManaResearch";
					nLevel = m_Mana_01.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = false;
					Confirm_Meat.active = true;
				}
			}
			else if(nSeleted == 1)//火球
			{
				Debug.Log(":  FinishUpgradeMagic  " + GameRunningData.m_pIns.g_TeachStep_Talent);
				if(PlayerPrefs.GetInt("Gems") >= m_Fire_01.Require())
				{
					PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") - m_Fire_01.Require());
					
					m_Fire_01.m_level += 1;
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "Fire_Lv.01";
					nLevel = m_Fire_01.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = false;
					Confirm_Meat.active = true;
				}
			}
			else if(nSeleted == 2)//冰球
			{
				// With w set the upgrade goes through whatever the balance.
				if(w == true || PlayerPrefs.GetInt("Gems") >= m_Ice_01.Require())
				{
					if(w == false)
					{
						PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") - m_Ice_01.Require());
					}
					
					m_Ice_01.m_level += 1;
					// A negative stored ice tier means nothing is equipped; the first ice upgrade
					// then equips tier one and marks its slot.
					if(PlayerPrefs.GetInt("CurrentMagicEquip_Ice") < 0)
					{
						PlayerPrefs.SetInt("CurrentMagicEquip_Ice", 0);
						Classify_03[2].SendMessage("ShowE");
					}
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "Ice_Lv.01";
					nLevel = m_Ice_01.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = false;
					Confirm_Meat.active = true;
				}
			}
			else if(nSeleted == 3)//雷之魔法球
			{
				if(PlayerPrefs.GetInt("Gems") >= m_Thunder_01.Require())
				{
					PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") - m_Thunder_01.Require());
					
					m_Thunder_01.m_level += 1;
					// Same auto-equip for thunder, except the slot mark is sent whether or not the
					// tier was already stored.
					if(PlayerPrefs.GetInt("CurrentMagicEquip_Thunder") < 0)
					{
						PlayerPrefs.SetInt("CurrentMagicEquip_Thunder", 0);
					}
					Classify_03[3].SendMessage("ShowE");
					
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "Tornado_Lv.01";
					nLevel = m_Thunder_01.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = false;
					Confirm_Meat.active = true;
				}
			}
			else if(nSeleted == 4)//爆炸火球
			{
				if(PlayerPrefs.GetInt("Gems") >= m_Fire_02.Require())
				{
					PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") - m_Fire_02.Require());
					
					m_Fire_02.m_level += 1;
					// Upgrading a tier-two or tier-three skill also equips it; Invoke_MagicEquip
					// stores the tier and redraws the magic tab before the FreshState call below.
					Invoke_MagicEquip();
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "Fire_Lv.02";
					nLevel = m_Fire_02.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = false;
					Confirm_Meat.active = true;
				}
			}
			else if(nSeleted == 5)//冰刺
			{
				if(PlayerPrefs.GetInt("Gems") >= m_Ice_02.Require())
				{
					PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") - m_Ice_02.Require());
					
					m_Ice_02.m_level += 1;
					Invoke_MagicEquip();
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "Ice_Lv.02";
					nLevel = m_Ice_02.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = false;
					Confirm_Meat.active = true;
				}
			}
			else if(nSeleted == 6)//龙卷风球
			{
				if(PlayerPrefs.GetInt("Gems") >= m_Thunder_02.Require())
				{
					PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") - m_Thunder_02.Require());
					
					m_Thunder_02.m_level += 1;
					Invoke_MagicEquip();
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "Tornado_Lv.02";
					nLevel = m_Thunder_02.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = false;
					Confirm_Meat.active = true;
				}
			}
			else if(nSeleted == 7)//全屏火焰
			{
				if(PlayerPrefs.GetInt("Gems") >= m_Fire_03.Require())
				{
					PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") - m_Fire_03.Require());
					
					m_Fire_03.m_level += 1;
					Invoke_MagicEquip();
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "Fire_Lv.03";
					nLevel = m_Fire_03.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = false;
					Confirm_Meat.active = true;
				}
			}
			else if(nSeleted == 8)//全屏冰霜
			{
				if(PlayerPrefs.GetInt("Gems") >= m_Ice_03.Require())
				{
					PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") - m_Ice_03.Require());
					
					m_Ice_03.m_level += 1;
					Invoke_MagicEquip();
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "Ice_Lv.03";
					nLevel = m_Ice_03.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = false;
					Confirm_Meat.active = true;
				}
			}
			else if(nSeleted == 9)//全屏龙卷风
			{
				if(PlayerPrefs.GetInt("Gems") >= m_Thunder_03.Require())
				{
					PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") - m_Thunder_03.Require());
					
					m_Thunder_03.m_level += 1;
					Invoke_MagicEquip();
					SoundController.m_pIns.PlaySoundByName("Buy");
					
					bUpgraded = true;
					strEquip = "Tornado_Lv.03";
					nLevel = m_Thunder_03.m_level;
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = false;
					Confirm_Meat.active = true;
				}
			}
			
			// Skill upgrades are reported through both FlurryManager.m_pIns.LogEventWithParameters
			// and MobclickAgent.onEvent with the same name and dictionary.
			if(bUpgraded == true)
			{
				EventName = "UpgradeSkill";
				Dictionary<string, string> dic = new Dictionary<string, string>();
				dic.Add("Talent_TalentLv_Stage",strEquip + "_" + nLevel.ToString() + "_" + PlayerPrefs.GetInt("Level").ToString());
				FlurryManager.m_pIns.LogEventWithParameters(EventName, dic);
				MobclickAgent.onEvent(EventName, dic);
			}
		}
		
		// FreshState and SaveTalentData run after every press, even when nothing was bought.
		FreshState();
		m_TalentData.SaveTalentData();
	}
	
	/// <summary>
	/// Yes on the currency prompt: closes it and opens the shop. ShowShop may still return during
	/// the tutorial, in which case the prompt is simply closed.
	/// </summary>
	void Invoke_Yes()
	{
		if (GameRunningData.m_pIns.gLoading == true)
		{
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ConfrimUI.SetActiveRecursively(false);
		bConfirming = false;
		ShowShop();
	}
	
	/// <summary>
	/// No on the currency prompt: only closes it and clears bConfirming.
	/// </summary>
	void Invoke_No()
	{
		if (GameRunningData.m_pIns.gLoading == true)
		{
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ConfrimUI.SetActiveRecursively(false);
		bConfirming = false;
	}
	
	/// <summary>
	/// Strength has no tutorial check because it is the slot the talent tutorial works on.
	/// </summary>
	void Table_01_Strength()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 0;
		ProcessLogic();
	}
	
	/// <summary>
	/// While a tutorial step is active and Strength is not selected, the press sends the player
	/// back to Strength through TeachTalentUI instead of selecting this slot.
	/// </summary>
	void Table_01_Agility()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && nSeleted != 0)
		{
			TeachTalentUI();
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 1;
		ProcessLogic();
	}
	
	void Table_01_PowerShot()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && nSeleted != 0)
		{
			TeachTalentUI();
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 2;
		ProcessLogic();
	}
	
	void Table_01_FatalBlow()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && nSeleted != 0)
		{
			TeachTalentUI();
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 3;
		ProcessLogic();
	}
	
	void Table_01_PenetrateShot()
	{
		Debug.Log(":  bConfirming  " + bConfirming);
		if(bConfirming == true)
		{
			return;
		}
		
		Debug.Log(":  GameRunningData.m_pIns.g_TeachStep_Talent  " + GameRunningData.m_pIns.g_TeachStep_Talent);
		if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && nSeleted != 0)
		{
			TeachTalentUI();
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 4;
		ProcessLogic();
	}
	
	void Table_01_StrikeShot()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && nSeleted != 0)
		{
			TeachTalentUI();
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 5;
		ProcessLogic();
	}
	
	void Table_01_ExtraGold()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && nSeleted != 0)
		{
			TeachTalentUI();
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 8;
		ProcessLogic();
	}
	
	void Table_01_ExtraEXP()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && nSeleted != 0)
		{
			TeachTalentUI();
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 7;
		ProcessLogic();
	}
	
	void Table_01_MultiArrow()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && nSeleted != 0)
		{
			TeachTalentUI();
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 6;
		ProcessLogic();
	}
	
	/// <summary>
	/// Central redraw after a selection change. Tutorial redirects come first, then shared widgets
	/// are reset, then the open tab's FreshUI_ method runs and the selection halo is moved.
	/// </summary>
	void ProcessLogic()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		if(GameRunningData.m_pIns.gLoading == true)
		{
			return;
		}
		
		// Each redirect helper sets nSeleted to the value tested here (0 for talents, 1 for magic
		// and weapons) before it reaches ProcessLogic again, so the redirect does not repeat.
		if(nTab == 0 && GameRunningData.m_pIns.g_TeachStep_Talent == 2 && nSeleted != 0)
		{
			TeachTalentUI();
			return;
		}
		
		if(nTab == 2 && GameRunningData.m_pIns.g_TeachStep_Talent == 6 && nSeleted != 1)
		{
			TeachMagicUI();
			return;
		}
		
		if(nTab == 1 && GameRunningData.m_pIns.g_TeachStep_Talent == 8 && nSeleted != 1)
		{
			TeachWeaponUI();
			return;
		}
		
		
		
		// These widgets belong to several panels, so they are reset before any tab draws its own
		// state.
		for(int i = 0; i < TalentPreIcons.Length; i++)
		{
			TalentPreIcons[i].SetActiveRecursively(false);
		}
		
		for(int i = 0; i < MagicPreIcons.Length; i++)
		{
			MagicPreIcons[i].SetActiveRecursively(false);
		}
		
		WeaponGemsNumber.Text = "";
		WeaponCoinssNumber.Text = "";
		CoinsIcon.active = false;
		GemsIcon.active = false;
		MaxGroup.SetActiveRecursively(false);
		
		// With no selection only the reset above takes effect.
		if(nSeleted < 0)
		{
			return;
		}
		
		if(nTab == 0)
		{
			FreshUI_Tab01();
			
			for(int i = 0; i < Classify_01.Length; i++)
			{
				// The UnityEngine.Object bool conversion is false for null or destroyed objects,
				// so missing slots are skipped.
				if(Classify_01[i])
				{
					Classify_01[i].SendMessage("HideHalo");
				}
			}
			
			if(nSeleted >= 0)
			{
				// Classify_01 needs an object at the selected index for the halo.
				Classify_01[nSeleted].SendMessage("ShowHalo");
			}
		}
		else if(nTab == 1)
		{
			FreshUI_Weapon();
			
			// During the tutorial the halo stays where it was unless slot 1 is selected.
			if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && nSeleted != 1)
			{
				return;
			}
			
			for(int i = 0; i < Classify_02.Length; i++)
			{
				if(Classify_02[i])
				{
					Classify_02[i].SendMessage("HideHalo");
				}
				else
				{
					Debug.Log(": Classify_02[i] is null   ");
				}
			}
			
			if(nSeleted >= 0)
			{
				Classify_02[nSeleted].SendMessage("ShowHalo");
			}
		}
		else if(nTab == 2)
		{
			FreshUI_Tab03();
			
			if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && nSeleted != 1)
			{
				return;
			}
			
			for(int i = 0; i < Classify_03.Length; i++)
			{
				if(Classify_03[i])
				{
					Classify_03[i].SendMessage("HideHalo");
				}
				else
				{
					Debug.Log(": Classify_02[i] is null   ");
				}
			}
			
			if(nSeleted >= 0)
			{
				Classify_03[nSeleted].SendMessage("ShowHalo");
			}
		}
	}
	
	/// <summary>
	/// Drag state for MoveTable: bMoving is true between the first and last frame of a drag, and
	/// OrigPosition holds the previous frame's converted pointer position.
	/// </summary>
	bool bMoving;
	Vector2 touchPos;
	Vector2 OrigPosition;
	float fOffset;
	/// <summary>
	/// Drag bounds for the open tab, copied from TalentData by ShowTable.
	/// </summary>
	float Table_MinX;
	float Table_MaxX;
	/// <summary>
	/// Drags the open tab's table left and right with one finger or the mouse, keeping its x within
	/// the tab's bounds. Only tabs 0 to 2 can be dragged.
	/// </summary>
	void MoveTable()
	{
		
		if(TalentUI.activeSelf == false)
		{
			return;
		}
		
		if(bConfirming == true)
		{
			return;
		}
		
		if(nTab > 2)
		{
			return;
		}
		
		if(GameRunningData.m_pIns.gLoading == true)
		{
			return;
		}
		
		if(MovementTable.active == false)
		{
			return;
		}
		
		// In the editor the mouse stands in for the first touch.
		if(Application.isEditor)
		{
			if(Input.GetMouseButton(0))
			{
				
				touchPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				// Presses outside the central area are ignored: on a 1000 by 600 screen only x
				// from 150 to 890 and y from 150 to 486 start or continue a drag.
				if(touchPos.y < Screen.height * 0.25f ||touchPos.y > Screen.height * 0.81f ||
				   touchPos.x < Screen.width * 0.15f|| touchPos.x > Screen.width * 0.89f)
				{
					return;
				}
				
				// The first frame of a drag only records the position; movement starts on the next
				// frame.
				if (!bMoving)
				{
					bMoving = true;
					OrigPosition  = m_Camera.WorldToScreenPoint(touchPos);
				}
				else
				{
					// OrigPosition and the current point go through the same
					// m_Camera.WorldToScreenPoint conversion before their x values are subtracted.
					fOffset = (OrigPosition.x - m_Camera.WorldToScreenPoint(touchPos).x);
					// The sign flip makes the table follow the pointer: a move of 20 to the right
					// gives -20, then 20 after the flip, times deltaTime 0.02 and TabMoveSpeed 50
					// gives a shift of 20.
					fOffset *= (-1) * Time.deltaTime * TabMoveSpeed;
					
					float fDestPosX = fOffset + MovementTable.transform.position.x;
					
					
					// Clamped to the bounds copied by ShowTable; ShowTable also places the table
					// at Table_MaxX, so a fresh tab starts at its upper bound.
					if(fDestPosX > Table_MaxX)
					{
						fDestPosX = Table_MaxX;
					}
					
					if(fDestPosX < Table_MinX)
					{
						fDestPosX = Table_MinX;
					}
					
					MovementTable.transform.position = new Vector3(fDestPosX, MovementTable.transform.position.y, MovementTable.transform.position.z);
					// Updating OrigPosition every frame makes each shift depend only on that
					// frame's pointer movement.
					OrigPosition  = m_Camera.WorldToScreenPoint(touchPos);
				}
			}
			else if(Input.GetMouseButtonUp(0))
			{
				// GetMouseButton is false on the frame of release, so this branch sees
				// GetMouseButtonUp and ends the drag.
				if(bMoving == true)
				{
					bMoving = false;
				}
			}
		}
		else
		{
			// Only the first touch is followed; further fingers are ignored.
			if(Input.touches.Length > 0)
			{
				//Android && Ios平台                
				
				touchPos = Input.touches[0].position;
				
				if(touchPos.y < Screen.height * 0.25f ||touchPos.y > Screen.height * 0.81f ||
				   touchPos.x < Screen.width * 0.15f|| touchPos.x > Screen.width * 0.89f)
				{
					return;
				}
				
				if (!bMoving)
				{
					bMoving = true;
					OrigPosition  = m_Camera.WorldToScreenPoint(touchPos);
				}
				else
				{
					fOffset = (OrigPosition.x - m_Camera.WorldToScreenPoint(touchPos).x);
					fOffset *= (-1) * Time.deltaTime * TabMoveSpeed;
					
					float fDestPosX = fOffset + MovementTable.transform.position.x;
					
					
					if(fDestPosX > Table_MaxX)
					{
						fDestPosX = Table_MaxX;
					}
					
					if(fDestPosX < Table_MinX)
					{
						fDestPosX = Table_MinX;
					}
					
					MovementTable.transform.position = new Vector3(fDestPosX, MovementTable.transform.position.y, MovementTable.transform.position.z);
					OrigPosition  = m_Camera.WorldToScreenPoint(touchPos);
				}
			}
			else if(Input.touches.Length == 0)
			{
				// With no touches left the drag ends, and the next touch starts a new one.
				if(bMoving == true)
				{
					bMoving = false;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Dragging is the only per-frame work; every other change is driven by handlers.
		MoveTable();
	}
	
	/// <summary>
	/// Reloads the stored talent data, opens the talent tab and then resets the prompt state and
	/// header counters through InitUI.
	/// </summary>
	void InitTalent()
	{
		TalentData.GetSingleton().GetTalentData();
		ShowTab_01();
		InitUI();
	}
	
	/// <summary>
	/// Shows the talent screen: hides the shop, rebuilds the talent tab, switches music to index 1
	/// and enables the gift pack controller when one is assigned.
	/// </summary>
	void ShowTalent()
	{
		if(GameRunningData.m_pIns.gLoading == true)
		{
			return;
		}
		
		TalentUI.SetActiveRecursively(true);
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		// The shop is hidden by message, so the shop object must implement HideShop.
		ShopManager.SendMessage("HideShop");
		InitTalent();
		MusicController.m_pIns.PlayMusicByIndex(1, true);
		if (m_GiftSysUIController != null)
			m_GiftSysUIController.ControlGiftPackActive(true);
	}
	
	/// <summary>
	/// Used by Invoke_BuyWeapon for slots 19 to 22: those weapons are bought in the weapon shop, so
	/// nothing is charged here.
	/// </summary>
	void OpenWeaponShop()
	{
		ShopManager.SendMessage("ShowWeaponShop");
		TalentUI.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Leaves the talent screen for the shop. During the tutorial it is blocked except at step 9; a
	/// negative step means no tutorial is running.
	/// </summary>
	void ShowShop()
	{
		if(GameRunningData.m_pIns.g_TeachStep_Talent >= 0 && GameRunningData.m_pIns.g_TeachStep_Talent != 9)
		{
			return;
		}
		
		if(GameRunningData.m_pIns.gLoading == true)
		{
			return;
		}
		
		if (m_GiftSysUIController != null)
		{
			m_GiftSysUIController.ControlGiftPackActive(false);
		}
		
		// The UI_SHOP state also stops the daily-reward panel from opening.
		GameRunningData.m_pIns.m_State = UI_STATE.UI_SHOP;
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ShopManager.SendMessage("ShowShop");
		
		TalentUI.SetActiveRecursively(false);
		MusicController.m_pIns.PlayMusicByIndex(4, true);
		
		if(GameRunningData.m_pIns.g_TeachStep_Talent == 9)
		{
			TutorialManager.SendMessage("StartShop");
		}
	}
	
	/// <summary>
	/// Clears all tab tables and per-selection widgets before another tab is shown.
	/// </summary>
	void CloseAllTable()
	{
		MaxGroup.SetActiveRecursively(false);
		
		MagicEquip.active = false;
		for(int i = 0; i < Classify.Length; i++)
		{
			Classify[i].SetActiveRecursively(false);
		}
		
		// Selecting slot 0 here means the ProcessLogic call inside the next ShowTable redraws with
		// the first slot selected.
		nSeleted = 0;
		
		DiscritionUI.SetActiveRecursively(false);
		
		// The weapon tab keeps EquipGroup because FreshUI_Weapon decides its visibility there.
		if(nTab != 1)
		{
			EquipGroup.SetActiveRecursively(false);
		}
		
		for(int i = 0; i < TalentPreIcons.Length; i++)
		{
			TalentPreIcons[i].SetActiveRecursively(false);
		}
		
		for(int i = 0; i < MagicPreIcons.Length; i++)
		{
			MagicPreIcons[i].SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Opens the talent tab. While a tutorial is running only steps 2 and 9 allow it.
	/// </summary>
	void ShowTab_01()
	{
		if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && GameRunningData.m_pIns.g_TeachStep_Talent != 2 && GameRunningData.m_pIns.g_TeachStep_Talent != 9)
		{
			return;
		}
		
		nTab = 0;
		CloseAllTable();
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ShowTable();
		WeaponBuyGroup.SetActiveRecursively(false);
		WeaponGemsNumber.Text = "";
	}
	
	/// <summary>
	/// Opens the weapon tab and selects the equipped weapon. While a tutorial is running only steps
	/// 6 and 7 allow it.
	/// </summary>
	void ShowTab_02()
	{
		if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && GameRunningData.m_pIns.g_TeachStep_Talent != 6 && GameRunningData.m_pIns.g_TeachStep_Talent != 7)
		{
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nTab = 1;
		WeaponBuyGroup.SetActiveRecursively(false);
		
		CloseAllTable();
		
		ShowTable();
		
		// Slot 0 is selected first, and then the equipped slot, so an unmatched stored value still
		// leaves slot 0 selected.
		Invoke_Weapon_00();
		// Stored slots 19 to 22 map to the handlers for Weapon_97 to Weapon_100.
		int nSeletetdWeapon = PlayerPrefs.GetInt("CurrentEquip");
		
		if(nSeletetdWeapon == 0)
		{
			Invoke_Weapon_00();
		}
		else if(nSeletetdWeapon == 1)
		{
			Invoke_Weapon_01();
		}
		else if(nSeletetdWeapon == 2)
		{
			Invoke_Weapon_02();
		}
		else if(nSeletetdWeapon == 3)
		{
			Invoke_Weapon_03();
		}
		else if(nSeletetdWeapon == 4)
		{
			Invoke_Weapon_04();
		}
		else if(nSeletetdWeapon == 5)
		{
			Invoke_Weapon_05();
		}
		else if(nSeletetdWeapon == 6)
		{
			Invoke_Weapon_06();
		}
		else if(nSeletetdWeapon == 7)
		{
			Invoke_Weapon_07();
		}
		else if(nSeletetdWeapon == 8)
		{
			Invoke_Weapon_08();
		}
		else if(nSeletetdWeapon == 9)
		{
			Invoke_Weapon_09();
		}
		else if(nSeletetdWeapon == 10)
		{
			Invoke_Weapon_10();
		}
		else if(nSeletetdWeapon == 11)
		{
			Invoke_Weapon_11();
		}
		else if(nSeletetdWeapon == 12)
		{
			Invoke_Weapon_12();
		}
		else if(nSeletetdWeapon == 13)
		{
			Invoke_Weapon_13();
		}
		else if(nSeletetdWeapon == 14)
		{
			Invoke_Weapon_14();
		}
		else if(nSeletetdWeapon == 15)
		{
			Invoke_Weapon_15();
		}
		else if(nSeletetdWeapon == 16)
		{
			Invoke_Weapon_16();
		}
		else if(nSeletetdWeapon == 17)
		{
			Invoke_Weapon_17();
		}
		else if(nSeletetdWeapon == 18)
		{
			Invoke_Weapon_18();
		}
		else if(nSeletetdWeapon == 19)
		{
			Invoke_Weapon_97();
		}
		else if(nSeletetdWeapon == 20)
		{
			Invoke_Weapon_98();
		}
		else if(nSeletetdWeapon == 21)
		{
			Invoke_Weapon_99();
		}
		else if(nSeletetdWeapon == 22)
		{
			Invoke_Weapon_100();
		}
		
		// Lock states are recomputed from PlayerLevel after the selection, and the result is saved
		// by FreshWeaponLevel.
		FreshWeaponLevel();
		
		// An unowned gem weapon shows its lock here; FreshUI_Weapon uses the gray background for
		// the same case.
		if(Classify_02[19] != null)
		{
			if(m_Weapon_97.m_level > 0)
			{
				Classify_02[19].SendMessage("HideGrayBackground");
			}
			else
			{
				Classify_02[19].SendMessage("ShowLock");
			}
		}
		
		
		
		if(Classify_02[20] != null)
		{
			if(m_Weapon_98.m_level > 0)
			{
				Classify_02[20].SendMessage("HideGrayBackground");
			}
			else
			{
				Classify_02[20].SendMessage("ShowLock");
			}
		}
		
		if(Classify_02[21] != null)
		{
			if(m_Weapon_99.m_level > 0)
			{
				Classify_02[21].SendMessage("HideGrayBackground");
			}
			else
			{
				Classify_02[21].SendMessage("ShowLock");
			}
		}
		
		if(Classify_02[22] != null)
		{
			if(m_Weapon_100.m_level > 0)
			{
				Classify_02[22].SendMessage("HideGrayBackground");
			}
			else
			{
				Classify_02[22].SendMessage("ShowLock");
			}
		}
		
		// The final redraw uses the lock states set above.
		FreshUI_Weapon();
	}
	
	/// <summary>
	/// Opens the magic tab. While a tutorial is running only steps 4 and 5 allow it.
	/// </summary>
	void ShowTab_03()
	{
		if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && GameRunningData.m_pIns.g_TeachStep_Talent != 4 && GameRunningData.m_pIns.g_TeachStep_Talent != 5)
		{
			return;
		}
		
		WeaponBuyGroup.SetActiveRecursively(false);
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nTab = 2;
		CloseAllTable();
		
		ShowTable();
	}
	
	void ShowTab_04()
	{
		nTab = 3;
		
		CloseAllTable();
		
		ShowTable();
	}
	
	/// <summary>
	/// Ignored while the prompt is open or when tab 4 is already showing.
	/// </summary>
	void ShowTab_05()
	{
		
		if(bConfirming == true || nTab == 4)
		{
			return;
		}
		
		nTab = 4;
		
		CloseAllTable();
		
		ShowTable();
	}
	
	void ShowTab_06()
	{
		nTab = 5;
		
		CloseAllTable();
		
		ShowTable();
		
		PlayerPrefs.SetInt("Coins",0);
	}
	
	/// <summary>
	/// Restores normal time, plays the exit animations, stores MainMenu in
	/// GameRunningData.m_pIns.NextScene and loads the scene named Loading.
	/// </summary>
	void BackToMenu()
	{
		Time.timeScale = 1;
		
		for(int i = 0; i < TalentAnimation.Length; i++)
		{
			TalentAnimation[i].animation.Play();
		}
		
		GameRunningData.m_pIns.NextScene = "MainMenu";
		Application.LoadLevel("Loading");
	}
	
	/// <summary>
	/// Shows the table for nTab and redraws it. Classify, TalentData.Table_MinX and
	/// TalentData.Table_MaxX each need an entry for every nTab value from 0 to 5.
	/// </summary>
	void ShowTable()
	{
		Classify[nTab].SetActiveRecursively(true);
		
		MovementTable = Classify[nTab];
		
		Table_MinX = TalentData.Table_MinX[nTab];
		Table_MaxX = TalentData.Table_MaxX[nTab];
		
		// Each newly shown table starts at its upper x bound.
		Classify[nTab].transform.position = new Vector3(TalentData.Table_MaxX[nTab], Classify[nTab].transform.position.y, Classify[nTab].transform.position.z);
		
		ProcessLogic();
		
		
		// For tabs other than talents the upgrade controls and description are hidden after the
		// redraw; on the magic tab FreshState then shows them again through FreshUI_Tab03.
		if(nTab > 0)
		{
			Btn_Upgrade.active = false;
			
			Btn_Upgrade.SetActiveRecursively(false);
			Group_Cost.SetActive(false);
			
			DiscritionUI.SetActiveRecursively(false);
		}
		
		// Only the two list fields are fetched again; the typed fields keep the objects cast in
		// Start.
		m_TalentList = m_TalentData.GetTalentList();
		m_WeaponList = m_TalentData.GetWeaponList();
		FreshState();
		
	}
	
	/// <summary>
	/// Returns the save to a starting state: talents and weapons reset, stage unlocks cleared, 150
	/// coins and 2 gems, stage 1 and the tutorial switched back on, then a return to the main menu.
	/// </summary>
	void DeleteAllData()
	{
		ResetTalent();
		PlayerPrefs.SetInt("UnlockAllStage", 0);
		PlayerPrefs.SetInt("Coins", 150);
		PlayerPrefs.SetInt("Gems", 2);
		FreshState();
		
		StageInit();
		
		PlayerPrefs.SetInt("Tutorial", 1);
		GameRunningData.m_pIns.g_TeachStep = -1;
		PlayerPrefs.SetInt("Level", 1);
		
		GameUIController.SendMessage("Load2MainMenu");
	}
	
	/// <summary>
	/// Switches the tutorial back on at stage 1 and returns to the menu, leaving talents and
	/// currencies unchanged.
	/// </summary>
	void ReTeach()
	{
		PlayerPrefs.SetInt("Tutorial", 1);
		GameRunningData.m_pIns.g_TeachStep = -1;
		PlayerPrefs.SetInt("Level", 1);
		
		GameUIController.SendMessage("TalentBackToMenu");
	}
	
	/// <summary>
	/// Resets talent and weapon data in TalentData, fetches the lists again and writes the
	/// resulting values into GameRunningData.
	/// </summary>
	void ResetTalent()
	{
		if(m_TalentData == null)
		{
			return;
		}
		
		m_TalentData.ResetTalentData();
		m_TalentData.ResetWeaponData();
		m_TalentList = m_TalentData.GetTalentList();
		m_WeaponList = m_TalentData.GetWeaponList();
		ApplyTalentData();
	}
	
	/// <summary>
	/// Sets the balances to 150 coins and 2 gems and refreshes the counters, which FreshState
	/// redraws only while a slot is selected.
	/// </summary>
	void ResetGold()
	{
		PlayerPrefs.SetInt("Coins", 150);
		PlayerPrefs.SetInt("Gems", 2);
		FreshState();
	}
	
	void test()
	{
		Debug.Log("test:    ");
	}
	
	/// <summary>
	/// Weapon selection handlers: each plays the menu sound and selects its slot. Those for slots 1
	/// to 18 do not test bConfirming themselves, so while the prompt is open they still change
	/// nSeleted, but ProcessLogic returns without a redraw.
	/// </summary>
	void Invoke_Weapon_00()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 0;
		ProcessLogic();		
	}
	
	void Invoke_Weapon_01()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 1;
		ProcessLogic();		
	}
	
	void Invoke_Weapon_02()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 2;
		ProcessLogic();		
	}
	
	void Invoke_Weapon_03()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 3;
		ProcessLogic();		
	}
	
	void Invoke_Weapon_04()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 4;
		ProcessLogic();		
	}
	
	void Invoke_Weapon_05()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 5;
		ProcessLogic();		
	}
	
	void Invoke_Weapon_06()
	{
		nSeleted = 6;
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ProcessLogic();		
	}
	
	void Invoke_Weapon_07()
	{
		nSeleted = 7;
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ProcessLogic();		
	}
	
	void Invoke_Weapon_08()
	{
		nSeleted = 8;
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ProcessLogic();		
	}
	
	void Invoke_Weapon_09()
	{
		nSeleted = 9;
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ProcessLogic();		
	}
	
	void Invoke_Weapon_10()
	{
		nSeleted = 10;
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ProcessLogic();		
	}
	
	void Invoke_Weapon_11()
	{
		nSeleted = 11;
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ProcessLogic();		
	}
	
	void Invoke_Weapon_12()
	{
		nSeleted = 12;
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ProcessLogic();		
	}
	
	void Invoke_Weapon_13()
	{
		nSeleted = 13;
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ProcessLogic();		
	}
	
	void Invoke_Weapon_14()
	{
		nSeleted = 14;
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ProcessLogic();		
	}
	
	void Invoke_Weapon_15()
	{
		nSeleted = 15;
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ProcessLogic();		
	}
	
	void Invoke_Weapon_16()
	{
		nSeleted = 16;
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ProcessLogic();		
	}
	
	void Invoke_Weapon_17()
	{
		nSeleted = 17;
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ProcessLogic();		
	}
	
	void Invoke_Weapon_18()
	{
		nSeleted = 18;
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ProcessLogic();		
	}
	/// <summary>
	/// The gem weapon handlers play the sound before testing bConfirming, so a press during the
	/// prompt still sounds.
	/// </summary>
	void Invoke_Weapon_97()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		if(bConfirming == true)
		{
			return;
		}
		
		nSeleted = 19;
		
		ProcessLogic();		
	}
	
	void Invoke_Weapon_98()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		if(bConfirming == true)
		{
			return;
		}
		nSeleted = 20;
		ProcessLogic();		
	}
	
	void Invoke_Weapon_99()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		if(bConfirming == true)
		{
			return;
		}
		nSeleted = 21;
		ProcessLogic();		
	}
	
	void Invoke_Weapon_100()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		if(bConfirming == true)
		{
			return;
		}
		nSeleted = 22;
		ProcessLogic();		
	}
	
	
	/// <summary>
	/// Equips the selected weapon: stores its slot under CurrentEquip, moves the equipped mark and
	/// recomputes the combat values with the new weapon's bonuses.
	/// </summary>
	void Invoke_Equip()
	{
		if(GameRunningData.m_pIns.gLoading == true)
		{
			return;
		}
		
		if(GameRunningData.m_pIns.g_TeachStep_Talent == 9)
		{
			TutorialManager.SendMessage("FinishWeapon");
			Debug.Log(": FinishWeapon " + GameRunningData.m_pIns.g_TeachStep_Talent);
		}
		Debug.Log(": GameRunningData.m_pIns.g_TeachStep_Talent   " + GameRunningData.m_pIns.g_TeachStep_Talent);
		
		SoundController.m_pIns.PlaySoundByName("Equip");
		EquipGroup.SetActiveRecursively(false);
		// The slot is read back from PlayerPrefs below, so the stored value is what the stats use.
		PlayerPrefs.SetInt("CurrentEquip", nSeleted);
		
		int nSeletetdWeapon = PlayerPrefs.GetInt("CurrentEquip");
		
		for(int i = 0; i < Classify_02.Length; i++)
		{
			if(Classify_02[i])
			{
				Classify_02[i].SendMessage("HideE");
			}
			else
			{
				Debug.Log(": Classify_02[i] is null   ");
			}
		}
		
		// The equipped mark is sent to the selected slot, which must exist in Classify_02.
		if(nSeleted >= 0)
		{
			Classify_02[nSeleted].SendMessage("ShowE");
		}
		
		
		
		// Same stat formulas as FreshState and ApplyTalentData, now using the newly equipped
		// weapon.
		GameRunningData.m_pIns.TalentHP = m_TalentPenetrateShot.Value(m_TalentPenetrateShot.m_level);
		
		m_WeaponList[nSeletetdWeapon].GetValue();
		
		GameRunningData.m_pIns.WeaponAP = m_TalentStrength.Value(m_TalentStrength.m_level + m_WeaponList[nSeletetdWeapon].m_TalentStrength);
		
		GameRunningData.m_pIns.WeaponRate = m_TalentAgility.RealValue(m_TalentAgility.m_level + m_WeaponList[nSeletetdWeapon].m_TalentAgility);
		
		GameRunningData.m_pIns.CriticalRate = m_TalentFatalBlow.Value(m_TalentFatalBlow.m_level + m_WeaponList[nSeletetdWeapon].m_TalentFatalBlow);
		
		GameRunningData.m_pIns.JiTuiTime = m_TalentPowerShot.RealValue(m_TalentPowerShot.m_level + m_WeaponList[nSeletetdWeapon].m_TalentPowerShot);
		
		GameRunningData.m_pIns.MultiArrowNumber = m_TalentMultiArrow.GetArrowNumber(m_TalentMultiArrow.m_level + m_WeaponList[nSeletetdWeapon].m_TalentMultiArrow);
		GameRunningData.m_pIns.MultiArrowDamage = m_TalentMultiArrow.GetArrowDamage(m_TalentMultiArrow.m_level + m_WeaponList[nSeletetdWeapon].m_TalentMultiArrow);
		
		
		GameRunningData.m_pIns.extraEXP = m_TalentExtraEXP.Value(m_TalentExtraEXP.m_level);
		
		GameRunningData.m_pIns.extraGold = m_TalentExtraGold.Value(m_TalentExtraGold.m_level);
		
		CheckTips();
	}
	
	/// <summary>
	/// Adds 10000 gems and 1000000 coins to the stored balances and refreshes the counters.
	/// </summary>
	void GetGem()
	{
		PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 10000);
		PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1000000);
		FreshState();
	}
	
	void InitGem()
	{
		PlayerPrefs.SetInt("Gems",263);
		PlayerPrefs.SetInt("Coins",185456);
		FreshState();
	}
	
	/// <summary>
	/// Writes level 0 to the stored keys of the gem weapons and of weapons 02 and 03 and equips
	/// slot 0. m_WeaponList is not changed, and SaveWeapon writes m_WeaponList levels back to these
	/// same keys.
	/// </summary>
	void ResetGemWeapon()
	{
		PlayerPrefs.SetInt("Weapon_97_Level", 0);
		PlayerPrefs.SetInt("Weapon_98_Level", 0);
		PlayerPrefs.SetInt("Weapon_99_Level", 0);
		PlayerPrefs.SetInt("Weapon_100_Level", 0);
		
		PlayerPrefs.SetInt("Weapon_02_Level", 0);
		PlayerPrefs.SetInt("Weapon_03_Level", 0);
		
		
		PlayerPrefs.SetInt("CurrentEquip",0);
	}
	
	/// <summary>
	/// Raises the stage by one up to MAX_STAGE - 1; with MAX_STAGE 30 the stage stops at 29.
	/// </summary>
	void StageAdd()
	{
		PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1 );
		if(PlayerPrefs.GetInt("Level") > GameRunningData.m_pIns.MAX_STAGE - 1)
		{
			PlayerPrefs.SetInt("Level", GameRunningData.m_pIns.MAX_STAGE - 1);
		}
		
		LevelNumber.Text = PlayerPrefs.GetInt("Level") + "";
	}
	
	/// <summary>
	/// Lowers the stage by one but never below 1.
	/// </summary>
	void StageReduce()
	{
		PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") - 1 );
		if(PlayerPrefs.GetInt("Level") <= 0)
		{
			PlayerPrefs.SetInt("Level", 1);
		}
		
		LevelNumber.Text = PlayerPrefs.GetInt("Level") + "";
	}
	
	void StageInit()
	{
		PlayerPrefs.SetInt("Level", 1);
		
		LevelNumber.Text = PlayerPrefs.GetInt("Level") + "";
	}
	
	/// <summary>
	/// PlayerLevel drives the weapon unlock tiers in FreshWeaponLevel and the weapon tip in
	/// CheckTips.
	/// </summary>
	void LevelAdd()
	{
		PlayerPrefs.SetInt("PlayerLevel", PlayerPrefs.GetInt("PlayerLevel") + 1);
	}
	
	/// <summary>
	/// Lowers PlayerLevel by one but never below 1.
	/// </summary>
	void LevelReduce()
	{
		PlayerPrefs.SetInt("PlayerLevel", PlayerPrefs.GetInt("PlayerLevel") - 1);
		if(PlayerPrefs.GetInt("PlayerLevel") < 1)
		{
			PlayerPrefs.SetInt("PlayerLevel", 1);
		}
	}
	
	void CD_on()
	{
		
		GameRunningData.m_pIns.isSkillCD_On = true;
	}
	void CD_off()
	{
		GameRunningData.m_pIns.isSkillCD_On = false;
	}
	
	void ResetWeapon()
	{
	}
	
	/// <summary>
	/// Buys the selected weapon. Slots 19 to 22 only check the balance and then open the weapon
	/// shop; other slots are charged here, gems first and then coins.
	/// </summary>
	void Invoke_BuyWeapon()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		if(GameRunningData.m_pIns.gLoading == true)
		{
			return;
		}
		
		// The gem slots check against the weapon object's requirement fields, not against
		// GemWeaponPrice; slot 20 is the one checked in coins.
		if(nSeleted == 19 || nSeleted == 20 || nSeleted == 21 || nSeleted == 22)
		{
			if(nSeleted == 19)
			{
				if(PlayerPrefs.GetInt("Gems") >= m_Weapon_97.m_GemsRequires)
				{
					OpenWeaponShop();
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = false;
					Confirm_Meat.active = true;
				}
			}
			
			if(nSeleted == 20)
			{
				if(PlayerPrefs.GetInt("Coins") >= m_Weapon_98.m_CoinsRequires)
				{
					OpenWeaponShop();
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = true;
					Confirm_Meat.active = false;
				}
			}
			
			if(nSeleted == 21)
			{
				if(PlayerPrefs.GetInt("Gems") >= m_Weapon_99.m_GemsRequires)
				{
					OpenWeaponShop();
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = false;
					Confirm_Meat.active = true;
				}
			}
			
			if(nSeleted == 22)
			{
				if(PlayerPrefs.GetInt("Gems") >= m_Weapon_100.m_GemsRequires)
				{
					OpenWeaponShop();
				}
				else
				{
					ConfrimUI.SetActiveRecursively(true);
					bConfirming = true;
					Confirm_Coins.active = false;
					Confirm_Meat.active = true;
				}
			}
			
			return;
		}
		
		bool w = false;
		
		// Slot 3 cannot be bought below stage 5; the press is ignored with no prompt.
		if(PlayerPrefs.GetInt("Level") < 5 && nSeleted == 3)
		{
			return;
		}
		
		// A weapon with both prices is charged its coins only once its gems are paid; with gems
		// short, the prompt is up and nothing is charged.
		if(m_WeaponList[nSeleted].m_GemsRequires > 0)
		{
			if(PlayerPrefs.GetInt("Gems") >= m_WeaponList[nSeleted].m_GemsRequires)
			{
				w = true;
				PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") - m_WeaponList[nSeleted].m_GemsRequires);
				m_WeaponList[nSeleted].m_level = 1;
				SaveWeapon();
				FreshUI_Weapon();
				SoundController.m_pIns.PlaySoundByName("Buy");
			}
			else
			{
				ConfrimUI.SetActiveRecursively(true);
				bConfirming = true;
				Confirm_Coins.active = false;
				Confirm_Meat.active = true;
			}
		}
		
		if(m_WeaponList[nSeleted].m_CoinsRequires > 0 && !bConfirming)
		{
			if(PlayerPrefs.GetInt("Coins") >= m_WeaponList[nSeleted].m_CoinsRequires)
			{
				w = true;
				PlayerPrefs.SetInt("MoneyEarned", PlayerPrefs.GetInt("MoneyEarned") + m_WeaponList[nSeleted].m_CoinsRequires);
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - m_WeaponList[nSeleted].m_CoinsRequires);
				GameRunningData.m_pIns.m_GlobleCoins = PlayerPrefs.GetInt("Coins");
				m_WeaponList[nSeleted].m_level = 1;
				SaveWeapon();
				FreshUI_Weapon();
				SoundController.m_pIns.PlaySoundByName("Buy");
			}
			else
			{
				ConfrimUI.SetActiveRecursively(true);
				bConfirming = true;
				Confirm_Coins.active = true;
				Confirm_Meat.active = false;
			}
		}
		
		// w is set when either charge went through, and the event value is slot and stage, for
		// example 5_7.
		if(w)
		{
			
			string EventName = "PurchaseWeapon";
			Dictionary<string, string> dic = new Dictionary<string, string>();
			dic.Add("BuyWeapon_InStage",nSeleted.ToString() + "_" + PlayerPrefs.GetInt("Level").ToString());
			FlurryManager.m_pIns.LogEventWithParameters(EventName, dic);
			MobclickAgent.onEvent(EventName, dic);
		}
		
		// Counters are refreshed directly, since the charge branches do not call FreshState.
		CoinsNumber.Text = "" + PlayerPrefs.GetInt("Coins");
		GemsNumber.Text = "" + PlayerPrefs.GetInt("Gems");
	}
	
	/// <summary>
	/// Magic selection handlers: Mana is slot 0, and each element uses its column (fire 1, ice 2,
	/// thunder 3) plus three per tier.
	/// </summary>
	void Table_03_Mana()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 0;
		ProcessLogic();
	}
	
	void Table_03_Fire_01()
	{
		if(bConfirming)
		{
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 1;
		ProcessLogic();
	}
	
	void Table_03_Fire_02()
	{
		if(bConfirming)
		{
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 4;
		ProcessLogic();
	}
	
	void Table_03_Fire_03()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 7;
		ProcessLogic();
	}
	
	void Table_03_Ice_01()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 2;
		ProcessLogic();
	}
	
	void Table_03_Ice_02()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 5;
		ProcessLogic();
	}
	
	void Table_03_Ice_03()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 8;
		ProcessLogic();
	}
	
	void Table_03_Thunder_01()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 3;
		ProcessLogic();
	}
	
	void Table_03_Thunder_02()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 6;
		ProcessLogic();
	}
	
	void Table_03_Thunder_03()
	{
		if(bConfirming == true)
		{
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		nSeleted = 9;
		ProcessLogic();
	}
	
	
	/// <summary>
	/// Writes every combat value into GameRunningData from the current levels without touching the
	/// UI; ResetTalent uses it after a reset.
	/// </summary>
	void ApplyTalentData()
	{
		int nSeletetdWeapon = PlayerPrefs.GetInt("CurrentEquip");
		
		m_WeaponList[nSeletetdWeapon].GetValue();
		m_WeaponList[nSeletetdWeapon].GetValue();
		
		GameRunningData.m_pIns.WeaponAP = m_TalentStrength.Value(m_TalentStrength.m_level + m_WeaponList[nSeletetdWeapon].m_TalentStrength);
		
		GameRunningData.m_pIns.WeaponRate = m_TalentAgility.RealValue(m_TalentAgility.m_level + m_WeaponList[nSeletetdWeapon].m_TalentAgility);
		
		GameRunningData.m_pIns.CriticalRate = m_TalentFatalBlow.Value(m_TalentFatalBlow.m_level + m_WeaponList[nSeletetdWeapon].m_TalentFatalBlow);
		
		GameRunningData.m_pIns.JiTuiTime = m_TalentPowerShot.RealValue(m_TalentPowerShot.m_level + m_WeaponList[nSeletetdWeapon].m_TalentPowerShot);
		
		GameRunningData.m_pIns.MultiArrowNumber = m_TalentMultiArrow.GetArrowNumber(m_TalentMultiArrow.m_level + m_WeaponList[nSeletetdWeapon].m_TalentMultiArrow);
		GameRunningData.m_pIns.MultiArrowDamage = m_TalentMultiArrow.GetArrowDamage(m_TalentMultiArrow.m_level + m_WeaponList[nSeletetdWeapon].m_TalentMultiArrow);
		
		GameRunningData.m_pIns.extraEXP = m_TalentExtraEXP.Value(m_TalentExtraEXP.m_level); 
		GameRunningData.m_pIns.extraGold = m_TalentExtraGold.Value(m_TalentExtraGold.m_level); 
		
		GameRunningData.m_pIns.TalentHP = m_TalentPenetrateShot.Value(m_TalentPenetrateShot.m_level);
		
		
		GameRunningData.m_pIns.Mana = m_Mana_01.Value(m_Mana_01.m_level);
		
		GameRunningData.m_pIns.Fire_01 = m_Fire_01.Value(m_Fire_01.m_level);
		GameRunningData.m_pIns.Ice_01 = m_Ice_01.Value(m_Ice_01.m_level);
		GameRunningData.m_pIns.Thunder_01 = m_Thunder_01.Value(m_Thunder_01.m_level);
		
		GameRunningData.m_pIns.Fire_01_DeltaTime = m_Fire_01.RealValue(m_Fire_01.m_level);
		GameRunningData.m_pIns.Ice_01_DeltaTime = m_Ice_01.RealValue(m_Ice_01.m_level);
		GameRunningData.m_pIns.Thunder_01_DeltaTime = m_Thunder_01.RealValue(m_Thunder_01.m_level);
		
		
		
		
		GameRunningData.m_pIns.Fire_02 = m_Fire_02.Value(m_Fire_02.m_level);
		GameRunningData.m_pIns.Ice_02 = m_Ice_02.Value(m_Ice_02.m_level);
		GameRunningData.m_pIns.Thunder_02 = m_Thunder_02.Value(m_Thunder_02.m_level);
		
		GameRunningData.m_pIns.Fire_02_DeltaTime = m_Fire_02.RealValue(m_Fire_02.m_level);
		GameRunningData.m_pIns.Ice_02_DeltaTime = m_Ice_02.RealValue(m_Ice_02.m_level);
		GameRunningData.m_pIns.Thunder_02_DeltaTime = m_Thunder_02.RealValue(m_Thunder_02.m_level);
		
		
		GameRunningData.m_pIns.Fire_03 = m_Fire_03.Value(m_Fire_03.m_level);
		GameRunningData.m_pIns.Ice_03 = m_Ice_03.Value(m_Ice_03.m_level);
		GameRunningData.m_pIns.Thunder_03 = m_Thunder_03.Value(m_Thunder_03.m_level);
		
		GameRunningData.m_pIns.Fire_03_DeltaTime = m_Fire_03.RealValue(m_Fire_03.m_level);
		GameRunningData.m_pIns.Ice_03_DeltaTime = m_Ice_03.RealValue(m_Ice_03.m_level);
		GameRunningData.m_pIns.Thunder_03_DeltaTime = m_Thunder_03.RealValue(m_Thunder_03.m_level);
	}
	
	/// <summary>
	/// Stores the selected magic slot as its element's equipped tier, which is (slot - 1) / 3: slot
	/// 5 stores tier 1 for ice. Slot 0, Mana_01, stores nothing.
	/// </summary>
	void Invoke_MagicEquip()
	{
		SoundController.m_pIns.PlaySoundByName("Equip");
		if(nSeleted == 1)
		{
			PlayerPrefs.SetInt("CurrentMagicEquip_Fire", 0);
		}
		else if(nSeleted == 2)
		{
			PlayerPrefs.SetInt("CurrentMagicEquip_Ice", 0);
		}
		else if(nSeleted == 3)
		{
			PlayerPrefs.SetInt("CurrentMagicEquip_Thunder", 0);
		}
		else if(nSeleted == 4)
		{
			PlayerPrefs.SetInt("CurrentMagicEquip_Fire", 1);
		}
		else if(nSeleted == 5)
		{
			PlayerPrefs.SetInt("CurrentMagicEquip_Ice", 1);
		}
		else if(nSeleted == 6)
		{
			PlayerPrefs.SetInt("CurrentMagicEquip_Thunder", 1);
		}
		else if(nSeleted == 7)
		{
			PlayerPrefs.SetInt("CurrentMagicEquip_Fire", 2);
		}
		else if(nSeleted == 8)
		{
			PlayerPrefs.SetInt("CurrentMagicEquip_Ice", 2);
		}
		else if(nSeleted == 9)
		{
			PlayerPrefs.SetInt("CurrentMagicEquip_Thunder", 2);
		}
		
		// The redraw moves the equipped marks to the stored tiers.
		FreshUI_Tab03();
		
		// Hidden after the redraw so the button ends hidden whatever the redraw chose.
		MagicEquip.active = false;
	}
	
	/// <summary>
	/// Tutorial redirect to the talent tab with Strength selected; if ShowTab_01 refuses at the
	/// current step, Table_01_Strength still selects Strength.
	/// </summary>
	void TeachTalentUI()
	{
		ShowTab_01();
		Table_01_Strength();
		WeaponBuyGroup.SetActiveRecursively(false);
		WeaponGemsNumber.Text = "";
	}
	
	/// <summary>
	/// Tutorial redirect to the magic tab with slot 1 selected; it sets nTab directly and so
	/// bypasses the step checks in ShowTab_03.
	/// </summary>
	void TeachMagicUI()
	{
		nTab = 2;
		
		CloseAllTable();
		
		nSeleted = 1;
		
		ShowTable();
		
		for(int i = 0; i < RadioBtn_Tab.Length; i++)
		{
			RadioBtn_Tab[i].SetState(1);
		}
		
		RadioBtn_Tab[2].SetState(0);
	}
	
	/// <summary>
	/// Tutorial redirect to the weapon tab with slot 1 selected, with locks recomputed and the
	/// equip button forced on at the end.
	/// </summary>
	void TeachWeaponUI()
	{
		nTab = 1;
		
		CloseAllTable();
		
		nSeleted = 1;
		
		ShowTable();
		
		FreshWeaponLevel();
		
		FreshUI_Weapon();
		
		for(int i = 0; i < RadioBtn_Tab.Length; i++)
		{
			RadioBtn_Tab[i].SetState(1);
		}
		
		RadioBtn_Tab[1].SetState(0);
		
		WeaponBuyGroup.SetActiveRecursively(false);
		WeaponGemsNumber.Text = "";
		// Forced on after the redraws, which may have hidden it, so the tutorial can equip slot 1.
		EquipGroup.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Clears the three tutorial flags, equips slot 0 and resets talent and weapon data.
	/// </summary>
	void ReTeach_Talent()
	{
		PlayerPrefs.SetInt("TeachTalent",0);
		PlayerPrefs.SetInt("TeachMagic",0);
		PlayerPrefs.SetInt("TeachWeapon",0);
		PlayerPrefs.SetInt("CurrentEquip", 0);
		ResetTalent();
	}
	
	void SkipWhenTutorial()
	{
		if(GameRunningData.m_pIns.g_TeachStep_Talent > 0 && nSeleted != 0)
		{
			return;
		}
	}
	
	/// <summary>
	/// Unlocks weapon tiers from PlayerLevel: 1, 5, 10, 20, 30 and 40 unlock slots 1 to 3, 4 to 6
	/// and so on. The first slot of an unlocked tier gets level 1; the other two are only unlocked
	/// and must be bought. With PlayerLevel 12, slots 1 to 9 are unlocked and 1, 4 and 7 owned.
	/// </summary>
	void FreshWeaponLevel()
	{
		int nPlayerLevel = PlayerPrefs.GetInt("PlayerLevel");
		if(nPlayerLevel >= 1)
		{
			Classify_02[1].SendMessage("HideGrayBackground");
			m_Weapon_01.m_bLock = false;
			
			// Both the typed field and the list entry are set, so the level holds even if the list
			// holds different objects from those cast in Start.
			m_Weapon_01.m_level = 1;
			m_WeaponList[1].m_level = 1;
			
			Classify_02[2].SendMessage("HideGrayBackground");
			m_Weapon_02.m_bLock = false;
			Classify_02[3].SendMessage("HideGrayBackground");
			m_Weapon_03.m_bLock = false;
		}
		else
		{
			// Below the threshold the tier is locked again and its first slot set back to level 0;
			// the other two keep their stored levels.
			Classify_02[1].SendMessage("ShowLock");
			m_Weapon_01.m_bLock = true;
			
			m_Weapon_01.m_level = 0;
			m_WeaponList[1].m_level = 0;
			
			Classify_02[2].SendMessage("ShowLock");
			m_Weapon_02.m_bLock = true;
			Classify_02[3].SendMessage("ShowLock");
			m_Weapon_03.m_bLock = true;
		}
		
		if(nPlayerLevel >= 5)
		{
			Classify_02[4].SendMessage("HideGrayBackground");
			m_Weapon_04.m_bLock = false;
			
			m_Weapon_04.m_level = 1;
			m_WeaponList[4].m_level = 1;
			
			Classify_02[5].SendMessage("HideGrayBackground");
			m_Weapon_05.m_bLock = false;
			Classify_02[6].SendMessage("HideGrayBackground");
			m_Weapon_06.m_bLock = false;
		}
		else
		{
			Classify_02[4].SendMessage("ShowLock");
			m_Weapon_04.m_bLock = true;
			
			m_Weapon_04.m_level = 0;
			m_WeaponList[4].m_level = 0;
			
			Classify_02[5].SendMessage("ShowLock");
			m_Weapon_05.m_bLock = true;
			Classify_02[6].SendMessage("ShowLock");
			m_Weapon_06.m_bLock = true;
		}
		
		if(nPlayerLevel >= 10)
		{
			Classify_02[7].SendMessage("HideGrayBackground");
			m_Weapon_07.m_bLock = false;
			
			m_Weapon_07.m_level = 1;
			m_WeaponList[7].m_level = 1;
			
			Classify_02[8].SendMessage("HideGrayBackground");
			m_Weapon_08.m_bLock = false;
			Classify_02[9].SendMessage("HideGrayBackground");
			m_Weapon_09.m_bLock = false;
		}
		else
		{
			Classify_02[7].SendMessage("ShowLock");
			m_Weapon_07.m_bLock = true;
			
			m_Weapon_07.m_level = 0;
			m_WeaponList[7].m_level = 0;
			
			Classify_02[8].SendMessage("ShowLock");
			m_Weapon_08.m_bLock = true;
			Classify_02[9].SendMessage("ShowLock");
			m_Weapon_09.m_bLock = true;
		}
		
		if(nPlayerLevel >= 20)
		{
			Classify_02[10].SendMessage("HideGrayBackground");
			m_Weapon_10.m_bLock = false;
			
			m_Weapon_10.m_level = 1;
			m_WeaponList[10].m_level = 1;
			
			Classify_02[11].SendMessage("HideGrayBackground");
			m_Weapon_11.m_bLock = false;
			Classify_02[12].SendMessage("HideGrayBackground");
			m_Weapon_12.m_bLock = false;
		}
		else
		{
			Classify_02[10].SendMessage("ShowLock");
			m_Weapon_10.m_bLock = true;
			
			m_Weapon_10.m_level = 0;
			m_WeaponList[10].m_level = 0;
			
			Classify_02[11].SendMessage("ShowLock");
			m_Weapon_11.m_bLock = true;
			Classify_02[12].SendMessage("ShowLock");
			m_Weapon_12.m_bLock = true;
		}
		
		if(nPlayerLevel >= 30)
		{
			Classify_02[13].SendMessage("HideGrayBackground");
			m_Weapon_13.m_bLock = false;
			
			m_Weapon_13.m_level = 1;
			m_WeaponList[13].m_level = 1;
			
			Classify_02[14].SendMessage("HideGrayBackground");
			m_Weapon_14.m_bLock = false;
			Classify_02[15].SendMessage("HideGrayBackground");
			m_Weapon_15.m_bLock = false;
		}
		else
		{
			Classify_02[13].SendMessage("ShowLock");
			m_Weapon_13.m_bLock = true;
			
			m_Weapon_13.m_level = 0;
			m_WeaponList[13].m_level = 0;
			
			Classify_02[14].SendMessage("ShowLock");
			m_Weapon_14.m_bLock = true;
			Classify_02[15].SendMessage("ShowLock");
			m_Weapon_15.m_bLock = true;
		}
		
		if(nPlayerLevel >= 40)
		{
			Classify_02[16].SendMessage("HideGrayBackground");
			m_Weapon_16.m_bLock = false;
			
			m_Weapon_16.m_level = 1;
			m_WeaponList[16].m_level = 1;
			
			Classify_02[17].SendMessage("HideGrayBackground");
			m_Weapon_17.m_bLock = false;
			Classify_02[18].SendMessage("HideGrayBackground");
			m_Weapon_18.m_bLock = false;
		}
		else
		{
			Classify_02[16].SendMessage("ShowLock");
			m_Weapon_16.m_bLock = true;
			
			m_Weapon_16.m_level = 0;
			m_WeaponList[16].m_level = 0;
			
			Classify_02[17].SendMessage("ShowLock");
			m_Weapon_17.m_bLock = true;
			Classify_02[18].SendMessage("ShowLock");
			m_Weapon_18.m_bLock = true;
		}
		
		// Every run ends by saving all weapon levels.
		SaveWeapon();
	}
	
	/// <summary>
	/// Writes each weapon level under its own key; list entries 19 to 22 are stored under the 97 to
	/// 100 keys.
	/// </summary>
	public void SaveWeapon()
	{
		PlayerPrefs.SetInt("Weapon_00_Level", m_WeaponList[0].m_level);
		PlayerPrefs.SetInt("Weapon_01_Level", m_WeaponList[1].m_level);
		PlayerPrefs.SetInt("Weapon_02_Level", m_WeaponList[2].m_level);
		PlayerPrefs.SetInt("Weapon_03_Level", m_WeaponList[3].m_level);
		PlayerPrefs.SetInt("Weapon_04_Level", m_WeaponList[4].m_level);
		PlayerPrefs.SetInt("Weapon_05_Level", m_WeaponList[5].m_level);
		PlayerPrefs.SetInt("Weapon_06_Level", m_WeaponList[6].m_level);
		PlayerPrefs.SetInt("Weapon_07_Level", m_WeaponList[7].m_level);
		PlayerPrefs.SetInt("Weapon_08_Level", m_WeaponList[8].m_level);
		PlayerPrefs.SetInt("Weapon_09_Level", m_WeaponList[9].m_level);
		
		PlayerPrefs.SetInt("Weapon_10_Level", m_WeaponList[10].m_level);
		PlayerPrefs.SetInt("Weapon_11_Level", m_WeaponList[11].m_level);
		PlayerPrefs.SetInt("Weapon_12_Level", m_WeaponList[12].m_level);
		PlayerPrefs.SetInt("Weapon_13_Level", m_WeaponList[13].m_level);
		PlayerPrefs.SetInt("Weapon_14_Level", m_WeaponList[14].m_level);
		PlayerPrefs.SetInt("Weapon_15_Level", m_WeaponList[15].m_level);
		PlayerPrefs.SetInt("Weapon_16_Level", m_WeaponList[16].m_level);
		PlayerPrefs.SetInt("Weapon_17_Level", m_WeaponList[17].m_level);
		PlayerPrefs.SetInt("Weapon_18_Level", m_WeaponList[18].m_level);
		
		PlayerPrefs.SetInt("Weapon_97_Level", m_WeaponList[19].m_level);
		PlayerPrefs.SetInt("Weapon_98_Level", m_WeaponList[20].m_level);
		PlayerPrefs.SetInt("Weapon_99_Level", m_WeaponList[21].m_level);
		PlayerPrefs.SetInt("Weapon_100_Level", m_WeaponList[22].m_level);
	}
	
	/// <summary>
	/// Tutorial equip: selects slot 1 and equips it.
	/// </summary>
	void Invoke_Equip_Teach()
	{
		nSeleted = 1;
		Invoke_Equip();
	}
	
	/// <summary>
	/// Checks each first-upgrade tutorial in turn and starts the first one due. The starting coin
	/// and gem grants are added on an entry at the lesson's stage while its flag is still 0.
	/// </summary>
	void CheckTalentTeach()
	{
		if(PlayerPrefs.GetInt("TeachTalent") == 0 && PlayerPrefs.GetInt("Level") == 2)
		{
			//教会升级天赋时
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") + 500);
			FreshState();
			// The stage test repeats the outer one, and after the grant the balance reaches 500
			// whenever it was not negative before.
			if(PlayerPrefs.GetInt("Level") == 2 && PlayerPrefs.GetInt("Coins") >= 500)
			{
				TutorialManager.SendMessage("StartTeachTalent");
				
				Debug.Log(":  StartTeachTalent  +++++++++++++++++++");
				return;
			}
		}
		
		if(PlayerPrefs.GetInt("TeachMagic") == 0 && PlayerPrefs.GetInt("Level") == 3)
		{
			//教会魔法升级时
			PlayerPrefs.SetInt("Gems",PlayerPrefs.GetInt("Gems") + 5);
			
			// No FreshState follows this grant, so the gem counter shows the old balance until the
			// next refresh.
			if(PlayerPrefs.GetInt("Level") == 3 && PlayerPrefs.GetInt("Gems") >= 5)
			{
				TutorialManager.SendMessage("StartTeachMagic");
				
				Debug.Log(":  Level  +++++++++++++++++++" + PlayerPrefs.GetInt("Level"));
				Debug.Log(":  Start TeachMagic  +++++++++++++++++++");
				return;
			}
		}
		
		if(PlayerPrefs.GetInt("TeachWeapon") == 0 && PlayerPrefs.GetInt("Level") == 5)
		{
			//教会装备武器时
			TutorialManager.SendMessage("StartTeachWeapon");
			
			// Each branch returns after starting its lesson, so at most one lesson starts per
			// entry.
			Debug.Log(":   TeachWeapon ");
			return;
		}
	}
	
	/// <summary>
	/// Counts affordable upgrades for the talent and magic tip badges and decides whether the
	/// weapon tip shows.
	/// </summary>
	void CheckTips()
	{
		int nCoins = PlayerPrefs.GetInt("Coins");
		int nPlayLevel = 	PlayerPrefs.GetInt("PlayerLevel");
		int nGems = PlayerPrefs.GetInt("Gems");
		int nTalentTips = 0;
		int nWeaponTips = 0;
		int nMagicTips = 0;
		
		// Talent entries 0 to 8 count when affordable, unlocked (m_loaded false) and below
		// m_MaxLevel; entry 5, StrikeShot, is never counted.
		for(int i = 0; i < 9; i++)
		{
			if(nCoins >= m_TalentList[i].Require() && i != 5 && !m_TalentList[i].m_loaded && m_TalentList[i].m_level < m_TalentList[i].m_MaxLevel)
			{
				nTalentTips += 1;
			}
		}
		
		if(nTalentTips > 0)
		{
			TalentTipsGroup.SetActive(true);
			TalentTipsGroup.SendMessage("FreshTipsNumber", nTalentTips);
		}
		else
		{
			TalentTipsGroup.SetActive(false);
		}
		
		FreshMagicLevel();
		
		// Magic entries 9 to 18 count against the gem balance and stop at m_MaxLevel - 1, the same
		// cap FreshUI_Tab03 applies.
		for(int i = 9; i < 19; i++)
		{
			if(nGems >= m_TalentList[i].Require() && !m_TalentList[i].m_loaded && m_TalentList[i].m_level < m_TalentList[i].m_MaxLevel - 1)
			{
				nMagicTips += 1;
			}
		}
		
		if(nMagicTips > 0)
		{
			MagicTipsGroup.SetActive(true);
			MagicTipsGroup.SendMessage("FreshTipsNumber", nMagicTips);
		}
		else
		{
			MagicTipsGroup.SetActive(false);
		}
		
		// Only the first threshold whose level test passes is checked against the equipped slot:
		// PlayerLevel 12 with slot 0 equipped shows the tip, PlayerLevel 12 with slot 5 shows it,
		// and PlayerLevel 12 with slot 8 does not.
		int nSeletetdWeapon = PlayerPrefs.GetInt("CurrentEquip");
		
		if(nPlayLevel >= 2 && nSeletetdWeapon < 1)
		{
			nWeaponTips += 1;
		}
		else if(nPlayLevel >= 5 && nSeletetdWeapon < 4)
		{
			nWeaponTips += 1;
		}
		else if(nPlayLevel >= 10 && nSeletetdWeapon < 7)
		{
			nWeaponTips += 1;
		}
		else if(nPlayLevel >= 20 && nSeletetdWeapon < 10)
		{
			nWeaponTips += 1;
		}
		else if(nPlayLevel >= 30 && nSeletetdWeapon < 13)
		{
			nWeaponTips += 1;
		}
		else if(nPlayLevel >= 40 && nSeletetdWeapon < 16)
		{
			nWeaponTips += 1;
		}
		
		if(nWeaponTips > 0)
		{
			WeaponTipsGroup.SetActive(true);
		}
		else
		{
			WeaponTipsGroup.SetActive(false);
		}
	}
	
	/// <summary>
	/// Hides the description entries of all three tabs; callers then show the one entry for the
	/// selected slot.
	/// </summary>
	void HideDiscription_CN()
	{
		for(int i = 0; i < Tab_01_Discript_KR.Length; i++)
		{
			Tab_01_Discript_KR[i].SetActiveRecursively(false);
		}
		for(int i = 0; i < Tab_02_Discript_KR.Length; i++)
		{
			Tab_02_Discript_KR[i].SetActiveRecursively(false);
		}
		for(int i = 0; i < Tab_03_Discript_KR.Length; i++)
		{
			Tab_03_Discript_KR[i].SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Tutorial gift handlers: each sends its step message to the tutorial and plays the Buy sound.
	/// </summary>
	void Invoke_TutorialGift01()
	{
		TutorialManager.SendMessage("ReadyToBattle");
		SoundController.m_pIns.PlaySoundByName("Buy");
	}
	void Invoke_TutorialGift02()
	{
		TutorialManager.SendMessage("RutorialGift_02_Finish");
		SoundController.m_pIns.PlaySoundByName("Buy");
	}
	void Invoke_TutorialGift03()
	{
		TutorialManager.SendMessage("RutorialGift_03");
		SoundController.m_pIns.PlaySoundByName("Buy");
	}
	
	/// <summary>
	/// Writes 0 to the stored UnlockAllStage value.
	/// </summary>
	void ReLockStage()
	{
		PlayerPrefs.SetInt("UnlockAllStage", 0);
	}
}
