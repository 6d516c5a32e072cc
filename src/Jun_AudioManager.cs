using UnityEngine;

/// <summary>
/// Plays one-off sounds through its own AudioSource while sound is on. Made on first use and
/// kept across scenes.
/// </summary>
public class Jun_AudioManager : MonoBehaviour
{
    private static Jun_AudioManager m_inter;

    public static Jun_AudioManager inter
    {
        get
        {
            if (m_inter == null)
            {
                GameObject go = new GameObject("Jun_AudioManager");
                DontDestroyOnLoad(go);
                m_inter = go.AddComponent<Jun_AudioManager>();
                m_inter.source = go.AddComponent<AudioSource>();
            }
            return m_inter;
        }
    }

    private AudioSource source;

    public void Play(Jun_AudioSetting setting)
    {
        if (Cyvotor_AudioManager.soundOff || setting == null || setting.clip == null)
            return;
        source.clip = setting.clip;
        source.volume = setting.volume;
        source.Play();
    }
}
