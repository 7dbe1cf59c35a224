using UnityEngine;

[AddComponentMenu("MyLogic/LoadingManager")]
public class LoadingManager : MonoBehaviour {
	public GameObject GameUIController;
	
	public GameObject LoadingGroup;
	// Use this for initialization
	private void Start() 
	{
        // Starts the "Game" scene asynchronously; progress is not tracked here.
        Application.LoadLevelAsync("Game");
	}
	
	// Update is called once per frame
	private void Update() {
	}
	
	private void ShowLoading()
	{
		LoadingGroup.SetActiveRecursively(true);
	}
	
	private void HideLoading()
	{
		LoadingGroup.SetActiveRecursively(false);
	}
}
