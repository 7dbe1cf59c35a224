// Stand-in for the EZGUI plug-in's text field (UITextField): Commit(text) does what the keyboard does, sets the text and calls the commit delegate.
using UnityEngine;

public class UITextField : MonoBehaviour, IKeyFocusable
{
	public string Text = "";
	EZKeyboardCommitDelegate m_commitDelegate;

	public string Content { get { return Text; } }

	public void SetCommitDelegate(EZKeyboardCommitDelegate del)
	{
		m_commitDelegate = del;
	}

	public void Commit(string text)
	{
		Text = text;
		if (m_commitDelegate != null) m_commitDelegate(this);
	}
}
