/*
 * Plays the tutorial's lessons and checks g_TeachStep and the save after each: the battle lessons
 * from the title through two fights back to the title, the status and talent lessons that save a
 * name and teach Strength, and the magic lesson that gives Ice and gems. The later tests skip
 * ahead by writing the step or prefs directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static int Step { get { return GameRunningData.m_pIns.g_TeachStep; } }

	[Fact]
	public void BattleLessonsLeadFromTheTitleToTheStatusScreen()
	{
		using var g = new TestGame();
		g.Boot();
		// Each 70-frame wait is followed by a tap that moves the lesson on.
		g.Run("tap 400 300", "frames 5", "click MenuManager Invoke_Start", "frames 70", "tap 1 1", "frames 70", "tap 1 1", "frames 70", "tap 1 1", "frames 200");
		Assert.Equal(3, Step);
		// The time scale is 0 at step 3, so the battle is held until Fire is clicked.
		Assert.Equal(0f, Time.timeScale);
		g.Run("click SkillUIController Invoke_Fire", "frames 100");
		Assert.Equal(4, Step);
		g.Run("click UIController Invoke_UseGem", "frames 150", "click BattleUIManager Invoke_GameSpeed", "frames 300", "click BattleUIManager Invoke_GameSpeed");
		Assert.Equal(7, Step);
		// Fights until the stage reads 500, after which two more taps reach step 9.
		g.Fight(9000, () => GameRunningData.m_pIns.m_CurrentStage == 500);
		g.Run("frames 70", "tap 1 1", "frames 70", "tap 1 1", "frames 10");
		Assert.Equal(9, Step);
		// The demo fight: the demo's spells, the closed step-9 dialog does not move it on again.
		g.Fight(9000, () => GameRunningData.m_pIns.m_CurrentStage == 2);
		Assert.Equal(10, Step);
		Assert.Contains(":  Thunder hit", g.Log);
		g.Run("frames 70", "tap 1 1", "frames 70");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(11, Step);
		Assert.NotNull(GameObject.Find("TutorialManager.DialogArray[11]"));
		Assert.Empty(Runtime.Errors);
	}

	[Fact]
	public void StatusAndTalentLessonsSaveTheNameAndTeachATalent()
	{
		using var g = new TestGame();
		g.Boot();
		// Step 11 is written directly, the step the battle lessons end on, so this test starts
		// there.
		GameRunningData.m_pIns.g_TeachStep = 11;
		// What the tutorial's battle end sends.
		GameObject.Find("UIController").SendMessage("Tutorial_Turn2Status");
		g.Run("frames 70", "tap 1 1", "frames 70", "type StatusManager.txtField Robin",
			"tap 1 1", "frames 70", "tap 1 1", "frames 70", "tap 1 1", "frames 5", "click UIController Status2Talent", "frames 70");
		Assert.Equal("Talent", Application.loadedLevelName);
		Assert.Equal(0, TestGame.Pref("Tutorial"));
		Assert.Equal("Robin", PlayerPrefs.GetString("PlayerName"));
		Assert.Equal(0, GameRunningData.m_pIns.g_TeachStep_Talent);
		g.Run("tap 1 1", "frames 5", "click TalentManager UpgradeButton", "click TalentManager Invoke_TutorialGift01", "frames 70", "tap 1 1", "frames 5");
		Assert.Equal(2, TestGame.Pref("Talent_01_Strength_Level"));
		Assert.Equal(1, TestGame.Pref("TeachTalent"));
		Assert.Equal("Battle", Application.loadedLevelName);
		Assert.Empty(Runtime.Errors);
	}

	[Fact]
	public void MagicLessonGivesIceAndGems()
	{
		using var g = new TestGame();
		g.Boot();
		// These prefs are written before Restart so the new engine reads them at boot.
		foreach (var p in new[] { ("Tutorial", 0), ("TeachTalent", 1), ("Level", 3) }) TestGame.Set(p.Item1, p.Item2);
		g.Restart();
		g.ToTalent();
		int gems = TestGame.Pref("Gems");
		// Waiting 120 frames and tapping before the upgrade brings the lesson to step 6 with Ice
		// learnt.
		g.Run("frames 120", "tap 1 1", "frames 5", "click TalentManager UpgradeButton", "frames 5");
		Assert.Equal(6, GameRunningData.m_pIns.g_TeachStep_Talent);
		Assert.Equal(1, TestGame.Pref("Talent_14_Ice_01_Level"));
		// Another spell chosen while the gift is offered goes back to the lesson's own.
		g.Run("click TalentManager Table_03_Mana", "click TalentManager Invoke_TutorialGift02", "frames 5");
		Assert.Equal(gems + 10, TestGame.Pref("Gems"));
		Assert.Equal(1, TestGame.Pref("TeachMagic"));
		Assert.Empty(Runtime.Errors);
	}
}
