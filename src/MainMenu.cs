using UnityEngine;

/// <summary>
/// Only an empty constructor and empty Unity callbacks.
/// </summary>
public class MainMenu : MonoBehaviour {

	public MainMenu()
	{
	}
	// Use this for initialization
	void Start () {
 
	}

	void InitPrefs()
	{		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
