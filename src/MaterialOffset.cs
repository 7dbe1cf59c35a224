using UnityEngine;

public class MaterialOffset : MonoBehaviour {
	
	
	// Use this for initialization
	private void Start () {
		
		antToMoveUp = 0;
	}
	
	// Update is called once per frame
	private void Update () 
	{
		// The step is per frame, so scroll speed follows frame rate. At 60 fps that is about 0.042
		// per second.
		antToMoveUp += 0.0007f;
		Vector2 v = new Vector2(-antToMoveUp/1,1);
		renderer.material.SetTextureOffset("_MainTex", v);
	}
	
	
	public float Speed;
	private float antToMoveUp;
}
