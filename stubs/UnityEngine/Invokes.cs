// Stand-in for the Unity engine (UnityEngine): MonoBehaviour.Invoke/InvokeRepeating timers, fired by the PlayerLoop after Update.
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Invokes
    {
        sealed class Entry
        {
            public MonoBehaviour Target;
            public string Method;
            public float Time;
            public float Repeat;   // < 0: once
            public bool Cancelled;
        }

        static readonly List<Entry> s_entries = new List<Entry>();

        internal static void Add(MonoBehaviour mb, string method, float delay, float repeat) =>
            s_entries.Add(new Entry { Target = mb, Method = method, Time = UnityEngine.Time.time + delay, Repeat = repeat });

        internal static void Cancel(MonoBehaviour mb, string method)
        {
            foreach (var e in s_entries)
                if (e.Target == (object)mb && (method == null || e.Method == method)) e.Cancelled = true;
            s_entries.RemoveAll(e => e.Cancelled);
        }

        internal static bool IsInvoking(MonoBehaviour mb, string method) =>
            s_entries.Exists(e => !e.Cancelled && e.Target == (object)mb && (method == null || e.Method == method));

        internal static void Run()
        {
            foreach (var e in s_entries.ToArray())
            {
                if (e.Cancelled || e.Time > UnityEngine.Time.time) continue;
                if (e.Target.m_destroyed) { e.Cancelled = true; continue; }
                if (e.Repeat < 0f) e.Cancelled = true;
                else e.Time += e.Repeat > 0f ? e.Repeat : UnityEngine.Time.deltaTime;
                if (!e.Target.gameObject.activeInHierarchy) continue;
                var m = Messages.Find(e.Target.GetType(), e.Method, 0);
                if (m == null) { Debug.LogError($"Trying to Invoke method: {e.Target.GetType().Name}.{e.Method} couldn't be called."); continue; }
                Messages.Invoke(e.Target, m, null);
            }
            s_entries.RemoveAll(e => e.Cancelled);
        }
    }
}
