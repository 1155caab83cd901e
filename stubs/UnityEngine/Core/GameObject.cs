// Stand-in for UnityEngine.GameObject: components, active state (messages via EngineLoop), tags, layers, Find.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public sealed class GameObject : Object
    {
        internal List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        // the loaded view (prefab) root: kept out of the live scene, never awoken or updated
        internal bool m_isTemplate;
        // scene of a root object (children use their root's)
        internal int m_sceneHandle;
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object", false, null) { }
        public GameObject(string name) : this(name, false, null) { }
        public GameObject(string name, params Type[] components) : this(name, false, components) { }

        internal GameObject(string name, bool template, Type[] components, bool rectTransform = false)
        {
            this.name = name;
            m_isTemplate = template;
            m_transform = rectTransform ? new RectTransform() : new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            EngineLoop.s_gameObjects.Add(this);
            if (!template)
            {
                m_sceneHandle = SceneManager.ActiveHandle;
                SceneManager.AddRoot(this);
            }
            if (components != null)
            {
                foreach (Type t in components) AddComponent(t);
            }
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return m_transform; } }

        public string tag
        {
            get { return m_tag; }
            // Any string is stored as the tag here, with null or empty turned into "Untagged";
            // Unity instead throws when the tag is not defined in the project's tag list.
            set { m_tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
        }
        /// <summary>
        /// Any int is kept as the layer in this stub, with no range check; Unity accepts only
        /// layers 0 to 31 and reports an error for others.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// In this stub the check is a plain string comparison, so an undefined tag just gives
        /// false; Unity logs an error for a tag that is not defined.
        /// </summary>
        public bool CompareTag(string tag) { return m_tag == tag; }

        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy { get { return !m_destroyed && ActiveInTree && !root.m_isTemplate; } }

        // activeSelf of this object and all its parents (a template counts as its own tree)
        internal bool ActiveInTree
        {
            get
            {
                for (Transform t = m_transform; t != null; t = t.m_parent)
                {
                    if (!t.m_gameObject.m_activeSelf) return false;
                }
                return true;
            }
        }

        internal GameObject root { get { return m_transform.root.m_gameObject; } }

        public Scene scene { get { return new Scene(root.m_isTemplate ? 0 : root.m_sceneHandle); } }

        public void SetActive(bool value)
        {
            if (m_destroyed || m_activeSelf == value) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            bool now = activeInHierarchy;
            if (!was && now) EngineLoop.Activate(this);
            else if (was && !now) EngineLoop.Deactivate(this);
        }

        internal void MoveToScene(int handle)
        {
            if (m_transform.m_parent != null || m_isTemplate) return;
            SceneManager.RemoveRoot(this);
            m_sceneHandle = handle;
            SceneManager.AddRoot(this);
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (m_destroyed) return null;
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type need in new Type[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                {
                    if (need != null && need != componentType && GetComponent(need) == null) AddComponent(need);
                }
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(m_transform is RectTransform))
                {
                    m_transform.ReplaceWith(new RectTransform());
                    return m_transform;
                }
                if (componentType.IsInstanceOfType(m_transform)) return null;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            AttachComponent(c);
            EngineLoop.ComponentAdded(c);
            return c;
        }

        internal void AttachComponent(Component c)
        {
            c.m_gameObject = this;
            m_components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
            {
                if (c is T && !c.m_destroyed) return (T)(object)c;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
            {
                if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_components)
            {
                if (!c.m_destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            }
            return null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            GetComponents(list);
            return list.ToArray();
        }
        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in m_components)
            {
                if (c is T && !c.m_destroyed) results.Add((T)(object)c);
            }
        }
        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in m_components)
            {
                if (type.IsInstanceOfType(c) && !c.m_destroyed) list.Add(c);
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            Component c = GetComponentInChildren(typeof(T), includeInactive);
            return c == null ? default(T) : (T)(object)c;
        }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            // The object itself is always searched; inactive children only with includeInactive.
            Component c = GetComponent(type);
            if (c != null) return c;
            foreach (Transform child in m_transform.m_children)
            {
                if (!includeInactive && !child.m_gameObject.m_activeSelf) continue;
                c = child.m_gameObject.GetComponentInChildren(type, includeInactive);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            GetComponentsInChildren(includeInactive, list);
            return list.ToArray();
        }
        public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            if (!includeInactive && !ActiveInTree) return;
            CollectInChildren(includeInactive, results);
        }
        void CollectInChildren<T>(bool includeInactive, List<T> results)
        {
            foreach (Component c in m_components)
            {
                if (c is T && !c.m_destroyed) results.Add((T)(object)c);
            }
            foreach (Transform child in m_transform.m_children)
            {
                if (!includeInactive && !child.m_gameObject.m_activeSelf) continue;
                child.m_gameObject.CollectInChildren(includeInactive, results);
            }
        }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> all = new List<Component>();
            GetComponentsInChildren(includeInactive, all);
            return all.FindAll(c => type.IsInstanceOfType(c)).ToArray();
        }

        public T GetComponentInParent<T>() { return GetComponentInParent<T>(false); }
        public T GetComponentInParent<T>(bool includeInactive)
        {
            Component c = GetComponentInParent(typeof(T), includeInactive);
            return c == null ? default(T) : (T)(object)c;
        }
        public Component GetComponentInParent(Type type) { return GetComponentInParent(type, false); }
        public Component GetComponentInParent(Type type, bool includeInactive)
        {
            for (Transform t = m_transform; t != null; t = t.m_parent)
            {
                if (!includeInactive && !t.m_gameObject.ActiveInTree) continue;
                Component c = t.m_gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            for (Transform t = m_transform; t != null; t = t.m_parent)
            {
                if (!includeInactive && !t.m_gameObject.ActiveInTree) continue;
                foreach (Component c in t.m_gameObject.m_components)
                {
                    if (c is T && !c.m_destroyed) list.Add((T)(object)c);
                }
            }
            return list.ToArray();
        }

        // ---- messages ----

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        /// <summary>Calls methodName on every MonoBehaviour of this object (active objects only).</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (Component c in new List<Component>(m_components))
                {
                    if (c is MonoBehaviour && !c.m_destroyed)
                    {
                        received |= EngineLoop.SendMessageTo(c, methodName, value);
                    }
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // ---- finding ----

        /// <summary>An active object by name, or by path "A/B" from a root.</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            foreach (GameObject root in SceneManager.LiveRoots())
            {
                if (slash < 0)
                {
                    GameObject found = FindActiveByName(root, path);
                    if (found != null) return found;
                }
                else if (root.name == path.Substring(0, slash) && root.activeInHierarchy)
                {
                    Transform t = root.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            return null;
        }

        static GameObject FindActiveByName(GameObject go, string name)
        {
            if (!go.m_activeSelf) return null;
            if (go.name == name) return go;
            foreach (Transform child in go.m_transform.m_children)
            {
                GameObject found = FindActiveByName(child.m_gameObject, name);
                if (found != null) return found;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (Object o in EngineLoop.FindLive(typeof(GameObject), false))
            {
                if (((GameObject)o).m_tag == tag) list.Add((GameObject)o);
            }
            return list.ToArray();
        }

        // ---- destruction ----

        internal void DestroyTree()
        {
            if (m_destroyed) return;
            if (activeInHierarchy) EngineLoop.Deactivate(this);
            EngineLoop.DestroyMessages(this);
            if (m_transform.m_parent != null)
            {
                m_transform.m_parent.m_children.Remove(m_transform);
                m_transform.m_parent = null;
            }
            else
            {
                SceneManager.RemoveRoot(this);
            }
            MarkDestroyed();
        }

        void MarkDestroyed()
        {
            m_destroyed = true;
            EngineLoop.s_gameObjects.Remove(this);
            foreach (Component c in m_components)
            {
                c.m_destroyed = true;
                EngineLoop.ComponentRemoved(c);
            }
            foreach (Transform child in m_transform.m_children) child.m_gameObject.MarkDestroyed();
        }
    }
}
