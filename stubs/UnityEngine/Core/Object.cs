// Stand-in for UnityEngine.Object: identity, names, Unity's "== null" for destroyed objects, Destroy, Instantiate, Find.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
        HideInInspector = 2,
        DontSaveInEditor = 4,
        NotEditable = 8,
        DontSaveInBuild = 16,
        DontUnloadUnusedAsset = 32,
        DontSave = 52,
        HideAndDontSave = 61
    }

    public class Object
    {
        static int s_nextInstanceID;

        int m_instanceID;
        string m_name = "";
        internal bool m_destroyed;

        public Object()
        {
            m_instanceID = ++s_nextInstanceID;
        }

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value ?? ""; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() { return m_instanceID; }

        internal void NewInstanceID() { m_instanceID = ++s_nextInstanceID; }

        public override int GetHashCode() { return m_instanceID; }
        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null && !(other is Object)) return false;
            return this == o;
        }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // A destroyed object compares equal to null, as in Unity.
        static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.m_destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xa = IsAlive(x), ya = IsAlive(y);
            if (!xa && !ya) return true;
            if (!xa || !ya) return false;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public static implicit operator bool(Object exists) { return IsAlive(exists); }

        // ---- destruction ----

        /// <summary>Destroys obj at the end of the current frame (or t seconds later).</summary>
        public static void Destroy(Object obj, float t)
        {
            if (!IsAlive(obj)) return;
            EngineLoop.ScheduleDestroy(obj, t);
        }
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>
        /// The allowDestroyingAssets argument is ignored here, so assets are destroyed either way;
        /// Unity refuses to destroy an asset unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }
        public static void DestroyImmediate(Object obj)
        {
            if (!IsAlive(obj)) return;
            GameObject go = obj as GameObject;
            if (go != null) { go.DestroyTree(); return; }
            Component c = obj as Component;
            if (c != null) { c.DestroyComponent(); return; }
            obj.m_destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go == null) return;
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                go = go.transform.root.gameObject;
            }
            go.MoveToScene(SceneManager.DontDestroyOnLoadHandle);
        }

        // ---- instantiation (deep copy, see Cloner) ----

        public static Object Instantiate(Object original)
        {
            return Cloner.Instantiate(original, null, false, null, null);
        }
        public static Object Instantiate(Object original, Transform parent)
        {
            return Cloner.Instantiate(original, parent, false, null, null);
        }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            return Cloner.Instantiate(original, parent, instantiateInWorldSpace, null, null);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Cloner.Instantiate(original, null, true, position, rotation);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return Cloner.Instantiate(original, parent, true, position, rotation);
        }
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Instantiate(original, null, false, null, null);
        }
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Instantiate(original, parent, false, null, null);
        }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Cloner.Instantiate(original, parent, worldPositionStays, null, null);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.Instantiate(original, null, true, position, rotation);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Cloner.Instantiate(original, parent, true, position, rotation);
        }

        // ---- finding (live, active objects of loaded scenes) ----

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }
        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in EngineLoop.FindLive(type, false)) return o;
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in EngineLoop.FindLive(typeof(T), false)) list.Add((T)o);
            return list.ToArray();
        }
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in EngineLoop.FindLive(typeof(T), includeInactive)) list.Add((T)o);
            return list.ToArray();
        }
        /// <summary>An array of the type asked for, so that `as GameObject[]` works as in Unity.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>(EngineLoop.FindLive(type, false));
            Object[] array = (Object[])Array.CreateInstance(type, found.Count);
            found.CopyTo(array);
            return array;
        }
    }
}
