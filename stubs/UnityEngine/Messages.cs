// Stand-in for the Unity engine (UnityEngine): finds and calls script messages (Awake, Update, SendMessage targets...) by name via reflection, public or not.
using System;
using System.Collections.Concurrent;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly ConcurrentDictionary<(Type, string, int), MethodInfo> s_cache = new();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Most-derived instance method with that name and parameter count (-1 = any count 0 or 1).</summary>
        internal static MethodInfo Find(Type type, string name, int paramCount)
        {
            return s_cache.GetOrAdd((type, name, paramCount), key =>
            {
                for (var t = key.Item1; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (var m in t.GetMethods(Flags))
                    {
                        if (m.Name != key.Item2 || m.IsGenericMethodDefinition) continue;
                        int n = m.GetParameters().Length;
                        if (key.Item3 == -1 ? n <= 1 : n == key.Item3) return m;
                    }
                }
                return null;
            });
        }

        /// <summary>Calls a message with no argument on one behaviour, if it declares it. Exceptions are logged, as Unity does.</summary>
        internal static void Call(MonoBehaviour mb, string name)
        {
            var m = Find(mb.GetType(), name, 0);
            if (m == null) return;
            Invoke(mb, m, null);
        }

        internal static void Call(MonoBehaviour mb, string name, object arg)
        {
            var m = Find(mb.GetType(), name, 1);
            if (m == null) return;
            Invoke(mb, m, new[] { arg });
        }

        internal static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, mb);
                return null;
            }
        }

        /// <summary>SendMessage on every script of an active GameObject. True if some script had the method.</summary>
        internal static bool Send(GameObject go, string name, object value)
        {
            if (!go.activeInHierarchy) return false;
            bool found = false;
            foreach (var c in go.m_components.ToArray())
            {
                if (c is not MonoBehaviour mb || mb.m_destroyed) continue;
                var m = Find(mb.GetType(), name, -1);
                if (m == null) continue;
                found = true;
                var ps = m.GetParameters();
                Invoke(mb, m, ps.Length == 1 ? new[] { value } : null);
            }
            return found;
        }
    }
}
