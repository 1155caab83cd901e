/*
 * Turns a JSON act script into a list of ActEvent objects built by reflection, then drives them on
 * one timeline. Init stores the owner and, when text is given, parses it. Play resets every event,
 * stops the filtered ones before they start, then ticks at time 0. Update moves the act clock by
 * the scaled delta and ticks each event in script order. The act turns itself off once no event is
 * left and the clock has reached the duration. Event classes are found with a single scan of the
 * ActEvent assembly, and that lookup is shared by every act.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

namespace UniCore.Act
{
    /// <summary>
    /// A played act: a timeline of ActEvents on an owner object, read from an act.bundle text
    /// asset in this JSON form:
    ///   { "duration": 1.5,
    ///     "events": [ { "type": "TimeScaleEvent", "m_startTime": 0.2, "m_duration": 0.3, "m_scale": 0.5 } ] }
    /// "type" is an ActEvent class (short or full name); every other key sets the event field of
    /// that name (numbers, strings, bools, enums by name, string lists, and Color, Vector2/3 as
    /// number arrays). "duration" may be left out: the act then lasts until its last event ends.
    /// </summary>
    public class ActObject
    {
        /// <summary>
        /// Built on the first GetEventTypes call and then kept. It holds both the short and the
        /// full name of each type, so when two classes share a short name, the later one in the
        /// scan holds that key.
        /// </summary>
        private static Dictionary<string, Type> s_eventTypes;

        private List<ActEvent> m_events = new List<ActEvent>();

        private HashSet<Type> m_ignoreFilter;

        /// <summary>
        /// Act length in act time, taken from "duration" or from the latest event EndTime.
        /// </summary>
        private float m_duration;

        /// <summary>
        /// Act time since Play, already scaled by SimulationSpeed.
        /// </summary>
        private float m_time;

        public string Name { get; private set; }

        public GameObject Owner { get; private set; }

        public float Duration
        {
            get { return m_duration; }
        }

        public float SimulationSpeed { get; private set; }

        /// <summary>
        /// True from Play until the act has run its length or is stopped.
        /// </summary>
        public bool Enable { get; private set; }

        public Vector3 TargetPosition { get; set; }

        public List<GameObject> TargetList { get; private set; }

        public ActObject()
        {
            SimulationSpeed = 1f;
            TargetList = new List<GameObject>();
        }

        /// <summary>
        /// Sets the act up for owner. text is the act script; null keeps the events read before
        /// (a pooled act). Events whose type is in ignoreFilter do not run.
        /// </summary>
        public void Init(string name, GameObject owner, string text, HashSet<Type> ignoreFilter)
        {
            Name = name;
            Owner = owner;
            m_ignoreFilter = ignoreFilter;
            TargetPosition = Vector3.zero;
            // Cleared so targets from an earlier Init do not carry over.
            TargetList.Clear();
            if (text != null)
            {
                // With null text the old event instances stay, along with their loaded-resource
                // flags, so OnLoadRes is not called again for them.
                Parse(text);
            }
        }

        public void Play(float simulationSpeed)
        {
            SimulationSpeed = simulationSpeed;
            m_time = 0f;
            Enable = true;
            foreach (var evt in m_events)
            {
                // Prepare resets run state; OnLoadRes runs only on the first Play of each event
                // instance.
                evt.Prepare();
                // The match is on the exact runtime type, so a subclass of a filtered type still
                // runs. Stopping before the trigger only marks the event finished; OnStop is not
                // called because the event is not running.
                if (m_ignoreFilter != null && m_ignoreFilter.Contains(evt.GetType()))
                {
                    evt.Stop(false);
                }
            }
            // Events at time 0 start with the act.
            Update(0f);
        }

        /// <summary>
        /// Advances act time by deltaTime times SimulationSpeed.
        /// </summary>
        public void Update(float deltaTime)
        {
            if (!Enable)
            {
                return;
            }
            // Example: deltaTime 0.02 at speed 0.5 gives a step of 0.01, which is added to both
            // the act clock and each running event.
            float step = deltaTime * SimulationSpeed;
            m_time += step;
            bool running = false;
            foreach (var evt in m_events)
            {
                evt.Tick(m_time, step);
                if (!evt.Finished)
                {
                    running = true;
                }
            }
            // Both tests are needed. An event lasting past the duration keeps the act on, and so
            // does a duration set past the last event. Example: with duration 1.5 and every event
            // done by 1.0, Enable stays true until m_time reaches 1.5.
            if (!running && m_time >= m_duration)
            {
                Enable = false;
            }
        }

        /// <summary>
        /// Ends the act now; running events get OnStop(interrupt).
        /// </summary>
        public void Stop(bool interrupt)
        {
            foreach (var evt in m_events)
            {
                evt.Stop(interrupt);
            }
            Enable = false;
        }

        /// <summary>
        /// Stops the events of the given types (interrupted); the rest of the act runs on.
        /// </summary>
        public void StopEvents(HashSet<Type> typeList)
        {
            foreach (var evt in m_events)
            {
                // Exact type match here too; derived types are not stopped.
                if (typeList.Contains(evt.GetType()))
                {
                    evt.Stop(true);
                }
            }
        }

        public void Destroy()
        {
            // Running events are interrupted before the list is emptied. A later Init must then
            // pass text, or the act has no events.
            Stop(true);
            m_events.Clear();
            Owner = null;
            TargetList.Clear();
        }

        private void Parse(string text)
        {
            // Everything is rebuilt from the text. Malformed JSON, or a non-number "duration",
            // throws out of Init.
            m_events.Clear();
            m_duration = 0f;
            bool hasDuration = false;
            using (var doc = JsonDocument.Parse(text))
            {
                var root = doc.RootElement;
                JsonElement value;
                if (root.TryGetProperty("duration", out value))
                {
                    m_duration = value.GetSingle();
                    hasDuration = true;
                }
                if (root.TryGetProperty("events", out value))
                {
                    foreach (var item in value.EnumerateArray())
                    {
                        var evt = CreateEvent(item);
                        if (evt != null)
                        {
                            evt.Bind(this);
                            m_events.Add(evt);
                        }
                    }
                }
            }
            if (!hasDuration)
            {
                foreach (var evt in m_events)
                {
                    // Example: events ending at 0.5 (0.2 + 0.3) and at 1.2 give a duration of 1.2;
                    // a script with no events gives 0.
                    m_duration = Mathf.Max(m_duration, evt.EndTime);
                }
            }
        }

        private ActEvent CreateEvent(JsonElement item)
        {
            JsonElement typeValue;
            if (!item.TryGetProperty("type", out typeValue))
            {
                Log.Asset.Error("act {0}: event without type", Name);
                return null;
            }
            Type type;
            // The lookup accepts either the short class name or the full class name.
            if (!GetEventTypes().TryGetValue(typeValue.GetString(), out type))
            {
                Log.Asset.Error("act {0}: unknown event type {1}", Name, typeValue.GetString());
                return null;
            }
            // The event class needs a parameterless constructor.
            var evt = (ActEvent)Activator.CreateInstance(type);
            foreach (var prop in item.EnumerateObject())
            {
                if (prop.Name == "type")
                {
                    continue;
                }
                // Public inherited fields such as m_startTime are found; a private field declared
                // in a base class is not.
                var field = type.GetField(prop.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                object fieldValue;
                // A bad key is logged and skipped, and the event's other fields are still set.
                if (field == null || !TryConvert(prop.Value, field.FieldType, out fieldValue))
                {
                    Log.Asset.Error("act {0}: {1}.{2} cannot be set", Name, type.Name, prop.Name);
                    continue;
                }
                field.SetValue(evt, fieldValue);
            }
            return evt;
        }

        private static bool TryConvert(JsonElement value, Type type, out object result)
        {
            result = null;
            if (type == typeof(string))
            {
                result = value.GetString();
            }
            else if (type == typeof(bool))
            {
                result = value.GetBoolean();
            }
            else if (type == typeof(int))
            {
                result = value.GetInt32();
            }
            else if (type == typeof(float))
            {
                result = value.GetSingle();
            }
            else if (type == typeof(double))
            {
                result = value.GetDouble();
            }
            else if (type.IsEnum)
            {
                // An enum may be written as its name or as its integer value.
                result = value.ValueKind == JsonValueKind.String
                    ? Enum.Parse(type, value.GetString())
                    : Enum.ToObject(type, value.GetInt32());
            }
            else if (type == typeof(List<string>))
            {
                var list = new List<string>();
                foreach (var s in value.EnumerateArray())
                {
                    list.Add(s.GetString());
                }
                result = list;
            }
            else if (type == typeof(Color) || type == typeof(Vector3) || type == typeof(Vector2))
            {
                var n = new List<float>();
                foreach (var f in value.EnumerateArray())
                {
                    n.Add(f.GetSingle());
                }
                if (type == typeof(Color))
                {
                    // A three-number array gives alpha 1.
                    result = new Color(n[0], n[1], n[2], n.Count > 3 ? n[3] : 1f);
                }
                else if (type == typeof(Vector3))
                {
                    result = new Vector3(n[0], n[1], n[2]);
                }
                else
                {
                    result = new Vector2(n[0], n[1]);
                }
            }
            // A field type not listed above leaves result null, so the key is reported as not
            // settable.
            return result != null;
        }

        private static Dictionary<string, Type> GetEventTypes()
        {
            if (s_eventTypes == null)
            {
                s_eventTypes = new Dictionary<string, Type>();
                // Only the assembly that declares ActEvent is scanned, and abstract classes are
                // left out.
                foreach (var type in typeof(ActEvent).Assembly.GetTypes())
                {
                    if (typeof(ActEvent).IsAssignableFrom(type) && !type.IsAbstract)
                    {
                        s_eventTypes[type.FullName] = type;
                        s_eventTypes[type.Name] = type;
                    }
                }
            }
            return s_eventTypes;
        }
    }
}
