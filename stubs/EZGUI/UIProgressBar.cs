// Stand-in for the EZGUI plug-in's progress bar (UIProgressBar): keeps its value (0..1); its text is a label's.
using UnityEngine;

public class UIProgressBar : SpriteText
{
	public float Value;
}
