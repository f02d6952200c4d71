// Stand-in for UnityEngine.GameObject: a named node of the scene tree holding components (its Transform first),
// active state and layer; Find, AddComponent/GetComponent*, SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;       // a loaded prefab: outside the scene, no Awake/Update until instantiated
        internal bool m_Destroying;
        readonly Transform m_Transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            m_IsAsset = asset;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!asset) EngineLoop.AddRoot(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// layer is a plain stored int in this stub, so any value is kept, unlike Unity, which
        /// accepts only 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf || m_Destroying) return false;
                Transform p = m_Transform.m_Parent;
                return p == null || p.m_GameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            EngineLoop.SyncTree(this);
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return null;
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            foreach (object a in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                RequireComponent r = (RequireComponent)a;
                foreach (Type t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            }
            EngineLoop.Sync(c);
            return c;
        }

        static bool Live(Component c) { return (object)c != null && !c.m_Destroyed; }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components) if (Live(c) && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        // this object and its children depth first; inactive ones only if asked
        static void CollectDown(GameObject go, Type type, bool includeInactive, bool firstOnly, List<Component> result)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components)
                if (Live(c) && type.IsInstanceOfType(c)) { result.Add(c); if (firstOnly) return; }
            foreach (Transform t in go.m_Transform.m_Children.ToArray())
            {
                CollectDown(t.m_GameObject, type, includeInactive, firstOnly, result);
                if (firstOnly && result.Count > 0) return;
            }
        }

        public T GetComponentInChildren<T>()
        {
            List<Component> l = new List<Component>();
            CollectDown(this, typeof(T), false, true, l);
            return l.Count > 0 ? (T)(object)l[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<Component> l = new List<Component>();
            CollectDown(this, typeof(T), includeInactive, false, l);
            T[] result = new T[l.Count];
            for (int i = 0; i < l.Count; i++) result[i] = (T)(object)l[i];
            return result;
        }
        // this object or the nearest parent that has one (active objects only)
        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!t.m_GameObject.activeInHierarchy) continue;
                Component c = t.m_GameObject.GetComponent(typeof(T));
                if (c != null) return (T)(object)c;
            }
            return default(T);
        }

        // every MonoBehaviour on the object that has the method gets it
        public void SendMessage(string methodName, SendMessageOptions options)
        {
            if (!EngineLoop.SendMessageTo(this, methodName, null) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // by name among all active objects, or by a path "a/b/c" of active objects ("/a/b/c": a is a root object)
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string[] parts = name.TrimStart('/').Split('/');
            bool fromRoot = name.StartsWith("/");
            foreach (GameObject go in EngineLoop.SceneObjects(false))
            {
                if (go.name != parts[0] || (fromRoot && go.m_Transform.m_Parent != null)) continue;
                GameObject found = go;
                for (int i = 1; i < parts.Length && found != null; i++)
                {
                    Transform t = found.m_Transform.Find(parts[i]);
                    found = t != null && t.m_GameObject.activeInHierarchy ? t.m_GameObject : null;
                }
                if (found != null) return found;
            }
            return null;
        }
    }
}
