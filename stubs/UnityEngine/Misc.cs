// Stand-in for small UnityEngine types: Vector4, FontStyle, and AnimationCurve (keeps its keys; nothing evaluates it).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public enum FontStyle { Normal = 0, Bold = 1 }

    public class AnimationCurve
    {
        readonly List<Vector2> m_Keys = new List<Vector2>();   // (time, value), sorted by time

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            AnimationCurve c = new AnimationCurve();
            c.AddKey(timeStart, valueStart);
            c.AddKey(timeEnd, valueEnd);
            return c;
        }

        // index of the new key, or -1 if a key at that time exists already
        public int AddKey(float time, float value)
        {
            int i = 0;
            while (i < m_Keys.Count && m_Keys[i].x < time) i++;
            if (i < m_Keys.Count && m_Keys[i].x == time) return -1;
            m_Keys.Insert(i, new Vector2(time, value));
            return i;
        }
    }
}
