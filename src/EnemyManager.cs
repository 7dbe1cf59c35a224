using UnityEngine;
using System.Collections.Generic;

public class EnemyManager : MonoBehaviour {
	public static EnemyManager m_pInstance = null;

	private float m_CreateTimer;

	public GameObject[] EnemyData;
	public int m_CurrentSpawnCounter;
	private int m_CurrentWaveCreateEnemyCount;
	private LevelLogicInfo m_LevelLogicInfo;

	public List<GameObject> m_AliveEnemyList;

	public GameObject m_LeftWall;
	public GameObject m_RightWall;
	public GameObject m_Fence;

	public UISlider EnemyProgressBar;

	private List<TimerSpawn> m_TimerList;
	public List<int> m_SpawnNumList;
	public List<GameObject> m_PreloadEnemy;
	public List<GameObject> m_DeadEnemy;
	private GameObject tempGameObject;

	public int m_PositionDepthBase = 150;
	private int m_StepDistance = 32;
	private int m_Steps = 60;
	/**********************for new create enemy logic*/
	private float nCreateRate; //create enemy rate
	private bool bCreateBoss; // create boss flag
	private bool bNextLevel; // next level flag
	private float m_RateAdjust = 1f;
	private bool teachEnemy ;//this para is used to change the number of pre-load enemy
	private bool EnterResult;// this para is used to make the UI enter result page
	private float EnterResultCounter;// this para is used to make the UI enter result page
	private string EnemyTypeName; // this para is used to destory active enemy
	private float RowDistanse = 0.5f; // the distance of SuperWave for delay.
	/**********************for SuperWave**************/
	private int m_X,m_Y; // X = rows,Y = line.
	private float RowCounter; // the counter of SuperWave for delay.
	private int CurrentRow; // the current number of SuperWave row.
	private int m_SuperWave;
	private bool m_SuperWaveCreating;
	void Awake()
	{
		m_pInstance = this;
		m_AliveEnemyList = new List<GameObject>();
		m_TimerList = new List<TimerSpawn>();
		m_SpawnNumList = new List<int>();
		ResetLogic();
		if( m_Fence != null )
		{
			// the steps from m_Fence to the bottom 
			m_StepDistance = (int)( Common.ENEMY_SPAWN_TOP - m_Fence.transform.position.y ) / m_Steps;
		}
	}

	private void ResetLogic()
	{
		// Pushing RowCounter far ahead keeps the super-wave branch in Update idle until
		// CreateEnemyWave sets it to the current time.
		RowCounter =  Time.time + 99999f; // set a big number so it can not auto-work before initialize.
		bNextLevel = false;
		GameRunningData.m_pIns.bGameOver = false;
		m_CurrentSpawnCounter = 0;
		foreach( GameObject enemy in m_AliveEnemyList )
		{
			Destroy( enemy );
		}
		m_AliveEnemyList.Clear();
		m_SpawnNumList.Clear();
		GameObject go_Debug = GameObject.FindGameObjectWithTag("Debug");
		// Requires an object tagged "Debug" in the scene; without it the lookup returns null and
		// this call throws.
		go_Debug.SendMessage("FreshWaveNumber", m_CurrentSpawnCounter);
		go_Debug.SendMessage("ResetTime");
	}

	/**
	 * get the current stage enemie list
	 * */
	public void GetEnemyInfo()
	{
		teachEnemy = false ;
		//select the stage information
		
		// clamp the Level to the last stage
		if(PlayerPrefs.GetInt("Level") > GameRunningData.m_pIns.MAX_STAGE -1){

			PlayerPrefs.SetInt("Level",GameRunningData.m_pIns.MAX_STAGE - 1);
		}
		int Level = PlayerPrefs.GetInt("Level");
		switch(Level)
		{
			default:
				m_LevelLogicInfo = LevelStaticData.GetSingleton().GetLevelInfo(Level);
				// Spreads roughly 60 seconds over all waves; for Level 10 with 12 waves, (60 + 1)
				// / 12 is about 5.08 s, then 0.8 times that is about 4.07 s.
				nCreateRate = (60f+(Level*0.1f))/m_LevelLogicInfo.m_SpawnInfo.Length;
			break;
			
		}
		
		nCreateRate *= 0.8f;
		//add the information for new create logical
		
		m_CreateTimer = Time.time - nCreateRate + 1f; // let the Create Method can be used at the beginning
		/*****************************/
		
		AddProloadToDeadList();
		AddEnenmyFromSceneToDeadList();
		DeadListCheck();
	}
	public void GetTeachEnemyInfo()
	{
		Debug.Log(":  GetTeachEnemyInfo  ");
		//reset all the logic params.
		teachEnemy = true ;
		ResetLogic();
		m_LevelLogicInfo = LevelStaticData.GetSingleton().GetTeachLevelInfo();
		//create enemy counter interval time
		nCreateRate = 35f/m_LevelLogicInfo.m_SpawnInfo.Length;
		/*****************************/

		AddProloadToDeadList();
		AddEnenmyFromSceneToDeadList();
		DeadListCheck();
		// Tutorial starts spawning at once; the normal path waits for a separate NextLevel call.
		NextLevel();
	}
	/**
	 * at the first wave enemy time will change the flag and prepare to create next wave
	 * */
	public void NextLevel()
	{
		GameRunningData.m_pIns.m_Killed = 0;
		GameRunningData.m_pIns.TotalCreated = 0;
		bNextLevel = true;
		m_CurrentSpawnCounter = 0;
		m_CurrentWaveCreateEnemyCount = 0;
		// to set some params for next creating wave
		m_RateAdjust = 1f;
		bCreateBoss = false;

		if (m_LevelLogicInfo != null) {
			GameRunningData.m_pIns.g_MaxWave = m_LevelLogicInfo.m_SpawnInfo.Length;
		}
	}
	void Start () 
	{
		EnterResult = false ;
	}

