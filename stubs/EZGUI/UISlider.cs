// Stand-in for the EZGUI plug-in's slider (UISlider): keeps its value (0..1) and whether it takes input.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float Value;
	public bool controlIsEnabled = true;
}
