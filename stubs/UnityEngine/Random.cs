// Stand-in for UnityEngine.Random: Range over a generator seeded as Unity seeds it when the app starts, differently
// each run; EngineLoop.Reset (a test's fresh start) seeds it with 0, so a test's draws repeat.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Random = new System.Random();

        internal static void Reset() { s_Random = new System.Random(0); }

        // min inclusive, max exclusive (max itself if max <= min)
        public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }
        // min and max inclusive
        public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
    }
}
