using UnityEngine;

/// <summary>
/// Background music by index (1 talent, 2 battle, 3 boss or tutorial fight, 4 shop). There is no
/// audio device: the track that starts is printed, unless the music is muted.
/// </summary>
public class MusicController : MonoBehaviour
{
	public static MusicController m_pIns;

	void Awake()
	{
		m_pIns = this;
		DontDestroyOnLoad(gameObject);
	}

	public void PlayMusicByIndex(int index, bool loop)
	{
		if (!GameRunningData.m_pIns.bMusicMute)
		{
			Debug.Log("music " + index);
		}
	}
}
