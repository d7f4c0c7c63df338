// Stand-in for the Unity engine (UnityEngine): audio without a device; playing prints the clip's name.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public AudioClip() { }

        internal AudioClip(string name, float length = 0f)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; private set; }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        /// <summary>
        /// This flag is ignored, so a source never starts by itself; Unity plays the clip on awake
        /// when it is true.
        /// </summary>
        public bool playOnAwake = true;
        public float time;
        bool m_playing;

        public bool isPlaying { get { return m_playing; } }

        public void Play()
        {
            // Calling Play again neither restarts nor rewinds the clip; Unity restarts it.
            if (!m_playing)
            {
                EngineHost.Output.WriteLine("[Audio] play " + (clip == null ? "<no clip>" : clip.name));
            }
            m_playing = true;
        }

        public void Pause()
        {
            if (m_playing)
            {
                EngineHost.Output.WriteLine("[Audio] pause " + (clip == null ? "<no clip>" : clip.name));
            }
            m_playing = false;
        }

        public void Stop()
        {
            if (m_playing)
            {
                EngineHost.Output.WriteLine("[Audio] stop " + (clip == null ? "<no clip>" : clip.name));
            }
            m_playing = false;
            time = 0f;
        }

        // A non-looping clip stops once its length has played.
        internal void Advance(float dt)
        {
            if (!m_playing || !enabled || !gameObject.activeInHierarchy)
            {
                return;
            }
            time += dt;
            float length = clip == null ? 0f : clip.length;
            if (time >= length)
            {
                if (loop && length > 0f)
                {
                    time %= length;
                }
                else if (!loop)
                {
                    m_playing = false;
                    time = 0f;
                }
            }
        }
    }

    public sealed class AudioListener : Behaviour
    {
    }
}
