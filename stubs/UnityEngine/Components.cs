// Stand-in for the Unity engine (Camera, Canvas, audio, Sprite), written for this project.
namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public sealed class Camera : Behaviour
    {
        public Rect rect;
    }

    public sealed class Canvas : Behaviour { }

    public sealed class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute;

        public void Play()
        {
            // Unity logs a warning when a disabled audio source is played, but this stub returns
            // silently.
            if (!isActiveAndEnabled || clip == null) return;
            if (!mute && volume > 0 && AudioListener.volume > 0) EngineHost.Print("[audio] " + clip.name);
        }
    }
}
