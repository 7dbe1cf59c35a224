using UnityEngine;

public class LogoScene : MonoBehaviour {
	
	public string NextScene;
	public float DeltTime = 2;
	
	private float TimCounter = 0;
	
	private bool bLoading;
	// Use this for initialization
	private void Start() 
	{
		bLoading = false;
		TimCounter = Time.time;
	}
	
	// Update is called once per frame
	private void Update() {
		if( bLoading )
		{
			return;
		}
		
		// bLoading makes sure the load is started only once, DeltTime seconds after Start.
		if( bLoading == false && Time.time > TimCounter + DeltTime )
		{
			bLoading = true;
			Application.LoadLevelAsync(NextScene);
		}
	}
}
