/*
 * Runs the status screen: it shows saved stage, player level, coins, gems and experience, opens a
 * building's upgrade panel on selection, and saves the entered player name. CheckLevel recomputes
 * every building through the shared BuildingData list and copies each CurrentValue into
 * GameRunningData bonuses. ProgressLogic then pushes the selected building's numbers to its
 * BuildUnit panel through SendMessage. bConfriming blocks further building taps until
 * Invoke_CoverOut closes the confirm panel.
 */
using UnityEngine;

public class StatusManager : MonoBehaviour
{
	public GameObject TutorialManager;
	public GameObject StatusGroup;
	public GameObject BackGroundCover;
	public GameObject Confirm;
	
	public UITextField txtField;
	
	public SpriteText PlayerLevelNumber;//在关卡选项里的，当前玩家等级
	public SpriteText StageNumber;//显示关卡数字
	public SpriteText CoinsNumber;//显示3种金币的数
	public SpriteText GemsNumber;                                
	
	
	
	public SpriteText CurrentEXP;//当前经验
	public GameObject NextLevelObj;
	public SpriteText BuildLevel;
	public SpriteText Des_01_Number;
	

	
	public UIProgressBar m_EXP;
	public UIProgressBar m_BuildProgress;//升级度
        
	public SpriteText CurrentBuild;
	public SpriteText Des_01;
	public SpriteText Des_02;
	public SpriteText Des_03;
    
	public GameObject[] Icon_WeaponGroup;//装备过的武器图标
	
	public GameObject[] Icon_ShadowGroup;
	
	private BuildingData m_BuildingData;
	
	private System.Collections.Generic.List<BuildingBase> m_BuildingList;
	
	private Building_01_BigBoss m_Building_01_BigBoss;
	
	public SpriteText BuildTittle;//大boss
	
	private int[] RequreList;
	
	private int CurrentValue;
	
	private int nSelected;
	
	public GameObject[] BuildUnit;//升级对话框列表 
	
	private bool bConfriming;
	
	private float Position_X;
	private float Position_Y;
	
	private float Size_X;
	private float Size_Y;
	// Use this for initialization
	
	void Awake()
	{

	}
	
	
	void Start () 
	{
		// Clears the loading flag that ProgressLogic checks, so taps are accepted once the screen
		// has started.
		GameRunningData.m_pIns.gLoading = false;
		m_BuildingData = BuildingData.GetSingleton();
		m_BuildingList = new System.Collections.Generic.List<BuildingBase>();
		m_BuildingList = m_BuildingData.GetBuildingList();

		txtField.SetCommitDelegate(MyCommitDelegate);
		if(PlayerPrefs.GetString("PlayerName")!= string.Empty)
		{
			txtField.Text = PlayerPrefs.GetString("PlayerName");
		}
	
		bConfriming = false;

		if(Confirm.active)
		{
			Confirm.SetActiveRecursively(false);
		}
	}
	
	// Update is called once per frame
	
	
	void Update () 
	{

		
	}
	
	private void OpenStatus()
	{
		StatusGroup.SetActiveRecursively(true);
		Confirm.SetActiveRecursively(false);
		FreshStatus();
		CheckLevel();
	}
	
	
	private void FreshStatus()
	{
		
		//每次刷新隐藏 BackGroundCover
		BackGroundCover.active = false;
		
		StageNumber.Text = PlayerPrefs.GetInt("Level")+(string.Empty);

		PlayerLevelNumber.Text = PlayerPrefs.GetInt("PlayerLevel")+(string.Empty);
		CoinsNumber.Text = string.Empty+PlayerPrefs.GetInt("Coins");

		GemsNumber.Text = string.Empty+PlayerPrefs.GetInt("Gems");
		GameRunningData.m_pIns.g_PlayerLevel = PlayerPrefs.GetInt("PlayerLevel");
		GameRunningData.m_pIns.g_CurrentEXP = PlayerPrefs.GetInt("CurrentEXP");
	
		int nLevel = GameRunningData.m_pIns.g_PlayerLevel;
		float nEXP = GameRunningData.m_pIns.g_CurrentEXP;
		float nNextEXP = GameRunningData.m_pIns.NextLevelEXP(nLevel);

		// This is the fraction of the current level filled; for example, 30 of 120 experience
		// gives 0.25.
		m_EXP.Value = nEXP/nNextEXP;
		
		CurrentEXP.Text = string.Empty+(int)nEXP +"/"+(int)nNextEXP;
		
		FreshBowIcon();
	}
	
