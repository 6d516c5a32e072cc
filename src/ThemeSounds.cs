/*
 * On each enable, turns this object's AudioSource on or off from the "Sound" preference. Other
 * code can also toggle it directly through the most recently awakened instance.
 */
using UnityEngine;
public class ThemeSounds : MonoBehaviour
{
    public static ThemeSounds instance;
    void Awake()
    {
        instance = this;
    }
    void OnEnable()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
        }
    }
    public void ThemeSoundsMange(bool Chk)
    {
        gameObject.GetComponent<AudioSource>().enabled = Chk;
    }
}
