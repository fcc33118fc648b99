// Stand-in for the Unity engine (UnityEngine): AssetBundle. The real bundle format is not rebuilt: a bundle here is the file itself.
// Its main asset is a TextAsset with the file's bytes, unless the file is a real Unity bundle (starts with "Unity"):
// then the art inside cannot be read and the main asset is a blank placeholder named after the file
// (a Texture2D when the path looks like a texture/icon, an AudioClip when it looks like audio, otherwise a GameObject).
// A file whose first line starts with "#view" is a view description in plain text (see ObjectDescription for the syntax):
// its objects are built as assets, the first is the main asset, and LoadAsync finds a top object (a GameObject) by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        readonly byte[] m_bytes;
        readonly string m_path;
        readonly List<Object> m_loaded = new List<Object>();
        Object m_mainAsset;
        List<GameObject> m_view;
        bool m_unloaded;

        internal AssetBundle(string path, byte[] bytes)
        {
            m_path = path;
            m_bytes = bytes;
            m_name = Placeholder.NameOf(path);
        }

        /// <summary>Null when the file does not exist or cannot be read, as in Unity.</summary>
        public static AssetBundle CreateFromFile(string path)
        {
            try { return new AssetBundle(path, File.ReadAllBytes(path)); }
            catch (Exception) { return null; }
        }

        public Object mainAsset
        {
            get
            {
                if (m_unloaded) return null;
                if (m_mainAsset == null)
                {
                    m_mainAsset = Placeholder.IsView(m_bytes) ? View.FirstOrDefault() : Placeholder.IsUnityBundle(m_bytes) ? Placeholder.Create(GuessArtType(m_path), m_name) : new TextAsset(m_name, m_bytes);
                    m_loaded.Add(m_mainAsset);
                }
                return m_mainAsset;
            }
        }

        /// <summary>Already done: a TextAsset request gets the file's bytes, any other type a blank placeholder with that name
        /// (from a view, its top object with that name).</summary>
        public AssetBundleRequest LoadAsync(string name, Type type)
        {
            Object asset = null;
            if (!m_unloaded)
            {
                asset = type == typeof(TextAsset) ? new TextAsset(name, m_bytes)
                    : Placeholder.IsView(m_bytes) ? View.FirstOrDefault(o => o.name == name) : Placeholder.Create(type, name);
                if (asset != null) m_loaded.Add(asset);
            }
            return new AssetBundleRequest(asset);
        }

        /// <summary>Frees the bundle; with true also destroys the objects loaded from it.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            m_unloaded = true;
            if (unloadAllLoadedObjects)
                foreach (var o in m_loaded) DestroyImmediate(o, true);
            m_loaded.Clear();
        }

        List<GameObject> View => m_view ??= ObjectDescription.Build(Encoding.UTF8.GetString(m_bytes).Split('\n'), true);

        static Type GuessArtType(string path)
        {
            var p = path.ToLowerInvariant();
            if (p.Contains("icon") || p.Contains("tex") || p.Contains("image") || p.Contains("sprite")) return typeof(Texture2D);
            if (p.Contains("audio") || p.Contains("sound") || p.Contains("music") || p.Contains("sfx")) return typeof(AudioClip);
            return typeof(GameObject);
        }
    }

    public sealed class AssetBundleRequest : AsyncOperation
    {
        readonly Object m_asset;
        internal AssetBundleRequest(Object asset) : base(true) { m_asset = asset; }
        public Object asset => m_asset;
    }
}
