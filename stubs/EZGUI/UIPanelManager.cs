// Stand-in for the EZGUI plug-in's panel manager (UIPanelManager): its panels are the child objects of its object, found by name.
using UnityEngine;

public class UIPanelManager : MonoBehaviour
{
	GameObject m_current;

	public void BringIn(string panelName)
	{
		if (m_current == null || m_current.name != panelName) Debug.Log("panel " + panelName);
		m_current = null;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			bool show = child.name == panelName;
			child.gameObject.SetActive(show);
			if (show) m_current = child.gameObject;
		}
	}

	public void Dismiss()
	{
		if (m_current != null) m_current.SetActive(false);
		m_current = null;
	}
}
