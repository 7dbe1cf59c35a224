/*
 * Prepares the menu scene: it resets the time scale, disables multi-touch and picks the fastest
 * quality level. On a first run, detected through the FirstPlay preference, it sends two analytics
 * events, writes the default preferences through InitPrefs and sets both tutorial step counters to
 * -1. It then tells UIController either to enter the status screen or to show the menu, depending
 * on the state stored in GameRunningData.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainLogic : MonoBehaviour {
	
	public GameObject UIController;
	
	public GameObject m_TalentManager;
	
	public GameObject TutorialManager;
	
	public bool TestTeach = false;
	
	/// <summary>
	/// When set, forces the first-run path on every start and labels DebugInfo.
	/// </summary>
	public bool bClearData; 
	
	
	public SpriteText DebugInfo;
	// Use this for initialization
	private void Start() 
	{
		Time.timeScale = 1;
		Input.multiTouchEnabled = false;
		QualitySettings.currentLevel = QualityLevel.Fastest;
		if( bClearData )
		{
			PlayerPrefs.SetInt("FirstPlay", 0);
			
			DebugInfo.Text = "Debug Mode";
		}
		
		
		
		
		// GetInt returns 0 for a missing key, so a fresh install runs this block. InitPrefs then
		// stores 1, so later starts skip it unless bClearData resets it.
		if( PlayerPrefs.GetInt("FirstPlay") == 0 )
		{
			MobclickAgent.onEvent ("UniquePlayGame");
			
			Dictionary<string, object> parameters = new Dictionary<string, object> ();
			parameters.Add (string.Empty, string.Empty);
			TalkingDataGA.OnEvent("UniquePlayGame", parameters);
			
            InitPrefs();
			
			GameRunningData.m_pIns.g_TeachStep = -1;
			GameRunningData.m_pIns.g_TeachStep_Talent = -1;
		}
		
		
		//进入界面类型:使用数据
		if( GameRunningData.m_pIns.m_State == UI_STATE.UI_STATUS )
		{
			// Used when GameRunningData says UI_STATUS; any other state shows the menu with its
			// pop-up animation.
			UIController.SendMessage("EnterStatus");
		}
		else
		{
			// 通知UI显示弹出动画 
			UIController.SendMessage("ShowMenu");
		}
	}
	
	//开始游戏
	private void StartLevel()
	{
		
	}
	
	// Update is called once per frame
	private void Update() {
	
	}
	
	private void OnGUI()
	{
		

	}
	
	/// <summary>
	/// Overwrites each listed key with its starting value, including currency, levels, usage
	/// counters, talent levels and weapon levels, and seeds GameRunningData. Tutorial 1 keeps the
	/// gift button hidden in GiftPackSysUIController. Weapon_02_Level starts at 0 and is the key
	/// the first gift later sets to 1.
	/// </summary>
	private void InitPrefs()
	{
		Debug.Log (":   InitPrefs ");
		//游戏通用
        PlayerPrefs.SetInt("FirstPlay", 1);
        PlayerPrefs.SetInt("Tutorial", 1); // 1表示未完成新手教学
		
		PlayerPrefs.SetInt("UnlockAllStage", 0); // 完成所有训练

        //数值存储
        PlayerPrefs.SetInt("Coins", 150);
        PlayerPrefs.SetInt("Level", 1);

		
        PlayerPrefs.SetInt("PlayerLevel", 1);
        PlayerPrefs.SetInt("CurrentEXP", 0);

		//魔法弓类型
		PlayerPrefs.SetInt("CurrentMagicEquip_Fire",0);//火
		PlayerPrefs.SetInt("CurrentMagicEquip_Ice",-1);//冰
		PlayerPrefs.SetInt("CurrentMagicEquip_Thunder",-1);//雷

        PlayerPrefs.SetInt("CurrentEquip", 0); // 0 wood bow; 1 magic bow
		
		//统计
		PlayerPrefs.SetInt("MoneyEarned", 0); // 获得的欧宝数
		PlayerPrefs.SetInt("MeatUsed", 0); // 使用的肉次数
		PlayerPrefs.SetInt("MonsterKilled", 0); // 杀敌数
		PlayerPrefs.SetInt("FireUsed", 0); // 烈火使用次数
		PlayerPrefs.SetInt("IceUsed", 0); // 寒冰使用次数
		PlayerPrefs.SetInt("ThunderUsed", 0); // 神雷使用次数

        #region PlayerPrefs Talent Definition Part
        //PlayerPrefs Talent定义
        PlayerPrefs.SetInt("Talent_01_Strength_Level", 1);
        PlayerPrefs.SetInt("Talent_02_Agility_Level", 1);
        PlayerPrefs.SetInt("Talent_03_PowerShot_Level", 0);
        PlayerPrefs.SetInt("Talent_04_FatalBlow_Level", 0);
        PlayerPrefs.SetInt("Talent_05_PenetrateShot_Level", 0);
        PlayerPrefs.SetInt("Talent_06_StrikeShot_Level", 0);
        PlayerPrefs.SetInt("Talent_07_ExtraGold_Level", 0);
        PlayerPrefs.SetInt("Talent_08_ExtraEXP_Level", 0);
        PlayerPrefs.SetInt("Talent_09_MultiArrow_Level", 0);

        PlayerPrefs.SetInt("Talent_10_Mana_01_Level", 1);
        PlayerPrefs.SetInt("Talent_11_Fire_01_Level", 1);
        PlayerPrefs.SetInt("Talent_12_Fire_02_Level", 0);
        PlayerPrefs.SetInt("Talent_13_Fire_03_Level", 0);
        PlayerPrefs.SetInt("Talent_14_Ice_01_Level", 0);
        PlayerPrefs.SetInt("Talent_15_Ice_02_Level", 0);
        PlayerPrefs.SetInt("Talent_16_Ice_03_Level", 0);
        PlayerPrefs.SetInt("Talent_17_Thunder_01_Level", 0);
        PlayerPrefs.SetInt("Talent_18_Thunder_02_Level", 0);
        PlayerPrefs.SetInt("Talent_19_Thunder_03_Level", 0);
        #endregion

        PlayerPrefs.SetInt("Weapon_00_Level", 1);
        PlayerPrefs.SetInt("Weapon_01_Level", 0);
        PlayerPrefs.SetInt("Weapon_02_Level", 0);
        PlayerPrefs.SetInt("Weapon_03_Level", 0);
        PlayerPrefs.SetInt("Weapon_04_Level", 0);
        PlayerPrefs.SetInt("Weapon_05_Level", 0);
        PlayerPrefs.SetInt("Weapon_06_Level", 0);
        PlayerPrefs.SetInt("Weapon_07_Level", 0);
        PlayerPrefs.SetInt("Weapon_08_Level", 0);
        PlayerPrefs.SetInt("Weapon_09_Level", 0);
        PlayerPrefs.SetInt("Weapon_10_Level", 0);

        //for first time start
		
		GameRunningData.m_pIns.isSkillCD_On = true;
		
		// This matches the 100 that Fence falls back to when TalentHP is 0 or below.
		GameRunningData.m_pIns.TalentHP = 100;
		GameRunningData.m_pIns.WeaponAP = 30;
		GameRunningData.m_pIns.WeaponRate = 0.425f;
		GameRunningData.m_pIns.m_CurrentStage = 1;
		
		GameRunningData.m_pIns.Fire_01 = 120;
    }
	
}