	private void CheckStageClear()
	{
		// Stage is clear only after every wave has been started and every created enemy counted as
		// killed; EnterResult stops this from firing again during the 5-second delay.
		if(bNextLevel &&!EnterResult && !GameRunningData.m_pIns.gLoading &&  !GameRunningData.m_pIns.g_IsTutorial
		   && m_CurrentSpawnCounter >= GameRunningData.m_pIns.g_MaxWave
		   && GameRunningData.m_pIns.m_Killed >= GameRunningData.m_pIns.TotalCreated
		   ){
			int Level = PlayerPrefs.GetInt("Level");
			// A boss stage (every tenth, and stage 4 for the boss tutorial) brings its boss once the
			// waves are cleared.
			if( !bCreateBoss && ( Level % 10 == 0 || Level == 4 ) ) { CreateBoss(); return; }
			EnterResult = true ;
			EnterResultCounter = Time.time;
		}
	}
	
	/**
	 * the kernel handle logic for create enemies
	 * */
	void Update () 
	{
		CheckStageClear();
		// Result screen opens 5 seconds after clearing; gLoading is set first so CheckStageClear
		// cannot re-arm.
		if( EnterResult && Time.time > EnterResultCounter+5f){
			EnterResult = false ;	
			GameRunningData.m_pIns.gLoading = true;
			GameObject go_UIController= GameObject.Find( "UIController" );
			go_UIController.SendMessage( "EnemyManagerCall" );
		}
		
		if ( GameRunningData.m_pIns.bGameOver || !bNextLevel)
			return;
		
		if (m_LevelLogicInfo == null) {
			Debug.Log(": m_LevelLogicInfo == null   ");
			return;
		}
				
		// No spawning outside battle, during tutorial steps below 3, or at tutorial step 19.
		if( GameRunningData.m_pIns.m_State != UI_STATE.UI_BATTLE || 
		   ( GameRunningData.m_pIns.g_IsTutorial && GameRunningData.m_pIns.g_TeachStep < 3 ) || GameRunningData.m_pIns.g_TeachStep == 19
		   )
			return;
		//add new spawn logic
		if( Time.time >= m_CreateTimer + nCreateRate * m_RateAdjust && m_CurrentSpawnCounter <= m_LevelLogicInfo.m_SpawnInfo.Length - 1)
		{
			// A boss level spawns nothing until CreateBoss has set bCreateBoss and swapped in the
			// boss wave list.
			if( ( m_LevelLogicInfo.m_BossLevel && bCreateBoss )||!m_LevelLogicInfo.m_BossLevel)
			{
				CreateEnemyWave();
				
				ProcessTimer();

				// Next interval is jittered by up to one second either way, measured from now.
				float temp = Random.value;
				if(temp > 0.5){
					m_CreateTimer = Time.time - Random.Range(0.5f, 1f);
				}else{
					m_CreateTimer = Time.time + Random.Range(0.5f, 1f);
				}

			}else{

			}
		}
		//add super wave.
		if(Time.time > RowCounter + RowDistanse && CurrentRow < m_X && !m_LevelLogicInfo.m_BossLevel && !bCreateBoss){
			
			if(m_SuperWave > m_LevelLogicInfo.m_SpawnInfo.Length - 1){//for add super wave,its interval rate and enemy spawn interval rate are different.
				return;
			}
			SuperWave();
		}
	}

