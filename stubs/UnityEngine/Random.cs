// Stand-in for UnityEngine.Random: Range over a generator seeded as Unity seeds it at a start, differently each run
// (EngineLoop.Reset, a new start, seeds it anew).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Random = new System.Random();

        internal static void Reset() { s_Random = new System.Random(); }

        // min inclusive, max exclusive (max itself if max <= min)
        public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }
        // min and max inclusive
        public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
    }
}
