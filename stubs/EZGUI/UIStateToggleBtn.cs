// Stand-in for the EZGUI plug-in's toggle button (UIStateToggleBtn): keeps its state number.
using UnityEngine;

public class UIStateToggleBtn : MonoBehaviour
{
	public int StateNum;

	public void SetToggleState(int s)
	{
		StateNum = s;
	}
}
