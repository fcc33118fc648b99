// Stand-in for the Unity engine (UnityEngine): audio clips, sources and the listener — they hold their settings; no sound is played.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        private bool m_playing;
        private float m_playStart;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float panLevel { get; set; } = 1f;
        public AudioRolloffMode rolloffMode { get; set; }
        public int timeSamples { get; set; }

        /// <summary>True from Play until Stop, or until a non-looping clip has run its length.</summary>
        public bool isPlaying
        {
            get
            {
                if (!m_playing) return false;
                if (loop) return true;
                float len = clip != null ? clip.length : 0f;
                return (Time.time - m_playStart) * (pitch > 0f ? pitch : 1f) < len;
            }
        }

        public void Play()
        {
            m_playing = clip != null;
            m_playStart = Time.time;
        }

        public void Stop() => m_playing = false;

        public void PlayOneShot(AudioClip clip) { }
    }
}
