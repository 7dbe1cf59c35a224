// Registers a builder for each scene name the game loads.
using UnityEngine;

public static class Scenes
{
	public const string First = "PreLoad";

	public static void RegisterAll()
	{
		Runtime.RegisterScene(First, FirstScene.Build);
		Runtime.RegisterScene("MainMenu", MainMenuScene.Build);
		Runtime.RegisterScene("Loading", MainMenuScene.BuildLoading);
		Runtime.RegisterScene("Talent", TalentScene.Build);
		Runtime.RegisterScene("Battle", BattleScene.Build);
		Runtime.RegisterScene("Result", BattleScene.BuildResult);
	}
}
