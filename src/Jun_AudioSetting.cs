using System;
using UnityEngine;

/// <summary>
/// A sound to play through Jun_AudioManager: its clip and volume.
/// </summary>
[Serializable]
public class Jun_AudioSetting
{
    public AudioClip clip;
    public float volume = 1f;
}
