// Stand-in for UnityEngine.Random: Range over a seeded generator (re-seeded by EngineLoop.Reset, so runs repeat).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Random = new System.Random(0);

        internal static void Reset() { s_Random = new System.Random(0); }

        // min inclusive, max exclusive (max itself if max <= min)
        public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }
        // min and max inclusive
        public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
    }
}