	private void HideStatus()
	{
		BackGroundCover.active = false;
		StatusGroup.SetActiveRecursively(false);
	}
	

	/// <summary>
	/// Hides every weapon icon, then shows only the one at the saved CurrentEquip index.
	/// </summary>
	private void FreshBowIcon()
	{
		foreach(GameObject obj in Icon_WeaponGroup)
		{
			if(obj != null)
			{
				obj.SetActiveRecursively(false);
			}
		}
		int nIndex = PlayerPrefs.GetInt("CurrentEquip");
		Icon_WeaponGroup[nIndex].SetActiveRecursively(true);
		
	}
	

	private void ProgressLogic()
	{				
		// Runs before the guards, so building values and GameRunningData bonuses are refreshed
		// even when the tap is then ignored.
		CheckLevel();
		
		if(GameRunningData.m_pIns.g_IsTutorial && GameRunningData.m_pIns.g_TeachStep!=16)//教程状态下只能点这个桥来打开
		{
			return ;
		}
		
		if(bConfriming == true)//请求消息防止连击
		{
			return ;
		}
		if(GameRunningData.m_pIns.gLoading == true)//请求消息防止连击
		return ;		
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
			//直接建设
			BackGroundCover.active = true;
			bConfriming = true;
		
			Confirm.SetActiveRecursively(true);
			
			
			for(int i = 0; i < BuildUnit.Length; i++)
			{
				BuildUnit[i].SetActiveRecursively(false);
			}
			BuildUnit[nSelected].SetActiveRecursively(true);
		
		
			// m_MaxLevel is 6, so levels 0 to 4 show progress toward the next requirement and
			// level 5 counts as maxed.
			if(m_BuildingList[nSelected].m_Level < m_BuildingList[nSelected].m_MaxLevel-1)
			{
				BuildUnit[nSelected].SendMessage("SetIsMaxLevel",false);
				CurrentBuild.Text = m_BuildingList[nSelected].CurrentProgress+ "/"+ m_BuildingList[nSelected].NextRequire;	
				NextLevelObj.SetActive(true);
			}
			else
			{
				BuildUnit[nSelected].SendMessage("SetIsMaxLevel",true);
				CurrentBuild.Text = "满级";	
				NextLevelObj.SetActive(false);
			}
			
			// The order of these messages matters. FreshNowNumber always shows NowGroup, and
			// FreshNowGroup then hides it again for level 0. FreshUnit goes last because, at max
			// level, it moves the next-value text into the max-level label and blanks the numbers
			// just sent.
			BuildUnit[nSelected].SendMessage("FreshDes_01_Number", m_BuildingList[nSelected].NextRequire);
			BuildUnit[nSelected].SendMessage("FreshDes_02_Number", m_BuildingList[nSelected].NextValue);
			BuildUnit[nSelected].SendMessage("FreshNowNumber", m_BuildingList[nSelected].CurrentValue);
			
			//第一次升级只显示最新的 然后刷新值 这里的第一个值正好等于当前值所以改变了逻辑
 			BuildUnit[nSelected].SendMessage("FreshNowGroup", m_BuildingList[nSelected].m_Level);
 
			BuildUnit[nSelected].SendMessage("FreshUnit");
			BuildLevel.Text = "Lv. "+m_BuildingList[nSelected].m_Level + ""; 
			// The bar fill is progress over the next requirement; for example, 10 of 120 gives
			// about 0.08.
			m_BuildProgress.Value = (float)m_BuildingList[nSelected].CurrentProgress / (float)m_BuildingList[nSelected].NextRequire ;
	}
	
