/*
 * Builds spawn tables for stages as LevelLogicInfo objects. GetBossLevelInfo places one to four
 * towers, GetLevelInfo generates a randomized normal stage from a stage number, and
 * GetTeachLevelInfo produces a fixed tutorial stage. Each method constructs a new LevelLogicInfo
 * with its first computed count, then fills m_SpawnInfo entries with a count and a type. For
 * normal stages it also marks super waves and sets m_SuperWaveFlag. Access goes through
 * GetSingleton, because the constructor is private.
 */
using UnityEngine;

/// <summary>
/// 单件类，关卡数值配置的静态数据
/// </summary>
public class LevelStaticData
{
    // 实例化方法
    private LevelStaticData()
    {

    }

    private static LevelStaticData m_pInstance = null;								//单例用
    public static LevelStaticData GetSingleton()
    {
        if (m_pInstance == null)
        {
            m_pInstance = new LevelStaticData();
        }
        return m_pInstance;
    }

    private LevelLogicInfo m_LevelInfo;

    public LevelLogicInfo GetBossLevelInfo(int Level)
    {
        int Rule = 0;

        int TurretMaxCount = 4;//炮塔最大数量

        int n = Level;
        // Rule, the tower count, is the hundreds digit plus one, capped at 4, and becomes 1 on
        // exact multiples of 100. For example, stage 235 gives Rule 3 and stage 800 gives Rule 1.
        Rule = n / 100 + 1;
        if (Rule > TurretMaxCount)
        {
            Rule = TurretMaxCount;
        }

        if (n % 100 == 0)
        {
            Rule = 1;
        }


        // This is the tens digit of n % 100, so 235 gives 3 and 90 gives 9.
        int x = (n - n / 100 * 100) / 10;

        // Stage 4 would otherwise have x 0 and take the special branch. With x forced to 1 it gets
        // a single TowerID[0] tower.
        if (Level == 4)
        {
            x = 1;
        }

        m_LevelInfo = new LevelLogicInfo(Rule);

        m_LevelInfo.m_BossLevel = true;
        m_LevelInfo.m_LevelID = 1;

        //炮塔对应的ID

        int[] TowerID = new int[11];
        TowerID[0] = 25;//普通
        TowerID[1] = 30;//普通
        TowerID[2] = 26;//火
        TowerID[3] = 31;//火
        TowerID[4] = 27;//冰
        TowerID[5] = 32;//冰
        TowerID[6] = 28;//雷
        TowerID[7] = 33;//雷
        TowerID[8] = 29;//水晶炸弹
        TowerID[9] = 34;//水晶定点消失
        TowerID[10] = 35;//绷带
        int TowerType = 0;


        #region 创建BOSS炮台

        // A tens digit of 0 or 9 places one special tower whatever Rule is, so only m_SpawnInfo[0]
        // is filled. Stage 800 gets TowerID[10], other x 0 stages get TowerID[9], and x 9 stages
        // get TowerID[8].
        if (x == 0 || x == 9)//boss层放置特殊的塔
        {
            if (n == 800)
            {
                TowerType = TowerID[10];//绷带
            }
            else if (x == 0)
            {
                TowerType = TowerID[9];//水晶定点消失
            }
            else
            {
                TowerType = TowerID[8];//水晶炸弹
            }


            m_LevelInfo.m_SpawnInfo[0] = new SpawnInfo(1);
            m_LevelInfo.m_SpawnInfo[0].m_EnemyCount = 1;
            m_LevelInfo.m_SpawnInfo[0].m_Type = TowerType;

            return m_LevelInfo; //结束

        }
        else
        {
            int k = 0;

            // From here x is 1..8, so k = x - 1 stays within the eight elemental entries
            // TowerID[0]..TowerID[7].
            if (Rule == 1)
            {
                k = x - 1; //炮台类型索引
                TowerType = TowerID[k];

                // Rule 1 places only the tower for the tens digit. The else branch places the same
                // first tower and adds Rule - 1 more.
                m_LevelInfo.m_SpawnInfo[0] = new SpawnInfo(1);
                m_LevelInfo.m_SpawnInfo[0].m_EnemyCount = 1;
                m_LevelInfo.m_SpawnInfo[0].m_Type = TowerType;
            }
            else
            {
                k = x - 1; //炮台类型索引
                TowerType = TowerID[k];
                m_LevelInfo.m_SpawnInfo[0] = new SpawnInfo(1);
                m_LevelInfo.m_SpawnInfo[0].m_EnemyCount = 1;
                m_LevelInfo.m_SpawnInfo[0].m_Type = TowerType;

                // Each further tower steps one index lower and clamps at 0. For x = 3 with Rule =
                // 4 the types are TowerID[2], TowerID[1], TowerID[0], TowerID[0].
                for (int i = 0; i < Rule - 1; i++)
                {
                    k -= 1;
                    if (k < 0)
                    {
                        k = 0;
                    }

                    TowerType = TowerID[k];

                    m_LevelInfo.m_SpawnInfo[i + 1] = new SpawnInfo(1);
                    m_LevelInfo.m_SpawnInfo[i + 1].m_EnemyCount = 1;
                    m_LevelInfo.m_SpawnInfo[i + 1].m_Type = TowerType;
                }
            }

            return m_LevelInfo; //结束

        }
        #endregion



    }


