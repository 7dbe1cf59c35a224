/*
 * Lazily creates one shared ProfileManager in GetSingleton; Init checks PlayerPrefs for the
 * SaveFile key.
 */
using UnityEngine;

public class ProfileManager
{
    public static ProfileManager m_pIns;

    public static string SaveFile = "Save_";

    public static ProfileManager GetSingleton()
    {
        if (m_pIns == null)
        {
            m_pIns = new ProfileManager();
            return m_pIns;
        }
        return m_pIns;
    }

    public void Init()
    {
        if (!PlayerPrefs.HasKey(SaveFile))
        {
        }
    }
}
