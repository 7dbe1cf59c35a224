/*
 * Holds the seven upgradeable buildings and works out each one's level from saved statistics.
 * BuildingData keeps one shared instance and a list whose positions 0 through 6 match each
 * building's Index. GetLevel reads a PlayerPrefs counter, walks RequireList to find the level, and
 * fills the progress and value fields that callers read afterwards. Each subclass only supplies
 * its name, thresholds, values and Index. Building_04_Defender is the exception: it compares the
 * saved stage number against absolute rather than cumulative thresholds.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuildingData : MonoBehaviour
{
	private static BuildingData m_pInstance = null;								//单例用
	
		void Awake()
	{
		// The list is filled in Index order, so list position and Index agree; callers index it by
		// position.
		m_pInstance = this;
		
		m_BuildingList = new List<BuildingBase>();
		m_BuildingList.Add(m_Building_01_BigBoss);
		m_BuildingList.Add(m_Building_02_GreatMage);
		m_BuildingList.Add(m_Building_03_MonsterHunter);
		m_BuildingList.Add(m_Building_04_Defender);
		
		m_BuildingList.Add(m_Building_05_FireMaster);
		m_BuildingList.Add(m_Building_06_IceMaster);
		m_BuildingList.Add(m_Building_07_ThunderMaster);
	}
	
	// Use this for initialization
	void Start () 
	{
	

	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	/// <summary>
	/// When no instance exists yet, one is made with new and Awake is called by hand, so the list
	/// is built before it is returned.
	/// </summary>
	public static BuildingData GetSingleton()
	{
		if(null == m_pInstance)
		{
			 m_pInstance = new BuildingData();
			 m_pInstance.Awake();
			Debug.Log(": new TalentData()   ");
		}
		return m_pInstance;
	}
	
	
	Building_01_BigBoss m_Building_01_BigBoss = new Building_01_BigBoss();
	Building_02_GreatMage m_Building_02_GreatMage = new Building_02_GreatMage();
	Building_03_MonsterHunter m_Building_03_MonsterHunter = new Building_03_MonsterHunter();
	Building_04_Defender m_Building_04_Defender = new Building_04_Defender();
	
	Building_05_FireMaster m_Building_05_FireMaster = new Building_05_FireMaster();
	Building_06_IceMaster m_Building_06_IceMaster = new Building_06_IceMaster();
	Building_07_ThunderMaster m_Building_07_ThunderMaster = new Building_07_ThunderMaster();

	List<BuildingBase> m_BuildingList;
	
	public List<BuildingBase> GetBuildingList()
	{	
		GetBuildingData();
		return m_BuildingList;
	}
	
	/// <summary>
	/// Resets the first building's level to 0 on every GetBuildingList call; its next GetLevel call
	/// sets it again.
	/// </summary>
	public void GetBuildingData()
	{
		m_BuildingList[0].m_Level = 0;
	}
}



public class BuildingBase : MonoBehaviour
{
	public const int MAXLEVEL = 6;
	
	public string m_Name;
	public int m_Level;
	public int m_MaxLevel;
	
	public int[] RequireList;
	public int[] ValueList;
	public int CurrentValue;
	
	public int m_Data;
	
	public int TempCounter;
	public int NextRequire;
	public int NextValue;
	public int CurrentProgress;
	
	public int Index;
	
	/// <summary>
	/// Reads the counter that matches Index into m_Data, then derives level, progress and values
	/// from it. Building_04_Defender replaces this whole method.
	/// </summary>
	public virtual void GetLevel()
	{	

			if(Index == 0)
			{
				m_Data = PlayerPrefs.GetInt("MoneyEarned");
			}
			else if(Index == 1)
			{
				m_Data = PlayerPrefs.GetInt("MeatUsed");
			}
			else if(Index == 2)
			{
				m_Data = PlayerPrefs.GetInt("MonsterKilled");
			}
			else if(Index == 4)
			{
				m_Data = PlayerPrefs.GetInt("FireUsed");
			}
			else if(Index == 5)
			{
				m_Data = PlayerPrefs.GetInt("IceUsed");
			}
			else if(Index == 6)
			{
				m_Data = PlayerPrefs.GetInt("ThunderUsed");
			}
		
			
			// Thresholds are cumulative: the running total of RequireList is compared with the
			// counter. Take RequireList {0, 30, 60, 120, 180, 300} and a counter of 100. The
			// totals 0, 30 and 90 are passed, and 210 is not, at i = 3. So m_Level is 2,
			// CurrentProgress is 100 - 90 = 10, NextRequire is 120, NextValue is ValueList[3] and
			// CurrentValue is ValueList[2].
			TempCounter = 0;
			for(int i= 0; i < MAXLEVEL; i++)
			{
				TempCounter += RequireList[i];
				if(m_Data < TempCounter)
				{
					m_Level = i -1;
					CurrentProgress = m_Data - (TempCounter - RequireList[i]);
						
					NextRequire = RequireList[m_Level + 1];

	
					NextValue = ValueList[m_Level + 1];
					CurrentValue = ValueList[m_Level];
			
					break;
				}
				else if(i == MAXLEVEL-1)
				{

					// The counter has reached at least the total of all six entries. The result is
					// level 5, progress shown as the last requirement, and current value equal to
					// next value; NextRequire is not assigned in this branch.
					m_Level = i;
					CurrentProgress = RequireList[MAXLEVEL-1]; //最大值
		
					NextValue = ValueList[MAXLEVEL-1];
					CurrentValue = NextValue;
			
					break;
				}
			}
	}
}


public class Building_01_BigBoss : BuildingBase
{
	public Building_01_BigBoss()
	{
		m_Name = "Big Boss";
		m_MaxLevel = BuildingBase.MAXLEVEL;
		RequireList = new int[] {0, 50000, 100000, 200000, 1000000, 2000000};
		ValueList = new int[] {0, 1, 2, 3, 4, 5};
		Index = 0;
	}	
}

public class Building_02_GreatMage : BuildingBase
{
	public Building_02_GreatMage()
	{
		m_Name = "Archmage";
		m_MaxLevel = BuildingBase.MAXLEVEL;
		RequireList = new int[] {0, 30, 60, 120, 180, 300};
		ValueList = new int[] {0, 10, 20, 30, 40, 60};
		Index = 1;
	}
}

public class Building_03_MonsterHunter : BuildingBase
{
	public Building_03_MonsterHunter()
	{
		m_Name = "Monster Hunter";
		m_MaxLevel = BuildingBase.MAXLEVEL;
		RequireList = new int[] {0, 2000, 50000, 20000, 80000, 200000};
		ValueList = new int[] {0, 5, 6, 7, 8, 10};
		Index = 2;
	}
}

public class Building_05_FireMaster : BuildingBase
{
	public Building_05_FireMaster()
	{
		m_Name = "Fire Mage";
		m_MaxLevel = BuildingBase.MAXLEVEL;
		RequireList = new int[] {0, 50, 100, 200,500, 1000};
		ValueList = new int[] {0, 10, 15, 20, 25, 35};
		Index = 4;
	}
}

public class Building_06_IceMaster : BuildingBase
{
	public Building_06_IceMaster()
	{
		m_Name = "Ice Mage";
		m_MaxLevel = BuildingBase.MAXLEVEL;
		RequireList = new int[] {0, 50, 100, 200, 500, 1000};
		ValueList = new int[] {0, 10, 15, 20, 25, 35};
		Index = 5;
	}
}

public class Building_07_ThunderMaster : BuildingBase
{
	public Building_07_ThunderMaster()
	{
		m_Name = "Wind Mage";
		m_MaxLevel = BuildingBase.MAXLEVEL;
		RequireList = new int[] {0, 50, 100, 200, 500, 1000};
		ValueList = new int[] {0, 10, 15, 20, 25, 35};
		Index = 6;
	}
}


public class Building_04_Defender : BuildingBase
{
	public Building_04_Defender()
	{
		m_Name = "Crazy Primitive";
		m_MaxLevel = BuildingBase.MAXLEVEL;
		RequireList = new int[] {0, 50, 100, 200, 400, 800};
		ValueList = new int[] {0, 5, 10, 15, 20, 30};	
		Index = 3;
	}
	
	/// <summary>
	/// The saved stage, raised to at least 1, is compared with each RequireList entry directly, not
	/// a running total, and the raw stage becomes the progress. With stage 150, 200 at i = 3 is the
	/// first threshold above it. So m_Level is 2, NextRequire is 200, NextValue is 15 and
	/// CurrentValue is 10.
	/// </summary>
	public override void GetLevel()
	{
		m_Data = PlayerPrefs.GetInt("Level");
		if(m_Data < 1)
			m_Data = 1;
		
		for(int i= 0; i < MAXLEVEL; i++)
		{
			if(m_Data < RequireList[i])
			{
				m_Level = i -1;
				CurrentProgress = m_Data;
						
				NextRequire = RequireList[m_Level + 1];

	
				NextValue = ValueList[m_Level + 1];
				CurrentValue = ValueList[m_Level];
			
				break;
			}
			else if(i == MAXLEVEL-1)
			{
				m_Level = i;
					
				CurrentProgress = RequireList[MAXLEVEL-1]; //最大值
		
				NextValue = ValueList[MAXLEVEL-1];
				CurrentValue = NextValue;
			
				break;
			}
		}
	}
	
}