	private void ProcessTimer()
	{
		// Removing at i shifts the next entry into slot i, so that entry is skipped this pass.
		for( int i = 0; i < m_TimerList.Count; i++ )
		{
			m_TimerList[ i ].Update();
			if( !m_TimerList[ i ].IsEnable() )
			{
				m_TimerList.RemoveAt( i );
			}
		}
	}
	
	private void ProcessEnemySpawn()
	{
		if (m_LevelLogicInfo == null) {
			return;
		}
		
	}
	// spawn the SuperWave Enemy
	private void CreateSuperWaveEnemy( int HNum, int VNum, int Type )
	{
		// Ensures one instance of this type is in the preload list before it is looked up by name.
		CheckPreloadEnemy( Type );
		if( Type == 18 )
		{
			EnemyTypeName = "EnemyYuanshiren(Clone)";
		}else if( Type == 19 )
		{
			EnemyTypeName = "EnemyBaoZi(Clone)";
		}else if( Type == 20 )
		{
			EnemyTypeName = "EnemyYeZhu(Clone)";
		}else if( Type == 21 )
		{
			EnemyTypeName = "EnemyTouShiYuanShiRen1(Clone)";
		}else if( Type == 22 )
		{
			EnemyTypeName = "EnemyFeiLong(Clone)";
		}else if( Type == 23 )
		{
			EnemyTypeName = "EnemyXingXing(Clone)";
		}else if( Type == 24 )
		{
			EnemyTypeName = "EnemyTouShiChe1(Clone)";
		}else if( Type == 25 )
		{
			EnemyTypeName = "EnemyYuanshirenBoss1(Clone)";
		}else if( Type == 26 )
		{
			EnemyTypeName = "EnemyYuanshirenBoss2(Clone)";
		}else if( Type == 27 )
		{
			EnemyTypeName = "EnemyYuanshirenBoss3(Clone)";
		}else if( Type == 28 )
		{
			EnemyTypeName = "EnemyYuanshirenBoss4(Clone)";
		}else if( Type == 29 )
		{
			EnemyTypeName = "EnemyYuanshirenBoss5(Clone)";
		}else
		{
			EnemyTypeName = string.Empty;
		}
		// If no name matches, index 0 is used, so another preloaded enemy type may be spawned
		// instead.
		int preloadEnemyNum = 0;
		for(int ii = 0;ii<m_PreloadEnemy.Count;ii++){
			if( m_PreloadEnemy[ ii ] != null )
				if( m_PreloadEnemy[ii].name == EnemyTypeName )
				{
					preloadEnemyNum = ii ;
					break;
				}
		}
		m_PreloadEnemy[ preloadEnemyNum ].SendMessage ( "SetMove" );
		// x comes from VNum and y from the lane: lane HNum sits at ENEMY_SPAWN_MIN_X + HNum *
		// ENEMY_SPAWN_ROW_WIDTH.
		m_PreloadEnemy[ preloadEnemyNum ].transform.position = new Vector3((float)(VNum),( Common.ENEMY_SPAWN_MIN_X + HNum * Common.ENEMY_SPAWN_ROW_WIDTH ), 0 );

		m_PreloadEnemy[ preloadEnemyNum ].SendMessage( "Init" );
		m_PreloadEnemy[ preloadEnemyNum ].tag = "Enemy";
		AddEnemy( m_PreloadEnemy[ preloadEnemyNum ] );

		m_PreloadEnemy.RemoveAt( preloadEnemyNum );

		m_CurrentWaveCreateEnemyCount++;
		GameRunningData.m_pIns.TotalCreated++;
	}
	/**SuperWave The merchant requirements*/
	private void SuperWave(){// Spawn the enemy by line.
			// Increments before the bounds check, so a call that returns early still uses up a
			// row.
			CurrentRow++; //the row that Spawn the enemy
			if(m_SuperWave > m_LevelLogicInfo.m_SpawnInfo.Length -1){
				return;
			}
			SpawnInfo SuperWaveSpawnInfo = m_LevelLogicInfo.m_SpawnInfo[ m_SuperWave ];
		RowCounter = Time.time;
		int currentSpawnLine = -1 ;
		List<int> SuperWaveSpawnNumList = new List<int>() ;
		SuperWaveSpawnNumList.Clear();
		// Seven lanes, 0 to 6; each enemy takes a lane out of the pool, and the pool refills when
		// empty.
		for(int ii = 0;ii<7;ii++){
			SuperWaveSpawnNumList.Add(ii);
		}
		int TotalNum = 0;
		//the ennemy number of spawn in one row.
		if( !bCreateBoss ){
			TotalNum = m_Y ;
			// From 22 up the last row holds only what is left of the seven-wide rows.
			if( CurrentRow == m_X && SuperWaveSpawnInfo.m_EnemyCount >= 22 ){
				TotalNum = SuperWaveSpawnInfo.m_EnemyCount - m_Y * ( m_X - 1 );
			}
		}else{
			TotalNum = m_LevelLogicInfo.m_SpawnInfo[m_SuperWave].m_EnemyCount ;
		}
		for(int i = 0; i<TotalNum ; i++){
			if(SuperWaveSpawnNumList.Count == 0){
				for(int ii = 0;ii<7;ii++){
					SuperWaveSpawnNumList.Add(ii);
				}
			}
			//if the number is too little ,it will spawn in the center.
			int HNum ;
			// Two or fewer enemies pick lanes at random; larger groups take the middle of what is
			// left, so they fill outward from the centre.
			if(SuperWaveSpawnInfo.m_EnemyCount <= 2){
				HNum = Random.Range(0, SuperWaveSpawnNumList.Count);
			}else{
				HNum = SuperWaveSpawnNumList.Count /2 ;
			}
			currentSpawnLine = SuperWaveSpawnNumList[HNum];
			SuperWaveSpawnNumList.RemoveAt(HNum);

			CreateSuperWaveEnemy( currentSpawnLine, Common.ENEMY_SPAWN_TOP, SuperWaveSpawnInfo.m_Type );
		}
	}
	/**the main logic for spawn enemy not used the superWave*/
	void CreateEnemyWave()
	{
		if(m_CurrentSpawnCounter > m_LevelLogicInfo.m_SpawnInfo.Length - 1)
		{
			return;		
		} 
		GameObject go_Debug = GameObject.FindGameObjectWithTag("Debug");
		go_Debug.SendMessage("FreshWaveNumber", m_CurrentSpawnCounter);
		SpawnInfo NormalSpawnInfo = m_LevelLogicInfo.m_SpawnInfo[ m_CurrentSpawnCounter ];
		int currentSpawnLine = -1 ;
		m_SpawnNumList.Clear();
		for(int ii = 0;ii<7;ii++){
			m_SpawnNumList.Add(ii);
		}
		if( NormalSpawnInfo != null && m_LevelLogicInfo != null) 
		{
			// Super-wave waves, and the last wave of a non-boss level, are laid out as a grid by
			// Count and SuperWave instead of being spawned one by one.
			if( ( NormalSpawnInfo.m_bSuperWave || m_CurrentSpawnCounter == m_LevelLogicInfo.m_SpawnInfo.Length - 1) && !m_LevelLogicInfo.m_BossLevel){
					Count(NormalSpawnInfo.m_EnemyCount);
					CurrentRow = 0 ;
					m_SuperWave = m_CurrentSpawnCounter;
					SuperWave();
			}
			else {
				for( int i = 0; i < NormalSpawnInfo.m_EnemyCount; i++ )
				{
					int IndexX = NormalSpawnInfo.m_EnemyInfo[ i ].x;
					int IndexY = NormalSpawnInfo.m_EnemyInfo[ i ].y;
					if( IndexY == Common.SPAWN_TYPE_TOP )
						IndexY = Common.ENEMY_SPAWN_TOP;

					if( IndexX == Common.SPAWN_TYPE_RANDOM )
					{
						if(m_SpawnNumList.Count == 0){
							for(int ii = 0;ii<7;ii++){
								m_SpawnNumList.Add(ii);
							}
						}
						int HNum ;
						if(NormalSpawnInfo.m_EnemyCount <= 2){
							HNum = Random.Range(0, m_SpawnNumList.Count);
						}else{
							HNum = m_SpawnNumList.Count /2 ;
						}
						currentSpawnLine = m_SpawnNumList[HNum];
						m_SpawnNumList.RemoveAt(HNum);

						// Only entries with zero wait time are spawned; the rest of the entries
						// are passed over.
						if( NormalSpawnInfo.m_EnemyInfo[ i ].m_WaitTime == 0 )
						CreateEnemy( currentSpawnLine, IndexY, NormalSpawnInfo.m_EnemyInfo[ i ], NormalSpawnInfo.m_Type );
					}
					
				}
			}
			
		}
		// Counter advances even when the wave index is null, so CheckStageClear still reaches
		// g_MaxWave.
		m_CurrentSpawnCounter++;
		GameRunningData.m_pIns.g_CurrentWave = m_CurrentSpawnCounter;
	}
	/**
	 * Make sure there has new enemies in deadlist befpore find one
	 * */
	private void CheckPreloadEnemy( int EnemyType )
	{
		if( m_PreloadEnemy == null )
			m_PreloadEnemy = new List<GameObject>();
		AddEnemyList( 1, EnemyType );
	}
	
