// Stand-in for the Unity engine (UnityEngine): renderers, materials, shaders, textures, meshes and lights — they hold their settings and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_found = new Dictionary<string, Shader>();
        private static readonly Dictionary<string, int> s_ids = new Dictionary<string, int>();

        /// <summary>A placeholder shader carrying the asked name (the same instance for the same name).</summary>
        public static Shader Find(string name)
        {
            // Any name gives a shader, never null; Unity gives null for a shader it cannot find.
            lock (s_found)
            {
                if (!s_found.TryGetValue(name, out var shader))
                {
                    shader = new Shader { name = name };
                    s_found[name] = shader;
                }
                return shader;
            }
        }

        /// <summary>A stable id per property name, as Unity gives.</summary>
        public static int PropertyToID(string name)
        {
            lock (s_ids)
            {
                if (!s_ids.TryGetValue(name, out int id))
                {
                    id = s_ids.Count + 1;
                    s_ids[name] = id;
                }
                return id;
            }
        }
    }

    public class Material : Object
    {
        private const string MainColor = "_Color";
        private const string MainTex = "_MainTex";

        internal Renderer m_owner;  // the renderer whose instance copy this is
        private readonly Dictionary<int, Color> m_colors = new Dictionary<int, Color>();
        private readonly Dictionary<int, float> m_floats = new Dictionary<int, float>();
        private readonly Dictionary<int, Texture> m_textures = new Dictionary<int, Texture>();
        private readonly Dictionary<int, Vector2> m_offsets = new Dictionary<int, Vector2>();
        private readonly Dictionary<int, Vector2> m_scales = new Dictionary<int, Vector2>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            foreach (var kv in source.m_colors) m_colors[kv.Key] = kv.Value;
            foreach (var kv in source.m_floats) m_floats[kv.Key] = kv.Value;
            foreach (var kv in source.m_textures) m_textures[kv.Key] = kv.Value;
            foreach (var kv in source.m_offsets) m_offsets[kv.Key] = kv.Value;
            foreach (var kv in source.m_scales) m_scales[kv.Key] = kv.Value;
        }

        public Shader shader { get; set; }

        public Color color
        {
            get => GetColor(Shader.PropertyToID(MainColor));
            set => SetColor(MainColor, value);
        }

        public Texture mainTexture
        {
            get => GetTexture(Shader.PropertyToID(MainTex));
            set => SetTexture(Shader.PropertyToID(MainTex), value);
        }

        public Vector2 mainTextureOffset
        {
            get => m_offsets.TryGetValue(Shader.PropertyToID(MainTex), out var v) ? v : Vector2.zero;
            set => m_offsets[Shader.PropertyToID(MainTex)] = value;
        }

        public Vector2 mainTextureScale
        {
            get => m_scales.TryGetValue(Shader.PropertyToID(MainTex), out var v) ? v : Vector2.one;
            set => m_scales[Shader.PropertyToID(MainTex)] = value;
        }

        /// <summary>True for the standard color/texture properties and for any property set on this material.</summary>
        public bool HasProperty(int nameID) =>
            nameID == Shader.PropertyToID(MainColor) || nameID == Shader.PropertyToID(MainTex) ||
            m_colors.ContainsKey(nameID) || m_floats.ContainsKey(nameID) || m_textures.ContainsKey(nameID);


        public void SetColor(int nameID, Color value) => m_colors[nameID] = value;
        public void SetColor(string propertyName, Color value) => SetColor(Shader.PropertyToID(propertyName), value);
        public Color GetColor(int nameID) => m_colors.TryGetValue(nameID, out var c) ? c : (nameID == Shader.PropertyToID(MainColor) ? Color.white : new Color(0f, 0f, 0f, 0f));

        public void SetFloat(int nameID, float value) => m_floats[nameID] = value;
        public void SetFloat(string propertyName, float value) => SetFloat(Shader.PropertyToID(propertyName), value);
        public float GetFloat(int nameID) => m_floats.TryGetValue(nameID, out var f) ? f : 0f;
        public float GetFloat(string propertyName) => GetFloat(Shader.PropertyToID(propertyName));

        public void SetTexture(int nameID, Texture value) => m_textures[nameID] = value;
        public Texture GetTexture(int nameID) => m_textures.TryGetValue(nameID, out var t) ? t : null;

        /// <summary>Activates a pass for GL drawing; nothing is drawn here.</summary>
        public bool SetPass(int pass) => true;
    }

    public class Texture : Object
    {
        internal int m_width, m_height;
    }

    public class Texture2D : Texture
    {
        private Color[] m_pixels;

        public Texture2D(int width, int height)
        {
            m_width = width;
            m_height = height;
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_width || y >= m_height) return;
            if (m_pixels == null) m_pixels = new Color[m_width * m_height];
            m_pixels[y * m_width + x] = color;
        }

        /// <summary>Uploads pixels to the graphics card in Unity; nothing to do here.</summary>
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
    }

    public class Mesh : Object
    {
        internal MeshFilter m_owner;  // the filter whose instance copy this is

        public Vector3[] vertices { get; set; } = new Vector3[0];
        /// <summary>
        /// Set without a check, so indices past the vertex array only fail later in
        /// RecalculateNormals; Unity refuses such triangles when they are set and logs an error.
        /// </summary>
        public int[] triangles { get; set; } = new int[0];
        public Color[] colors { get; set; } = new Color[0];
        public Vector3[] normals { get; set; } = new Vector3[0];

        /// <summary>Flat normals: each vertex gets the summed normal of the triangles using it.</summary>
        public void RecalculateNormals()
        {
            var v = vertices;
            var n = new Vector3[v.Length];
            var t = triangles;
            for (int i = 0; i + 2 < t.Length; i += 3)
            {
                Vector3 face = Vector3.Cross(v[t[i + 1]] - v[t[i]], v[t[i + 2]] - v[t[i]]);
                n[t[i]] += face;
                n[t[i + 1]] += face;
                n[t[i + 2]] += face;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            normals = n;
        }
    }

    public class MeshFilter : Component
    {
        private Mesh m_mesh;

        public Mesh sharedMesh
        {
            get => m_mesh;
            set => m_mesh = value;
        }

        /// <summary>As in Unity: the first read makes a copy of the shared mesh owned by this filter.</summary>
        public Mesh mesh
        {
            get
            {
                if (ReferenceEquals(m_mesh, null) || !ReferenceEquals(m_mesh.m_owner, this))
                {
                    var copy = new Mesh { name = m_mesh != null ? m_mesh.name + " Instance" : "" };
                    if (m_mesh != null)
                    {
                        copy.vertices = (Vector3[])m_mesh.vertices.Clone();
                        copy.triangles = (int[])m_mesh.triangles.Clone();
                        copy.colors = (Color[])m_mesh.colors.Clone();
                        copy.normals = (Vector3[])m_mesh.normals.Clone();
                    }
                    copy.m_owner = this;
                    m_mesh = copy;
                }
                return m_mesh;
            }
            set => m_mesh = value;
        }
    }

    public class Renderer : Component
    {
        private Material[] m_materials = new Material[0];

        public bool enabled { get; set; } = true;
        public int lightmapIndex { get; set; } = -1;
        public bool useLightProbes { get; set; }

        public Material sharedMaterial
        {
            get => m_materials.Length > 0 ? m_materials[0] : null;
            set
            {
                var list = m_materials.Length == 0 ? new Material[1] : (Material[])m_materials.Clone();
                list[0] = value;
                m_materials = list;
            }
        }

        public Material[] sharedMaterials
        {
            get => (Material[])m_materials.Clone();
            set => m_materials = value != null ? (Material[])value.Clone() : new Material[0];
        }

        /// <summary>As in Unity: the first read replaces the shared material by a copy owned by this renderer.</summary>
        public Material material
        {
            get
            {
                if (m_materials.Length == 0) return null;
                Instance(0);
                return m_materials[0];
            }
            set => sharedMaterial = value;
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_materials.Length; i++) Instance(i);
                return (Material[])m_materials.Clone();
            }
            set => sharedMaterials = value;
        }

        private void Instance(int i)
        {
            Material m = m_materials[i];
            if (ReferenceEquals(m, null) || ReferenceEquals(m.m_owner, this)) return;
            var copy = new Material(m) { name = m.name + " (Instance)" };
            copy.m_owner = this;
            var list = (Material[])m_materials.Clone();
            list[i] = copy;
            m_materials = list;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public SkinQuality quality { get; set; }
    }

    public class LineRenderer : Renderer
    {
        private Vector3[] m_positions = new Vector3[2];

        private float m_startWidth = 1f, m_endWidth = 1f;

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= m_positions.Length) return;
            var list = (Vector3[])m_positions.Clone();  // copies of this renderer share the array until written
            list[index] = position;
            m_positions = list;
        }

        public void SetWidth(float start, float end)
        {
            m_startWidth = start;
            m_endWidth = end;
        }
    }

    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
    }

    public class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public float range { get; set; } = 10f;
        public float intensity { get; set; } = 1f;
        public Color color { get; set; } = Color.white;
        public int cullingMask { get; set; } = -1;
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
    }

    public struct CharacterInfo
    {
    }

    public class Font : Object
    {
        public CharacterInfo[] characterInfo { get; set; } = new CharacterInfo[0];
    }

    /// <summary>Immediate-mode drawing; nothing is drawn here.</summary>
    public static class GL
    {
        public const int TRIANGLES = 4;
        public const int QUADS = 7;
        public const int LINES = 1;

        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void Vertex3(float x, float y, float z) { }
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadPixelMatrix(float left, float right, float bottom, float top) { }
    }

    /// <summary>Editor scene-view drawing; nothing is drawn here.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
