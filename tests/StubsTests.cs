using Xunit;

public class StubsTests
{
	// Billing answers unpaid: the EXP multiplier purchase fails through the game's own callback and changes nothing;
	// only the test's own Complete call delivers the success.
	[Fact]
	public void UnpaidEXPMultiplierFailsThroughTheGamesCallback()
	{
		using var g = new TestGame();
		g.Boot();
		TestGame.Set("Tutorial", 0);
		g.ToStatus();
		g.Run("click UpgradeEXPUIController _invoke_UpgradeEXPMultiple");
		Assert.Contains("text UpgradeEXPUIController.m_UpgradeSuccessSprite: 升级失败，再试试?", g.Log);
		Assert.Equal(2, GameRunningData.m_pIns.EXP_Multiple);

		SMSIAPManager.m_pIns.Complete((int)ItemConfigData.ItemConfigType.UPGRADE_EXPMultiple);
		Assert.Equal(3, TestGame.Pref("EXP_Multiple"));
	}
}