	private void KillAll()
	{
		GameObject[] objectP = GameObject.FindGameObjectsWithTag( "Enemy" );
		for( int i = 0 ; i < objectP.Length ; i++ )
			Destroy( objectP[ i ] );
	}
	/**reuse the Dead enemies
	 * int Num = The number of this beasts need to reuse.
	 * int  EnemyType = the enemy type*/
	private void AddEnemyList( int Num, int EnemyType)
	{
		for( int i = 0; i < Num; i++ )
		{
			if( m_PreloadEnemy == null )
				break;
			//if the dead list has enemies
			if(m_DeadEnemy.Count != 0 ){
				// Reuses a pooled instance with the matching clone name first, and instantiates
				// from EnemyData only when none is found.
				bool gotDeadEnemy = false ;
				for(int ii = 0;ii<m_DeadEnemy.Count;ii++){
					if( EnemyType == 18 )
					{
						EnemyTypeName = "EnemyYuanshiren(Clone)";
					}else if( EnemyType == 19 )
					{
						EnemyTypeName = "EnemyBaoZi(Clone)";
					}else if( EnemyType == 20 )
					{
						EnemyTypeName = "EnemyYeZhu(Clone)";
					}else if( EnemyType == 21 )
					{
						EnemyTypeName = "EnemyTouShiYuanShiRen1(Clone)";
					}else if( EnemyType == 22 )
					{
						EnemyTypeName = "EnemyFeiLong(Clone)";
					}else if( EnemyType == 23 )
					{
						EnemyTypeName = "EnemyXingXing(Clone)";
					}else if( EnemyType == 24 )
					{
						EnemyTypeName = "EnemyTouShiChe1(Clone)";
					}else if( EnemyType == 25 )
					{
						EnemyTypeName = "EnemyYuanshirenBoss1(Clone)";
					}else if( EnemyType == 26 )
					{
						EnemyTypeName = "EnemyYuanshirenBoss2(Clone)";
					}else if( EnemyType == 27 )
					{
						EnemyTypeName = "EnemyYuanshirenBoss3(Clone)";
					}else if( EnemyType == 28 )
					{
						EnemyTypeName = "EnemyYuanshirenBoss4(Clone)";
					}else if( EnemyType == 29 )
					{
						EnemyTypeName = "EnemyYuanshirenBoss5(Clone)";
					}else
					{
						EnemyTypeName = string.Empty;
					}
					// find the same enemy with the deads
					if( m_DeadEnemy[ ii ] != null )
						if( m_DeadEnemy[ii].name == EnemyTypeName ){
						gotDeadEnemy = true ;
							m_DeadEnemy[ ii ].active = true;
							m_DeadEnemy[ii ].SendMessage("SetWait");
							m_PreloadEnemy.Add( m_DeadEnemy[ ii ] );
							// Returns right after the first match, so the outer Num loop finishes
							// early when one enemy is reused.
							m_DeadEnemy.RemoveAt(ii);
							return;
					}
				}
				if( !gotDeadEnemy ){
					int Index = 0;
					// EnemyData is indexed from type 18, so type 18 maps to slot 0 and type 29 to
					// slot 11.
					Index = EnemyType - 18;
					GameObject s_enemy =  ( GameObject )Instantiate( EnemyData[ Index ], Common.SPAWN_POS_NO_VIEW, Quaternion.identity );
					s_enemy.SendMessage("SetWait");
					m_PreloadEnemy.Add( s_enemy );
				}
			}else{
				int Index =0;
				Index = EnemyType-18;	
				GameObject s_enemy =  ( GameObject )Instantiate( EnemyData[ Index ], Common.SPAWN_POS_NO_VIEW, Quaternion.identity );
				s_enemy.SendMessage("SetWait");
				m_PreloadEnemy.Add( s_enemy );
			}
		}
	}
	
