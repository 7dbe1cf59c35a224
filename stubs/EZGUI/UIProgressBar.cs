// Stand-in for the EZGUI plug-in's progress bar (UIProgressBar): keeps its value (0..1) and text.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public float Value;
	public string Text;
}
