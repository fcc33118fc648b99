// Stand-in for the Unity engine (UnityEngine): small services — Caching, CrashReport, Profiler, TrackedReference.
using System;

namespace UnityEngine
{
    /// <summary>The download cache: WWW.LoadFromCacheOrDownload does not cache here, so there is nothing to clean.</summary>
    public static class Caching
    {
        public static long maximumAvailableDiskSpace { get; set; } = long.MaxValue;
        public static bool CleanCache() => true;
    }

    /// <summary>Crash reports of earlier runs: this platform keeps none.</summary>
    public sealed class CrashReport
    {
        CrashReport() { }
        public static CrashReport[] reports => new CrashReport[0];
        public string text { get; private set; }
        public DateTime time { get; private set; }
        public void Remove() { }
    }

    public static class Profiler
    {
        /// <summary>Memory the runtime has committed, in bytes.</summary>
        public static uint GetTotalReservedMemory() => (uint)Math.Min(GC.GetGCMemoryInfo().TotalCommittedBytes, uint.MaxValue);
    }

    /// <summary>Base of engine-owned handles such as AnimationState.</summary>
    public class TrackedReference
    {
        protected TrackedReference() { }
    }
}
