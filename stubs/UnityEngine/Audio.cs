// Stand-in for UnityEngine's audio components: state only, nothing is heard; a clip "plays" for its length.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public class AudioSource : Behaviour
    {
        float started = float.NegativeInfinity;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float time { get; set; }

        public bool isPlaying
        {
            get { return clip != null && (loop ? started > float.NegativeInfinity : Time.time - started < clip.length); }
        }

        public void Play() { started = Time.time; }
        public void Pause() { started = float.NegativeInfinity; }
        public void Stop() { started = float.NegativeInfinity; time = 0f; }
        public void PlayOneShot(AudioClip clip) { }
    }
}
