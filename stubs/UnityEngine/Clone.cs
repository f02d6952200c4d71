// Part of the Unity stand-in: what Object.Instantiate does. A GameObject (or a Component's GameObject) is copied
// with its whole tree, its components and their serialized fields (public, [SerializeField], and the backing fields
// of public auto-properties): values are copied, lists/arrays and [Serializable] classes are copied deeply, and a
// reference to a GameObject/Component inside the source tree points to the matching object of the copy.
// The copy is then put in the scene (Awake/OnEnable run if it is active). Other objects are copied member-wise.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Clone
    {
        static readonly object Skip = new object();

        internal static Object Of(Object original, Transform parent, bool worldSpace)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            Component srcComp = original as Component;
            if (srcGo == null && srcComp == null) return original.ShallowClone();
            if (srcGo == null) srcGo = srcComp.gameObject;

            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(srcGo, map);
            copy.name = srcGo.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
            {
                Component from = pair.Key as Component;
                if (from != null && !(from is Transform)) CopyFields(from, pair.Value, from.GetType(), map, 0);
            }
            // parented while still outside the scene, then Awake/OnEnable
            if (parent != null) copy.transform.SetParent(parent, worldSpace);
            IntoScene(copy);
            if (parent == null) EngineLoop.AddRoot(copy);
            EngineLoop.SyncTree(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, true);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.layer = src.layer;
            map[src] = go;
            Transform st = src.transform, t = go.transform;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            map[st] = t;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_GameObject = go;
                Behaviour b = n as Behaviour;
                if (b != null) b.m_Enabled = ((Behaviour)c).m_Enabled;
                go.m_Components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in st.m_Children)
            {
                if (child.m_Destroyed) continue;
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.m_Parent = t;
                t.m_Children.Add(cc.transform);
            }
            return go;
        }

        static void IntoScene(GameObject go)
        {
            go.m_IsAsset = false;
            foreach (Transform t in go.transform.m_Children) IntoScene(t.gameObject);
        }

        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static bool Serialized(FieldInfo f)
        {
            if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsLiteral || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) return true;
            // backing field of a public auto-property
            if (f.Name.StartsWith("<") && f.Name.EndsWith(">k__BackingField"))
            {
                // Unlike Unity, which does not serialize auto-property backing fields unless they
                // are marked [field: SerializeField], this stub also copies them when the property
                // has a public getter and setter. The name is cut from the backing field's name,
                // e.g. "<Speed>k__BackingField" (22 chars) gives Substring(1, 5) = "Speed".
                PropertyInfo p = f.DeclaringType.GetProperty(f.Name.Substring(1, f.Name.Length - 17), Fields);
                return p != null && p.GetGetMethod() != null && p.GetSetMethod() != null;
            }
            return false;
        }

        static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (!Serialized(f)) continue;
                    object v = CopyValue(f.GetValue(src), map, depth);
                    if (v != Skip) f.SetValue(dst, v);
                }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            // A null stays null in the copy, while Unity's serializer gives a null field of a
            // plain [Serializable] class, or a null List, a new instance.
            if (v == null) return null;
            Object o = v as Object;
            if (o != null)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type type = v.GetType();
            if (type.IsValueType || v is string) return v;
            // Past depth 7 the value is skipped, so the copy keeps whatever its constructor set.
            // Unity's own serialization depth limit is 10.
            if (depth > 7) return Skip;
            // like Unity, a list or array of a class that is not serializable is not copied
            Type itemType = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (itemType != null && !itemType.IsValueType && itemType != typeof(string) && !typeof(Object).IsAssignableFrom(itemType)
                && (!itemType.IsDefined(typeof(SerializableAttribute), false) || (itemType.Namespace ?? "").StartsWith("System")))
                return Skip;
            Array arr = v as Array;
            if (arr != null)
            {
                if (arr.Rank > 1) return Skip;
                Array copy = Array.CreateInstance(type.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    object e = CopyValue(arr.GetValue(i), map, depth + 1);
                    copy.SetValue(e == Skip ? arr.GetValue(i) : e, i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)v, copy = (IList)Activator.CreateInstance(type);
                foreach (object item in list)
                {
                    object e = CopyValue(item, map, depth + 1);
                    copy.Add(e == Skip ? item : e);
                }
                return copy;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !(v is Delegate) && !(type.Namespace ?? "").StartsWith("System"))
            {
                object copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
                CopyFields(v, copy, type, map, depth + 1);
                return copy;
            }
            return Skip;
        }
    }
}
