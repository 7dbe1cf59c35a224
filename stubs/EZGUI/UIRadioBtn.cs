// Stand-in for the EZGUI plug-in's radio button (UIRadioBtn): keeps its value and state number.
using UnityEngine;

public class UIRadioBtn : MonoBehaviour
{
	public bool Value;
	public int StateNum;

	public void SetState(int stateNum)
	{
		StateNum = stateNum;
	}
}
