/*
 * Runs two click-through tutorials by showing one dialog object at a time: a main one for battle,
 * status and menu, indexed by GameRunningData.g_TeachStep (0 to 20), and a talent-screen one
 * indexed by g_TeachStep_Talent. The Start*, Teach* and Finish* methods set or advance a step and
 * then call ProgressLogic or ProgressLogic_Talent, which switch on that step's dialog and pick one
 * of two background/arrow pairs. Each frame Update first runs TalentTutorial, then, while
 * g_IsTutorial is set, reads g_TeachStep and moves on when Fire1 is pressed. When m_bOnlyDialog is
 * true, presses are ignored until m_NextShowTime seconds after the dialog appeared and the
 * matching Next arrow turns on. Time.timeScale is set to 0 while a dialog waits for an action and
 * back to 1 when that action finishes.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
	public GameObject GameUIController;
	public GameObject StoryDialogGroup;
	public GameObject TalentDialogGroup;
	public GameObject TalentManager;
	public GameObject EnemyManager;
	public GameObject BowManager;
	public GameObject SkillManager;
	public GameObject BattleUIManager;
	public GameObject TutorialGroup;
	public GameObject Babbie;
	public GameObject BabbieName;
	public GameObject Jack;
	public GameObject Dialog_BG;
	public GameObject Dialog_BG_Down;
	public GameObject Dialog_Next;
	public GameObject Dialog_Next_Down;
	public GameObject[] DialogArray;
	
	public GameObject PlayerName;
	
	/// <summary>
	/// Time.time at which the current dialog was shown; the Next-arrow delay is measured from here.
	/// </summary>
	private float m_TimeCounter;
	/// <summary>
	/// Seconds a dialog stays up before its Next arrow appears and a press is accepted.
	/// </summary>
	public float m_NextShowTime = 2f;
	private float m_SpeedTimeCounter;
	/// <summary>
	/// Step 5 waits half of this after m_SpeedTimeCounter (4 s at the default 8), and step 6 waits
	/// the full 8 s.
	/// </summary>
	public float m_SpeedDeltTime = 8f;
	/// <summary>
	/// When true, presses are ignored until the Next arrow for the current background is on; when
	/// false, they pass at once.
	/// </summary>
	private bool m_bOnlyDialog;
	
	public GameObject Cover5;
	public GameObject Cover10;
	
	/// <summary>
	/// One entry per main step: true selects Dialog_BG and Dialog_Next, false selects the _Down
	/// pair. Both this and DialogArray are indexed by g_TeachStep, so each needs an entry for every
	/// step up to 20.
	/// </summary>
	public bool[] m_IsShowUpBG;
	
	public GameObject GameSpeedCover;
	
	/// <summary>
	/// Position in the scripted spell sequence during steps 9 and 10; it restarts at 0 in
	/// CreateTechEnemy.
	/// </summary>
	private int CreateSkillType;
	/// <summary>
	/// Time of the last scripted spell; adding 99999 or more pushes the next cast out of reach,
	/// which stops the sequence.
	/// </summary>
	private float SkillCounter;
	public float SpellSKillTimeRate;
	
	/// <summary>
	/// Talent dialogs, indexed by g_TeachStep_Talent, each paired with an entry in
	/// m_IsShowUpBG_Talent.
	/// </summary>
	public GameObject[] TalentTutorialDialogArray;		

	public bool[] m_IsShowUpBG_Talent;
	
	private int TeachTalentStep;
	
	// Use this for initialization
	void Start ()
	{

	}
	
	/// <summary>
	/// Gives two SuperBombs through PlayerPrefs, then opens step 20 with a normal timeScale; step
	/// 20 pauses the game once its Next arrow appears. m_TimeCounter is set again after
	/// ProgressLogic, so the delay counts from here.
	/// </summary>
	void StartTutorial_Boss (){
	
		PlayerPrefs.SetInt("SuperBomb", PlayerPrefs.GetInt("SuperBomb") +  2);
		GameUIController.SendMessage("FreshSuperBombNumber");
		
		ShowTutorial();
		SkillCounter = Time.time + 99999f;
		GameRunningData.m_pIns.g_TeachStep = 20;
		ProgressLogic();
		Time.timeScale = 1.0f;
		GameRunningData.m_pIns.g_IsTutorial = true;
		m_TimeCounter = Time.time;
		m_bOnlyDialog = true;
		
	}
	
	/// <summary>
	/// Opens step 19 with spell casting held off; a press at step 19 ends the tutorial and starts
	/// enemy creation.
	/// </summary>
	void StartTutorial_Level3 (){
		GameRunningData.m_pIns.g_IsTutorial = true;
		ShowTutorial();
		SkillCounter = Time.time + 99999f;
		GameRunningData.m_pIns.g_TeachStep = 19;
		ProgressLogic();
		Time.timeScale = 1.0f;		
		GameRunningData.m_pIns.g_IsTutorial = true;
	}
	
	
	/// <summary>
	/// Begins the main battle tutorial at step 0 with spell casting held off and the game-speed and
	/// Cover10 covers hidden.
	/// </summary>
	void StartTutorial_Battle (){
		
		ShowTutorial();
		SkillCounter = Time.time + 99999f;
		GameSpeedCover.active = false;
		Cover10.active = false;
		GameRunningData.m_pIns.g_TeachStep = 0;
		ProgressLogic();
		GameUIController.SendMessage("HideMonsterProgress");
	}
	
	void StartTutorial_Status (){
	
		ShowTutorial();
		GameRunningData.m_pIns.g_TeachStep = 11;
		Cover10.active = true;
		ProgressLogic();
		
	}
	
	/// <summary>
	/// Jumps straight to step 12, the step that step 11 skips; FinishInputName moves on from it.
	/// </summary>
	void StartTutorial_Status_ReName (){
		ShowTutorial();
		GameRunningData.m_pIns.g_TeachStep = 12;
		Cover10.active = true;
		ProgressLogic();
	}
	
	void StartTutorial_Talent (){
		
	}
	
	/// <summary>
	/// Shows whatever g_TeachStep already holds, so it must be a valid index. Turning the bottom
	/// arrow on at once lets presses through the gate in Update only for steps whose m_IsShowUpBG
	/// entry is false.
	/// </summary>
	void StartTutorial_AllComplete (){
		
		ShowTutorial();
		ProgressLogic();
		Dialog_Next_Down.active = true;
		
	}
	
	/// <summary>
	/// Also resets g_TeachStep_Talent to -1, so any call here ends the talent tutorial as well.
	/// </summary>
	void HideTutorial ()
	{
		Debug.Log(":  GameRunningData.m_pIns.g_TeachStep_Talent  " + GameRunningData.m_pIns.g_TeachStep_Talent);
		GameRunningData.m_pIns.g_TeachStep_Talent = -1;
		TutorialGroup.SetActive(false);
	}
	
	void ShowTutorial ()
	{
		TutorialGroup.SetActive(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// Runs before the g_IsTutorial check, so the talent tutorial still advances when the main
		// one is off.
		TalentTutorial();
		
		if (!GameRunningData.m_pIns.g_IsTutorial)
		{
			return;
		}
		
		// A step of -1 marks the main tutorial as finished or not running; the talent-only entry
		// points set it so this frame logic stays idle.
		if (GameRunningData.m_pIns.g_TeachStep < 0 || GameRunningData.m_pIns.g_TeachStep > 20)
		{
			return;
		}
		
		// Scripted spells during steps 9 and 10: every SpellSKillTimeRate seconds one cast follows
		// CreateSkillType. For example, 0 casts fire and opens Babbie's dialog, 1 casts ice, 2
		// thunder, 3 fire, 4 ice, 5 thunder, and 6 or more casts fire.
		if (Time.time > SkillCounter + SpellSKillTimeRate && GameRunningData.m_pIns.m_State == UI_STATE.UI_BATTLE)
		{
			
			if (GameRunningData.m_pIns.g_TeachStep == 9 || GameRunningData.m_pIns.g_TeachStep == 10)
			{
				if (CreateSkillType == 0)
				{
					SkillManager.SendMessage("TeachFire");
					BabbieSpellMagic();
					
				}
				else if (CreateSkillType == 3)
				{
					SkillManager.SendMessage("TeachFire");
				}
				else if (CreateSkillType == 1 || CreateSkillType == 4)
				{
					SkillManager.SendMessage("TeachIce");
					
					// On the ice cast that comes while dialog 9 is up, the dialog is hidden and
					// the step moves to 10 without a press.
					if(DialogArray[9].active){
						HideTutorial();
						GameRunningData.m_pIns.g_TeachStep ++;
					}
					
				}
				else if (CreateSkillType == 2 || CreateSkillType == 5)
				{
					SkillManager.SendMessage("TeachThunder");
				}
				else
				{
					SkillManager.SendMessage("TeachFire");
				}
				
				// Restarting the timer here spaces the casts by SpellSKillTimeRate.
				SkillCounter = Time.time;
				CreateSkillType++;
				
			}
				
		}
		
		// While the step stays at 5 or 6, the condition stays true, so the teaching method runs
		// every frame and the rest of Update is skipped until a Finish method advances the step.
		if (GameRunningData.m_pIns.g_TeachStep == 5 && Time.time > m_SpeedTimeCounter + m_SpeedDeltTime/2f)
		{
			StartTeachGameSpeed_01();
			return;
		}
		
		else if (GameRunningData.m_pIns.g_TeachStep == 6 && Time.time > m_SpeedTimeCounter + m_SpeedDeltTime)
		{
			StartTeachGameSpeed_02();
			return;
		}
		
		// Turns on the Next arrow that matches the step's background once the delay has passed.
		// Steps 3 and 16 never get an arrow here, so with m_bOnlyDialog set their presses are held
		// back by the gate below.
		if (m_bOnlyDialog && Time.time > m_TimeCounter + m_NextShowTime && GameRunningData.m_pIns.g_TeachStep != 3 
			&& GameRunningData.m_pIns.g_TeachStep != 16 && DialogArray[GameRunningData.m_pIns.g_TeachStep] != null && DialogArray[GameRunningData.m_pIns.g_TeachStep].active)
		{
			if (m_IsShowUpBG[GameRunningData.m_pIns.g_TeachStep])
			{
				Dialog_Next.active = true;
				Dialog_Next_Down.active = false;
				
			}
			else
			{
				Dialog_Next.active = false;
				Dialog_Next_Down.active = true;
			} 
			
			// Pausing only after the arrow is on matters: Time.time does not advance at timeScale
			// 0, so the delay above would never pass.
			if (GameRunningData.m_pIns.g_TeachStep == 20){
				Time.timeScale = 0f;
			}
		}
		
		// Input gate: while m_bOnlyDialog is true, nothing below runs until the matching arrow is
		// on, for example for 2 s after ProgressLogic when m_NextShowTime is 2.
		if (m_IsShowUpBG[GameRunningData.m_pIns.g_TeachStep])
		{
			if (m_bOnlyDialog && !Dialog_Next.active)
			{
				return;
			}
		}
		else
		{
			if (m_bOnlyDialog && !Dialog_Next_Down.active)
			{
				return;
			}
		}
		
		// Clears the bottom arrow once dialog 9 has gone, so it does not stay on screen during the
		// spell sequence.
		if (GameRunningData.m_pIns.g_TeachStep == 9 && !DialogArray[9].active && Dialog_Next_Down.active){
			Dialog_Next_Down.active = false;
		}
		
		
		if (GameRunningData.m_pIns.g_TeachStep == 0 && GameRunningData.m_pIns.m_State == UI_STATE.UI_BATTLE)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				// Step 0 moves to 1 and step 1 moves to 2 with a press; each shows the next
				// dialog.
				GameRunningData.m_pIns.g_TeachStep += 1;
				Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep);
				ProgressLogic();
			}
		} 
		else if (GameRunningData.m_pIns.g_TeachStep == 19)
		{
			// Step 19 ends the tutorial, restores timeScale, starts enemy creation and sets the
			// step to -1, so later frames return early.
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				HideTutorial();
				Time.timeScale = 1.0f;
				GameRunningData.m_pIns.g_IsTutorial = false;
				GameUIController.SendMessage("StartCreateEnemy");					
				GameRunningData.m_pIns.g_TeachStep = -1;
			}
		}	
		else if (GameRunningData.m_pIns.g_TeachStep == 20)
		{
			// Step 20 ends the same way, resetting timeScale after the pause that was set when its
			// arrow appeared.
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				HideTutorial();
				Time.timeScale = 1.0f;
				GameRunningData.m_pIns.g_IsTutorial = false;
				GameRunningData.m_pIns.g_TeachStep = -1;
			}
		}		
		else if (GameRunningData.m_pIns.g_TeachStep == 1)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				GameRunningData.m_pIns.g_TeachStep += 1;
				Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep);
				ProgressLogic();
			}
		} 
		else if (GameRunningData.m_pIns.g_TeachStep == 2)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				// Step 2 moves to 3 and hands control to the battle: the dialog closes, enemies
				// and the monster progress bar start, and the bow and skill managers are set up.
				GameRunningData.m_pIns.g_TeachStep ++;
				HideTutorial();
				GameUIController.SendMessage("StartCreateEnemy");
				GameUIController.SendMessage("ShowMonsterProgress");
				// The bow is found by tag and only gets Init when one exists.
				GameObject c_Bow = GameObject.FindGameObjectWithTag("Bow");
				if (c_Bow != null)
				{
					c_Bow.SendMessage("Init");
				}
				BattleUIManager.SendMessage("Tutorial_Battle_TouchScreen");
				SkillManager.SendMessage("InitAll");
				SkillManager.SendMessage("Init");
				SkillManager.SendMessage("RestartAll");
				
			}
		}
		
		else if (GameRunningData.m_pIns.g_TeachStep == 3)
		{

		}
		else if (GameRunningData.m_pIns.g_TeachStep == 4)
		{

		}
		else if (GameRunningData.m_pIns.g_TeachStep == 7 && DialogArray[GameRunningData.m_pIns.g_TeachStep].active)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep);
				GameRunningData.m_pIns.g_TeachStep ++;
				// Restarting the timer and the gate makes step 8 wait its full delay before a
				// press counts.
				m_TimeCounter = Time.time;
				m_bOnlyDialog = true;
				ProgressLogic();
			}
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 8)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				// Step 8 moves to 9 and starts the scripted enemy fight; the spells in the block
				// above then drive step 9.
				GameRunningData.m_pIns.g_TeachStep ++;
				Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep);
				CreateTechEnemy();
				
				HideTutorial();
			}
		}
		
		else if (GameRunningData.m_pIns.g_TeachStep == 9 && DialogArray[GameRunningData.m_pIns.g_TeachStep].active)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				// Clearing m_bOnlyDialog lets later presses through without waiting for an arrow.
				GameRunningData.m_pIns.g_TeachStep ++;
				Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep);
				m_bOnlyDialog = false;
				HideTutorial();
				
				
			}
		}
		
		else if (GameRunningData.m_pIns.g_TeachStep == 10 && DialogArray[GameRunningData.m_pIns.g_TeachStep].active)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				GameRunningData.m_pIns.g_TeachStep ++;
				Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep);
				
				HideTutorial();
				// Step 10 moves to 11 and asks the UI controller to switch to the status screen.
				GameUIController.SendMessage("Tutorial_Turn2Status");
				Debug.Log(":   Enter Status " );
			}
		}
		
		else if (GameRunningData.m_pIns.g_TeachStep == 11)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				// Two increments take step 11 to 13, skipping the name-entry step 12.
				GameRunningData.m_pIns.g_TeachStep ++;
				GameRunningData.m_pIns.g_TeachStep ++;
				Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep);
				
				ProgressLogic();
				
			}
		}
		
		else if (GameRunningData.m_pIns.g_TeachStep == 13)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				GameRunningData.m_pIns.g_TeachStep ++;
				Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep);
				
				ProgressLogic();
				
			}
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 14)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				GameRunningData.m_pIns.g_TeachStep ++;
				Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep);
				
				
				ProgressLogic();
				
			}
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 15)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				GameRunningData.m_pIns.g_TeachStep ++;
				Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep);
				
				HideTutorial();
				// Step 15 moves to 16, stores Tutorial as 0 in PlayerPrefs and clears
				// g_IsTutorial, so Update returns early from then on.
				PlayerPrefs.SetInt("Tutorial", 0);
				GameRunningData.m_pIns.g_IsTutorial = false;
				
				
			}
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 16 && GameRunningData.m_pIns.m_State == UI_STATE.UI_TALENT)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				// Step 16 counts a press only on the talent screen and ends the tutorial without
				// changing the step.
				PlayerPrefs.SetInt("Tutorial", 0);
				GameRunningData.m_pIns.g_IsTutorial = false;
				
				HideTutorial();
			}
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 17 && GameRunningData.m_pIns.m_State == UI_STATE.UI_MENU)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				GameRunningData.m_pIns.g_TeachStep ++;
				Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep);
				
				ProgressLogic();
				
			}
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 18 && GameRunningData.m_pIns.m_State == UI_STATE.UI_MENU)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				// Step 18 finishes the menu part: it stores Level 2, marks the talent, magic and
				// weapon lessons as done, ends the tutorial and opens the menu.
				PlayerPrefs.SetInt("Level", 2);
				
				GameRunningData.m_pIns.AllComplete = false;
				
				PlayerPrefs.SetInt("TeachTalent", 1);
				PlayerPrefs.SetInt("TeachMagic", 1);
				PlayerPrefs.SetInt("TeachWeapon", 1);
				
				GameRunningData.m_pIns.g_TeachStep = -1;
				PlayerPrefs.SetInt("Tutorial", 0);
				GameRunningData.m_pIns.g_IsTutorial = false;
				HideTutorial();
				
				
				
				GameUIController.SendMessage("Invoke_Menu");
			}
		}
		
	}
	
	/// <summary>
	/// Pauses the game with presses ungated and shows the current step's dialog, which stays until
	/// TeachUseMeatFinish runs.
	/// </summary>
	void TeachUseMeat()
	{
		ShowTutorial();
		Time.timeScale = 0.0f;
		m_bOnlyDialog = false;
		Cover5.active = false;
		ProgressLogic();
	}
	
	void TeachUseMeatFinish()
	{
		
		if(GameRunningData.m_pIns.m_State != UI_STATE.UI_BATTLE){
			return;
		}
		
		ShowTutorial();
		
		// Starts the clock that the step 5 and step 6 checks in Update measure, so the speed
		// lesson follows a fixed time after this.
		m_SpeedTimeCounter = Time.time;
		GameRunningData.m_pIns.g_TeachStep++;
		Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep);
		Time.timeScale = 1.0f;
		BattleUIManager.SendMessage("Tutorial_Battle_ShowPauseButton");
		m_bOnlyDialog = false;
		
		HideTutorial();
	}
	
	/// <summary>
	/// Advances the talent step, adds 2000 Coins to PlayerPrefs and hides Babbie after
	/// ProgressLogic_Talent has shown her. With a 2 to 3 transition, the press handler for step 3
	/// then closes the talent tutorial.
	/// </summary>
	void ReadyToBattle(){
		ShowTutorial();
		
		GameRunningData.m_pIns.g_TeachStep_Talent++;
		Debug.Log(": GameRunningData.m_pIns.g_TeachSte   " + GameRunningData.m_pIns.g_TeachStep_Talent);
		
		m_bOnlyDialog = true;
		
		ProgressLogic_Talent();
		m_TimeCounter = Time.time;
		
		Babbie.SetActiveRecursively(false);
		BabbieName.active = false;
		
		PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 2000);
		
		TalentManager.SendMessage("FreshState");
	}
	
	/// <summary>
	/// Ends the magic lesson and adds 10 Gems; g_TeachStep_Talent is -1 both before and after
	/// HideTutorial.
	/// </summary>
	void RutorialGift_02_Finish(){
		
		GameRunningData.m_pIns.g_TeachStep_Talent = -1;
		Debug.Log(": GameRunningData.m_pIns.g_TeachSte   " + GameRunningData.m_pIns.g_TeachStep_Talent);
		
		HideTutorial();
		
		PlayerPrefs.SetInt("TeachMagic", 1);
		PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 10);
		
		TalentManager.SendMessage("FreshState");
	}
	
	/// <summary>
	/// Sets Weapon_03_Level to 1 in PlayerPrefs and advances the talent step; after
	/// StartTeachWeapon this is 7 to 8, the step at which a press moves on.
	/// </summary>
	void RutorialGift_03(){
		PlayerPrefs.SetInt("Weapon_03_Level", 1);
		GameRunningData.m_pIns.g_TeachStep_Talent++;
		
		TalentManager.SendMessage("ShowTab_02");
		TalentManager.SendMessage("TeachWeaponUI");
		
		ProgressLogic_Talent();
		m_TimeCounter = Time.time;
		m_bOnlyDialog = true;
	}
	
	/// <summary>
	/// Advances the main step after a skill lesson and resumes normal time; it does nothing outside
	/// the battle state.
	/// </summary>
	void TeachSkillFinish()
	{
		if(GameRunningData.m_pIns.m_State != UI_STATE.UI_BATTLE){
			return;
		}
		ShowTutorial();
		GameRunningData.m_pIns.g_TeachStep++;
		Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep);
		Time.timeScale = 1.0f;
		m_bOnlyDialog = false;
		BattleUIManager.SendMessage("Tutorial_Battle_ShowHPMP");
		HideTutorial();
		
	}
	
	/// <summary>
	/// Pauses for the game-speed lesson without changing the step; Update calls this while the step
	/// is 5.
	/// </summary>
	void StartTeachGameSpeed_01()
	{
		if(GameRunningData.m_pIns.m_State != UI_STATE.UI_BATTLE){
			return;
		}
		
		ShowTutorial();
		BattleUIManager.SendMessage("Tutorial_Battle_ShowGameSpeedButton");
		Time.timeScale = 0.0f;
		m_bOnlyDialog = false;
		ProgressLogic();
	}
	
	/// <summary>
	/// Advances the step, for example 5 to 6, and restarts m_SpeedTimeCounter so step 6 waits its
	/// full m_SpeedDeltTime.
	/// </summary>
	void TeachGameSpeed01Finish()
	{
		if(GameRunningData.m_pIns.m_State != UI_STATE.UI_BATTLE){
			return;
		}
		
		ShowTutorial();
		GameRunningData.m_pIns.g_TeachStep++;
		Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep);
		Time.timeScale = 1.0f;
		m_bOnlyDialog = false;
		m_SpeedTimeCounter = Time.time;
		HideTutorial();
		
		GameSpeedCover.active = true;
		
	}
	
	/// <summary>
	/// Works like StartTeachGameSpeed_01 but for step 6, and hides GameSpeedCover so the button can
	/// be reached.
	/// </summary>
	void StartTeachGameSpeed_02()
	{
		if(GameRunningData.m_pIns.m_State != UI_STATE.UI_BATTLE){
			return;
		}
		
		ShowTutorial();
		
		Time.timeScale = 0.0f;
		m_bOnlyDialog = false;
		
		ProgressLogic();
		
		
		
		GameSpeedCover.active = false;
		
	}
	
	/// <summary>
	/// Ends the speed lesson; m_bOnlyDialog is set twice and ends up false.
	/// </summary>
	void TeachGameSpeed02Finish()
	{
		if(GameRunningData.m_pIns.m_State != UI_STATE.UI_BATTLE){
			return;
		}
		
		ShowTutorial();
		GameRunningData.m_pIns.g_TeachStep++;
		Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep);
		Time.timeScale = 1.0f;
		m_bOnlyDialog = true;
		m_TimeCounter = Time.time;
		m_SpeedTimeCounter = Time.time;
		Debug.Log(":  m_SpeedTimeCounter  " + m_SpeedTimeCounter);
		
		m_bOnlyDialog = false;
		
		HideTutorial();
		
		GameRunningData.m_pIns.g_IsTutorial = true;
	}
	
	/// <summary>
	/// Pauses and shows the current step's dialog for a skill lesson; TeachSkillFinish resumes.
	/// </summary>
	void StartTeachSkill()
	{
		if(GameRunningData.m_pIns.m_State != UI_STATE.UI_BATTLE){
			return;
		}
		
		ShowTutorial();
		
		Time.timeScale = 0.0f;
		m_bOnlyDialog = false;
		ProgressLogic();
	}
	
	/// <summary>
	/// Shows the dialog for g_TeachStep, which must be a valid index into m_IsShowUpBG and
	/// DialogArray. Both arrows are switched off, so each new dialog waits its full delay again.
	/// </summary>
	void ProgressLogic(){
		Dialog_Next.active = false;
		Dialog_Next_Down.active = false;
		
		// Babbie is switched back on here because several talent paths hide her.
		Babbie.SetActiveRecursively(true);
		BabbieName.active = true;
		
		if (m_IsShowUpBG[GameRunningData.m_pIns.g_TeachStep])
		{
			Dialog_BG.active = true;
			Dialog_BG_Down.active = false;
		}
		else
		{
			Dialog_BG.active = false;
			Dialog_BG_Down.active = true;
		} 
			
		// Restarts the Next-arrow delay for this dialog.
		m_TimeCounter = Time.time;
		// All dialogs are switched off first, so only the current step's dialog stays on.
		for (int i = 0; i < DialogArray.Length; i++)
		{
			if (DialogArray[i] != null)
			{
				DialogArray[i].SetActiveRecursively(false);
			}
		}
		if (DialogArray[GameRunningData.m_pIns.g_TeachStep] != null)
		{
			DialogArray[GameRunningData.m_pIns.g_TeachStep].SetActiveRecursively(true);
		}
		// Sets whether presses wait for the arrow: true for most steps and false for 5 and 6.
		// Steps 9 and 15 have no branch and keep the value already set.
		if (GameRunningData.m_pIns.g_TeachStep == 0)
		{
			m_bOnlyDialog = true;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 1)
		{
			m_bOnlyDialog = true;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 2)
		{
			m_bOnlyDialog = true;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 3)
		{
			m_bOnlyDialog = true;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 4)
		{
			m_bOnlyDialog = true;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 5)
		{
			m_bOnlyDialog = false;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 6)
		{
			m_bOnlyDialog = false;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 7)
		{
			m_bOnlyDialog = true;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 8)
		{
			m_bOnlyDialog = true;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 10)
		{
			m_bOnlyDialog = true;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 11)
		{
			m_bOnlyDialog = true;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 12)
		{
			m_bOnlyDialog = true;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 13)
		{
			m_bOnlyDialog = true;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 14)
		{
			m_bOnlyDialog = true;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 16)
		{
			m_bOnlyDialog = true;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 17)
		{
			m_bOnlyDialog = true;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 18)
		{
			m_bOnlyDialog = true;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 19)
		{
			m_bOnlyDialog = true;
		}
		else if (GameRunningData.m_pIns.g_TeachStep == 20)
		{
			m_bOnlyDialog = true;
		}
	}
	
	/// <summary>
	/// Moves on from the name-entry step, but only while the main tutorial is running.
	/// </summary>
	void FinishInputName()
	{
		if (GameRunningData.m_pIns.g_IsTutorial)
		{
			GameRunningData.m_pIns.g_TeachStep ++;
			Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep);
				
			ProgressLogic();
		}
	}
	
	void FreshUI()
	{
	
	}
	
	void OnGUI (){


	
	}
	
	void TouchScreen ()
	{
	}
	
	public void Invoke_BackMain ()
	{
	}
	
	public void Invoke_BackToLogo ()
	{
	}
	
	public void Invoke_QuitGame ()
	{
	}
	
	public void Invoke_EnterStatus ()
	{
	}
	
	/// <summary>
	/// Sets up the scripted enemy fight: fixed player stats go into GameRunningData, the bow is
	/// replaced and the enemy manager is asked for its enemy.
	/// </summary>
	void CreateTechEnemy ()
	{
		Debug.Log(":  CreateTechEnemy  ");
		CreateSkillType = 0;
		
		GameRunningData.m_pIns.TalentHP = 500;
		GameRunningData.m_pIns.WeaponRate =  0.2f;
		GameRunningData.m_pIns.CriticalRate = 50;
		GameRunningData.m_pIns.JiTuiTime = 0.1f;
		GameRunningData.m_pIns.MultiArrowDamage = 100;
		
		BowManager.SendMessage("RemoveBow");
		BowManager.SendMessage("CreateTechBow");
		EnemyManager.SendMessage("GetTeachEnemyInfo");
		
		// Starting the timer now means the first scripted spell (fire, with Babbie's dialog) comes
		// SpellSKillTimeRate seconds later.
		SkillCounter = Time.time;
	}
	
	void FinishTechEnemy ()
	{
		ShowTutorial();
		Time.timeScale = 1.0f;
		m_bOnlyDialog = true;
		m_TimeCounter = Time.time;
		// Pushing the timer far ahead stops the scripted spells.
		SkillCounter = Time.time + 999999f;
		
		Debug.Log(":  StartTeachEnemy_01 " + GameRunningData.m_pIns.g_TeachStep);
		m_bOnlyDialog = true;
		ProgressLogic();
		
		GameRunningData.m_pIns.m_CurrentStage = 2;
	}
	
	/// <summary>
	/// Starts the scripted enemy sequence: plays music index 3, hides battle UI and shows the
	/// current dialog.
	/// </summary>
	void StartTeachEnemy_01 (){
		
		ShowTutorial();
		
		MusicController.m_pIns.PlayMusicByIndex(3,true);
		
		BattleUIManager.SendMessage("TechEnemyBattleHideUI");
		Time.timeScale = 1.0f;
		m_TimeCounter = Time.time;
		// Pushing this far ahead keeps the step 5 and step 6 speed timers from firing during the
		// enemy sequence.
		m_SpeedTimeCounter = Time.time + 999999f;
		m_bOnlyDialog = true;
		ProgressLogic();
		GameRunningData.m_pIns.m_CurrentStage = 500;
		EnemyManager.SendMessage("ResetLogic");
	}
	
	/// <summary>
	/// Shows the current dialog, here reached from step 9, at timeScale 0.6, so the battle keeps
	/// running slowly behind it.
	/// </summary>
	void BabbieSpellMagic ()
	{
		ShowTutorial();
		Time.timeScale = 0.6f;
		m_bOnlyDialog = true;
		ProgressLogic();
	}
	
	/// <summary>
	/// Per-frame driver for the talent tutorial. It runs only on the talent screen, while no daily
	/// bonus is showing and while g_TeachStep_Talent is 0 or more.
	/// </summary>
	void TalentTutorial(){
		
		if(GameRunningData.m_pIns.ShowDailyBonus){
			return;
		}
		
		if(GameRunningData.m_pIns.m_State != UI_STATE.UI_TALENT){
			return;
		}
		
		
		
		if (GameRunningData.m_pIns.g_TeachStep_Talent < 0)
		{
			return;
		}
		
		// Switches off every main dialog each frame so none of them shows over the talent dialogs.
		for (int i = 0; i < DialogArray.Length; i++)
		{
			if (DialogArray[i] != null)
			{
				DialogArray[i].SetActive(false);
			}
		}
		
		// Same arrow and gate logic as in Update, but using the talent arrays and talent step.
		if (m_bOnlyDialog && Time.time > m_TimeCounter + m_NextShowTime && TalentTutorialDialogArray[GameRunningData.m_pIns.g_TeachStep_Talent].active)
		{
			if (m_IsShowUpBG_Talent[GameRunningData.m_pIns.g_TeachStep_Talent])
			{
				Dialog_Next.active = true;
				Dialog_Next_Down.active = false;
				
			}
			else
			{
				Dialog_Next.active = false;
				Dialog_Next_Down.active = true;
			} 
		}
		
		if (m_IsShowUpBG_Talent[GameRunningData.m_pIns.g_TeachStep_Talent])
		{
			if (m_bOnlyDialog && !Dialog_Next.active)
			{
				return;
			}
		}
		else
		{
			if (m_bOnlyDialog && !Dialog_Next_Down.active)
			{
				return;
			}
		}
		
		// Only steps 0, 3, 4, 8 and 10 take a press here; the others are advanced by the
		// FinishUpgrade*, ReadyToBattle, RutorialGift_03 and FinishWeapon methods.
		if (GameRunningData.m_pIns.g_TeachStep_Talent == 0)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep_Talent);
				GameRunningData.m_pIns.g_TeachStep_Talent ++;
				
				m_bOnlyDialog = false;
				ProgressLogic_Talent();
				TalentManager.SendMessage("TeachTalentUI");
			}
		} 
		else if (GameRunningData.m_pIns.g_TeachStep_Talent == 3)
		{
			// Step 3 ends the talent lesson, stores TeachTalent as 1 and asks the UI controller to
			// start play; unlike the other steps it plays no click sound.
			if (Input.GetButtonDown("Fire1"))
			{
				ShowTutorial();
				GameRunningData.m_pIns.g_TeachStep_Talent = -1;
				Debug.Log(": GameRunningData.m_pIns.g_TeachSte   " + GameRunningData.m_pIns.g_TeachStep_Talent);
				HideTutorial();
				
				PlayerPrefs.SetInt("TeachTalent", 1);
				GameUIController.SendMessage("TalentPlay");
			}
		}
		else if (GameRunningData.m_pIns.g_TeachStep_Talent == 4)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep_Talent);
				GameRunningData.m_pIns.g_TeachStep_Talent ++;
				m_bOnlyDialog = false;
				ProgressLogic_Talent();
			}
		}
		else if (GameRunningData.m_pIns.g_TeachStep_Talent == 8)
		{
			if (Input.GetButtonDown("Fire1"))
			{
				Debug.Log(":  GameRunningData.m_pIns.g_TeachStep_Talent  " + GameRunningData.m_pIns.g_TeachStep_Talent);
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				
				m_bOnlyDialog = false;
				GameRunningData.m_pIns.g_TeachStep_Talent ++;
				ProgressLogic_Talent();
			}
		}
		else if (GameRunningData.m_pIns.g_TeachStep_Talent == 10)
		{
			// Step 10 ends the weapon lesson, stores TeachWeapon as 1 and opens the weapon shop.
			if (Input.GetButtonDown("Fire1"))
			{
				Debug.Log(":  GameRunningData.m_pIns.g_TeachStep_Talent  " + GameRunningData.m_pIns.g_TeachStep_Talent);
				SoundController.m_pIns.PlaySoundByName("Button_Menu");
				PlayerPrefs.SetInt("TeachWeapon", 1);
				GameRunningData.m_pIns.g_TeachStep_Talent = -1;
				HideTutorial();
				TalentManager.SendMessage("OpenWeaponShop");
			}
		}
	
	}
	
	/// <summary>
	/// Starts the talent lesson at talent step 0.
	/// </summary>
	void StartTeachTalent (){
	
		// Sets the main step to -1 while g_IsTutorial is true, so Update skips the main steps and
		// only TalentTutorial runs.
		GameRunningData.m_pIns.g_TeachStep = -1;
		GameRunningData.m_pIns.g_IsTutorial = true;
		ShowTutorial();
		GameRunningData.m_pIns.g_TeachStep_Talent = 0;
		Debug.Log(":   GameRunningData.m_pIns.g_TeachStep_Talent &&&&&&&& " + GameRunningData.m_pIns.g_TeachStep_Talent);
		m_TimeCounter = Time.time;
		m_bOnlyDialog = true;
		TalentManager.SendMessage("InitUI");
		TalentManager.SendMessage("TeachTalentUI");
		ProgressLogic_Talent();
	}
	
	/// <summary>
	/// Starts the magic lesson at talent step 4; a press moves it to 5 and FinishUpgradeMagic then
	/// to 6.
	/// </summary>
	void StartTeachMagic (){
		GameRunningData.m_pIns.g_IsTutorial = true;
		ShowTutorial();
		GameRunningData.m_pIns.g_TeachStep_Talent = 4;
		
		m_TimeCounter = Time.time;
		m_bOnlyDialog = true;
		TalentManager.SendMessage("InitUI");

		TalentManager.SendMessage("TeachMagicUI");
		ProgressLogic_Talent();
	}
	
	/// <summary>
	/// Starts the weapon lesson at talent step 7 with presses ungated.
	/// </summary>
	void StartTeachWeapon (){
		GameRunningData.m_pIns.g_IsTutorial = true;
		ShowTutorial();
		GameRunningData.m_pIns.g_TeachStep_Talent = 7;
		m_TimeCounter = Time.time;
		m_bOnlyDialog = false;
		
		ProgressLogic_Talent();
		
		
		
		// After ProgressLogic_Talent, the arrows, Babbie and both backgrounds are switched off
		// again, leaving only the step's dialog object on screen.
		Dialog_Next.active = false;
		Dialog_Next_Down.active = false;
		
		Babbie.SetActiveRecursively(false);
		BabbieName.active = false;
		
		
		Dialog_BG.active = false;
		Dialog_BG_Down.active = false;
		
		Debug.Log(":   StartTeachWeapon ");
	}
	
	/// <summary>
	/// Advances the talent step after an upgrade, for example 1 to 2, and leaves only that step's
	/// dialog object visible; ReadyToBattle moves on from there.
	/// </summary>
	void FinishUpgradeTalent()
	{
		
		ShowTutorial();
		
		GameRunningData.m_pIns.g_TeachStep_Talent++;
		Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep_Talent);
		
		m_bOnlyDialog = false;
		
		ProgressLogic_Talent();
		
		Dialog_Next.active = false;
		Dialog_Next_Down.active = false;
		
		Babbie.SetActiveRecursively(false);
		BabbieName.active = false;
		
		Dialog_BG.active = false;
		Dialog_BG_Down.active = false;
		
		
	}
	
	/// <summary>
	/// Like FinishUpgradeTalent for the magic lesson, for example 5 to 6.
	/// </summary>
	void FinishUpgradeMagic(){
		ShowTutorial();
		
		m_bOnlyDialog = false;
		
		GameRunningData.m_pIns.g_TeachStep_Talent++;
		Debug.Log(":  GameRunningData.m_pIns.g_TeachStep_Talent  " + GameRunningData.m_pIns.g_TeachStep_Talent);
		
		ProgressLogic_Talent();
		
		Dialog_Next.active = false;
		Dialog_Next_Down.active = false;
		
		Babbie.SetActiveRecursively(false);
		BabbieName.active = false;
		
		
		
		
		Dialog_BG.active = false;
		Dialog_BG_Down.active = false;
	}
	
	/// <summary>
	/// Advances the talent step, for example 9 to 10, with presses gated, so the press that ends
	/// the weapon lesson waits for its arrow.
	/// </summary>
	void FinishWeapon(){
		ShowTutorial();
		m_bOnlyDialog = true;
		GameRunningData.m_pIns.g_TeachStep_Talent++;
		ProgressLogic_Talent();
	}
	
	/// <summary>
	/// Closes the talent tutorial and stores TeachTalent as 1; the ShowTutorial and HideTutorial
	/// pair leaves the group hidden.
	/// </summary>
	void StartBattle(){
		ShowTutorial();
		GameRunningData.m_pIns.g_TeachStep_Talent = -1;
		HideTutorial();
		PlayerPrefs.SetInt("TeachTalent", 1);
	}
	
	void StartShop(){
		ShowTutorial();
		GameRunningData.m_pIns.g_TeachStep_Talent = -1;
		HideTutorial();
		PlayerPrefs.SetInt("TeachTalent", 1);
	}
	
	
	/// <summary>
	/// Talent version of ProgressLogic: it switches on the current talent dialog, picks the
	/// background from m_IsShowUpBG_Talent and restarts the arrow delay. g_TeachStep_Talent must be
	/// a valid index into both talent arrays.
	/// </summary>
	void ProgressLogic_Talent(){
		
		Debug.Log(":  ProgressLogic_Talent  ");
		
		Dialog_Next.active = false;
		Dialog_Next_Down.active = false;
		
		Babbie.SetActiveRecursively(true);
		BabbieName.active = true;
		
		if (m_IsShowUpBG_Talent[GameRunningData.m_pIns.g_TeachStep_Talent])
		{
			Dialog_BG.active = true;
			Dialog_BG_Down.active = false;
		}
		else
		{
			Dialog_BG.active = false;
			Dialog_BG_Down.active = true;
		} 
			
		m_TimeCounter = Time.time;
		
		
		
		
		if (TalentTutorialDialogArray[GameRunningData.m_pIns.g_TeachStep_Talent] != null)
		{
			TalentTutorialDialogArray[GameRunningData.m_pIns.g_TeachStep_Talent].SetActiveRecursively(true);
		}
		
		// Switches off every other talent dialog while leaving the current one on.
		for (int i = 0; i < TalentTutorialDialogArray.Length; i++)
		{
			if (GameRunningData.m_pIns.g_TeachStep_Talent != i && TalentTutorialDialogArray[i] != null)
			{
				TalentTutorialDialogArray[i].SetActiveRecursively(false);
			}
		}
		
		if (TalentTutorialDialogArray[GameRunningData.m_pIns.g_TeachStep_Talent] != null)
		{
			TalentTutorialDialogArray[GameRunningData.m_pIns.g_TeachStep_Talent].SetActiveRecursively(true);
		}
	}
}
