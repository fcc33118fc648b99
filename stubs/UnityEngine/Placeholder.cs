// Stand-in for the Unity engine (UnityEngine): blank stand-ins for art the project cannot rebuild (prefabs, textures, clips, materials...), named after the asset.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Placeholder
    {
        /// <summary>A blank object of the requested type carrying the asset's name. GameObjects are assets (outside the scene) until instantiated.</summary>
        internal static Object Create(Type type, string name)
        {
            if (type == null || type == typeof(Object) || type == typeof(GameObject)) return new GameObject(name, true);
            if (typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name, true);
                return type.IsAbstract ? null : Runtime.CreateComponent(go, type);
            }
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type)) return null;
            Object o = null;
            var ctors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                            .OrderBy(c => c.GetParameters().Length);
            foreach (var c in ctors)
            {
                try
                {
                    var args = c.GetParameters().Select(p => p.ParameterType == typeof(int) ? (object)2 :
                        p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
                    o = (Object)c.Invoke(args);
                    break;
                }
                catch (Exception) { }
            }
            if (o == null)
            {
                o = (Object)RuntimeHelpers.GetUninitializedObject(type);
                typeof(Object).GetConstructor(Type.EmptyTypes).Invoke(o, null);
            }
            o.m_name = name;
            return o;
        }

        /// <summary>Asset name of a path: file name without extension.</summary>
        internal static string NameOf(string path) => Path.GetFileNameWithoutExtension(path.TrimEnd('/', '\\'));

        internal static bool StartsWith(byte[] b, params byte[] sig) => b != null && b.Length >= sig.Length && sig.Select((x, i) => b[i] == x).All(v => v);
        internal static bool IsImage(byte[] b) => StartsWith(b, 0x89, 0x50, 0x4E, 0x47) || StartsWith(b, 0xFF, 0xD8, 0xFF);
        internal static bool IsAudio(byte[] b) => StartsWith(b, (byte)'O', (byte)'g', (byte)'g', (byte)'S') || StartsWith(b, (byte)'R', (byte)'I', (byte)'F', (byte)'F') || StartsWith(b, (byte)'I', (byte)'D', (byte)'3');
        internal static bool IsView(byte[] b) => StartsWith(b, ObjectDescription.Marker.Select(c => (byte)c).ToArray());
        internal static bool IsUnityBundle(byte[] b) => StartsWith(b, (byte)'U', (byte)'n', (byte)'i', (byte)'t', (byte)'y');
    }
}
