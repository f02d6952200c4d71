// Stand-in for Unity's player loop (not a Unity API). The host drives the game with:
//   UnityEngine.EngineLoop.RunFrame()   one frame: Time advances by FrameStep (default 1/30 s; Time only moves here, so
//                                       runs are repeatable), then Start for new components, Update, due Invokes,
//                                       coroutines (null / WaitForSeconds / WWW / nested ones...), the animators'
//                                       update, LateUpdate,
//                                       WaitForEndOfFrame coroutines, and last the pending Destroys.
//   UnityEngine.EngineLoop.Reset()      clears the scene (OnDestroy runs), queues, invokes, coroutines, Time and Random's seed, and
//                                       makes PlayerPrefs read its file again (tests start fresh).
// The rest of this class is the bookkeeping the Unity stand-in types share: scene roots, the MonoBehaviour
// life cycle (Awake/OnEnable/Start/OnDisable/OnDestroy found by reflection), invokes, coroutines and destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static float FrameStep = 1f / 30f;

        static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();

        class InvokeEntry
        {
            public MonoBehaviour target; public string method; public float due; public float repeat;
        }

        public static void Reset()
        {
            // the scene unloads: OnDestroy for every awoken script (e.g. event listeners removed), as in Unity
            foreach (GameObject go in s_Roots.ToArray()) DestroyTree(go);
            s_Roots.Clear(); s_Behaviours.Clear(); s_StartQueue.Clear(); s_Invokes.Clear();
            s_Coroutines.Clear(); s_Destroys.Clear(); Animator.s_Changed.Clear();
            Time.Reset();
            Random.Reset();
            PlayerPrefs.Forget();
        }

        public static void RunFrame()
        {
            Time.Advance(FrameStep);
            // Start before the first Update
            while (s_StartQueue.Count > 0)
            {
                bool any = false;
                foreach (MonoBehaviour b in s_StartQueue.ToArray())
                {
                    if (b.m_Destroyed) { s_StartQueue.Remove(b); continue; }
                    if (!b.m_IsOn) continue;
                    s_StartQueue.Remove(b);
                    b.m_Started = true;
                    any = true;
                    object r = Call(b, "Start", null);
                    if (r is IEnumerator && !b.m_Destroyed) StartCoroutine(b, (IEnumerator)r, null);
                }
                if (!any) break;
            }
            // Unity runs FixedUpdate in a fixed-timestep loop before Update. This loop never calls
            // FixedUpdate, OnGUI or any physics callbacks.
            CallAll("Update");
            RunInvokes();
            RunCoroutines(false);
            Animator.UpdateAll();
            CallAll("LateUpdate");
            RunCoroutines(true);
            // In Unity, destroys complete after the Update loop and before rendering, so they are
            // done before WaitForEndOfFrame coroutines resume. Here they run only after those
            // coroutines, so an object destroyed earlier in the frame is still present to them.
            RunDestroys();
        }

        static void CallAll(string method)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
                if (b.m_IsOn && b.m_Started && !b.m_Destroyed && Find(b.GetType(), method) != null) Call(b, method, null);
        }

        // ---- scene roots ----
        internal static void AddRoot(GameObject go) { if (!s_Roots.Contains(go)) s_Roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }
        internal static List<GameObject> Roots() { return new List<GameObject>(s_Roots); }

        // all scene objects depth first (active ones only unless includeInactive)
        internal static IEnumerable<GameObject> SceneObjects(bool includeInactive)
        {
            List<GameObject> result = new List<GameObject>();
            foreach (GameObject root in s_Roots.ToArray()) Walk(root, includeInactive, result);
            return result;
        }
        static void Walk(GameObject go, bool includeInactive, List<GameObject> result)
        {
            if (go.m_Destroyed || (!includeInactive && !go.activeInHierarchy)) return;
            result.Add(go);
            foreach (Transform t in go.transform.m_Children) Walk(t.gameObject, includeInactive, result);
        }
        internal static IEnumerable<Component> SceneComponents(Type type, bool includeInactive)
        {
            foreach (GameObject go in SceneObjects(includeInactive))
                foreach (Component c in go.m_Components.ToArray())
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
        }

        // ---- life cycle ----
        static bool IsLive(GameObject go) { return go != null && !go.m_IsAsset && !go.m_Destroyed && go.activeInHierarchy; }

        internal static void SyncTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray()) Sync(c);
            foreach (Transform t in go.transform.m_Children.ToArray()) SyncTree(t.gameObject);
        }

        internal static void Sync(Component c)
        {
            if (c.m_Destroyed) return;
            GameObject go = c.gameObject;
            if (!IsLive(go)) { TurnOff(c as Behaviour, go); return; }
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                {
                    s_Behaviours.Add(mb);
                    Call(mb, "Awake", null);
                    if (c.m_Destroyed) return;
                    if (!IsLive(go)) { TurnOff(mb, go); return; }
                }
            }
            Behaviour b = c as Behaviour;
            if (b == null) return;
            if (b.m_Enabled && !b.m_IsOn)
            {
                b.m_IsOn = true;
                MonoBehaviour m = b as MonoBehaviour;
                if (m != null)
                {
                    if (!m.m_StartQueued) { m.m_StartQueued = true; s_StartQueue.Add(m); }
                    Call(m, "OnEnable", null);
                }
            }
            else if (!b.m_Enabled) TurnOff(b, go);
        }

        static void TurnOff(Behaviour b, GameObject go)
        {
            if (b == null || !b.m_IsOn) return;
            b.m_IsOn = false;
            if (b is Animator) ((Animator)b).ResetOnDisable();
            MonoBehaviour m = b as MonoBehaviour;
            if (m == null) return;
            Call(m, "OnDisable", null);
            if (!IsLive(go)) StopCoroutines(m, null, null, null);
        }

        // methods by name on the object's class or its bases, private or public
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static MethodInfo Find(Type type, string name)
        {
            string key = type.AssemblyQualifiedName + ":" + name;
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Flags))
                    if (m.Name == name && m.GetParameters().Length == 0 && !m.IsGenericMethodDefinition) { found = m; break; }
            s_Methods[key] = found;
            return found;
        }

        static MethodInfo Find(Type type, string name, object arg)
        {
            if (arg == null) return Find(type, name) ?? FindOneArg(type, name, null);
            return FindOneArg(type, name, arg) ?? Find(type, name);
        }

        static MethodInfo FindOneArg(Type type, string name, object arg)
        {
            for (Type t = type; t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length != 1) continue;
                    if (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)) return m;
                }
            return null;
        }

        // calls a method by name (no argument or one); an exception is logged and swallowed, like Unity does
        internal static object Call(object target, string name, object arg)
        {
            MethodInfo m = arg == null ? Find(target.GetType(), name) : Find(target.GetType(), name, arg);
            if (m == null) return null;
            return Invoke(target, m, arg);
        }

        static object Invoke(object target, MethodInfo m, object arg)
        {
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        internal static bool SendMessageTo(GameObject go, string name, object arg)
        {
            bool any = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed) continue;
                MethodInfo m = Find(mb.GetType(), name, arg);
                if (m == null) continue;
                any = true;
                Invoke(mb, m, arg);
            }
            return any;
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float t)
        {
            s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void RunDestroys()
        {
            for (int i = 0; i < s_Destroys.Count; i++)
            {
                KeyValuePair<Object, float> d = s_Destroys[i];
                if (d.Value > Time.time) continue;
                s_Destroys.RemoveAt(i--);
                if (!d.Key.m_Destroyed) DestroyNow(d.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.m_Destroying) return;
                go.m_Destroying = true;
                SyncTree(go);                  // OnDisable for all (the tree counts as inactive now)
                DestroyTree(go);
                Transform parent = go.transform.m_Parent;
                if (parent != null) parent.m_Children.Remove(go.transform);
                else s_Roots.Remove(go);
                return;
            }
            Component c = obj as Component;
            if (c != null)
            {
                if (c is Transform) { Debug.LogError("Destroying the Transform component is not permitted."); return; }
                Behaviour b = c as Behaviour;
                if (b != null) TurnOff(b, null);
                DestroyComponent(c);
                c.gameObject.m_Components.Remove(c);
                return;
            }
            obj.m_Destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            go.m_Destroying = true;
            foreach (Component c in go.m_Components.ToArray()) DestroyComponent(c);
            foreach (Transform t in go.transform.m_Children.ToArray()) DestroyTree(t.gameObject);
            go.m_Destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.m_Awoken) Call(mb, "OnDestroy", null);
                StopCoroutines(mb, null, null, null);
                CancelInvoke(mb, null);
                s_Behaviours.Remove(mb);
                s_StartQueue.Remove(mb);
            }
            c.m_Destroyed = true;
        }

        // ---- invokes ----
        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { target = target, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            s_Invokes.RemoveAll(e => e.target == (object)target && (method == null || e.method == method));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(e) || e.due > Time.time) continue;
                if (e.target.m_Destroyed) { s_Invokes.Remove(e); continue; }
                if (e.repeat > 0f) e.due += e.repeat; else s_Invokes.Remove(e);
                Call(e.target, e.method, null);
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (!IsLive(owner.gameObject))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(owner, routine, name);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine, Coroutine co, string name)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Owner != (object)owner) continue;
                if (routine != null && c.m_Root != routine) continue;
                if (co != null && c != co) continue;
                if (name != null && c.m_Name != name) continue;
                Finish(c);
            }
        }

        static void Finish(Coroutine c)
        {
            c.m_Done = true;
            c.m_Stack.Clear();
            s_Coroutines.Remove(c);
            // a coroutine waiting on this one goes on at once
            foreach (Coroutine w in s_Coroutines.ToArray())
                if (w.m_Wait == (object)c && !w.m_Done) { w.m_Wait = null; w.m_WaitFrame = -1; Step(w); }
        }

        // runs the coroutine until its next yield and records what it waits for
        static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                if (co.m_Stack.Count == 0) { Finish(co); return; }
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(co);
                    return;
                }
                if (co.m_Done) return;
                if (!more) { co.m_Stack.Pop(); continue; }
                object y = top.Current;
                IEnumerator nested = y as IEnumerator;
                if (nested != null) { co.m_Stack.Push(nested); continue; }
                co.m_Wait = y;
                co.m_WaitFrame = Time.frameCount;
                co.m_WaitUntil = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).m_Seconds : 0f;
                co.m_WaitEndOfFrame = y is WaitForEndOfFrame;
                return;
            }
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object y = co.m_Wait;
            if (co.m_WaitEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (y == null) return co.m_WaitFrame < Time.frameCount;
            if (y is WaitForSeconds) return Time.time >= co.m_WaitUntil;
            Coroutine other = y as Coroutine;
            if (other != null) return other.m_Done;
            WWW www = y as WWW;
            if (www != null) return www.isDone;
            AsyncOperation op = y as AsyncOperation;
            if (op != null) return op.isDone && co.m_WaitFrame < Time.frameCount;
            // As in Unity, a yielded value of any other type, such as a number, makes the
            // coroutine wait one frame.
            return co.m_WaitFrame < Time.frameCount;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done || !s_Coroutines.Contains(co)) continue;
                if (co.m_Owner.m_Destroyed) { Finish(co); continue; }
                if (!Ready(co, endOfFrame)) continue;
                Step(co);
            }
        }
    }
}
