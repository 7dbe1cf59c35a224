using UnityEngine;

public class LoadingManager1 : MonoBehaviour {
	
	
	// Use this for initialization
	private void Start() 
	{
        // With no running data there is no target scene, so nothing is loaded.
        if (GameRunningData.m_pIns == null)
        {
            return;
        }
        Debug.Log (":  GameRunningData.m_pIns.NextScene  "+GameRunningData.m_pIns.NextScene);
        // The target scene comes from the shared running data.
        Application.LoadLevelAsync(GameRunningData.m_pIns.NextScene);
	}
	
	// Update is called once per frame
	private void Update() {
	}
	
}
