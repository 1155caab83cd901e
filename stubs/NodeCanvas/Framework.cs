// Stand-in for NodeCanvas.Framework: blackboard, parameters, action and condition tasks.
using System;
using System.Collections.Generic;
using System.Reflection;
using ParadoxNotion;
using UnityEngine;

namespace NodeCanvas
{
    public enum Status
    {
        Failure = 0,
        Success = 1,
        Running = 2,
        Resting = 3,
        Error = 4,
        Optional = 5,
    }
}

namespace NodeCanvas.Framework
{
    public enum CompactStatus
    {
        Failure = 0,
        Success = 1,
    }

    public enum CompareMethod
    {
        EqualTo,
        GreaterThan,
        LessThan,
        GreaterOrEqualTo,
        LessOrEqualTo,
    }

    public static class OperationTools
    {
        public static string GetCompareString(CompareMethod cm)
        {
            switch (cm)
            {
                case CompareMethod.GreaterThan: return " > ";
                case CompareMethod.LessThan: return " < ";
                case CompareMethod.GreaterOrEqualTo: return " >= ";
                case CompareMethod.LessOrEqualTo: return " <= ";
                default: return " == ";
            }
        }

        public static bool Compare(int a, int b, CompareMethod cm)
        {
            switch (cm)
            {
                case CompareMethod.GreaterThan: return a > b;
                case CompareMethod.LessThan: return a < b;
                case CompareMethod.GreaterOrEqualTo: return a >= b;
                case CompareMethod.LessOrEqualTo: return a <= b;
                default: return a == b;
            }
        }

        /// <summary>Equality allows floatingPoint of difference.</summary>
        public static bool Compare(float a, float b, CompareMethod cm, float floatingPoint)
        {
            switch (cm)
            {
                case CompareMethod.GreaterThan: return a > b;
                case CompareMethod.LessThan: return a < b;
                case CompareMethod.GreaterOrEqualTo: return a >= b || Math.Abs(a - b) <= floatingPoint;
                case CompareMethod.LessOrEqualTo: return a <= b || Math.Abs(a - b) <= floatingPoint;
                default: return Math.Abs(a - b) <= floatingPoint;
            }
        }
    }

    public interface IBlackboard
    {
        T GetValue<T>(string varName);

        void SetValue(string varName, object value);
    }

    /// <summary>Named variables of a graph's owner; setting an unknown name adds it.</summary>
    public class Blackboard : MonoBehaviour, IBlackboard
    {
        private readonly Dictionary<string, object> m_variables = new Dictionary<string, object>();

        public bool HasVariable(string varName)
        {
            return m_variables.ContainsKey(varName);
        }

        /// <summary>Default of T when the variable is missing; numbers convert between types.</summary>
        public T GetValue<T>(string varName)
        {
            object v;
            if (varName == null || !m_variables.TryGetValue(varName, out v) || v == null)
            {
                return default(T);
            }
            if (v is T)
            {
                return (T)v;
            }
            if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(typeof(T)))
            {
                return (T)Convert.ChangeType(v, typeof(T));
            }
            return default(T);
        }

