/*
 * Drives the title menu: a touch-to-start logo screen, a main panel, an options group with music
 * and sound mute toggles, credits, and a quit confirmation. Each of these is shown or hidden by
 * activating GameObjects and by asking m_pUIPanelManager to bring in a named panel. Touch input is
 * gated by WaitTouch, which ShowMenu sets and TouchScreen clears. Touches are ignored while the
 * game state is UI_STATUS or the tutorial step is 17 or 18. Mute choices go to AudioManager or
 * SoundController, and FreshCover then redraws the on/off covers from GameRunningData's mute
 * flags. Starting play either seeds a fresh tutorial profile or sends EnterStatus, and then hides
 * the menu.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	
	// Game UI Controller
	public GameObject GameUIController;
	public GameObject MoreGameButton;
	
	public UIPanelManager m_pUIPanelManager;
	public GameObject m_ComfirmGroup;
	public GameObject m_CreditsRoot;
	public GameObject m_CreditsBG;
	public GameObject m_CreditsBack;
	public GameObject m_TouchScreen;
	public GameObject m_BackGround;
	public GameObject m_LogoPanel;
	public GameObject m_MainPanel;
	bool WaitTouch;
	public GameObject m_OptionGroup;
	public UIStateToggleBtn m_MusicOff;
	public UIStateToggleBtn m_MusicOn;
	
	public UIStateToggleBtn m_SoundOff;
	public UIStateToggleBtn m_SoundOn;
	
	public GameObject m_MusicOff_Cover;
	public GameObject m_MusicOn_Cover;
	public GameObject m_SoundOff_Cover;
	public GameObject m_SoundOn_Cover;
	
	public GameObject[] m_BG_Group;
	
	
	public SpriteText EXP_MultipleNumber;
	public SpriteText m_VersionNumText;
	
	private bool Quiting;

	private void Awake()
	{

	}
	
	void Start () {
		Quiting = false;
		
		WaitTouch = true;
		
		MoreGameButton.SetActive(false);
		
		Debug.Log(":  GameRunningData.m_pIns.bMusicMute  "+GameRunningData.m_pIns.bMusicMute);
		
		if( EXP_MultipleNumber != null )
		{
			// Shows the experience multiplier with an "x " prefix; a multiplier of 2 displays as
			// "x 2".
			EXP_MultipleNumber.Text = "x "+GameRunningData.m_pIns.EXP_Multiple;
		}
		if( m_VersionNumText != null )
		{
			// Concatenating with an empty string turns the version value into label text.
			m_VersionNumText.Text = ""+GameRunningData.m_pIns.m_GameVersion;
		}
		
	}
	
	// Menu Events ====================================
	void Invoke_OptionBack()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ShowMenu();
	}
	
	void Invoke_MusicOn()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		AudioManager.m_pIns.SetMute( false );
		FreshCover();
	}
	
	void Invoke_MusicOff()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		AudioManager.m_pIns.SetMute( true );
		FreshCover();
	}
	
	void Invoke_SoundOn()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		SoundController.m_pIns.SetMute( false );
		FreshCover();
	}
	void Invoke_SoundOff()
	{
		SoundController.m_pIns.SetMute( true );
		FreshCover();
	}
	
	void ShowMenu()
	{
		// Returns to the touch-to-start state. It closes the confirm, credits and options groups,
		// turns the touch catcher and WaitTouch back on, restores the logo, background and main
		// panel, and restarts the background scrolling.
		m_ComfirmGroup.SetActive(false);
		m_CreditsRoot.SetActive(false);
		m_CreditsBG.active = false;
		m_CreditsBack.active = false;
		
		m_OptionGroup.SetActiveRecursively(false);
		
		m_TouchScreen.active = true;
		WaitTouch = true;
		
		m_pUIPanelManager.BringIn("LogoPanel");
		m_BackGround.SetActiveRecursively(true);
		m_LogoPanel.SetActive(true);
		m_MainPanel.SetActiveRecursively(true);
		StartRoll();
		MoreGameButton.SetActive(false);
	}
	
	void ReTeach()
	{
		// Arms the tutorial again for the next start: Tutorial is set to 1, the teach step to -1
		// and Level to 1.
		PlayerPrefs.SetInt("Tutorial", 1);
		GameRunningData.m_pIns.g_TeachStep = -1;
		PlayerPrefs.SetInt("Level", 1);
	}
	
	void HideMenu()
	{
		m_BackGround.SetActiveRecursively(false);
		
		m_pUIPanelManager.BringIn( "PanelTemple" );
	}
	
	void ProgressLogic()
	{
	}
	
	void FreshUI()
	{
	}
	
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape opens the quit flow only when the state is not UI_STATUS.
			if ( GameRunningData.m_pIns.m_State != UI_STATE.UI_STATUS )
			{
				Invoke_QuitGame();
			}
		}
	}
	
	void OnGUI()
	{
		if (WaitTouch && GameRunningData.m_pIns.m_State != UI_STATE.UI_STATUS&& Input.GetButtonDown("Fire1"))
		{
			// Tutorial steps 17 and 18 ignore the touch, so the menu stays on the logo during
			// those steps.
			if( GameRunningData.m_pIns.g_TeachStep!=17 && GameRunningData.m_pIns.g_TeachStep!=18 )
			{
				TouchScreen();
				MoreGameButton.SetActive(true);
			}
		}
	}
	
	void TouchScreen()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		Invoke_BackMain();
		WaitTouch = false;
	}
	
	public void Invoke_BackMain()
	{
		m_TouchScreen.active = false;
		m_pUIPanelManager.BringIn("MainPanel");
		
		// Entering the main panel always collapses the options group.
		m_OptionGroup.SetActiveRecursively(false);
	}
	
	public void Invoke_Option()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		// The recursive activation turns on all four covers. FreshCover has to run after it to
		// switch one cover of each pair back off. Disabling the main panel lets the options group
		// replace it.
		m_OptionGroup.SetActiveRecursively(true);
		FreshCover();
		m_MainPanel.SetActiveRecursively(false);
	}
	
	private void FreshCover()
	{
		// Exactly one cover of each pair stays active, chosen by the matching mute flag in
		// GameRunningData.
		if (GameRunningData.m_pIns.bMusicMute)
		{
			m_MusicOff_Cover.active = true;
			m_MusicOn_Cover.active = false;
		}else{
			m_MusicOff_Cover.active = false;
			m_MusicOn_Cover.active = true;
		}
		
		if (GameRunningData.m_pIns.bSoundMute)
		{
			m_SoundOff_Cover.active = true;
			m_SoundOn_Cover.active = false;
		}else{
			m_SoundOff_Cover.active = false;
			m_SoundOn_Cover.active = true;
		}
	}
	
	//Logic Method =====================
	public void Invoke_QuitGame()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		// On the MM03 pay channel the billing plugin shows its own exit UI. Any other channel
		// shows the in-game confirm group instead.
		if(SMSIAPManager.m_pIns.payChannel == PAY_CHANNEL.MM03) {
			CmBillingAndroid.Instance.ExitWithUI();
		}
		else
			ShowComfirm();
	}
	
	public void Invoke_Start()
	{
		Debug.Log(":   Invoke_Start ");
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		m_pUIPanelManager.BringIn( "PanelTemple" );
		// A stored Tutorial value of 1 means a fresh run. Level, coins (150), gems (2) and player
		// level are reset, the combat stats get fixed starting values, and the tutorial starts at
		// step 0. Any other value sends the player to the status screen.
		if (PlayerPrefs.GetInt("Tutorial") == 1)
		{
			PlayerPrefs.SetInt("Level", 1);
			PlayerPrefs.SetInt("Coins", 150);
			PlayerPrefs.SetInt("Gems", 2);
			PlayerPrefs.SetInt("PlayerLevel", 1);
			GameRunningData.m_pIns.m_CurrentStage = 1;
			GameUIController.SendMessage("TalentPlay");
			GameRunningData.m_pIns.g_IsTutorial = true;
			GameRunningData.m_pIns.g_TeachStep = 0;
			GameRunningData.m_pIns.TalentHP = 100;
			GameRunningData.m_pIns.WeaponAP = 31;
			GameRunningData.m_pIns.WeaponRate = 0.46f;
			GameRunningData.m_pIns.CriticalRate = 0;
			GameRunningData.m_pIns.JiTuiTime = 0;
			GameRunningData.m_pIns.MultiArrowDamage = 100;
			PlayerPrefs.SetInt("TeachTalent", 0);
			PlayerPrefs.SetInt("TeachMagic", 0);
			PlayerPrefs.SetInt("TeachWeapon", 0);
		}else{
			GameUIController.SendMessage("EnterStatus");
		}
		// Runs on both branches, so the menu background is hidden and PanelTemple is brought in
		// whichever path was taken.
		HideMenu();
	}
	
	private void StopRoll()
	{
		// SendMessage is sent to every entry of m_BG_Group. With Unity's default options, an entry
		// that has no matching method logs an error.
		for(int i=0; i<m_BG_Group.Length; i++)
		{
			m_BG_Group[i].SendMessage("StopRoll");
		}
	}
	
	private void StartRoll()
	{
		for(int i=0; i<m_BG_Group.Length; i++)
		{
			m_BG_Group[i].SendMessage("StartRoll");
		}
	}
	
	private void ShowBackground()
	{
		m_BackGround.SetActiveRecursively(true);
	}

	private void HideBackground()
	{
		m_BackGround.SetActiveRecursively(false);
	}

	void Invoke_CreditsBack()
	{
		m_CreditsRoot.SetActive(false);
		m_CreditsBG.active = false;
		m_CreditsBack.active = false;
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ShowMenu();
	}
	
	void Invoke_CreditsShow()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ShowCredits();
	}
	
	private void ShowCredits()
	{
		m_CreditsRoot.SetActive(true);
		m_CreditsBG.active = true;
		m_CreditsBack.active = true;
	}
	
	void Invoke_Yes()
	{
		// Quiting stops a second press of Yes from calling Application.Quit again while the app is
		// closing.
		if( !Quiting )
		{
			Quiting = true;
			Application.Quit();
		}
	}
	
	void Invoke_No()
	{
		// Hides the confirm group and then returns through ShowMenu to the touch-to-start screen.
		m_ComfirmGroup.SetActiveRecursively(false);
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		ShowMenu();
	}
	
	private void ShowComfirm()
	{
		m_pUIPanelManager.BringIn("PanelTemple");
		m_ComfirmGroup.SetActiveRecursively(true);
	}
	
	void Invoke_MoreGame()
	{
	}
}
