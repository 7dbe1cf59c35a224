/*
 * Routes main-menu button callbacks to panel switches through m_pUIPanelManager, and reads or
 * flips the music and sound flags on the shared GameRunningData instance. The screen starts out
 * waiting for a touch. The first Fire1 press seen in OnGUI brings in the main panel and clears
 * WaitTouch. Invoke_BackToLogo sets WaitTouch again and returns to the logo panel. Invoke_Survive
 * stores "Game" as NextScene before loading the Loading scene.
 */
using UnityEngine;

public class MainMenuUIController : MonoBehaviour
{
	public UIPanelManager		m_pUIPanelManager;
	public GameObject 			m_Loading;
	public GameObject 			m_TouchScreen;

	public GameObject			AvatarObj;
	private EasyMotion2D.SpriteAnimation		AvatarAnimation;
	private EasyMotion2D.SpriteRenderer		AvatarRenderer;

	public UIStateToggleBtn						m_MusicBtn;
	public UIStateToggleBtn						m_SoundBtn;
	
	public GameObject m_SettingsPanel;
	
	public GameObject		m_Avatar;
	public GameObject		m_BackTree;

	bool WaitTouch;

	void Start ()
	{
		WaitTouch = true;
	}
	
	void Update ()
	{
	}
	
	public void Invoke_Option()
	{
		if (m_MusicBtn != null)
		{
			// Toggle state 0 means on and 1 means off, so each button shows the current flag
			// before the option panel opens.
			int curIndex = (GameRunningData.m_pIns.m_bMusicOn ? 0 : 1);
			m_MusicBtn.SetToggleState(curIndex);
		}
		
		if (m_SoundBtn != null)
		{
			int curIndex = (GameRunningData.m_pIns.m_bSoundOn ? 0 : 1);
			m_SoundBtn.SetToggleState(curIndex);
		}
		
		OpenPanel("OptionPanel");
	}
	
	public void Invoke_Resume()
	{
		OpenPanel("MainPanel");
	}
	
	public void Invoke_Music()
	{
		// Passes the inverse of the current flag, so each press flips the setting.
		bool open = !GameRunningData.m_pIns.m_bMusicOn;
		GameRunningData.m_pIns.ChangeMusic(open);
	}
	
	public void Invoke_Sound()
	{
		bool open = !GameRunningData.m_pIns.m_bSoundOn;
		GameRunningData.m_pIns.ChangeSound(open);
	}
	
	private void OpenPanel(string panelName)
	{
		m_pUIPanelManager.BringIn(panelName);
	}
	
	public void Invoke_Start()
	{
	}
	
	public void Invoke_Shop()
	{
	}
	
	public void Invoke_BackToLogo()
	{
		WaitTouch = true;
		// Turns the touch catcher back on along with WaitTouch, so the next press leaves the logo
		// again.
		m_TouchScreen.active = true;
		m_pUIPanelManager.BringIn("LogoPanel");
	}
	
	public void Invoke_Survive()
	{
		GameRunningData.m_pIns.NextScene = "Game";
		
		Application.LoadLevel("Loading");
		m_Loading.active = true;
		m_pUIPanelManager.Dismiss();
	}
	
	public void Invoke_OptionPanel()
	{
		m_Avatar.active = true;
		m_BackTree.active = true;
		m_pUIPanelManager.BringIn("OptionPanel");
	}
	
	public void Invoke_BackMain()
	{
		m_TouchScreen.active = false;
		m_pUIPanelManager.BringIn("MainPanel");
	}
	
	public void Invoke_QuitGame()
	{
		m_pUIPanelManager.Dismiss();
		Application.Quit();
	}
	
	public void Invoke_About()
	{
		m_Avatar.active = false;
		m_BackTree.active = false;
		m_pUIPanelManager.BringIn("AboutPanel");
		// Hides the settings popup, including all of its children, while another panel takes over.
		m_SettingsPanel.active = false;
		m_SettingsPanel.SetActiveRecursively(false);
	}
	
	public void Invoke_Credit()
	{
		m_Avatar.active = false;
		m_BackTree.active = false;
		m_pUIPanelManager.BringIn("CreditPanel");
		m_SettingsPanel.active = false;
		m_SettingsPanel.SetActiveRecursively(false);
	}

	public void Invoke_Setting()
    {
		// Negates the panel's own active flag and then applies that value to every child, so
		// repeated presses alternate between showing and hiding the whole popup.
		m_SettingsPanel.active = !m_SettingsPanel.active;
		m_SettingsPanel.SetActiveRecursively(m_SettingsPanel.active);
	}

	public void Invoke_EulaAction()
	{
		Debug.Log("Invoke_EulaAction");
		Application.OpenURL("http://tos.publisher.example/legalapp/mobileeula/US/en/GM/");
	}
	
	public void Invoke_PrivacyAction()
	{
		Debug.Log("Invoke_PrivacyAction");
		Application.OpenURL("http://tos.publisher.example/legalapp/WEBPRIVACY/US/en/PC/");
	}
	
	public void Invoke_TermsAction()
	{
		Debug.Log("Invoke_TermsAction");
		Application.OpenURL("http://tos.publisher.example/legalapp/WEBTERMS/US/en/PC/");
	}
	
	void OnGUI()
	{
		// OnGUI can run several times in one frame while GetButtonDown stays true for that frame.
		// TouchScreen clears WaitTouch on the first call, which stops the later calls from
		// repeating it.
		if (WaitTouch && Input.GetButtonDown("Fire1"))
		{
			TouchScreen();
		}
	}
	
	void TouchScreen()
	{
		Invoke_BackMain();
		WaitTouch = false;
	}
}
