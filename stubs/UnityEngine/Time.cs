// Stand-in for UnityEngine.Time: game time that advances only when EngineLoop.RunFrame runs a frame.
namespace UnityEngine
{
    public static class Time
    {
        static double s_Time, s_Unscaled;

        public static float time { get { return (float)s_Time; } }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get { return (float)s_Unscaled; } }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Unlike Unity's wall-clock value, this is the summed frame steps and stops between
        /// frames.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)s_Unscaled; } }
        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            s_Unscaled += step;
            deltaTime = step;
            s_Time += deltaTime;
        }

        internal static void Reset()
        {
            s_Time = s_Unscaled = 0;
            deltaTime = unscaledDeltaTime = 0f;
            frameCount = 0;
        }
    }
}
