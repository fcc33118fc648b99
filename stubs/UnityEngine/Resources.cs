// Stand-in for the Unity engine (UnityEngine): Resources. Load looks for the file under the resources folder
// (environment variable UNITY_RESOURCES_PATH, default <dataPath>/Resources): "path" matches "path" or "path.<any extension>".
// A found file gives a TextAsset when a TextAsset (or no type) is asked for and the file is not an image/audio;
// anything else (prefabs, textures, clips...) is a blank placeholder of the requested type with the asset's name
// (a GameObject when no type is given). A missing TextAsset is null, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> s_loaded = new Dictionary<(string, Type), Object>();

        static string Folder
        {
            get
            {
                var v = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
                return string.IsNullOrEmpty(v) ? Path.Combine(Application.dataPath, "Resources") : v;
            }
        }

        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type systemTypeInstance)
        {
            var key = (path, systemTypeInstance);
            if (s_loaded.TryGetValue(key, out var cached) && cached != null) return cached;
            string name = Placeholder.NameOf(path);
            byte[] bytes = FindFile(path);
            Object result;
            if ((systemTypeInstance == typeof(TextAsset) || systemTypeInstance == typeof(Object)) && bytes != null
                && !Placeholder.IsImage(bytes) && !Placeholder.IsAudio(bytes) && !Placeholder.IsUnityBundle(bytes))
                result = new TextAsset(name, bytes);
            else if (systemTypeInstance == typeof(TextAsset))
                result = null;
            else
                result = Placeholder.Create(systemTypeInstance, name);
            if (result != null) s_loaded[key] = result;
            return result;
        }

        static byte[] FindFile(string path)
        {
            try
            {
                var full = Path.Combine(Folder, path);
                if (File.Exists(full)) return File.ReadAllBytes(full);
                var dir = Path.GetDirectoryName(full);
                if (!Directory.Exists(dir)) return null;
                var match = Directory.GetFiles(dir, Path.GetFileName(full) + ".*").OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
                return match == null ? null : File.ReadAllBytes(match);
            }
            catch (IOException) { return null; }
            catch (UnauthorizedAccessException) { return null; }
        }

        /// <summary>Forgets the asset, so a later Load reads it again.</summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var k in s_loaded.Where(e => ReferenceEquals(e.Value, assetToUnload)).Select(e => e.Key).ToList())
                s_loaded.Remove(k);
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            GC.Collect();
            return new AsyncOperation(true);
        }
    }
}
