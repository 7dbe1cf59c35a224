// The "Talent" scene: talents, bows and magic (TalentManager), the coin/gem and bow shop (ShopManager),
// the gift packs (GiftPackSysUIController), with GameUIController and TutorialManager. Each script is on
// its own object, as TalentManager and ShopManager both have ShowShop.
using UnityEngine;

public static class TalentScene
{
	public static void Build()
	{
		Camera cam = FirstScene.Camera(null);
		GameUIController ui = Scene.Add<GameUIController>("UIController", "UIController");
		TalentManager talent = Scene.Add<TalentManager>("TalentManager");
		ShopManager shop = Scene.Add<ShopManager>("ShopManager");
		GiftPackSysUIController gift = Scene.Add<GiftPackSysUIController>("GiftPackSysUIController");
		TutorialManager tutorial = MainMenuScene.Tutorial(ui.gameObject);
		tutorial.TalentManager = talent.gameObject;

		ui.TalentManager = talent.gameObject;
		ui.TutorialManager = tutorial.gameObject;

		talent.GameUIController = ui.gameObject;
		talent.TutorialManager = tutorial.gameObject;
		talent.ShopManager = shop.gameObject;
		talent.m_GiftSysUIController = gift;
		talent.m_Camera = talent.CameraObject = cam;

		// The tab lists (talents, bows, magic and three debug tabs) under the screen's root; each slot
		// is a child of its list.
		talent.TalentUI = Scene.Obj("TalentManager.TalentUI");
		talent.Classify = new GameObject[6];
		for (int i = 0; i < talent.Classify.Length; i++)
		{
			talent.Classify[i] = Scene.Obj("Classify[" + i + "]");
			talent.Classify[i].transform.parent = talent.TalentUI.transform;
		}
		// Gray covers: talents 2-8 until their prerequisites reach 5, bows 1-22 until unlocked and
		// owned, magic tiers 2 and 3 (slots 4-9).
		talent.Classify_01 = new GameObject[9];
		for (int i = 0; i < 9; i++)
			talent.Classify_01[i] = Slot("Classify_01[" + i + "]", talent.Classify[0], true, false, i >= 2, false);
		talent.Classify_02 = new GameObject[23];
		for (int i = 0; i < 23; i++)
			talent.Classify_02[i] = Slot("Classify_02[" + i + "]", talent.Classify[1], false, true, i >= 1, i >= 1);
		talent.Classify_03 = new GameObject[10];
		for (int i = 0; i < 10; i++)
			talent.Classify_03[i] = Slot("Classify_03[" + i + "]", talent.Classify[2], true, true, i >= 4, false);
		talent.TalentTipsGroup = Tips("TalentTipsGroup");
		talent.MagicTipsGroup = Tips("MagicTipsGroup");
		talent.TalentAnimation = new GameObject[] { Scene.Add<Animation>("TalentAnimation").gameObject };

		shop.Tab_02 = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			shop.Tab_02[i] = Slot("ShopManager.Tab_02[" + i + "]", null, false, true, false, false);
			shop.Tab_02[i].GetComponent<ShopUnit>().PriceType = Scene.Obj("ShopManager.Tab_02[" + i + "].PriceType");
		}

		Scene.Fill(ui, ("Purduct", 5));
		Scene.Fill(talent, ("RadioBtn_Tab", 3), ("TalentPreIcons", 6), ("MagicPreIcons", 6),
			("Tab_01_Discript_KR", 9), ("Tab_02_Discript_KR", 23), ("Tab_03_Discript_KR", 10));
		Scene.Fill(shop, ("RadioBtn_Tab", 2), ("Tabs", 3), ("Tab_01", 0), ("ComfirmDiscriptGroup", 17));
		Scene.Fill(gift);
		// The talent screen's and the shop's labels (a choice's title, text and values in its description panel), the gift pack panel's parts.
		Scene.Under(talent.TalentUI, talent.LevelNumber, talent.CoinsNumber, talent.GemsNumber, talent.DiscritionUI,
			talent.CostCoinsNumber, talent.Precondition, talent.WeaponBuyGroup);
		Scene.Under(talent.DiscritionUI, talent.Tittle, talent.Discrition, talent.CurrentAndNext);
		Scene.Under(talent.CurrentAndNext, talent.CurrentValue, talent.NextValue);
		Scene.Under(talent.WeaponBuyGroup, talent.WeaponGemsNumber, talent.WeaponCoinssNumber);
		Scene.Under(shop.ShopUI, shop.ConisNumber, shop.GemsNumber, shop.PriceGem, shop.ConfirmUI, shop.Equip, shop.Tabs,
			shop.GlodGruop, shop.WeaponGruop);
		Scene.Under(shop.ConfirmUI, shop.ConfirmDescription, shop.ConfirmNumber_Coins, shop.ConfirmNumber_Meat);
		Scene.Under(gift.m_GiftPackPanelObj, gift.m_WeaponIcon, gift.m_ShengShuiIcon, gift.m_CoinsNumSprite, gift.m_MeatsNumSprite,
			gift.m_WaterNumSprite, gift.m_WeaponNameSprite, gift.m_GiftNameSprite, gift.m_GiftObject, gift.m_GiftObject_1mao, gift.m_GiftObject_1Yuan);
		Scene.Under(gift.m_GiftPackButtonDisableObj, gift.m_NeedLVSprite);
		Scene.Hide(talent.DailyGroup, gift.m_GiftPackPanelObj, shop.ConfirmUI, shop.ComfirmGroup, shop.ComfirmButton_Yes,
			shop.ComfirmButton_No, shop.ComfirmButton_Comfirm);
		BattleScene.HideDialogs(ui);
	}

	// A slot (ShopUnit) with its display parts as children: halo, "E" (equipped), the bought level and the
	// bow's bonus levels, the gray cover and the lock.
	static GameObject Slot(string name, GameObject list, bool levels, bool equip, bool gray, bool locked)
	{
		ShopUnit unit = Scene.Add<ShopUnit>(name);
		if (list != null) unit.transform.parent = list.transform;
		unit.m_Halo = Part(unit, name + ".Halo", false);
		if (equip) unit.E = Part(unit, name + ".E", false);
		if (levels)
		{
			unit.m_LevelA = Part(unit, name + ".LevelA", true).AddComponent<SpriteText>();
			unit.m_LevelB = Part(unit, name + ".LevelB", true).AddComponent<SpriteText>();
		}
		if (gray) unit.m_GrayBackground = Part(unit, name + ".Gray", true);
		if (locked) unit.m_Lock = Part(unit, name + ".Lock", false);
		return unit.gameObject;
	}

	static GameObject Part(ShopUnit unit, string name, bool active)
	{
		GameObject go = Scene.Obj(name);
		go.transform.parent = unit.transform;
		go.SetActive(active);
		return go;
	}

	// A tip badge: how many upgrades can be paid.
	static GameObject Tips(string name)
	{
		ShopUnit unit = Scene.Add<ShopUnit>(name);
		unit.m_Number = Part(unit, name + ".Number", true).AddComponent<SpriteText>();
		return unit.gameObject;
	}
}
