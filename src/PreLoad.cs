using UnityEngine;

[AddComponentMenu("MyLogic/PreLoad")]
public class PreLoad : MonoBehaviour {
	// Use this for initialization
	private void Start() 
	{
        // Keeps the screen from dimming for the rest of the app's run.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.LoadLevelAsync( "MainMenu" );
	}
	

	// Update is called once per frame
	private void Update() {
	
	}
}
