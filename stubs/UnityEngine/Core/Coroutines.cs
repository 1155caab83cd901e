// Stand-in for Unity's yield instructions, Coroutine and AsyncOperation (resumed by EngineLoop).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    /// <summary>An IEnumerator that waits while keepWaiting is true (checked once a frame).</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_waitUntil = -1f;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (m_waitUntil < 0f) m_waitUntil = Time.realtimeSinceStartup + waitTime;
                if (Time.realtimeSinceStartup < m_waitUntil) return true;
                m_waitUntil = -1f;
                return false;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return !m_Predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return m_Predicate(); } }
    }

    /// <summary>A running coroutine; yield it to wait until it ends.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal string m_methodName;
        internal List<IEnumerator> m_stack = new List<IEnumerator>();
        internal bool m_done;
        // what the coroutine waits for
        internal int m_resumeFrame;
        internal float m_resumeTime = -1f;
        internal bool m_endOfFrame;
        internal Coroutine m_waitCoroutine;
        internal AsyncOperation m_waitOperation;

        internal Coroutine() { }
    }

    /// <summary>An asynchronous engine operation (scene or asset load); it completes on a later frame.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal Action m_finish;
        bool m_isDone;
        float m_progress;
        Action<AsyncOperation> m_completed;

        public AsyncOperation()
        {
            allowSceneActivation = true;
        }

        public bool isDone { get { return m_isDone; } }
        public float progress { get { return m_progress; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; }

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (m_isDone) value(this);
                else m_completed += value;
            }
            remove { m_completed -= value; }
        }

        internal void Start()
        {
            EngineLoop.s_operations.Add(this);
        }

        // called once a frame by EngineLoop; true when finished
        internal bool Tick()
        {
            if (m_isDone) return true;
            if (!allowSceneActivation)
            {
                m_progress = 0.9f;
                return false;
            }
            if (m_finish != null) m_finish();
            // Progress goes from 0 (or 0.9 while activation is held back) straight to 1 on the
            // frame the operation finishes, unlike Unity, which reports intermediate values while
            // a load runs.
            m_progress = 1f;
            m_isDone = true;
            if (m_completed != null) m_completed(this);
            return true;
        }
    }
}