        public void SetValue(string varName, object value)
        {
            m_variables[varName] = value;
        }
    }

    /// <summary>
    /// A task's parameter: bound to the blackboard variable <see cref="name"/> when one is named,
    /// otherwise holding its own value.
    /// </summary>
    public class BBParameter<T>
    {
        private T m_value;

        public string name;
        public IBlackboard bb;

        public BBParameter()
        {
        }

        public BBParameter(string name)
        {
            this.name = name;
        }

        public bool isBound
        {
            get { return !string.IsNullOrEmpty(name); }
        }

        public T value
        {
            get { return isBound && bb != null ? bb.GetValue<T>(name) : m_value; }
            set
            {
                if (isBound && bb != null)
                {
                    bb.SetValue(name, value);
                }
                else
                {
                    m_value = value;
                }
            }
        }

        public override string ToString()
        {
            if (isBound)
            {
                return "$" + name;
            }
            return m_value == null ? "null" : m_value.ToString();
        }
    }

    /// <summary>Common part of actions and conditions: the agent and the parameter binding.</summary>
    public abstract class Task
    {
        private bool m_initDone;
        private Component m_agent;

        public Component agent
        {
            get { return m_agent; }
        }

        protected IBlackboard blackboard { get; private set; }

        protected virtual string info
        {
            get { return GetType().Name; }
        }

        public string summaryInfo
        {
            get { return info; }
        }

        /// <summary>The agent component this task needs (its T), found on the owner's GameObject.</summary>
        public virtual Type agentType
        {
            get { return typeof(Component); }
        }

        protected virtual string OnInit()
        {
            return null;
        }

        /// <summary>
        /// Sets the agent and blackboard and binds every BBParameter field (creating the missing
        /// ones); OnInit runs the first time. False when the agent lacks the needed component or
        /// OnInit reports an error.
        /// </summary>
        internal bool Set(Component newAgent, IBlackboard newBlackboard)
        {
            if (newAgent != null && !agentType.IsInstanceOfType(newAgent))
            {
                newAgent = newAgent.GetComponent(agentType);
            }
            if (newAgent == null)
            {
                Debug.LogError("Task " + GetType().Name + ": agent has no " + agentType.Name);
                return false;
            }
            m_agent = newAgent;
            blackboard = newBlackboard;
            BindParameters(this, newBlackboard);
            if (!m_initDone)
            {
                m_initDone = true;
                string error = OnInit();
                if (error != null)
                {
                    Debug.LogError("Task " + GetType().Name + ": " + error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>Creates null BBParameter fields of obj and points all of them at bb.</summary>
        internal static void BindParameters(object obj, IBlackboard bb)
        {
            foreach (FieldInfo f in ReflectionTools.GetInstanceFields(obj.GetType()))
            {
                Type ft = f.FieldType;
                if (!ft.IsGenericType || ft.GetGenericTypeDefinition() != typeof(BBParameter<>))
                {
                    continue;
                }
                object p = f.GetValue(obj);
                if (p == null)
                {
                    p = Activator.CreateInstance(ft);
                    f.SetValue(obj, p);
                }
                ft.GetField("bb").SetValue(p, bb);
            }
        }
    }

    /// <summary>
    /// An action: OnExecute on the tick it starts, OnUpdate on each later tick until EndAction,
    /// then OnStop. Running until ended; Success or Failure after.
    /// </summary>
    public abstract class ActionTask : Task
    {
        private Status m_status = Status.Resting;
        private bool m_isRunning;
        private float m_startTime;

        public bool isRunning
        {
            get { return m_isRunning; }
        }

        public Status status
        {
            get { return m_status; }
        }

        /// <summary>Seconds since the action started.</summary>
        public float elapsedTime
        {
            get { return m_isRunning ? Time.time - m_startTime : 0f; }
        }

        public Status ExecuteAction(Component agent, IBlackboard blackboard)
        {
            if (m_isRunning)
            {
                OnUpdate();
                return m_status;
            }
            if (!Set(agent, blackboard))
            {
                m_status = Status.Failure;
                return m_status;
            }
            m_isRunning = true;
            m_status = Status.Running;
            m_startTime = Time.time;
            OnExecute();
            return m_status;
        }

        public void EndAction()
        {
            EndAction(true);
        }

        public void EndAction(bool success)
        {
            if (!m_isRunning)
            {
                return;
            }
            m_isRunning = false;
            m_status = success ? Status.Success : Status.Failure;
            OnStop();
        }

        /// <summary>Stops a running action without a result (the tree was reset); OnStop runs.</summary>
        public void Interrupt()
        {
            if (m_isRunning)
            {
                m_isRunning = false;
                OnStop();
            }
            m_status = Status.Resting;
        }

        protected virtual void OnExecute()
        {
        }

        protected virtual void OnUpdate()
        {
        }

        protected virtual void OnStop()
        {
        }
    }

    public abstract class ActionTask<T> : ActionTask where T : class
    {
        public new T agent
        {
            get { return base.agent as T; }
        }

        public override Type agentType
        {
            get { return typeof(T); }
        }
    }

    /// <summary>A check: true or false each time it runs (inverted when invert is set).</summary>
    public abstract class ConditionTask : Task
    {
        public bool invert;

        public bool CheckCondition(Component agent, IBlackboard blackboard)
        {
            if (!Set(agent, blackboard))
            {
                return false;
            }
            return invert ? !OnCheck() : OnCheck();
        }

        protected virtual bool OnCheck()
        {
            return true;
        }
    }

    public abstract class ConditionTask<T> : ConditionTask where T : class
    {
        public new T agent
        {
            get { return base.agent as T; }
        }

        public override Type agentType
        {
            get { return typeof(T); }
        }
    }

    /// <summary>A graph node; Execute runs it once for this tick and keeps the result in status.</summary>
    public abstract class Node
    {
        public Status status { get; set; } = Status.Resting;

        public List<Connection> outConnections = new List<Connection>();

        public virtual string name
        {
            get { return GetType().Name; }
        }

        public Status Execute(Component agent, IBlackboard blackboard)
        {
            status = OnExecute(agent, blackboard);
            return status;
        }

        protected virtual Status OnExecute(Component agent, IBlackboard blackboard)
        {
            return status;
        }

        /// <summary>Back to Resting, children too; running actions are interrupted.</summary>
        public void Reset()
        {
            status = Status.Resting;
            OnReset();
            foreach (Connection c in outConnections)
            {
                c.Reset();
            }
        }

        protected virtual void OnReset()
        {
        }

        /// <summary>Binds this node's own BBParameter fields and those of its children.</summary>
        internal void Bind(IBlackboard bb)
        {
            Task.BindParameters(this, bb);
            foreach (Connection c in outConnections)
            {
                c.targetNode.Bind(bb);
            }
        }
    }

    /// <summary>A link from a parent node to one child.</summary>
    public class Connection
    {
        public Node targetNode;

        public Status status { get; private set; } = Status.Resting;

        public Connection(Node targetNode)
        {
            this.targetNode = targetNode;
        }

        public Status Execute(Component agent, IBlackboard blackboard)
        {
            status = targetNode.Execute(agent, blackboard);
            return status;
        }

        public void Reset()
        {
            status = Status.Resting;
            targetNode.Reset();
        }
    }
}
