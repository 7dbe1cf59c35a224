using UnityEngine;

/// <summary>
/// Mute, pause and volume of the background music. The mute flag is GameRunningData.bMusicMute,
/// which MusicController and the option covers read; while it is set nothing is printed.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager m_pIns;

	void Awake()
	{
		m_pIns = this;
		DontDestroyOnLoad(gameObject);
	}

	public void SetMute(bool bMute)
	{
		GameRunningData.m_pIns.bMusicMute = bMute;
	}

	public void SetPause(bool bPause)
	{
		if (!GameRunningData.m_pIns.bMusicMute)
		{
			Debug.Log(bPause ? "music pause" : "music resume");
		}
	}

	public void UpdateMusicVolume(float volume)
	{
		if (!GameRunningData.m_pIns.bMusicMute)
		{
			Debug.Log("music volume " + volume);
		}
	}
}
