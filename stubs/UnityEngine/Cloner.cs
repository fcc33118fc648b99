// Stand-in for the Unity engine (UnityEngine): Object.Instantiate — copies a GameObject with its children and its components' fields (shallow), remapping references into the copied hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (ReferenceEquals(original, null) || original.m_destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            switch (original)
            {
                case GameObject go:
                    return CloneGameObject(go, position, rotation);
                case Component c:
                {
                    var copy = CloneGameObject(c.gameObject, position, rotation);
                    return copy.m_components[c.gameObject.m_components.IndexOf(c)];
                }
                default:
                {
                    var o = original.ShallowCopy();
                    o.m_name = original.m_name + "(Clone)";
                    return o;
                }
            }
        }

        static GameObject CloneGameObject(GameObject src, Vector3? position, Quaternion? rotation)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            var root = CopyNode(src, null, map, pairs);
            root.m_name = src.m_name + "(Clone)";
            root.m_keepOnLoad = false;
            var t = root.transform;
            t.localPosition = position ?? src.transform.position;
            t.localRotation = rotation ?? src.transform.rotation;
            t.localScale = src.transform.localScale;

            foreach (var (from, to) in pairs) CopyFields(from, to, map);

            root.m_activeSelf = src.m_activeSelf;
            if (root.activeInHierarchy) Runtime.ActiveChanged(root, true);
            return root;
        }

        static GameObject CopyNode(GameObject src, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.m_name, false);
            go.m_activeSelf = parent != null && src.m_activeSelf;   // root stays inactive until everything is copied
            go.tag = src.tag;
            go.layer = src.layer;
            go.isStatic = src.isStatic;
            map[src] = go;
            map[src.transform] = go.transform;
            var t = go.transform;
            if (parent != null)
            {
                t.m_parent = parent;
                parent.m_children.Add(t);
                t.localPosition = src.transform.localPosition;
                t.localRotation = src.transform.localRotation;
                t.localScale = src.transform.localScale;
            }
            foreach (var c in src.m_components)
            {
                if (c is Transform) continue;
                var copy = Runtime.CreateComponent(go, c.GetType());
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (var child in src.transform.m_children)
                CopyNode(child.m_gameObject, t, map, pairs);
            return go;
        }

        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            if (from is Behaviour fb) ((Behaviour)to).m_enabled = fb.m_enabled;
            // Every field is copied, private and NonSerialized ones too; Unity copies only
            // serialized fields, so the rest keep their defaults there.
            for (var type = from.GetType(); type != null && !IsEngineBase(type); type = type.BaseType)
                foreach (var f in type.GetFields(Fields))
                    f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static bool IsEngineBase(Type t) =>
            t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform);

        static object Remap(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out var m) ? m : o;
                case Array a when typeof(Object).IsAssignableFrom(a.GetType().GetElementType()):
                {
                    var copy = (Array)a.Clone();
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                    return copy;
                }
                case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>)
                                     && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]):
                {
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) copy.Add(Remap(item, map));
                    return copy;
                }
                // Other values, arrays and lists included, are shared with the original; Unity
                // gives the copy its own serialized data.
                default:
                    return value;
            }
        }
    }
}
