// The first scene: the pre-loader and the objects that live through every later load.
using UnityEngine;

public static class FirstScene
{
	public static void Build()
	{
		Scene.Add<PreLoad>("PreLoad");
		Scene.Add<GameRunningData>("GameRunningData").m_State = UI_STATE.UI_MENU;
		Scene.Add<GiftPackSystem>("GiftPackSystem");
		Scene.Add<SoundController>("SoundController");
		Scene.Add<AudioManager>("AudioManager");
		Scene.Add<MusicController>("MusicController");
		GameObject managers = Scene.Obj("SDKManagers");
		managers.AddComponent<SMSIAPManager>();
		managers.AddComponent<FlurryManager>();
		managers.AddComponent<DailyTime>();
		Object.DontDestroyOnLoad(managers);
		Camera(null);
	}

	// A main camera, as every scene has one.
	public static Camera Camera(string name)
	{
		GameObject cam = Scene.Obj(name ?? "Main Camera", "MainCamera");
		cam.AddComponent<CameraAdjust>();
		return cam.AddComponent<Camera>();
	}
}
