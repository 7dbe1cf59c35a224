/*
 * Holds the game's global state in one instance that Awake publishes as m_pIns and keeps across
 * scene loads. That state covers stage and tutorial progress, settings, item counts, skill values,
 * and the damage and rate figures that the bow and arrows read. Awake wipes saved PlayerPrefs on a
 * device whose marker entry is missing. Start sets fixed defaults and opens the analytics session,
 * and the purchase methods forward results to analytics.
 */
using UnityEngine;


//control global data
public class GameRunningData : MonoBehaviour
{
	public UI_STATE m_State;
    
    public int StageLocked = 3;
    public string m_GameVersion = "1.0";
    public int MAX_STAGE;

    public bool m_bCanDragItem = true;
    public int m_LauncherType = 2;

    public int g_MaxWave;
    public int g_CurrentWave;

    public int m_Killed;
    public bool m_bFailed;

    static public GameRunningData m_pIns;

    public int m_CurrentSelectChapter = 1;
    public int m_CurrentSelectLevel = 1;
    public int m_FinalLevel = 1;

    public int m_CurrentStage;

    public float m_MoveAdjust;
    public string NextScene;

    public float GameSpeed;

    public bool bGameOver;
    public bool gLoading;
    public int TotalCreated;
    
    public bool g_bMute;

    public bool ShowDailyBonus;


    [HideInInspector]
    public int WeaponAP;
    /// <summary>
    /// Seconds between volleys; BowBase copies it into ShootRate.
    /// </summary>
    public float WeaponRate = 0.66666f;
    [HideInInspector] public int TalentHP = 0;

    public int m_GlobleCoins;

    public int CriticalRate = 0; //暴击几率
    public float JiTuiTime = 0;
    public int extraEXP = 0; //额外增加的
    public int extraGold = 0;// 额外增加的
    
    public int UseMeatRecoverMana = 50;
    public bool isSkillCD_On = true;
    public int JiTuiMoveSpeed = 80;
    /// <summary>
    /// Set by BowBase from talent data; it decides how many arrows each volley fires and which
    /// offsets they use.
    /// </summary>
    public int MultiArrowNumber = 1;
    
    public int g_PlayerLevel;
    public int g_CurrentEXP;
    public int CurrentHP;
    public int BaseHP;

    public int g_TeachStep;
    public int g_TeachStep_Talent;
    public bool g_IsTutorial;
    public bool AllComplete = false;

    //back music
    public bool bMusicMute;
    public bool bSoundMute;

    public bool m_bMusicOn = true;
    public bool m_bSoundOn = true;

    public int g_ExtraEXP;
    public int g_ExtraMana;
    public int g_ExtraCoins_Killed;
    //伤害 额外
    public int g_ExtraDamage;
    public int g_ExtraDamage_Fire;
    public int g_ExtraDamage_Ice;
    public int g_ExtraDamage_Thunder;
    
    public int EXP_Multiple = 2;

    public int Mana;

    public int Fire_01;
    public int Ice_01;
    public int Thunder_01;

    public int Fire_02;
    public int Ice_02;
    public int Thunder_02;

    public int Fire_03;
    public int Ice_03;
    public int Thunder_03;

    public float Fire_01_DeltaTime;
    public float Ice_01_DeltaTime;
    public float Thunder_01_DeltaTime;

    public float Fire_02_DeltaTime;
    public float Ice_02_DeltaTime;
    public float Thunder_02_DeltaTime;

    public float Fire_03_DeltaTime;
    public float Ice_03_DeltaTime;
    public float Thunder_03_DeltaTime;


    /// <summary>
    /// Percent of WeaponAP that each arrow deals; a value of 0 makes arrow damage 0.
    /// </summary>
    public int MultiArrowDamage;

    public bool bSpellSkill;

    public int ItemBombNum;
    public int ItemIceNum;
    public int ItemAwakeNum;
    public int ItemScarecrowNum;
    public int ItemVaccineNum;
    public int ItemWindNum;

    public static int[] GoldList = new int[] { 30000, 12000, 35000, 70, 24, 50 };
    
