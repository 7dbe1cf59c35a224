/*
 * Plain data for a level's spawn plan: a LevelLogicInfo holds one SpawnInfo per spawn, and each
 * SpawnInfo holds one EnemyInfo per enemy.
 */
using UnityEngine;

public class EnemyInfo
{
    public int x;
    public int y;
    public ENEMY_TYPE m_EnemyType;
    public int m_WaitTime;

    public EnemyInfo(int kX, int kY)
    {
        x = kX;
        y = kY;

        m_WaitTime = 0;
        m_EnemyType = ENEMY_TYPE.ENEMY_YUANSHIREN;
    }
}

public class SpawnInfo
{
    public bool m_bSuperWave;
    public int m_Type;
    public int m_EnemyCount;
    public EnemyInfo[] m_EnemyInfo;

    public SpawnInfo(int num)
    {
        m_bSuperWave = false;
        m_Type = 0;
        m_EnemyCount = num;
        m_EnemyInfo = new EnemyInfo[m_EnemyCount];
        for (int i = 0; i < m_EnemyInfo.Length; i++)
        {
            // Each enemy starts with Common's random-x and top-y spawn codes, the default enemy
            // type and no wait.
            m_EnemyInfo[i] = new EnemyInfo(Common.SPAWN_TYPE_RANDOM, Common.SPAWN_TYPE_TOP);
        }
    }
}

public class LevelLogicInfo
{
    public int m_LevelID;

    public int m_EnemySpawnNum;
    public SpawnInfo[] m_SpawnInfo;
    public bool m_BossLevel;
    public bool[] m_SuperWaveFlag;


    public LevelLogicInfo(int num)
    {
        m_EnemySpawnNum = num;
        // The array slots start null, so callers must fill every SpawnInfo; m_SuperWaveFlag below
        // always has 7 entries, whatever num is.
        m_SpawnInfo = new SpawnInfo[m_EnemySpawnNum];

        m_SuperWaveFlag = new bool[7];
    }
}
