using UnityEngine;

/// <summary>
/// The saved audio switches of the game settings panel. soundOff is the same saved "Sound" flag
/// (1 = on) that SoundManager and SettingsHandler use; musiceOff ("MusicOff", 1 = off) mutes the
/// menu music.
/// </summary>
public static class Cyvotor_AudioManager
{
    public static bool soundOff
    {
        get { return PlayerPrefs.GetInt("Sound") != 1; }
        set
        {
            PlayerPrefs.SetInt("Sound", value ? 0 : 1);
            AudioListener.volume = value ? 0f : 1f;
        }
    }

    public static bool musiceOff
    {
        get { return PlayerPrefs.GetInt("MusicOff") == 1; }
        set
        {
            PlayerPrefs.SetInt("MusicOff", value ? 1 : 0);
            if (SoundManager.instance != null)
                SoundManager.instance.BgAS.mute = value;
        }
    }
}
