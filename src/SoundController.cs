using UnityEngine;

/// <summary>
/// Sound effects by name. There is no audio device: a sound that plays is printed. The mute flag
/// is GameRunningData.bSoundMute, which the option covers read.
/// </summary>
public class SoundController : MonoBehaviour
{
	public static SoundController m_pIns;

	void Awake()
	{
		m_pIns = this;
		DontDestroyOnLoad(gameObject);
	}

	public void PlaySoundByName(string name)
	{
		if (!GameRunningData.m_pIns.bSoundMute)
		{
			Debug.Log("sound " + name);
		}
	}

	public void SetMute(bool bMute)
	{
		GameRunningData.m_pIns.bSoundMute = bMute;
	}
}