	private void CheckLevel()
	{
		m_BuildingData = BuildingData.GetSingleton();
		
		if(m_BuildingList == null)
		{
			m_BuildingList = new System.Collections.Generic.List<BuildingBase>();
			m_BuildingList = m_BuildingData.GetBuildingList();	
		}
			
		
		// Seven GetLevel calls, matching the seven buildings BuildingData adds, in the same order.
		for(int i=0; i<7; i++)
		{
			m_BuildingList[i].GetLevel();
		}
		
		// A building's shadow icon is hidden once it reaches level 1; nothing here shows it again.
		for(int i=0; i< m_BuildingList.Count; i++)
		{	
			if(m_BuildingList[i].m_Level > 0)
			{
				Icon_ShadowGroup[i].active = false;
			}
		}
		
		
		
		// List positions map to fixed bonuses: 0 coins, 1 mana, 2 damage, 3 experience, and 4 to 6
		// fire, ice and thunder damage.
		GameRunningData.m_pIns.g_ExtraCoins_Killed 		= m_BuildingList[0].CurrentValue;//通过掉落计算
		GameRunningData.m_pIns.g_ExtraMana 				= m_BuildingList[1].CurrentValue;	//每次能量条受的伤害/int
		GameRunningData.m_pIns.g_ExtraDamage 			= m_BuildingList[2].CurrentValue;   //频繁点击伤害/int
		GameRunningData.m_pIns.g_ExtraEXP 				= m_BuildingList[3].CurrentValue;   //每杀死一只怪物获得经验数  /int
		GameRunningData.m_pIns.g_ExtraDamage_Fire 		= m_BuildingList[4].CurrentValue;
		GameRunningData.m_pIns.g_ExtraDamage_Ice 		= m_BuildingList[5].CurrentValue;
		GameRunningData.m_pIns.g_ExtraDamage_Thunder 	= m_BuildingList[6].CurrentValue;
				
	}

	/// <summary>
	/// Each Invoke_Build method selects building 0 to 6 and opens its panel through ProgressLogic.
	/// </summary>
	private void Invoke_Build_00()
	{
		nSelected = 0;
		ProgressLogic();
	}
	
	private void Invoke_Build_01()
	{
		nSelected = 1;
		ProgressLogic();
	}
	
	private void Invoke_Build_02()
	{
		nSelected = 2;
		ProgressLogic();
	}
	private void Invoke_Build_03()
	{
		nSelected = 3;
		ProgressLogic();
	}
	private void Invoke_Build_04()
	{
		nSelected = 4;
		ProgressLogic();
	}
	private void Invoke_Build_05()
	{
		nSelected = 5;
		ProgressLogic();
	}
	private void Invoke_Build_06()
	{
		nSelected = 6;
		Debug.Log(": nSelected   "+nSelected);
		ProgressLogic();
	}
	
	private void Invoke_CoverOut()
	{
		// Clearing bConfriming here is what lets ProgressLogic open a panel again.
		bConfriming = false;
		//隐藏大boss购买页面
		Confirm.SetActiveRecursively(false);
		
		BackGroundCover.active = false;
		
		//播放购买音效
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
	}


/// <summary>
/// A non-empty name is saved to PlayerPrefs, and at tutorial step 12 the tutorial advances. An
/// empty name saves nothing, and at step 12 the tutorial is asked to prompt again.
/// </summary>
void MyCommitDelegate(IKeyFocusable field)
{
	Debug.Log("The player pressed the return key or the Done button!");
	Debug.Log("Here is what they typed: " + field.Content);
	
	if(field.Content != string.Empty)
	{
			if(GameRunningData.m_pIns.g_TeachStep == 12)
		{
			//此时到教程状态4
			TutorialManager.SendMessage("FinishInputName");
		}
		
		PlayerPrefs.SetString("PlayerName", field.Content);
	}
	else
	{
		//如果没有填写名子，再次让玩家显示输入名字
		if(GameRunningData.m_pIns.g_TeachStep == 12)
		{
			TutorialManager.SendMessage("StartTutorial_Status_ReName");
		}	
	}
}	
}
