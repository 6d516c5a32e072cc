// Stand-in for the Unity engine (Camera, Canvas, audio, Sprite), written for this project.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite() { }
        public Sprite(string name) { objName = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip() { }
        public AudioClip(string name) { objName = name; }
    }

    public sealed class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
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
        public bool mute, loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (!isActiveAndEnabled || clip == null) return;
            isPlaying = true;
            if (!mute && volume > 0 && AudioListener.volume > 0) EngineHost.Print("[audio] " + clip.name);
        }
        public void Stop() { isPlaying = false; }
    }
}
