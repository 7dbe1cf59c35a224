// One game per test: a fresh engine, the start's scene builders, its own PlayerPrefs file and a captured log.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public sealed class TestGame : IDisposable
{
	readonly string m_Dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter m_Log = new StringWriter();

	public TestGame()
	{
		Directory.CreateDirectory(m_Dir);
		Runtime.Reset();
		PlayerPrefs.FilePath = Path.Combine(m_Dir, "test.prefs");
		Debug.Output = m_Log;
		UnityEngine.Random.seed = 1;
		Scenes.RegisterAll();
	}

	public string Log { get { return m_Log.ToString(); } }

	// Loads the first scene and runs until the title ("MainMenu") is in.
	public void Boot()
	{
		Runtime.Boot(Scenes.First);
		for (int i = 0; i < 10 && Application.loadedLevelName != "MainMenu"; i++) Runtime.Frames(1);
		Runtime.Frames(2);
	}

	// A second run on the same save: a new engine that reads the PlayerPrefs file again.
	public void Restart()
	{
		PlayerPrefs.Flush();
		string prefs = PlayerPrefs.FilePath;
		Runtime.Reset();
		PlayerPrefs.FilePath = prefs;
		Scenes.RegisterAll();
		Boot();
	}

	public void Frames(int n) { Runtime.Frames(n); }

	// From the title to the status screen, as a player past the tutorial goes: a tap, then Start.
	public void ToStatus() { Run("tap 400 300", "frames 5", "click MenuManager Invoke_Start", "frames 5"); }

	// On from the status screen to the talent screen.
	public void ToTalent()
	{
		ToStatus();
		Run("click UIController Status2Talent", "frames 10");
	}

	// Runs the start's typed commands, e.g. "click UIController Status2Talent".
	public void Run(params string[] commands)
	{
		foreach (string c in commands) Program.Run(c);
	}

	// Holds the pointer on the enemy nearest the fence, as a player would, while the battle lasts and
	// until done() holds.
	public void Fight(int frames, Func<bool> done = null)
	{
		for (int i = 0; i < frames && Application.loadedLevelName == "Battle" && (done == null || !done()); i++)
		{
			EnemyBase target = Runtime.Objects.Where(o => o.activeInHierarchy && o.tag == "Enemy").Select(o => o.GetComponent<EnemyBase>())
				.Where(e => e != null && e.m_HP > 0 && e.transform.position.x < 470).OrderBy(e => e.transform.position.x).FirstOrDefault();
			if (target != null) Input.Hold(target.transform.position.x + 480, target.transform.position.y + 320);
			else Input.Release();
			Frames(1);
		}
		Input.Release();
	}

	public static int Pref(string key) { return PlayerPrefs.GetInt(key); }

	public static void Set(string key, int value) { PlayerPrefs.SetInt(key, value); }

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public void Dispose()
	{
		Debug.Output = Console.Out;
		Runtime.Reset();
		try { Directory.Delete(m_Dir, true); } catch (IOException) { }
	}
}
