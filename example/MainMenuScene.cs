// The "MainMenu" scene (title, options and the status screen) and the "Loading" scene.
using UnityEngine;

public static class MainMenuScene
{
	public static void Build()
	{
		// MainLogic starts first: ShowMenu reads "Tutorial" before an all-complete GameUIController clears it.
		MainLogic logic = Scene.Add<MainLogic>("MainLogic");
		GameUIController ui = Scene.Add<GameUIController>("UIController", "UIController");
		MenuManager menu = Scene.Add<MenuManager>("MenuManager");
		StatusManager status = Scene.Add<StatusManager>("StatusManager");
		Scene.Add<BuildingData>("BuildingData");
		UpgradeEXPUIController upgrade = Scene.Add<UpgradeEXPUIController>("UpgradeEXPUIController");
		TutorialManager tutorial = Tutorial(ui.gameObject);

		logic.UIController = ui.gameObject;
		logic.TutorialManager = tutorial.gameObject;

		menu.GameUIController = ui.gameObject;
		menu.m_pUIPanelManager = Panels(out menu.m_LogoPanel, out menu.m_MainPanel);
		menu.m_BG_Group = new GameObject[2];
		for (int i = 0; i < menu.m_BG_Group.Length; i++)
			menu.m_BG_Group[i] = Scene.Add<MainMenuMovement>("Background" + i).gameObject;

		status.TutorialManager = tutorial.gameObject;
		status.BuildUnit = new GameObject[7];
		for (int i = 0; i < status.BuildUnit.Length; i++)
		{
			BuildUnit unit = Scene.Add<BuildUnit>("BuildUnit" + i);
			Scene.FillUnder(unit);
			status.BuildUnit[i] = unit.gameObject;
		}

		ui.MenuManager = menu.gameObject;
		ui.StatusManager = status.gameObject;
		ui.MainLogic = logic.gameObject;
		ui.TutorialManager = tutorial.gameObject;
		ui.m_UpgradeEXPUIController = upgrade.gameObject;
		ui.m_pUIPanelManager = menu.m_pUIPanelManager;

		Scene.Fill(ui, ("Purduct", 5));
		BattleScene.HideDialogs(ui);
		Scene.Fill(logic);
		Scene.Fill(menu);
		Scene.Fill(status, ("Icon_ShadowGroup", 7));
		Scene.Fill(upgrade);
		// The title's options and credits, the status screen with its building pop-up, the EXP multiplier's alerts.
		Scene.Under(menu.m_OptionGroup, menu.m_MusicOff, menu.m_MusicOn, menu.m_SoundOff, menu.m_SoundOn,
			menu.m_MusicOff_Cover, menu.m_MusicOn_Cover, menu.m_SoundOff_Cover, menu.m_SoundOn_Cover);
		Scene.Under(menu.m_CreditsRoot, menu.m_CreditsBG, menu.m_CreditsBack);
		Scene.Under(status.Confirm, status.NextLevelObj, status.BuildLevel, status.Des_01_Number, status.m_BuildProgress,
			status.CurrentBuild, status.Des_01, status.Des_02, status.Des_03, status.BuildTittle, status.BuildUnit);
		Scene.Under(status.StatusGroup, status.BackGroundCover, status.Confirm, status.txtField, status.PlayerLevelNumber, status.StageNumber,
			status.CoinsNumber, status.GemsNumber, status.CurrentEXP, status.m_EXP, status.Icon_WeaponGroup, status.Icon_ShadowGroup,
			upgrade.m_NextUpgradeEXPSprite);
		Scene.Under(upgrade.m_UpgradeEXPConfirmAlert, upgrade.m_UpgradeEXPDescSprite, upgrade.m_UpgradeEXPSureSprite,
			upgrade.m_UpgradeEXPConfirmNoBtn, upgrade.m_UpgradeEXPConfirmYesBtn);
		Scene.Under(upgrade.m_UpgradeSuccessAlert, upgrade.m_UpgradeSuccessSprite);
		Scene.Hide(menu.m_ComfirmGroup, menu.m_OptionGroup, menu.m_CreditsRoot, status.StatusGroup);
		FirstScene.Camera(null);
	}

	// The title's panels, children of the panel manager so that BringIn finds them by name.
	static UIPanelManager Panels(out GameObject logo, out GameObject main)
	{
		UIPanelManager panels = Scene.Add<UIPanelManager>("UIPanelManager");
		logo = Scene.Obj("LogoPanel");
		main = Scene.Obj("MainPanel");
		GameObject temple = Scene.Obj("PanelTemple");
		logo.transform.parent = main.transform.parent = temple.transform.parent = panels.transform;
		main.SetActive(false);
		temple.SetActive(false);
		return panels;
	}

	public static TutorialManager Tutorial(GameObject ui)
	{
		TutorialManager tutorial = Scene.Add<TutorialManager>("TutorialManager");
		tutorial.GameUIController = ui;
		FillTutorial(tutorial);
		return tutorial;
	}

	// The tutorial's dialogs are blank placeholders, one per step, children of its group: hiding the
	// group hides them (TutorialManager reads a closed dialog as inactive); the group starts hidden until
	// a lesson shows it. The demo fight casts a spell every 3 s.
	public static void FillTutorial(TutorialManager tutorial)
	{
		tutorial.SpellSKillTimeRate = 3f;
		Scene.Fill(tutorial, ("DialogArray", 21), ("m_IsShowUpBG", 21), ("TalentTutorialDialogArray", 11), ("m_IsShowUpBG_Talent", 11));
		foreach (GameObject[] dialogs in new[] { tutorial.DialogArray, tutorial.TalentTutorialDialogArray })
			foreach (GameObject dialog in dialogs) dialog.transform.parent = tutorial.TutorialGroup.transform;
		Scene.Hide(tutorial.TutorialGroup);
	}

	public static void BuildLoading()
	{
		Scene.Add<LoadingManager1>("LoadingManager");
		FirstScene.Camera(null);
	}
}
