using System.Linq;
using UnityEngine;
using Xunit;

public class SkillTests
{
	// A stage-2 battle entered from the title, with the given prefs (fire tier 1 is the first run's).
	static void Battle(TestGame g, params (string key, int value)[] prefs) { Battle(g, 160, prefs); }

	static void Battle(TestGame g, int frames, params (string key, int value)[] prefs)
	{
		g.Boot();
		TestGame.Set("Tutorial", 0);
		TestGame.Set("Level", 2);
		foreach (var p in prefs) TestGame.Set(p.key, p.value);
		g.Run("click UIController TalentPlay", "frames " + frames);
	}

	static EnemyBase[] Enemies()
	{
		return GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.GetComponent<EnemyBase>()).ToArray();
	}

	static int Damaged() { return Enemies().Count(e => e.m_HP < e.m_BaseHP); }

	[Fact]
	public void FireCastsAfterTheCooldownPaysManaAndHitsTheFrontEnemies()
	{
		using var g = new TestGame();
		Battle(g, 10);
		g.Run("click SkillUIController Invoke_Fire");
		Assert.Equal(0, TestGame.Pref("FireUsed"));

		g.Run("frames 150", "click SkillUIController Invoke_Fire");
		Assert.Equal(1, TestGame.Pref("FireUsed"));
		Assert.Equal(50, TestGame.Find<Fence>("Fence").m_MP);
		g.Run("frames 40");
		Assert.Contains(":  Fire hit", g.Log);
		Assert.True(GameRunningData.m_pIns.m_Killed > 0);
		Assert.Empty(Runtime.Errors);
	}

	[Fact]
	public void TooLittleManaDoesNotCastAndShowsLowMana()
	{
		using var g = new TestGame();
		Battle(g);
		Fence fence = TestGame.Find<Fence>("Fence");
		MsgReduceMana reduce = new MsgReduceMana();
		reduce.m_Mana = fence.m_MP - 10;
		fence.MSG_Game(reduce);
		Assert.True(TestGame.Find<SkillUI>("SkillFire").LowMana.activeSelf);

		g.Run("click SkillUIController Invoke_Fire");
		Assert.Equal(0, TestGame.Pref("FireUsed"));
		Assert.Equal(10, fence.m_MP);
		Assert.True(TestGame.Find<SkillUI>("SkillFire").LowMana.activeSelf);
	}

	[Fact]
	public void IceFreezesTheEnemiesItHitsForIceDeltaTime()
	{
		using var g = new TestGame();
		Battle(g, ("CurrentMagicEquip_Ice", 0));
		g.Run("click SkillUIController Invoke_Ice");
		for (int i = 0; i < 300 && Damaged() == 0; i++) g.Frames(1);
		EnemyBase frozen = Enemies().First(e => e.m_HP < e.m_BaseHP);
		float x = frozen.transform.position.x;
		g.Frames(90);
		Assert.Equal(x, frozen.transform.position.x);
		g.Frames((int)(EnemyData.IceDeltaTime * 30));
		Assert.True(frozen.transform.position.x < x);
		Assert.Equal(1, TestGame.Pref("IceUsed"));
	}

	[Fact]
	public void ThunderHitsAndAnElementNotLearntShowsLocked()
	{
		using var g = new TestGame();
		Battle(g, ("CurrentMagicEquip_Thunder", 0));
		Assert.True(TestGame.Find<SkillUI>("SkillIce").Lock.activeSelf);
		Assert.False(TestGame.Find<SkillUI>("SkillThunder").Lock.activeSelf);

		g.Run("click SkillUIController Invoke_Ice", "click SkillUIController Invoke_Thunder");
		for (int i = 0; i < 300 && Damaged() == 0; i++) g.Frames(1);
		Assert.True(Damaged() > 0);
		Assert.Equal(0, TestGame.Pref("IceUsed"));
		Assert.Equal(1, TestGame.Pref("ThunderUsed"));
	}

	[Fact]
	public void SuperBombHitsEveryEnemyAndTheCountFalls()
	{
		using var g = new TestGame();
		Battle(g, ("SuperBomb", 2));
		int enemies = Enemies().Length;
		Assert.True(enemies > 1);
		g.Run("click SkillUIController Invoke_SuperBomb", "frames 40");
		Assert.Equal(1, TestGame.Pref("SuperBomb"));
		Assert.True(GameRunningData.m_pIns.m_Killed >= enemies);
		Assert.Contains("text GameUIController.SuperBombNumber: x1", g.Log);
	}
}
