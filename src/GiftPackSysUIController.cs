/*
 * Drives the menu's gift button and gift panel from the GiftPackSystem singleton. CheckGiftPack
 * asks for a gift matching the saved PlayerLevel, then shows either the animated button or the
 * disabled one with the level needed next; tutorial state hides the buttons. Opening the panel
 * fills its texts from the cached m_CurrentGift. Claiming hands the gift to GiftPackSystem, shows
 * the success object, clears the cache and checks again. A second path shows fixed contents for
 * the 1mao pack and starts its purchase through SMSIAPManager, while OnGUI offers debug buttons
 * that change PlayerLevel.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
///  礼包系统界面控制器
/// </summary>

public class GiftPackSysUIController : MonoBehaviour 
{
	public GameObject m_GiftPackButtonObj;
	public GameObject m_GiftPackButtonObj_1mao;
	public Animation m_GiftPackButtonAnim;
	public GameObject m_GiftPackButtonDisableObj;
	
	public GameObject m_GiftPackPanelObj;
	public GameObject m_WeaponIcon;
	public GameObject m_ShengShuiIcon;
	
	//表现面板:文本
	public SpriteText m_CoinsNumSprite;
	public SpriteText m_MeatsNumSprite;
	public SpriteText m_WaterNumSprite;
	public SpriteText m_WeaponNameSprite;
	public SpriteText m_GiftNameSprite;
	
	public GameObject m_GiftObject;
	public GameObject m_GiftObject_1mao;
	public GameObject m_GiftObject_1Yuan;
	
	public SpriteText m_NeedLVSprite;
	
	public GameObject m_GetGiftPackSuccess;
	/// <summary>
	/// Gift offered by the last CheckGiftPack, or null; the open and claim handlers read it.
	/// </summary>
	private Gift m_CurrentGift = null;
	
	// Use this for initialization
	private void Start ()
	{
		if( m_GetGiftPackSuccess != null )
		{
			m_GetGiftPackSuccess.SetActive(false);
		}
		
		//如果符合获得礼包的条件,则出现icon,并开始动画
		CheckGiftPack();
	}
	
	// Update is called once per frame
	private void Update () 
	{
		
	}
	
	private void OnGUI()
	{
		if( GiftPackSystem.m_pInstance.m_DebugPlayerLevel )
		{
			// Shown only when the singleton's debug flag is set. Each button edits the stored
			// PlayerLevel and refreshes the button state.
			GUI.Label(new Rect(0, Screen.height/2-100, 200,30),
			                "PlayerLevel:"+PlayerPrefs.GetInt("PlayerLevel"));
			if(GUI.Button(new Rect(0, Screen.height/2-60, 100,50), "Add PlayerLevel"))
			{
				PlayerPrefs.SetInt("PlayerLevel", PlayerPrefs.GetInt("PlayerLevel")+1);
				
				CheckGiftPack();
			}
			
			if(GUI.Button(new Rect(0, Screen.height/2, 100,50), "Minus PlayerLevel"))
			{
				PlayerPrefs.SetInt("PlayerLevel", PlayerPrefs.GetInt("PlayerLevel")-1);
				
				CheckGiftPack();
			}
		}
		
	}
	
	
	//进入menu界面时检查是否有礼包产生
	public void CheckGiftPack()
	{
		// Tutorial stays 1 after MainLogic's InitPrefs until the tutorial is finished, so fresh
		// players see no gift button.
		if(PlayerPrefs.GetInt("Tutorial") == 1||GameRunningData.m_pIns.g_IsTutorial)
		{
			//先完成新手练习
			if( m_GiftPackButtonObj != null )
			{
				m_GiftPackButtonObj.SetActive(false);
			}
			
			if( m_GiftPackButtonObj_1mao != null )
			{
				m_GiftPackButtonObj_1mao.SetActive(false);
			}
			
			if( m_GiftPackButtonDisableObj != null )
			{
				m_GiftPackButtonDisableObj.SetActive(false);
			}
			return ;
		}
		
		// Null when the next gift's index exceeds PlayerLevel divided by the level step.
		m_CurrentGift = GiftPackSystem.m_pInstance.CheckGiftPack( PlayerPrefs.GetInt("PlayerLevel") );
		if( m_CurrentGift != null )
		{			
			//显示图标
			if( m_GiftPackButtonObj != null )
			{
				m_GiftPackButtonObj.SetActive(true);
				m_GiftPackButtonAnim.Play();
			}
			
			if( m_GiftPackButtonDisableObj != null )
			{
				m_GiftPackButtonDisableObj.SetActive(false);
			}									

		}
		else
		{
			//不显示礼包图标
			if( m_GiftPackButtonObj != null )
			{
				m_GiftPackButtonObj.SetActive(false);
			}
						
			if( m_GiftPackButtonDisableObj != null )
			{
				m_GiftPackButtonDisableObj.SetActive(true);
			}
						
			// Level at which the next gift unlocks. With GetGiftLevel 2 and a step of 5 this shows
			// 10, and CheckGiftPack returns a gift once PlayerLevel reaches 10.
			int needLv = GiftPackSystem.m_pInstance.NeedLevelOfGift()
				*GiftPackSystem.m_pInstance.m_DeltaLevelForGift;
			m_NeedLVSprite.Text = ""+needLv.ToString();

		}
	}
	
	public void ControlGiftPackActive( bool isActive )
	{
		// True re-evaluates through CheckGiftPack; false hides the normal and disabled buttons.
		if( isActive )
		{
			CheckGiftPack();	
		}
		else
		{
			if( m_GiftPackButtonObj != null )
			{
				m_GiftPackButtonObj.SetActive(false);
			}
			
			if( m_GiftPackButtonDisableObj != null )
			{
				m_GiftPackButtonDisableObj.SetActive(false);
			}
		}
	}
	
	//按钮:打开礼包界面
	public void _invoke_OpenGiftPanel()
	{
		if( GameRunningData.m_pIns.g_IsTutorial )
		{
			return ;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		Debug.Log ("call _invoke_OpenGiftPanel");
		// Does nothing while no gift is cached, for example after a claim when no new gift is
		// available yet.
		if( m_CurrentGift != null && m_GiftPackPanelObj != null )
		{
			m_GiftPackPanelObj.SetActive(true);
			
			//update gui
			m_CoinsNumSprite.Text = "x"+m_CurrentGift.m_numGold;
			m_MeatsNumSprite.Text = "x"+m_CurrentGift.m_numMeat;
			
			m_GiftObject_1mao.SetActiveRecursively(false);
			m_GiftObject_1Yuan.SetActiveRecursively(false);
			
			m_GiftObject.SetActiveRecursively(true);
						
			// Level 0 is the first gift, which carries a weapon, so it shows the weapon icon and
			// name. Later gifts show the water icon and count instead.
			if( m_CurrentGift.m_level == 0 )
			{
				m_WeaponIcon.SetActive(true);
				m_ShengShuiIcon.SetActive(false);
				m_GiftNameSprite.Text = "新手礼包";
				m_WaterNumSprite.Text = string.Empty;
				m_WeaponNameSprite.Text = "强化弓";
			}
			else
			{
				m_WeaponIcon.SetActive(false);
				m_ShengShuiIcon.SetActive(true);
				m_GiftNameSprite.Text = "等级礼包";
				m_WaterNumSprite.Text = "x"+m_CurrentGift.m_numWater;
				m_WeaponNameSprite.Text = string.Empty;
			}
		}

	}
	
	//按钮:打开礼包界面(1毛补充包)
	public void _invoke_OpenGiftPanel_1mao()
	{
		if( GameRunningData.m_pIns.g_IsTutorial )
		{
			return ;
		}
		
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		
		Debug.Log ("call _invoke_OpenGiftPanel_1mao");
		
		m_GiftPackPanelObj.SetActive(true);
		
		//update gui
		m_CoinsNumSprite.Text = "x 2000";
		m_MeatsNumSprite.Text = "x 10";
		
		m_WeaponIcon.SetActive(false);
		m_ShengShuiIcon.SetActive(true);
		m_GiftNameSprite.Text = string.Empty;
		
		// The purchase manager's answer decides which of the two pack objects is shown.
		if( SMSIAPManager.m_pIns.is1YUANGift() )
		{
			m_GiftObject_1Yuan.SetActiveRecursively(true);
			m_GiftObject_1mao.SetActiveRecursively(false);
		}
		else
		{
			m_GiftObject_1Yuan.SetActiveRecursively(false);
			m_GiftObject_1mao.SetActiveRecursively(true);
		}
		
		m_GiftObject.SetActiveRecursively(false);
		
		
		m_WaterNumSprite.Text = "x 2";
		m_WeaponNameSprite.Text = string.Empty;
	}
	
	//按钮:使用选中的礼包
	public void _invoke_GetGift()
	{
		// Without a cached gift nothing is granted, but the panel still closes and the button
		// state is rechecked.
		if( m_CurrentGift != null )
		{
			SoundController.m_pIns.PlaySoundByName("Button_Menu");
			
			GiftPackSystem.m_pInstance.GetGiftPack( m_CurrentGift );
			
			#region 统计：中级礼包
			Dictionary<string, string> parameters = new Dictionary<string, string> ();
			parameters.Add ("level", m_CurrentGift.m_level.ToString());
			parameters.Add ("numGold", m_CurrentGift.m_numGold.ToString());
			parameters.Add ("numMeat", m_CurrentGift.m_numMeat.ToString());
			parameters.Add ("numWater", m_CurrentGift.m_numWater.ToString());
			parameters.Add ("typeWeapon", m_CurrentGift.m_typeWeapon);
			parameters = null;
			#endregion
			
			if( m_GetGiftPackSuccess!= null )
			{
				m_GetGiftPackSuccess.SetActive(true);
			}
			
		}
		
		// GetGiftPack has already advanced GetGiftLevel, so the recheck below can offer the next
		// gift at once. At PlayerLevel 12, after claiming gift 1, 12 divided by 5 is 2, so gift 2
		// appears.
		m_GiftPackPanelObj.SetActive(false);
		
		//当前使用此礼包过之后，等级升高才有新的礼包出现
		m_CurrentGift = null;
		
		//检查是否满足礼包条件
		CheckGiftPack();
	}
	
	//按钮:返回之前的界面
	public void _invoke_GetGift_Cancel()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		m_GiftPackPanelObj.SetActive(false);
	}
	
	//按钮:购买1毛补充包
	public void _invoke_GetGift_1mao()
	{
		SoundController.m_pIns.PlaySoundByName("Button_Menu");
		m_GiftPackPanelObj.SetActive(false);
		// Only starts the purchase: this method grants no items itself and drops the cached gift.
		SMSIAPManager.m_pIns.BuyItemTrigger(12 );
		m_CurrentGift = null;
	}
	
	#region "success panel"
	public void _invoke_CloseGiftPanel()
	{
		
	}

	//按钮: 提示获得成功界面的"欧了"
	public void _invoke_CloseGiftSuccessPanel()
	{
		if( m_GetGiftPackSuccess != null )
		{
			m_GetGiftPackSuccess.SetActive(false);
		}
	}
	#endregion
}
