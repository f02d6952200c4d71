// Stand-in for UnityEngine.AudioSource: no sound; keeps mute.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool mute { get; set; }
        public void Play() { }
    }
}
