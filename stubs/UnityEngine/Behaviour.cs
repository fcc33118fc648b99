// Stand-in for the Unity engine (UnityEngine): Behaviour, a component that can be enabled/disabled (OnEnable/OnDisable on change).
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get => m_enabled;
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (m_destroyed || m_gameObject == null || !m_gameObject.activeInHierarchy) return;
                if (value) Runtime.Enable(this); else Runtime.Disable(this);
            }
        }

        public bool isActiveAndEnabled => m_enabled && !m_destroyed && m_gameObject != null && m_gameObject.activeInHierarchy;
    }
}
