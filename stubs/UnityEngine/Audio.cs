// Stand-in for UnityEngine's audio components: state only, nothing is heard; a clip "plays" for its length,
// its time running with the game's.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public class AudioSource : Behaviour
    {
        float started = float.NegativeInfinity, from;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }

        public float time
        {
            get { return started > float.NegativeInfinity ? from + Time.time - started : from; }
            set { from = value; if (started > float.NegativeInfinity) started = Time.time; }
        }

        public bool isPlaying
        {
            get { return clip != null && started > float.NegativeInfinity && (loop || time < clip.length); }
        }

        public void Play() { started = Time.time; }
        public void Pause() { from = time; started = float.NegativeInfinity; }
        public void Stop() { started = float.NegativeInfinity; from = 0f; }
        public void PlayOneShot(AudioClip clip) { }
    }
}
