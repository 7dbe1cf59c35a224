/*
 * Builds the end-of-stage result screen. FreshUI decides win or loss from CurrentHP, computes
 * coin, gem and experience rewards from the stored Level and the kill count, writes them to
 * PlayerPrefs and the labels, and logs analytics events. ShowResult runs FreshUI, FreshEXP and
 * ProgressLogic in that order. FreshEXP sets bAddEXP, and Update then adds one experience point
 * every EXP_AddRate+1 frames, levelling the player up until the target is reached. Turn2Talent
 * then waits until two seconds past ShowResultTime. After that it either sends SetTurnToTalent or,
 * once Level reaches MAX_STAGE, sets AllComplete and asks for the main menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResultManager : MonoBehaviour 
{
	public GameObject           GameUIManager;
	
	public GameObject			ResultUI;
	public GameObject			TouchToContinue;
	
	public GameObject           ResultComplete_CN	;	
	public GameObject           ResultFailed_CN	;	
	
	public SpriteText			KilledNumber;
	public SpriteText			StageNumber;
	public SpriteText			Result;
	public SpriteText			HP;
	
	public SpriteText			TotalCoins;
	public SpriteText			StageBonusGems;
	
	public SpriteText			StageBounsNumber;
	public SpriteText			KillMonsterBounsNumber;
	public SpriteText			HpBounsNumber;

	public SpriteText	StageEXP;
	public SpriteText	CurrentEXP;

	public GameObject	FenceObject;

	public UIProgressBar m_EXP;
	public SpriteText ResultLevel;

	float	ShowResultTime;
	bool	Turn2Talent;

	public GameObject BossIcon;
	public GameObject PerfectIcon;

	public GameObject HPGroup;
	public GameObject StageGroup;

	int	FailedBouns;
	
	int		EEXP;	// Extra Exp

	int		EXP_ADD_Counter;
	
	bool	bAddEXP;
	
	public int		EXP_AddRate;
	
	int		addedEXP;
	
	int		level;

	void Start() 
	{
		Turn2Talent = false;
		TouchToContinue.active = false;
		GameUIManager.SendMessage("ShowResult");
		GameRunningData.m_pIns.gLoading = false;
		// Shows the stored player level before any experience is added.
		ResultLevel.Text = (""+PlayerPrefs.GetInt("PlayerLevel"));
	}

	/// <summary>
	/// Shows the result.
	/// </summary>
	void ShowResult()
	{
		// Silences the music volume for as long as the result screen is up.
		AudioManager.m_pIns.UpdateMusicVolume(0f);
		ShowResultTime = Time.time;
		Turn2Talent = false;
		bAddEXP = false;
		ResultUI.SetActiveRecursively(true);
		FreshUI();
		FreshEXP();
		ProgressLogic();
	}

	void ProgressLogic()
	{
		// Adds this stage's kills to a running total kept across stages.
		PlayerPrefs.SetInt("MonsterKilled", PlayerPrefs.GetInt("MonsterKilled")+GameRunningData.m_pIns.m_Killed);
	}

	/// <summary>
	/// Hides the result.
	/// </summary>
	void HideResult()
	{
		ResultUI.SetActiveRecursively(false);
	}

	void ShowTouchScreen()
	{
		TouchToContinue.active = true;
	}

	void FreshUI()
	{
		// For example, 45 of 90 HP shows as 50%. Any CurrentHP at or below zero is then forced to
		// "0%".
		HP.Text = (int)((float)GameRunningData.m_pIns.CurrentHP/(float)GameRunningData.m_pIns.BaseHP*100) + "%";	
		
		if (GameRunningData.m_pIns.CurrentHP <= 0)
		{
			HP.Text = "0%";
		}

		string TrackName = string.Empty;
		if (GameRunningData.m_pIns.CurrentHP <= 0)// Level Failed
		{
			TrackName = "LevelFail";
			Dictionary<string, string> articleParams = new Dictionary<string, string>();
			articleParams.Add("Stage", PlayerPrefs.GetInt("Level").ToString());
			FlurryManager.m_pIns.LogEventWithParameters( TrackName, articleParams );
			MobclickAgent.onEvent( TrackName, articleParams );
			
			int level = PlayerPrefs.GetInt("Level");
			
			// For example, at level 20 with 40 kills: CurrentMax is 23+25=48 and the bonus is
			// (int)(20*40/48)=16. That clears the floor of 6, doubles to 32, and clears the floor
			// of 10. Coins are 20+32=52.
			int CurrentMax = (int)(level*1.15f)+25;
			
			FailedBouns = (int)( level*((float)GameRunningData.m_pIns.m_Killed/(float)CurrentMax) );
			
			if( FailedBouns < (int)(level*0.3f) )
				FailedBouns = (int)(level*0.3f);
			
			FailedBouns *= 2;
			
			if( FailedBouns < 10 )
				FailedBouns = 10;

			ResultComplete_CN.SetActive( false );	
			ResultFailed_CN.SetActive( true );	
			
			StageBonusGems.Text = "0";
			
			TotalCoins.Text = "" + (GameRunningData.m_pIns.m_Killed/2+FailedBouns);
			
			// Adds the same kills/2 plus bonus amount shown in TotalCoins to the saved coin count.
			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + GameRunningData.m_pIns.m_Killed/2+FailedBouns);
			
			
			StageBounsNumber.Text 			= "+"+FailedBouns;
			KillMonsterBounsNumber.Text 	= "+"+GameRunningData.m_pIns.m_Killed/2;
			HpBounsNumber.Text 				= "+"+0;
			
			StageNumber.Text = "" + PlayerPrefs.GetInt("Level");
			
			
			PerfectIcon.SetActiveRecursively(false);
			BossIcon.SetActiveRecursively(false);
			
			HPGroup.SetActiveRecursively(false);
			StageGroup.SetActiveRecursively(true);
		}else{
			TrackName = "LevelComplete";
			Dictionary<string, string> articleParams = new Dictionary<string, string>();
			articleParams.Add("Stage", PlayerPrefs.GetInt("Level").ToString());
			FlurryManager.m_pIns.LogEventWithParameters( TrackName, articleParams );
			MobclickAgent.onEvent( TrackName, articleParams );
			
			
			FailedBouns = 0;
			
			HPGroup.SetActiveRecursively(true);
			StageGroup.SetActiveRecursively(true);
			
			// Level is raised before the rewards are computed, so every formula below uses the
			// next stage number.
			PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level" )+1);
			
			ResultComplete_CN.SetActive( true );	
			ResultFailed_CN.SetActive( false );	
			
			SoundController.m_pIns.PlaySoundByName("Win");
			
			
			// For example, a win on stage 5 gives level 6. BaseHP is then (int)27+90=117, which is
			// the HP bonus when HP is full. At half HP the bonus is (117-3-30)*0.5=42.
			int level = PlayerPrefs.GetInt("Level");
			
			//HP
			int BaseHP 		= (int)(level*4.5f)+90;
			int HpBouns 	= 0;
			

			if(GameRunningData.m_pIns.CurrentHP == GameRunningData.m_pIns.BaseHP)
			{
				HpBouns = BaseHP;
				PerfectIcon.SetActiveRecursively(true);
			}
			else
			{
				float hp = (float)GameRunningData.m_pIns.CurrentHP/(float)GameRunningData.m_pIns.BaseHP;
				HpBouns = (int)((BaseHP-level/2-30) * hp);
				PerfectIcon.SetActiveRecursively(false);
			}
			
			// The stage bonus at level 6 is (int)15+45=60. It is tripled and the gems rise to 4
			// when level-1 is a multiple of 10, i.e. after stages 10, 20, and so on.
			int StageBounsCoins = (int)(level*2.5)+45;
			
			int GemCount 	= 2;
			
			if ((level-1)%10==0)
			{
				GemCount = 4;
				StageBounsCoins *= 3;
				BossIcon.SetActiveRecursively(true);
			}
			else
			{
				BossIcon.SetActiveRecursively(false);
			}

			// The full coin total: kill coins plus HP bonus plus stage
			// coins. The kill line alone is shown below.
			int TotalBonusCoins = (int)(level*3.5)+20 + HpBouns + StageBounsCoins;
			
			//金币

			PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + GemCount);
			
			// Gems are only awarded on a win; the loss branch shows 0.
			StageBonusGems.Text = "" + GemCount;
			
			TotalCoins.Text = "" + TotalBonusCoins;
			
			
			
			StageBounsNumber.Text 			= "+"+StageBounsCoins;
			// The kill-bonus line on a win is computed from level alone. At level 6 it is
			// (int)21+20=41, so the total for 42 HP and 60 stage coins is 143.
			KillMonsterBounsNumber.Text 	= "+"+(int)(level*3.5+20);
			HpBounsNumber.Text 				= "+"+HpBouns;
			

			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + TotalBonusCoins);
			
			// Shows the stage just played, one below the Level that was raised above.
			StageNumber.Text = "" + (PlayerPrefs.GetInt("Level")-1);
		}
		

		
		KilledNumber.Text = "" + GameRunningData.m_pIns.m_Killed;

		TouchToContinue.active = false;


		// For example, 40 kills gives a base of 10. With extraEXP 2 that adds (int)(10*0.1)=1, and
		// g_ExtraEXP 50 adds (int)(10*0.5)=5, for an extra of 6.
		int	exp = GameRunningData.m_pIns.m_Killed / 4;
		int	eexp = 0;
		
		if (GameRunningData.m_pIns.extraEXP > 0) {
			eexp = (int)(exp * (GameRunningData.m_pIns.extraEXP * 0.05f));
		}
		
		if (GameRunningData.m_pIns.g_ExtraEXP > 0) {
			eexp += (int)(exp * (GameRunningData.m_pIns.g_ExtraEXP * 0.01f));
		}
		
		EEXP = eexp;
		
		// Every tenth stage played doubles the shown base experience.
		if (StagePlayed() % 10 == 0) {
			exp *= 2;
		}
		
		Debug.Log("GetEXP:" + exp + ", ExtraEXP:" + eexp);
		
		if (eexp > 0) {
			StageEXP.Text = exp + "x" + GameRunningData.m_pIns.EXP_Multiple + " + " + eexp;
		} else {
			StageEXP.Text = exp + "x" + GameRunningData.m_pIns.EXP_Multiple;
		}
		
		// Copies the saved coin total once all coin writes for this result are done.
		GameRunningData.m_pIns.m_GlobleCoins = PlayerPrefs.GetInt("Coins");
		
		
		
	}

	// The stage played: a win has already raised Level, a loss has not.
	int StagePlayed()
	{
		return PlayerPrefs.GetInt("Level") - (GameRunningData.m_pIns.CurrentHP <= 0 ? 0 : 1);
	}

	void FreshEXP()
	{
		// With fewer than 4 kills no experience is earned. bAddEXP is still set, so Update moves
		// straight on to the two-second wait.
		if (GameRunningData.m_pIns.m_Killed == 0 || GameRunningData.m_pIns.m_Killed/4 == 0) {
			bAddEXP = true;
			return;
		}
		
		level = GameRunningData.m_pIns.g_PlayerLevel;
		
		float ce = GameRunningData.m_pIns.g_CurrentEXP;
		float ne = GameRunningData.m_pIns.NextLevelEXP(level);
		
		// Sets the bar to the current experience as a fraction of the amount needed for this
		// level.
		m_EXP.Value = ce/ne;
		
		string str = (int)ce + "/" + (int)ne;
		
		CurrentEXP.Text = str;
		
		bAddEXP = true;
		EXP_ADD_Counter = 0;
		addedEXP = 0;
		
		ResultLevel.Text = (""+PlayerPrefs.GetInt("PlayerLevel"));
	}
	
	void Update()
	{

		// Runs once experience adding has finished. It waits until Time.time passes ShowResultTime
		// plus two seconds and then shows the touch prompt.
		if (Turn2Talent && Time.time > (ShowResultTime+2.0f)) {
			
			Turn2Talent = false;
			
			ShowTouchScreen();
			
			// Level has already been raised on a win, so reaching MAX_STAGE here means the last
			// stage is done.
			if (PlayerPrefs.GetInt("Level") < GameRunningData.m_pIns.MAX_STAGE) {
				GameUIManager.SendMessage("SetTurnToTalent");
			}else
			{
				GameRunningData.m_pIns.AllComplete = true;
				GameUIManager.SendMessage("Load2MainMenu");
				
			}
		}
		
		if (bAddEXP) {
			// Restarts the two-second wait from now, because no experience animation runs.
			if (GameRunningData.m_pIns.m_Killed/4 == 0) {
				ShowResultTime = Time.time;
				bAddEXP = false;
				
				Turn2Talent = true;
				return;
			}
			
			// With EXP_AddRate 3, a point is added on every fourth frame.
			if (EXP_ADD_Counter == EXP_AddRate) {
				EXP_ADD_Counter = 0;
				
				GameRunningData.m_pIns.g_CurrentEXP++;
				addedEXP++;
				
				// Experience rises by exactly one point per step, so it lands exactly on the
				// threshold. Resetting it to 0 therefore loses nothing. The level field then
				// tracks the new level, so the next threshold applies.
				if (GameRunningData.m_pIns.g_CurrentEXP >= GameRunningData.m_pIns.NextLevelEXP(level)) {
					GameRunningData.m_pIns.g_CurrentEXP = 0;
					PlayerPrefs.SetInt("PlayerLevel", PlayerPrefs.GetInt("PlayerLevel") + 1);
					ResultLevel.Text = ("" + PlayerPrefs.GetInt("PlayerLevel"));
					level = PlayerPrefs.GetInt("PlayerLevel");
					
					SoundController.m_pIns.PlaySoundByName("LevelUp");
					
					string TrackName = "PlayerLevelUp";
					Dictionary<string, string> articleParams = new Dictionary<string, string>();
					articleParams.Add("Stage_PlayerLevel", PlayerPrefs.GetInt("Level").ToString()+"_"+PlayerPrefs.GetInt("PlayerLevel").ToString());
					FlurryManager.m_pIns.LogEventWithParameters( TrackName, articleParams );
					MobclickAgent.onEvent( TrackName, articleParams );
				}

				float ce = GameRunningData.m_pIns.g_CurrentEXP;
				float ne = GameRunningData.m_pIns.NextLevelEXP(level);
				
				m_EXP.Value = ce/ne;
				
				string str = (int)ce + "/" + (int)ne;
				
				CurrentEXP.Text = str;
				
				int N = 0, add = 0;
				
				
				// The target on every tenth stage uses kills/2, otherwise kills/4. For example, 40
				// kills with EXP_Multiple 2 and EEXP 6 gives 10*2+6=26 points.
				if (StagePlayed() % 10 == 0) {
					add = GameRunningData.m_pIns.m_Killed/2;
				}else {
					add = GameRunningData.m_pIns.m_Killed/4;
				}
				
				N = (add + 0) * GameRunningData.m_pIns.EXP_Multiple + EEXP;
				
				if (N <= addedEXP) {
					// The current experience is saved to PlayerPrefs only after the last point has
					// been added.
					PlayerPrefs.SetInt("CurrentEXP", GameRunningData.m_pIns.g_CurrentEXP);
					
					bAddEXP = false;
					Turn2Talent = true;
				}
			}else{
				EXP_ADD_Counter++;
			}
		}
	}
	
}// Class
