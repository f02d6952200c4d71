// Stand-in for UnityEngine.Animation, Animator and AnimatorStateInfo: nothing is animated, clips end at once.
// The Animator has no state machine: it keeps its bool parameters, and a state counts as the current one while the
// bool parameter of the same name is true.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public bool isPlaying { get { return false; } }
        public bool Play(string animation) { return true; }
        public bool IsPlaying(string name) { return false; }
        public void CrossFade(string animation, float fadeLength) { }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { m_Bools[name] = value; }

        // like Unity's Animator, a disabled one starts over from its default state and parameters (EngineLoop.TurnOff)
        internal void ResetOnDisable() { m_Bools.Clear(); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            List<string> on = new List<string>();
            foreach (KeyValuePair<string, bool> kv in m_Bools) if (kv.Value) on.Add(kv.Key);
            return new AnimatorStateInfo(on);
        }
    }

    public struct AnimatorStateInfo
    {
        readonly List<string> m_States;
        internal AnimatorStateInfo(List<string> states) { m_States = states; }
        public bool IsName(string name) { return m_States != null && m_States.Contains(name); }
    }
}