    public LevelLogicInfo GetLevelInfo(int Level)
    {
        int nRule = 0, nRule2 = 0, WaveCount = 0, nRule3 = 10;

        //增加怪数量
        float rate = 1.15f;
        int nTemp = 0;

        float nTempCount = 1;
        int nCounter = 0;

        nTemp = (int)(Level * rate) + 25;
        nTemp *= 2;

        //计算怪物数
        if (Level == 1)
        {
            // Stage 1 is fixed: 30 monsters, nRule 8, two per super wave, and nRule2 5. This gives
            // WaveCount 30 - 16 + 8 = 22.
            nTemp = 30;
            nRule = 4;
            nTempCount = 2;

            nRule2 = 5;

            nRule *= 2;
        }
        else if (Level == 2 || Level == 3)
        {
            nTemp -= 20;
            // Random.Range with int arguments excludes the upper bound, so this is always 4.
            // Likewise the stage 4-5 branch always gets 5 before doubling.
            nRule = UnityEngine.Random.Range(4, 5);
            nTempCount = 2;
            nRule2 = 4;
        }
        else if (Level == 4 || Level == 5)
        {
            nTemp -= 10;
            nRule = UnityEngine.Random.Range(5, 6);
            nTempCount = 2;
            nRule2 = 4;
            nRule *= 2;
        }
        else
        {

            // For stage 6, nTemp is (int)(6 * 1.15f) + 25 = 31, doubled to 62. nRule is 9, or 7
            // with 20% chance, and nTempCount 3.4 truncates to 3. With nRule 9 that gives nRule2 =
            // (62 - 27) / 9 = 3 and WaveCount = 62 - 27 + 9 = 44.
            nRule = 9;
            if (Level >= 9)
                nTemp -= 5;

            if (Level == 20)
                nTemp -= 20;
            if (Level >= 40)
                nTemp -= 10;
            if (Level >= 45)
                nTemp -= 10;
            if (Level >= 50)
                nTemp -= 10;
            if (Level >= 55)
                nTemp += 5;
            if (Level >= 60)
                nTemp += 10;
            if (Level >= 80)
                nTemp -= 20;

            if (UnityEngine.Random.value < 0.2f)
                nRule = 7;

            nTempCount = 2.5f + Level * 0.15f;

            nRule2 = (nTemp - nRule * (int)nTempCount) / nRule;
        }


        //计算怪物数
        WaveCount = nTemp - nRule * (int)nTempCount + nRule;

        #region 用于创建关卡数据

        // WaveCount treats nTemp as a monster total: nRule waves of (int)nTempCount monsters, plus
        // one-monster waves for the remainder. The loop below fills indices 0 to WaveCount - 1.
        m_LevelInfo = new LevelLogicInfo(WaveCount);

        m_LevelInfo.m_BossLevel = false;
        m_LevelInfo.m_LevelID = 1;

        //大小波怪间隔的计数
        int nnCount = 0;
        // nCounter starts when a type 24 is picked and then counts the following waves. While it
        // is above 0, a roll of 6 becomes type 18; it returns to 0 on reaching nRule3. So the next
        // type 24 pick comes no sooner than nine waves later.
        for (int i = 0; i < WaveCount; i++)
        {
            nnCount += 1;
            if (nCounter > 0)
                nCounter += 1;

            if (nCounter >= nRule3)
                nCounter = 0;

            int nLastIndexType = 0;


            #region 普通怪部分
            // Int Random.Range excludes its upper bound, so each roll covers 0 to the bound minus
            // one. Stage 2 instead gives 3 with 45% chance.
            if (Level < 2)
            {
                nLastIndexType = 0;
            }
            else if (Level < 3)//第2关45%概率
            {
                nLastIndexType = 0;
                if (UnityEngine.Random.value < 0.45f)
                {
                    nLastIndexType = 3;
                }
            }
            else if (Level < 5)//5级雷
            {
                nLastIndexType = UnityEngine.Random.Range(0, 2);
            }
            else if (Level < 8)//7级水
            {
                nLastIndexType = UnityEngine.Random.Range(0, 3);
            }
            else if (Level < 13)//11级免疫
            {
                nLastIndexType = UnityEngine.Random.Range(0, 4);
            }
            else if (Level < 21)//19级技能盾
            {
                nLastIndexType = UnityEngine.Random.Range(0, 5);
            }
            else if (Level < 31)//30级抗性
            {
                nLastIndexType = UnityEngine.Random.Range(0, 6);
            }
            else if (Level < 41) //40级自爆
            {
                nLastIndexType = UnityEngine.Random.Range(0, 7);
            }
            else
            {
                nLastIndexType = UnityEngine.Random.Range(0, 7);
            }

            // Any non-zero roll falls back to 0 with 30% chance. At stage 31 and above this leaves
            // roll 0 at 40% and each other roll at 10%.
            if (nLastIndexType != 0)
            {
                if (UnityEngine.Random.value < 0.3f) //小怪中普通概率大些
                {
                    nLastIndexType = 0;
                }
            }

            int nIndexType = 0;

            // Rolls 0 to 5 map to enemy types 18 to 23. Roll 6 maps to 24 only when no type 24
            // cooldown is running.
            if (nLastIndexType == 0)
            {
                nIndexType = 18;
            }
            else if (nLastIndexType == 1)
            {
                nIndexType = 19;
            }
            else if (nLastIndexType == 2)
            {
                nIndexType = 20;
            }
            else if (nLastIndexType == 3)
            {
                nIndexType = 21;
            }
            else if (nLastIndexType == 4)
            {
                nIndexType = 22;
            }
            else if (nLastIndexType == 5)
            {
                nIndexType = 23;
            }
            else if (nLastIndexType == 6)
            {

                if (nCounter > 0)
                {
                    nIndexType = 18;
                }
                else
                {
                    nIndexType = 24;
                    nCounter += 1;
                }

            }
            else if (nLastIndexType == 7)
            {
                nIndexType = 25;
            }
            #endregion

            // An nRule2 of -1 would make the modulo divisor below zero. Raising it to 0 makes
            // every wave a super wave.
            if (nRule2 == -1)
                nRule2 = 0;

            int nEnemyCount = 0;

            // Every (nRule2 + 1)th wave is a super wave and resets nnCount. With nRule2 3 these
            // are waves 3, 7, 11 and so on.
            if ((nnCount % (nRule2 + 1)) == 0)
            {

                nnCount = 0;
                //大波怪
                if (Level == 1)
                {
                    // Int bounds exclude 3, so stages 1 to 5 set nTempCount to 2 here. Later
                    // stages keep the value computed before the loop.
                    nTempCount = UnityEngine.Random.Range(2, 3);
                }
                else if (Level == 2 || Level == 3)
                {
                    nTempCount = UnityEngine.Random.Range(2, 3);
                }
                else if (Level == 4 || Level == 5)
                {
                    nTempCount = UnityEngine.Random.Range(2, 3);
                }
                else
                {
                    float rand1 = UnityEngine.Random.value;

                    int rand2 = UnityEngine.Random.Range(0, 2);
                    if (Level >= 25)
                        rand2 = UnityEngine.Random.Range(-1, 2);
                    if (Level >= 35)
                        rand2 = UnityEngine.Random.Range(-2, 2);
                    if (Level >= 40)
                        rand2 = UnityEngine.Random.Range(-2, 1);
                    if (Level >= 50)
                        rand2 = UnityEngine.Random.Range(-3, 1);

                }
                nEnemyCount = (int)nTempCount;
                // From level 33, type-23 super waves are 60% of the size; later super waves keep
                // the full size.
                if (Level >= 33)
                    if (nIndexType == 23)
                        nEnemyCount = (int)(nTempCount * 0.6f);

                // Type 24 is not stored for super waves; it becomes 18 first.
                if (nIndexType == 24)
                {
                    nIndexType = 18;
                }

                m_LevelInfo.m_SpawnInfo[i] = new SpawnInfo(nEnemyCount);
                m_LevelInfo.m_SpawnInfo[i].m_bSuperWave = true;

                // The flag is set at the roll index, not the enemy type, so index 6 covers both
                // outcomes of roll 6.
                m_LevelInfo.m_SuperWaveFlag[nLastIndexType] = true;

            }
            else
            {
                int NUM = 1;
                if (nIndexType == 24)
                {
                    // An ordinary type 24 wave has one or two enemies; other ordinary waves have
                    // one.
                    NUM = UnityEngine.Random.Range(1, 3);
                }
                m_LevelInfo.m_SpawnInfo[i] = new SpawnInfo(NUM);
            }

            m_LevelInfo.m_SpawnInfo[i].m_Type = nIndexType;

        }
        #endregion

        return m_LevelInfo;

    }

