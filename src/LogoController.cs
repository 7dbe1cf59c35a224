/*
 * Stretches a logo texture across the full screen and, once the accumulated frame time reaches
 * m_WaitingTime, starts loading MainMenu asynchronously.
 */
using UnityEngine;

public class LogoController : MonoBehaviour
{
    private float m_WaitingTime;
    
    float currentWaitingTime = 0.0f;
    private bool bLoading;
    
	void Awake () {
        bLoading = false;
        guiTexture.pixelInset = new Rect(0, 0, Screen.width , Screen.height);
	}
	
	void Start () {
        
	}

	void Update () {
        currentWaitingTime += Time.deltaTime;
        if (currentWaitingTime >= m_WaitingTime && !bLoading)
        {
            // Set before the load starts, so later frames cannot start a second asynchronous load.
            bLoading = true;
            Application.LoadLevelAsync("MainMenu");
        }
	}
}
