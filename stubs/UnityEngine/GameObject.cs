// Stand-in for the Unity engine (UnityEngine): GameObject, a node of the scene holding a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        internal bool m_keepOnLoad;
        internal bool m_isAsset;          // a prefab/placeholder asset: not in the scene, never runs
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            m_name = name ?? "";
            m_isAsset = asset;
            m_transform = new Transform { m_gameObject = this };
            m_components.Add(m_transform);
            if (!asset) Runtime.Register(this);
        }

        public GameObject gameObject => this;
        public Transform transform => m_transform;

        public string tag
        {
            get => m_tag;
            // Any string is stored here, unlike Unity, which throws when the tag is not defined in
            // the tag manager.
            set => m_tag = value;
        }
        public int layer { get; set; }
        public bool isStatic { get; set; }

        public bool activeSelf => m_activeSelf;
        public bool activeInHierarchy
        {
            get
            {
                if (!m_activeSelf || m_destroyed || m_isAsset) return false;
                var p = m_transform.m_parent;
                return p == null || p.m_gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            bool now = activeInHierarchy;
            if (was != now) Runtime.ActiveChanged(this, now);
        }

        // Unity 4 shortcut properties
        public Animation animation => GetComponent<Animation>();
        public Collider collider => GetComponent<Collider>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        // ---- components ----
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType) => Runtime.AddComponent(this, componentType);

        public Component GetComponent(Type type)
        {
            foreach (var c in m_components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>()
        {
            foreach (var c in m_components) if (c is T t) return t;
            return default;
        }
        public T[] GetComponents<T>()
        {
            var r = new List<T>();
            foreach (var c in m_components) if (c is T t) r.Add(t);
            return r.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            var a = CollectInChildren(typeof(T), false, true);
            return a.Count > 0 ? (T)(object)a[0] : default;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => CollectInChildren(typeof(T), includeInactive, false).ConvertAll(c => (T)(object)c).ToArray();

        public T GetComponentInParent<T>()
        {
            for (var t = m_transform; t != null; t = t.m_parent)
                if (t.m_gameObject.activeInHierarchy)
                    foreach (var c in t.m_gameObject.m_components) if (c is T r) return r;
            return default;
        }
        List<Component> CollectInChildren(Type type, bool includeInactive, bool firstOnly)
        {
            var r = new List<Component>();
            Collect(m_transform, type, includeInactive, firstOnly, r);
            return r;
        }
        static void Collect(Transform t, Type type, bool includeInactive, bool firstOnly, List<Component> r)
        {
            var go = t.m_gameObject;
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (var c in go.m_components)
                if (type.IsInstanceOfType(c)) { r.Add(c); if (firstOnly) return; }
            foreach (var ch in t.m_children.ToArray())
            {
                Collect(ch, type, includeInactive, firstOnly, r);
                if (firstOnly && r.Count > 0) return;
            }
        }

        // ---- messages ----
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Messages.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError($"SendMessage {methodName} has no receiver!");
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            var all = new List<GameObject>();
            foreach (var t in m_transform.Descendants(true)) all.Add(t.m_gameObject);
            bool any = false;
            foreach (var go in all) any |= Messages.Send(go, methodName, parameter);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError($"BroadcastMessage {methodName} has no receiver!");
        }

        // ---- find among live, active objects ----
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains('/'))
            {
                var path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (var go in Runtime.LiveObjects())
                {
                    if (go.m_transform.m_parent != null || go.m_name != rootName) continue;
                    var t = slash < 0 ? go.m_transform : go.m_transform.Find(path.Substring(slash + 1));
                    if (t != null && t.m_gameObject.activeInHierarchy) return t.m_gameObject;
                }
                return null;
            }
            foreach (var go in Runtime.LiveObjects())
                if (go.m_name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var r = new List<GameObject>();
            foreach (var go in Runtime.LiveObjects())
                if (go.m_tag == tag && go.activeInHierarchy) r.Add(go);
            return r.ToArray();
        }
    }
}
