// Stand-in for the Unity engine (UnityEngine): builds GameObjects from a plain text description, one object a line, in
// place of the scene and prefab files the engine reads. The Player builds its first scene from one (its command line, a
// line per argument); a bundle file whose first line starts with "#view" holds one (a view: objects and links, no art;
// see AssetBundle).
//   [-][Name:]Component+Component...   one GameObject holding these components, found by type name in the game assembly
//                                      (Assembly-CSharp) or one it references (UnityEngine, NGUI...); it is named Name, else
//                                      after its first component ("Name:" alone is an empty object); '-' builds it inactive
//   Component.field=Name               sets the field to the object called Name, or to its component of the field's type;
//                                      an array field takes a list (Name,Name...); a field of another type takes the value
//                                      (Component.field=false); a field holding an asset that is no GameObject or
//                                      component (a Font) takes a new blank one of that type, called Name
//   a line indented deeper than the one above is a child of it; a line ending in '+' goes on in the next; '#' starts a comment line
// Links find the objects described first; in a scene, then the scene's object of that name, else a new empty one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class ObjectDescription
    {
        internal const string Marker = "#view";
        static List<Type> s_types;

        /// <summary>Builds the described objects as assets, or in the scene: all inactive, then activated together, so every
        /// Awake sees the whole scene, as when Unity loads one. Returns the top objects. Throws ArgumentException on a bad line.</summary>
        public static List<GameObject> Build(IEnumerable<string> lines, bool asset)
        {
            var built = new List<(GameObject go, int depth, bool active)>();
            var links = new List<(Component owner, string field, string value)>();
            string pending = null;
            foreach (string raw in lines)
            {
                string text = pending == null ? raw.TrimEnd() : pending + raw.Trim();
                pending = text.EndsWith("+") ? text : null;
                string spec = text.TrimStart();
                if (pending != null || spec.Length == 0 || spec[0] == '#') continue;
                int depth = text.Length - spec.Length;
                bool active = spec[0] != '-';
                if (!active) spec = spec.Substring(1);
                int colon = spec.IndexOf(':'), eq = spec.IndexOf('=');
                string name = colon >= 0 && (eq < 0 || colon < eq) ? spec.Substring(0, colon) : null;
                var go = new GameObject(name ?? "", asset) { m_activeSelf = false };
                var parent = built.LastOrDefault(b => b.depth < depth).go;
                if (parent != null) go.transform.parent = parent.transform;
                built.Add((go, depth, active));
                foreach (string part in spec.Substring(name == null ? 0 : colon + 1).Split('+').Where(p => p.Length > 0))
                {
                    string[] link = part.Split('=', 2);
                    string[] typeAndField = link[0].Split('.', 2);
                    var type = Types().FirstOrDefault(t => t.Name == typeAndField[0] || t.FullName == typeAndField[0]);
                    if (type == null) throw new ArgumentException($"no component type '{typeAndField[0]}'");
                    if (name == null) go.name = name = type.Name;
                    var c = go.GetComponent(type) ?? go.AddComponent(type);
                    if (link.Length == 2 && typeAndField.Length == 2) links.Add((c, typeAndField[1], link[1]));
                }
            }
            foreach (var (owner, field, value) in links)
            {
                var f = owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f == null) throw new ArgumentException($"{owner.GetType().Name} has no field '{field}'");
                var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                if (!typeof(Object).IsAssignableFrom(type))
                {
                    f.SetValue(owner, type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
                    continue;
                }
                var targets = value.Split(',').Select<string, Object>(target =>
                {
                    if (!typeof(Component).IsAssignableFrom(type) && !type.IsAssignableFrom(typeof(GameObject)))
                    {
                        var blank = (Object)Activator.CreateInstance(type);
                        blank.name = target;
                        return blank;
                    }
                    var go = built.Select(b => b.go).FirstOrDefault(o => o.name == target)
                             ?? (asset ? null : GameObject.Find(target) ?? new GameObject(target));
                    if (go == null) throw new ArgumentException($"no object '{target}' for {owner.GetType().Name}.{field}");
                    return type.IsAssignableFrom(typeof(GameObject)) ? go : go.GetComponent(type);
                }).ToArray();
                var array = Array.CreateInstance(type, targets.Length);
                Array.Copy(targets, array, targets.Length);
                f.SetValue(owner, f.FieldType.IsArray ? array : targets[0]);
            }
            foreach (var b in built.Where(b => b.go.transform.parent != null || asset)) b.go.m_activeSelf = b.active;
            var roots = built.Where(b => b.go.transform.parent == null).ToList();
            if (!asset) foreach (var b in roots) b.go.SetActive(b.active);
            return roots.Select(b => b.go).ToList();
        }

        static List<Type> Types()
        {
            if (s_types != null) return s_types;
            var game = Assembly.Load("Assembly-CSharp");
            return s_types = new[] { game }.Concat(game.GetReferencedAssemblies().Select(Assembly.Load))
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .Where(t => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract).ToList();
        }
    }
}
