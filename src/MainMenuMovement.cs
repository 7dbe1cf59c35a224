using UnityEngine;

public class MainMenuMovement : MonoBehaviour {

	public float scrollSpeed;
	private bool bRoll;

	public MainMenuMovement()
	{
	}
		// Use this for initialization
	void Start () {
		bRoll = true;
	}

	// Update is called once per frame
	void Update () {
				if (bRoll == false)
						return;
				
		// The offset comes from the absolute time, so pausing and restarting jumps the texture
		// instead of resuming where it stopped.
		float offset = Time.time * scrollSpeed;
		// Negative x scrolls the texture leftward.
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(-offset, 0));
	}

	void StopRoll()
	{
		bRoll = false;
	}

	void StartRoll()
	{
		bRoll = true;
		
	}
}
