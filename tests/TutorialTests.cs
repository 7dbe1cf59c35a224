using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class TutorialTests
{
	readonly ITestOutputHelper o;
	public TutorialTests(ITestOutputHelper o) { this.o = o; }

	static int Step { get { return GameRunningData.m_pIns.g_TeachStep; } }

	// The player aims at the front enemy until the step changes.
	static void Fight(TestGame g, System.Func<bool> until)
	{
		for (int i = 0; i < 9000 && !until(); i++)
		{
			EnemyBase e = Runtime.Objects.Where(x => x.activeInHierarchy && x.tag == "Enemy").Select(x => x.GetComponent<EnemyBase>())
				.Where(x => x != null && x.m_HP > 0 && x.transform.position.x < 470).OrderBy(x => x.transform.position.x).FirstOrDefault();
			if (e != null) Input.Hold(e.transform.position.x + 480, e.transform.position.y + 320); else Input.Release();
			g.Frames(1);
		}
		Input.Release();
	}

	[Fact]
	public void Scratch()
	{
		using var g = new TestGame();
		g.Boot();
		g.Run("tap 400 300", "frames 5", "click MenuManager Invoke_Start", "frames 70", "tap 1 1", "frames 70", "tap 1 1", "frames 70", "tap 1 1", "frames 200",
			"click SkillUIController Invoke_Fire", "frames 100", "click UIController Invoke_UseGem", "frames 150", "click BattleUIManager Invoke_GameSpeed", "frames 300",
			"click BattleUIManager Invoke_GameSpeed");
		o.WriteLine("step " + Step);
		Fight(g, () => GameRunningData.m_pIns.m_CurrentStage == 500);
		g.Run("show");
		o.WriteLine("step " + Step);
		g.Run("frames 70", "tap 1 1", "frames 70", "tap 1 1", "frames 10");
		o.WriteLine("step " + Step);
		Fight(g, () => GameRunningData.m_pIns.m_CurrentStage == 2);
		g.Run("show");
		g.Run("frames 70", "tap 1 1", "frames 100", "show");
		o.WriteLine(g.Log.Split('\n').Where(l => !l.StartsWith("panel") && !l.StartsWith("sound") && !l.StartsWith("text")).SkipWhile(l => !l.Contains("CreateTechEnemy")).Where(l => !l.Contains("Talent  -1")).Aggregate("", (a, b) => a + b + "\n"));
		o.WriteLine(string.Join("\n", Runtime.Errors));
	}
}
