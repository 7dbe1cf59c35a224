/*
 * Plays battles end to end through TestGame. Battle seeds a save that is past the tutorial, then
 * enters the Battle scene through the Talent screen's Play button. Each test then advances frames,
 * or sends click, tap and key commands, and checks the scene name, the saved prefs, the logged
 * texts and Runtime.Errors. The battle state is read from the GameRunningData.m_pIns singleton, so
 * tests look at it only after Battle has booted a game. EarlySuperWavesHaveTwoEnemies is the one
 * test that reads static level data without booting.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
	// A saved game past the tutorial, from the Talent scene's Play button into stage `level`.
	public static TestGame Battle(int level, params (string key, int value)[] prefs)
	{
		TestGame g = new TestGame();
		g.Boot();
		// The keys are set after Boot, which writes the first-run defaults, so the Talent scene
		// and the battle read these values instead.
		foreach (string key in new[] { "TeachTalent", "TeachMagic", "TeachWeapon" }) TestGame.Set(key, 1);
		TestGame.Set("Tutorial", 0);
		TestGame.Set("Level", level);
		foreach (var p in prefs) TestGame.Set(p.key, p.value);
		g.ToTalent();
		g.Run("click UIController TalentPlay", "frames 10");
		return g;
	}

	static void UntilGameOver(TestGame g)
	{
		// 9000 frames at 1/30 s is five minutes of game time. The loop ends quietly when the cap
		// is reached, so an unfinished game is caught by the asserts that follow.
		for (int i = 0; i < 9000 && !GameRunningData.m_pIns.bGameOver; i++) g.Frames(1);
	}

	[Fact]
	public void TalentPlayStartsTheStageWhoseEnemiesHitTheFence()
	{
		using var g = Battle(2);
		Assert.Equal("Battle", Application.loadedLevelName);
		Assert.Contains("text GameUIController.StageNumber: 2", g.Log);
		Fence fence = TestGame.Find<Fence>("Fence");
		// In 10 s the walkers are still on their way: only the throwers' stones can have hit.
		g.Frames(300);
		Assert.True(fence.m_HP < fence.m_BaseHP);
		g.Frames(600);
		// 900 frames in all is 30 s, enough for at least one walker to reach the fence line.
		Assert.Contains(Runtime.Objects, o => o.activeInHierarchy && o.tag == "Enemy" && o.transform.position.x <= Common.FENCE_X);
		Assert.Equal(fence.m_HP.ToString(), fence.m_HP_UI.Text);
		Assert.Empty(Runtime.Errors);
	}

	[Fact]
	public void ArrowsKillEnemiesForKillsAndCoins()
	{
		using var g = Battle(1);
		int coins = GameRunningData.m_pIns.m_GlobleCoins;
		g.Fight(600);
		int killed = GameRunningData.m_pIns.m_Killed;
		Assert.True(killed > 3);
		// At stage 1 each kill adds exactly one coin, so 10 kills raise the coins from c to c +
		// 10.
		Assert.Equal(coins + killed, GameRunningData.m_pIns.m_GlobleCoins);
		Assert.Contains("text GameUIController.CoinsNumber: " + (coins + killed), g.Log);
		Assert.Empty(Runtime.Errors);
	}

	[Fact]
	public void ClearingTheLastWaveSavesTheRewardsAndALevelUp()
	{
		using var g = Battle(2, ("CurrentEXP", 45));
		// This first Fight stops once the last wave has begun, so TotalCreated counts only that
		// wave's first row.
		g.Fight(4000, () => GameRunningData.m_pIns.g_CurrentWave == GameRunningData.m_pIns.g_MaxWave);
		int firstRow = GameRunningData.m_pIns.TotalCreated;
		g.Fight(4000);
		g.Frames(300);
		// The last wave is laid out in rows, and the rows after its first come too.
		Assert.True(GameRunningData.m_pIns.TotalCreated > firstRow);
		Assert.Equal("Result", Application.loadedLevelName);
		Assert.Equal(GameRunningData.m_pIns.TotalCreated, GameRunningData.m_pIns.m_Killed);
		// Clearing stage 2 saves Level 3, and the 45 EXP seeded plus the stage's EXP lifts
		// PlayerLevel from 1 to 2.
		Assert.Equal(3, TestGame.Pref("Level"));
		Assert.Equal(2, TestGame.Pref("PlayerLevel"));
		// 150 is the first-run coin default, and each kill adds at least one coin on top.
		Assert.True(TestGame.Pref("Coins") > 150 + GameRunningData.m_pIns.m_Killed);
		Assert.Equal(GameRunningData.m_pIns.g_CurrentEXP, TestGame.Pref("CurrentEXP"));
		Assert.True(GameObject.Find("ResultManager.ResultComplete_CN").activeSelf);
		Assert.Empty(Runtime.Errors);
	}

	[Fact]
	public void FenceDownOffersAReviveForWaterAndUnpaidEndsFailed()
	{
		using var g = Battle(2, ("Water", 1));
		Fence fence = TestGame.Find<Fence>("Fence");
		UntilGameOver(g);
		Assert.True(GameObject.Find("GameUIController.m_GameOverPanel").activeSelf);
		// The game-over panel stops time until one of its buttons is used.
		Assert.Equal(0f, Time.timeScale);

		// With one Water, Sure pays for the revive: Water drops to 0, the fence's HP is refilled
		// and time runs again.
		g.Run("click UIController _invoke_Relive_Sure", "frames 1");
		Assert.Equal(0, TestGame.Pref("Water"));
		Assert.Equal(fence.m_BaseHP, fence.m_HP);
		Assert.Equal(1f, Time.timeScale);
		int from = g.Log.Length;
		// Only the log written from here on is searched, so shows from earlier frames don't count.
		g.Run("show", "click UIController _invoke_Relive_Cancel");
		Assert.DoesNotContain("m_ShengShuiNumSprite", g.Log.Substring(from));
		Assert.Equal("Battle", Application.loadedLevelName);

		UntilGameOver(g);
		// With no Water left, Sure starts purchase 10. Unpaid, it ends the stage as failed and
		// Level stays at 2.
		g.Run("click UIController _invoke_Relive_Sure", "frames 5");
		Assert.Contains("BuyItemTrigger 10", g.Log);
		Assert.Equal("Result", Application.loadedLevelName);
		Assert.True(GameObject.Find("ResultManager.ResultFailed_CN").activeSelf);
		Assert.Equal(2, TestGame.Pref("Level"));
		Assert.Empty(Runtime.Errors);
	}

	[Fact]
	public void PauseResumeDoubleSpeedAndMeatForMana()
	{
		using var g = Battle(2, ("Gems", 2));
		g.Run("click BattleUIManager Invoke_GameSpeed");
		Assert.Equal(2f, Time.timeScale);
		g.Run("click UIController Invoke_Option");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(GameObject.Find("BattleUIManager.m_PauseUI").activeSelf);
		g.Run("click UIController Invoke_Menu", "click UIController Invoke_Resume");
		// Invoke_Menu is refused because no active button carries it, so Resume brings back the
		// double speed instead of 1.
		Assert.Contains("refused: UIController Invoke_Menu is on no button", g.Log);
		Assert.Equal(UI_STATE.UI_BATTLE, GameRunningData.m_pIns.m_State);
		Assert.Equal(2f, Time.timeScale);

		Fence fence = TestGame.Find<Fence>("Fence");
		fence.MSG_Game(new MsgReduceMana { m_Mana = 80 });
		g.Run("click UIController Invoke_UseGem");
		Assert.Equal(1, TestGame.Pref("Gems"));
		// One gem pays for 51 mana. For a base of 100 MP, 80 spent leaves 20, and the gem lifts it
		// to 71.
		Assert.Equal(fence.m_BaseMP - 80 + 51, fence.m_MP);
		Assert.Empty(Runtime.Errors);
	}

	[Fact]
	public void ABossStageBringsItsBossAfterTheWaves()
	{
		using var g = Battle(10, ("Talent_01_Strength_Level", 20), ("Talent_05_PenetrateShot_Level", 10));
		g.Frames(60);
		SMSIAPManager.m_pIns.Complete(0);
		g.Run("click UIController Battle_Comfirm");
		Func<GameObject> boss = () => Runtime.Objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == "Enemy" && o.GetComponent<EnemyBoss>() != null);
		g.Fight(6000, () => boss() != null);
		Assert.Equal("EnemyYuanshirenBoss1(Clone)", boss().name);
		g.Fight(3000);
		g.Frames(200);
		Assert.Equal(11, TestGame.Pref("Level"));
		// The shown EXP is kills / 4, rounded down, and doubled on a boss stage. For example, 37
		// kills show "18x2" here, but "9x2" on stage 1.
		Assert.Contains("text ResultManager.StageEXP: " + GameRunningData.m_pIns.m_Killed / 4 * 2 + "x2", g.Log);
		Assert.Equal(10 + 4, TestGame.Pref("Gems"));
		Assert.Empty(Runtime.Errors);
	}

	[Fact]
	public void StageThreeStopsAtTheUnlockPromptAndStaysLockedUnpaid()
	{
		using var g = Battle(3);
		// Stage 3 brings up the activation panel after a tap, once 90 frames have passed.
		g.Run("frames 90", "tap 480 320", "frames 5");
		Assert.True(GameObject.Find("GameUIController.m_GameActivePanel").activeSelf);
		g.Run("click EnemyManager NextLevel", "frames 300");
		// While the stage stays locked, NextLevel spawns nothing, even after 10 s.
		Assert.Equal(0, GameRunningData.m_pIns.TotalCreated);

		g.Run("click UIController _invoke_ActiveGame_Sure", "click UIController Battle_Comfirm", "frames 5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(3, TestGame.Pref("Level"));
		// The unlock pref, minus INT_MASK, is not INT_ACTIVE_GAME, so the stages stay locked.
		Assert.NotEqual(Common.INT_ACTIVE_GAME, TestGame.Pref("UnlockAllStage") - Common.INT_MASK);
		Assert.Empty(Runtime.Errors);
	}

	// Stage 1 hides the super bomb with its shop; the game-over panel's buttons wait for the game over.
	[Fact]
	public void HiddenBattleButtonsAreRefused()
	{
		using var g = Battle(1, ("SuperBomb", 2), ("Water", 1));
		// All three clicks are refused, so the super bombs and the Water are not spent and time is
		// not stopped.
		g.Run("click SkillUIController Invoke_SuperBomb", "click UIController OpenBattleShop", "click UIController _invoke_Relive_Sure", "frames 1");
		Assert.Equal(2, TestGame.Pref("SuperBomb"));
		Assert.Equal(1, TestGame.Pref("Water"));
		Assert.Equal(1f, Time.timeScale);
	}

	// Reopened, the battle shop bills the pack it highlights, the first.
	[Fact]
	public void TheBattleShopReopensOnItsFirstPack()
	{
		using var g = Battle(2);
		g.Run("click UIController OpenBattleShop", "click UIController Tab_01_SuperBomb03", "click UIController CloseBattleShop",
			"click UIController OpenBattleShop", "click UIController BuyInBattleShop");
		// The pack billed is 7, the first one, and not 9, even though the tab picked before
		// closing had been changed.
		Assert.Contains("BuyItemTrigger 7:", g.Log);
		Assert.DoesNotContain("BuyItemTrigger 9:", g.Log);
	}

	// A lost stage 1 is no boss stage: its EXP is not doubled.
	[Fact]
	public void ALostFirstStageEarnsPlainEXP()
	{
		using var g = Battle(1);
		// At least 4 kills make kills / 4 at least 1, so the EXP saved is not zero.
		g.Fight(3000, () => GameRunningData.m_pIns.m_Killed >= 4);
		UntilGameOver(g);
		g.Run("click UIController _invoke_Relive_Cancel");
		// The Result scene gets up to 30 s to hand over to the Talent scene.
		for (int i = 0; i < 900 && Application.loadedLevelName != "Talent"; i++) g.Frames(1);
		int exp = GameRunningData.m_pIns.m_Killed / 4;
		Assert.Contains("text ResultManager.StageEXP: " + exp + "x2", g.Log);
		Assert.Equal(exp * 2, TestGame.Pref("CurrentEXP"));
		Assert.Equal(1, TestGame.Pref("Level"));
	}

	// Stage 1-5 super waves are two enemies.
	[Fact]
	public void EarlySuperWavesHaveTwoEnemies()
	{
		LevelLogicInfo stage = LevelStaticData.GetSingleton().GetLevelInfo(1);
		Assert.All(stage.m_SpawnInfo.Where(w => w.m_bSuperWave), w => Assert.Equal(2, w.m_EnemyCount));
	}

	// A pooled effect is handed out again and starts from where the factory places it.
	[Fact]
	public void AReusedStoneFliesFromWhereItIsPlaced()
	{
		using var g = Battle(1);
		GameObject stone = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Stone, new Vector3(400f, 0f, 0f));
		// The stone gets up to 300 frames to fly and be switched off, which returns it to the
		// pool.
		for (int i = 0; i < 300 && stone.activeSelf; i++) g.Frames(1);
		Assert.False(stone.activeSelf);
		Assert.Same(stone, EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Stone, new Vector3(400f, 200f, 0f)));
		g.Frames(1);
		// One frame after reuse, y lies between 200 and 300. So the stone flew from its new place
		// at 200, not from where it last stopped.
		Assert.InRange(stone.transform.position.y, 200f, 300f);
	}
}