	void CreateEnemy( int HNum, int VNum, EnemyInfo InEnemyInfo, int Type )
	{
		int EnemyIndex = Type;
		if( EnemyIndex < 0 )
		{
			Debug.LogError( "EnemyIndex out of range at CreateEnemy. EnemyIndex:" + EnemyIndex );
			return;
		}

		CheckPreloadEnemy( Type );
		int nMinIndex = 0;
		
		for(int ii = 0;ii<m_PreloadEnemy.Count;ii++){
			if( EnemyIndex == 18 )
			{
				EnemyTypeName = "EnemyYuanshiren(Clone)";
			}else if( EnemyIndex == 19 )
			{
				EnemyTypeName = "EnemyBaoZi(Clone)";
			}else if( EnemyIndex == 20 )
			{
				EnemyTypeName = "EnemyYeZhu(Clone)";
			}else if( EnemyIndex == 21 )
			{
				EnemyTypeName = "EnemyTouShiYuanShiRen1(Clone)";
			}else if( EnemyIndex == 22 )
			{
				EnemyTypeName = "EnemyFeiLong(Clone)";
			}else if( EnemyIndex == 23 )
			{
				EnemyTypeName = "EnemyXingXing(Clone)";
			}else if( EnemyIndex == 24 )
			{
				EnemyTypeName = "EnemyTouShiChe1(Clone)";
			}else if( EnemyIndex == 25 )
			{
				EnemyTypeName = "EnemyYuanshirenBoss1(Clone)";
			}else if( EnemyIndex == 26 )
			{
				EnemyTypeName = "EnemyYuanshirenBoss2(Clone)";
			}else if( EnemyIndex == 27 )
			{
				EnemyTypeName = "EnemyYuanshirenBoss3(Clone)";
			}else if( EnemyIndex == 28 )
			{
				EnemyTypeName = "EnemyYuanshirenBoss4(Clone)";
			}else if( EnemyIndex == 29 )
			{
				EnemyTypeName = "EnemyYuanshirenBoss5(Clone)";
			}else
			{
				EnemyTypeName = string.Empty;
			}

			if( m_PreloadEnemy[ ii ] != null )
				if( m_PreloadEnemy[ii].name == EnemyTypeName)
				{
					nMinIndex = ii;
					break;
				}
		}
		
		//clear the state of dead
		m_PreloadEnemy[ nMinIndex ].SendMessage( "SetMove" );

		//set the spawn point
		m_PreloadEnemy[ nMinIndex ].transform.position = new Vector3((float)(VNum), ( float )( Common.ENEMY_SPAWN_MIN_X + HNum * Common.ENEMY_SPAWN_ROW_WIDTH ), 0 );

		m_PreloadEnemy[ nMinIndex ].SendMessage( "Init" );
		m_PreloadEnemy[ nMinIndex ].tag = "Enemy";
		AddEnemy( m_PreloadEnemy[ nMinIndex ] );

		m_PreloadEnemy.RemoveAt( nMinIndex );

		m_CurrentWaveCreateEnemyCount++;
		GameRunningData.m_pIns.TotalCreated++;
	}
	
