// Stand-in for the Unity engine (UnityEngine): Object, the base of every engine object (name, destroy, instantiate, the destroyed-object == null rule).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextId;
        internal int m_instanceId = ++s_nextId;
        internal string m_name = "";
        internal bool m_destroyed;

        public Object() { }

        public virtual string name
        {
            get => m_name;
            set => m_name = value;
        }

        internal Object ShallowCopy()
        {
            var o = (Object)MemberwiseClone();
            o.m_instanceId = ++s_nextId;
            return o;
        }

        public int GetInstanceID() => m_instanceId;

        public HideFlags hideFlags { get; set; }

        public override int GetHashCode() => m_instanceId;

        public override bool Equals(object other)
        {
            var o = other as Object;
            if (o == null && other != null && !(other is Object)) return false;
            return CompareBaseObjects(this, o);
        }

        static bool IsAlive(Object o) => !ReferenceEquals(o, null) && !o.m_destroyed;

        static bool CompareBaseObjects(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null), bNull = ReferenceEquals(b, null);
            if (aNull && bNull) return true;
            if (bNull) return !IsAlive(a);
            if (aNull) return !IsAlive(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object x, Object y) => CompareBaseObjects(x, y);
        public static bool operator !=(Object x, Object y) => !CompareBaseObjects(x, y);
        public static implicit operator bool(Object exists) => IsAlive(exists);

        // ---- destroy ----
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (!IsAlive(obj)) return;
            Runtime.QueueDestroy(obj, t);
        }
        public static void DestroyObject(Object obj, float t) => Destroy(obj, t);
        public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            // allowDestroyingAssets is ignored in this stub; Unity refuses to destroy an asset
            // unless it is true.
            if (!IsAlive(obj)) return;
            Runtime.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_keepOnLoad = true;
        }

        // ---- find ----
        public static Object FindObjectOfType(Type type)
        {
            var all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var result = new List<Object>();
            foreach (var go in Runtime.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) { result.Add(go); continue; }
                foreach (var c in go.m_components)
                {
                    if (!type.IsInstanceOfType(c) || c.m_destroyed) continue;
                    if (c is Behaviour b && !b.enabled) continue;
                    result.Add(c);
                }
            }
            return result.ToArray();
        }

        public static T[] FindObjectsOfType<T>() where T : Object => Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);

        // ---- instantiate ----
        public static Object Instantiate(Object original) => Cloner.Clone(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, position, rotation);
    }
}
