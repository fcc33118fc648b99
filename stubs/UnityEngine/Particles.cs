// Stand-in for the Unity engine (UnityEngine): particle systems and the legacy emitter/animator — they hold their settings and emit nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool m_playing;
        private bool m_paused;

        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float startSize { get; set; } = 1f;

        public bool isPlaying => m_playing && !m_paused;

        public void Play() => Play(true);

        public void Play(bool withChildren)
        {
            m_playing = true;
            m_paused = false;
            if (withChildren) foreach (var ps in Children()) { ps.m_playing = true; ps.m_paused = false; }
        }

        public void Stop() => Stop(true);

        public void Stop(bool withChildren)
        {
            m_playing = false;
            m_paused = false;
            if (withChildren) foreach (var ps in Children()) { ps.m_playing = false; ps.m_paused = false; }
        }

        public void Pause(bool withChildren)
        {
            if (m_playing) m_paused = true;
            if (withChildren) foreach (var ps in Children()) if (ps.m_playing) ps.m_paused = true;
        }

        /// <summary>Removes the particles; none ever exist here.</summary>
        public void Clear() { }

        public void Clear(bool withChildren) { }

        /// <summary>No particles ever exist here, so a system is alive only while it plays.</summary>
        public bool IsAlive(bool withChildren)
        {
            if (m_playing) return true;
            if (withChildren) foreach (var ps in Children()) if (ps.m_playing) return true;
            return false;
        }

        private ParticleSystem[] Children()
        {
            if (gameObject == null) return new ParticleSystem[0];
            return GetComponentsInChildren<ParticleSystem>(true);
        }
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public class ParticleEmitter : Component
    {
        public bool enabled { get; set; } = true;
        public bool emit { get; set; } = true;
        public float minEmission { get; set; } = 50f;

        /// <summary>
        /// Emits nothing in this stub; Unity's ParticleEmitter.Emit spawns count particles at once.
        /// </summary>
        public void Emit(int count) { }

        public void ClearParticles() { }
    }

    public class ParticleAnimator : Component
    {
        public bool autodestruct { get; set; }
    }
}
