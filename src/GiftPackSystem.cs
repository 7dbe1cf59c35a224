/*
 * Keeps the level-gift progression in PlayerPrefs and grants gift contents. The saved GetGiftLevel
 * is the index of the next unclaimed gift. CheckGiftPack offers that gift once PlayerLevel divided
 * by m_DeltaLevelForGift reaches the index, and GetGiftPack adds the rewards to the saved totals
 * and advances the index. The instance is published in m_pInstance and kept across scene loads,
 * and its inspector flags can erase saved data on Awake.
 */
using UnityEngine;

/// <summary>
/// 游戏成长中的礼包系统。
/// 
/// @2014-6-6
/// 
/// </summary>


public class Gift
{
	public int m_level;
	public int m_numGold;
	public int m_numMeat;
	public int m_numWater;
	public string m_typeWeapon = string.Empty;
}

public class GiftPackSystem : MonoBehaviour 
{
	public static GiftPackSystem m_pInstance = null;
	
	public bool m_ClearAllData = false;
	public bool m_ClearGiftPackData = false;
	public bool m_ClearExpMultiple = false;

    public bool m_DebugPlayerLevel = false;
	
	// Use this for initialization
	private void Awake() 
	{
		m_pInstance = this;
		// Each Awake overwrites m_pInstance, so other scripts reach the most recently awakened
		// instance.
		DontDestroyOnLoad(this);
		
		if( m_ClearAllData )
		{
			//清除数据
			PlayerPrefs.DeleteAll();
		}
		
		if( m_ClearGiftPackData )
		{
			PlayerPrefs.DeleteKey("GetGiftLevel");
		}
		
		if( m_ClearExpMultiple )
		{
			PlayerPrefs.DeleteKey("EXP_Multiple");
		}
	}
	
	void Start () 
	{
	}
	
	void Update () 
	{
	
	}
	
	//////////////////////////////////////////
	// CheckGiftPack
	// ＠brief　检查礼包　第一个为新手礼包（1000金币，10肉，3水，强化弓）
	// 之后每升５级有新的礼包出现
	public int m_DeltaLevelForGift = 5;
	public Gift CheckGiftPack( int playerLevel )
	{
		Gift gift = null;
		
		int giftLevel = NeedLevelOfGift();
		// Integer division: with a step of 5, PlayerLevel 1 to 4 gives 0, so gift 0 is available
		// from the start and gift 1 needs level 5.
		if( giftLevel <= (playerLevel/m_DeltaLevelForGift) )
		{
			gift = new Gift();
			
			if( giftLevel == 0 )
			{
				gift.m_level = giftLevel;
				gift.m_numGold = 1000;
				gift.m_numMeat = 10;
				gift.m_numWater = 3;
				gift.m_typeWeapon = "Weapon_02_Level";
			}
			else
			{
				gift.m_level = giftLevel;
				// For gift 3 this gives 600 gold, 6 meat and 2 water.
				gift.m_numGold = giftLevel*200;
				gift.m_numMeat = giftLevel*2;
				gift.m_numWater = 2;
				gift.m_typeWeapon = string.Empty;
			}
		}
		
		
		Debug.Log ("CheckGiftPack lv:"+giftLevel+", playerLevel:"+playerLevel
		           + ", m_DeltaLevelForGift:"+m_DeltaLevelForGift);
		return gift;
	}
	
	//
	//@brief 判断是否推送新手礼包,得到当前等级
	public int NeedLevelOfGift()
	{
		// GetInt yields 0 for a missing key, so a fresh save starts at gift 0.
		int level = PlayerPrefs.GetInt("GetGiftLevel");
		
		return level;
	}
	
	//@brief 获得礼包
	public void GetGiftPack( Gift gift )
	{
		if(gift == null)
		{
			Debug.Log ("GetGiftPack: gift is null!");
			return ;
		}
		
		PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins")+gift.m_numGold);
		PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems")+gift.m_numMeat);
		
		// Water is added only for gifts without a weapon; a weapon gift instead sets its weapon
		// key to 1.
		if( gift.m_typeWeapon != string.Empty )
		{
			PlayerPrefs.SetInt(gift.m_typeWeapon, 1);
		}
		else
		{ 
			PlayerPrefs.SetInt("Water", PlayerPrefs.GetInt("Water")+gift.m_numWater);
		}
		
		// Moves to the gift after the one claimed, so the same gift is not offered again.
		PlayerPrefs.SetInt("GetGiftLevel", gift.m_level+1);
		Debug.Log ("GetGiftPack: coin="+gift.m_numGold+", gems="+gift.m_numMeat);
		
		//刷新天赋逻辑存储
		GameObject TalentManager =  GameObject.Find("TalentManager");
		if( TalentManager != null )
		{
			TalentManager.SendMessage("FreshState",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Grants fixed amounts and sets its own flag, leaving GetGiftLevel untouched.
	/// </summary>
	public void GetGiftPack_1mao()
	{
		PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins")+2000);
		PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems")+10);
		PlayerPrefs.SetInt("Water", PlayerPrefs.GetInt("Water")+2);
		PlayerPrefs.SetInt("GetGiftLevel_1mao", 1);
		
		Debug.Log ("GetGiftPack: coin 1mao");
		
		//刷新天赋逻辑存储
		GameObject TalentManager =  GameObject.Find("TalentManager");
		if( TalentManager != null )
		{
			TalentManager.SendMessage("FreshState",SendMessageOptions.DontRequireReceiver);
		}
	}
	
}
