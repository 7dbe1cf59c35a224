/*
 * Drives the talent screen through TestGame's typed clicks and checks the PlayerPrefs save,
 * GameRunningData and the log: learning talents, buying and equipping bows, learning magic, gifts,
 * the daily reward, shop packs and refused buttons. ToTalent builds or reuses a game, writes
 * prefs, restarts so a new engine reads them, and walks to the talent scene; Active and Show read
 * what the screen holds at the moment they are called.
 */
using UnityEngine;
using Xunit;

public class TalentTests
{
	// A player past the tutorial (a second run with Tutorial 0), from the start to the talent screen:
	// title, Start (status screen), Status2Talent.
	static TestGame ToTalent(TestGame g = null, string key = "Tutorial", int value = 0)
	{
		if (g == null) { g = new TestGame(); g.Boot(); }
		// Tutorial is written before the given key, so a caller's key may override it; with the
		// defaults it is simply set to 0 twice.
		TestGame.Set("Tutorial", 0);
		TestGame.Set(key, value);
		// The restart makes a new engine read the prefs just written.
		g.Restart();
		g.ToTalent();
		Assert.Equal("Talent", Application.loadedLevelName);
		return g;
	}

	static bool Active(string name) { return GameObject.Find(name) != null; }

	// What `show` prints now.
	static string Show(TestGame g)
	{
		// The log's length before the command marks where show's output begins.
		int from = g.Log.Length;
		g.Run("show");
		return g.Log.Substring(from);
	}

	[Fact]
	public void LearnStrengthWithCoinsIsKeptAndRaisesDamage()
	{
		using var g = ToTalent(null, "Coins", 1000);
		int coins = TestGame.Pref("Coins");
		g.Run("click TalentManager Table_01_Strength");
		Assert.Contains("text TalentManager.CostCoinsNumber: 200", g.Log);
		g.Run("click TalentManager UpgradeButton", "frames 1");
		Assert.Equal(coins - 200, TestGame.Pref("Coins"));
		// Learning once takes the level from 1 to 2.
		Assert.Equal(2, TestGame.Pref("Talent_01_Strength_Level"));
		Assert.Equal(35, GameRunningData.m_pIns.WeaponAP);
		g.Restart();
		// ToTalent restarts again itself, so the save is read back by a fresh engine before these
		// checks.
		ToTalent(g);
		// The talent lesson's coins come only at its stage, not on every entry before it.
		Assert.Equal(coins - 200, TestGame.Pref("Coins"));
		Assert.Equal(2, TestGame.Pref("Talent_01_Strength_Level"));
		Assert.Contains("text Classify_01[0].LevelA: 2", g.Log);
		Assert.Empty(Runtime.Errors);
	}

	[Fact]
	public void ShortOfCoinsAsksAndChargesNothing()
	{
		using var g = ToTalent();
		// Set after arriving, so the screen works with 100 coins, fewer than the talent costs.
		TestGame.Set("Coins", 100);
		g.Run("click TalentManager Table_01_Agility", "click TalentManager UpgradeButton", "frames 1");
		Assert.True(Active("TalentManager.ConfrimUI") && Active("TalentManager.Confirm_Coins"));
		Assert.Equal(100, TestGame.Pref("Coins"));
		// Still 1: the refused upgrade left the level as it was.
		Assert.Equal(1, TestGame.Pref("Talent_02_Agility_Level"));
		g.Run("click TalentManager Invoke_No", "frames 1");
		Assert.False(Active("TalentManager.ConfrimUI"));
	}

	[Fact]
	public void BowsUnlockByPlayerLevelAndAreBoughtAndEquipped()
	{
		using var g = ToTalent(null, "PlayerLevel", 5);
		TestGame.Set("Coins", 5000);
		TestGame.Set("Gems", 50);
		g.Run("click TalentManager ShowTab_02");
		Assert.Equal(1, TestGame.Pref("Weapon_04_Level"));
		int coins = TestGame.Pref("Coins"), gems = TestGame.Pref("Gems");
		g.Run("click TalentManager Invoke_Weapon_05", "click TalentManager Invoke_BuyWeapon",
			"click TalentManager Invoke_Weapon_06", "click TalentManager Invoke_BuyWeapon", "click TalentManager Invoke_Equip", "frames 1");
		// The two buys together cost 1500 coins and 10 gems; the checks do not split the cost per
		// bow.
		Assert.Equal(coins - 1500, TestGame.Pref("Coins"));
		Assert.Equal(gems - 10, TestGame.Pref("Gems"));
		Assert.Equal(1, TestGame.Pref("Weapon_05_Level"));
		// The bow selected last, Weapon_06, is the one Equip writes.
		Assert.Equal(6, TestGame.Pref("CurrentEquip"));
		Assert.Equal(45, GameRunningData.m_pIns.WeaponAP);
		Assert.Equal(45, TalentData.GetSingleton().GetTalentArrowDamage());
		// The bow tab hid the values; a talent chosen after it shows them again.
		g.Run("click TalentManager ShowTab_01", "click TalentManager Table_01_Strength");
		Assert.Contains("TalentManager.CurrentValue: 45", Show(g));
	}