    public static int[] GoldListOther = new int[] { 10, 000, 000, 10000, 000, 000 };

    public int[] m_LevelState;
    public bool m_ItemAwakeEffect;
    public bool m_ItemWindEffect;

    public bool bAutoShoot;

    public static string AnyValue = "8f265t82";

    public void ChangeMusic(bool bState)
    {
        m_pIns.m_bMusicOn = bState;
    }

    public void ChangeSound(bool bState)
    {
        m_pIns.m_bSoundOn = bState;
    }

    public static string Key
    {
        get
        {
            // The device identifier followed by AnyValue, so each device has its own marker entry.
            return SystemInfo.deviceUniqueIdentifier + AnyValue;
        }
    }

    void Awake()
    {
        GameRunningData.m_pIns = this;
        GameObject.DontDestroyOnLoad(gameObject);

        Debug.Log("key:"+Key.Length+", "+Key);

        // When the entry under Key does not hold AnyValue, every saved preference is deleted and
        // the marker is written back, so later launches take the returning-user branch.
        if (PlayerPrefs.GetString(Key) != AnyValue)
        {
            Debug.Log("New User!!!!!!!!!");

            PlayerPrefs.DeleteKey("Gems");
            PlayerPrefs.DeleteKey("Coins");
            PlayerPrefs.DeleteKey("GetGiftLevel");
            PlayerPrefs.DeleteKey("EXP_Multiple");
            PlayerPrefs.DeleteAll();

            PlayerPrefs.SetString(Key, AnyValue);
        }
        else
        {
            Debug.Log("Old User!!!!!!!!!");
        }
    }

    void Start()
    {
        m_MoveAdjust = 0.011f;
        MAX_STAGE = 801;
        g_TeachStep_Talent = -1;
        

        m_pIns.AllComplete = false;
        // Defaults to 2 when nothing was saved.
        EXP_Multiple = PlayerPrefs.GetInt("EXP_Multiple", 2);

        //统计初始化代码
        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", SMSIAPManager.m_pIns.GetChannelName());
        TDGAAccount account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
        account.SetAccountType(AccountType.ANONYMOUS);
    }

    void OnDestroy()
    {
        TalkingDataGA.OnEnd();
    }


    #region TalkingData

    public void BuyItemRequestEvent(string result)
    {
        Debug.Log("BuyItemRequestEvent:" + result);

        if (result == null) return;
        // Expects at least five ';'-separated fields; fields 2 and 3 go through float.Parse, which
        // throws on text that is not a number, and the currency is fixed to CNY.
        string[] buffer = result.Split(';');
        if(buffer.Length > 4)
        {
            TDGAVirtualCurrency.OnChargeRequest(buffer[0], buffer[1],
                float.Parse(buffer[2]), "CNY", float.Parse(buffer[3]), buffer[4]);
        }
    }


    public void BuyItemSuccessEvent(string result)
    {
        Debug.Log("BuyItemSuccessEvent:" + result);

        if (result == null) return;
        TDGAVirtualCurrency.OnChargeSuccess(result);
    }


    #endregion

    public void ChangeAutoShoot(bool b)
    {
        bAutoShoot = b;
    }

    /// <summary>
    /// Returns 50 times the level for levels 1 to 99: level 3 steps through 50, 100 and 150. Any
    /// other level, such as 0 or 120, runs the whole loop and returns 4950.
    /// </summary>
    public int NextLevelEXP(int Player_level)
    {
        int kk = 50;

        if (Player_level == 1)
        {
            return kk;
        }
        for (int i = 2; i < 100; i++)
        {
            kk += 50;

            if (i == Player_level)
            {
                return kk;
            }
        }

        return kk;
    }

    #region UMENG

    void OnApplicationPause(bool pause)
    {
        // On pause both analytics sessions are ended; on resume only MobclickAgent.onResume runs.
        if (pause)
        {
            MobclickAgent.onPause();
            TalkingDataGA.OnEnd();
        }
        else
        {
            MobclickAgent.onResume();
        }
    }

    #endregion
}