	public void AddEnemy( GameObject enemy )
	{
		if( m_AliveEnemyList != null )
			m_AliveEnemyList.Add( enemy );
	}
	/**when you kill an enemy than put it into dead list*/
	public void RemoveEnemy( GameObject enemy )
	{
		// The reference is removed while looping forward, so the loop only handles the first match
		// safely.
		for( int i = 0; i < m_AliveEnemyList.Count; i++ )
			if( enemy == m_AliveEnemyList[ i ] )
		{	
			enemy.transform.position = new Vector3((float)( -1000 ),( float )( -1000), 0 );
			// Parked off-screen and deactivated so AddEnemyList can later find and reactivate it
			// by name.
			enemy.SetActiveRecursively( false );
			m_DeadEnemy.Add( enemy );
			m_AliveEnemyList.Remove( m_AliveEnemyList[ i ] );
		}
			
	}
/// <summary>
/// The level is complete and will create boss
/// </summary>
	public void CreateBoss()
	{
		Debug.Log(":  CreateBoss  ");
		// Restarts the wave counter so the boss wave list is read from index 0.
		m_CurrentSpawnCounter = 0;
		int Level = PlayerPrefs.GetInt("Level");

		bCreateBoss = true;
		m_LevelLogicInfo = LevelStaticData.GetSingleton().GetBossLevelInfo(Level);	
		GameRunningData.m_pIns.g_MaxWave = m_LevelLogicInfo.m_SpawnInfo.Length;
		
		MusicController.m_pIns.PlayMusicByIndex( 3, true );
	}
	/**when the stage is complete goto result page*/
	public void GameOver( bool win )
	{
		GameRunningData.m_pIns.bGameOver = true;
		// Freezes gameplay time; Update logic that uses Time.time also stops until timeScale is
		// restored.
		Time.timeScale = 0;
        

		if( win )
		{
			GameObject gInfo = GameObject.FindWithTag( "UIController" );
			gInfo.SendMessage( "msg_FnishGame", true );
			Debug.Log("pass the stage!"); 
			GameRunningData.m_pIns.m_bFailed = false;
		}
		else
		{
			GameObject gInfo = GameObject.FindWithTag( "UIController" );
			gInfo.SendMessage( "msg_FnishGame", false );

			GameRunningData.m_pIns.m_bFailed = true;
		}
	}
	
