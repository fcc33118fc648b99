// Stand-in for the Unity engine (UnityEngine): the scene registry and object lifecycle (Awake/OnEnable/OnDisable/OnDestroy, deferred destroy) used by the PlayerLoop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Runtime
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<(Object obj, float time)> s_destroyQueue = new List<(Object, float)>();

        internal static void Register(GameObject go) => s_objects.Add(go);

        internal static GameObject[] LiveObjects() => s_objects.ToArray();

        internal static MonoBehaviour[] Behaviours() => s_behaviours.ToArray();

        // ---- components ----
        internal static Component CreateComponent(GameObject go, Type type)
        {
            var c = (Component)RuntimeHelpers.GetUninitializedObject(type);
            c.m_gameObject = go;
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try { ctor?.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            c.m_gameObject = go;
            go.m_components.Add(c);
            if (c is MonoBehaviour mb && !go.m_isAsset) s_behaviours.Add(mb);
            return c;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
            {
                Debug.LogError($"AddComponent: cannot add component of type '{type}' to '{go.name}'.");
                return null;
            }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && !req.IsAbstract && go.GetComponent(req) == null) AddComponent(go, req);
            var c = CreateComponent(go, type);
            if (c is MonoBehaviour mb && go.activeInHierarchy) Awaken(mb);
            return c;
        }

        // ---- enable / disable ----
        static void Awaken(MonoBehaviour mb)
        {
            if (!mb.m_awoken)
            {
                mb.m_awoken = true;
                Messages.Call(mb, "Awake");
            }
            if (mb.m_destroyed || !mb.m_gameObject.activeInHierarchy) return;
            Enable(mb);
        }

        internal static void Enable(Behaviour b)
        {
            if (b is MonoBehaviour mb && mb.m_awoken && mb.m_enabled && !mb.m_enableState)
            {
                mb.m_enableState = true;
                Messages.Call(mb, "OnEnable");
            }
        }

        internal static void Disable(Behaviour b)
        {
            if (b is MonoBehaviour mb && mb.m_enableState)
            {
                mb.m_enableState = false;
                Messages.Call(mb, "OnDisable");
            }
        }

        /// <summary>The GameObject's activeInHierarchy changed: wake/enable or disable the scripts below it whose state followed.</summary>
        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            var objs = new List<GameObject>();
            CollectFollowing(go.transform, objs);
            foreach (var o in objs)
            {
                foreach (var c in o.m_components.ToArray())
                {
                    if (c is not MonoBehaviour mb || mb.m_destroyed) continue;
                    if (nowActive)
                    {
                        if (o.activeInHierarchy) Awaken(mb);
                    }
                    else
                    {
                        Disable(mb);
                        Coroutines.StopAll(mb);
                    }
                }
            }
        }

        static void CollectFollowing(Transform t, List<GameObject> into)
        {
            into.Add(t.m_gameObject);
            foreach (var ch in t.m_children)
                if (ch.m_gameObject.m_activeSelf) CollectFollowing(ch, into);
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object obj, float delay) =>
            s_destroyQueue.Add((obj, delay > 0f ? Time.time + delay : float.NegativeInfinity));

        /// <summary>End of frame: destroy what is due (zero-delay destroys of this frame and elapsed delays).</summary>
        internal static void ProcessDestroys()
        {
            for (int pass = 0; pass < 8; pass++)
            {
                var due = s_destroyQueue.Where(e => e.time <= Time.time).ToList();
                if (due.Count == 0) return;
                s_destroyQueue.RemoveAll(e => e.time <= Time.time);
                foreach (var e in due) DestroyNow(e.obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed) return;
            switch (obj)
            {
                case GameObject go:
                    DestroyGameObject(go);
                    break;
                case Transform t:
                    Debug.LogError("Can't destroy Transform component of '" + t.name + "'.");
                    break;
                case Component c:
                    if (c is MonoBehaviour mb) { Disable(mb); }
                    if (c is MonoBehaviour mb2 && mb2.m_awoken) Messages.Call(mb2, "OnDestroy");
                    Release(c);
                    c.m_gameObject?.m_components.Remove(c);
                    break;
                default:
                    obj.m_destroyed = true;
                    break;
            }
        }

        static void DestroyGameObject(GameObject go)
        {
            var all = go.transform.Descendants(true).Select(t => t.m_gameObject).ToList();
            foreach (var o in all)
                foreach (var c in o.m_components.ToArray())
                    if (c is MonoBehaviour mb) Disable(mb);
            foreach (var o in all)
                foreach (var c in o.m_components.ToArray())
                    if (c is MonoBehaviour mb && mb.m_awoken && !mb.m_destroyed) Messages.Call(mb, "OnDestroy");
            go.transform.m_parent?.m_children.Remove(go.transform);
            foreach (var o in all)
            {
                foreach (var c in o.m_components) Release(c);
                o.m_destroyed = true;
                s_objects.Remove(o);
            }
        }

        static void Release(Component c)
        {
            c.m_destroyed = true;
            if (c is MonoBehaviour mb)
            {
                Coroutines.StopAll(mb);
                Invokes.Cancel(mb, null);
                s_behaviours.Remove(mb);
            }
        }

        // ---- scene change ----
        internal static void UnloadScene()
        {
            foreach (var go in s_objects.ToArray())
                if (!go.m_destroyed && go.transform.m_parent == null && !go.m_keepOnLoad) DestroyNow(go);
        }
    }
}
