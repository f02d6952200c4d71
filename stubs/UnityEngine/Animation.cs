// Stand-in for UnityEngine.Animation, Animator and AnimatorStateInfo: nothing is animated, clips end at once.
// The Animator has no state machine: it keeps its bool parameters, and a state counts as the current one while the
// bool parameter of the same name is true. A SetBool takes effect at the animator's update, after the scripts' Update.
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
        // the animators with parameters set since their last update
        internal static readonly List<Animator> s_Changed = new List<Animator>();
        // the parameters the state reflects (as of the animator's last update), and those set since
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        readonly Dictionary<string, bool> m_Set = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            m_Set[name] = value;
            if (!s_Changed.Contains(this)) s_Changed.Add(this);
        }

        // the animators' update, after the scripts' Update (EngineLoop.RunFrame): as in Unity, a parameter changes the
        // state only here; an animator that is off does not take them
        internal static void UpdateAll()
        {
            foreach (Animator a in s_Changed.ToArray())
            {
                if (a.m_IsOn) foreach (KeyValuePair<string, bool> kv in a.m_Set) a.m_Bools[kv.Key] = kv.Value;
                a.m_Set.Clear();
            }
            s_Changed.Clear();
        }

        // like Unity's Animator, a disabled one starts over from its default state and parameters (EngineLoop.TurnOff)
        internal void ResetOnDisable() { m_Bools.Clear(); m_Set.Clear(); }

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
