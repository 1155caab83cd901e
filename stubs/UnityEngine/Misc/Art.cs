// Stand-in for Unity's art assets (Sprite, Texture, Texture2D, RenderTexture, Material, Shader, Mesh): hold their data and properties; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    /// <summary>A texture whose pixels are kept in memory.</summary>
    public class Texture2D : Texture
    {
        private Color[] m_Pixels;

        public Texture2D() : this(0, 0) { }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }

        /// <summary>
        /// mipChain is ignored, so no mip levels are ever kept, even when true is passed.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
            m_Pixels = new Color[Mathf.Max(0, width) * Mathf.Max(0, height)];
        }

        public TextureFormat format { get; private set; }

        public Color[] GetPixels()
        {
            return (Color[])m_Pixels.Clone();
        }

        public void SetPixels(Color[] colors)
        {
            if (colors.Length != m_Pixels.Length)
                throw new System.ArgumentException("SetPixels: wrong number of pixels");
            colors.CopyTo(m_Pixels, 0);
        }

        /// <summary>Would upload the pixels to the GPU.</summary>
        public void Apply()
        {
        }
    }

    public class RenderTexture : Texture
    {
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public Vector4 border { get; private set; }

        /// <summary>Local bounds in units (100 pixels per unit), around the pivot.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 size = new Vector3(rect.width / 100f, rect.height / 100f, 0);
                Vector3 center = new Vector3((0.5f * rect.width - pivot.x) / 100f, (0.5f * rect.height - pivot.y) / 100f, 0);
                return new Bounds(center, size);
            }
        }

        /// <summary>pivot is relative to the rect (0..1), as passed; stored in pixels.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite s = new Sprite();
            s.texture = texture;
            s.rect = rect;
            s.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            s.name = texture != null ? texture.name : "";
            return s;
        }
    }

    /// <summary>A material: named colours, floats, ints and textures kept by property name.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
        private readonly HashSet<string> m_Keywords = new HashSet<string>();

        public Material() { }

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            foreach (var kv in source.m_Props)
                m_Props[kv.Key] = kv.Value;
            m_Keywords.UnionWith(source.m_Keywords);
        }

        public Shader shader { get; set; }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetProp<Texture>("_MainTex"); }
            set { m_Props["_MainTex"] = value; }
        }

        /// <summary>A property counts once it has been set.</summary>
        public bool HasProperty(string name)
        {
            // Unity answers from the properties the shader declares, so a property the shader has
            // but nobody set is true there and false here.
            return m_Props.ContainsKey(name);
        }

        public void SetColor(string name, Color value) { m_Props[name] = value; }
        public void SetColor(int nameID, Color value) { SetColor(Shader.IDToName(nameID), value); }
        public void SetVector(string name, Vector4 value) { m_Props[name] = value; }

        /// <summary>Shader keywords are only kept (IsKeywordEnabled), nothing is compiled.</summary>
        public void EnableKeyword(string keyword) { m_Keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return m_Keywords.Contains(keyword); }
        public void SetFloat(string name, float value) { m_Props[name] = value; }
        public void SetFloat(int nameID, float value) { SetFloat(Shader.IDToName(nameID), value); }
        public void SetInt(string name, int value) { m_Props[name] = value; }

        /// <summary>Offsets are kept under "name_ST".</summary>
        public Vector2 GetTextureOffset(string name)
        {
            object v;
            // Unity keeps name_ST as a Vector4 of scale then offset. Here the plain Vector2 offset
            // is stored, so a Vector4 set under that key through SetVector reads back as zero.
            return m_Props.TryGetValue(name + "_ST", out v) && v is Vector2 ? (Vector2)v : Vector2.zero;
        }

        public void SetTextureOffset(string name, Vector2 value) { m_Props[name + "_ST"] = value; }

        public Color GetColor(string name)
        {
            object v;
            return m_Props.TryGetValue(name, out v) && v is Color ? (Color)v : Color.white;
        }

        public float GetFloat(string name)
        {
            object v;
            if (!m_Props.TryGetValue(name, out v))
                return 0f;
            return v is int ? (int)v : v is float ? (float)v : 0f;
        }

        public int GetInt(string name)
        {
            object v;
            if (!m_Props.TryGetValue(name, out v))
                return 0;
            return v is int ? (int)v : v is float ? (int)(float)v : 0;
        }

        private T GetProp<T>(string name) where T : class
        {
            object v;
            return m_Props.TryGetValue(name, out v) ? v as T : null;
        }
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, int> s_ids = new Dictionary<string, int>();
        private static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();
        private static readonly Dictionary<string, object> s_globals = new Dictionary<string, object>();

        /// <summary>Every shader name is found: one placeholder shader per name.</summary>
        public static Shader Find(string name)
        {
            Shader s;
            // Unity returns null for a name with no shader, while this stub always returns a
            // shader.
            if (!s_shaders.TryGetValue(name, out s) || s == null)
            {
                s = new Shader { name = name };
                s_shaders[name] = s;
            }
            return s;
        }

        /// <summary>A fixed id per property name, numbered in order of first request.</summary>
        public static int PropertyToID(string name)
        {
            int id;
            if (!s_ids.TryGetValue(name, out id))
            {
                id = s_ids.Count + 1;
                s_ids[name] = id;
            }
            return id;
        }

        internal static string IDToName(int id)
        {
            foreach (var kv in s_ids)
            {
                if (kv.Value == id)
                    return kv.Key;
            }
            return "#" + id;
        }

        public static void SetGlobalFloat(string name, float value) { s_globals[name] = value; }
        public static void SetGlobalFloat(int nameID, float value) { s_globals[IDToName(nameID)] = value; }
        public static void SetGlobalColor(string name, Color value) { s_globals[name] = value; }
        public static void SetGlobalColor(int nameID, Color value) { s_globals[IDToName(nameID)] = value; }
    }

    /// <summary>Mesh data kept as set; nothing is drawn.</summary>
    public class Mesh : Object
    {
        /// <summary>
        /// Unity's getter returns a fresh copy, whereas this returns the stored array itself, so
        /// writing into it changes the mesh.
        /// </summary>
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];

        public int vertexCount { get { return vertices.Length; } }

        public void Clear()
        {
            vertices = new Vector3[0];
            triangles = new int[0];
            uv = new Vector2[0];
        }
    }
}
