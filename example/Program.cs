// The start: registers the scene builders, loads the first scene and runs frames, taking typed commands
// on standard input, one a line (see README.md).
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Drives the game from standard input: Main registers the scene builders, boots the first scene,
/// then hands each line to Run until a quit is requested, input ends or Run returns false. Run
/// splits a command into at most three words and passes it to the runtime's frames, the simulated
/// input, a named active object or the Show report. A click goes through Buttons.Refusal first, so
/// a method is sent only when a shown button carries it.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.RegisterAll();
		Runtime.Boot(Scenes.First);
		string line;
		// QuitRequested is checked before each read, so a quit raised while frames run ends the
		// loop without waiting for another line.
		while (!Runtime.QuitRequested && (line = Console.ReadLine()) != null)
			if (!Run(line)) break;
		// Saved values are written however the loop ended, by quit or by end of input.
		PlayerPrefs.Flush();
		return 0;
	}

	// Runs one command; false for "quit".
	public static bool Run(string line)
	{
		// The limit of three keeps the rest of the line, spaces included, in w[2], so "type Field
		// hello world" commits "hello world".
		string[] w = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # are skipped without being echoed.
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		Debug.Output.WriteLine("> " + line.Trim());
		switch (w[0])
		{
			case "frames": Runtime.Frames(int.Parse(w[1])); break;
			case "tap": Input.Tap(Number(w[1]), Number(w[2])); break;
			case "hold": Input.Hold(Number(w[1]), Number(w[2])); break;
			case "release": Input.Release(); break;
			case "key": Input.Key(w[1]); break;
			case "click":
				// A non-null refusal is printed and nothing is sent.
				string refusal = Buttons.Refusal(w[1], w[2]);
				if (refusal != null) Print("refused: " + w[1] + " " + w[2] + " " + refusal);
				else Object(w[1])?.SendMessage(w[2]);
				break;
			case "type": Object(w[1])?.GetComponent<UITextField>().Commit(w.Length > 2 ? w[2] : ""); break;
			case "show": Show(); break;
			case "quit": return false;
			default: Debug.Output.WriteLine("commands: frames N | tap X Y | hold X Y | release | key NAME | click OBJECT METHOD | type OBJECT TEXT | show | quit"); break;
		}
		return true;
	}

	/// <summary>
	/// Invariant culture, so "12.5" parses the same under any locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Object(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Debug.Output.WriteLine("no active object " + name);
		return go;
	}

	static readonly string[] Keys = { "Level", "PlayerLevel", "CurrentEXP", "Coins", "Gems", "Water", "SuperBomb", "Tutorial", "CurrentEquip" };

	// What the screen shows: the texts of the active labels and text fields, then the main saved and running values.
	static void Show()
	{
		Print("scene " + Application.loadedLevelName);
		foreach (GameObject go in Runtime.Objects)
		{
			SpriteText label = go.GetComponent<SpriteText>();
			UITextField field = go.GetComponent<UITextField>();
			string text = label != null ? label.Text : field != null ? field.Text : "";
			// Inactive objects and empty texts are left out.
			if (go.activeInHierarchy && text != "") Print("  " + go.name + ": " + text);
		}
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			EnemyBase enemy = go.GetComponent<EnemyBase>();
			Vector3 at = Camera.main.WorldToScreenPoint(go.transform.position);
			// Enemies at 0 HP or less are skipped; positions are screen pixels from the main
			// camera, truncated to whole numbers.
			if (enemy != null && enemy.m_HP > 0) Print("  enemy " + go.name + " at " + (int)at.x + " " + (int)at.y + " hp " + enemy.m_HP);
		}
		string prefs = "";
		foreach (string key in Keys) prefs += key + "=" + PlayerPrefs.GetInt(key) + " ";
		Print("prefs " + prefs);
		GameObject ui = GameObject.Find("UIController");
		if (ui != null && ui.GetComponent<GameUIController>().SMS_Stage != "") Print("purchase " + ui.GetComponent<GameUIController>().SMS_Stage);
		GameRunningData d = GameRunningData.m_pIns;
		if (d != null)
			Print("game state=" + d.m_State + " stage=" + d.m_CurrentStage + " coins=" + d.m_GlobleCoins + " killed=" + d.m_Killed + " expMultiple=" + d.EXP_Multiple + " teachStep=" + d.g_TeachStep + " timeScale=" + Time.timeScale);
	}

	static void Print(string s) { Debug.Output.WriteLine(s); }
}
