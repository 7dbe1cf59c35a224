/*
 * Checks a first boot: it writes the default save, shows the title texts, and quits through the
 * Escape prompt only when confirmed. A second run reads the save the first one left.
 */
using UnityEngine;
using Xunit;

public class FirstRunTests
{
	[Fact]
	public void FirstRunWritesDefaultsShowsTitleAndQuits()
	{
		using var g = new TestGame();
		g.Boot();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(150, TestGame.Pref("Coins"));
		Assert.Equal(1, TestGame.Pref("Level"));
		Assert.Equal(1, TestGame.Pref("PlayerLevel"));
		Assert.Equal(1, TestGame.Pref("Talent_01_Strength_Level"));
		Assert.Equal(1, TestGame.Pref("Weapon_00_Level"));
		Assert.Contains("text MenuManager.m_VersionNumText: 1.0", g.Log);
		Assert.Contains("text MenuManager.EXP_MultipleNumber: x 2", g.Log);

		// A tap on the title opens the main panel.
		g.Run("tap 400 300", "frames 5");
		Assert.True(GameObject.Find("MainPanel").activeInHierarchy);

		Assert.Null(GameObject.Find("MenuManager.m_ComfirmGroup"));
		g.Run("key escape", "frames 1");
		Assert.NotNull(GameObject.Find("MenuManager.m_ComfirmGroup"));
		g.Run("click MenuManager Invoke_No");
		Assert.Null(GameObject.Find("MenuManager.m_ComfirmGroup"));
		// With the prompt already closed, Invoke_Yes does nothing and the game does not quit.
		g.Run("click MenuManager Invoke_Yes");
		Assert.False(Runtime.QuitRequested);
		g.Run("key escape", "frames 1", "click MenuManager Invoke_Yes");
		Assert.True(Runtime.QuitRequested);
		Assert.Empty(Runtime.Errors);
	}

	[Fact]
	public void SecondRunIsAnOldUserAndKeepsTheSave()
	{
		using var g = new TestGame();
		g.Boot();
		TestGame.Set("Coins", 999);
		// Restart boots again over the same prefs file, so the 999 coins written before must
		// survive it.
		g.Restart();
		Assert.Equal(999, TestGame.Pref("Coins"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
