// Stand-in for UnityEngine.Behaviour: a component that can be enabled/disabled (OnEnable/OnDisable follow).
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        internal bool m_IsOn;          // OnEnable has run and OnDisable not yet

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                EngineLoop.Sync(this);
            }
        }
    }
}
