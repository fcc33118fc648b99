// Stand-in for the Unity engine (UnityEngine): Time, advanced by the PlayerLoop each frame (realtimeSinceStartup is the real clock).
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch s_clock = Stopwatch.StartNew();
        static float s_time, s_deltaTime, s_fixedTime;
        internal static bool s_inFixedStep;

        public static float time => s_inFixedStep ? s_fixedTime : s_time;
        public static float deltaTime => s_inFixedStep ? fixedDeltaTime : s_deltaTime;
        internal static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        internal static int frameCount { get; private set; }
        public static float realtimeSinceStartup => (float)s_clock.Elapsed.TotalSeconds;

        internal static float fixedTime => s_fixedTime;

        internal static void BeginFrame(float unscaledDelta)
        {
            frameCount++;
            unscaledDeltaTime = unscaledDelta;
            s_deltaTime = unscaledDelta * timeScale;
            s_time += s_deltaTime;
        }

        /// <summary>True while another fixed step fits before the frame time; advances the fixed clock.</summary>
        internal static bool NextFixedStep()
        {
            if (fixedDeltaTime <= 0f || s_fixedTime + fixedDeltaTime > s_time) return false;
            s_fixedTime += fixedDeltaTime;
            return true;
        }
    }
}
