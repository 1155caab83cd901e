// Stand-in for DOTween's Tween, Tweener, Sequence and their chained settings.
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// A timed change. It starts on the first frame after it is made (start values are read then),
    /// runs its loops, renders its end value, runs OnComplete once and, unless told otherwise, dies.
    /// </summary>
    public abstract class Tween
    {
        public object id;
        public object target;

        internal float duration;
        internal float delay;
        internal Ease easeType = DOTween.defaultEaseType;
        internal AnimationCurve easeCurve;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal bool isRelative;
        internal bool autoKill = true;
        internal TweenCallback onComplete;
        internal Sequence sequenceParent;

        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool startupDone;
        internal float elapsed;
        internal float delayElapsed;

        protected Tween()
        {
            DOTween.Add(this);
        }

        /// <summary>Loops included; infinite loops never end.</summary>
        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : duration * loops; }
        }

        /// <summary>Reads the start values; called once when the tween first runs.</summary>
        internal abstract void Startup();

        /// <summary>Sets the animated value at eased progress e (0 = start, 1 = end).</summary>
        internal abstract void Apply(float e);

        internal void Update(float dt)
        {
            if (!active || !isPlaying || isComplete)
            {
                return;
            }
            if (delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay)
                {
                    return;
                }
                dt = delayElapsed - delay;
                delayElapsed = delay;
            }
            if (!startupDone)
            {
                Startup();
                startupDone = true;
            }
            elapsed += dt;
            Render(elapsed);
            if (elapsed >= FullDuration)
            {
                Finish();
            }
        }

        /// <summary>Renders the value at time (delay excluded), loops and easing applied.</summary>
        internal void Render(float time)
        {
            float t;
            int loop;
            if (duration <= 0f || time >= FullDuration)
            {
                t = 1f;
                loop = loops < 0 ? 0 : loops - 1;
            }
            else
            {
                loop = (int)(time / duration);
                t = (time - loop * duration) / duration;
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                t = 1f - t;
            }
            Apply(easeCurve != null ? easeCurve.Evaluate(t) : EaseManager.Evaluate(easeType, t));
        }

        internal void Finish()
        {
            if (isComplete)
            {
                return;
            }
            isComplete = true;
            if (onComplete != null)
            {
                onComplete();
            }
            if (autoKill)
            {
                Kill(false);
            }
        }

        /// <summary>Stops the tween for good; with complete, it first jumps to its end and runs OnComplete.</summary>
        public void Kill(bool complete = false)
        {
            if (!active)
            {
                return;
            }
            if (complete && !isComplete && !float.IsInfinity(FullDuration))
            {
                if (!startupDone)
                {
                    Startup();
                    startupDone = true;
                }
                elapsed = FullDuration;
                Render(elapsed);
                isComplete = true;
                if (onComplete != null)
                {
                    onComplete();
                }
            }
            active = false;
            OnKilled();
        }

        internal virtual void OnKilled()
        {
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void Play()
        {
            isPlaying = true;
        }

        /// <summary>Back to the start values and playing again (the delay is waited again).</summary>
        public virtual void Restart()
        {
            if (!active)
            {
                return;
            }
            elapsed = 0f;
            delayElapsed = 0f;
            isComplete = false;
            isPlaying = true;
            if (startupDone)
            {
                Render(0f);
            }
        }
    }

    public abstract class Tweener : Tween
    {
        /// <summary>New start value (of the tween's own value type); a positive newDuration also sets the duration.</summary>
        public abstract Tweener ChangeStartValue(object newStartValue, float newDuration = -1f);
    }

    /// <summary>Tweens run one after another (Append); its children are driven only by it.</summary>
    public sealed class Sequence : Tween
    {
        private struct Item
        {
            public float at;
            public Tween tween;
        }

        private readonly List<Item> m_items = new List<Item>();

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        public Sequence Append(Tween t)
        {
            t.sequenceParent = this;
            m_items.Add(new Item { at = duration, tween = t });
            duration += t.delay + t.FullDuration;
            return this;
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float e)
        {
            float pos = e * duration;
            foreach (Item item in m_items)
            {
                Tween t = item.tween;
                if (!t.active)
                {
                    continue;
                }
                float local = pos - item.at - t.delay;
                if (local < 0f && !t.startupDone)
                {
                    continue;
                }
                if (!t.startupDone)
                {
                    t.Startup();
                    t.startupDone = true;
                }
                float full = t.FullDuration;
                float p = Mathf.Clamp(local, 0f, full);
                if (p < full)
                {
                    t.isComplete = false;
                }
                t.elapsed = p;
                t.Render(p);
                if (p >= full && !t.isComplete)
                {
                    t.isComplete = true;
                    if (t.onComplete != null)
                    {
                        t.onComplete();
                    }
                }
            }
        }

        internal override void OnKilled()
        {
            foreach (Item item in m_items)
            {
                item.tween.Kill(false);
            }
        }
    }

    /// <summary>Chained settings; each returns the tween it was called on.</summary>
    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            t.easeCurve = null;
            return t;
        }

        /// <summary>The curve maps progress 0..1 to eased progress.</summary>
        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
        {
            t.easeCurve = animCurve;
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            t.id = id;
            return t;
        }

        /// <summary>-1 loops for ever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        /// <summary>The end value is taken as an offset from the start value.</summary>
        public static T SetRelative<T>(this T t) where T : Tween
        {
            t.isRelative = true;
            return t;
        }
    }
}
