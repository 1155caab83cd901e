// Stand-in for Unity's Animator and animation assets: the Animator holds its state and parameters, no animation is played; AnimationCurve evaluates its keys for real (Hermite between keys, clamped outside).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The Animator only records the last state played and the bools and triggers set, and no clip
    /// or state machine ever runs, so the state never changes by itself as it would in Unity.
    /// </summary>
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }

    public struct AnimatorStateInfo
    {
        public int fullPathHash { get; internal set; }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
        public bool isLooping { get; set; }
    }

    public class Animator : Behaviour
    {
        [System.NonSerialized] private Dictionary<string, bool> m_Bools;
        [System.NonSerialized] private HashSet<string> m_Triggers;
        [System.NonSerialized] private int m_StateHash;

        [field: SerializeField] public AnimatorCullingMode cullingMode { get; set; }

        /// <summary>A fixed hash of a state or parameter name (FNV-1a).</summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in name)
                    h = (h ^ c) * 16777619;
                return (int)h;
            }
        }

        public void Play(string stateName)
        {
            m_StateHash = StringToHash(stateName);
        }

        /// <summary>
        /// The layer and normalizedTime are ignored here, whereas Unity starts the state on that
        /// layer at that time.
        /// </summary>
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            m_StateHash = stateNameHash;
        }

        /// <summary>
        /// The layerIndex is ignored, and a Play shows here at once rather than after the next
        /// animator update as in Unity.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { fullPathHash = m_StateHash };
        }

        public void SetBool(string name, bool value)
        {
            (m_Bools ?? (m_Bools = new Dictionary<string, bool>()))[name] = value;
        }

        /// <summary>Triggers stay set: no state machine runs to consume them.</summary>
        public void SetTrigger(string name)
        {
            (m_Triggers ?? (m_Triggers = new HashSet<string>())).Add(name);
        }
    }

    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    [System.Serializable]
    public class AnimationCurve
    {
        [SerializeField] private Keyframe[] m_Keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            m_Keys = (Keyframe[])(keys ?? new Keyframe[0]).Clone();
            System.Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time));
        }

        public Keyframe[] keys
        {
            get { return (Keyframe[])m_Keys.Clone(); }
        }

        /// <summary>A straight line from (timeStart, valueStart) to (timeEnd, valueEnd).</summary>
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float slope = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
        }

        /// <summary>Hermite interpolation between the two keys around time (tangents as slopes);
        /// before the first key or after the last, that key's value; 0 without keys.</summary>
        public float Evaluate(float time)
        {
            if (m_Keys.Length == 0)
                return 0f;
            if (time <= m_Keys[0].time)
                return m_Keys[0].value;
            Keyframe last = m_Keys[m_Keys.Length - 1];
            if (time >= last.time)
                return last.value;
            int i = 1;
            while (m_Keys[i].time < time)
                i++;
            Keyframe k0 = m_Keys[i - 1], k1 = m_Keys[i];
            float dt = k1.time - k0.time;
            if (dt <= 0f)
                return k1.value;
            float s = (time - k0.time) / dt, s2 = s * s, s3 = s2 * s;
            return (2 * s3 - 3 * s2 + 1) * k0.value + (s3 - 2 * s2 + s) * dt * k0.outTangent
                + (-2 * s3 + 3 * s2) * k1.value + (s3 - s2) * dt * k1.inTangent;
        }
    }
}
