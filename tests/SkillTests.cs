/*
 * Checks the battle's spell buttons on a stage-2 battle from BattleTests.Battle by clicking
 * through TestGame's commands, stepping frames and reading the saved prefs, the fence's mana,
 * enemy HP and the log. Enemies gathers the objects tagged "Enemy" as EnemyBase, and Damaged
 * counts those whose HP is below their base, so a nonzero count means a spell has landed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SkillTests
{
	// A stage-2 battle, with the given prefs (fire tier 1 is the first run's), 5 s in.
	static TestGame Battle(params (string key, int value)[] prefs)
	{
		TestGame g = BattleTests.Battle(2, prefs);
		// At 30 frames a second, 150 frames are the 5 s, enough for a spell's cooldown to pass
		// before the first click.
		g.Frames(150);
		return g;
	}

	static EnemyBase[] Enemies()
	{
		return GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.GetComponent<EnemyBase>()).ToArray();
	}

	static int Damaged() { return Enemies().Count(e => e.m_HP < e.m_BaseHP); }

	[Fact]
	public void FireCastsAfterTheCooldownPaysManaAndHitsTheFrontEnemies()
	{
		// This test skips Battle's 150-frame wait, so the first click comes before the cooldown
		// ends and casts nothing.
		using var g = BattleTests.Battle(2);
		g.Run("click SkillUIController Invoke_Fire");
		Assert.Equal(0, TestGame.Pref("FireUsed"));

		g.Run("frames 150", "click SkillUIController Invoke_Fire");
		Assert.Equal(1, TestGame.Pref("FireUsed"));
		Assert.Equal(50, TestGame.Find<Fence>("Fence").m_MP);
		// The 40 frames let the cast land before the log and the kill count are read.
		g.Run("frames 40");
		Assert.Contains(":  Fire hit", g.Log);
		Assert.True(GameRunningData.m_pIns.m_Killed > 0);
		Assert.Empty(Runtime.Errors);
	}

	[Fact]
	public void TooLittleManaDoesNotCastAndShowsLowMana()
	{
		using var g = Battle();
		Fence fence = TestGame.Find<Fence>("Fence");
		MsgReduceMana reduce = new MsgReduceMana();
		// Reducing by MP minus 10 leaves exactly 10: at 100 MP the message takes 90.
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
		using var g = Battle(("CurrentMagicEquip_Ice", 0));
		g.Run("click SkillUIController Invoke_Ice");
		// Steps single frames, at most 300, until the first hit, so the enemy's position is read
		// right after it is struck.
		for (int i = 0; i < 300 && Damaged() == 0; i++) g.Frames(1);
		EnemyBase frozen = Enemies().First(e => e.m_HP < e.m_BaseHP);
		float x = frozen.transform.position.x;
		g.Frames(90);
		Assert.Equal(x, frozen.transform.position.x);
		// IceDeltaTime seconds at 30 frames each, truncated to whole frames; after that wait the
		// enemy walks on to a smaller x.
		g.Frames((int)(EnemyData.IceDeltaTime * 30));
		Assert.True(frozen.transform.position.x < x);
		Assert.Equal(1, TestGame.Pref("IceUsed"));
	}

	[Fact]
	public void ThunderHitsAndAnElementNotLearntShowsLocked()
	{
		using var g = Battle(("CurrentMagicEquip_Thunder", 0));
		Assert.True(TestGame.Find<SkillUI>("SkillIce").Lock.activeSelf);
		Assert.False(TestGame.Find<SkillUI>("SkillThunder").Lock.activeSelf);

		// Ice is clicked first while locked; IceUsed staying 0 below shows it did not cast.
		g.Run("click SkillUIController Invoke_Ice", "click SkillUIController Invoke_Thunder");
		for (int i = 0; i < 300 && Damaged() == 0; i++) g.Frames(1);
		Assert.True(Damaged() > 0);
		Assert.Equal(0, TestGame.Pref("IceUsed"));
		Assert.Equal(1, TestGame.Pref("ThunderUsed"));
	}

	[Fact]
	public void SuperBombHitsEveryEnemyAndTheCountFalls()
	{
		using var g = Battle(("SuperBomb", 2));
		int enemies = Enemies().Length;
		Assert.True(enemies > 1);
		g.Run("click SkillUIController Invoke_SuperBomb", "frames 40");
		Assert.Equal(1, TestGame.Pref("SuperBomb"));
		Assert.True(GameRunningData.m_pIns.m_Killed >= enemies);
		Assert.Contains("text GameUIController.SuperBombNumber: x1", g.Log);
	}
}
