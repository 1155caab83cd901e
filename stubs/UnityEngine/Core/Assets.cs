// Stand-in for TextAsset, Resources and AssetBundle: a bundle "X.bundle" is the directory StreamingAssets/X.bundle/,
// its assets are files (<asset>.prefab views, <asset>.bytes/.txt/.json text assets); art is a blank placeholder (Placeholder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal byte[] m_bytes = new byte[0];

        public TextAsset() { }
        public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text ?? ""); }

        public byte[] bytes { get { return m_bytes; } }
        public string text
        {
            get
            {
                // a UTF-8 byte order mark is not part of the text
                int skip = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_bytes, skip, m_bytes.Length - skip);
            }
        }
        public override string ToString() { return text; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal Object m_asset;
        internal Object[] m_allAssets;
        public Object asset { get { return m_asset; } }
        public Object[] allAssets { get { return m_allAssets ?? (m_asset == null ? new Object[0] : new Object[] { m_asset }); } }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_bundle;
        public AssetBundle assetBundle { get { return m_bundle; } }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_asset;
        public Object asset { get { return m_asset; } }
    }

    public class AssetBundle : Object
    {
        static readonly string[] s_textExtensions = { ".bytes", ".txt", ".json" };
        static List<AssetBundle> s_loaded = new List<AssetBundle>();

        string m_dir;
        bool m_shipped;
        // loaded assets by "type|lower-case name", so a second load returns the same object
        Dictionary<string, Object> m_cache = new Dictionary<string, Object>();

        AssetBundle() { }

        /// <summary>
        /// THE ART RULE (the one place deciding placeholders). A request for an art type (any engine
        /// Object that is not a GameObject, Component or TextAsset: Sprite, Texture2D, Material,
        /// AudioClip, AnimationClip, Mesh, Font, Shader, RuntimeAnimatorController...) always yields a
        /// blank placeholder of that type named after the asset. A GameObject, TextAsset or any-type
        /// request to a bundle that is not shipped (no such directory), or for an asset that the
        /// bundle's entry in StreamingAssets/bundle.json lists but that has no file of its own,
        /// yields a blank placeholder (an empty GameObject: a model or effect; an empty TextAsset).
        /// Otherwise false: the asset comes from its file, and an unlisted missing file yields null.
        /// </summary>
        internal static bool Placeholder(Type type, string assetName, bool shipped, out Object placeholder)
        {
            placeholder = null;
            if (IsArt(type))
            {
                placeholder = CreateBlank(type);
                if (placeholder != null) placeholder.name = assetName;
                return true;
            }
            if (shipped) return false;
            if (type == typeof(TextAsset))
            {
                placeholder = new TextAsset();
            }
            else if (type == typeof(GameObject) || type == typeof(Object))
            {
                placeholder = new GameObject(assetName, true, null);
            }
            else
            {
                return false;
            }
            placeholder.name = assetName;
            return true;
        }

        static bool IsArt(Type type)
        {
            return typeof(Object).IsAssignableFrom(type) && type != typeof(Object) && type != typeof(GameObject)
                && !typeof(Component).IsAssignableFrom(type) && !typeof(TextAsset).IsAssignableFrom(type)
                && !typeof(AssetBundle).IsAssignableFrom(type);
        }

        // an art object made without knowing its constructors' parameters
        static Object CreateBlank(Type type)
        {
            if (type.IsAbstract)
            {
                Debug.LogError("No placeholder for abstract type " + type.FullName);
                return null;
            }
            if (type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                return (Object)Activator.CreateInstance(type, true);
            }
            Object o = (Object)RuntimeHelpers.GetUninitializedObject(type);
            typeof(Object).GetConstructor(Type.EmptyTypes).Invoke(o, null);
            return o;
        }

        // ---- opening ----

        /// <summary>path is the bundle's directory; a missing directory is a bundle that is not shipped.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            // Unity reads a bundle file here and returns null when it is missing. This stub treats
            // the path as a directory and always returns a bundle, marked not shipped when the
            // directory is absent.
            AssetBundle b = new AssetBundle();
            b.m_dir = path.TrimEnd('/', '\\');
            b.m_shipped = Directory.Exists(b.m_dir);
            string root = Application.streamingAssetsPath;
            string full = Path.GetFullPath(b.m_dir);
            b.name = full.StartsWith(Path.GetFullPath(root), StringComparison.Ordinal)
                ? Path.GetRelativePath(root, full).Replace('\\', '/').ToLowerInvariant()
                : Path.GetFileName(b.m_dir).ToLowerInvariant();
            s_loaded.Add(b);
            return b;
        }
        /// <summary>
        /// The crc and offset arguments are ignored. Unity checks the CRC and reads from the given
        /// offset.
        /// </summary>
        public static AssetBundle LoadFromFile(string path, uint crc) { return LoadFromFile(path); }
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset) { return LoadFromFile(path); }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            AssetBundleCreateRequest r = new AssetBundleCreateRequest();
            // The bundle is opened synchronously before the request is returned, unlike Unity,
            // which loads it in the background.
            r.m_bundle = LoadFromFile(path);
            r.Start();
            return r;
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc) { return LoadFromFileAsync(path); }

        internal static AssetBundle ResourcesFolder()
        {
            AssetBundle b = new AssetBundle();
            b.m_dir = Path.Combine(Application.streamingAssetsPath, "Resources");
            b.m_shipped = Directory.Exists(b.m_dir);
            b.name = "resources";
            return b;
        }

        public static IEnumerable<AssetBundle> GetAllLoadedAssetBundles() { return s_loaded.ToArray(); }

        public static void UnloadAllAssetBundles(bool unloadAllObjects)
        {
            foreach (AssetBundle b in s_loaded.ToArray()) b.Unload(unloadAllObjects);
            s_loaded.Clear();
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object o in m_cache.Values) DestroyImmediate(o);
            }
            m_cache.Clear();
            s_loaded.Remove(this);
            m_destroyed = true;
        }

        // ---- loading ----

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        public Object LoadAsset(string name, Type type)
        {
            if (name == null) throw new NullReferenceException("The input asset name cannot be null.");
            return Load(name, type ?? typeof(Object));
        }

        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }
        public AssetBundleRequest LoadAssetAsync<T>(string name) { return LoadAssetAsync(name, typeof(T)); }
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            AssetBundleRequest r = new AssetBundleRequest();
            // The asset is loaded before the request is returned, unlike Unity, which loads it in
            // the background.
            r.m_asset = LoadAsset(name, type);
            r.Start();
            return r;
        }

        public Object[] LoadAllAssets() { return LoadAllAssets(typeof(Object)); }
        public T[] LoadAllAssets<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in LoadAllAssets(typeof(T))) list.Add((T)o);
            return list.ToArray();
        }
        public Object[] LoadAllAssets(Type type)
        {
            List<Object> list = new List<Object>();
            if (!m_shipped) return list.ToArray();
            foreach (string rel in AssetFiles())
            {
                string ext = Path.GetExtension(rel).ToLowerInvariant();
                Type t = ext == ".prefab" ? typeof(GameObject) : typeof(TextAsset);
                if (!type.IsAssignableFrom(t) && !(typeof(Component).IsAssignableFrom(type) && t == typeof(GameObject))) continue;
                Object o = Load(rel, type);
                if (o != null) list.Add(o);
            }
            return list.ToArray();
        }
        public AssetBundleRequest LoadAllAssetsAsync() { return LoadAllAssetsAsync(typeof(Object)); }
        public AssetBundleRequest LoadAllAssetsAsync<T>() { return LoadAllAssetsAsync(typeof(T)); }
        public AssetBundleRequest LoadAllAssetsAsync(Type type)
        {
            AssetBundleRequest r = new AssetBundleRequest();
            r.m_allAssets = LoadAllAssets(type);
            r.m_asset = r.m_allAssets.Length > 0 ? r.m_allAssets[0] : null;
            r.Start();
            return r;
        }

        // the asset names bundle.json lists for this bundle (its manifest), read once
        HashSet<string> m_listed;
        bool Listed(string assetName)
        {
            if (m_listed == null)
            {
                m_listed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                string conf = Path.Combine(Application.streamingAssetsPath, "bundle.json");
                if (File.Exists(conf))
                {
                    using (System.Text.Json.JsonDocument doc = System.Text.Json.JsonDocument.Parse(File.ReadAllText(conf)))
                    {
                        foreach (System.Text.Json.JsonElement b in doc.RootElement.GetProperty("AllBundles").EnumerateArray())
                        {
                            if (!string.Equals(b.GetProperty("name").GetString(), name, StringComparison.OrdinalIgnoreCase)) continue;
                            foreach (System.Text.Json.JsonElement a in b.GetProperty("allAssets").EnumerateArray()) m_listed.Add(a.GetString());
                        }
                    }
                }
            }
            return m_listed.Contains(assetName);
        }

        /// <summary>The asset files, relative to the bundle directory, in lower case.</summary>
        public string[] GetAllAssetNames()
        {
            // Unity returns the project paths the assets were built from. This stub returns paths
            // relative to the bundle directory.
            List<string> list = new List<string>();
            foreach (string rel in AssetFiles()) list.Add(rel.ToLowerInvariant());
            return list.ToArray();
        }

        public bool Contains(string name)
        {
            return FindFile(name, typeof(Object)) != null;
        }

        List<string> AssetFiles()
        {
            List<string> list = new List<string>();
            if (!m_shipped) return list;
            foreach (string f in Directory.GetFiles(m_dir, "*", SearchOption.AllDirectories))
            {
                string ext = Path.GetExtension(f).ToLowerInvariant();
                if (ext == ".prefab" || Array.IndexOf(s_textExtensions, ext) >= 0)
                {
                    list.Add(Path.GetRelativePath(m_dir, f).Replace('\\', '/'));
                }
            }
            list.Sort(StringComparer.Ordinal);
            return list;
        }

        // file for an asset name ("Login", "Login.prefab", "ui/Login", "Assets/x/Login.prefab"), or null
        string FindFile(string name, Type type)
        {
            if (!m_shipped) return null;
            bool wantPrefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            bool wantText = type == typeof(Object) || type == typeof(TextAsset);
            List<string> exts = new List<string>();
            if (wantPrefab) exts.Add(".prefab");
            if (wantText) exts.AddRange(s_textExtensions);

            string n = name.Replace('\\', '/');
            string ext = Path.GetExtension(n).ToLowerInvariant();
            string stem = exts.Contains(ext) ? n.Substring(0, n.Length - ext.Length) : n;
            if (exts.Contains(ext)) { exts.Remove(ext); exts.Insert(0, ext); }
            foreach (string e in exts)
            {
                string f = Path.Combine(m_dir, stem + e);
                if (File.Exists(f)) return f;
            }
            // by file name anywhere in the bundle, ignoring case
            string baseName = Path.GetFileName(stem);
            foreach (string e in exts)
            {
                foreach (string rel in AssetFiles())
                {
                    if (string.Equals(Path.GetFileName(rel), baseName + e, StringComparison.OrdinalIgnoreCase)) return Path.Combine(m_dir, rel);
                }
            }
            return null;
        }

        internal Object Load(string name, Type type)
        {
            string baseName = Path.GetFileNameWithoutExtension(name.Replace('\\', '/'));
            string key = type.FullName + "|" + name.ToLowerInvariant();
            Object cached;
            if (m_cache.TryGetValue(key, out cached) && cached != null) return cached;

            Object result;
            string file = FindFile(name, type);
            if (!Placeholder(type, baseName, m_shipped && (file != null || !Listed(baseName)), out result))
            {
                if (file == null) return null;
                if (file.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase))
                {
                    GameObject view = ViewReader.Read(File.ReadAllText(file), baseName);
                    result = view;
                    if (view != null && typeof(Component).IsAssignableFrom(type))
                    {
                        m_cache[typeof(GameObject).FullName + "|" + name.ToLowerInvariant()] = view;
                        result = view.GetComponent(type);
                    }
                }
                else
                {
                    TextAsset ta = new TextAsset();
                    ta.m_bytes = File.ReadAllBytes(file);
                    ta.name = baseName;
                    result = ta;
                }
            }
            if (result != null) m_cache[key] = result;
            return result;
        }
    }

    public static class Resources
    {
        static AssetBundle s_folder;

        // StreamingAssets/Resources, read with the bundles' file rules
        static AssetBundle Folder
        {
            get
            {
                if (s_folder == null || !s_folder) s_folder = AssetBundle.ResourcesFolder();
                return s_folder;
            }
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            return Folder.Load(path, systemTypeInstance ?? typeof(Object));
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest r = new ResourceRequest();
            r.m_asset = Load(path, type);
            r.Start();
            return r;
        }

        /// <summary>Nothing is held beyond what the game references: completes on the next frame.</summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.Start();
            return op;
        }

        /// <summary>
        /// Empty body: Unity frees the asset's loaded data here, while this stub does nothing.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }

        internal static void Reset() { s_folder = null; }
    }
}
