// Stand-in for DOTween's core: getter/setter tweens, value plugins and the easing curves.
using DG.Tweening.Plugins.Core;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only three ease types exist in this stub, and Linear is value 0. DOTween's Ease enum has
    /// many more curves and puts Unset first, so Linear is 1 there, and the numeric values differ.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutQuad,
        OutExpo,
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>A tween that reads its start through a getter and writes each step through a setter.</summary>
    public class TweenerCore<T> : Tweener
    {
        private readonly DOGetter<T> m_getter;
        private readonly DOSetter<T> m_setter;
        private readonly ABSTweenPlugin<T> m_plugin;
        private readonly T m_endValue;
        private bool m_hasStartValue;
        public T startValue;
        public T endValue;
        // Set by shortcuts that must see the start: the effective end from (start, end), and a
        // hook run when the tween starts.
        internal System.Func<T, T, T> endFromStart;
        internal System.Action onStartup;

        public TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T end, float duration, ABSTweenPlugin<T> plugin)
        {
            m_getter = getter;
            m_setter = setter;
            m_plugin = plugin;
            m_endValue = end;
            this.duration = duration;
        }

        internal override void Startup()
        {
            if (onStartup != null)
            {
                onStartup();
            }
            if (!m_hasStartValue)
            {
                startValue = m_getter();
            }
            ComputeEnd();
        }

        private void ComputeEnd()
        {
            endValue = isRelative ? m_plugin.Add(startValue, m_endValue) : m_endValue;
            if (endFromStart != null)
            {
                endValue = endFromStart(startValue, endValue);
            }
        }

        internal override void Apply(float e)
        {
            m_setter(m_plugin.Evaluate(startValue, endValue, e));
        }

        public override Tweener ChangeStartValue(object newStartValue, float newDuration = -1f)
        {
            startValue = (T)newStartValue;
            m_hasStartValue = true;
            if (startupDone)
            {
                ComputeEnd();
            }
            if (newDuration > 0f)
            {
                duration = newDuration;
            }
            return this;
        }
    }

    /// <summary>The easing curves: progress 0..1 in, eased progress out.</summary>
    public static class EaseManager
    {
        /// <summary>
        /// This stub takes progress already normalised to 0..1. DOTween's EaseManager.Evaluate also
        /// takes the elapsed time, the duration, a custom ease, an overshoot and a period, and
        /// divides time by duration itself.
        /// </summary>
        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.OutQuad:
                    return -t * (t - 2f);
                case Ease.OutExpo:
                    return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
                default:
                    return t;
            }
        }
    }
}

namespace DG.Tweening.Plugins.Core
{
    /// <summary>How one value type is interpolated and offset.</summary>
    public abstract class ABSTweenPlugin<T>
    {
        public abstract T Evaluate(T from, T to, float e);

        public abstract T Add(T a, T b);
    }
}

namespace DG.Tweening.Plugins
{
    public class FloatPlugin : ABSTweenPlugin<float>
    {
        public override float Evaluate(float from, float to, float e) { return from + (to - from) * e; }

        public override float Add(float a, float b) { return a + b; }
    }

    /// <summary>Rounded to the nearest whole number at each step.</summary>
    public class IntPlugin : ABSTweenPlugin<int>
    {
        public override int Evaluate(int from, int to, float e) { return (int)System.Math.Round(from + (double)(to - from) * e); }

        public override int Add(int a, int b) { return a + b; }
    }

    public class Vector2Plugin : ABSTweenPlugin<Vector2>
    {
        public override Vector2 Evaluate(Vector2 from, Vector2 to, float e)
        {
            return new Vector2(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e);
        }

        public override Vector2 Add(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
    }

    public class Vector3Plugin : ABSTweenPlugin<Vector3>
    {
        public override Vector3 Evaluate(Vector3 from, Vector3 to, float e)
        {
            return new Vector3(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e);
        }

        public override Vector3 Add(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    }

    /// <summary>The end text replaces the start text from the left, one character per step.</summary>
    public class StringPlugin : ABSTweenPlugin<string>
    {
        public override string Evaluate(string from, string to, float e)
        {
            from = from ?? string.Empty;
            to = to ?? string.Empty;
            int n = Mathf.Clamp((int)System.Math.Round(to.Length * e), 0, to.Length);
            if (n == to.Length)
            {
                return to;
            }
            return to.Substring(0, n) + (from.Length > n ? from.Substring(n) : string.Empty);
        }

        public override string Add(string a, string b) { return a + b; }
    }
}
