// Stand-in for UnityEngine.Events (UnityEvent, UnityAction): listeners kept in a list and called in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Listener list shared by the UnityEvent kinds; removal matches by delegate equality.
    /// Listeners added at run time are not copied by Instantiate.</summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] private List<Delegate> m_listeners;
        // Listeners set in a view (Unity's persistent calls): a public method by name, on a component
        // of the target object or else on the object itself (GameObject.SetActive), without parameters
        // or with one bool, int, float or string parameter given by "argument"; they run before those
        // added by code.
        [SerializeField] private List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        private List<Delegate> Listeners
        {
            get { return m_listeners ?? (m_listeners = new List<Delegate>()); }
        }

        protected void Add(Delegate call)
        {
            if (call != null)
                Listeners.Add(call);
        }

        protected void Remove(Delegate call)
        {
            int i = Listeners.IndexOf(call);
            if (i >= 0)
                Listeners.RemoveAt(i);
        }

        public void RemoveAllListeners()
        {
            Listeners.Clear();
        }

        protected void InvokePersistent()
        {
            foreach (PersistentCall call in m_PersistentCalls)
            {
                if (call.target == null) continue;
                var owners = new List<object>(call.target.GetComponents<Component>());
                owners.Add(call.target);
                foreach (object c in owners)
                {
                    System.Reflection.MethodInfo m = null;
                    foreach (System.Reflection.MethodInfo mi in c.GetType().GetMethods())
                    {
                        if (mi.Name == call.method && mi.GetParameters().Length == (call.argument == null ? 0 : 1)) { m = mi; break; }
                    }
                    if (m == null) continue;
                    m.Invoke(c, call.argument == null ? null
                        : new object[] { Convert.ChangeType(call.argument, m.GetParameters()[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) });
                    break;
                }
            }
        }

        /// <summary>A copy, so listeners may add or remove listeners while the event runs.</summary>
        protected Delegate[] Snapshot()
        {
            return Listeners.ToArray();
        }
    }

    [Serializable]
    public class PersistentCall
    {
        public GameObject target;
        public string method;
        public string argument;
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }

        public void Invoke()
        {
            InvokePersistent();
            foreach (Delegate d in Snapshot())
                ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in Snapshot())
                ((UnityAction<T0>)d)(arg0);
        }
    }
}
