// Stand-in for UnityEngine's Animator and ParticleSystem: they remember what was played and when (not parameters);
// an animator state lasts one second (normalizedTime runs from 0 to 1 at speed 1).
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public class RuntimeAnimatorController : Object { }

    public class AnimatorOverrideController : RuntimeAnimatorController { }

    public struct AnimatorStateInfo
    {
        public int shortNameHash { get; internal set; }
        public float normalizedTime { get; internal set; }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
    }

    public class AnimationCurve
    {
    }

    public class Animator : Behaviour
    {
        int state;
        float stateTime, start;

        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        /// <summary>The CRC-32 of the name, as state hashes are.</summary>
        static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (var b in System.Text.Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            return (int)~crc;
        }

        public void Play(int stateNameHash) { Play(stateNameHash, 0, 0f); }
        public void Play(string stateName) { Play(StringToHash(stateName), 0, 0f); }
        public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            state = stateNameHash;
            stateTime = float.IsInfinity(normalizedTime) ? 0f : normalizedTime;
            start = Time.time;
        }

        /// <summary>
        /// There is no blend here: the state switches at once and transitionDuration is ignored.
        /// Unity's CrossFade fades from the current state over that duration.
        /// </summary>
        public void CrossFade(int stateHashName, float transitionDuration, int layer, float normalizedTime)
        {
            Play(stateHashName, layer, normalizedTime);
        }

        /// <summary>
        /// Parameters are not stored here, so these change nothing. In Unity they drive the
        /// controller's transitions.
        /// </summary>
        public void SetBool(string name, bool value) { }
        public void SetTrigger(string name) { }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { shortNameHash = state, normalizedTime = stateTime + (Time.time - start) * speed };
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) { return new[] { new AnimatorClipInfo { clip = new AnimationClip() } }; }
    }

    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public float constant { get; set; }
        }

        public struct EmissionModule
        {
            public MinMaxCurve rate { get; set; }
        }

        public bool loop { get; set; }
        public float duration { get; set; } = 5f;
        public float startLifetime { get; set; } = 5f;
        public float startDelay { get; set; }
        public EmissionModule emission { get { return new EmissionModule { rate = new MinMaxCurve { constant = 10f } }; } }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
