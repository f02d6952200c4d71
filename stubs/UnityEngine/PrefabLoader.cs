// Part of the Unity stand-in: builds a GameObject tree from a plain-text .prefab file (what Resources.Load returns
// for "X" when Resources/X.prefab exists). One statement a line; blank lines and lines starting with # are skipped.
// <path> is a child path below the root ("a/b/c", "." = the root; names may hold spaces); every statement may appear in any order.
//   name <RootName>                                   name of the root object (default: the file name)
//   child <path> [inactive]                           creates the object (and missing parents) at that path;
//                                                     "inactive" makes it start with SetActive(false)
//   component <path> <Type>                           adds a component (type found by name in all loaded assemblies)
//   field <path> <Type>.<member> = <value>            sets a field or property of that component of that object:
//                                                     text, number, true/false, enum name, "x,y,z" (Vector3),
//                                                     "x,y" (Vector2), "r,g,b[,a]" (Color), or @<path> = that object's
//                                                     GameObject / Transform / component of the member's type;
//                                                     res:<path> = the asset Resources.Load(path) gives (a prefab the inspector links);
//                                                     arrays and List<> take the items separated by ';'
//   onClick <path> = <targetPath>:<Type>.<Method>     adds EventDelegate(target component, "Method") to the
//                                                     UIButton.onClick list of that object (the UIButton is added if absent)
//   onChange <path> = <targetPath>:<Type>.<Method>    the same for the UIToggle.onChange list of that object
//   onFinished <path> = <targetPath>:<Type>.<Method>  the same for the onFinished list of that object's UITweener
// The tree is an asset (outside the scene, no Awake) until Instantiate / NGUITools.AddChild copies it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class PrefabLoader
    {
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        public static GameObject Load(string file)
        {
            string[] lines = File.ReadAllLines(file);
            GameObject root = new GameObject(Path.GetFileNameWithoutExtension(file), true);
            // pass 1: objects, pass 2: components, pass 3: fields and clicks
            for (int pass = 1; pass <= 3; pass++)
                for (int i = 0; i < lines.Length; i++)
                {
                    string line = lines[i].Trim();
                    if (line.Length == 0 || line.StartsWith("#")) continue;
                    int sp = line.IndexOf(' ');
                    string word = sp < 0 ? line : line.Substring(0, sp);
                    string rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
                    int want = word == "name" || word == "child" ? 1 : word == "component" ? 2 : 3;
                    if (want != pass) continue;
                    try { Statement(root, word, rest); }
                    catch (Exception e) { Debug.LogError(file + ":" + (i + 1) + ": " + e.Message); }
                }
            return root;
        }

        static void Statement(GameObject root, string word, string rest)
        {
            switch (word)
            {
                case "name":
                    root.name = rest;
                    break;
                case "child":
                {
                    bool inactive = rest.EndsWith(" inactive", StringComparison.Ordinal);
                    GameObject go = Node(root, inactive ? rest.Substring(0, rest.Length - 9).Trim() : rest, true);
                    if (inactive) go.m_ActiveSelf = false;
                    break;
                }
                case "component":
                {
                    string[] p = LastWord(rest);
                    Node(root, p[0], false).AddComponent(FindType(p[1]));
                    break;
                }
                case "field":
                {
                    int eq = rest.IndexOf(" = ", StringComparison.Ordinal);
                    string left = eq < 0 ? rest.TrimEnd('=', ' ') : rest.Substring(0, eq);
                    string value = eq < 0 ? "" : rest.Substring(eq + 3);
                    string[] p = LastWord(left);
                    int dot = p[1].LastIndexOf('.');
                    Component c = Comp(Node(root, p[0], false), p[1].Substring(0, dot));
                    SetMember(root, c, p[1].Substring(dot + 1), value);
                    break;
                }
                case "onClick":
                case "onChange":
                case "onFinished":
                {
                    int eq = rest.IndexOf('=');
                    GameObject go = Node(root, rest.Substring(0, eq).Trim(), false);
                    string target = rest.Substring(eq + 1).Trim();
                    int colon = target.IndexOf(':');
                    string typeAndMethod = target.Substring(colon + 1);
                    int dot = typeAndMethod.LastIndexOf('.');
                    Component t = Comp(Node(root, target.Substring(0, colon), false), typeAndMethod.Substring(0, dot));
                    Type buttonType = FindType(word == "onClick" ? "UIButton" : word == "onChange" ? "UIToggle" : "UITweener");
                    Component button = go.GetComponent(buttonType) ?? go.AddComponent(buttonType);
                    IList onClick = (IList)buttonType.GetField(word).GetValue(button);
                    onClick.Add(Activator.CreateInstance(FindType("EventDelegate"), t, typeAndMethod.Substring(dot + 1)));
                    break;
                }
                default:
                    throw new FormatException("unknown statement '" + word + "'");
            }
        }

        // "<path> <word>": the path may hold spaces ("bg/Scroll View/Label"), the word may not
        static string[] LastWord(string s)
        {
            s = s.Trim();
            int sp = s.LastIndexOf(' ');
            return new[] { s.Substring(0, sp).Trim(), s.Substring(sp + 1) };
        }

        static GameObject Node(GameObject root, string path, bool create)
        {
            if (path == "." || path.Length == 0) return root;
            Transform t = root.transform;
            foreach (string part in path.Split('/'))
            {
                Transform next = t.Find(part);
                if (next == null)
                {
                    if (!create) throw new FormatException("no child '" + path + "'");
                    GameObject go = new GameObject(part, true);
                    go.transform.SetParent(t, false);
                    next = go.transform;
                }
                t = next;
            }
            return t.gameObject;
        }

        static Component Comp(GameObject go, string typeName)
        {
            Component c = go.GetComponent(FindType(typeName));
            if (c == null) throw new FormatException("no " + typeName + " on '" + go.name + "'");
            return c;
        }

        public static Type FindType(string name)
        {
            Type found;
            if (s_Types.TryGetValue(name, out found)) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                    if (t != null && (t.FullName == name || (t.Name == name && found == null))) found = t;
            }
            if (found == null) throw new FormatException("unknown type '" + name + "'");
            s_Types[name] = found;
            return found;
        }

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static void SetMember(GameObject root, Component c, string member, string value)
        {
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(member, Members | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(c, Parse(root, f.FieldType, value)); return; }
                PropertyInfo p = t.GetProperty(member, Members | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { p.SetValue(c, Parse(root, p.PropertyType, value)); return; }
            }
            throw new FormatException("no member " + c.GetType().Name + "." + member);
        }

        static float F(string s) { return float.Parse(s.Trim(), CultureInfo.InvariantCulture); }

        static object Parse(GameObject root, Type type, string value)
        {
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type item = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                string[] parts = value.Length == 0 ? new string[0] : value.Split(';');
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
                foreach (string s in parts) list.Add(Parse(root, item, s.Trim()));
                if (!type.IsArray) return list;
                Array arr = Array.CreateInstance(item, list.Count);
                list.CopyTo(arr, 0);
                return arr;
            }
            if (value.StartsWith("@"))
            {
                GameObject go = Node(root, value.Substring(1), false);
                if (type == typeof(GameObject)) return go;
                if (type == typeof(Transform)) return go.transform;
                Component c = go.GetComponent(type);
                if (c == null) throw new FormatException("no " + type.Name + " on '" + value + "'");
                return c;
            }
            if (value.StartsWith("res:")) return Resources.Load(value.Substring(4), type);
            if (type == typeof(string)) return value;
            if (type.IsEnum) return Enum.Parse(type, value.Trim());
            if (type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color))
            {
                string[] n = value.Split(',');
                if (type == typeof(Vector2)) return new Vector2(F(n[0]), F(n[1]));
                if (type == typeof(Vector3)) return new Vector3(F(n[0]), F(n[1]), n.Length > 2 ? F(n[2]) : 0f);
                return new Color(F(n[0]), F(n[1]), F(n[2]), n.Length > 3 ? F(n[3]) : 1f);
            }
            return Convert.ChangeType(value.Trim(), type, CultureInfo.InvariantCulture);
        }
    }
}
