/*
 * Makes the object's material blink by fading its alpha down to 0 and back up to 1 over and over,
 * with TurnDown holding the current direction and flipping once alpha passes either end.
 */
using UnityEngine;

public class TouchScreen : MonoBehaviour {
	
	private bool TurnDown;
	
	/// <summary>
	/// Alpha change per second; at 1.2 one full fade takes about 0.83 seconds.
	/// </summary>
	public float Rate = 1.2f;

	public TouchScreen()
	{
	}

	
	// Use this for initialization
	void Start () {
		TurnDown = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (TurnDown) {
			renderer.material.color = new Color (renderer.material.color.r,renderer.material.color.g,renderer.material.color.b, renderer.material.color.a - Time.deltaTime * Rate);
			if (renderer.material.color.a <= 0)
				TurnDown = false;
		} else {

			renderer.material.color = new Color (renderer.material.color.r,renderer.material.color.g,renderer.material.color.b, renderer.material.color.a + Time.deltaTime * Rate);
			if (renderer.material.color.a >= 1)
				TurnDown = true;
		}

		
		
	}
	
	
}
