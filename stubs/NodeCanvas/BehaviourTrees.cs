// Stand-in for NodeCanvas.BehaviourTrees: the tree, its nodes, its owner component and its JSON form.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using NodeCanvas.Framework;
using ParadoxNotion;
using UnityEngine;

namespace NodeCanvas.Framework
{
    /// <summary>A graph run for an agent with a blackboard; UpdateGraph runs one tick.</summary>
    public abstract class Graph
    {
        private Action<bool> m_callback;

        public Component agent { get; private set; }
        public IBlackboard blackboard { get; private set; }
        public bool isRunning { get; private set; }
        public bool autoUpdate { get; private set; }

        /// <summary>With autoUpdate, the owner ticks it each frame; otherwise its caller does (UpdateBehaviour).</summary>
        public void StartGraph(Component agent, IBlackboard blackboard, bool autoUpdate, Action<bool> callback)
        {
            if (isRunning)
            {
                return;
            }
            this.agent = agent;
            this.blackboard = blackboard;
            this.autoUpdate = autoUpdate;
            m_callback = callback;
            isRunning = true;
            OnGraphStarted();
        }

        public void UpdateGraph()
        {
            if (isRunning)
            {
                OnGraphUpdate();
            }
        }

        public void Stop(bool success = true)
        {
            if (!isRunning)
            {
                return;
            }
            isRunning = false;
            OnGraphStoped();
            Action<bool> cb = m_callback;
            m_callback = null;
            if (cb != null)
            {
                cb(success);
            }
        }

        protected virtual void OnGraphStarted()
        {
        }

        protected abstract void OnGraphUpdate();

        protected virtual void OnGraphStoped()
        {
        }
    }
}

namespace NodeCanvas.BehaviourTrees
{
    /// <summary>
    /// Ticks primeNode; when it has ended (Success or Failure), the next tick resets the tree and runs
    /// it again (repeat), or the graph stops.
    /// </summary>
    public class BehaviourTree : Graph
    {
        public Node primeNode;
        public bool repeat = true;
        // The JSON it was read from, so that each owner can get its own copy.
        public string serialization;

        public Status rootStatus
        {
            get { return primeNode != null ? primeNode.status : Status.Resting; }
        }

        protected override void OnGraphStarted()
        {
            if (primeNode != null)
            {
                primeNode.Reset();
                primeNode.Bind(blackboard);
            }
        }

        protected override void OnGraphUpdate()
        {
            if (primeNode == null)
            {
                Stop(false);
                return;
            }
            if (primeNode.status == Status.Success || primeNode.status == Status.Failure)
            {
                if (!repeat)
                {
                    Stop(primeNode.status == Status.Success);
                    return;
                }
                primeNode.Reset();
            }
            primeNode.Execute(agent, blackboard);
        }

        protected override void OnGraphStoped()
        {
            if (primeNode != null)
            {
                primeNode.Reset();
            }
        }

