// The buttons the scenes hold, as the start's `click` presses them: the object a button sends its method to,
// the method, and the object the button sits in on the screen. A button is pressed only while that object is
// shown; a method that no button sends is refused, and so is one that only a paid purchase leads to.
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Buttons
{
	// object, methods (a pattern), the object the buttons sit in
	static readonly string[][] Table =
	{
		// the title and the status screen ("MainMenu")
		new[] { "MenuManager", "Invoke_Start|Invoke_Option|Invoke_CreditsShow|Invoke_QuitGame", "MainPanel" },
		new[] { "MenuManager", "Invoke_MoreGame", "MenuManager.MoreGameButton" },
		new[] { "MenuManager", "Invoke_OptionBack|Invoke_(Music|Sound)(On|Off)", "MenuManager.m_OptionGroup" },
		new[] { "MenuManager", "Invoke_CreditsBack", "MenuManager.m_CreditsBack" },
		new[] { "MenuManager", "Invoke_Yes|Invoke_No", "MenuManager.m_ComfirmGroup" },
		new[] { "UIController", "Menu2Status", "MainPanel" },
		new[] { "UIController", "Status2Talent", "StatusManager.StatusGroup" },
		new[] { "StatusManager", "Invoke_Build_0[0-6]", "StatusManager.StatusGroup" },
		new[] { "StatusManager", "Invoke_CoverOut", "StatusManager.Confirm" },
		new[] { "UpgradeEXPUIController", "_invoke_UpgradeEXPMultiple", "StatusManager.StatusGroup" },
		new[] { "UpgradeEXPUIController", "_invoke_UpgradeEXP_Yes", "UpgradeEXPUIController.m_UpgradeEXPConfirmYesBtn" },
		new[] { "UpgradeEXPUIController", "_invoke_UpgradeEXP_No", "UpgradeEXPUIController.m_UpgradeEXPConfirmNoBtn" },
		new[] { "UpgradeEXPUIController", "_invoke_CloseUpgradeSuccessAlert", "UpgradeEXPUIController.m_UpgradeSuccessAlert" },
		// the talent screen, the shop and the gift packs ("Talent")
		new[] { "UIController", "TalentPlay|Talent2Status", "TalentManager.TalentUI" },
		new[] { "TalentManager", "ShowTab_0[1-3]|ShowShop|BackToMenu", "TalentManager.TalentUI" },
		new[] { "TalentManager", @"Table_01_\w+", "Classify[0]" },
		new[] { "TalentManager", @"Invoke_Weapon_\d+", "Classify[1]" },
		new[] { "TalentManager", @"Table_03_\w+", "Classify[2]" },
		new[] { "TalentManager", "UpgradeButton", "TalentManager.Btn_Upgrade" },
		new[] { "TalentManager", "Invoke_BuyWeapon", "TalentManager.WeaponBuyGroup" },
		new[] { "TalentManager", "Invoke_Equip", "TalentManager.EquipGroup" },
		new[] { "TalentManager", "Invoke_MagicEquip", "TalentManager.MagicEquip" },
		new[] { "TalentManager", "Invoke_Yes|Invoke_No", "TalentManager.ConfrimUI" },
		new[] { "TalentManager", "Invoke_DayliyDone", "TalentManager.DailyGroup" },
		// the lesson dialogs: the gifts of the talent, magic and bow lessons, the bow lesson's equip
		new[] { "TalentManager", "Invoke_TutorialGift01", "TutorialManager.TalentTutorialDialogArray[2]" },
		new[] { "TalentManager", "Invoke_TutorialGift02", "TutorialManager.TalentTutorialDialogArray[6]" },
		new[] { "TalentManager", "Invoke_TutorialGift03", "TutorialManager.TalentTutorialDialogArray[7]" },
		new[] { "TalentManager", "Invoke_Equip_Teach", "TutorialManager.TalentTutorialDialogArray[9]" },
		new[] { "TalentManager", "ShowTalent", "ShopManager.ShopUI" },
		new[] { "ShopManager", "Invoke_Tab_0[1-4]|Invoke_Buy", "ShopManager.ShopUI" },
		new[] { "ShopManager", @"Tab_01_\w+", "ShopManager.Tabs[0]" },
		new[] { "ShopManager", @"Tab_02_\w+", "ShopManager.Tabs[1]" },
		new[] { "ShopManager", @"Tab_03_\w+", "ShopManager.Tabs[2]" },
		new[] { "ShopManager", "Invoke_Equip", "ShopManager.Equip" },
		new[] { "ShopManager", "Invoke_Yes|Invoke_No", "ShopManager.ConfirmUI" },
		new[] { "ShopManager", "Shop_Yes", "ShopManager.ComfirmButton_Yes" },
		new[] { "ShopManager", "Shop_No", "ShopManager.ComfirmButton_No" },
		new[] { "ShopManager", "Shop_Comfirm", "ShopManager.ComfirmButton_Comfirm" },
		new[] { "GiftPackSysUIController", "_invoke_OpenGiftPanel", "GiftPackSysUIController.m_GiftPackButtonObj" },
		new[] { "GiftPackSysUIController", "_invoke_OpenGiftPanel_1mao", "GiftPackSysUIController.m_GiftPackButtonObj_1mao" },
		new[] { "GiftPackSysUIController", "_invoke_GetGift", "GiftPackSysUIController.m_GiftObject" },
		new[] { "GiftPackSysUIController", "_invoke_GetGift_1mao", "GiftPackSysUIController.m_GiftObject_1mao" },
		new[] { "GiftPackSysUIController", "_invoke_GetGift_Cancel|_invoke_CloseGiftPanel", "GiftPackSysUIController.m_GiftPackPanelObj" },
		new[] { "GiftPackSysUIController", "_invoke_CloseGiftSuccessPanel", "GiftPackSysUIController.m_GetGiftPackSuccess" },
		new[] { "UIController", "callback_Close1MaoSuccessPanel", "GameUIController.m_Get1MaoPackSuccessPanel" },
		// the battle ("Battle")
		new[] { "UIController", "Invoke_Option", "BattleUIManager.m_PauseButton" },
		new[] { "UIController", "Invoke_Resume|Invoke_Replay", "BattleUIManager.m_PauseUI" },
		new[] { "UIController", "Invoke_UseGem", "BattleUIManager.m_UI" },
		new[] { "BattleUIManager", "Invoke_GameSpeed", "BattleUIManager.m_UI" },
		new[] { "SkillUIController", "Invoke_Fire|Invoke_Ice|Invoke_Thunder", "BattleUIManager.SkillGroup" },
		new[] { "SkillUIController", "Invoke_SuperBomb", "BattleUIManager.SuperBombGourp" },
		new[] { "UIController", "OpenBattleShop", "BattleUIManager.SuperBombGourp" },
		new[] { "UIController", "Tab_01_SuperBomb01", "Purduct0" },
		new[] { "UIController", "Tab_01_SuperBomb02", "Purduct1" },
		new[] { "UIController", "Tab_01_SuperBomb03", "Purduct2" },
		new[] { "UIController", "Tab_01_SpuerBomb04", "Purduct3" },
		new[] { "UIController", "Tab_01_SpuerBomb05", "Purduct4" },
		new[] { "UIController", "BuyInBattleShop|CloseBattleShop", "GameUIController.BattleShopGroup" },
		new[] { "UIController", "Battle_Yes", "GameUIController.ComfirmButton_Yes" },
		new[] { "UIController", "Battle_No", "GameUIController.ComfirmButton_No" },
		new[] { "UIController", "Battle_Comfirm", "GameUIController.ComfirmButton_Comfirm" },
		new[] { "UIController", "_invoke_Relive_Sure|_invoke_Relive_Cancel", "GameUIController.m_GameOverPanel" },
		new[] { "UIController", "_invoke_ActiveGame_Sure|_invoke_ActiveGame_Cancel", "GameUIController.m_GameActivePanel" },
	};

	// Why `click OBJECT METHOD` can't be pressed now; null when its button is on the screen.
	public static string Refusal(string obj, string method)
	{
		if (Array.IndexOf(SMSIAPManager.PaidOnly, method) >= 0) return "only follows a paid purchase";
		bool button = false;
		foreach (string[] b in Table)
			if (b[0] == obj && Regex.IsMatch(method, "^(" + b[1] + ")$"))
			{
				if (GameObject.Find(b[2]) != null) return null;
				button = true;
			}
		return button ? "is on a button the screen does not show" : "is on no button";
	}
}