	[Fact]
	public void MagicIsLearnedWithGemsAndEquipped()
	{
		using var g = ToTalent(null, "Gems", 10);
		int gems = TestGame.Pref("Gems");
		g.Run("click TalentManager ShowTab_03", "click TalentManager Table_03_Ice_01", "click TalentManager UpgradeButton", "frames 1");
		// Learning the first ice spell costs 4 of the 10 gems.
		Assert.Equal(gems - 4, TestGame.Pref("Gems"));
		Assert.Equal(1, TestGame.Pref("Talent_14_Ice_01_Level"));
		Assert.Equal(0, TestGame.Pref("CurrentMagicEquip_Ice"));
		Assert.True(Active("Classify_03[2].E"));
	}

	[Fact]
	public void StatusScreenShowsWhatWasSpent()
	{
		using var g = ToTalent(null, "Coins", 1000);
		g.Run("click TalentManager Table_01_Strength", "click TalentManager UpgradeButton",
			"click UIController Talent2Status", "frames 10", "click StatusManager Invoke_Build_00", "frames 1");
		Assert.Contains("text StatusManager.CoinsNumber: " + TestGame.Pref("Coins"), g.Log);
		// Build progress reads 200, the same as the coins just spent on Strength.
		Assert.Contains("StatusManager.CurrentBuild: 200/50000", Show(g));
		g.Run("click StatusManager Invoke_CoverOut", "type StatusManager.txtField Robin");
		string shown = Show(g);
		// After CoverOut and typing a name, the build lines are gone from show's output.
		Assert.DoesNotContain("CurrentBuild", shown);
		Assert.DoesNotContain("BuildUnit", shown);
		Assert.Contains("StatusManager.txtField: Robin", shown);
	}

	// Buttons the screen does not show can't be pressed, and buttons no screen holds at all are refused:
	// the save stays as it was.
	[Fact]
	public void HiddenAndMissingButtonsChangeNothing()
	{
		using var g = ToTalent(null, "Coins", 5000);
		string[] keys = { "Coins", "Gems", "PlayerLevel", "CurrentEquip", "Talent_03_PowerShot_Level", "Weapon_12_Level" };
		// Each key's value is read before the clicks, to be compared as a whole array after them.
		int[] before = System.Array.ConvertAll(keys, TestGame.Pref);
		g.Run("click TalentManager Table_01_PowerShot", "click TalentManager UpgradeButton", "click TalentManager Invoke_TutorialGift01",
			"click TalentManager Invoke_DayliyDone", "click TalentManager LevelAdd", "click TalentManager ShowTab_02",
			"click TalentManager Invoke_Weapon_12", "click TalentManager Invoke_BuyWeapon", "click TalentManager Invoke_Weapon_100",
			"click TalentManager Invoke_Equip", "frames 1");
		Assert.Equal(before, System.Array.ConvertAll(keys, TestGame.Pref));
		Assert.Contains("refused: TalentManager UpgradeButton is on a button the screen does not show", g.Log);
		Assert.Contains("refused: TalentManager LevelAdd is on no button", g.Log);
		// Clicks still work after the refusals: a bow the screen shows can be bought.
		g.Run("click TalentManager Invoke_Weapon_02", "click TalentManager Invoke_BuyWeapon");
		Assert.Equal(1, TestGame.Pref("Weapon_02_Level"));
	}

	[Fact]
	public void LevelGiftPackGivesCoinsGemsAndMovesOn()
	{
		using var g = ToTalent();
		int coins = TestGame.Pref("Coins"), gems = TestGame.Pref("Gems");
		// Opening the gift panel and taking the gift adds 1000 coins and 10 gems and moves
		// GetGiftLevel to 1.
		g.Run("click GiftPackSysUIController _invoke_OpenGiftPanel", "click GiftPackSysUIController _invoke_GetGift", "frames 1");
		Assert.Equal(coins + 1000, TestGame.Pref("Coins"));
		Assert.Equal(gems + 10, TestGame.Pref("Gems"));
		Assert.Equal(1, TestGame.Pref("GetGiftLevel"));
		Assert.Contains("text TalentManager.CoinsNumber: " + (coins + 1000), g.Log);
	}

	[Fact]
	public void DailyRewardOnceADay()
	{
		using var g = ToTalent();
		// 65 frames pass before the daily group is checked as shown.
		g.Run("frames 65");
		Assert.True(Active("TalentManager.DailyGroup"));
		int gems = TestGame.Pref("Gems");
		g.Run("click TalentManager Invoke_DayliyDone", "frames 1");
		Assert.Equal(gems + 2, TestGame.Pref("Gems"));
		// A round trip to the status screen and back; after the claim the daily group does not
		// show again.
		g.Run("click UIController Talent2Status", "frames 10", "click UIController Status2Talent", "frames 70");
		Assert.False(Active("TalentManager.DailyGroup"));
	}

	[Fact]
	public void ShopPacksFailUnpaid()
	{
		using var g = ToTalent();
		int coins = TestGame.Pref("Coins"), gems = TestGame.Pref("Gems");
		g.Run("click TalentManager ShowShop", "click ShopManager Tab_01_Gold_01", "frames 1");
		Assert.True(Active("ShopManager.ComfirmDiscriptGroup[10]"));
		// Buying a gem pack and confirming leaves the same description group shown and the save's
		// coins and gems as before.
		g.Run("click ShopManager Tab_01_Gem_03", "click ShopManager Invoke_Buy", "click ShopManager Shop_Yes", "frames 1");
		Assert.True(Active("ShopManager.ComfirmDiscriptGroup[10]"));
		Assert.Equal(coins, TestGame.Pref("Coins"));
		Assert.Equal(gems, TestGame.Pref("Gems"));
		Assert.Empty(Runtime.Errors);
	}
}