	public int PositionDepthIndex( float positionY )
	{
		int nIndex = 0;
		
		if( m_Fence != null )
		{
			// Depth bands count down from the top edge; the sign flip below y = 0 makes the result
			// non-negative there.
			nIndex = -(int)( ( Common.ENEMY_SPAWN_MAX_X + positionY ) / m_StepDistance );
			if( positionY < 0 )
				nIndex = -nIndex;
		}
		return nIndex;
	}

	public float GetLeftWallPositionX()
	{
		if( m_LeftWall != null )
		{
			return m_LeftWall.transform.position.x + 40;
		}else{
			Debug.LogError( "m_LeftWall is null in EnemyManager" );
		}

		return 0;
	}

	public float GetRightWallPositionX()
	{
		if( m_RightWall != null )
		{
			return m_RightWall.transform.position.x - 40;
		}else{
			Debug.LogError( "m_RightWall is null in EnemyManager" );
		}
		return  0;
	}

	public float GetFenceTopPositionY()
	{
		if( m_Fence != null )
		{
			return m_Fence.transform.position.y + 40;
		}else
			Debug.LogError( "GetFenceTopPositionY:m_Fence is null in EnemyManager" );
		return 0;
	}
	public float GetFencePositionY()
	{
		if( m_Fence != null )
		{
			return m_Fence.transform.position.y + 10;
		}else
			Debug.LogError( "GetFencePositionY:m_Fence is null in EnemyManager" );
		return 0;
	}
	public float GetFencePositionX()
	{
		if( m_Fence != null )
		{
			return m_Fence.transform.position.x;
		}else
			Debug.LogError( "GetFencePositionX: m_Fence is null in EnemyManager" );
		return 0;
	}
/************************************************for NewWave Create new Math**************************/	
	/**
	 * Count the number of rows and lines
	 * */
	private void Count(int Total)
	{
		int[] num = new int[]{4,3,5,2,6,7,1};//find best row or line except 1
		bool OutIndex = true ;//if uot of range out 1
		// Adds one when Total has no divisor from 2 to 7, so a prime count above 7 can be laid out
		// as a grid, e.g. 11 becomes 12.
		for(int ii = 7 ; ii > 1 ; ii--){
			if(Total%ii == 0){
				OutIndex = false;
				break;
			}
		}
		if(OutIndex){
			Total ++ ;
		}
		// Below 22, picks the first divisor in preference order 4,3,5,2,6,7,1; 30% of the time it
		// is the row count, otherwise it is the row length. For 12: 4 rows of 3 or 3 rows of 4.
		if(Total < 22){// <22
		for(int ii = 0 ; ii < 7 ; ii++){
			if(Total%num[ii] == 0){
				
				float rand = Random.value ;
				if(rand<0.3f){
					m_X = num[ii];
					m_Y = Total/m_X;
				}else
				{
					m_Y = num[ii];
					m_X = Total/m_Y;
					// Stops a single row from holding more than seven enemies, which is the number
					// of lanes.
					if(m_Y > 7 && m_X ==1){
						m_X = num[ii];
						m_Y = Total/m_X ;
					}
						
				}
				break;
			}
		}
		}else{
		// From 22 up, rows are seven wide: 23 enemies gives 4 rows, the last one partly full.
		m_Y = 7;
		m_X = Total/7;
		if(Total%7 != 0){
				m_X ++;
		}
		}
	}
	/**record the alive enemy to DeadList
	 * while the game begin*/
	private void AddEnenmyFromSceneToDeadList(){
		GameObject[] enemyObjectList = GameObject.FindGameObjectsWithTag( "Enemy" );
		for( int i = 0;i < enemyObjectList.Length;i++ ){
			m_DeadEnemy.Add(enemyObjectList[i]);
			enemyObjectList[i].SetActiveRecursively(false);
		}
	}
	/**Add the enemies to make the deadlist have the enough number of enemy
	 * do it when game is begin*/
	private void AddProloadToDeadList(){
		// mAX num is 300/6 = 50
		const int MAX_NUM_OF_INSTANCIATE = 50;
		//add the information for new create logical
		int level = PlayerPrefs.GetInt("Level");
		int TotalRankANumber;//the rank a enemies in pre-load list,each rank a number.
		if(teachEnemy){
			TotalRankANumber = 18;
		}else{
			// Per-type pool target grows with level: level 10 gives (2.5 + 1.5) * 0.8 = 3.2,
			// truncated to 3.
			TotalRankANumber = (int)((2.5f+level*0.15f)*0.8f);
		}		
		
		// cut 
		if( TotalRankANumber > MAX_NUM_OF_INSTANCIATE )
		{
			TotalRankANumber = MAX_NUM_OF_INSTANCIATE;
		}

		//add them to dead list
		int TotalANumber = TotalRankANumber/6 ;
		// 7 kinds of enemies
		int[] DeadType = new int[7];
		int counter = 0;
		string[] arrayName = new string[]{"EnemyYuanshiren(Clone)", "EnemyBaoZi(Clone)", "EnemyYeZhu(Clone)", "EnemyTouShiYuanShiRen1(Clone)", "EnemyFeiLong(Clone)", "EnemyXingXing(Clone)"};
		for( int i = 0; i <  m_DeadEnemy.Count; i++ )
		{		
			for(int j = 0; j< 6 ;j++){
				if( m_DeadEnemy[ i ] != null )
				if( m_DeadEnemy[ i ].name == arrayName[j])
				{
					DeadType[j]++;
				}
			}		
		}
		//if the deadlist enough
		for( int i = 0; i < 6 ; i++ ){
			if(m_LevelLogicInfo.m_SuperWaveFlag[i]){
					if(DeadType[i] < TotalRankANumber){
						for(int x = 0 ; x < TotalRankANumber - DeadType[i] ; x++ ){
							
							PreCreate(i);
						}
						//if Dead enough remove the enemy and clear
					}else if(DeadType[i] > TotalRankANumber){
						counter = 0;
						for(int x = 0;x < m_DeadEnemy.Count;x++){
							// Removing at x and stepping back keeps the scan aligned after the
							// list shifts.
							if( m_DeadEnemy[x] != null && m_DeadEnemy[x].name == arrayName[i] ){
								counter ++;
									
								Destroy(m_DeadEnemy[x]);
								m_DeadEnemy.RemoveAt(x);
								x--;
								if(counter >= DeadType[i] - TotalRankANumber){
									break;
								}
							}
						}
						
					}
					
				}else{
					if(DeadType[i] < TotalANumber){
						for(int x = 0 ; x < TotalANumber - DeadType[i] ; x++ ){
							
							PreCreate(i);							
						}
					}else if(DeadType[i] > TotalANumber){
						counter = 0;
						for(int x = 0;x < m_DeadEnemy.Count;x++){
							if( m_DeadEnemy[x] != null && m_DeadEnemy[x].name == arrayName[i] ){
								counter ++;
								
								Destroy(m_DeadEnemy[x]);
								m_DeadEnemy.RemoveAt(x);
								x--;
								if(counter >= DeadType[i] - TotalANumber){
									break;
								}
							}
						}
						
					}
				}
			
		}


		
	}
	/**Make sure ,only 250 enemies in deadlist is there
	 * do it when game is begin*/
	private void DeadListCheck()
	{
		const int MAX_NUM_OF_INSTANCIATE = 50;
		int level = PlayerPrefs.GetInt("Level");
		int TotalRankANumber;
		int TotalNumber;
		if(teachEnemy){
			TotalRankANumber = 21;
		}else{
			TotalRankANumber = (int)((2.5f+level*0.15f)*0.8f);
		}		
		
		if( TotalRankANumber > MAX_NUM_OF_INSTANCIATE )
		{
			TotalRankANumber = MAX_NUM_OF_INSTANCIATE;
		}

		// Overall pool cap is six types times the per-type target, at most 250; the oldest entries
		// are destroyed first.
		TotalNumber = TotalRankANumber*6 ;
		// cut with MAX TOP 250
		int MAX_NUM_DEAD_ENEMY = 250;
		if( TotalNumber >  MAX_NUM_DEAD_ENEMY)
		{
			TotalNumber = MAX_NUM_DEAD_ENEMY;
		}
		if( m_DeadEnemy.Count  > TotalNumber ){
			int ExcessNumber = m_DeadEnemy.Count - TotalNumber ;
			for( int i = 0; i < ExcessNumber ; i++ ){
				Destroy(m_DeadEnemy[0]);
					m_DeadEnemy.RemoveAt(0);
			}
		}
	}
	/**
	 * Create a pre-load enemy at game scene while pre-load list need*/
	private void PreCreate(int Index){
		// Instances are parked off-screen in wait state, and this call does not add them to
		// m_DeadEnemy.
		tempGameObject = ( GameObject )Instantiate( EnemyData[ Index ], Common.SPAWN_POS_NO_VIEW, Quaternion.identity );
		tempGameObject.SendMessage("SetWait");
	}
	/**
	 * Destory the enemies created by pre-creat
	 * it is while game is through*/
	private void DestoryActived() {
		GameObject[] enemyObject = GameObject.FindGameObjectsWithTag( "InDeadList" );
		foreach (GameObject enemy in enemyObject) {
			Destroy(enemy);
		}
		GameObject[] enemyObject2 = GameObject.FindGameObjectsWithTag( "Enemy" );
		foreach (GameObject enemy in enemyObject2) {
			
			Destroy(enemy);
		}
	}
}