    /// <summary>
    /// 生成教程关卡数据
    /// </summary>
    /// <returns></returns>
    public LevelLogicInfo GetTeachLevelInfo()
    {
        //计算怪物数
        int nTemp = 152;
        int nRule = 7;
        float nTempCount = 16;

        // Fixed sizes: nRule2 = (152 - 112) / 7 = 5 and WaveCount = 152 - 112 + 7 = 47. So waves
        // 5, 11, 17, 23, 29, 35, 41 and the forced last wave 46 are super waves of 16 enemies.
        int nRule2 = (nTemp - nRule * (int)nTempCount) / nRule;
        int WaveCount = nTemp - nRule * (int)nTempCount + nRule;


        m_LevelInfo = new LevelLogicInfo(WaveCount);

        m_LevelInfo.m_BossLevel = false;
        m_LevelInfo.m_LevelID = 1;

        //大小波怪间隔的计数
        int nnCount = 0;

        //创建效验索引超出
        int TeachIndex = 20;//起始索引创建的天使生物
        // TeachIndexFlag cycles through types 20 to 25 and wraps back to 20 once it reaches
        // WaveCountMinor. The eight super waves therefore get types 20, 21, 22, 23, 24, 25, 20,
        // 21, and flags 0 to 5.
        int WaveCountMinor = TeachIndex + 6;//首位去掉3个基础对应的索引序列
        int TeachIndexFlag = TeachIndex;//用于检测




        #region 创建非教程关数据部分
        for (int i = 0; i < WaveCount; i++)
        {
            nnCount += 1;

            if (nRule2 == -1)
                nRule2 = 0;

            int nEnemyCount = 0;

            int nLastIndexType = 0;
            if ((nnCount % (nRule2 + 1)) == 0 || i == WaveCount - 1)//最后一波强制为超级波
            {

                nnCount = 0;

                //大波怪
                nEnemyCount = (int)nTempCount;

                #region 判定该波波ID的值

                if (TeachIndexFlag >= WaveCountMinor)
                {
                    TeachIndexFlag = TeachIndex;
                }


                nLastIndexType = TeachIndexFlag;

                m_LevelInfo.m_SuperWaveFlag[nLastIndexType - TeachIndex] = true;//初始创建的也是第一组前6物种的创建

                TeachIndexFlag++;

                #endregion

                //创建超级波数据
                m_LevelInfo.m_SpawnInfo[i] = new SpawnInfo(nEnemyCount);
                m_LevelInfo.m_SpawnInfo[i].m_bSuperWave = true;//创建的为超级波



            }
            else
            {
                // Ordinary tutorial waves hold a single type 18 enemy.
                int NUM = 1;
                //创建怪部分
                nLastIndexType = 18; //人

                m_LevelInfo.m_SpawnInfo[i] = new SpawnInfo(NUM);
            }

            m_LevelInfo.m_SpawnInfo[i].m_Type = nLastIndexType;//EnemyType

        }

        #endregion



        return m_LevelInfo;

    }
}
