// Stand-in for UnityEngine.SceneManagement: scenes are never written, so a loaded scene starts empty.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        int m_Handle;

        internal Scene(int handle) { m_Handle = handle; }

        internal SceneManager.SceneData Data { get { return SceneManager.Get(m_Handle); } }

        public int handle { get { return m_Handle; } }
        public string name { get { SceneManager.SceneData d = Data; return d == null ? null : d.name; } }
        /// <summary>
        /// Gives the scene's name in this stub, whereas Unity's Scene.path gives the asset path of
        /// the scene file, a relative path ending in ".unity".
        /// </summary>
        public string path { get { SceneManager.SceneData d = Data; return d == null ? null : d.name; } }
        public int buildIndex { get { SceneManager.SceneData d = Data; return d == null ? -1 : d.buildIndex; } }
        public bool isLoaded { get { SceneManager.SceneData d = Data; return d != null && d.isLoaded; } }
        public int rootCount { get { SceneManager.SceneData d = Data; return d == null ? 0 : d.roots.Count; } }
        public bool IsValid() { return Data != null; }

        public GameObject[] GetRootGameObjects()
        {
            SceneManager.SceneData d = Data;
            return d == null ? new GameObject[0] : d.roots.ToArray();
        }
        public void GetRootGameObjects(List<GameObject> rootGameObjects)
        {
            rootGameObjects.Clear();
            SceneManager.SceneData d = Data;
            if (d != null) rootGameObjects.AddRange(d.roots);
        }

        public static bool operator ==(Scene a, Scene b) { return a.m_Handle == b.m_Handle; }
        public static bool operator !=(Scene a, Scene b) { return a.m_Handle != b.m_Handle; }
        public override bool Equals(object other) { return other is Scene && ((Scene)other).m_Handle == m_Handle; }
        public override int GetHashCode() { return m_Handle; }
    }

    public static class SceneManager
    {
        internal class SceneData
        {
            public int handle;
            public string name;
            public int buildIndex = -1;
            public bool isLoaded;
            public List<GameObject> roots = new List<GameObject>();
        }

        internal const int DontDestroyOnLoadHandle = 1;
        /// <summary>Name of the scene that exists at start (the host builds its objects there).</summary>
        internal const string FirstSceneName = "Main";

        static int s_nextHandle;
        static List<SceneData> s_scenes;
        static SceneData s_dontDestroy;
        static SceneData s_active;

        static SceneManager() { Reset(); }

        internal static void Reset()
        {
            s_nextHandle = DontDestroyOnLoadHandle + 1;
            s_scenes = new List<SceneData>();
            s_dontDestroy = new SceneData { handle = DontDestroyOnLoadHandle, name = "DontDestroyOnLoad", isLoaded = true };
            s_active = NewScene(FirstSceneName);
            s_active.buildIndex = 0;
            s_active.isLoaded = true;
        }

        static SceneData NewScene(string name)
        {
            SceneData d = new SceneData { handle = s_nextHandle++, name = name };
            s_scenes.Add(d);
            return d;
        }

        internal static SceneData Get(int handle)
        {
            if (handle == DontDestroyOnLoadHandle) return s_dontDestroy;
            foreach (SceneData d in s_scenes) if (d.handle == handle) return d;
            return null;
        }

        internal static int ActiveHandle { get { return s_active.handle; } }
        internal static bool IsLoadedHandle(int handle) { return Get(handle) != null; }

        internal static void AddRoot(GameObject go)
        {
            SceneData d = Get(go.m_sceneHandle);
            if (d == null) { d = s_active; go.m_sceneHandle = d.handle; }
            if (!d.roots.Contains(go)) d.roots.Add(go);
        }
        internal static void RemoveRoot(GameObject go)
        {
            SceneData d = Get(go.m_sceneHandle);
            if (d != null) d.roots.Remove(go);
        }
        internal static int RootIndex(GameObject go)
        {
            SceneData d = Get(go.m_sceneHandle);
            return d == null ? 0 : d.roots.IndexOf(go);
        }
        internal static void SetRootIndex(GameObject go, int index)
        {
            SceneData d = Get(go.m_sceneHandle);
            if (d == null || !d.roots.Remove(go)) return;
            d.roots.Insert(Mathf.Clamp(index, 0, d.roots.Count), go);
        }

        // roots of the loaded scenes and of DontDestroyOnLoad
        internal static List<GameObject> LiveRoots()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (SceneData d in s_scenes) list.AddRange(d.roots);
            list.AddRange(s_dontDestroy.roots);
            return list;
        }
        internal static List<GameObject> AllRoots() { return LiveRoots(); }

        // ---- public API ----

        public static int sceneCount { get { return s_scenes.Count; } }
        public static Scene GetSceneAt(int index) { return new Scene(s_scenes[index].handle); }
        public static Scene GetActiveScene() { return new Scene(s_active.handle); }

        public static bool SetActiveScene(Scene scene)
        {
            SceneData d = scene.Data;
            if (d == null || !d.isLoaded || d == s_dontDestroy)
            {
                Debug.LogError("SceneManager.SetActiveScene failed; scene is not loaded and therefore cannot be set active");
                return false;
            }
            s_active = d;
            return true;
        }

        public static Scene GetSceneByName(string name)
        {
            foreach (SceneData d in s_scenes)
            {
                if (string.Equals(d.name, name, StringComparison.OrdinalIgnoreCase)) return new Scene(d.handle);
            }
            return new Scene(0);
        }

        public static Scene CreateScene(string sceneName)
        {
            SceneData d = NewScene(sceneName);
            d.isLoaded = true;
            return new Scene(d.handle);
        }

        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        /// <summary>The (empty) scene is listed at once and is loaded on the next frame.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            string name = System.IO.Path.GetFileNameWithoutExtension(sceneName ?? "");
            // A single load replaces the scenes open now, not those loaded after it.
            SceneData[] before = s_scenes.ToArray();
            // Any name is accepted here, and the new scene's buildIndex stays -1. Unity instead
            // logs an error and returns null for a scene that is not in the build settings, and
            // gives a scene loaded from the build its build index.
            SceneData d = NewScene(name);
            AsyncOperation op = new AsyncOperation();
            op.m_finish = () =>
            {
                if (mode == LoadSceneMode.Single)
                {
                    foreach (SceneData other in before)
                    {
                        Unload(other);
                    }
                    s_active = d;
                }
                d.isLoaded = true;
            };
            op.Start();
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex)
        {
            foreach (SceneData d in s_scenes)
            {
                if (d.buildIndex == sceneBuildIndex) return UnloadSceneAsync(new Scene(d.handle));
            }
            return UnloadSceneAsync(new Scene(0));
        }
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            SceneData d = scene.Data;
            if (d == null || d == s_dontDestroy)
            {
                Debug.LogError("Scene to unload is invalid");
                return null;
            }
            if (s_scenes.Count <= 1)
            {
                Debug.LogError("Unloading the last loaded scene " + d.name + ", is not supported.");
                return null;
            }
            AsyncOperation op = new AsyncOperation();
            op.m_finish = () => Unload(d);
            op.Start();
            return op;
        }

        static void Unload(SceneData d)
        {
            if (!s_scenes.Contains(d)) return;
            foreach (GameObject go in d.roots.ToArray()) Object.DestroyImmediate(go);
            s_scenes.Remove(d);
            d.isLoaded = false;
            if (s_active == d)
            {
                s_active = s_scenes.Count > 0 ? s_scenes[0] : NewScene(FirstSceneName);
                s_active.isLoaded = true;
            }
        }
    }
}