        /// <summary>
        /// Reads a tree from JSON:
        /// { "repeat": true, "variables": { "AIInterval": 1000 },
        ///   "root": { "type": "Selector", "children": [
        ///       { "type": "Sequencer", "children": [
        ///           { "condition": "CheckNeedChase", "m_enemy": "$enemyUnit", "invert": false },
        ///           { "action": "MoveToTargetUnit", "m_target": "$enemyUnit", "m_keepDistance": 300 } ] },
        ///       { "type": "SoltaDor.AISelector", "AITime": "$AITime", "children": [ ... ] } ] } }
        /// "type" is a node class (Selector, Sequencer or a BTComposite of the game); "action" or
        /// "condition" makes a leaf running that task class. Every other key sets the node's or the
        /// task's field of that name: a BBParameter given "$name" is bound to that blackboard
        /// variable, any other value is its own value; enums by name. "variables" are put on the
        /// blackboard at start unless it already holds them. Unknown keys are logged as errors.
        /// </summary>
        public static BehaviourTree Deserialize(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                JsonElement root = doc.RootElement;
                var tree = new BehaviourTree();
                tree.serialization = json;
                JsonElement e;
                if (root.TryGetProperty("repeat", out e))
                {
                    tree.repeat = e.GetBoolean();
                }
                if (root.TryGetProperty("variables", out e))
                {
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        tree.m_variables[p.Name] = PlainValue(p.Value);
                    }
                }
                if (root.TryGetProperty("root", out e))
                {
                    tree.primeNode = ReadNode(e);
                }
                return tree;
            }
        }

        private readonly Dictionary<string, object> m_variables = new Dictionary<string, object>();

        /// <summary>Puts the declared variables on the blackboard where it lacks them.</summary>
        internal void FillBlackboard(IBlackboard bb)
        {
            var board = bb as Blackboard;
            foreach (KeyValuePair<string, object> kv in m_variables)
            {
                if (board == null || !board.HasVariable(kv.Key))
                {
                    bb.SetValue(kv.Key, kv.Value);
                }
            }
        }

        private static readonly JsonSerializerOptions s_options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Converters = { new JsonStringEnumConverter() },
        };

        private static Node ReadNode(JsonElement e)
        {
            Node node;
            object fieldsOwner;
            JsonElement t;
            if (e.TryGetProperty("action", out t))
            {
                var task = (ActionTask)Activator.CreateInstance(FindType(t.GetString(), typeof(ActionTask)));
                node = new ActionNode(task);
                fieldsOwner = task;
            }
            else if (e.TryGetProperty("condition", out t))
            {
                var task = (ConditionTask)Activator.CreateInstance(FindType(t.GetString(), typeof(ConditionTask)));
                node = new ConditionNode(task);
                fieldsOwner = task;
            }
            else
            {
                node = (Node)Activator.CreateInstance(FindType(e.GetProperty("type").GetString(), typeof(Node)));
                fieldsOwner = node;
            }
            foreach (JsonProperty p in e.EnumerateObject())
            {
                if (p.Name == "action" || p.Name == "condition" || p.Name == "type")
                {
                    continue;
                }
                if (p.Name == "children")
                {
                    foreach (JsonElement c in p.Value.EnumerateArray())
                    {
                        node.outConnections.Add(new Connection(ReadNode(c)));
                    }
                    continue;
                }
                SetField(fieldsOwner, p.Name, p.Value);
            }
            return node;
        }

        private static void SetField(object owner, string name, JsonElement value)
        {
            FieldInfo f = null;
            foreach (FieldInfo fi in ReflectionTools.GetInstanceFields(owner.GetType()))
            {
                if (fi.Name == name)
                {
                    f = fi;
                    break;
                }
            }
            if (f == null)
            {
                Debug.LogError("BehaviourTree: " + owner.GetType().Name + " has no field " + name);
                return;
            }
            Type ft = f.FieldType;
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(BBParameter<>))
            {
                object p = f.GetValue(owner) ?? Activator.CreateInstance(ft);
                if (value.ValueKind == JsonValueKind.String && value.GetString().StartsWith("$"))
                {
                    ft.GetField("name").SetValue(p, value.GetString().Substring(1));
                }
                else
                {
                    ft.GetProperty("value").SetValue(p, value.Deserialize(ft.GetGenericArguments()[0], s_options));
                }
                f.SetValue(owner, p);
                return;
            }
            f.SetValue(owner, value.Deserialize(ft, s_options));
        }

        private static object PlainValue(JsonElement v)
        {
            switch (v.ValueKind)
            {
                case JsonValueKind.String:
                    return v.GetString();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                case JsonValueKind.Number:
                    int i;
                    long l;
                    if (v.TryGetInt32(out i))
                    {
                        return i;
                    }
                    if (v.TryGetInt64(out l))
                    {
                        return l;
                    }
                    return v.GetSingle();
                default:
                    return null;
            }
        }

        private static Type FindType(string name, Type baseType)
        {
            Type t = ReflectionTools.GetType("NodeCanvas.BehaviourTrees." + name) ?? ReflectionTools.GetType("SoltaDor." + name) ?? ReflectionTools.GetType(name);
            if (t == null || !baseType.IsAssignableFrom(t))
            {
                throw new ArgumentException("BehaviourTree: no " + baseType.Name + " named " + name);
            }
            return t;
        }
    }

    /// <summary>A node with children, run through outConnections.</summary>
    public abstract class BTComposite : Node
    {
        private int m_current;

        /// <summary>Runs children in order until one returns stop; a running child is resumed on
        /// the next tick. Returns stop, Running, or the other outcome when every child ran.</summary>
        protected Status RunUntil(Component agent, IBlackboard blackboard, Status stop, Status otherwise)
        {
            for (int i = m_current; i < outConnections.Count; i++)
            {
                Status s = outConnections[i].Execute(agent, blackboard);
                if (s == Status.Running)
                {
                    m_current = i;
                    return Status.Running;
                }
                if (s == stop)
                {
                    m_current = 0;
                    return stop;
                }
            }
            m_current = 0;
            return otherwise;
        }

        protected override void OnReset()
        {
            m_current = 0;
        }
    }

    /// <summary>Runs children in order until one succeeds.</summary>
    public class Selector : BTComposite
    {
        protected override Status OnExecute(Component agent, IBlackboard blackboard)
        {
            return RunUntil(agent, blackboard, Status.Success, Status.Failure);
        }
    }

    /// <summary>Runs children in order until one fails.</summary>
    public class Sequencer : BTComposite
    {
        protected override Status OnExecute(Component agent, IBlackboard blackboard)
        {
            return RunUntil(agent, blackboard, Status.Failure, Status.Success);
        }
    }

    /// <summary>Leaf running an action task: Running until the action ends.</summary>
    public class ActionNode : Node
    {
        public ActionTask action;

        public ActionNode(ActionTask action)
        {
            this.action = action;
        }

        public override string name
        {
            get { return action != null ? action.summaryInfo : base.name; }
        }

        protected override Status OnExecute(Component agent, IBlackboard blackboard)
        {
            return action == null ? Status.Optional : action.ExecuteAction(agent, blackboard);
        }

        protected override void OnReset()
        {
            if (action != null)
            {
                action.Interrupt();
            }
        }
    }

    /// <summary>Leaf checking a condition task: Success when true, Failure when false.</summary>
    public class ConditionNode : Node
    {
        public ConditionTask condition;

        public ConditionNode(ConditionTask condition)
        {
            this.condition = condition;
        }

        public override string name
        {
            get { return condition != null ? condition.summaryInfo : base.name; }
        }

        protected override Status OnExecute(Component agent, IBlackboard blackboard)
        {
            if (condition == null)
            {
                return Status.Optional;
            }
            return condition.CheckCondition(agent, blackboard) ? Status.Success : Status.Failure;
        }
    }

    /// <summary>
    /// Runs a behaviour tree for its GameObject: StartBehaviour at Start, then a tick each frame (or,
    /// when started without autoUpdate, each UpdateBehaviour call). The tree comes from graph, or
    /// is read from graphSerialization (JSON, see BehaviourTree.Deserialize).
    /// </summary>
    public class BehaviourTreeOwner : MonoBehaviour
    {
        public string graphSerialization;

        private BehaviourTree m_graph;
        private Blackboard m_blackboard;

        public BehaviourTree graph
        {
            get
            {
                if (m_graph == null && !string.IsNullOrEmpty(graphSerialization))
                {
                    m_graph = BehaviourTree.Deserialize(graphSerialization);
                }
                return m_graph;
            }
            set { m_graph = value; }
        }

        /// <summary>The Blackboard component on this GameObject (added when missing).</summary>
        public IBlackboard blackboard
        {
            get
            {
                if (m_blackboard == null)
                {
                    m_blackboard = GetComponent<Blackboard>() ?? gameObject.AddComponent<Blackboard>();
                }
                return m_blackboard;
            }
        }

        public bool isRunning
        {
            get { return m_graph != null && m_graph.isRunning; }
        }

        protected virtual void Start()
        {
            StartBehaviour();
        }

        protected virtual void Update()
        {
            if (m_graph != null && m_graph.isRunning && m_graph.autoUpdate)
            {
                m_graph.UpdateGraph();
            }
        }

        protected virtual void OnDestroy()
        {
            StopBehaviour();
        }

        public virtual void StartBehaviour()
        {
            graph = GetInstance(graph);
            if (graph != null)
            {
                graph.StartGraph(this, blackboard, true, null);
            }
        }

        public void StopBehaviour()
        {
            if (m_graph != null)
            {
                m_graph.Stop();
            }
        }

        /// <summary>Ticks the tree once (for trees started without autoUpdate).</summary>
        public void UpdateBehaviour()
        {
            if (m_graph != null)
            {
                m_graph.UpdateGraph();
            }
        }

        private readonly HashSet<BehaviourTree> m_instances = new HashSet<BehaviourTree>();

        /// <summary>
        /// This owner's own copy of a tree (read again from its JSON), so shared trees keep no
        /// state between owners; a tree without JSON is used as it is. The blackboard gets the
        /// tree's declared variables.
        /// </summary>
        protected BehaviourTree GetInstance(BehaviourTree template)
        {
            if (template == null)
            {
                return null;
            }
            BehaviourTree instance = template;
            if (!m_instances.Contains(template) && !string.IsNullOrEmpty(template.serialization))
            {
                instance = BehaviourTree.Deserialize(template.serialization);
            }
            m_instances.Add(instance);
            instance.FillBlackboard(blackboard);
            return instance;
        }
    }
}
