/*
 * Mutes music and sound from the title's option screen, checks that the on/off covers swap and
 * that no sound line reaches the log while muted, then that one returns after unmuting.
 */
using UnityEngine;
using Xunit;

public class SoundTests
{
	[Fact]
	public void OptionMuteSwapsCoversAndSilencesSounds()
	{
		using var g = new TestGame();
		g.Boot();
		MenuManager menu = TestGame.Find<MenuManager>("MenuManager");
		g.Run("tap 400 300", "frames 5", "click MenuManager Invoke_Option", "click MenuManager Invoke_MusicOff");
		Assert.Contains("sound Button_Menu", g.Log);
		// The log's length here marks where muted output starts; the Substring check below reads
		// only what came after it.
		int muted = g.Log.Length;
		g.Run("click MenuManager Invoke_SoundOff");
		Assert.True(menu.m_MusicOff_Cover.activeSelf && menu.m_SoundOff_Cover.activeSelf);
		Assert.False(menu.m_MusicOn_Cover.activeSelf || menu.m_SoundOn_Cover.activeSelf);

		g.Run("click MenuManager Invoke_MusicOn", "click MenuManager Invoke_SoundOn");
		Assert.DoesNotContain("\nsound ", g.Log.Substring(muted));
		Assert.True(menu.m_MusicOn_Cover.activeSelf && menu.m_SoundOn_Cover.activeSelf);
		Assert.False(menu.m_MusicOff_Cover.activeSelf || menu.m_SoundOff_Cover.activeSelf);
		int unmuted = g.Log.Length;
		g.Run("click MenuManager Invoke_OptionBack");
		Assert.Contains("\nsound Button_Menu", g.Log.Substring(unmuted));
		Assert.Empty(Runtime.Errors);
	}
}
