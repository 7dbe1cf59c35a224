// Stand-in for the EZGUI plug-in's label (SpriteText): keeps its text and prints every change, so a user sees the screen's texts.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string text = "";

	public string Text
	{
		get { return text; }
		set
		{
			if (value == text) return;
			text = value;
			Debug.Log("text " + gameObject.name + ": " + value);
		}
	}
}
